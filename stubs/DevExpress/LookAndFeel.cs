// Stand-in for DevExpress WinForms (DevExpress.LookAndFeel, DevExpress.Skins): only the members this program uses, built on System.Windows.Forms.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    // Designer settings only; the stand-in always paints in the plain WinForms style.
    public class UserLookAndFeel
    {
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Flat;
        public string SkinName { get; set; } = "";
    }
}

namespace DevExpress.Skins
{
    // Named in `using` lines only.
    internal static class SkinsNamespace { }
}
