using System.Text;
using Calbelia.Compression.ZLibWrapper;
using Xunit;

namespace Calbelia.Tests
{
    public class CompressionTests
    {
        [Fact]
        public void BytesCompressedThroughTheMachinesZLibComeBack()
        {
            byte[] input = Encoding.ASCII.GetBytes(new string('a', 500) + "pen");
            byte[] compressed = new byte[ZLib.GetMinimalLengthForCompressedBuffer(input.Length)];
            int compressedLength = compressed.Length;
            Assert.Equal(ZLib.ReturnCode.OK, ZLib.Compress(compressed, ref compressedLength, input, input.Length));
            Assert.Equal(0x78, compressed[0]); // zlib format header
            byte[] output = new byte[input.Length];
            int outputLength = output.Length;
            Assert.Equal(ZLib.ReturnCode.OK, ZLib.Uncompress(output, ref outputLength, compressed, compressedLength));
            Assert.Equal(input, output);
        }
    }
}
