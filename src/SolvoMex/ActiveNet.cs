using System;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Threading;
using System.Collections;

namespace SolvoMex
{
   /// <summary>
   /// Summary description for Active Device.
   /// </summary>
   public class ActiveNet : Socket
   {
      /// <summary>
      /// Builds outgoing frames and checks incoming checksums; it holds no state.
      /// </summary>
      private Active atv = new Active();
      /// <summary>
      /// Reader IP address, passed as the attribute of every RfidReceived event. It is taken from
      /// RemoteEndPoint on each poll.
      /// </summary>
      private string strAttribute = "";
      /// <summary>
      /// Public delegate, adoptted for receiving input data.
      /// </summary>
      public delegate void RfidReceivedEventHandler(string attribute,int address,int cid,int rtn,int len,string data);
      /// <summary>
      /// Adoptted for receiving input data.
      /// </summary>
      public event RfidReceivedEventHandler RfidReceived = delegate { };

      /// <summary>
      /// Filled by the receive thread with raw bytes. It is moved into mngBuffer only while no
      /// parse is running.
      /// </summary>
      private ArrayList rcvBuffer = new ArrayList();
      /// <summary>
      /// Bytes not yet parsed. A partial frame stays here until more bytes arrive.
      /// </summary>
      private ArrayList mngBuffer = new ArrayList();
      /// <summary>
      /// Set while InputManage runs, so new bytes wait in rcvBuffer instead of entering mngBuffer
      /// mid-parse.
      /// </summary>
      private bool blnManageflag = false;
      Thread ThreadA;

      /// <summary>
      /// Constructor of ActiveNet class.
      /// </summary>
      public ActiveNet():base(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp)
      {
         #region Initial serial I/O
         // The 500 ms timeouts stop a blocking Send or Receive from stalling the caller or the
         // polling thread for long.
         UseOnlyOverlappedIO = true;
         ReceiveTimeout = 500;
         SendTimeout = 500;
			// Polling starts in the constructor, before any Connect, so the first loops throw on
			// RemoteEndPoint and the errors are swallowed by the thread's catch.
			ThreadStart();
         #endregion
      }
      /// <summary>
      /// Finalize for releasing source.
      /// </summary>
      ~ActiveNet()
      {
         // Calls the Socket Dispose overload from the finalizer.
         this.Dispose(true);
      }
      //--------------------------------------------------
      // Core Communication Routines
      //--------------------------------------------------
      bool SendData(byte[] buffer,int address,int cid)
      {
         try
         {
            // Returns false before sending when not connected; the command methods then return
            // FAIL.
            if(!this.Connected) return false;
            this.Send(buffer,buffer.Length,SocketFlags.None);
            return true;
         }
         catch{return false;}
      }
      //--------------------------------------------------
      /// <summary>
      /// Thread switch of active retrieve.
      /// </summary>
      public bool IsActive
      {
         // true restarts the polling thread, false stops it. Stopping first means only one polling
         // thread ever runs.
         set
         {
            if(value)
            {
               ThreadStop();
               ThreadStart();
            }else{
               ThreadStop();
            }
         }
      }

		private bool ThreadStart()
		{
			ThreadA
				= new Thread(new ThreadStart(ThreadProc));

			if( ThreadA == null )
			{
				return false;
			}
			else
			{
				ThreadA.IsBackground = true;
				ThreadA.Start();
				return true;
			}
		}
		private void ThreadStop()
		{
			// Abort ends the loop wherever it is; the 200 ms sleep gives the thread time to stop
			// before a new one starts.
			if ((ThreadA != null) && (ThreadA.ThreadState != System.Threading.ThreadState.Stopped))
			{
				ThreadA.Abort();
				Thread.Sleep( 200 );
			}	
		}
      private void ThreadProc()
      {
         // Loops until aborted or the socket is closed. Any other exception, including a missing
         // connection, is dropped and the loop goes on after the same pause.
         while(true)
         {
            try
            {
               // Receive runs only when bytes are waiting, so the 500 ms ReceiveTimeout rarely
               // applies.
               if(this.Available>0)
               {
                  byte[] ReadBuff=new byte[2048];
                  int readcount = this.Receive(ReadBuff,ReadBuff.Length,SocketFlags.None);
                  for(int i=0;i<readcount;i++)
                  {
                     rcvBuffer.Add(ReadBuff[i]);
                  }
               }
               InputReceived();

               // Polls about every 50 ms; replies are delivered on this background thread.
               Thread.Sleep(50);
            }
            catch(ObjectDisposedException)
            {
               return;
            }
            catch
            {
               Thread.Sleep(50);
            }
         }
      }

