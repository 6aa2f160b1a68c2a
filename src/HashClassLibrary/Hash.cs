/*
 * Computes the SHA-256 digest of a string's UTF-8 bytes and returns it as 64 lowercase hex
 * characters.
 */
using System.Text;

namespace HashClassLibrary
{
    /// <summary>
    /// ハッシュ値の計算です。
    /// </summary>
    public static class Hash
    {
        /// <summary>
        /// 文字列（UTF-8）の SHA-256 ハッシュ値を、小文字の 16 進数 64 文字で返します。
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>ハッシュ値の 16 進数文字列</returns>
        public static string SHA256(string str)
        {
            byte[] aHash;
            using (System.Security.Cryptography.SHA256 sha256 = System.Security.Cryptography.SHA256.Create())
            {
                aHash = sha256.ComputeHash(Encoding.UTF8.GetBytes(str));
            }

            StringBuilder sb = new StringBuilder(aHash.Length * 2);
            foreach (byte b in aHash)
            {
                // "x2" keeps the leading zero, so byte 0x0A becomes "0a" and each of the 32 bytes
                // adds exactly two characters.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
