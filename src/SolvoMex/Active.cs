/*
 * Builds the command frames sent to the RFID reader, and provides the hex and checksum helpers
 * that ActiveNet and ActiveAsynNet use to seal outgoing frames and to check and format incoming
 * ones. Every builder writes SND_SOI, two address bytes (low byte first), two command bytes, a
 * payload length byte, the payload, and then a checksum over everything before it. The class keeps
 * no state between calls, so each method's result depends only on its arguments. Both network
 * classes hold one instance, send the returned array as is, and parse replies that begin with
 * RCV_SOI, using the same length byte and checksum rules.
 */
using System;
using System.Text;
using System.Collections;
namespace SolvoMex
{
	/// <summary>
	/// Summary description for Active Device.
	/// </summary>
	public class Active
	{
		/// <summary>
		/// First byte of every frame built here. Replies start with RCV_SOI instead, and the
		/// receive loops in ActiveNet and ActiveAsynNet discard bytes until they find it.
		/// </summary>
		public const int SND_SOI = 0x7C;
		public const int RCV_SOI = 0xCC;
		/// <summary>
		/// Size of a frame with no payload: start byte, two address bytes, two command bytes,
		/// length byte and checksum. A full frame is LEN plus its length byte; for example,
		/// SetAddress with 2 payload bytes gives 9.
		/// </summary>
		public const int LEN = 7;

      // command define -- IAR
      public const int CARD_GET		= 0xB122;
      /// <summary>
      /// Each code packs the two command bytes high then low, matching what the builders write at
      /// indexes 3 and 4; CARD_GET's 0xB122 appears as B1 22 in GetCardNo. Codes ending in 22 go
      /// with the Get builders, and codes ending in 21 go with the Set builders.
      /// </summary>
      public const int CARD_MULT_GET	= 0xB222;
      public const int PARA_CARD_SET   = 0xB121;
      public const int PARA_BASIC_GET  = 0x8022;
		public const int PARA_BASIC_SET  = 0x8021;
		public const int PARA_CAN_GET		= 0xB822;
		public const int PARA_CAN_SET		= 0xB821;
		public const int PARA_TCP_GET		= 0xB922;
		public const int PARA_TCP_SET		= 0xB921;
		public const int PARA_SYRIS_GET	= 0xBA22;
		public const int PARA_SYRIS_SET 	= 0xBA21;
		public const int PARA_CNV_GET		= 0x1022;
		public const int PARA_CNV_SET		= 0x1021;

      public const int INFOR_GET       = 0xB022;
      public const int ADDR_GET        = 0xB322;
      public const int ADDR_SET        = 0xB321;
	  public const int PARA_CARD_GET   = 0xB422;
      public const int PARA_SENIOR_GET  = 0xB522;
	  public const int PARA_SENIOR_SET  = 0xB521;
      public const int REMOTE_ALARM_SET = 0xC021;

      /// <summary>
      /// The builders with no address parameter write this as FF FF in the address slots.
      /// </summary>
      public const int PUB_ADDRESS     = 0xFFFF;

		/// <summary>
		/// These are the return values of the command methods in ActiveNet and ActiveAsynNet.
		/// </summary>
		public const int SUCCEED		= 0;
		public const int AUTOCARD		= 0x21;
		public const int FAIL			= 1;
		//--------------------------------------------------
		//--------------------------------------------------
		// Passive Type
		//--------------------------------------------------
		public byte[] HexStringToByteArray(string hexStr)
		{
         // Spaces are removed first, so spaced output from ByteArrayToHexString converts back.
         // What remains must be an even count of hex digits: an odd count makes the last Substring
         // throw, and a non-hex pair makes Convert.ToByte throw.
         hexStr =   hexStr.Replace(" ","");
         byte[] result=new Byte[hexStr.Length/2];
         
			for (int i=0; i < hexStr.Length; i += 2)
			{
				result[i/2] = Convert.ToByte(hexStr.Substring(i,2),16);
			}
			return result;
		}
		public string ByteArrayToHexString(byte[] bytArray)
		{
			// Each byte becomes two hex digits plus a space, uppercased at the end, so {0x0A,
			// 0xFF} gives "0A FF " with a trailing space.
			StringBuilder sm=new StringBuilder(bytArray.Length*3);
			foreach(byte i in bytArray)
				sm.Append(Convert.ToString(i,16).PadLeft(2,'0').PadRight(3,' '));
			return sm.ToString().ToUpper();
		}

