namespace MiddleCComboBoxClassLibrary
{
    /// <summary>
    /// 中央のド（MIDI ノート番号 60）を何オクターブ目と表記するかを表す列挙体です。
    /// <para>C3 は「ド3」、C4 は「ド4」、C5 は「ド5」が中央のドになります。</para>
    /// </summary>
    public enum MiddleC
    {
        C3,
        C4,
        C5,
    }
}
