using System.Drawing;

namespace Zalrilia.Apis.Users
{
    /// <summary>字体设置 for the quote list's row heads; it works as UserFontDialog1.</summary>
    public class UserFontDialog4 : UserFontDialog1
    {
        public UserFontDialog4(Font font)
            : base(font)
        {
        }
    }
}
