/*
 * Builds the byte frames that ActiveCom writes to the serial port, and provides the checksum and
 * hex formatting that ActiveCom also uses when parsing replies. Most commands go through
 * SetServerCommand, which lays out start byte, little-endian address, two command bytes, a length
 * byte, a 0x01 byte, the payload and a trailing checksum. GetConverter, SetConverter and
 * SetRemoteAlarm build fixed 8-byte frames by hand, and SetAddress builds a 9-byte frame with no
 * checksum. The class keeps no state, so one instance can build any number of frames.
 */
using System;
using System.Text;

namespace SolvoMex
{
    class Active
    {
        #region 通讯命令解析类

        /// <summary>
        /// 发送时: "=" 收到返回时:"<comm>"
        /// </summary>
        private const byte mStartch = (byte)0x3D;
        /// <summary>
        /// Used as the first byte of the three hand-built 8-byte frames below, instead of mStartch.
        /// </summary>
        private const byte mNStartch = (byte)0x3C;

        /// <summary>
        /// 无条件命令
        /// </summary>
        public byte[] GetInformation()
        {
            // 65535 is written into bytes 1 and 2 as 0xFF 0xFF.
            return SetServerCommand(65535, (byte)0xB2, (byte)0xAF, null);
        }
        /// <summary>
        /// 一个RFID
        /// </summary>
        public byte[] GetCardNo(int address)
        {
            return SetServerCommand(address, (byte)0xB1, (byte)0xAF, null);
        }
        /// <summary>
        /// 多个RFID
        /// </summary>
        public byte[] GetMultCardNo(int address, int count)
        {
            // count is cast to a byte, so only its low 8 bits are sent: 300 becomes 44.
            return SetServerCommand(address, (byte)0xB1, (byte)0xAF, new byte[] { (byte)count });
        }
        /// <summary>
        /// 写RFID
        /// </summary>
        public byte[] SetCard(int address, byte[] card, byte[] para)
        {
            byte[] outBuffer, par;
            // Each byte but the last card byte is followed by 0xFF, and the parameters follow the
            // last card byte.
            if (para == null)
            {
                // Without para the layout needs 2n − 1 bytes for n card bytes. Each parameter byte
                // adds two more, because it is followed by 0xFF.
                par = new byte[card.Length * 2 - 1];
            }
            else
            {
                par = new byte[card.Length * 2 - 1 + para.Length * 2];
            }
            for (int i = 0; i < card.Length - 1; i++)
            {
                par[i * 2] = card[i];
                par[i * 2 + 1] = (byte)0xFF;
            }
            // The last card byte gets no 0xFF after it. For card {A, B, C} and para {P} the
            // payload is A FF B FF C P FF.
            par[card.Length * 2 - 2] = card[card.Length - 1];
            if (para != null)
            {
                for (int i = 0; i < para.Length; i++)
                {
                    par[card.Length * 2 - 1 + i * 2] = para[i];
                    par[card.Length * 2 + i * 2] = (byte)0xFF;
                }
            }
            // SetParameters below uses the same 0xB0, 0xAE command pair as GetCard; only the
            // payload differs.
            outBuffer = SetServerCommand(address, (byte)0xB1, (byte)0xAE, par);

            return outBuffer;
        }
        /// <summary>
        /// 读RFID
        /// </summary>
        public byte[] GetCard(int address)
        {
            return SetServerCommand(address, (byte)0xB0, (byte)0xAE, null);
        }
        /// <summary>
        /// 获取参数
        /// </summary>
        public byte[] GetParameters(int address)
        {
            return SetServerCommand(address, (byte)0xB0, (byte)0xAF, null);
        }
        /// <summary>
        /// 设置参数
        /// </summary>
        public byte[] SetParameters(int address, byte[] para)
        {
            return SetServerCommand(address, (byte)0xB0, (byte)0xAE, para);
        }

