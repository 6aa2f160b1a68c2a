/*
 * Event data for FormEx.OnMdiChildShowFontDialog that hands the parent the ChildForm making the
 * request, so the parent's handler knows which form it concerns.
 */
using System;
using ChildFormClassLibrary;

namespace FormExClassLibrary
{
    /// <summary>
    /// MdiChildShowFontDialog イベントのデータです。フォントを選ぶ子フォームを持ちます。
    /// </summary>
    public class ShowFontDialogEventArgs : EventArgs
    {
        private ChildForm m_ChildForm;

        public ShowFontDialogEventArgs(ChildForm childForm)
        {
            m_ChildForm = childForm;
        }

        /// <summary>
        /// 子フォームを取得します。
        /// </summary>
        public ChildForm ChildForm
        {
            get { return m_ChildForm; }
        }
    }
}
