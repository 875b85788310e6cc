using System.Text;
using Zalrilia.Messages;

namespace Zalrilia.Communication
{
    /// <summary>An XML payload is the UTF-8 text of an XmlDataSet.</summary>
    public static class MessageDataResolver
    {
        public static string FromXmlDataSet(XmlDataSet dataSet)
        {
            return (dataSet ?? new XmlDataSet()).ToXml();
        }

        /// <summary>Puts the text into the datagram as its payload (a new datagram when null) and returns it.</summary>
        public static Datagram ToDatagram(string data, Datagram datagram)
        {
            if (datagram == null)
                datagram = new Datagram();
            datagram.SetData(Encoding.UTF8.GetBytes(data ?? string.Empty));
            return datagram;
        }

        public static byte[] ByteArrayFromDatagram(Datagram datagram)
        {
            return datagram == null ? null : datagram.GetData();
        }

        public static string StringFromDatagram(Datagram datagram)
        {
            return datagram == null ? null : Encoding.UTF8.GetString(datagram.GetData());
        }

        /// <summary>The XmlDataSet of an XML payload; an empty one when there is no payload.</summary>
        public static XmlDataSet ToXmlDataSet(Datagram datagram)
        {
            string xml = StringFromDatagram(datagram);
            return string.IsNullOrEmpty(xml) ? new XmlDataSet() : XmlDataSet.Parse(xml);
        }
    }
}
