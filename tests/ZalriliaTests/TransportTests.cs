using System.IO;
using Xunit;
using Zalrilia.Communication;
using Zalrilia.Messages;

namespace ZalriliaTests
{
    public class TransportTests
    {
        [Fact]
        public void DatagramWithXmlDataSetRoundTripsUnchanged()
        {
            var row = new XmlDataRow();
            row.Add(new XmlFieldValue("UID", FieldValueType.String, "demo <&> 用户"));
            row.Add(new XmlFieldValue("Relogin", FieldValueType.Short, (short)1));
            row.Add(new XmlFieldValue("Kind", FieldValueType.Char, 'A'));
            var sent = MessageDataResolver.ToDatagram(MessageDataResolver.FromXmlDataSet(new XmlDataSet(row)), new Datagram { Tag = (byte)PrimaryFunction.Login, Tag2 = 4, SessionId = 77 });

            var resolver = new Resolver();
            var wire = new MemoryStream();
            resolver.Write(wire, sent);
            wire.Position = 0;
            Datagram received = resolver.Read(wire);

            Assert.True(sent.Equals(received));
            Assert.Equal(77u, received.SessionId);
            XmlDataRow back = MessageDataResolver.ToXmlDataSet(received).FirstRow;
            Assert.Equal("demo <&> 用户", back["UID"]);
            Assert.Equal("1", back["Relogin"]);
            Assert.Equal("A", back["Kind"]);
            Assert.Null(resolver.Read(wire));
        }

        [Fact]
        public void BrokenFrameIsRefused()
        {
            var frame = new Resolver().ToByteArray(new Datagram { Tag = 1, Tag2 = 2 });
            Assert.Throws<EndOfStreamException>(() => new Resolver().Read(new MemoryStream(frame, 0, 6)));
            frame[0] = 2;
            Assert.Throws<InvalidDataException>(() => new Resolver().Read(new MemoryStream(frame)));
        }
    }
}
