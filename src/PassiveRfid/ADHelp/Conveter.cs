using ObmeZo;

namespace ADHelp
{
    /// <summary>
    /// 类型转换: 十六进制文本 "0A FF " 与字节数组互换, 与 ObmeZo 收发数据的格式相同
    /// </summary>
    public class Conveter
    {
        private Passive psv = new Passive();

        public byte[] HexStringToByteArray(string hexStr)
        {
            return psv.HexStringToByteArray(hexStr);
        }

        public string ByteArrayToHexString(byte[] bytArray)
        {
            return psv.ByteArrayToHexString(bytArray).Trim();
        }
    }
}
