using System;
using System.IO;

namespace Zalrilia.Communication
{
    /// <summary>
    /// The frame layout of this project's wire: int32 length (little-endian, the number of bytes that
    /// follow it), Tag (byte), Tag2 (uint16), SessionId (uint32), then the payload bytes.
    /// </summary>
    public class Resolver
    {
        public const int HeaderSize = 7;
        /// <summary>Frames longer than this are taken as a broken stream.</summary>
        public const int MaxFrameLength = 64 * 1024 * 1024;

        /// <summary>The whole frame of a datagram, as written to the socket.</summary>
        public byte[] ToByteArray(Datagram datagram)
        {
            byte[] data = datagram.GetData();
            MemoryStream ms = new MemoryStream(4 + HeaderSize + data.Length);
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(HeaderSize + data.Length);
            w.Write(datagram.Tag);
            w.Write(datagram.Tag2);
            w.Write(datagram.SessionId);
            w.Write(data);
            return ms.ToArray();
        }

        /// <summary>The datagram of one whole frame (as made by ToByteArray).</summary>
        public Datagram FromByteArray(byte[] frame)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(frame));
            int length = r.ReadInt32();
            if (length < HeaderSize || length > frame.Length - 4)
                throw new InvalidDataException("bad frame length " + length);
            Datagram d = new Datagram { Tag = r.ReadByte(), Tag2 = r.ReadUInt16(), SessionId = r.ReadUInt32() };
            d.SetData(r.ReadBytes(length - HeaderSize));
            return d;
        }

        /// <summary>Reads the next frame from a stream; null when the stream ends between frames.</summary>
        public Datagram Read(Stream stream)
        {
            byte[] len = ReadFully(stream, 4, true);
            if (len == null)
                return null;
            int length = len[0] | len[1] << 8 | len[2] << 16 | len[3] << 24;
            if (length < HeaderSize || length > MaxFrameLength)
                throw new InvalidDataException("bad frame length " + length);
            byte[] frame = new byte[4 + length];
            Buffer.BlockCopy(len, 0, frame, 0, 4);
            Buffer.BlockCopy(ReadFully(stream, length, false), 0, frame, 4, length);
            return FromByteArray(frame);
        }

        /// <summary>Writes one frame.</summary>
        public void Write(Stream stream, Datagram datagram)
        {
            byte[] frame = ToByteArray(datagram);
            stream.Write(frame, 0, frame.Length);
            stream.Flush();
        }

        static byte[] ReadFully(Stream stream, int n, bool endOk)
        {
            byte[] b = new byte[n];
            for (int got = 0, r; got < n; got += r)
            {
                r = stream.Read(b, got, n - got);
                if (r <= 0)
                {
                    if (endOk && got == 0) return null;
                    throw new EndOfStreamException("connection closed inside a frame");
                }
            }
            return b;
        }
    }
}
