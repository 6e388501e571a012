using System;
using System.Net;
using System.Net.Sockets;
using TcpCSFramework;
using System.Collections;




namespace SolvoMex 
{
	/// <summary>
	/// Summary description for ActiveAsynNet.
	/// </summary>
	public class ActiveAsynNet:TcpCSFramework.tcpclient
	{
		/// <summary>
		/// Builds outgoing frames and checks incoming checksums; it holds no state.
		/// </summary>
		Active atv = new Active();
      /// <summary>
      /// Reader IP address, set on connect and passed as the attribute of every RfidReceived event.
      /// </summary>
      string strAttribute = "";
      public delegate void RfidReceivedEventHandler(string attribute,int address,int cid,int rtn,int len,string data);
	  public delegate void RfidConnectedHandler(object sender, EventArgs e);
	  public delegate void RfidDisConnectedHandler(object sender, EventArgs e);
      public event RfidReceivedEventHandler RfidReceived = delegate { };
	  public event RfidConnectedHandler RfidConnected = delegate { };
	  public event RfidDisConnectedHandler RfidDisConnected = delegate { };
      /// <summary>
      /// Incoming bytes collect here and move to mngBuffer only while no parse is running.
      /// </summary>
      ArrayList rcvBuffer = new ArrayList();
      /// <summary>
      /// Bytes not yet parsed. A partial frame stays here until the next datagram arrives.
      /// </summary>
      ArrayList mngBuffer = new ArrayList();
      /// <summary>
      /// Set while InputManage runs, so bytes arriving meanwhile wait in rcvBuffer.
      /// </summary>
      bool blnManageflag = false;
      public bool IsConnected
      {
          get { return this.isconnected; }
      } 
		/// <summary>
		/// Constructor of ActiveAsynNet class.
		/// </summary>
      public ActiveAsynNet()
      {
         // All three handlers must be hooked here, because the base client raises these events on
         // its own threads.
         receivedDatagram += new NetEvent(Received);
		 connectedServer += new NetEvent(ConnectedServer);
		 disconnectedServer += new NetEvent(DisConnectedServer);
	  }
	  public void ConnectedServer(object sender,NetEventArgs e)
	  {
		  strAttribute = this.IPEndPoint.Address.ToString();
		  RfidConnected(sender,e);
	  }
	  public void DisConnectedServer(object sender,NetEventArgs e)
	  {
		  RfidDisConnected(sender,e);
	  }

      //--------------------------------------------------
      // Core Communication Routines
      //--------------------------------------------------
      bool SendData(byte[] buffer,int address,int cid)
      {
         try
         {
            // Exceptions from Send are caught and returned as false, which the commands report as
            // FAIL.
            this.Send(buffer);
            return true;
         }
         catch{return false;}
      }
      private void Received(object sender,NetEventArgs e)
      {
         // The datagram is taken as a hex string, so bytes are rebuilt from it first. A string of
         // odd length throws here.
         byte[] rcvb = atv.HexStringToByteArray(e.client.datagram);
	        this.rcvBuffer.AddRange(rcvb);
         this.InputReceived();
	  }


      /// <summary>
      /// Retrieve input data.
      /// </summary>
      void InputReceived()
      {
         try
         {
            // The count test is always true, so the only real gate is blnManageflag. Exceptions,
            // such as one from a subscriber, are swallowed, so that frame stays in mngBuffer.
            if(rcvBuffer.Count>=0 && !blnManageflag)
            {
               for(int i=0;i<rcvBuffer.Count;i++)
               {
                  mngBuffer.Add((byte)rcvBuffer[i]);
               }
               rcvBuffer = new ArrayList();
               try{InputManage();}finally{blnManageflag = false;}
            }
         }catch{}
      }
      /// <summary>
      /// Data frame handle.
      /// </summary>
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

            // Byte 5 is the payload length, so the frame is LEN plus that many bytes. A short
            // frame waits in the buffer for the next datagram.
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
               // data is the payload as spaced hex.
               RfidReceived(strAttribute,buffer[1]+buffer[2]*256,buffer[3],buffer[4],buffer[5],atv.ByteArrayToHexString(buffer1));
            }
            // Removes the frame whether or not it passed the checksum.
            mngBuffer.RemoveRange(0,buffer.Length);
         }
         // When an exception leaves InputManage, the finally in InputReceived clears the flag.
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
	  /// This public routine sets radio frequency card id number and parameters.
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
