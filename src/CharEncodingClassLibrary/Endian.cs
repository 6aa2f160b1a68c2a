namespace CharEncodingClassLibrary
{
    /// <summary>
    /// エンディアンを表す列挙体です。
    /// </summary>
    public enum Endian
    {
        /// <summary>
        /// Zero, so a default Endian value reads as Unknown.
        /// </summary>
        Unknown = 0,			// 不明
        Big = 1,				// ビッグエンディアン
        Little = 2,				// リトルエンディアン
    }
}
