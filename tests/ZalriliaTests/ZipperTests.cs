/*
 * Checks Zipper's round trips for files and for byte arrays, and its refusal of empty or missing
 * input.
 */
using System;
using System.IO;
using Xunit;
using Zalrilia.IO;

namespace ZalriliaTests
{
    public class ZipperTests
    {
        [Fact]
        public void CompressedFileIsRestoredByteForByte()
        {
            string dir = TestPaths.NewTempDir();
            string source = Path.Combine(dir, "quotes.dat"), zipped = source + ".gz", restored = source + ".out";
            var data = new byte[5000];
            // A fixed seed gives the same 5000 random bytes on every run.
            new Random(7).NextBytes(data);
            File.WriteAllBytes(source, data);

            Zipper.Compress(source, zipped);
            Zipper.Decompress(zipped, restored);

            // The compressed file must differ from the source, showing that Compress did not just
            // copy it.
            Assert.NotEqual(data, File.ReadAllBytes(zipped));
            Assert.Equal(data, File.ReadAllBytes(restored));
        }

        [Fact]
        public void ByteArraysRoundTripAndEmptyOrMissingInputIsRefused()
        {
            // 3000 repeated characters followed by a tail give input that compresses well and
            // check that the end survives.
            byte[] text = System.Text.Encoding.UTF8.GetBytes(new string('x', 3000) + "end");
            Assert.Equal(text, Zipper.Decompress(Zipper.Compress(text)));
            Assert.Throws<ArgumentException>(() => Zipper.Compress(new byte[0]));
            Assert.Throws<ArgumentException>(() => Zipper.Decompress(new byte[0]));
            // A missing source file is expected to raise FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => Zipper.Compress(Path.Combine(TestPaths.NewTempDir(), "none"), "x.gz"));
        }
    }
}