      void InputReceived()
      {
         // The count test is always true, so the only real gate is blnManageflag.
         if(rcvBuffer.Count>=0 && !blnManageflag)
         {
            // Throws when not connected, so nothing is parsed until the socket has a remote end.
            strAttribute = ((IPEndPoint)RemoteEndPoint).Address.ToString();
            for(int i=0;i<rcvBuffer.Count;i++)
            {
               mngBuffer.Add((byte)rcvBuffer[i]);
            }
            rcvBuffer = new ArrayList();
            // A handler that throws, or an abort by IsActive, still clears the flag.
            try{InputManage();}finally{blnManageflag = false;}
         }
      }

      private void InputManage()
      {
         blnManageflag = true;
         // Fewer than LEN bytes cannot hold even an empty frame, so the loop waits for more input.
         while(mngBuffer.Count>=Active.LEN)
         {
            // Bytes before a start byte are dropped one at a time to find the next frame.
            if((byte)mngBuffer[0]!=Active.RCV_SOI)
            {
               mngBuffer.RemoveAt(0);
               continue;
            }

            // Byte 5 is the payload length, so the whole frame is LEN plus that; with 3 payload
            // bytes that is 10. A short frame waits in the buffer for the next poll.
            if(mngBuffer.Count<(Active.LEN+(byte)mngBuffer[5])) break;
            byte[] buffer = new byte[Active.LEN+(byte)mngBuffer[5]];
            for(int i=0;i<buffer.Length;i++)
            {
               buffer[i] = (byte)mngBuffer[i];
            }
            // A frame with a bad checksum raises no event but is still removed below, so parsing
            // moves past it.
            if(atv.Checksum(buffer,0,buffer.Length-1)==buffer[buffer.Length-1])
            {
               byte [] buffer1 = new byte[buffer[5]];
               for(int i=0;i<buffer1.Length;i++)
               {
                  // The payload starts at index 6, which is LEN-1, right after the length byte.
                  buffer1[i] = buffer[Active.LEN-1+i];
               }
               // Address is rebuilt low byte first; cid and rtn are the two command bytes, and
               // data is the payload as spaced hex. A subscriber that throws leaves the frame for
               // the next poll.
               RfidReceived(strAttribute,buffer[1]+buffer[2]*256,buffer[3],buffer[4],buffer[5],atv.ByteArrayToHexString(buffer1));
            }
            // Removes the frame whether or not it passed the checksum.
            mngBuffer.RemoveRange(0,buffer.Length);
         }
         blnManageflag = false;
      }
      #region Command Interface

