using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Xml;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// The user's extra menu file (Settings MenuExtent in the config folder):
    /// &lt;Menus&gt;&lt;Menu Name=".." Action=".." Visible="true" IsBrowserOpen="false" Image="base64 .ico"&gt;...nested Menu...&lt;/Menu&gt;&lt;/Menus&gt;.
    /// MainForm uses the first top-level Menu as its custom menu.
    /// </summary>
    public class UserCustomConfig
    {
        public UserCustomConfig()
        {
            UserCustomMenu = new Collection<UserCustomMenuDate>();
        }

        public Collection<UserCustomMenuDate> UserCustomMenu { get; private set; }

        public void ReadMenuExtentFile(string file)
        {
            UserCustomMenu.Clear();
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.Load(file);
            if (doc.DocumentElement == null) return;
            foreach (XmlNode n in doc.DocumentElement.ChildNodes)
                if (n is XmlElement && n.Name == "Menu") UserCustomMenu.Add(Read((XmlElement)n));
        }

        static UserCustomMenuDate Read(XmlElement e)
        {
            UserCustomMenuDate m = new UserCustomMenuDate
            {
                Name = e.GetAttribute("Name"),
                Action = e.GetAttribute("Action"),
                Visible = !"false".Equals(e.GetAttribute("Visible"), StringComparison.OrdinalIgnoreCase),
                IsBrowserOpen = "true".Equals(e.GetAttribute("IsBrowserOpen"), StringComparison.OrdinalIgnoreCase)
            };
            string image = e.GetAttribute("Image");
            if (image.Length > 0)
            {
                try { m.image = new Icon(new MemoryStream(Convert.FromBase64String(image))); }
                catch (Exception) { m.image = null; } // a bad picture leaves the entry without icon
            }
            foreach (XmlNode n in e.ChildNodes)
                if (n is XmlElement && n.Name == "Menu") m.lstSubCateMenuData.Add(Read((XmlElement)n));
            return m;
        }
    }
}
