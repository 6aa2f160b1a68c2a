namespace StandardClassLibrary
{
    /// <summary>
    /// 文字列に関する補助機能です。
    /// </summary>
    public static class StringInfo
    {
        /// <summary>
        /// 指定した数の半角スペースだけからなる文字列を作成します。
        /// </summary>
        /// <param name="nCount">スペースの数</param>
        /// <returns>スペースの文字列（nCount が 0 以下なら空文字列）</returns>
        public static string CreateSpaceString(int nCount)
        {
            return nCount > 0 ? new string(' ', nCount) : string.Empty;
        }
    }
}
