using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// All members are strings or DateTime, so a shallow copy is already independent of the source.
    /// </summary>
    public class Notice : ICloneable
    {
        /// <summary>
        /// 通知文件ID
        /// </summary>
        public string ID
        {
            get;
            set;
        }

        /// <summary>
        /// 通知文件标题
        /// </summary>
        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// 通知文件内容
        /// </summary>
        public string Content
        {
            get;
            set;
        }

        /// <summary>
        /// 通知文件发布日期
        /// </summary>
        public DateTime PublisherDate
        {
            get;
            set;
        }

        /// <summary>
        /// 通知文件修改日期
        /// </summary>
        public DateTime MDate
        {
            get;
            set;
        }

        /// <summary>
        /// 浅表克隆
        /// </summary>
        public object Clone()
        {
            // Copies field values only. Reassigning a property on the copy does not affect the
            // original.
            return MemberwiseClone();
        }
    }
}
