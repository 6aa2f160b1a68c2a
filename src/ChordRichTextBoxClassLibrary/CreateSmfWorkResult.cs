namespace ChordRichTextBoxClassLibrary
{
    /// <summary>
    /// SMF 作成ワーカーの結果（RunWorkerCompletedEventArgs.Result）です。
    /// </summary>
    public class CreateSmfWorkResult
    {
        /// <summary>
        /// SMF 作成ワーカーの結果を初期化します。
        /// </summary>
        /// <param name="strSmfName">保存先に指定された SMF の絶対パス名（アレンジの一時ファイルの時は空文字列）</param>
        /// <param name="strSmfNames">作成したすべての SMF の絶対パス名</param>
        public CreateSmfWorkResult(string strSmfName, string[] strSmfNames)
        {
            m_strSmfName = strSmfName;
            m_strSmfNames = strSmfNames;
        }

        private string m_strSmfName;  //保存先に指定された SMF
        private string[] m_strSmfNames;  //作成したすべての SMF

        /// <summary>
        /// 保存先に指定された SMF の絶対パス名を取得します（アレンジの一時ファイルの時は空文字列）。
        /// </summary>
        public string SmfName { get { return m_strSmfName; } }

        /// <summary>
        /// 作成したすべての SMF の絶対パス名を取得します。
        /// </summary>
        public string[] SmfNames { get { return m_strSmfNames; } }
    }
}
