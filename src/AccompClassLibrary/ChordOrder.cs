using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace AccompClassLibrary
{
    #region ChordOrder
    /// <summary>
    /// リッチコードの発音順序を表す型です。
    /// </summary>
    public enum ChordOrder
    {
        /// <summary>
        /// Begin has value 0, so a default ChordOrder reads as Begin.
        /// </summary>
        Begin, 		 // 先頭
        Passing,     // 通過
        End,         // 終端
    }
    #endregion

}
