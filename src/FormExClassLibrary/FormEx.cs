/*
 * A base form that relays requests from MDI child forms to a parent form and supplies shared
 * message boxes and window-placement persistence. Every On... method resolves its target through
 * MdiParentFormEx at call time and, if that target has a handler, invokes the target's event
 * synchronously with the calling form as sender. The message-box helpers all use this form as
 * owner and the product name as caption. LoadFormConfig and SaveFormConfig read and write the same
 * five-element XML layout, so a file written by one can be read by the other.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace FormExClassLibrary
{
    /// <summary>
    /// MainForm、ChildForm などの基底フォームです。
    /// </summary>
    /// <remarks>
    /// <para>OnMdiChildXxx を子フォームで呼ぶと、その MDI 親フォームの Xxx イベントが、子フォームを sender として発生します。
    /// MDI 親フォームが無い（または FormEx でない）フォームでは、自分の Xxx イベントが発生します。</para>
    /// <para>メッセージボックスは、製品名をキャプションにして表示します。</para>
    /// </remarks>
    public class FormEx : Form
    {
        #region デリゲート
        /// <summary>
        /// MdiChildEnter イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildEnterEventHandler(object sender, EventArgs e);
        /// <summary>
        /// MdiChildDragEnter イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildDragEnterEventHandler(object sender, DragEventArgs e);
        /// <summary>
        /// MdiChildDragDrop イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildDragDropEventHandler(object sender, DragEventArgs e);
        /// <summary>
        /// ChildFormDragDrop イベントを処理するメソッドです。
        /// </summary>
        public delegate void ChildFormDragDropEventHandler(object sender, DragEventArgs e);
        /// <summary>
        /// MdiChildCaptionChanged イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildCaptionChangedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// MdiChildTextChanged イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildTextChangedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// MdiChildTextSelectionChanged イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildTextSelectionChangedEventHandler(object sender, TextSelectionChangedEventArgs e);
        /// <summary>
        /// MdiChildZoomChanged イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildZoomChangedEventHandler(object sender, ZoomChangedEventArgs e);
        /// <summary>
        /// MdiChildProgressChanged イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
        /// <summary>
        /// MdiChildShowFontDialog イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildShowFontDialogEventHandler(object sender, ShowFontDialogEventArgs e);
        /// <summary>
        /// MdiChildClearOutputText イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildClearOutputTextEventHandler(object sender, EventArgs e);
        /// <summary>
        /// MdiChildAppendOutputTextLine イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildAppendOutputTextLineEventHandler(object sender, OutputTextLineEventArgs e);
        /// <summary>
        /// MdiChildAppendOutputNewLine イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildAppendOutputNewLineEventHandler(object sender, EventArgs e);
        /// <summary>
        /// MdiChildPlayText イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildPlayTextEventHandler(object sender, EventArgs e);
        /// <summary>
        /// MdiChildCreateSmf イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildCreateSmfEventHandler(object sender, EventArgs e);
        /// <summary>
        /// MdiChildCreateScript イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildCreateScriptEventHandler(object sender, EventArgs e);
        /// <summary>
        /// MdiChildCreateSmfWorkCompleted イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildCreateSmfWorkCompletedEventHandler(object sender, CreateSmfWorkCompletedEventArgs e);
        /// <summary>
        /// MdiChildNotifyCreate イベントを処理するメソッドです。
        /// </summary>
        public delegate void MdiChildNotifyCreateEventHandler(object sender, NotifyCreateEventArgs e);
        #endregion

        #region イベント
        /// <summary>
        /// 子フォームがアクティブになったときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildEnterEventHandler MdiChildEnter;
        /// <summary>
        /// 子フォームにドラッグされたときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildDragEnterEventHandler MdiChildDragEnter;
        /// <summary>
        /// 子フォームにドロップされたときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildDragDropEventHandler MdiChildDragDrop;
        /// <summary>
        /// 子フォームにファイルがドロップされたときに、MDI 親フォームで発生します。
        /// </summary>
        public event ChildFormDragDropEventHandler ChildFormDragDrop;
        /// <summary>
        /// 子フォームのキャプションが変わったときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildCaptionChangedEventHandler MdiChildCaptionChanged;
        /// <summary>
        /// 子フォームのテキストが変わったときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildTextChangedEventHandler MdiChildTextChanged;
        /// <summary>
        /// 子フォームの選択範囲が変わったときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildTextSelectionChangedEventHandler MdiChildTextSelectionChanged;
        /// <summary>
        /// 子フォームのズームが変わったときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildZoomChangedEventHandler MdiChildZoomChanged;
        /// <summary>
        /// 子フォームの処理が進んだときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildProgressChangedEventHandler MdiChildProgressChanged;
        /// <summary>
        /// 子フォームでフォントダイアログの表示が求められたときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildShowFontDialogEventHandler MdiChildShowFontDialog;
        /// <summary>
        /// 出力フォームのクリアが求められたときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildClearOutputTextEventHandler MdiChildClearOutputText;
        /// <summary>
        /// 出力フォームへの行の追加が求められたときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildAppendOutputTextLineEventHandler MdiChildAppendOutputTextLine;
        /// <summary>
        /// 出力フォームへの改行の追加が求められたときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildAppendOutputNewLineEventHandler MdiChildAppendOutputNewLine;
        /// <summary>
        /// 子フォームで演奏が求められたときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildPlayTextEventHandler MdiChildPlayText;
        /// <summary>
        /// 子フォームで SMF の作成が求められたときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildCreateSmfEventHandler MdiChildCreateSmf;
        /// <summary>
        /// 子フォームでスクリプトの作成が求められたときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildCreateScriptEventHandler MdiChildCreateScript;
        /// <summary>
        /// SMF の作成が終わったときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildCreateSmfWorkCompletedEventHandler MdiChildCreateSmfWorkCompleted;
        /// <summary>
        /// 文書の作成が求められたときに、MDI 親フォームで発生します。
        /// </summary>
        public event MdiChildNotifyCreateEventHandler MdiChildNotifyCreate;
        #endregion

        #region MDI 親フォームへの通知
        /// <summary>
        /// イベントを発生させるフォーム（MDI 親フォーム、無ければ自分）を取得します。
        /// </summary>
        private FormEx MdiParentFormEx
        {
            get
            {
                // as yields null both when MdiParent is null and when it is a plain Form, so both
                // cases fall back to this form.
                FormEx formEx = MdiParent as FormEx;
                return formEx != null ? formEx : this;
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildEnter イベントを発生させます。
        /// </summary>
        public void OnMdiChildEnter(EventArgs e)
        {
            // The target is looked up on every call, so a child whose MdiParent changes notifies
            // its current parent.
            FormEx formEx = MdiParentFormEx;
            // The null check skips the call when no handler is attached; invoking another
            // instance's event is allowed because this code is inside FormEx, the declaring class.
            if (formEx.MdiChildEnter != null)
            {
                // Sender is this child, not the parent, so a handler can tell which child raised
                // it; handlers finish before this method returns.
                formEx.MdiChildEnter(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildDragEnter イベントを発生させます。
        /// </summary>
        public void OnMdiChildDragEnter(DragEventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildDragEnter != null)
            {
                // The same DragEventArgs object reaches the parent's handler, so an Effect the
                // handler sets is seen by the child's drag code after the call returns.
                formEx.MdiChildDragEnter(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildDragDrop イベントを発生させます。
        /// </summary>
        public void OnMdiChildDragDrop(DragEventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildDragDrop != null)
            {
                // A drop the parent handles is handled with the child as sender, and e comes back
                // carrying any changes the handler made.
                formEx.MdiChildDragDrop(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの ChildFormDragDrop イベントを発生させます。
        /// </summary>
        public void OnChildFormDragDrop(DragEventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.ChildFormDragDrop != null)
            {
                // Raises ChildFormDragDrop, a separate event from MdiChildDragDrop; which method a
                // child calls decides which parent handler runs.
                formEx.ChildFormDragDrop(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildCaptionChanged イベントを発生させます。
        /// </summary>
        public void OnMdiChildCaptionChanged(EventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildCaptionChanged != null)
            {
                formEx.MdiChildCaptionChanged(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildTextChanged イベントを発生させます。
        /// </summary>
        public void OnMdiChildTextChanged(EventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildTextChanged != null)
            {
                // Text and caption changes pass plain EventArgs, so a handler reads the new state
                // from the sender form itself.
                formEx.MdiChildTextChanged(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildTextSelectionChanged イベントを発生させます。
        /// </summary>
        public void OnMdiChildTextSelectionChanged(TextSelectionChangedEventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildTextSelectionChanged != null)
            {
                formEx.MdiChildTextSelectionChanged(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildZoomChanged イベントを発生させます。
        /// </summary>
        public void OnMdiChildZoomChanged(ZoomChangedEventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildZoomChanged != null)
            {
                formEx.MdiChildZoomChanged(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildProgressChanged イベントを発生させます。
        /// </summary>
        public void OnMdiChildProgressChanged(ProgressChangedEventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildProgressChanged != null)
            {
                // Handlers run on the calling thread, so a child raising this from a worker thread
                // also runs the parent's handler on that thread.
                formEx.MdiChildProgressChanged(this, e);
            }
        }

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

        /// <summary>
        /// MDI 親フォームの MdiChildClearOutputText イベントを発生させます。
        /// </summary>
        public void OnMdiChildClearOutputText(EventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildClearOutputText != null)
            {
                formEx.MdiChildClearOutputText(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildAppendOutputTextLine イベントを発生させます。
        /// </summary>
        public void OnMdiChildAppendOutputTextLine(OutputTextLineEventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildAppendOutputTextLine != null)
            {
                formEx.MdiChildAppendOutputTextLine(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildAppendOutputNewLine イベントを発生させます。
        /// </summary>
        public void OnMdiChildAppendOutputNewLine(EventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildAppendOutputNewLine != null)
            {
                formEx.MdiChildAppendOutputNewLine(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildPlayText イベントを発生させます。
        /// </summary>
        public void OnMdiChildPlayText(EventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildPlayText != null)
            {
                // Play, SMF and script requests carry no data in e; the handler identifies the
                // requesting document only through sender.
                formEx.MdiChildPlayText(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildCreateSmf イベントを発生させます。
        /// </summary>
        public void OnMdiChildCreateSmf(EventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildCreateSmf != null)
            {
                formEx.MdiChildCreateSmf(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildCreateScript イベントを発生させます。
        /// </summary>
        public void OnMdiChildCreateScript(EventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildCreateScript != null)
            {
                formEx.MdiChildCreateScript(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildCreateSmfWorkCompleted イベントを発生させます。
        /// </summary>
        public void OnMdiChildCreateSmfWorkCompleted(CreateSmfWorkCompletedEventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildCreateSmfWorkCompleted != null)
            {
                // The completion data travels in e, so the parent gets the file names, title and
                // arrange style without querying the child.
                formEx.MdiChildCreateSmfWorkCompleted(this, e);
            }
        }

        /// <summary>
        /// MDI 親フォームの MdiChildNotifyCreate イベントを発生させます。
        /// </summary>
        public void OnMdiChildNotifyCreate(NotifyCreateEventArgs e)
        {
            FormEx formEx = MdiParentFormEx;
            if (formEx.MdiChildNotifyCreate != null)
            {
                // Like every On method here, this returns normally when no handler is attached, so
                // a request with no listener has no effect.
                formEx.MdiChildNotifyCreate(this, e);
            }
        }
        #endregion

        #region メッセージボックス
        /// <summary>
        /// エラーメッセージを表示します。
        /// </summary>
        protected void ErrMsg(string strText)
        {
            // Passing this as owner keeps the box modal to this form and above it; every helper
            // below uses Application.ProductName as caption.
            MessageBox.Show(this, strText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 警告メッセージを表示します。
        /// </summary>
        protected void WarMsg(string strText)
        {
            MessageBox.Show(this, strText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 情報メッセージを表示します。
        /// </summary>
        protected void InfoMsg(string strText)
        {
            MessageBox.Show(this, strText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 「はい」「いいえ」「キャンセル」を尋ねます。
        /// </summary>
        /// <returns>押されたボタン</returns>
        protected DialogResult YesNoCancelMsg(string strText)
        {
            // Returns DialogResult.Yes, No or Cancel; closing the box or pressing Esc gives
            // Cancel.
            return MessageBox.Show(this, strText, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 警告して「はい」「いいえ」を尋ねます。既定のボタンは「いいえ」です。
        /// </summary>
        /// <returns>「はい」なら true</returns>
        protected bool YesNoWarMsg(string strText)
        {
            // Button2 makes No the default, so pressing Enter alone answers No and returns false;
            // only an explicit Yes returns true.
            return MessageBox.Show(this, strText, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }
        #endregion

        #region フォームの位置と大きさの保存
        /// <summary>
        /// フォームの位置、大きさ、状態を、コンフィグファイルから読み込んで設定します。
        /// </summary>
        /// <remarks>
        /// ファイルが無いときや読めないときは、フォームを変えずに -1 を返します。
        /// 全部読めたときだけ設定するので、途中で失敗しても半端な位置にはなりません。
        /// </remarks>
        /// <returns>1: 成功、-1: 失敗</returns>
        protected int LoadFormConfig(string strFormConfigFileName)
        {
            // Starts as success and becomes -1 only in the catch block.
            int nResult = 1;
            // Declared outside try so finally can close it even when opening or reading fails.
            XmlTextReader reader = null;

            try
            {
                // The current values seed the result, so any element missing from the file leaves
                // that setting as it is; e.g. a file holding only Left and Top moves the form but
                // keeps its size.
                Rectangle bounds = Bounds;
                FormWindowState windowState = WindowState;

                reader = new XmlTextReader(strFormConfigFileName);
                // With no resolver, the reader does not fetch external DTDs or entities referenced
                // by the file.
                reader.XmlResolver = null;
                // Read walks every node in document order and returns false at the end, which ends
                // the loop.
                while (reader.Read())
                {
                    // Element names are matched wherever they occur, not only under FormInfo, and
                    // a repeated element overwrites the earlier value.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // 要素内の情報を取得
                        switch (reader.LocalName)
                        {
                            case "Left":
                                // Moves to the first attribute whatever its name; an element with
                                // no attributes makes this throw, which ends in the catch and
                                // returns -1.
                                reader.MoveToAttribute(0);
                                // int.Parse throws on empty or non-numeric text or on overflow,
                                // again ending in -1 before the form is touched.
                                bounds.X = int.Parse(reader.Value);
                                break;
                            case "Top":
                                reader.MoveToAttribute(0);
                                bounds.Y = int.Parse(reader.Value);
                                break;
                            case "Width":
                                reader.MoveToAttribute(0);
                                bounds.Width = int.Parse(reader.Value);
                                break;
                            case "Height":
                                reader.MoveToAttribute(0);
                                bounds.Height = int.Parse(reader.Value);
                                break;
                            case "WindowState":
                                reader.MoveToAttribute(0);
                                // Enum.Parse accepts member names such as Maximized, as
                                // SaveFormConfig writes them, or numeric strings; an unknown name
                                // throws.
                                windowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), reader.Value);
                                break;
                            default:
                                break;
                        }
                    }
                }

                // 保存した位置に表示する
                StartPosition = FormStartPosition.Manual;
                // StartPosition is set to Manual before this so the bounds are kept when the form
                // is shown; WindowState comes after Bounds so a maximized form restores to the
                // saved rectangle.
                Bounds = bounds;
                WindowState = windowState;
            }
            catch (Exception)
            {
                // The exception itself is discarded; callers see only -1.
                nResult = -1;
            }
            finally
            {
                // Closing releases the file on both the success and the failure path.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }
            return nResult;
        }

        /// <summary>
        /// フォームの位置、大きさ、状態を、コンフィグファイルに書き込みます。
        /// </summary>
        /// <remarks>
        /// 最大化、最小化しているときは、元に戻したときの位置と大きさを書きます。
        /// 最小化は、次の起動で最小化されないように、通常として書きます。
        /// </remarks>
        /// <returns>1: 成功、-1: 失敗</returns>
        protected int SaveFormConfig(string strFormConfigFileName)
        {
            // Same convention as LoadFormConfig: 1 unless the catch block runs.
            int nResult = 1;
            XmlTextWriter writer = null;

            try
            {
                // RestoreBounds holds the normal-state rectangle while maximized or minimized;
                // e.g. a window maximized from 100,50 at 800x600 saves those values, not the
                // screen-sized bounds.
                Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
                FormWindowState windowState = WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState;

                // Writes UTF-16 text; the reader in LoadFormConfig detects the encoding itself, so
                // no encoding is passed there.
                writer = new XmlTextWriter(strFormConfigFileName, Encoding.Unicode);
                // Four-space indentation puts each setting on its own line; the reader does not
                // depend on the layout.
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;

                // 要素の書込み
                writer.WriteStartDocument(true);
                // Root element; LoadFormConfig ignores its name and looks only at the five
                // children.
                writer.WriteStartElement("FormInfo");

                writer.WriteStartElement("Left");
                // Each value goes in an attribute named Value, the only attribute of its element,
                // which is what MoveToAttribute(0) reads back.
                writer.WriteAttributeString("Value", bounds.X.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("Top");
                writer.WriteAttributeString("Value", bounds.Y.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("Width");
                writer.WriteAttributeString("Value", bounds.Width.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("Height");
                writer.WriteAttributeString("Value", bounds.Height.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("WindowState");
                // ToString gives the enum member name, e.g. Maximized, which matches what
                // Enum.Parse expects on load.
                writer.WriteAttributeString("Value", windowState.ToString());
                writer.WriteEndElement();

                // Closes FormInfo; WriteEndDocument then closes anything still open.
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            catch (Exception)
            {
                // As in LoadFormConfig, the exception is discarded and the caller sees only -1.
                nResult = -1;
            }
            finally
            {
                if (writer != null)
                {
                    // Close flushes buffered output to the file; without it the file could stay
                    // empty or be cut short.
                    writer.Close();
                    writer = null;
                }
            }
            return nResult;
        }
        #endregion
    }
}
