/*
 * Carries the data of a tab or menu header click, filled by one of two constructors. A custom
 * plate click carries a plate code and an anchor point; a built-in category click carries a title
 * and filter content. Whatever the chosen constructor does not set stays null or an empty Point.
 */
using System;

namespace Zalrilia.Apis.CommonControl.Quote
{
    public class HeaderClickEventArgs : EventArgs
    {
        private string m_Title;
        public string Title
        {
            get
            {
                return this.m_Title;
            }

        }

        private string m_Content;
        public string Content
        {
            get
            {
                return this.m_Content;
            }

        }

        private string m_PlateCode;
        public string PlateCode
        {
            get
            {
                return this.m_PlateCode;
            }
        }

        private System.Drawing.Point m_position;
        public System.Drawing.Point Position
        {
            get
            {
                return this.m_position;
            }
        }

        /// <summary>
        /// 自定义板块被单击
        /// </summary>
        /// <param name="plateCode"></param>
        /// <param name="point"></param>
        public HeaderClickEventArgs(string plateCode, System.Drawing.Point point)
        {
            // Title and Content stay null here, so handlers can tell the two kinds of click apart
            // by which values are set.
            this.m_PlateCode = plateCode;
            this.m_position = point;
        }

        /// <summary>
        /// 系统内置板块被单击
        /// </summary>
        /// <param name="title"></param>
        /// <param name="content"></param>
        public HeaderClickEventArgs(string title, string content)
        {
            this.m_Title = title;
            this.m_Content = content;
        }
    }
}