      /// <summary>
      /// Adds buffer[start] up to but not including buffer[length], so length acts as an end index
      /// rather than a count; every caller passes start 0, where the two agree. The running sum
      /// stays in 0..255, and the result is the value that brings the total to a multiple of 256.
      /// For 7C FF FF B0 22 00 the sum ends at 0x4C, so the result is 0xB4.
      /// </summary>
      public int Checksum(byte[] buffer,int start,int length)
      {
         int sum = 0;
         for(int i=start;i<length;i++)
         {
            sum += buffer[i];
            if(sum>=0x100)sum -= 0x100;
         }
         // A zero sum returns 0 instead of 0x100, so the result always fits in one byte.
         return sum==0?0:(0x100-sum);
		}

      /// <summary>
      /// Checks a received frame held as boxed bytes: it copies the first length items and compares
      /// the last one with the checksum of the items before it. Too few items, items that are not
      /// bytes, or length 0 (which indexes -1) throw inside the try, and the method returns false.
      /// </summary>
      public bool Checksum(ArrayList InputBuffer,int length)
      {
         try
         {
            byte[] slect_buffer = new byte[length];

            for(int i=0;i<slect_buffer.Length;i++)
            {
               slect_buffer[i] = (byte)InputBuffer[i];
            }
            if(Checksum(slect_buffer,0,slect_buffer.Length-1) == slect_buffer[slect_buffer.Length-1]) return true;
         }
         catch{}
         return false;
		}

      /// <summary>
      /// Copies length boxed bytes beginning at start and returns them as spaced hex. The list must
      /// hold at least start+length items, or the indexer throws.
      /// </summary>
      public string GetData(ArrayList InputBuffer,int start,int length)
      {
         byte[] buffer=new byte[length];

         for(int i=0;i<buffer.Length;i++)
         {
            buffer[i] = (byte)InputBuffer[start+i];
         }
         return ByteArrayToHexString(buffer);
      }

