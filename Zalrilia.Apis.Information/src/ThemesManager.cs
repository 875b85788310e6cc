using System.IO;
using System.Xml;
using DevExpress.LookAndFeel;

namespace Zalrilia.Apis.Information
{
    /// <summary>
    /// The user's theme (Settings MyThemes in the config folder): &lt;Themes Skin=".." Style=".."/&gt;,
    /// Style a LookAndFeelStyle name. Read at start-up into Current, the look the forms take.
    /// </summary>
    public static class ThemesManager
    {
        public static readonly UserLookAndFeel Current = new UserLookAndFeel();

        public static void ReadThemesByFile(string file)
        {
            if (!File.Exists(file)) return;
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.Load(file);
            XmlElement root = doc.DocumentElement;
            if (root == null) return;
            LookAndFeelStyle style;
            if (System.Enum.TryParse(root.GetAttribute("Style"), true, out style)) Current.Style = style;
            if (root.HasAttribute("Skin"))
            {
                Current.SkinName = root.GetAttribute("Skin");
                Current.Style = LookAndFeelStyle.Skin;
            }
            Current.UseDefaultLookAndFeel = false;
        }
    }
}
