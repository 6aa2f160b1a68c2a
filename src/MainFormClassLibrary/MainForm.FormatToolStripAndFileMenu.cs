/*
 * Drives the formatting tool strip and the main menu of this multi-document editor from the state
 * of the active child window, and handles the file menu commands. The Initialize methods fill the
 * font name and size boxes, install the custom tool strip renderer and store black as the starting
 * text color. The Update methods re-read the active child's selection font, undo and redo state
 * and caption, and enable or disable controls depending on whether a child is active. The click
 * and selection handlers apply the chosen font, size, style, color or box-drawing character to the
 * active child and give it focus back. The file handlers open files into new children, report all
 * load failures in one list, and save one or all children, returning 1, 0 or a negative code.
 */
using ChildFormClassLibrary;
using ChordRichTextBoxClassLibrary;
using FileHistoryClassLibrary;
using FormErrorMsgWithListBoxClassLibrary;
using ItemObjectClassLibrary;
using StandardClassLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using ToolStripCustomRendererClassLibrary;
using UserExceptionClassLibrary;

namespace MainFormClassLibrary
{
    public partial class MainForm : FormExClassLibrary.FormEx
    {
        #region Initialize, and Update FormatToolStrip methods

        /// <summary>
        /// 是正ツールストリップを初期化する
        /// 
        /// １．ツールストリップ、フォントの種類を表示するコンボボックス
        ///     を初期化する
        /// ２．ツールストリップ、フォントのサイズを表示するコンボボックス
        ///     を初期化する
        /// ３．ツールストリップ、文字色を設定し、文字色を表示する
        ///     スプリットボタンを初期化する
        /// </summary>
        private void InitializeFormatToolStrip()
        {
            // The renderer is assigned through the static ToolStripManager.Renderer, so it applies
            // to every tool strip in the process that renders in manager mode, not only this one.
            // It receives the color split button as its constructor argument.
            ToolStripManager.Renderer = new ToolStripCustomRenderer(m_FontColorSplitButtonInFormatToolStrip);
            // The font name box is filled before the size box and the color button, but none of
            // the three steps reads what another one writes, so only the renderer line has to come
            // first.
            InitializeFontNameComboBoxInFormatToolStrip();
            InitializeFontSizeComboBoxInFormatToolStrip();
            // This runs after the renderer is created, so the split button's Tag holds no color
            // until this call stores black. The color handlers later cast Tag back to Color.
            InitializeFontColorSplitButtonInFormatToolStrip();
        }

        /// <summary>
        /// ツールストリップ、フォントの種類を表示するコンボボックスを
        /// 初期化する
        /// 
        /// コンボボックスを所有者描画モードにし、各項目をその
        /// フォントで描画するよう、コンボボックスの描画イベント
        /// メソッドを定義する。
        /// 
        /// また、リストアイテムには、Windows に登録されるフォント
        /// 群を 直接表示する
        /// </summary>
        private void InitializeFontNameComboBoxInFormatToolStrip()
        {
            // OwnerDrawFixed makes the combo box raise DrawItem for each list entry and for its
            // edit area, with one fixed item height, so the handler attached on the next line does
            // all of the painting.
            m_FontNameComboBoxInFormatToolStrip.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            m_FontNameComboBoxInFormatToolStrip.ComboBox.DrawItem += FontNameComboBoxInFormatToolStrip_DrawItem;
            // The font collection is disposed at the end of this block. Only the family name
            // strings are copied into the list, so the items hold plain strings that do not depend
            // on the collection staying alive.
            using (InstalledFontCollection installedFontCollection = new InstalledFontCollection())
            {
                // Every installed family is added in the order the collection returns them, with
                // no filtering. The draw handler asks FontInfo which style to use for each name
                // rather than assuming that a regular style exists.
                foreach (System.Drawing.FontFamily fontFamily in installedFontCollection.Families)
                {
                    m_FontNameComboBoxInFormatToolStrip.Items.Add(fontFamily.Name);
                }
            }
        }

        /// <summary>
        /// ツールストリップ、フォントのサイズを表示するコンボボックスを
        /// 初期化する
        /// 
        /// リストアイテムには、利用者がよく使うと思われる文字サイズを
        /// 追加する
        /// </summary>
        private void InitializeFontSizeComboBoxInFormatToolStrip()
        {
            // Sixteen preset sizes from 8 to 72 are offered, and each ItemObject pairs the shown
            // text with its numeric value. The selection handler parses the item's string form
            // with float.Parse. The key handler also accepts typed sizes that are not in this
            // list, as long as they lie within the ChordRichTextBox limits.
            m_FontSizeComboBoxInFormatToolStrip.Items.AddRange(
                new ItemObject[]
                {
                    new ItemObject("8", 8),
                    new ItemObject("9", 9),
                    new ItemObject("10", 10),
                    new ItemObject("11", 11),
                    new ItemObject("12", 12),
                    new ItemObject("14", 14),
                    new ItemObject("16", 16),
                    new ItemObject("18", 18),
                    new ItemObject("20", 20),
                    new ItemObject("22", 22),
                    new ItemObject("24", 24),
                    new ItemObject("26", 26),
                    new ItemObject("28", 28),
                    new ItemObject("36", 36),
                    new ItemObject("48", 48),
                    new ItemObject("72", 72)
                }
            );
        }

        /// <summary>
        /// ツールストリップ、文字色を設定し、文字色を表示する
        /// スプリットボタンを初期化する
        /// 
        /// 初期の文字色として黒を設定する
        /// </summary>
        private void InitializeFontColorSplitButtonInFormatToolStrip()
        {
            // Tag serves as the storage for the current text color. The button-click handler casts
            // it back to Color, so a Tag holding anything else would make that cast throw; the
            // handler swallows the exception and applies nothing.
            m_FontColorSplitButtonInFormatToolStrip.Tag = Color.Black;
        }

        /// <summary>
        /// 書式ツールストリップを更新する
        /// </summary>
        private void UpdateFormatToolStrip()
        {
            // Each Update call reads ActiveMdiChild on its own, so none of them depends on another
            // having run first. The font-size key handler also calls this method to put the boxes
            // back to the selection's real values after it rejects an entry.
            UpdateFontNameComboBoxInFormatToolStrip();
            UpdateFontSizeComboBoxInFormatToolStrip();
            UpdateBoldButtonInFormatToolStrip();
            UpdateItalicButtonInFormatToolStrip();
            UpdateUnderLineButtonInFormatToolStrip();
            UpdateFontColorSplitButtonInFormatToolStrip();
        }

        /// <summary>
        /// ツールストリップ、フォントの種類を表示するコンボボックスを
        /// 更新する
        /// </summary>
        private void UpdateFontNameComboBoxInFormatToolStrip()
        {
            // With no active child, dereferencing ActiveMdiChild throws, and the catch turns any
            // failure into a cleared box; finally then disables it. Setting Text rather than
            // SelectedIndex lets a name be shown even when it is not among the listed items.
            try
            {
                // フォント名を表示する
                m_FontNameComboBoxInFormatToolStrip.Text =
                    ActiveMdiChild.SelectionFont.Name;
            }
            catch (Exception)
            {
                // SelectedIndex -1 clears the shown name, so the box does not keep showing the
                // previous child's font.
                m_FontNameComboBoxInFormatToolStrip.SelectedIndex = -1;
            }
            finally
            {
                // 対象が存在しなければ、使用不可にする
                m_FontNameComboBoxInFormatToolStrip.Enabled =
                    ActiveMdiChild != null;
            }
        }

