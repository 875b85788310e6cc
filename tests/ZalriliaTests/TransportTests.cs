/*
 * Round-trips a login datagram carrying an XML data row through Resolver's framing over a memory
 * stream, and checks that short or wrongly headed frames raise exceptions. TcpLinkLogOnTests
 * starts a TestServer and gives a TcpLink two hosts, the first on a closed port. It then sends
 * three log-on requests, whose replies arrive on the link's Response callback. Each reply is added
 * to a list and signalled with an AutoResetEvent, so Send waits for one reply per request and
 * reads the latest one.
 */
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
            // The string holds XML-special characters and non-ASCII text, to check that escaping
            // and encoding survive the round trip.
            row.Add(new XmlFieldValue("UID", FieldValueType.String, "demo <&> 用户"));
            row.Add(new XmlFieldValue("Relogin", FieldValueType.Short, (short)1));
            row.Add(new XmlFieldValue("Kind", FieldValueType.Char, 'A'));
            // The data set is turned into message data and then into a datagram that takes its
            // Tag, Tag2 and SessionId from the template passed in.
            var sent = MessageDataResolver.ToDatagram(MessageDataResolver.FromXmlDataSet(new XmlDataSet(row)), new Datagram { Tag = (byte)PrimaryFunction.Login, Tag2 = 4, SessionId = 77 });

            var resolver = new Resolver();
            var wire = new MemoryStream();
            resolver.Write(wire, sent);
            // Rewinds the stream so Read starts at the first written byte.
            wire.Position = 0;
            Datagram received = resolver.Read(wire);

            Assert.True(sent.Equals(received));
            Assert.Equal(77u, received.SessionId);
            XmlDataRow back = MessageDataResolver.ToXmlDataSet(received).FirstRow;
            Assert.Equal("demo <&> 用户", back["UID"]);
            // Typed values come back as strings: the short 1 as "1" and the char 'A' as "A".
            Assert.Equal("1", back["Relogin"]);
            Assert.Equal("A", back["Kind"]);
            // Once the only frame has been consumed, a further Read is expected to return null
            // rather than throw.
            Assert.Null(resolver.Read(wire));
        }

        [Fact]
        public void BrokenFrameIsRefused()
        {
            var frame = new Resolver().ToByteArray(new Datagram { Tag = 1, Tag2 = 2 });
            // Only the first 6 bytes of the frame are given, so Read runs out of data and throws
            // EndOfStreamException.
            Assert.Throws<EndOfStreamException>(() => new Resolver().Read(new MemoryStream(frame, 0, 6)));
            // Overwriting the first byte spoils the frame header, so reading the full-length frame
            // then gives InvalidDataException.
            frame[0] = 2;
            Assert.Throws<InvalidDataException>(() => new Resolver().Read(new MemoryStream(frame)));
        }
    }
}

namespace ZalriliaTests
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Zalrilia.Apis.Communication;
    using Zalrilia.Apis.Data;

    public class TcpLinkLogOnTests
    {
        private static Datagram LogOnDatagram(string uid, string pwd)
        {
            var pack = new DatagramPack();
            pack.SetFunctionTag((int)PrimaryFunction.Login);
            pack.SetFunctionTag2((int)AppFunction.LogOn);
            // The log-on row carries uid and pwd among fixed values, in the item order of
            // RequestLogOnItems.
            pack.SetDataRow(NetLinkerFunction.BuildRow(RequestItemsType.RequestLogOnItems, "4", uid, pwd, "1.0.0.0", "127.0.0.1", "0", "0"));
            return pack.MakeDatagramByDataRow();
        }

        private static XmlDataRow Send(TcpLink link, Datagram request, List<Datagram> replies, AutoResetEvent arrived)
        {
            link.Send(request);
            Assert.True(arrived.WaitOne(5000), "no reply");
            // The lock guards the list against the callback, and the last entry is this request's
            // reply because each Send waits for its own reply first.
            lock (replies) return MessageDataResolver.ToXmlDataSet(replies[replies.Count - 1]).FirstRow;
        }

        [Fact]
        public void LogOnThroughTcpLinkRotatesPastADeadHostAndTellsRefusalsApart()
        {
            using (var server = new TestServer())
            {
                var link = new TcpLink();
                // The first host is a closed port: CreateConnect moves it to the end and connects to the second.
                short closed = TestServer.ClosedPort();
                link.HostList.Add(new ServerInfo(ServerType.Center, "127.0.0.1", closed, ServerLevel.Normal));
                link.HostList.Add(new ServerInfo(ServerType.Center, "127.0.0.1", (short)server.Port, ServerLevel.Normal));
                var replies = new List<Datagram>();
                var arrived = new AutoResetEvent(false);
                // The callback may run on another thread, so each add is locked and the event
                // wakes the waiting Send.
                link.Response = (code, datagram) => { lock (replies) replies.Add(datagram); arrived.Set(); };
                try
                {
                    Assert.True(link.CreateConnect());
                    Assert.Equal(server.Port, link.Host.Port);
                    // After rotation, the closed host is expected at the end of the host list.
                    Assert.Equal(closed, link.HostList[link.HostList.Count - 1].Port);

                    XmlDataRow reply = Send(link, LogOnDatagram("demo", "demo"), replies, arrived);
                    Assert.Equal("Succeed", reply["State"]);
                    Assert.Contains("81_10_1_1", reply["QuotePremission"]);
                    Assert.False(string.IsNullOrEmpty(reply["ModulePremission"]));
                    Assert.Equal("100", reply["UserGroupCode"]);

                    reply = Send(link, LogOnDatagram("demo", "wrong"), replies, arrived);
                    Assert.Equal("Refused", reply["State"]);
                    Assert.Equal("WrongPassword", reply["Message"]);
                    // A refused log-on carries no quote permissions.
                    Assert.Null(reply["QuotePremission"]);

                    reply = Send(link, LogOnDatagram("nobody", "demo"), replies, arrived);
                    Assert.Equal("UnknownUser", reply["Message"]);
                }
                finally
                {
                    // The link is disposed before the server, which the using block disposes
                    // afterwards.
                    link.Dispose();
                }
            }
        }
    }
}
