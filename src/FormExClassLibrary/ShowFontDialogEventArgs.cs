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

    public partial class FormEx
    {
        /// <summary>
        /// MdiChildShowFontDialog イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildShowFontDialogEventHandler(object sender, ShowFontDialogEventArgs e);

        /// <summary>
        /// 子フォームでフォントダイアログの表示が求められたときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildShowFontDialogEventHandler MdiChildShowFontDialog;

        /// <summary>
        /// MDI 親フォームの MdiChildShowFontDialog イベントを発生させます。
        /// </summary>
        public void OnMdiChildShowFontDialog(ShowFontDialogEventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildShowFontDialog != null)
            {
                formEx.MdiChildShowFontDialog(this, e);
            }
        }
    }
}
