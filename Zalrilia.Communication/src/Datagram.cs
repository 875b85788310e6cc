using System;
using System.Linq;

namespace Zalrilia.Communication
{
    /// <summary>
    /// One message: Tag (PrimaryFunction), Tag2 (function code or status), SessionId and the payload bytes.
    /// Resolver frames it on the wire.
    /// </summary>
    public class Datagram : IEquatable<Datagram>
    {
        byte[] m_Data = new byte[0];

        public Datagram()
        {
        }

        public Datagram(byte tag, ushort tag2, byte[] data)
        {
            Tag = tag;
            Tag2 = tag2;
            SetData(data);
        }

        public byte Tag { get; set; }
        public ushort Tag2 { get; set; }
        public uint SessionId { get; set; }

        public byte[] GetData()
        {
            return m_Data;
        }

        public void SetData(byte[] data)
        {
            m_Data = data ?? new byte[0];
        }

        /// <summary>Same tags and payload; the session id, stamped at sending, is not compared.</summary>
        public bool Equals(Datagram other)
        {
            return other != null && other.Tag == Tag && other.Tag2 == Tag2 && other.m_Data.SequenceEqual(m_Data);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Datagram);
        }

        public override int GetHashCode()
        {
            return (Tag << 16 | Tag2) ^ m_Data.Length;
        }
    }
}
