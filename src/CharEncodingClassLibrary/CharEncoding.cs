/*
 * Detects a text file's encoding by reading all its bytes and applying checks in a fixed order:
 * BOM, zero bytes (UTF-16 without BOM), pure 7-bit data (ISO-2022-JP or Shift_JIS), strict UTF-8
 * validation, and finally a Shift_JIS versus EUC-JP scan that counts multi-byte characters. An
 * earlier check that matches returns at once, so each later check only sees data the earlier ones
 * let through. Null comes back only when both Japanese scans reject the bytes.
 */
using System.IO;
using System.Text;

namespace CharEncodingClassLibrary
{
    /// <summary>
    /// テキストファイルの文字エンコーディングを判定します。
    /// </summary>
    public static class CharEncoding
    {
        #region 判定
        /// <summary>
        /// テキストファイルの文字エンコーディングを判定します。
        /// </summary>
        /// <remarks>
        /// <para>BOM（UTF-8、UTF-16 リトルエンディアン、ビッグエンディアン）があれば、それに従います。</para>
        /// <para>0x00 を含めば、0x00 が奇数番目に多いか偶数番目に多いかで、BOM 無しの UTF-16 リトルエンディアンかビッグエンディアンとします。</para>
        /// <para>0x80 以上のバイトが無ければ、エスケープシーケンスがあれば ISO-2022-JP、無ければ Shift_JIS（ASCII と同じ）とします。</para>
        /// <para>それ以外は、UTF-8 として正しければ UTF-8、Shift_JIS と EUC-JP では、正しい方、両方正しければ 2 バイト文字が多い方とします。</para>
        /// </remarks>
        /// <param name="strFileName">ファイル名</param>
        /// <returns>文字エンコーディング（判定できないときは null）</returns>
        public static Encoding GetEncoding(string strFileName)
        {
            // The whole file is read at once; an empty file passes every check below and comes
            // back as Shift_JIS.
            byte[] aByte = File.ReadAllBytes(strFileName);

            // BOM
            if (aByte.Length >= 3 && aByte[0] == 0xEF && aByte[1] == 0xBB && aByte[2] == 0xBF) return new UTF8Encoding(true);
            if (aByte.Length >= 2 && aByte[0] == 0xFF && aByte[1] == 0xFE) return new UnicodeEncoding(false, true);
            if (aByte.Length >= 2 && aByte[0] == 0xFE && aByte[1] == 0xFF) return new UnicodeEncoding(true, true);

            // BOM 無しの UTF-16
            int nEvenZero = 0, nOddZero = 0;
            bool fAscii = true, fEscape = false;
            for (int i = 0; i < aByte.Length; i++)
            {
                if (aByte[i] == 0x00)
                {
                    if (i % 2 == 0) nEvenZero++;
                    else nOddZero++;
                }
                else if (aByte[i] == 0x1B)
                {
                    fEscape = true;
                }
                else if (aByte[i] >= 0x80)
                {
                    fAscii = false;
                }
            }
            // More zeros at even indexes means big-endian; for 41 00 42 00 the counts are even 0
            // and odd 2, so little-endian is chosen. The false argument means no BOM is emitted
            // when writing.
            if (nEvenZero + nOddZero > 0) return new UnicodeEncoding(nEvenZero > nOddZero, false);

            // 7 ビットの JIS
            if (fAscii) return Encoding.GetEncoding(fEscape ? "ISO-2022-JP" : "Shift_JIS");

            // Reaching here means at least one byte is 0x80 or above; data passing the UTF-8 check
            // is preferred over the Japanese legacy encodings.
            if (IsUtf8(aByte)) return new UTF8Encoding(false);

            int nShiftJisCount = CountShiftJis(aByte);
            int nEucJpCount = CountEucJp(aByte);
            if (nShiftJisCount < 0 && nEucJpCount < 0) return null;
            // A failed scan returns -1, so when only one encoding is valid it wins the comparison,
            // and equal counts go to Shift_JIS: 3 and -1 give Shift_JIS, -1 and 2 give EUC-JP.
            return Encoding.GetEncoding(nEucJpCount > nShiftJisCount ? "EUC-JP" : "Shift_JIS");
        }
        #endregion

