using System;
using Zalrilia.Communication;
using Zalrilia.Messages;

namespace Zalrilia.Apis.Communication
{
    /// <summary>
    /// 报文封装类
    /// 封装报文，提供将各种数据类型的数据转换为
    /// &lt;报文数据&gt;+&lt;Datagram&gt;的功能接口
    /// </summary>
    public class DatagramPack
    {
        private Datagram _datagram;
        private XmlDataRow _xmlDataRow;
        private XmlDataTable _xmlDataTable;
        private XmlDataSet _xmlDataSet;

        public DatagramPack()
        {
        }

        /// <summary>
        /// 构造函数，使用一个初始的Datagram来初始化 
        /// 设置一个默认的数据报
        /// </summary>
        /// <param name="datagram">数据报</param>
        public DatagramPack(Datagram datagram)
        {
            // A null datagram is ignored, leaving the field null until a tag setter or SetDatagram
            // creates or assigns one.
            if (datagram == null) return;
            _datagram = datagram;
        }

        /// <summary>
        /// get: return datagram
        /// set: set datagram
        /// </summary>
        public Datagram Datagram
        {
            get { return _datagram; }
            set { _datagram = value; }
        }

        /// <summary>
        /// Get:return XmlDataRow
        /// Set:set XmlDataRow
        /// </summary>
        public XmlDataRow XmlDataRow
        {
            get { return _xmlDataRow; }
            set { _xmlDataRow = value; }
        }

        /// <summary>
        /// 设置Datagram的Tag值,报文的功能码
        /// </summary>
        /// <param name="tag">功能码</param>
        public void SetFunctionTag(int tag)
        {
            // Creates the datagram lazily so a tag can be set before any datagram is assigned.
            if (_datagram == null)
                _datagram = new Datagram();
            // The cast keeps only the low 8 bits, so a tag above 255 wraps; for example 300
            // becomes 44.
            _datagram.Tag = (byte)tag;
        }

        /// <summary>
        /// 设置Datagram的Tag2的值,报文的功能码
        /// </summary>
        /// <param name="tag2">功能码</param>
        public void SetFunctionTag2(int tag2)
        {
            if (_datagram == null)
                _datagram = new Datagram();
            // The cast keeps only the low 16 bits, so a value above 65535 wraps; for example 65536
            // becomes 0.
            _datagram.Tag2 = (ushort)tag2;
        }

        /// <summary>
        /// 为Datagram增加一个域
        /// </summary>
        /// <param name="field">域名</param>
        /// <param name="type">域值类型</param>
        /// <param name="value">域值（支持类型：string,int,double,string[],int[],double[]）</param>
        public void AddField(string field, FieldValueType type, object value)
        {
            // Fields accumulate in one row until SetDataRow replaces it; MakeDatagramByDataRow
            // sends that row.
            if (_xmlDataRow == null)
                _xmlDataRow = new XmlDataRow();
            _xmlDataRow.Add(new XmlFieldValue(field, type, value));
        }

        /// <summary>
        /// 为数据报文添加一行数据
        /// </summary>
        public void AddRow(XmlDataRow row)
        {
            // The first row creates a table with a fresh random name, so each pack gets a
            // different table name.
            if (_xmlDataTable == null)
            {
                _xmlDataTable = new XmlDataTable(Guid.NewGuid().ToString());
                AddTable(_xmlDataTable);
            }
            // Rows added here go to a table that is put into the data set, so MakeDatagramByDataSet
            // sends them.
            _xmlDataTable.Add(row);
        }

        /// <summary>
        /// 增加一张表
        /// </summary>
        public void AddTable(XmlDataTable table)
        {
            // Tables accumulate in the data set that MakeDatagramByDataSet serializes; SetDataSet
            // discards them.
            if (_xmlDataSet == null)
                _xmlDataSet = new XmlDataSet();
            _xmlDataSet.Add(table);
        }

        /// <summary>
        /// 设置数据行
        /// </summary>
        public void SetDataRow(XmlDataRow row)
        {
            _xmlDataRow = row;
        }

        /// <summary>
        /// 设置数据集
        /// </summary>
        public void SetDataSet(XmlDataSet dataSet)
        {
            _xmlDataSet = dataSet;
        }

        /// <summary>
        /// 为报文部分类属性Datagram赋值
        /// </summary>
        public void SetDatagram(Datagram datagram)
        {
            if (_datagram == null)
                _datagram = new Datagram();
            // The datagram created above is always overwritten, so passing null leaves the field
            // null.
            _datagram = datagram;
        }

        /// <summary>
        /// 根据当前的DataRow封装成数据报文
        /// </summary>
        public Datagram MakeDatagramByDataRow()
        {
            // Wraps the current row in a new data set on every call; the stored data set is not
            // used here.
            XmlDataSet xmlDataSet = new XmlDataSet(_xmlDataRow);
            string strData = MessageDataResolver.FromXmlDataSet(xmlDataSet);
            // The datagram holding the function tags is passed along, so tags must be set before
            // this call.
            var datagram = MessageDataResolver.ToDatagram(strData, _datagram);
            return datagram;
        }

        /// <summary>
        /// 根据当前的XmlDataSet封装成数据报文
        /// </summary>
        public Datagram MakeDatagramByDataSet()
        {
            string strData = MessageDataResolver.FromXmlDataSet(_xmlDataSet);
            return MessageDataResolver.ToDatagram(strData, _datagram);
        }
    }
}
