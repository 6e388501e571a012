/*
 * Builds the byte frames sent to the reader and holds the helpers that check and format its
 * replies. Each builder writes a start flag, two address bytes low byte first, two command bytes
 * low byte first, any payload, and a closing byte from Checksum that makes all bytes of the frame
 * sum to zero modulo 256. The constants supply the command codes, frame sizes, start flags and
 * result codes that PassiveNet uses both to send commands and to match replies. The ArrayList
 * Checksum overload, GetData and ByteArrayToHexString read received bytes and turn them into the
 * upper-case hex strings passed to the event.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Collections;

namespace ObmeZo
{
    /// <summary>
    /// Has no fields, only constants and methods, so one instance can build every frame.
    /// </summary>
    public class Passive
    {

        public Passive()
        {
        }

        // *****************************************************

        public const int CNVT_RTN = 16;
        /// <summary>
        /// First byte of the 112-byte block PassiveNet expects after an INFO_GET request; other
        /// replies start with RCV_SOI instead.
        /// </summary>
        public const int INFO_SOI_RCV = 10;         // 信息收发的SOI

        public const int ADDR_PUB = 0xFFFF;		// 广播地址

        /// <summary>
        /// A command frame's fixed part is the start flag, two address bytes, two command bytes and
        /// the checksum, six in all; builders add their payload to this size. The seven of LEN_RCV
        /// matches the shortest reply PassiveNet parses: six header bytes and a checksum.
        /// </summary>
        public const int LEN_SND = 6;			// 发送总长度
        public const int LEN_RCV = 7;			// 收到的总长度

        public const int SND_SOI = 124;		// 发送帧开始标志
        public const int RCV_SOI = 204;		// 接受帧开始标志

        /// <summary>
        /// Command codes are 16-bit values written low byte first after the address, so
        /// CARD_IDEN_6B 0x0701 goes out as 0x01, 0x07; PassiveNet reads bytes 3 and 4 of a reply
        /// back in the same order.
        /// </summary>
        public const int CARD_IDEN_6B = 0x0701;	// 读取ID 指令
        public const int CARD_GET_6B = 0x0702;	// 读取标签 指令
        public const int CARD_SET_6B = 0x0703;	// 写标签 指令

        public const int CARD_IDEN_6C = 0x0801;	// 读取ID 指令
        public const int CARD_GET_6C = 0x0802;	// 读取标签 指令
        public const int CARD_SET_6C = 0x0803;	// 写标签 指令

        public const int PARA_SET = 0x3081;	// 设置设备参数 指令
        public const int PARA_GET = 0x3082;	// 获取设备参数 指令

        public const int ADDR_SET = 0x708C;	// 设置设备地址 指令
        /// <summary>
        /// GetInformation writes ADDR_INFO and INFO_GET as 0xAA, 0xBB, 0x80, 0x20; INFO_RTN is the
        /// value PassiveNet expects in bytes 1 and 2 of the reply.
        /// </summary>
        public const int ADDR_INFO = 0xBBAA;     // 信息收发的固定地址 指令
        public const int INFO_GET = 0x2080;     // 收取信息 指令
        public const int INFO_RTN = 0x2020;     // 返回信息 返回码

        public const int GPO_SET = 0x2087;	// 放开报警 指令
        /// <summary>
        /// Converter frames carry these codes as CNVT_RTN (0x10) followed by 0x21 or 0x22.
        /// </summary>
        public const int CNVT_SET = 0x2110;	// 设置转换器程式 指令
        public const int CNVT_GET = 0x2210;	// 获取转换器程式 指令

        /// <summary>
        /// SUCCEED, FAIL and AUTOREAD are compared with or reported as a reply's return byte;
        /// PassiveNet's command methods return SNDERROR when building or sending a frame throws.
        /// </summary>
        public const int SUCCEED = 1;		// 成功
        public const int AUTOREAD = 0x0D;         	// 自动读取成功
        public const int FAIL = 0;		// 失败

        public const int OPENERROR = 201;		// 打开端口错误
        public const int GETERROR = 202;		// 获取参数错误
        public const int SETERROR = 203;		// 设置参数错误

        public const int SETTIMEOUT = 204;		// 设置超时
        public const int SNDERROR = 205;		// 发送失败
        public const int RCVERROR = 206;		// 接收失败
        public const int CLOSEERROR = 207;		// 关闭端口时错误
        public const int SNDTIMEOUT = 208;		// 读取标签时无应答
        public const int RCVTIMEOUT = 209;		// 读取标签时无标签数据

        public const string NON = "";		// 空数据

        // *****************************************************

        public byte[] HexStringToByteArray(string hexStr)            // 把 HexString 改为 ByteArray
        {
            // Spaces are removed first, so ByteArrayToHexString output reads back: "7C 0A "
            // becomes {0x7C, 0x0A}. An odd digit count makes the last Substring call throw, and a
            // non-hex pair makes Convert.ToByte throw.
            hexStr = hexStr.Replace(" ", "");
            byte[] returnBytes = new byte[hexStr.Length / 2];
            for (int i = 0; i < hexStr.Length; i += 2)
                returnBytes[i / 2] = Convert.ToByte(hexStr.Substring(i, 2), 16);
            return returnBytes;
        }

        public string ByteArrayToHexString(byte[] bytArray)            // 把 ByteArray 改为 HexString
        {
            StringBuilder hexString = new StringBuilder(bytArray.Length * 3);
            foreach (byte b in bytArray)
            {
                // Padding makes each byte exactly two digits and a space, so 10 gives "0a ", and
                // the result ends with a space; ToUpper runs once on the whole string.
                hexString.Append(Convert.ToString(b, 16).PadLeft(2, '0').PadRight(3, ' '));
            }
            return hexString.ToString().ToUpper();
        }

        /// <summary>
        /// length is the end index, not a count. The running sum stays below 256, and the result is
        /// the byte that brings the total to zero modulo 256. For GetInformation's bytes 124, 170,
        /// 187, 128, 32 the sums are 38, 225, 97, 129, so the result is 256 - 129 = 127. A zero sum
        /// returns 0, not 256, which would not fit in a byte.
        /// </summary>
        public int Checksum(byte[] buffer, int start, int length)
        {
            int sum = 0;                                // 校验总和
            for (int i = start; i < length; i++)
            {
                sum += buffer[i];
                if (sum >= 256)
                    sum -= 256;
            }
            return (sum == 0) ? 0 : (256 - sum);
        }

        /// <summary>
        /// Copies the first length items, computes Checksum over all but the last and compares it
        /// with the last byte. Any exception, such as a list shorter than length, a non-byte item
        /// or a length of 0, gives false, so callers treat it like a bad checksum.
        /// </summary>
        public bool Checksum(ArrayList InputBuffer, int length)              // 校验检查
        {
            try
            {
                byte[] buffer = new byte[length];
                for (int i = 0; i < buffer.Length; i++)      // 获取数据
                {
                    buffer[i] = (byte)InputBuffer[i];
                }
                if (Checksum(buffer, 0, buffer.Length - 1) == buffer[buffer.Length - 1])
                    return true;    // 判断校验
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Throws if the list holds fewer than start + length items, so PassiveNet calls it only
        /// after its length checks.
        /// </summary>
        public string GetData(ArrayList InputBuffer, int start, int length)           // 获取收到字符
        {
            byte[] strData = new byte[length];
            for (int j = 0; j < strData.Length; j++)
            {
                strData[j] = (byte)InputBuffer[start + j];
            }
            return ByteArrayToHexString(strData);
        }

        /// <summary>
        /// Takes no address because bytes 1 to 4 are the fixed ADDR_INFO and INFO_GET codes.
        /// </summary>
        public byte[] GetInformation()						// 0x00 启动定时返回收取的标签信号
        {
            int n = 0;
            byte[] Data = new byte[LEN_SND];
            Data[n++] = SND_SOI;					// 开始标志
            Data[n++] = 0xAA;
            Data[n++] = 0xBB;
            Data[n++] = 0x80;						// 参数设置码
            Data[n++] = 0x20;						// gpo request 返回设备内部状态显示
            Data[n++] = (byte)Checksum(Data, 0, n);			// 校验字符 
            return Data;
        }

        /// <summary>
        /// Address 0x0102 is written as 0x02 then 0x01; values above 0xFFFF lose their upper bits
        /// in the byte casts.
        /// </summary>
        public byte[] Identify6B(int address)				// 0x01 ISO18000-6B 标签识别
        {
            int n = 0;
            byte[] Data = new byte[LEN_SND];
            Data[n++] = SND_SOI;					// 开始标志
            Data[n++] = (byte)(address % 256);		// 地址号低8位
            Data[n++] = (byte)(address / 256);		// 地址号高8位
            Data[n++] = 0x01;						// ---原始低层传讯命令码---
            Data[n++] = 0x07;						// 读取 ISO18000-6B 标签
            Data[n++] = (byte)Checksum(Data, 0, n);			// 校验字符 
            return Data;
        }

        public byte[] Read6B(int address, int state, int length)	// 0x02 ISO18000-6B 读取标签UID
        {
            int n = 0;
            byte[] Data = new byte[LEN_SND + 2];
            Data[n++] = SND_SOI;					// 开始标志
            Data[n++] = (byte)(address % 256);		// 地址号低8位
            Data[n++] = (byte)(address / 256);		// 地址号高8位
            Data[n++] = 0x02;						// ---原始低层传讯命令码---
            Data[n++] = 0x07;						// 读取 ISO18000-6B 标签
            Data[n++] = (byte)state;			// 锁定制式(第一位为1锁定,为0非锁定)
            Data[n++] = (byte)length;		// ---标签信号长度---
            Data[n++] = (byte)Checksum(Data, 0, n);			// 校验字符 
            return Data;
        }

        /// <summary>
        /// Frame is eight bytes plus length: seven header and parameter bytes, the data, then the
        /// checksum. data must hold at least length bytes.
        /// </summary>
        public byte[] Write6B(int address, int state, int length, byte[] data)	// 0x03 ISO18000-6B
        {
            int n = 0;
            byte[] Data = new byte[LEN_SND + 2 + length];
            Data[n++] = SND_SOI;					// 开始标志
            Data[n++] = (byte)(address % 256);		// 地址号低8位
            Data[n++] = (byte)(address / 256);		// 地址号高8位
            Data[n++] = 0x03;						// ---原始低层传讯命令码---
            Data[n++] = 0x07;						// 读取 ISO18000-6B 标签
            Data[n++] = (byte)state;			// 锁定制式(第一位为1锁定,为0非锁定)
            Data[n++] = (byte)length;		// ---标签信号长度---
            for (int i = 0; i < length; i++) Data[n++] = data[i];	// ---资料串---
            Data[n++] = (byte)Checksum(Data, 0, n);			// 校验字符 
            return Data;
        }

        public byte[] Identify6C(int address)				// 0x01 ISO18000-6C 标签识别
        {
            int n = 0;
            byte[] Data = new byte[LEN_SND];
            Data[n++] = SND_SOI;					// 开始标志
            Data[n++] = (byte)(address % 256);		// 地址号低8位
            Data[n++] = (byte)(address / 256);		// 地址号高8位
            Data[n++] = 0x01;						// ---原始低层传讯命令码---
            Data[n++] = 0x08;						// ISO18000-6C 标签
            Data[n++] = (byte)Checksum(Data, 0, n);			// 校验字符 
            return Data;
        }

        /// <summary>
        /// The length byte counts 2-byte words rounded up: length 5 gives 5 / 2 + 1 = 3, length 4
        /// gives 2.
        /// </summary>
        public byte[] Read6C(int address, int mem, int state, int length)	// 0x02 ISO18000-6C 读取标签UID
        {
            int n = 0;
            byte[] Data = new byte[LEN_SND + 3];
            Data[n++] = SND_SOI;					// 开始标志
            Data[n++] = (byte)(address % 256);		// 地址号低8位
            Data[n++] = (byte)(address / 256);		// 地址号高8位
            Data[n++] = 0x02;						// ---原始低层传讯命令码---
            Data[n++] = 0x08;						// ISO18000-6C 标签
            Data[n++] = (byte)mem;					// 读取的内存区(00 保留, 01 EPC区, 10 TID区, 11 USER区)
            Data[n++] = (byte)state;			// 密码(当标签有'锁定制式'时才有效)
            Data[n++] = (byte)((length % 2 > 0) ? (length / 2 + 1) : (length / 2));		// ---标签信号长度---
            Data[n++] = (byte)Checksum(Data, 0, n);			// 校验字符 
            return Data;
        }

        /// <summary>
        /// For length 5, len is 3: eight header bytes, five data bytes, one 0x00 pad, then the
        /// checksum, 15 bytes, matching LEN_SND + 3 + len * 2.
        /// </summary>
        public byte[] Write6C(int address, int mem, int state, int length, byte[] data)	// 0x03 ISO18000-6C
        {
            int n = 0;
            int len = (length % 2 > 0) ? (length / 2 + 1) : (length / 2);
            byte[] Data = new byte[LEN_SND + 3 + len * 2];
            Data[n++] = SND_SOI;					// 开始标志
            Data[n++] = (byte)(address % 256);		// 地址号低8位
            Data[n++] = (byte)(address / 256);		// 地址号高8位
            Data[n++] = 0x03;						// ---原始低层传讯命令码---
            Data[n++] = 0x08;						// ISO18000-6C 标签
            Data[n++] = (byte)mem;					// 写入的内存区(00 保留, 01 EPC区, 10 TID区, 11 USER区)
            Data[n++] = (byte)state;			// 密码(当标签有'锁定制式'时才有效)
            Data[n++] = (byte)len;		// ---标签信号长度---
            for (int i = 0; i < length; i++) Data[n++] = data[i];	// ---资料串---
            if (length % 2 > 0) Data[n++] = 0;		// ---如为'奇数'字符则补上0x00---
            Data[n++] = (byte)Checksum(Data, 0, n);			// 校验字符 
            return Data;
        }

        public byte[] GetParameters(int address)				// 0x20 收取設定参数
        {
            int n = 0;
            byte[] Data = new byte[LEN_SND];
            Data[n++] = SND_SOI;					// 开始标志
            Data[n++] = (byte)(address % 256);		// 地址号低8位
            Data[n++] = (byte)(address / 256);		// 地址号高8位
            Data[n++] = 0x82;						// 参数设置码
            Data[n++] = 0x30;						// 固定代码
            Data[n++] = (byte)Checksum(Data, 0, n);			// 校验字符 
            return Data;
        }

        /// <summary>
        /// Frame is para.Length + 6 bytes: five header bytes, para as given, and the checksum.
        /// </summary>
        public byte[] SetParameters(int address, byte[] para)			// 0x21 设置设备参数
        {
            int n = 0;
            int length = para.Length + LEN_SND;
            byte[] Data = new byte[length];
            Data[n++] = SND_SOI;					// 开始标志
            Data[n++] = (byte)(address % 256);		// 地址号低8位
            Data[n++] = (byte)(address / 256);		// 地址号高8位
            Data[n++] = 0x81;						// 参数设置码
            Data[n++] = 0x30;						// 固定代码
            for (int i = 0; i < para.Length; i++) Data[n++] = para[i];	// 設定参数
            Data[n++] = (byte)Checksum(Data, 0, n);			// 校验字符 
            return Data;
        }

        /// <summary>
        /// address picks the device that receives the frame; paraAddr follows the command code, low
        /// byte first.
        /// </summary>
        public byte[] SetAddress(int address, int paraAddr)			// 0x22 设置设备地址
        {
            int n = 0;
            byte[] Data = new byte[LEN_SND + 2];
            Data[n++] = SND_SOI;					// 开始标志
            Data[n++] = (byte)(address % 256);		// 地址号低8位
            Data[n++] = (byte)(address / 256);		// 地址号高8位
            Data[n++] = 0x8C;						// 参数设置码
            Data[n++] = 0x70;						// 固定代码
            Data[n++] = (byte)(paraAddr % 256);		// 设备新地址(低位)
            Data[n++] = (byte)(paraAddr / 256);		// 设备新地址(高位)
            Data[n++] = (byte)Checksum(Data, 0, n);			// 校验字符 
            return Data;
        }

        public byte[] SetGPO(int address, int position, int action)		// 0x14 设置放开警报
        {
            int n = 0;
            byte[] Data = new byte[LEN_SND + 2];
            Data[n++] = SND_SOI;					// 开始标志
            Data[n++] = (byte)(address % 256);		// 地址号低8位
            Data[n++] = (byte)(address / 256);		// 地址号高8位
            Data[n++] = 0x87;						// GPO ERROR 放开警报
            Data[n++] = 0x20;                       // 固定码
            Data[n++] = (byte)position;		        // GPO脚位
            Data[n++] = (byte)action;		        // 动作
            Data[n++] = (byte)Checksum(Data, 0, n);			// 校验字符 
            return Data;
        }

        /// <summary>
        /// Sent to 0xFF, 0xFF; byte 5 is a payload length of zero, so this frame has seven bytes.
        /// </summary>
        public byte[] GetConverter()		// 0x24 收取转换器程式
        {
            int n = 0;
            byte[] Data = new byte[LEN_SND + 1];
            Data[n++] = SND_SOI;					// 开始标志
            Data[n++] = 0xFF;						// 广播地址数据
            Data[n++] = 0xFF;						// 广播地址数据
            Data[n++] = CNVT_RTN;					// 转换器设置码
            Data[n++] = 0x22;						// 获取的转换器程式
            Data[n++] = 0x00;						// 写入资料长度
            Data[n++] = (byte)Checksum(Data, 0, n);			// 校验字符 
            return Data;
        }

        /// <summary>
        /// Same layout as GetConverter with 0x21 and para after the length byte, which holds only
        /// the low eight bits of para.Length; the frame is para.Length + 7 bytes.
        /// </summary>
        public byte[] SetConverter(byte[] para)		// 0x24 设置转换器程式
        {
            int n = 0;
            int length = para.Length + LEN_SND + 1;
            byte[] Data = new byte[length];
            Data[n++] = SND_SOI;					// 开始标志
            Data[n++] = 0xFF;						// 广播地址数据
            Data[n++] = 0xFF;						// 广播地址数据
            Data[n++] = CNVT_RTN;					// 转换器设置码
            Data[n++] = 0x21;						// 写入的转换器程式
            Data[n++] = (byte)para.Length;	        // 写入资料长度
            for (int i = 0; i < para.Length; i++) Data[n++] = para[i];	// 設定参数
            Data[n++] = (byte)Checksum(Data, 0, n);			// 校验字符 
            return Data;
        }
    }
}