      /// <summary>
      /// This public routine obtains basic device information.
      /// </summary>
      public int GetInformation()
      {
         try
         {
            // A send that fails returns FAIL, as a thrown exception does. The same holds for
            // every command below.
            if(!SendData(atv.GetInformation(),Active.PUB_ADDRESS,Active.INFOR_GET)) return Active.FAIL;
         }
         catch
         {
            return Active.FAIL;
         }
         return Active.SUCCEED;
      }
      /// <summary>
      /// This public routine obtains radio frequency card id number.
      /// </summary>
      public int GetCardNo(int address)
      {
         try
         {
            if(!SendData(atv.GetCardNo(address),address,Active.CARD_GET)) return Active.FAIL;
         }
         catch
         {
            return Active.FAIL;
         }
         return Active.SUCCEED;
      }
      /// <summary>
      /// This public routine obtains radio frequency card id number.
      /// </summary>
      public int GetMultCardNo(int address,int count)
      {
         try
         {
            if(!SendData(atv.GetMultCardNo(address,count),address,Active.CARD_MULT_GET)) return Active.FAIL;
         }
         catch
         {
            return Active.FAIL;
         }
         return Active.SUCCEED;
      }
		/// <summary>
		/// his public routine sets radio frequency card id number and parameters.
		/// </summary>
		public int SetCard(int address,byte[] card,byte[] para)
		{
			try
			{
				if(!SendData(atv.SetCard(address,card,para),address,Active.PARA_CARD_SET)) return Active.FAIL;
			}
			catch
			{
				return Active.FAIL;
			}
			return Active.SUCCEED;
		}
		/// <summary>
		/// This public routine obtains radio frequency card id number and parameters.
		/// </summary>
		public int GetCard(int address)
		{
			try
			{
				if(!SendData(atv.GetCard(address),address,Active.PARA_CARD_GET)) return Active.FAIL;
			}
			catch
			{
				return Active.FAIL;
			}
			return Active.SUCCEED;
		}
		/// <summary>
      /// This public routine obtains device parameter.
      /// </summary>
      public int GetParameters(int address)
      {
         try
         {
            if(!SendData(atv.GetParameters(address),address,Active.PARA_BASIC_GET)) return Active.FAIL;
         }
         catch
         {
            return Active.FAIL;
         }
         return Active.SUCCEED;
      }
      /// <summary>
      /// This public routine sets device parameter.
      /// </summary>
      public int SetParameters(int address,byte[] para)
      {
         try
         {
            if(!SendData(atv.SetParameters(address,para),address,Active.PARA_BASIC_SET)) return Active.FAIL;
         }
         catch
         {
            return Active.FAIL;
         }
         return Active.SUCCEED;
      }
	  /// <summary>
	  /// This public routine obtains device advance parameter.
	  /// </summary>
	  public int GetSenior(int address)
	  {
		  try
		  {
			  if(!SendData(atv.GetSenior(address),address,Active.PARA_SENIOR_GET)) return Active.FAIL;
		  }
		  catch
		  {
			  return Active.FAIL;
		  }
		  return Active.SUCCEED;
	  }
	  /// <summary>
	  /// This public routine sets device advance parameter.
	  /// </summary>
	  public int SetSenior(int address,byte[] para)
	  {
		  try
		  {
			  if(!SendData(atv.SetSenior(address,para),address,Active.PARA_SENIOR_SET)) return Active.FAIL;
		  }
		  catch
		  {
			  return Active.FAIL;
		  }
		  return Active.SUCCEED;
	  }
      /// <summary>
      /// This public routine obtains device can parameter.
      /// </summary>
      public int GetCanbus(int address)
      {
         try
         {
            if(!SendData(atv.GetCanbus(address),address,Active.PARA_CAN_GET)) return Active.FAIL;
         }
         catch
         {
            return Active.FAIL;
         }
         return Active.SUCCEED;
      }
      /// <summary>
      /// This public routine sets device can parameter.
      /// </summary>
      public int SetCanbus(int address,byte[] para)
      {
         try
         {
            if(!SendData(atv.SetCanbus(address,para),address,Active.PARA_CAN_SET)) return Active.FAIL;
         }
         catch
         {
            return Active.FAIL;
         }
         return Active.SUCCEED;
      }
      /// <summary>
      /// This public routine obtains device tcp/ip parameter.
      /// </summary>
      public int GetTcpip(int address)
      {
         try
         {
            if(!SendData(atv.GetTcpip(address),address,Active.PARA_TCP_GET)) return Active.FAIL;
         }
         catch
         {
            return Active.FAIL;
         }
         return Active.SUCCEED;
      }
      /// <summary>
      /// This public routine sets device tcp/ip parameter.
      /// </summary>
      public int SetTcpip(int address,byte[] para)
      {
         try
         {
            if(!SendData(atv.SetTcpip(address,para),address,Active.PARA_TCP_SET)) return Active.FAIL;
         }
         catch
         {
            return Active.FAIL;
         }
         return Active.SUCCEED;
      }
      /// <summary>
      /// This public routine obtains device syris parameter.
      /// </summary>
      public int GetSyris(int address)
      {
         try
         {
            if(!SendData(atv.GetSyris(address),address,Active.PARA_SYRIS_GET)) return Active.FAIL;
         }
         catch
         {
            return Active.FAIL;
         }
         return Active.SUCCEED;
      }
      /// <summary>
      /// This public routine sets device syris parameter.
      /// </summary>
      public int SetSyris(int address,byte[] para)
      {
         try
         {
            if(!SendData(atv.SetSyris(address,para),address,Active.PARA_SYRIS_SET)) return Active.FAIL;
         }
         catch
         {
            return Active.FAIL;
         }
         return Active.SUCCEED;
      }
      /// <summary>
      /// This public routine obtains address -- PUBLIC_ADDRESS.
      /// </summary>
      public int GetAddress()
      {
         try
         {
            if(!SendData(atv.GetAddress(),Active.PUB_ADDRESS,Active.ADDR_GET)) return Active.FAIL;
         }
         catch
         {
			return Active.FAIL;
         }
         return Active.SUCCEED;
      }
      /// <summary>
      /// This public routine sets address.
      /// </summary>
      public int SetAddress(int address,int para)
      {
         try
         {
            // The frame is a 0xB3 set-address frame; the command passed here is not put in the
            // frame.
            if(!SendData(atv.SetAddress(address,para),address,Active.PARA_CNV_GET)) return Active.FAIL;
         }
         catch
         {
			return Active.FAIL;
         }
         return Active.SUCCEED;
      }
      /// <summary>
      /// This public routine sets remote alarm.
      /// </summary>
      public int SetRemoteAlarm(int address, byte para)
      {
         try
         {
            if(!SendData(atv.SetRemoteAlarm(address, para), address, Active.REMOTE_ALARM_SET)) return Active.FAIL;
         }
         catch
         {
            return Active.FAIL;
         }
         return Active.SUCCEED;
      }
      #endregion

   }
}