		#region Command Interface
		/// <summary>
		/// This public routine obtains basic device information.
		/// </summary>
		public byte[] GetInformation()
		{
			int count = 0;
         byte [] buffer = new byte[LEN];
         buffer[count++] = SND_SOI;
         // There is no address argument, so the public address goes out as its two bytes.
         buffer[count++] = 0xFF;
         buffer[count++] = 0xFF;
         buffer[count++] = 0xB0;
         buffer[count++] = 0x22;
         buffer[count++] = 0x00;
         // count is 6 at this point, so the checksum covers the six header bytes and fills the
         // last slot of the LEN-sized buffer.
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
      /// <summary>
      /// This public routine obtains radio frequency card id number.
      /// </summary>
      public byte[] GetCardNo(int address)
      {
         int count = 0;
         byte [] buffer = new byte[LEN];
         buffer[count++] = SND_SOI;
         // The address is sent low byte first, so 0x0203 becomes 03 02. Values above 0xFFFF lose
         // their upper bits in the byte casts.
         buffer[count++] = (byte)(address%256);
         buffer[count++] = (byte)(address/256);
         buffer[count++] = 0xB1;
         buffer[count++] = 0x22;
         buffer[count++] = 0x00;
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
      /// <summary>
      /// This public routine obtains radio frequency card id number.
      /// </summary>
      public byte[] GetMultCardNo(int address,int count)
      {
         int index = 0;
         // One payload byte makes this frame LEN+1, which is 8 bytes.
         byte [] buffer = new byte[LEN+1];
         buffer[index++] = SND_SOI;
         buffer[index++] = (byte)(address%256);
         buffer[index++] = (byte)(address/256);
         buffer[index++] = 0xB2;
         buffer[index++] = 0x22;
         buffer[index++] = 0x01;
         // The byte cast keeps only the low eight bits of count.
         buffer[index++] = (byte)count;
         buffer[index++] = (byte)Checksum(buffer,0,index);

         return buffer;
      }
		/// <summary>
		/// This public routine sets radio frequency card id number and parameters.
		/// </summary>
		public byte[] SetCard(int address,byte[] card,byte[] para)
		{
			int count = 0;
			// The payload is a card-length byte, then the card bytes, then para, hence the extra
			// 1. With a 4-byte card and a 2-byte para, the length byte is 7 and the frame is 15
			// bytes.
			int length = card.Length+para.Length+LEN+1;
			byte[] buffer = new byte[length];
			buffer[count++] = SND_SOI;
			buffer[count++] = (byte)(address%256);
			buffer[count++] = (byte)(address/256);
			buffer[count++] = 0xB1;
			buffer[count++] = 0x21;
			// Receivers find the end of a frame from this byte, so it must equal the number of
			// payload bytes written. That holds only while card plus para plus one is at most 255.
			buffer[count++] = (byte)(card.Length+para.Length+1);
			buffer[count++] = (byte)card.Length;
			for(int i=0;i<card.Length;i++)
			{
				buffer[count++] = card[i];
			}
			for(int i=0;i<para.Length;i++)
			{
				buffer[count++] = para[i];
			}
			buffer[count++] = (byte)Checksum(buffer,0,count);
			return buffer;
		}
		/// <summary>
		/// This public routine obtains radio frequency card id number and parameters.
		/// </summary>
		public byte[] GetCard(int address)
		{
			int count = 0;
			byte [] buffer = new byte[LEN];
			buffer[count++] = SND_SOI;
			buffer[count++] = (byte)(address%256);
			buffer[count++] = (byte)(address/256);
			// This query uses B4 22 (PARA_CARD_GET), not the B1 used by GetCardNo and SetCard.
			buffer[count++] = 0xB4;
			buffer[count++] = 0x22;
			buffer[count++] = 0x00;
			buffer[count++] = (byte)Checksum(buffer,0,count);

			return buffer;
		}
		/// <summary>
      /// This public routine obtains device parameter.
      /// </summary>
      public byte[] GetParameters(int address)
      {
         int count = 0;
         byte [] buffer = new byte[LEN];
         buffer[count++] = SND_SOI;
         buffer[count++] = (byte)(address%256);
         buffer[count++] = (byte)(address/256);
         buffer[count++] = 0x80;
         buffer[count++] = 0x22;
         buffer[count++] = 0x00;
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
      /// <summary>
      /// This public routine sets device parameter.
      /// </summary>
      public byte[] SetParameters(int address,byte[] para)
      {
         int count = 0;
         // The frame is LEN plus the para bytes. The length byte is para.Length cast to byte, so
         // para must be at most 255 bytes for that byte to describe the payload; the same holds
         // for every Set builder below.
         int length = para.Length + LEN;
         byte[] buffer = new byte[length];
         buffer[count++] = SND_SOI;
         buffer[count++] = (byte)(address%256);
         buffer[count++] = (byte)(address/256);
         buffer[count++] = 0x80;
         buffer[count++] = 0x21;
         // An empty para gives a length byte of 0 and a 7-byte frame, the same shape as a Get
         // query.
         buffer[count++] = (byte)para.Length;
         for(int i=0;i<para.Length;i++)
         {
            buffer[count++] = para[i];
         }
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
	  /// <summary>
	  /// This public routine obtains device advance parameter.
	  /// </summary>
	  public byte[] GetSenior(int address)
	  {
		  int count = 0;
		  byte [] buffer = new byte[LEN];
		  buffer[count++] = SND_SOI;
		  buffer[count++] = (byte)(address%256);
		  buffer[count++] = (byte)(address/256);
		  buffer[count++] = 0xB5;
		  buffer[count++] = 0x22;
		  buffer[count++] = 0x00;
		  buffer[count++] = (byte)Checksum(buffer,0,count);

		  return buffer;
	  }
	  /// <summary>
	  /// This public routine sets device advance parameter.
	  /// </summary>
	  public byte[] SetSenior(int address,byte[] para)
	  {
		  int count = 0;
		  // Same layout as SetParameters, with command bytes B5 21.
		  int length = para.Length + LEN;
		  byte[] buffer = new byte[length];
		  buffer[count++] = SND_SOI;
		  buffer[count++] = (byte)(address%256);
		  buffer[count++] = (byte)(address/256);
		  buffer[count++] = 0xB5;
		  buffer[count++] = 0x21;
		  buffer[count++] = (byte)para.Length;
		  for(int i=0;i<para.Length;i++)
		  {
			  buffer[count++] = para[i];
		  }
		  buffer[count++] = (byte)Checksum(buffer,0,count);

		  return buffer;
	  }
      /// <summary>
      /// This public routine obtains device can parameter.
      /// </summary>
      public byte[] GetCanbus(int address)
      {
         int count = 0;
         byte [] buffer = new byte[LEN];
         buffer[count++] = SND_SOI;
         buffer[count++] = (byte)(address%256);
         buffer[count++] = (byte)(address/256);
         buffer[count++] = 0xB8;
         buffer[count++] = 0x22;
         buffer[count++] = 0x00;
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
      /// <summary>
      /// This public routine sets device can parameter.
      /// </summary>
      public byte[] SetCanbus(int address,byte[] para)
      {
         int count = 0;
         // Same layout as SetParameters, with command bytes B8 21, the Set partner of GetCanbus.
         int length = para.Length + LEN;
         byte[] buffer = new byte[length];
         buffer[count++] = SND_SOI;
         buffer[count++] = (byte)(address%256);
         buffer[count++] = (byte)(address/256);
         buffer[count++] = 0xB8;
         buffer[count++] = 0x21;
         buffer[count++] = (byte)para.Length;
         for(int i=0;i<para.Length;i++)
         {
            buffer[count++] = para[i];
         }
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
      /// <summary>
      /// This public routine obtains device tcpip parameter.
      /// </summary>
      public byte[] GetTcpip(int address)
      {
         int count = 0;
         byte [] buffer = new byte[LEN];
         buffer[count++] = SND_SOI;
         buffer[count++] = (byte)(address%256);
         buffer[count++] = (byte)(address/256);
         buffer[count++] = 0xB9;
         buffer[count++] = 0x22;
         buffer[count++] = 0x00;
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
      /// <summary>
      /// This public routine sets device tcpip parameter.
      /// </summary>
      public byte[] SetTcpip(int address,byte[] para)
      {
         int count = 0;
         // Same layout again, with command bytes B9 21 paired with GetTcpip's B9 22.
         int length = para.Length + LEN;
         byte[] buffer = new byte[length];
         buffer[count++] = SND_SOI;
         buffer[count++] = (byte)(address%256);
         buffer[count++] = (byte)(address/256);
         buffer[count++] = 0xB9;
         buffer[count++] = 0x21;
         buffer[count++] = (byte)para.Length;
         for(int i=0;i<para.Length;i++)
         {
            buffer[count++] = para[i];
         }
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
      /// <summary>
      /// This public routine obtains device syris parameter.
      /// </summary>
      public byte[] GetSyris(int address)
      {
         int count = 0;
         byte [] buffer = new byte[LEN];
         buffer[count++] = SND_SOI;
         buffer[count++] = (byte)(address%256);
         buffer[count++] = (byte)(address/256);
         buffer[count++] = 0xBA;
         buffer[count++] = 0x22;
         buffer[count++] = 0x00;
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
      /// <summary>
      /// This public routine sets device syris parameter.
      /// </summary>
      public byte[] SetSyris(int address,byte[] para)
      {
         int count = 0;
         // Same layout, with command bytes BA 21 paired with GetSyris's BA 22.
         int length = para.Length + LEN;
         byte[] buffer = new byte[length];
         buffer[count++] = SND_SOI;
         buffer[count++] = (byte)(address%256);
         buffer[count++] = (byte)(address/256);
         buffer[count++] = 0xBA;
         buffer[count++] = 0x21;
         buffer[count++] = (byte)para.Length;
         for(int i=0;i<para.Length;i++)
         {
            buffer[count++] = para[i];
         }
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
      /// <summary>
      /// This public routine obtains device address.
      /// </summary>
      public byte[] GetAddress()
      {
         int count = 0;
         byte [] buffer = new byte[LEN];
         buffer[count++] = SND_SOI;
         // With no address argument, the query is always written to FF FF.
         buffer[count++] = 0xFF;
         buffer[count++] = 0xFF;
         buffer[count++] = 0xB3;
         buffer[count++] = 0x22;
         buffer[count++] = 0x00;
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
      /// <summary>
      /// This public routine sets device address.
      /// </summary>
      public byte[] SetAddress(int address,int para)
      {
         int count = 0;
         // The frame goes to the current address and carries the new address as a two-byte
         // payload, low byte first; para 0x0102 is sent as 02 01, making a 9-byte frame.
         byte[] buffer = new byte[LEN+2];
         buffer[count++] = SND_SOI;
         buffer[count++] = (byte)(address%256);
         buffer[count++] = (byte)(address/256);
         buffer[count++] = 0xB3;
         buffer[count++] = 0x21;
         // A fixed payload length of 2 matches the two bytes written next.
         buffer[count++] = 0x02;
         buffer[count++] = (byte)(para%256);
         buffer[count++] = (byte)(para/256);
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
      /// <summary>
      /// This public routine obtains device converter parameter.
      /// </summary>
      public byte[] GetConverter()
      {
         int count = 0;
         byte [] buffer = new byte[LEN];
         buffer[count++] = SND_SOI;
         // The converter commands use the first command byte 0x10 and, like GetInformation, always
         // use the public address.
         buffer[count++] = 0xFF;
         buffer[count++] = 0xFF;
         buffer[count++] = 0x10;
         buffer[count++] = 0x22;
         buffer[count++] = 0x00;
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
      /// <summary>
      /// This public routine sets device converter parameter.
      /// </summary>
      public byte[] SetConverter(byte[] para)
      {
         int count = 0;
         // No address parameter is taken, so this Set frame always goes to FF FF, with the layout
         // used by SetParameters.
         int length = para.Length + LEN;
         byte[] buffer = new byte[length];
         buffer[count++] = SND_SOI;
         buffer[count++] = 0xFF;
         buffer[count++] = 0xFF;
         buffer[count++] = 0x10;
         buffer[count++] = 0x21;
         buffer[count++] = (byte)para.Length;
         for(int i=0;i<para.Length;i++)
         {
            buffer[count++] = para[i];
         }
         buffer[count++] = (byte)Checksum(buffer,0,count);

         return buffer;
      }
        /// <summary>
        /// This public routine sets remote alarm.
        /// </summary>
        public byte[] SetRemoteAlarm(int address, byte para)
        {
            int index = 0;
            // The single byte para is the whole payload, so the frame is 8 bytes.
            byte[] buffer = new byte[LEN+1];
            buffer[index++] = SND_SOI;
            buffer[index++] = (byte)(address % 256);
            buffer[index++] = (byte)(address / 256);
            buffer[index++] = 0xC0;
            buffer[index++] = 0x21;
            buffer[index++] = 0x01;
            buffer[index++] = para;
            // index is 7 here, so the checksum covers all seven bytes written before it.
            buffer[index++] = (byte)Checksum(buffer, 0, index);

            return buffer;
        }
		#endregion
	}
}
