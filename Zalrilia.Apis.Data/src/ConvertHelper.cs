/*
 * Builds a string of pinyin initials from Chinese text. The text loses its spaces, full-width
 * characters are turned into their ASCII forms, and printable ASCII passes through unchanged.
 * Every other character is encoded in GB2312 and mapped to a lowercase initial by comparing its
 * two-byte value against ascending bounds, with '*' when none applies. The full-width conversion
 * is also public on its own.
 */
using System;
using System.Text;

namespace Zalrilia.Apis.Data
{
    public static class ConvertHelper
    {
        public static string GetPinYinFromChsWord(string word)
        {

            var pin = new StringBuilder();

            // Removes both the ASCII space and the full-width ideographic space before conversion;
            // word must not be null, or Replace throws NullReferenceException.
            word = word.Replace(" ", string.Empty).Replace("　", string.Empty);

            word = ToHalfAngle(word);

            for (int i = 0; i < word.Length; i++)
            {
                // word[i] is a char, so this calls the private char overload, not this method.
                pin.Append(GetPinYinFromChsWord(word[i]));
            }

            return pin.ToString();
        }
        /// <summary>
        /// 全角转半角
        /// </summary>
        /// <param name="input">字符串</param>
        /// <returns>半角字符串</returns>
        public static string ToHalfAngle(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                c[i] = ToHalfAngle(c[i]);
            }
            return new string(c);

        }

        /// <summary>
        /// 将汉字的全角转半角字符
        /// </summary>
        /// <param name="input">单个汉字</param>
        /// <returns>半角符号</returns>
        private static char ToHalfAngle(char input)
        {
            if (input == 12288)//全角空格直接转换
            {
                input = (char)32;
            }

            // Full-width forms 65281 to 65374 sit exactly 65248 above their ASCII counterparts 33
            // to 126; full-width A, 65313, becomes 65, which is 'A'.
            if (input > 65280 && input < 65375)//全角字符（除空格）根据关系转化
            {
                input = (char)(input - 65248);
            }

            return input;
        }
        /// <summary>
        /// 以汉字找出拼音首字母
        /// </summary>
        /// <param name="c">汉字</param>
        /// <returns>拼音首字母</returns>
        static char GetPinYinFromChsWord(char c)
        {
            // Printable ASCII other than space is returned as is, so Latin letters keep their case
            // and digits stay digits.
            if (c >= 33 && c <= 126)
            {
                return c;
            }
            System.Text.Encoding gb = System.Text.Encoding.GetEncoding("gb2312");
            if (gb == null)
            {
                gb = System.Text.Encoding.Default;
            }
            byte[] bs = gb.GetBytes(c.ToString());
            if (bs.Length > 1)
            {
                // The two GB2312 bytes form a big-endian value; bytes 176 and 161 give 176 * 256 +
                // 161 = 45217, which is below the first bound, so the result is 'a'.
                int v = (int)(bs[0] * 256) + (int)bs[1];

                // Each bound is the exclusive upper limit for its letter, checked in ascending
                // order. The chain has no i, u or v, and values of 55290 or more fall through.
                if (v < 45253)
                {
                    return 'a';
                }
                else if (v < 45761)
                {
                    return 'b';
                }
                else if (v < 46318)
                {
                    return 'c';
                }
                else if (v < 46826)
                {
                    return 'd';
                }
                else if (v < 47010)
                {
                    return 'e';
                }
                else if (v < 47297)
                {
                    return 'f';
                }
                else if (v < 47614)
                {
                    return 'g';
                }
                else if (v < 48119)
                {
                    return 'h';
                }
                else if (v < 49062)
                {
                    return 'j';
                }
                else if (v < 49324)
                {
                    return 'k';
                }
                else if (v < 49896)
                {
                    return 'l';
                }
                else if (v < 50371)
                {
                    return 'm';
                }
                else if (v < 50614)
                {
                    return 'n';
                }
                else if (v < 50622)
                {
                    return 'o';
                }
                else if (v < 50906)
                {
                    return 'p';
                }
                else if (v < 51387)
                {
                    return 'q';
                }
                else if (v < 51446)
                {
                    return 'r';
                }
                else if (v < 52218)
                {
                    return 's';
                }
                else if (v < 52698)
                {
                    return 't';
                }
                else if (v < 52980)
                {
                    return 'w';
                }
                else if (v < 53689)
                {
                    return 'x';
                }
                else if (v < 54481)
                {
                    return 'y';
                }
                else if (v < 55290)
                {
                    return 'z';
                }
            }

            // Reached for single-byte encodings outside printable ASCII and for two-byte values
            // past the last bound.
            return '*';
        }
    }
}
