/*
 * Compresses and decompresses data in gzip format from file paths, streams or byte arrays. The
 * path and byte-array overloads check their arguments, wrap them in streams and call the stream
 * overloads, which do the work. Those copy data in fixed-size chunks through a GZipStream. Closing
 * that GZipStream also closes the compressed-side stream passed in.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Zalrilia.IO
{
    public static class Zipper
    {
        /// <summary>
        /// Chunk size in bytes for each read and write in both copy loops; it limits memory per
        /// step, not the size of the data.
        /// </summary>
        private const int BufferLength = 1024;

        #region 压缩文件

        /// <summary>
        /// Null or empty paths throw ArgumentNullException, and a missing source file throws
        /// FileNotFoundException. zippedFile is created, or truncated if it exists, before any data
        /// is written.
        /// </summary>
        public static void Compress(string sourceFile, string zippedFile)
        {
            if (string.IsNullOrEmpty(sourceFile))
            {
                throw new ArgumentNullException("sourceFile");
            }

            if (string.IsNullOrEmpty(zippedFile))
            {
                throw new ArgumentNullException("zippedFile");
            }

            if (File.Exists(sourceFile))
            {
                var source = new FileStream(sourceFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                var zipped = new FileStream(zippedFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                Compress(source, zipped);
                source.Close();
                zipped.Close();
            }
            else
            {
                throw new FileNotFoundException("需要压缩的文件不存在.", "sourceFile");
            }
        }

        /// <summary>
        /// Reads source from its current position until Read returns 0, writing each chunk into a
        /// GZipStream over zipped. The caller must not write to zipped afterwards, because closing
        /// the GZipStream flushes the final block and the gzip footer and then closes zipped.
        /// </summary>
        public static void Compress(Stream source, Stream zipped)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (zipped == null)
            {
                throw new ArgumentNullException("zipped");
            }

            if (!source.CanRead)
            {
                throw new ArgumentException("无法读取需要压缩的流.", "source");
            }

            if (!zipped.CanWrite)
            {
                throw new ArgumentException("无法写入压缩的流.", "zipped");
            }

            var gzipStream = new GZipStream(zipped, CompressionMode.Compress);
            var buffer = new byte[BufferLength];
            // For a 2500-byte source, the reads return 1024, 1024, 452 and then 0, which ends the
            // loop after three writes.
            var nBytes = source.Read(buffer, 0, BufferLength);
            while (nBytes != 0)
            {
                gzipStream.Write(buffer, 0, nBytes);
                nBytes = source.Read(buffer, 0, BufferLength);
            }
            
            gzipStream.Close();
        }

        /// <summary>
        /// An empty array is rejected here rather than producing a gzip header for no data.
        /// </summary>
        public static byte[] Compress(byte[] source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (source.Length == 0)
            {
                throw new ArgumentException("需要压缩的字节数组长度不正确.", "source");
            }

            var input = new MemoryStream(source);
            var output = new MemoryStream();
            Compress(input, output);
            input.Close();
            // The inner Compress has already closed output, but MemoryStream.ToArray still returns
            // the written bytes after Close.
            var zipped = output.ToArray();
            output.Close();
            return zipped;
        }

        #endregion

        #region 解压缩文件

        /// <summary>
        /// Checks targetFile before zippedFile. The target file is created or truncated before the
        /// compressed file is opened.
        /// </summary>
        public static void Decompress(string zippedFile, string targetFile)
        {
            if (string.IsNullOrEmpty(targetFile))
            {
                throw new ArgumentNullException("targetFile");
            }

            if (string.IsNullOrEmpty(zippedFile))
            {
                throw new ArgumentNullException("zippedFile");
            }

            if (File.Exists(zippedFile))
            {
                var target = new FileStream(targetFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                var zipped = new FileStream(zippedFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                Decompress(zipped, target);
                target.Close();
                zipped.Close();
            }
            else
            {
                throw new FileNotFoundException("需要压缩的文件不存在.", "sourceFile");
            }
        }

        /// <summary>
        /// Reads decompressed chunks from a GZipStream over zipped until it returns 0, writing each
        /// to target at its current position. Closing the GZipStream closes zipped but leaves
        /// target open.
        /// </summary>
        public static void Decompress(Stream zipped, Stream target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (zipped == null)
            {
                throw new ArgumentNullException("zipped");
            }

            if (!zipped.CanRead)
            {
                throw new ArgumentException("无法读取压缩的流.", "zipped");
            }

            if (!target.CanWrite)
            {
                throw new ArgumentException("无法写入解压的流.", "target");
            }

            var gzipStream = new GZipStream(zipped, CompressionMode.Decompress);
            var buffer = new byte[BufferLength];
            var nBytes = gzipStream.Read(buffer, 0, BufferLength);
            while (nBytes != 0)
            {
                target.Write(buffer, 0, nBytes);
                nBytes = gzipStream.Read(buffer, 0, BufferLength);
            }

            // Rewinds target so the caller can read the decompressed data at once. This requires
            // target to be seekable.
            target.Position = 0;
            gzipStream.Close();
        }


        public static byte[] Decompress(byte[] zipped)
        {
            if (zipped == null)
            {
                throw new ArgumentNullException("zipped");
            }

            if (zipped.Length == 0)
            {
                throw new ArgumentException("压缩的字节数组长度不正确.", "zipped");
            }

            // The array is wrapped in a read-only MemoryStream. Decompress closes it through the
            // GZipStream, and the Close call below repeats that.
            var target = new MemoryStream();
            var input = new MemoryStream(zipped);
            Decompress(input, target);
            input.Close();
            target.Position = 0;
            var source = target.ToArray();
            target.Close();
            return source;
        }

        #endregion
    }
}