        /// <summary>
        /// ツールストリップ、フォントのサイズを表示するコンボボックスを
        /// 更新する
        /// </summary>
        private void UpdateFontSizeComboBoxInFormatToolStrip()
        {
            // Size is a float formatted with the current culture: 12 becomes "12" and 10.5 becomes
            // "10.5" under a culture that uses a period. A size that is not among the presets is
            // still shown as text.
            try
            {
                // フォントサイズを表示する
                m_FontSizeComboBoxInFormatToolStrip.Text =
                    ActiveMdiChild.SelectionFont.Size.ToString();
            }
            catch (Exception)
            {
                // Clearing the index blanks the box whenever the size could not be read, for
                // example when no child is active.
                m_FontSizeComboBoxInFormatToolStrip.SelectedIndex = -1;
            }
            finally
            {
                // 対象が存在しなければ、使用不可にする
                m_FontSizeComboBoxInFormatToolStrip.Enabled =
                    ActiveMdiChild != null;
            }
        }

        /// <summary>
        /// ツールストリップ、文字を太字にするボタンを更新する
        /// </summary>
        private void UpdateBoldButtonInFormatToolStrip()
        {
            // Checked mirrors the Bold flag of the selection's font. On failure the catch resets
            // Checked only when no child is active. If a child exists but its font could not be
            // read, the button keeps whatever state it already had.
            try
            {
                // 太字の状態を押下状態に反映する
                m_BoldButtonInFormatToolStrip.Checked =
                    ActiveMdiChild.SelectionFont.Bold;
            }
            catch (Exception)
            {
                // 対象が存在しない場合は、押下状態を解除する
                if (ActiveMdiChild == null)
                {
                    // Once Checked is cleared here, finally also disables the button, so it is
                    // shown neither pressed nor usable.
                    m_BoldButtonInFormatToolStrip.Checked = false;
                }
            }
            finally
            {
                // 対象が存在しなければ、使用不可にする
                m_BoldButtonInFormatToolStrip.Enabled =
                    ActiveMdiChild != null;
            }
        }

        /// <summary>
        /// ツールストリップ、文字を斜体にするボタンを更新する
        /// </summary>
        private void UpdateItalicButtonInFormatToolStrip()
        {
            // This follows the same pattern as the bold button. The pressed state is cleared only
            // when no child is active, and in that case finally also disables the button.
            try
            {
                // 斜体の状態を押下状態に反映する
                m_ItalicButtonInFormatToolStrip.Checked =
                    ActiveMdiChild.SelectionFont.Italic;
            }
            catch (Exception)
            {
                // 対象が存在しない場合は、押下状態を解除する
                if (ActiveMdiChild == null)
                {
                    m_ItalicButtonInFormatToolStrip.Checked = false;
                }
            }
            finally
            {
                // 対象が存在しなければ、使用不可にする
                m_ItalicButtonInFormatToolStrip.Enabled =
                    ActiveMdiChild != null;
            }
        }

        /// <summary>
        /// ツールストリップ、文字を下線付きにするボタンを更新する
        /// </summary>
        private void UpdateUnderLineButtonInFormatToolStrip()
        {
            // This is the bold pattern again, applied to the underline flag of the selection font.
            try
            {
                // 下線の状態を押下状態に反映する
                m_UnderLineButtonInFormatToolStrip.Checked =
                    ActiveMdiChild.SelectionFont.Underline;
            }
            catch (Exception)
            {
                // 対象が存在しない場合は、押下状態を解除する
                if (ActiveMdiChild == null)
                {
                    m_UnderLineButtonInFormatToolStrip.Checked = false;
                }
            }
            finally
            {
                // 対象が存在しなければ、使用不可にする
                m_UnderLineButtonInFormatToolStrip.Enabled =
                    ActiveMdiChild != null;
            }
        }

        /// <summary>
        /// ツールストリップ、文字色を設定し、文字色を表示するスプリットボタンを
        /// 更新する
        /// </summary>
        private void UpdateFontColorSplitButtonInFormatToolStrip()
        {
            // The color button shows nothing taken from the selection. Only its enabled state
            // follows the active child, and the color kept in Tag stays the same when the user
            // switches between children.
            m_FontColorSplitButtonInFormatToolStrip.Enabled =
                ActiveMdiChild != null;
        }

        #endregion Initialize, and Update FormatToolStrip methods

        #region Handler of FontNameComboBoxInFormatToolStrip Event

        /// <summary>
        /// ツールストリップ、フォントの種類を表示する
        /// コンボボックスの所有者描画イベントハンドラ
        /// </summary>
        private void FontNameComboBoxInFormatToolStrip_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // Both resources are declared outside the try so that finally can dispose them on
            // every exit path, including the early exit when the box is disabled.
            Font itemFont = null;
            Brush fontBrush = null;

            // UserException is used as a jump out of the try. The general catch below receives it
            // and simply returns, and finally still releases whatever was created. When the box is
            // disabled, nothing is drawn at all.
            try
            {
                ComboBox comboBox = (ComboBox)sender;

                // コンボボックスが使用不可の場合
                if (comboBox.Enabled == false)
                {
                    // 処理メソッドを抜ける
                    throw new UserException(0);
                }

                // フォーカスが取得したアイテムまたは、テキストボックスの
                //背景を塗りつぶす
                e.DrawBackground();

                // A negative Index means the edit area of the combo box is being painted rather
                // than a list entry, so the box's current Text is drawn in its place.
                string itemString =
                    (e.Index > -1) ? comboBox.Items[e.Index].ToString() : comboBox.Text;

                // 指定のフォントを設定する
                itemFont = new Font(itemString, comboBox.Font.Size,
                    FontInfo.GetAvailableFontStyle(itemString, FontStyle.Regular));

                // 文字色のブラシを設定する
                fontBrush = new SolidBrush(e.ForeColor);

                // 文字列を描画する
                SizeF textSize = e.Graphics.MeasureString(itemString + " ： [ ", e.Font);
                // Each run of text is centered vertically by placing it half of the spare height
                // below the item top. For example, a 20-pixel item with 14-pixel text gets a
                // margin of 3. The margin turns negative when the text is taller than the item.
                float topMargin = (e.Bounds.Height - textSize.Height) / 2;
                // Each entry is drawn in three runs. First the name and an opening bracket in the
                // event font, then the name again in its own font as a sample, then a closing
                // bracket in the event font.
                e.Graphics.DrawString(itemString + " ： [ ", e.Font, fontBrush,
                    e.Bounds.X, e.Bounds.Y + topMargin);

                // The sample is measured in its own font. Its width decides where the closing
                // bracket starts, and its height gives the sample its own centering.
                SizeF fontNameSize = e.Graphics.MeasureString(itemString, itemFont);
                topMargin = (e.Bounds.Height - fontNameSize.Height) / 2;
                // The sample starts where the prefix ends. With a prefix 60 wide drawn at X 0, the
                // sample starts at 60, and a sample 40 wide places the closing bracket at 100.
                e.Graphics.DrawString(itemString, itemFont, fontBrush,
                    e.Bounds.X + textSize.Width, e.Bounds.Y + topMargin);

                // The margin is recomputed from the prefix height because the closing bracket uses
                // the same event font as the prefix, so both sit at the same height.
                topMargin = (e.Bounds.Height - textSize.Height) / 2;
                e.Graphics.DrawString(" ]", e.Font, fontBrush,
                    e.Bounds.X + textSize.Width + fontNameSize.Width, e.Bounds.Y + topMargin);

                // フォーカスを示す四角形を描画する
                e.DrawFocusRectangle();
            }
            catch (Exception)
            {
                // Any failure, such as a name from which no Font can be built or the deliberate
                // exit for a disabled box, ends drawing for that item instead of letting an
                // exception leave the paint event.
                return;
            }
            finally
            {
                // Font and SolidBrush hold GDI+ resources, so they are disposed on every exit. A
                // new pair is created for each item drawn.
                if (itemFont != null)
                {
                    itemFont.Dispose();
                    itemFont = null;
                }

                if (fontBrush != null)
                {
                    fontBrush.Dispose();
                    fontBrush = null;
                }
            }
        }