        #region 各エンコーディングの検査
        /// <summary>
        /// UTF-8 として正しいかどうかを調べます。
        /// </summary>
        private static bool IsUtf8(byte[] aByte)
        {
            int i = 0;
            while (i < aByte.Length)
            {
                byte b = aByte[i];
                int nTrail;
                // The lead byte fixes how many trail bytes follow; 0x80 to 0xC1 and 0xF5 and above
                // cannot start a sequence.
                if (b < 0x80) nTrail = 0;
                else if (b >= 0xC2 && b <= 0xDF) nTrail = 1;
                else if (b >= 0xE0 && b <= 0xEF) nTrail = 2;
                else if (b >= 0xF0 && b <= 0xF4) nTrail = 3;
                else return false;

                // A sequence cut off by the end of the data is invalid, so E3 as the second-last
                // byte fails here.
                if (i + nTrail >= aByte.Length) return false;
                for (int j = 1; j <= nTrail; j++)
                {
                    // Each trail byte must have the form 10xxxxxx, which masking with 0xC0 turns
                    // into 0x80.
                    if ((aByte[i + j] & 0xC0) != 0x80) return false;
                }
                i += nTrail + 1;
            }
            return true;
        }

        /// <summary>
        /// Shift_JIS の 2 バイト文字を数えます。Shift_JIS として正しくなければ -1 です。
        /// </summary>
        private static int CountShiftJis(byte[] aByte)
        {
            int nCount = 0;
            int i = 0;
            while (i < aByte.Length)
            {
                byte b = aByte[i];
                if (b < 0x80 || (b >= 0xA1 && b <= 0xDF))
                {
                    // ASCII、半角カナ
                    i++;
                }
                else if ((b >= 0x81 && b <= 0x9F) || (b >= 0xE0 && b <= 0xFC))
                {
                    if (i + 1 >= aByte.Length) return -1;
                    byte bTrail = aByte[i + 1];
                    // The trail byte must be 0x40 to 0xFC, excluding 0x7F; a lead byte at the very
                    // end makes the whole scan invalid.
                    if (bTrail < 0x40 || bTrail == 0x7F || bTrail > 0xFC) return -1;
                    nCount++;
                    i += 2;
                }
                else
                {
                    return -1;
                }
            }
            return nCount;
        }

        /// <summary>
        /// EUC-JP の 2 バイト以上の文字を数えます。EUC-JP として正しくなければ -1 です。
        /// </summary>
        private static int CountEucJp(byte[] aByte)
        {
            int nCount = 0;
            int i = 0;
            while (i < aByte.Length)
            {
                byte b = aByte[i];
                if (b < 0x80)
                {
                    i++;
                }
                else if (b == 0x8E)
                {
                    // 半角カナ
                    if (i + 1 >= aByte.Length || aByte[i + 1] < 0xA1 || aByte[i + 1] > 0xDF) return -1;
                    // Half-width kana count as one character here, while CountShiftJis reads them
                    // as single bytes and does not count them.
                    nCount++;
                    i += 2;
                }
                else if (b == 0x8F)
                {
                    // 補助漢字
                    if (i + 2 >= aByte.Length || !IsEucJpByte(aByte[i + 1]) || !IsEucJpByte(aByte[i + 2])) return -1;
                    nCount++;
                    i += 3;
                }
                else if (IsEucJpByte(b))
                {
                    if (i + 1 >= aByte.Length || !IsEucJpByte(aByte[i + 1])) return -1;
                    nCount++;
                    i += 2;
                }
                else
                {
                    return -1;
                }
            }
            return nCount;
        }

        /// <summary>
        /// EUC-JP の 2 バイト文字を作るバイト（0xA1 ～ 0xFE）かどうかです。
        /// </summary>
        private static bool IsEucJpByte(byte b)
        {
            return b >= 0xA1 && b <= 0xFE;
        }
        #endregion
    }
}
