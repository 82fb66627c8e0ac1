/*
 * Round-trips data through the zlib compression wrappers for bytes, ANSI strings and Unicode
 * strings, then checks that the ANSI wrapper rejects a character it cannot hold in one byte. Each
 * Uncompress call gets the expected output length by reference, taken from the original input.
 */
using System.Text;
using Calbelia.Compression;
using Xunit;

namespace Calbelia.Tests
{
    public class CompressionTests
    {
        [Fact]
        public void BytesAndStringsCompressedThroughZLibComeBack()
        {
            // 500 repeated letters make the input highly compressible, so the check below can
            // require that compression shrinks it.
            byte[] bytes = Encoding.ASCII.GetBytes(new string('a', 500) + "pen");
            byte[] compressed;
            int compressedLength;
            Assert.Equal(ReturnCode.Ok, Calbelia.Compression.Binary.ZLib.Compress(bytes, out compressed, out compressedLength));
            Assert.True(compressedLength < bytes.Length);
            Assert.Equal(0x78, compressed[0]); // zlib format header
            byte[] output;
            int outputLength = bytes.Length;
            Assert.Equal(ReturnCode.Ok, Calbelia.Compression.Binary.ZLib.Uncompress(compressed, compressedLength, out output, ref outputLength));
            Assert.Equal(bytes, output);

            string ansi = "Stylo num\u00e9rique, caf\u00e9 " + new string('x', 100);
            Assert.Equal(ReturnCode.Ok, Calbelia.Compression.Ansi.ZLib.Compress(ansi, out compressed, out compressedLength));
            string text;
            // For strings the expected length passed to Uncompress is the character count of the
            // original, not a byte count.
            int textLength = ansi.Length;
            Assert.Equal(ReturnCode.Ok, Calbelia.Compression.Ansi.ZLib.Uncompress(compressed, compressedLength, out text, ref textLength));
            Assert.Equal(ansi, text);

            string unicode = "Notizen \u20ac \u65e5\u672c " + new string('y', 100);
            Assert.Equal(ReturnCode.Ok, Calbelia.Compression.Unicode.ZLib.Compress(unicode, out compressed, out compressedLength));
            textLength = unicode.Length;
            Assert.Equal(ReturnCode.Ok, Calbelia.Compression.Unicode.ZLib.Uncompress(compressed, compressedLength, out text, ref textLength));
            Assert.Equal(unicode, text);
        }

        [Fact]
        public void AnsiCompressionRefusesCharactersAbove255()
        {
            byte[] compressed;
            int compressedLength;
            // U+20AC lies above 255, so the ANSI wrapper answers DataError instead of Ok.
            Assert.Equal(ReturnCode.DataError, Calbelia.Compression.Ansi.ZLib.Compress("price \u20ac", out compressed, out compressedLength));
        }
    }
}
