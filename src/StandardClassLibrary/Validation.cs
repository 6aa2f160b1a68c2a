/*
 * Tests a string against one pattern. The local part is dot-separated runs of allowed characters.
 * The domain has at least two dot-separated labels, and no label starts or ends with a hyphen.
 */
using System.Text.RegularExpressions;

namespace StandardClassLibrary
{
    /// <summary>
    /// 入力値の検証です。
    /// </summary>
    public static class Validation
    {
        /// <summary>
        /// メールアドレスの形式であるかどうかを判定します。
        /// </summary>
        /// <param name="strMailAddress">判定する文字列</param>
        /// <returns>「ローカル部@ドメイン」で、ドメインがピリオドで区切られていれば true</returns>
        public static bool IsMailAddress(string strMailAddress)
        {
            return Regex.IsMatch(strMailAddress,
                @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?(\.[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?)+$");
        }
    }
}
