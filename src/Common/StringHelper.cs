/*
 * Offers two regex helpers: one turns four-digit hex Unicode escapes back into characters, and one
 * strips anything shaped like an HTML tag.
 */
using System;
using System.Text.RegularExpressions;

namespace QQ.Common
{
    /// <summary>
    /// 字符串处理
    /// </summary>
    public class StringHelper
    {
        /// <summary>
        /// 将\uXXXX或uXXXX转为字符, 其余文字不变; 调用者在末尾加的"\u"结束符不保留
        /// </summary>
        public static string UnicodeToString(string str)
        {
            if (str == null)
                return string.Empty;
            if (str.EndsWith("\\u"))
                str = str.Substring(0, str.Length - 2);
            return Regex.Replace(str, @"\\?u([0-9a-fA-F]{4})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
        }

        /// <summary>
        /// 去掉HTML标签
        /// </summary>
        public static string DropHtmlTags(string html)
        {
            // Removes each span from < to the next >; a lone < with no closing > is kept.
            return Regex.Replace(html, "<[^>]*>", string.Empty);
        }
    }
}