        /// <summary>
        /// 获取扩展参数
        /// </summary>
        public byte[] GetSenior(int address)
        {
            return SetServerCommand(address, (byte)0xB1, (byte)0xB2, null);
        }
        /// <summary>
        /// 设置扩展参数
        /// </summary>
        public byte[] SetSenior(int address, byte[] para)
        {
            return SetServerCommand(address, (byte)0xB1, (byte)0xB1, para);
        }
        /// <summary>
        /// 获取Canbus值
        /// </summary>
        public byte[] GetCanbus(int address)
        {
            return SetServerCommand(address, (byte)0xB2, (byte)0xB2, null);
        }
        /// <summary>
        /// 设置Canbus值
        /// </summary>
        public byte[] SetCanbus(int address, byte[] para)
        {
            return SetServerCommand(address, (byte)0xB2, (byte)0xB1, para);
        }
        /// <summary>
        /// 获取TCPIP值
        /// </summary>
        public byte[] GetTcpip(int address)
        {
            return SetServerCommand(address, (byte)0xB3, (byte)0xB2, null);
        }
        /// <summary>
        /// 设置TCPIP值
        /// </summary>
        public byte[] SetTcpip(int address, byte[] para)
        {
            return SetServerCommand(address, (byte)0xB3, (byte)0xB1, para);
        }
        /// <summary>
        /// 获取SYRIS值
        /// </summary>
        public byte[] GetSyris(int address)
        {
            return SetServerCommand(address, (byte)0xB4, (byte)0xB2, null);
        }
        /// <summary>
        /// 设置SYRIS值
        /// </summary>
        public byte[] SetSyris(int address, byte[] para)
        {
            return SetServerCommand(address, (byte)0xB4, (byte)0xB1, para);
        }
        /// <summary>
        /// 查询地址
        /// </summary>
        public byte[] GetAddress()
        {
            // The frame is the same as GetCanbus except for the fixed broadcast address 65535.
            return SetServerCommand(65535, (byte)0xB2, (byte)0xB2, null);
        }
        /// <summary>
        /// 修改设备地址
        /// </summary>
        public byte[] SetAddress(int address, int para)
        {
            // Bytes 1–2 are the current address and bytes 7–8 the new one, both little-endian, so
            // only the low 16 bits of para are kept. The frame starts with 0xCC and has no
            // checksum byte.
            byte[] outBuffer = new byte[9];
            outBuffer[0] = (byte)0xCC;
            outBuffer[1] = (byte)address;
            outBuffer[2] = (byte)(address >> 8);
            outBuffer[3] = (byte)0xFF;
            outBuffer[4] = (byte)0xFF;
            outBuffer[5] = (byte)0x02;
            outBuffer[6] = (byte)0xFF;
            outBuffer[7] = (byte)(para);
            outBuffer[8] = (byte)(para >> 8);
            return outBuffer;
        }
        /// <summary>
        /// 获取转换器值
        /// </summary>
        public byte[] GetConverter()
        {
            byte[] buffer = new byte[8];
            buffer[0] = mNStartch;
            buffer[1] = (byte)0xff;
            buffer[2] = (byte)0xff;
            buffer[3] = (byte)0xFF;
            buffer[4] = (byte)0x00;
            buffer[5] = (byte)0x02;
            buffer[6] = (byte)0x00;
            // The checksum covers bytes 0 to 6 and fills the last slot, which is the same rule
            // InputManage uses to check replies.
            buffer[7] = (byte)Checksum(buffer, 0, 7);
            return buffer;
        }
        /// <summary>
        /// 设置转换器值
        /// </summary>
        public byte[] SetConverter(byte[] para)
        {
            byte[] buffer = new byte[8];
            buffer[0] = mNStartch;
            buffer[1] = (byte)0xff;
            buffer[2] = (byte)0xff;
            buffer[3] = (byte)0xFF;
            buffer[4] = (byte)0x01;
            buffer[5] = (byte)0x02;
            // Only the first byte of para is sent. A null or empty array throws here, and the
            // ActiveCom caller turns that into FAIL.
            buffer[6] = (byte)para[0];
            buffer[7] = (byte)Checksum(buffer, 0, 7);
            return buffer;
        }
        /// <summary>
        /// 设置报警器
        /// </summary>
        public byte[] SetRemoteAlarm(int address, byte para)
        {
            byte[] buffer = new byte[8];
            buffer[0] = mNStartch;
            buffer[1] = (byte)address;
            buffer[2] = (byte)(address >> 8);
            buffer[3] = (byte)0xFF;
            buffer[4] = (byte)0xC1;
            buffer[5] = (byte)0x02;
            buffer[6] = para;
            buffer[7] = (byte)Checksum(buffer, 0, 7);
            return buffer;
        }
        /// <summary>
        /// 设置COMMAND值
        /// </summary>
        protected byte[] SetServerCommand(int address, byte cid1, byte cid2, byte[] command)
        {
            int len = 0;
            // clind is the offset where the payload starts, right after the 0x01 byte at index 6.
            int clind = 7;
            if (command != null)
            {
                len = command.Length;
            }
            // The frame has 7 header bytes, then the payload, then 1 checksum byte, for len + 8 in
            // total.
            byte[] outBuffer = new byte[len + 8];
            outBuffer[0] = mStartch;
            outBuffer[1] = (byte)address;
            outBuffer[2] = (byte)(address >> 8);
            outBuffer[3] = cid1;
            outBuffer[4] = cid2;
            // The length byte counts the 0x01 at index 6 plus the payload, so a command with no
            // payload carries 1 here.
            outBuffer[5] = (byte)(len + 1);
            outBuffer[6] = (byte)1;
            if (command != null)
            {
                for (int i = 0; i < len; i++)
                {
                    outBuffer[i + clind] = command[i];
                }
            }
            // For GetCardNo(5) the frame is 3D 05 00 B1 AF 01 01. Its bytes add up to 420, which
            // leaves 164 (0xA4) in the byte sum, and that value becomes the last byte.
            outBuffer[len + 7] = Checksum(outBuffer, 0, len + 7);
            return outBuffer;
        }
        #endregion

        #region 公共方法、数据处理
        /// <summary>
        /// 获取校验和CheckSum
        /// </summary>
        public byte Checksum(byte[] buffer, int offest, int count)
        {
            byte sum = 0;
            int endPos = offest + count;
            for (int i = offest; i < endPos; i++)
            {
                // The running sum is stored in a byte, so in the default unchecked context it
                // wraps modulo 256: for example, 0xF0 + 0x20 leaves 0x10.
                sum += buffer[i];
                if (checked(sum > 255))
                {
                    sum -= 255;
                }
            }
            return sum;
        }
        /// <summary>
        /// byte[] 16进制转字符串
        /// </summary>		
        public string ByteArrayToHexString(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 2);
            StringBuilder sb2 = new StringBuilder(data.Length * 2);
            int index;

            for (index = 0; index < data.Length; index++)
            {
                sb.Append(string.Format("{0:X2}", data[index]));
                // Each step appends two hex digits and then inserts a space after them at position
                // 2 + index × 3: {0x0A, 0xFF} goes from "0A " to "0A FF ".
                sb2 = sb.Insert(2 + index * 3, " ");
            }
            // Trimming one character removes the trailing space left by the last insert, so the
            // result is "0A FF".
            sb.Length = sb.Length - 1;
            return sb.ToString().ToUpper();//大写
        }

        #endregion
    }
}
