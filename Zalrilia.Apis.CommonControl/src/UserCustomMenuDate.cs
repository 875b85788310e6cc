using System.Collections.ObjectModel;
using System.Drawing;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>One entry of the user's extra menu (Config\MenuExtent): a caption, what it starts, and its sub-entries.</summary>
    public class UserCustomMenuDate
    {
        public UserCustomMenuDate()
        {
            Visible = true;
            lstSubCateMenuData = new Collection<UserCustomMenuDate>();
        }

        public string Name { get; set; }
        /// <summary>A web address, a program or file to start, or "tencent*number".</summary>
        public string Action { get; set; }
        public bool Visible { get; set; }
        /// <summary>Web addresses: true opens the outside browser, false a page inside the program.</summary>
        public bool IsBrowserOpen { get; set; }
        /// <summary>The menu icon, null when the entry has none.</summary>
        public Icon image { get; set; }
        public Collection<UserCustomMenuDate> lstSubCateMenuData { get; set; }
    }
}
