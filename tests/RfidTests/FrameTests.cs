/*
 * Builds command frames with Active and Passive and checks their bytes: the two-byte address comes
 * low byte first, and a final checksum brings the byte sum to 0 modulo 256. It also checks
 * word-rounded lengths for 6C reads and writes, SetCard's length byte, and the round trip between
 * bytes and hex text. No reader is involved; each test only inspects the bytes returned.
 */
using System.Collections;
using System.Linq;
using ObmeZo;
using SolvoMex;
using Xunit;

namespace RfidTests
{
    /// <summary>
    /// The frame rules every command rests on, through Active (SolvoMex) and Passive (ObmeZo).
    /// </summary>
    public class FrameTests
    {
        static int Sum(byte[] frame)
        {
            int sum = 0;
            foreach (byte b in frame) sum += b;
            // Taking the sum modulo 256 makes a frame with a correct checksum give 0.
            return sum % 256;
        }

        [Fact]
        public void FramesCarryTheAddressLowByteFirstAndAChecksumThatZeroesTheSum()
        {
            byte[] active = new Active().GetCardNo(0x0201);
            // The sum of this frame is 124+1+2+177+34+0+174 = 512, and 512 modulo 256 = 0.
            Assert.Equal(new byte[] { 0x7C, 0x01, 0x02, 0xB1, 0x22, 0x00, 0xAE }, active);
            byte[] passive = new Passive().Identify6C(0x0201);
            // Only the first five bytes are compared; the checksum is covered by the Sum check
            // below.
            Assert.Equal(new byte[] { 0x7C, 0x01, 0x02, 0x01, 0x08 }, passive.Take(5));
            Assert.Equal(0, Sum(active));
            Assert.Equal(0, Sum(passive));
            Assert.Equal(0, Sum(new Active().SetAddress(1, 0x1234)));
            Assert.Equal(0, Sum(new Passive().SetConverter(new byte[44])));
            // A zero sum gives 0, not 0x100.
            Assert.Equal(0, new Active().Checksum(new byte[] { 0x80, 0x80 }, 0, 2));
            Assert.Equal(0, new Passive().Checksum(new byte[] { 0x80, 0x80 }, 0, 2));
        }

        [Fact]
        public void ChecksumOfAListIsFalseWhenTheListIsShortOrTheChecksumWrong()
        {
            ArrayList frame = new ArrayList(new Passive().GetParameters(1));
            Assert.True(new Passive().Checksum(frame, 6));
            // Asking for one byte more than the frame holds is expected to return false, not
            // throw.
            Assert.False(new Passive().Checksum(frame, 7));
            Assert.False(new Active().Checksum(new ArrayList(new Active().GetCard(1)), 8));
            // Raising one byte by 1 leaves the sum at 1, so the check must fail.
            frame[5] = (byte)((byte)frame[5] + 1);
            Assert.False(new Passive().Checksum(frame, 6));
        }

        [Fact]
        public void Read6CAndWrite6CRoundTheLengthUpToWordsAndPadAnOddWrite()
        {
            Passive psv = new Passive();
            // Lengths are counted in 2-byte words and rounded up: 5 bytes give 3 words, 4 bytes
            // give 2.
            Assert.Equal(3, psv.Read6C(1, 1, 0, 5)[7]);
            Assert.Equal(2, psv.Read6C(1, 1, 0, 4)[7]);
            byte[] write = psv.Write6C(1, 3, 0, 3, new byte[] { 0xA1, 0xA2, 0xA3 });
            // The 3 data bytes are padded to 4, so 2 words are sent, and the frame is 9 bytes of
            // framing plus those 4.
            Assert.Equal(9 + 4, write.Length);
            Assert.Equal(2, write[7]);
            Assert.Equal(new byte[] { 0xA1, 0xA2, 0xA3, 0x00 }, write.Skip(8).Take(4));
            Assert.Equal(0, Sum(write));
        }

        [Fact]
        public void SetCardLengthCountsTheCardLengthByteTheCardAndTheParameters()
        {
            byte[] frame = new Active().SetCard(1, new byte[] { 1, 2, 3, 4 }, new byte[] { 9, 8 });
            // The length is 1 for the card-length byte, plus 4 card bytes, plus 2 parameter bytes,
            // which makes 7.
            Assert.Equal(7, frame[5]);
            Assert.Equal(4, frame[6]);
            Assert.Equal(Active.LEN + frame[5], frame.Length);
            Assert.Equal(0, Sum(frame));
        }

        [Fact]
        public void HexTextTurnsBackIntoTheSameBytes()
        {
            byte[] bytes = { 0x00, 0x0A, 0xCC, 0xFF };
            // Each byte becomes two upper-case hex digits followed by a space, including the last
            // byte.
            Assert.Equal("00 0A CC FF ", new Active().ByteArrayToHexString(bytes));
            Assert.Equal(bytes, new Active().HexStringToByteArray(new Active().ByteArrayToHexString(bytes)));
            Assert.Equal(bytes, new Passive().HexStringToByteArray(new Passive().ByteArrayToHexString(bytes)));
        }
    }
}