        /// <summary>
        /// ツールストリップ、フォントの種類を表示する
        /// コンボボックスの項目の描画サイズを設定する
        /// </summary>
        private void FontNameComboBoxInFormatToolStrip_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
        {
            // Sets the height of one entry to the height of its name measured in that font at the
            // combo box's size, so a font with tall glyphs gets a taller row.
            Font itemFont = null;
            try
            {
                ComboBox comboBox = (ComboBox)sender;

                // コンボボックスが使用不可の場合
                if (comboBox.Enabled == false)
                {
                    // 処理メソッドを抜ける
                    throw new UserException(0);
                }

                // Index -1 stands for the edit area, which is measured from the current Text in
                // the same way the draw handler paints it.
                string itemString =
                    ((e.Index > -1) ? comboBox.Items[e.Index].ToString() : comboBox.Text);
                // Unlike the draw handler, this builds the font with the default style and does
                // not consult FontInfo.
                itemFont = new Font(itemString, comboBox.Font.Size);
                // The cast truncates, so a measured height of 17.6 gives an ItemHeight of 17.
                e.ItemHeight = (int)e.Graphics.MeasureString(itemString, itemFont).Height;
            }
            catch (Exception)
            {
                // On any error, ItemHeight keeps the value the event arrived with, and finally
                // still disposes the font.
                return;
            }
            finally
            {
                if (itemFont != null)
                {
                    itemFont.Dispose();
                    itemFont = null;
                }
            }
        }

        /// <summary>
        /// ツールストリップ、フォントの種類を表示するコンボボックスが、
        /// 選択変更されたときのイベントハンドラ
        /// </summary>
        private void FontNameComboBoxInFormatToolStrip_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // マウスポインタを一時的に待機カーソルに変更する
            Cursor oldCursor = Cursor.Current;
            // The old cursor is saved before the change and restored in finally, so the wait
            // cursor never outlasts the handler, even when the change fails.
            Cursor.Current = Cursors.WaitCursor;

            // The selected item's string form is passed as the font name. With no active child or
            // no selected item, the call throws and the catch drops the change without a message.
            // Focus then goes back to the child, so the user can keep typing after picking a font.
            try
            {
                // 選択しているフォントに変更する
                ActiveMdiChild.SetSelectionFont(
                        ((ToolStripComboBox)sender).SelectedItem.ToString()
                );

                // 表示要素にフォーカスを再設定して終了する
                ActiveMdiChild.Focus();
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }


        #endregion Handler of FontNameComboBoxInFormatToolStrip Event

        #region Handler of FontSizeComboBoxInFormatToolStrip Event

        /// <summary>
        /// ツールストリップ、フォントのサイズを表示するコンボボックスの
        /// 選択変更時イベントハンドラ
        /// </summary>
        private void FontSizeComboBoxInFormatToolStrip_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // マウスポインタを一時的に待機カーソルに変更する
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The selected preset's string form is parsed as a float with the current culture and
            // passed to the float overload of SetSelectionFont. A parse failure or a missing child
            // ends quietly in the catch.
            try
            {
                // 選択しているフォントに変更する
                ActiveMdiChild.SetSelectionFont(
                    float.Parse(((ToolStripComboBox)sender).SelectedItem.ToString())
                );
                
                // 表示要素にフォーカスを再設定して終了する
                ActiveMdiChild.Focus();
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // The saved cursor is restored on every path, including the silent failure path.
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// ツールストリップ、フォントのサイズを表示するコンボボックスの
        /// キー押下イベントハンドラ
        /// </summary>
        private void FontSizeComboBoxInFormatToolStrip_KeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // マウスポインタを一時的に待機カーソルに変更する
            Cursor oldCursor = Cursor.Current;
            // The wait cursor is set for every key that reaches this handler, not only for Enter,
            // and finally restores it.
            Cursor.Current = Cursors.WaitCursor;

            // UserException codes sort the exits. The positive code 1, used for keys other than
            // Enter, is ignored quietly. The negative codes -1 to -4 carry a message, which the
            // catch shows before it resyncs the tool strip.
            try
            {
                // 押下したキーが Enter キー以外はなにもしない
                if (keyEventArgs.KeyCode != Keys.Enter)
                {
                    // 処理を抜ける
                    throw new UserException(1);
                }

                // Text is read instead of SelectedItem, so a size typed into the box counts even
                // when it is not a preset, for example 10.5.
                float size;

                // コントロールが記憶している文字列が数値に変換できなければ終了する
                if (!float.TryParse(((ToolStripComboBox)sender).Text, out size))
                {
                    // 処理を抜ける
                    throw new UserException(-1, "フォントサイズの設定値が不正です。" +
                        string.Format(" {0} ～ {1} の範囲の値を設定してください。", ChordRichTextBox.FontSizeMin, ChordRichTextBox.FontSizeMax));
                }

                // 数値の妥当性をチェックする
                if (size < ChordRichTextBox.FontSizeMin)
                {
                    // 処理を抜ける
                    throw new UserException(-2, "フォントサイズの設定値が不正です。" +
                        string.Format(" {0} ～ {1} の範囲の値を設定してください。", ChordRichTextBox.FontSizeMin, ChordRichTextBox.FontSizeMax));
                }
                // Both limits are inclusive: a size exactly equal to FontSizeMin or FontSizeMax
                // passes, and only values strictly outside them raise -2 or -3.
                if (size > ChordRichTextBox.FontSizeMax)
                {
                    // 処理を抜ける
                    throw new UserException(-3, "フォントサイズの設定値が不正です。" +
                        string.Format(" {0} ～ {1} の範囲の値を設定してください。", ChordRichTextBox.FontSizeMin, ChordRichTextBox.FontSizeMax));
                }

                // フォームのコレクションに子ウインドウがない場合
                if (ActiveMdiChild == null)
                {
                    // 処理を抜ける
                    throw new UserException(-4, "フォントサイズの設定対象となる子ウインドウがありません。");
                }

                // 選択しているフォントサイズに変更する
                ActiveMdiChild.SetSelectionFont(size);

                // 表示要素にフォーカスを再設定して終了する
                ActiveMdiChild.Focus();
            }
            catch (UserException ex)
            {
                // ユーザー例外のコードが負数の場合はエラーメッセージを表示する
                if (ex.Code < 0)
                {
                    // Only negative codes reach the user. For the parse and range codes, the
                    // message already includes the allowed range built from the ChordRichTextBox
                    // limits.
                    ErrMsg(ex.Message);

                    // Refreshing puts the selection's real size back into the box, replacing the
                    // rejected text.
                    UpdateFormatToolStrip();
                }
            }
            catch (Exception ex)
            {
                // Any other exception, for example one raised inside SetSelectionFont, is reported
                // with its own message on a new line, and the tool strip is resynced as well.
                ErrMsg("フォントサイズの設定処理を実行中にエラーが発生しました。" +
                        Environment.NewLine + ex.Message);

                UpdateFormatToolStrip();
            }
            finally
            {
                // The cursor is restored after either catch has finished showing its message.
                Cursor.Current = oldCursor;
            }
        }

