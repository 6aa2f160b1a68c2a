using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace AccompClassLibrary
{
    #region ChordNoteType
    /// <summary>
    /// リッチコードの構成音の役割を表す型です。
    /// </summary>
    public enum ChordNoteType
    {
        /// <summary>
        /// Zero, so an unassigned field or default value reads as an unknown role.
        /// </summary>
        Unknown = 0,    // 不明
        Root,           // ルート
        Third,          // 三度
        Fifth,          // 五度
        Sixth,          // 六度
        Seventh,        // 七度

    }
    #endregion
}
