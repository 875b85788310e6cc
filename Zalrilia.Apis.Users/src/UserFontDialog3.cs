using System.Drawing;

namespace Zalrilia.Apis.Users
{
    /// <summary>字体设置 for the quote list's values; it works as UserFontDialog1 with a figures sample.</summary>
    public class UserFontDialog3 : UserFontDialog1
    {
        public UserFontDialog3(Font font)
            : base(font)
        {
            lblSample.Text = "12.345 +0.67 -8.9%";
        }
    }
}
