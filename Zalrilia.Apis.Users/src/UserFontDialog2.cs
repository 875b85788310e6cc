using System.Drawing;

namespace Zalrilia.Apis.Users
{
    /// <summary>字体设置 for the quote list's field names; it works as UserFontDialog1.</summary>
    public class UserFontDialog2 : UserFontDialog1
    {
        public UserFontDialog2(Font font)
            : base(font)
        {
        }
    }
}