        #endregion Handler of FontSizeComboBoxInFormatToolStrip Event

        #region Handler of BoldButtonInFormatToolStrip Event

        /// <summary>
        /// ツールストリップ、文字を太字にするボタンのイベント
        /// ハンドラ
        /// </summary>
        private void BoldButtonInFormatToolStrip_Click(object sender, System.EventArgs e)
        {
            // マウスポインタを一時的に待機カーソルに変更する
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The button's Checked value after the click is passed on, so the button's own check
            // state decides whether bold is turned on or off. Nothing in this handler toggles it.
            try
            {
                // 選択しているフォントを変更する
                ActiveMdiChild.SetSelectionFontBold(
                        ((ToolStripButton)sender).Checked
                );

                // 表示要素にフォーカスを再設定して終了する
                ActiveMdiChild.Focus();
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // The saved cursor comes back even when there is no active child and the call
                // fails.
                Cursor.Current = oldCursor;
            }
        }

        #endregion Handler of BoldButtonInFormatToolStrip Event

        #region Handler of ItalicButtonInFormatToolStrip Event

        /// <summary>
        /// ツールストリップ、文字を斜体にするボタンのイベント
        /// ハンドラ
        /// </summary>
        private void ItalicButtonInFormatToolStrip_Click(object sender, System.EventArgs e)
        {
            // マウスポインタを一時的に待機カーソルに変更する
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Works like the bold handler, using the italic button's check state.
            try
            {
                // 選択しているフォントに変更する
                ActiveMdiChild.SetSelectionFontItalic(
                        ((ToolStripButton)sender).Checked
                );

                // 表示要素にフォーカスを再設定して終了する
                ActiveMdiChild.Focus();
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }


        #endregion Handler of ItalicButtonInFormatToolStrip Event

        #region Handler of UnderLineButtonInFormatToolStrip Event

        /// <summary>
        /// ツールストリップ、文字を下線付きにするボタンのイベント
        /// ハンドラ
        /// </summary>
        private void UnderLineButtonInFormatToolStrip_Click(object sender, System.EventArgs e)
        {
            // マウスポインタを一時的に待機カーソルに変更する
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Works like the bold handler, using the underline button's check state.
            try
            {
                // 選択しているフォントに変更する
                ActiveMdiChild.SetSelectionFontUnderLine(
                        ((ToolStripButton)sender).Checked
                );

                // 表示要素にフォーカスを再設定して終了する
                ActiveMdiChild.Focus();
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        #endregion Handler of UnderLineButtonInFormatToolStrip Event
        
        #region Handler of FontColorSplitButtonInFormatToolStrip Event

        /// <summary>
        /// ツールストリップ、文字色を設定し、文字色を表示するスプリットボタンの
        /// スプリットボタンがクリックされたときのイベントハンドラ
        /// </summary>
        private void FontColorSplitButtonInFormatToolStrip_ButtonClick(object sender, System.EventArgs e)
        {
            // Applies the color last chosen, which is kept in the button's Tag, without opening
            // the dialog. A missing child or a Tag that is not a Color is swallowed by the catch.
            // Unlike the style handlers, this one shows no wait cursor.
            try
            {
                ActiveMdiChild.SetSelectionColor(
                        (Color)(m_FontColorSplitButtonInFormatToolStrip.Tag)
                );

                ActiveMdiChild.Focus();
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// ツールストリップ、文字色を設定し、文字色を表示するスプリットボタンの
        /// ドロップダウンイベント
        /// </summary>
        private void FontColorSplitButtonInFormatToolStrip_DropDownOpening(object sender, System.EventArgs e)
        {
            // A new dialog is created each time the drop-down opens and is disposed at the end of
            // the using block. Opening the drop-down therefore shows a modal color picker.
            using (ColorDialog colorDialog = new ColorDialog())
            {
                colorDialog.AllowFullOpen = true;   //ユーザーが細かくRGBで色を指定できるようにボタンを表示       
                colorDialog.FullOpen = true;        //カスタムカラーが表示されているか指定する
                colorDialog.AnyColor = true;        //ダイアログボックスにベーシックカラーで用意されている色以外も表示 
                colorDialog.SolidColorOnly = true;  //ダイアログで選択できるのをSoliidな色だけに限定する
                colorDialog.ShowHelp = true;        //ダイアログボックスにヘルプボタンを表示

                // コントロールの文字色の情報を設定する
                colorDialog.Color = ActiveMdiChild.SelectionColor;

                // 文字色の選択ダイアログを表示する
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen color is stored in Tag first, so the button-click handler can
                    // apply it again later. Invalidate then repaints the button after the Tag
                    // change.
                    m_FontColorSplitButtonInFormatToolStrip.Tag = colorDialog.Color;
                    m_FontColorSplitButtonInFormatToolStrip.Invalidate();

                    // If the dialog is cancelled, Tag and the text color are left unchanged.
                    ActiveMdiChild.SetSelectionColor(colorDialog.Color);

                    ActiveMdiChild.Focus();
                }
            }
        }

        #endregion Handler of FontColorSplitButtonInFormatToolStrip Event

        #region Handler ofRuledLineToolStrip Event

        /// <summary>
        /// ツールストリップ、罫線を表示するボタンを更新する
        /// </summary>
        private void UpdateRuledLineToolStrip()
        {
            // All six ruled-line controls share one flag, so they are enabled only while a child
            // is active.
            bool fEnabled =
                ActiveMdiChild != null;

            m_LabelRuledLineInFormatToolStrip.Enabled = fEnabled;
            m_ButtonRuledVerticalLineInFormatToolStrip.Enabled = fEnabled;
            m_ButtonRuledLineLeftEndInFormatToolStrip.Enabled = fEnabled;
            m_ButtonRuledHorizontalLineInFormatToolStrip.Enabled = fEnabled;
            m_ButtonRuledCrossLineInFormatToolStrip.Enabled = fEnabled;
            m_ButtonRuledLineRightEndInFormatToolStrip.Enabled = fEnabled;
        }

        /// <summary>
        /// ツールストリップ、罫線の縦線を表示するボタンのクリックイベント
        /// ハンドラ
        /// </summary>
        private void ButtonRuledVerticalLineInFormatToolStrip_Click(
            object sender, EventArgs e
            )
        {
            try
            {
                // Assigning SelectedText replaces the current selection with the single
                // vertical-line character. With no active child, the resulting exception is
                // swallowed.
                ActiveMdiChild.SelectedText = "│";
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// ツールストリップ、罫線の横線、左端を表示するボタンのクリックイベント
        /// ハンドラ
        /// </summary>
        private void ButtonRuledLineLeftEndInFormatToolStrip_Click(
            object sender, EventArgs e
            )
        {
            try
            {
                // Same pattern as the vertical line, inserting the left-end junction piece.
                ActiveMdiChild.SelectedText = "├";
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// ツールストリップ、罫線の横線を表示するボタンのクリックイベント
        /// ハンドラ
        /// </summary>
        private void ButtonRuledHorizontalLineInFormatToolStrip_Click(
            object sender, EventArgs e
            )
        {
            try
            {
                // Same pattern, inserting the horizontal-line piece.
                ActiveMdiChild.SelectedText = "─";
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// ツールストリップ、罫線の縦横線を表示するボタンのクリックイベント
        /// ハンドラ
        /// </summary>
        private void ButtonRuledCrossLineInFormatToolStrip_Click(
            object sender, EventArgs e
            )
        {
            try
            {
                // Same pattern, inserting the cross piece where vertical and horizontal lines
                // meet.
                ActiveMdiChild.SelectedText = "┼";
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// ツールストリップ、罫線の横線、右端を表示するボタンのクリックイベント
        /// ハンドラ
        /// </summary>
        private void ButtonRuledLineRightEndInFormatToolStrip_Click(
            object sender, EventArgs e
            )
        {
            try
            {
                // Same pattern, inserting the right-end junction piece.
                ActiveMdiChild.SelectedText = "┤";
            }
            catch (Exception)
            {
                return;
            }
        }

        #endregion Handler ofRuledLineToolStrip Event

        #region Initialize, and Update MainMenuStrip methods

        /// <summary>
        /// メインメニューストリップ
        /// 編集メニュー内の文字貼りつけ、キーボード画像の挿入・削除の
        /// メニュー項目と、ツールメニュー内の演奏、ペダルコマンド挿入、
        /// MIDI プレーヤー表示のメニュー項目を取り除く
        /// </summary>
        private void InitializeMainMenuStrip()
        {
            // Removing an item from DropDownItems takes it out of the menu, but the fields still
            // refer to it, and the Update methods below still set the Enabled state of several of
            // these removed items.
            m_EditMenuItemInMainMenuStrip.DropDownItems.Remove(
                m_MenuItemPasteTextInMainMenuStrip
            );
            m_EditMenuItemInMainMenuStrip.DropDownItems.Remove(
                m_MenuItemInsertKeyBoardImageInMainMenuStrip
            );
            m_EditMenuItemInMainMenuStrip.DropDownItems.Remove(
                m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip
            );
            m_EditMenuItemInMainMenuStrip.DropDownItems.Remove(
                m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip
            );
            m_EditMenuItemInMainMenuStrip.DropDownItems.Remove(
                m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip
            );
            // The tool menu loses its play commands, its pedal commands and the second MIDI player
            // item in the same way.
            m_ToolMenuItemInMainMenuStrip.DropDownItems.Remove(
                m_MenuItemPlayTextInMainMenuStrip
            );
            m_ToolMenuItemInMainMenuStrip.DropDownItems.Remove(
                m_MenuItemPlayChordInMainMenuStrip
            );
            m_ToolMenuItemInMainMenuStrip.DropDownItems.Remove(
                m_MenuItemPlayChordByArpeggioInMainMenuStrip
            );
            m_ToolMenuItemInMainMenuStrip.DropDownItems.Remove(
                m_MenuItemInsertPedalOnCommandInMainMenuStrip
            );
            m_ToolMenuItemInMainMenuStrip.DropDownItems.Remove(
                m_MenuItemInsertPedalOffCommandInMainMenuStrip
            );
            m_ToolMenuItemInMainMenuStrip.DropDownItems.Remove(
                m_MenuItemShowMidiPlayerForm2InMainMenuStrip
            );
        }


        /// <summary>
        /// 最近使用したファイルの履歴を初期化する
        /// </summary>
        private void InitializeFileHistory()
        {
            // FileHistory receives the menu item that lists recent files, the click handler to
            // attach to its entries, and FileHistoryFileName. The result is kept in m_FileHistory.
            m_FileHistory = new FileHistory(
                m_MenuItemFilesHistoryInMainMenuStrip,
                MenuItemFileUsedRecentlyInMainMenuStrip_Click,
                FileHistoryFileName
            );
        }

        /// <summary>
        /// メインメニューストリップ
        /// メニュー項目、音楽記号の種類内の ♯ で表示するメニュー項目にチェックを入れ。
        /// ♭ で表示するメニュー項目にはチェックを外す
        /// </summary>
        private void InitializeMenuItemAccidentalMarkInMainMenuStrip()
        {
            // Sharp and flat notation are treated as exclusive choices, so the initial state
            // checks sharp and unchecks flat.
            m_MenuItemSharpNotationInMainMenuStrip.Checked = true;
            m_MenuItemFlatNotationInMainMenuStrip.Checked = false;
        }

        #endregion Initialize, and Update MainMenuStrip methods

        #region Update File Menu Items in MainMenuStrip

            /// <summary>
            /// メインメニューストリップ
            /// 選択状態にある子ウインドウの状態にあわせて、ファイルメニュー内の
            /// 以下メニュー項目の表示を更新する
            /// 上書き保存(S)、名前を付けて保存(A)、印刷(P)
            /// </summary>
            private void UpdateFileMenuItemInMainMenuStrip()
            {
                // 選択状態にある子ウインドウ（存在しない場合は、null ）
                ChildForm childForm =
                    ActiveMdiChild;

                // This single null test drives both the texts and the enabled state of the items
                // below.
                bool activeChildFormIsExist = childForm != null;

                //
                // ファイルメニュー内の以下メニュー項目の表示を更新する
                // 上書き保存(S)、名前を付けて保存(A)
                // 
                m_SaveMenuItemInMainMenuStrip.Text =
                    (activeChildFormIsExist) ? childForm.Caption + " の保存(&S)" : @"上書き保存(&S)";

                // Both texts include the child's Caption. For a caption X, the save item reads "X
                // の保存(&S)" and the save-as item reads "名前を付けて X の保存(&A)". The & marks the
                // access-key letter.
                m_SaveAsMenuItemInMainMenuStrip.Text =
                    (activeChildFormIsExist) ? "名前を付けて " + childForm.Caption + " の保存(&A)" : @"名前を付けて保存(&A)";

                // 選択状態の子ウインドウがない場合は、ファイル保存用のメニュー項目を選択できないようにする
                m_SaveMenuItemInMainMenuStrip.Enabled = activeChildFormIsExist;

                m_SaveAsMenuItemInMainMenuStrip.Enabled = activeChildFormIsExist;

                //
                // ファイルメニュー内の以下メニュー項目の表示を更新する
                // ページ設定(U)、印刷プレビュー(V)、印刷(P)
                //
                m_MenuItemPageSettingInMainMenuStrip.Enabled =
                    m_PageSetupDialog != null;

                // The single & between two bool operands is the non-short-circuit AND, so both
                // sides are evaluated. Page setting depends only on its dialog object existing,
                // while the two preview items also need an active child.
                m_MenuItemShowPrintPreviewInMainMenuStrip.Enabled =
                    m_PrintPreviewDialog != null &
                    activeChildFormIsExist;

                m_MenuItemShowPrintPreviewSelectedRangeInMainMenuStrip.Enabled =
                    m_PrintPreviewDialog != null &
                    activeChildFormIsExist;

                // IsPrinterValid is read on every update, even when no child is active, because &
                // does not short-circuit.
                m_PrintMenuItemInMainMenuStrip.Enabled =
                    IsPrinterValid &   // プリンタは正常か？
                    activeChildFormIsExist;
            }

        #endregion Update File Menu Items in MainMenuStrip

        #region Update Edit Menu Items in MainMenuStrip

            #region Update UndoMenuItemInMainMenuStrip Method

                /// <summary>
                /// メインメニューストリップ
                /// 編集メニュー内、元に戻す(U)メニュー項目を更新する
                /// </summary>
                private void UpdateUndoMenuItemInMainMenuStrip()
                {
                    try
                    {
                        // CanUndo is read from the active child. With no child, the exception path
                        // disables the item.
                        m_UndoMenuItemInMainMenuStrip.Enabled = ActiveMdiChild.CanUndo;
                    }
                    catch (Exception)
                    {
                        m_UndoMenuItemInMainMenuStrip.Enabled = false;
                    }
                }

            #endregion Update UndoMenuItemInMainMenuStrip Method

            #region Update RedoMenuItemInMainMenuStrip Method

                /// <summary>
                /// メインメニューストリップ
                /// 編集メニュー内、やり直し(E)メニュー項目を更新する
                /// </summary>
                private void UpdateRedoMenuItemInMainMenuStrip()
                {
                    try
                    {
                        // Same as undo, using CanRedo, and the item is disabled when the read
                        // fails.
                        m_RedoMenuItemInMainMenuStrip.Enabled = ActiveMdiChild.CanRedo;
                    }
                    catch (Exception)
                    {
                        m_RedoMenuItemInMainMenuStrip.Enabled = false;
                    }
                }

            #endregion Update RedoMenuItemInMainMenuStrip Method

        /// <summary>
        /// メインメニューストリップ
        /// 編集メニュー内の各メニュー項目を更新する
        /// </summary>
        private void UpdateEditMenuItemInMainMenuStrip()
        {
            // Undo and redo are computed separately because they depend on the child's edit
            // history and not only on whether a child exists. Every other edit item follows
            // fEnabled.
            bool fEnabled =
                ActiveMdiChild != null;

            // 元に戻す/やり直しのメニュー項目を更新する
            UpdateUndoMenuItemInMainMenuStrip();
            UpdateRedoMenuItemInMainMenuStrip();

            // 切り取り/コピー/貼り付けなどのメニュー項目の使用可否を更新する
            m_CutMenuItemInMainMenuStrip.Enabled = fEnabled;
            m_CopyMenuItemInMainMenuStrip.Enabled = fEnabled;
            m_PasteMenuItemInMainMenuStrip.Enabled = fEnabled;
            // This item, like the keyboard image items below, was removed from the menu by
            // InitializeMainMenuStrip, but its Enabled state is still kept in step.
            m_MenuItemPasteTextInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemSelectAllInMainMenuStrip.Enabled = fEnabled;
            m_FindMenuItemInMainMenuStrip.Enabled = fEnabled;
            m_ReplaceMenuItemInMainMenuStrip.Enabled = fEnabled;
            m_JumpMenuItemInMainMenuStrip.Enabled = fEnabled;

            // 罫線挿入メニュー項目の使用可否を更新する
            m_MenuItemRuledVerticalLineInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemRuledLeftEndLineInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemRuledHorizontalLineInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemRuledCrossLineInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemRuledRightEndLineInMainMenuStrip.Enabled = fEnabled;

            // キーボード画像挿入/削除メニュー項目の使用可否を更新する
            m_MenuItemInsertKeyBoardImageInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemInsertKeyBoardImagesOfAllChordsInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemDeleteKeyBoardImagesInSelectedTextInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemDeleteAllKeyBoardImagesInMainMenuStrip.Enabled = fEnabled;

            // キーワード挿入メニュー項目の使用可否を更新する
            m_MenuItemKeyWordFullNameInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemKeyWordFamilyNameInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemKeyWordFirstNameInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemKeyWordProductNameInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemKeyWordBuyerMailAddressInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemKeyWordSellerMailAddressInMainMenuStrip.Enabled = fEnabled;
        }

        #endregion Update Edit Menu Items in MainMenuStrip

        #region Update Create Menu Items in MainMenuStrip

        /// <summary>
        /// メインメニューストリップ、メニュー項目、作成の
        /// 各メニュー項目を更新する
        /// </summary>
        private void UpdateCreateMenuItemInMainMenuStrip()
        {
            // Script creation needs an active child to work on.
            bool fEnabled =
                ActiveMdiChild != null;

            // スクリプト作成メニュー項目の使用可否を更新する
            m_MenuItemCreateScriptInMainMenuStrip.Enabled = fEnabled;
        }

        #endregion Update Create Menu Items in MainMenuStrip

        #region Update Midi Menu Items in MainMenuStrip

        /// <summary>
        /// メインメニューストリップ、メニュー項目、MIDI の
        /// 各メニュー項目を更新する
        /// </summary>
        private void UpdateMidiMenuItemInMainMenuStrip()
        {
            // 選択状態にある子ウインドウ（存在しない場合は、null ）
            ChildForm childForm =
                ActiveMdiChild;

            // Only the caption of the MIDI creation item changes here, and its enabled state is
            // left alone. For a caption X, it reads "X の MIDI ファイルを作成(&M)".
            bool activeChildFormIsExist = childForm != null;

            // ファイルメニュー内の以下メニュー項目の表示を更新する
            // MIDI ファイルを作成(M)
            m_MenuItemCreateSmfInMainMenuStrip.Text =
                (activeChildFormIsExist) ? childForm.Caption + " の MIDI ファイルを作成(&M)" : @"MIDI ファイルを作成(&M)";
        }

        #endregion Update Midi Menu Items in MainMenuStrip

        #region Update Transpose Menu Items in MainMenuStrip

        /// <summary>
        /// メインメニューストリップ、メニュー項目、移調で使用する
        /// 各メニュー項目を更新する
        /// </summary>
        private void UpdateTransposeMenuItemInMainMenuStrip()
        {
            // Transposing by one to three sharps or flats, and the notation choice, all require an
            // active child.
            bool fEnabled =
                ActiveMdiChild != null;

            // 移調メニュー項目の使用可否を更新する
            m_Sharp3MenuItemInMainMenuStrip.Enabled = fEnabled;
            m_Sharp2MenuItemInMainMenuStrip.Enabled = fEnabled;
            m_Sharp1MenuItemInMainMenuStrip.Enabled = fEnabled;
            m_Flat1MenuItemInMainMenuStrip.Enabled = fEnabled;
            m_Flat2MenuItemInMainMenuStrip.Enabled = fEnabled;
            m_Flat3MenuItemInMainMenuStrip.Enabled = fEnabled;

            // ♯ または ♭ で表示するメニュー項目の使用可否を更新する
            m_MenuItemSharpNotationInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemFlatNotationInMainMenuStrip.Enabled = fEnabled;
        }

        #endregion Update Transpose Menu Items in MainMenuStrip

        #region Update Format Menu Items in MainMenuStrip

        /// <summary>
        /// メインメニューストリップ、メニュー項目、書式の
        /// 各メニュー項目を更新する
        /// </summary>
        private void UpdateFormatMenuItemInMainMenuStrip()
        {
            // The font dialog and chord font items follow the active child.
            bool fEnabled =
                ActiveMdiChild != null;

            // 書式メニュー項目の使用可否を更新する
            m_MenuItemShowFontDialogInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemSetChordFontInMainMenuStrip.Enabled = fEnabled;
        }

        #endregion Update Format Menu Items in MainMenuStrip

        #region Update Tool Menu Items in MainMenuStrip

        /// <summary>
        /// メインメニューストリップ、メニュー項目、ツールの
        /// 各メニュー項目を更新する
        /// </summary>
        private void UpdateToolMenuItemInMainMenuStrip()
        {
            // The two play items set here are among those InitializeMainMenuStrip removed, while
            // the stop item remains in the menu.
            bool fEnabled =
                ActiveMdiChild != null;

            // ツールメニュー項目の使用可否を更新する
            m_MenuItemPlayChordInMainMenuStrip.Enabled = fEnabled;
            m_MenuItemPlayChordByArpeggioInMainMenuStrip.Enabled = fEnabled;
            m_StopMenuItemInMainMenuStrip.Enabled = fEnabled;
        }

        #endregion Update Tool Menu Items in MainMenuStrip

        #region Update Windows Menu Items in MainMenuStrip

        /// <summary>
        /// メインメニューストリップ、メニュー項目、ウィンドウの
        /// 各メニュー項目を更新する
        /// </summary>
        private void UpdateWindowsMenuItemInMainMenuStrip()
        {
            // 選択状態にある子ウインドウ（存在しない場合は、null ）
            Form activeForm =
                ActiveMdiChildBase;

            // This reads ActiveMdiChildBase, a Form, rather than the ChildForm-typed
            // ActiveMdiChild that the other updates use.
            bool activeFormIsExist = activeForm != null;

            // メインメニューストリップ、各メニュー項目を更新する
            m_MenuItemMdiLayoutCascadeInMainMenuStrip.Enabled = activeFormIsExist;
            m_MenuItemMdiLayoutTileHorizontalInMainMenuStrip.Enabled = activeFormIsExist;
            m_MenuItemMdiLayoutTileVerticalInMainMenuStrip.Enabled = activeFormIsExist;
            m_MenuItemCloseAllWindowInMainMenuStrip.Enabled = activeFormIsExist;
            m_MenuItemMdiLayoutArrangeIconsInMainMenuStrip.Enabled = activeFormIsExist;
            // The separator is hidden, not just disabled, when there is no active form. activeForm
            // is passed on even when it is null.
            m_WindowsMenuSeparator2InMainMenuStrip.Visible = activeFormIsExist;

            // フォームのコレクションに子ウインドウの中から表示されているものの
            // ウインドウメニュー項目の Checked プロパティを設定する
            CheckedToolStripWindowMenuItem(activeForm);
        }

        #endregion Update Windows Menu Items in MainMenuStrip

        #region Handler of FileMenu EventHandler

        /// <summary>
        /// メインメニューストリップ、新規作成メニューのイベント
        /// ハンドラ
        /// </summary>
        private void MenuCreateNewFileItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // Passes true to CreateNewFile, which decides what that flag selects.
            CreateNewFile(true);
        }

        /// <summary>
        /// 指定したファイルを子ウインドウで開く
        /// 既に開いている場合は、その子ウインドウを選択状態にする
        /// </summary>
        /// <param name="strFileNames">ファイル名称</param>
        public void OpenFile(string[] strFileNames)
        {
            // Each name is first offered to ActivateChildForm, which brings forward a child that
            // already holds the file. Only names it reports as not open get a new, empty child,
            // which then loads the file.
            try
            {
                // ファイル読み込みでエラーが発生したファイル名とエラーメッセージをまとめて
                // 表示するためのリストを作成する
                List<string> loadErrorFileNameList = new List<string>();

                // 指定したファイルを対象にしてループを繰り返す
                foreach (string fileName in strFileNames)
                {
                    // 指定のファイルが開かれていない場合
                    if (!ActivateChildForm(fileName))
                    {
                        // 新規の子ウインドウを作成する
                        ChildForm childForm = CreateNewChildForm(string.Empty);

                        // 指定のファイルを子ウインドウに読み込む
                        if (childForm.LoadFile(fileName) > 0)
                        {
                            // The child is shown only after its file has loaded successfully
                            // (LoadFile above zero), so a file that fails never appears as a
                            // window.
                            childForm.Show(this);
                        }
                        else
                        {
                            // エラーリストにファイル名とエラー内容を追記して
                            // 子ウインドウを破棄する
                            loadErrorFileNameList.Add(fileName + "： " + childForm.LastError);

                            // The unused child is closed and disposed. Its entry in the error list
                            // joins the file name and LastError with a full-width colon.
                            childForm.Close();
                            childForm.Dispose();
                            childForm = null;
                        }
                    }
                }

                // エラーを発生したファイルが存在する場合
                if (loadErrorFileNameList.Count > 0)
                {
                    // One dialog lists every failure. For example, if two of five files fail, it
                    // shows two lines while the other three stay open.
                    using (FormErrorMsgWithListBox form = new FormErrorMsgWithListBox())
                    {
                        form.ErrorMsg = "ファイルを読み込み中に、以下のエラーが発生しました。";
                        form.SetErrorItems(loadErrorFileNameList.ToArray());
                        // When the main form is minimized, the dialog is centered on the screen;
                        // otherwise it is centered on the main form.
                        form.StartPosition = 
                            (WindowState == System.Windows.Forms.FormWindowState.Minimized) ?
                                System.Windows.Forms.FormStartPosition.CenterScreen :
                                System.Windows.Forms.FormStartPosition.CenterParent;

                        form.ShowDialog(this);
                    }
                }
            }
            catch (Exception)
            {
                // An exception anywhere ends the call quietly. Files after the failing point are
                // not opened, and no error list is shown.
                return;
            }
        }

        /// <summary>
        /// 指定したファイルを子ウインドウで開く
        /// 既に開いている場合は、その子ウインドウを選択状態にする
        /// </summary>
        /// <param name="strFileName">ファイル名称</param>
        public void OpenFile(string strFileName)
        {
            // Wraps the single name in an array so it goes through the same activation, loading
            // and error reporting as a multi-file open.
            OpenFile(new string[] { strFileName });
        }

        /// <summary>
        /// 指定したファイルを子ウインドウで開く
        /// 既に開いている場合は、その子ウインドウを選択状態にする
        /// </summary>
        private void OpenFile()
        {
            // Cancelling the dialog raises UserException(-2), which the general catch swallows, so
            // cancelling simply does nothing. FileNames is passed so that every file chosen in the
            // dialog is opened.
            try
            {
                // ダイアログボックスに指定した設定でファイル名を取得し、"開く"(オープン）ダイアログボックスを表示する
                if (m_OpenTextFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    // 処理メソッドを抜ける
                    throw new UserException(-2);
                }

                // 指定したファイルを子ウインドウで開く
                OpenFile(m_OpenTextFileDialog.FileNames);
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// メインメニューストリップ、
        /// ファイルメニューの開くメニュー項目が実行されたときのイベント
        /// ハンドラ
        /// </summary>
        private void OpenMenuItemInMainMenuStrip_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        /// <summary>
        /// 指定した MDI 子ウインドウに保存されている内容をファイルに上書き
        /// 保存する
        /// 事前にファイルが設定されている子ウインドウの場合は、ファイルに
        /// 上書き保存し、そうでなければ名前を付けて保存のダイアログボックス
        /// を表示する
        /// </summary>
        /// <param name="childForm">MDI子ウインドウ</param>
        /// <returns>処理結果（1: 正常、0: 中止、負数: エラー）</returns>
        private int Save(ChildForm childForm)
        {
            // Starts as success, and only the catch blocks lower it. The codes are 1 for saved, 0
            // for cancelled or no child, and -1 for an error whose message has already been shown.
            int result = 1;

            try
            {
                // 指定の MDI 子ウインドウが存在しない場合
                if (childForm == null)
                {
                    // 処理メソッドを抜ける
                    throw new UserException(0);
                }

                // 指定の MDI 子ウインドウの内容をファイルに上書き保存できな場合
                if (!childForm.CanOverwriteSave)
                {
                    //
                    // ファイル名、文字列コード、エンディアンなどの設定
                    //

                    // 保存先のファイル名、文字列コードを取得し、"名前を付けて保存"ダイアルボックスを表示する
                    if (m_SaveTextFileDialog.ShowDialog(this, childForm) != DialogResult.OK)
                    {
                        // 処理メソッドを抜ける
                        throw new UserException(0);
                    }

                    //
                    // 指定の MDI 子ウインドウの内容をファイルに保存する
                    //
                    if (childForm.SaveFile(m_SaveTextFileDialog.FileName, m_SaveTextFileDialog.Encoding) < 0)
                    {
                        // A negative SaveFile result becomes code -1 carrying LastError, which the
                        // catch shows and returns.
                        throw new UserException(-1, childForm.LastError);
                    }
                }
                // 指定の MDI 子ウインドウの内容をファイルに上書き保存できる場合
                else
                {
                    // データストリーム形式が既定値でない場合
                    if (childForm.RichTextBoxStreamType != RichTextBoxStreamType.RichText)
                    {
                        // 指定の MDI 子ウインドウの内容をファイルに保存する
                        if (childForm.SaveFile() < 0)
                        {
                            // The no-argument SaveFile writes to the file the child already holds.
                            // It is called only when the child's stream type is something other
                            // than RichText.
                            throw new UserException(-1, childForm.LastError);
                        }
                    }
                }
            }
            catch (UserException ex)
            {
                // ユーザー例外のコードが負数の場合はエラーメッセージを表示する
                if (ex.Code < 0)
                {
                    ErrMsg(ex.Message);
                }

                // The code itself is returned, so a cancelled dialog or a null child gives 0
                // without any message.
                result = ex.Code;
            }
            catch (Exception ex)
            {
                ErrMsg("保存処理を実行中にエラーが発生しました。" +
                        Environment.NewLine + ex.Message);

                // Unexpected exceptions are shown with their message and mapped to -1.
                result = -1;
            }
            finally
            {
                // ファイル保存のメニュー項目を更新する
                UpdateStandardToolStrip();
                // ステータスバーを更新する                
                UpdateStatusStrip();
            }

            // Before the code is returned, finally refreshes the standard tool strip and the
            // status strip on every path, including cancel.
            return result;
        }

        /// <summary>
        /// 選択状態の子ウインドウに保存されている内容をファイルに上書き
        /// 保存する
        /// 事前にファイルが設定されている子ウインドウの場合は、ファイルに
        /// 上書き保存し、そうでなければ名前を付けて保存のダイアログボックス
        /// を表示する
        /// </summary>
        /// <returns>処理結果（1: 正常、0: 中止、負数: エラー）</returns>
        private int Save()
        {
            // Returns 0 when there is no active child, through the null check in Save(ChildForm).
            return Save(ActiveMdiChild);
        }

        
        /// <summary>
        /// メインメニューストリップ、
        /// ファイルメニューの上書き保存メニュー項目が実行されたときのイベント
        /// ハンドラ
        /// </summary>
        private void SaveMenuItemInMainMenuStrip_Click(object sender, EventArgs eventArgs)
        {
            // The result code is not used here, because Save has already shown any error.
            Save();
        }

        /// <summary>
        /// メインメニューストリップ、
        /// ファイルメニューの名前を付けて保存メニュー項目が実行されたときのイベント
        /// ハンドラ
        /// </summary>
        private void SaveAsMenuItemInMainMenuStrip_Click(object sender, EventArgs eventArgs)
        {
            // Always asks for a name, even for a child that could be overwritten, and writes with
            // the encoding chosen in the dialog. No child or a cancelled dialog raises code 0,
            // which stays silent. A failed write raises -1, which shows LastError.
            try
            {
                // 現在選択状態のMDI子ウインドウを取得する
                ChildForm childForm =
                    ActiveMdiChild;

                // 子ウインドウのコレクションで選択状態のものがない
                if (childForm == null)
                {
                    // 処理メソッドを抜ける
                    throw new UserException(0);
                }

                //
                // ファイル名、文字列コード、エンディアンなどの設定
                //

                // 保存先のファイル名、文字列コードを取得し、"名前を付けて保存"ダイアルボックスを表示する
                if (m_SaveTextFileDialog.ShowDialog(this, childForm) != DialogResult.OK)
                {
                    // 処理メソッドを抜ける
                    throw new UserException(0);
                }

                //
                // 指定の MDI 子ウインドウの内容をファイルに保存する
                //
                if (childForm.SaveFile(m_SaveTextFileDialog.FileName, m_SaveTextFileDialog.Encoding) < 0)
                {
                    throw new UserException(-1, childForm.LastError);
                }
            }
            catch (UserException ex)
            {
                // ユーザー例外のコードが負数の場合はエラーメッセージを表示する
                if (ex.Code < 0)
                {
                    ErrMsg(ex.Message);
                }
            }
            catch (Exception ex)
            {
                ErrMsg("保存処理を実行中にエラーが発生しました。" +
                        Environment.NewLine + ex.Message);
            }
            finally
            {
                // ファイル保存のメニュー項目を更新する
                UpdateStandardToolStrip();
                // ステータスバーを更新する
                UpdateStatusStrip();
            }
        }

        /// <summary>
        /// すべての MDI 子ウィンドウに保存されている内容をファイルに上書き
        /// 保存する
        /// 事前にファイルが設定されている MDI 子ウインドウの場合は、ファイルに上書き保存し、
        /// そうでなければ名前を付けて保存のダイアログボックスを表示する
        /// </summary>
        /// <returns>処理結果（1: 正常、0: 中止、負数: エラー）</returns>
        private int SaveAll()
        {
            // Saves each modified ChildForm in MdiChildren order and stops at the first save that
            // does not return 1.
            int result = 1;

            try
            {
                // すべての MDI 子ウィンドウを対象にしてループを繰り返す
                for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                    // 現在選択中の MDI 子ウィンドウの内容が更新されたら
                    ChildForm childForm = this.MdiChildren[i] as ChildForm;
                    // Forms that are not ChildForm, and children with no changes, are skipped
                    // without any prompt.
                    if (childForm != null && childForm.Modified)
                    {
                        // 現在選択中のMDI子ウィンドウに保存されている内容をファイルに上書き
                        // 保存する
                        int rtn = Save(childForm);
                        
                        // すべてを上書き保存できなかった
                        if (rtn <= 0)
                        {
                            // 処理メソッドを抜ける
                            throw new UserException(rtn);
                        }
                    }
                }
            }
            catch (UserException ex)
            {
                // The failing save's code is returned. For example, with three modified children
                // where the dialog for the second is cancelled, the first is saved, the third is
                // left alone and the result is 0. An error gives -1 after Save has already shown
                // its message.
                result = ex.Code;
            }

            // Returns 1 when every modified child was saved, and also when no child was modified.
            return result;
        }

        /// <summary>
        /// メインメニューストリップ、
        /// ファイルメニューのすべて上書き保存メニュー項目が実行されたときのイベント
        /// ハンドラ
        /// </summary>
        private void MenuItemSaveAllInMainMenuStrip_Click(object sender, EventArgs e)
        {
            // The result is discarded, because each failure was already reported by Save.
            SaveAll();
        }

        #endregion Handler of FileMenu EventHandler
    }
}
