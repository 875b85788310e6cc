/*
 * Event data carrying one path string, given to the constructor and readable or replaceable later
 * through UrlSite.
 */
using System;

namespace Zalrilia.Apis.Data
{

    /// <summary>
    /// 用于公式修改的方法进行事件参数传递
    /// </summary>
    public class FunctionExcuteArgs:EventArgs{
        private string m_siturl = "";    //路径
        /// <summary>
        /// 路径
        /// </summary>
        public string UrlSite{
            get { return m_siturl; }
            set { m_siturl = value; }
        }
        public FunctionExcuteArgs(string url){
            m_siturl = url;
        }
        
    }
}
