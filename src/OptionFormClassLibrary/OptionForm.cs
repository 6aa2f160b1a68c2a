/*
 * Presents the application's options and keeps each value only in its own control, so every public
 * property reads a control (a button's back colour, a combo box item's Tag, a numeric box's
 * Value). LoadOption and SaveOption move those control values to and from an XML file through
 * ReadOption and WriteOption. When the dialog becomes visible, VisibleChanged writes the current
 * values into a string with WriteOption. When it closes with anything but OK, FormClosed feeds
 * that string back through ReadOption. A request to clear the file history is only a flag until
 * the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ChordClassLibrary;
using ComboBoxGmProgramClassLibrary;
using FileHistoryClassLibrary;
using ItemObjectClassLibrary;
using KeyBoardImageClassLibrary;
using ListPictureBoxClassLibrary;
using MidiOutClassLibrary;
using WinmmApiClassLibrary;

namespace OptionFormClassLibrary
{
    /// <summary>
    /// オプションダイアログ（ツール ＞ オプション）です。
    /// 各オプションの値は、ダイアログのコントロールが保持します。OK で閉じると編集が残り、
    /// それ以外で閉じると、表示したときの値に戻ります。LoadOption / SaveOption で XML ファイルに保存します。
    /// </summary>
    public class OptionForm : Form
    {
        #region フィールドの定義
        /// <summary>
        /// Supplied through the FileHistory property. When it is null at showing time, the clear
        /// button is disabled, so the clear flag cannot be set.
        /// </summary>
        private FileHistory m_FileHistory;          //!< クリアできるファイル履歴
        /// <summary>
        /// Reset to false each time the dialog is shown and set by the clear button. FormClosed
        /// reads it only when the result is OK, so a cancelled request is simply dropped.
        /// </summary>
        private bool m_fClearFileHistory;           //!< OK でファイル履歴をクリアするか
        /// <summary>
        /// Used for the font dialog's MinSize, and in ReadOption as the lower clamp for a loaded
        /// size, but only when m_nMaxFontSize is positive.
        /// </summary>
        private int m_nMinFontSize;                 //!< フォントサイズの最小値
        /// <summary>
        /// Upper bound for the font dialog and for loaded sizes. For example, with min 8 and max
        /// 72, a stored size of 100 loads as 72 and a size of 4 loads as 8.
        /// </summary>
        private int m_nMaxFontSize;                 //!< フォントサイズの最大値（0 ならば制限しない）
        /// <summary>
        /// Indexed by the same number as the picture list's items, because item i is built from
        /// image i in the same loop.
        /// </summary>
        private KeyBoardImage[] m_KeyBoardImages;   //!< 種類ごとの鍵盤イメージ
        /// <summary>
        /// Null until the first time the dialog is shown. FormClosed restores from it only when it
        /// is not null.
        /// </summary>
        private string m_strOptionAtShown;          //!< 表示したときのオプション（キャンセルで戻す）
        #endregion

        #region 構築
        /// <summary>
        /// OptionForm
        /// </summary>
        public OptionForm()
        {
            // Must run first, because every following step fills or reads controls that it
            // creates.
            InitializeComponent();

            m_FileHistory = null;
            m_fClearFileHistory = false;
            m_nMinFontSize = 0;
            m_nMaxFontSize = 0;
            m_strOptionAtShown = null;

            // The picture list and the combo boxes get their items and a selection here. After
            // that, the properties that cast SelectedItem have something to read before any option
            // file is loaded.
            InitializeKeyBoardImage();
            InitializeComboBoxes();
            // Sets the default font, which InitialFont reads back from the sample label. A later
            // LoadOption may replace it.
            SetInitialFont(new Font("ＭＳ ゴシック", 12F));
        }

        /// <summary>
        /// 鍵盤イメージの種類ごとに、C コードの絵を並べる。
        /// </summary>
        private void InitializeKeyBoardImage()
        {
            // One slot per kind, so the array and the list both hold KeyBoardImage.KindCount
            // entries.
            m_KeyBoardImages = new KeyBoardImage[KeyBoardImage.KindCount];
            for (int i = 0; i < m_KeyBoardImages.Length; i++)
            {
                m_KeyBoardImages[i] = KeyBoardImage.CreateKeyBoardImage(i);
                // Each list item shows that kind's drawing of the chord C and carries its kind
                // number i.
                m_ListPictureBoxKeyBoardImage.Items.Add(new ListPictureBoxItem(m_KeyBoardImages[i].Create(new Chord("C")), i));
            }
            // Starts on the first kind, so SelectedKeyBoardImage has an index before any file is
            // read.
            m_ListPictureBoxKeyBoardImage.SelectedIndexEx = 0;
        }

        /// <summary>
        /// コンボボックスの項目を設定し、既定値を選ぶ。
        /// </summary>
        private void InitializeComboBoxes()
        {
            // Items are found later by their Tag through SelectItem, so their display order does
            // not affect loading.
            m_ComboBoxAccidentalMark.Items.AddRange(new ItemObject[]{
                new ItemObject("♯を使用する", AccidentalMark.Sharp),
                new ItemObject("♭を使用する", AccidentalMark.Flat)
            });
            // Index 0 makes Sharp the default.
            m_ComboBoxAccidentalMark.SelectedIndex = 0;

            // フラットの各表記を、A を半音上げたコード名で示す（Bb、B♭）。
            foreach (NotationOfFlat notationOfFlat in Enum.GetValues(typeof(NotationOfFlat)))
            {
                Chord chord = new Chord("A");
                chord.Transpose(1, AccidentalMark.Flat, notationOfFlat);
                m_ComboBoxNotationOfFlat.Items.Add(new ItemObject(chord.ChordString, notationOfFlat));
            }
            // The first enum value is the default notation.
            m_ComboBoxNotationOfFlat.SelectedIndex = 0;

            // All four line-style combo boxes get the same five items. Their Tags are DashStyle
            // values, which is what ReadLine matches when it loads a style.
            ComboBox[] aComboBoxDashStyle = new ComboBox[] {
                m_ComboBoxDashStyleOfLeftMargin, m_ComboBoxDashStyleOfRightMargin, m_ComboBoxDashStyleOfCenterLine, m_ComboBoxDashStyleOfPaperWidth
            };
            foreach (ComboBox comboBox in aComboBoxDashStyle)
            {
                comboBox.Items.AddRange(new ItemObject[]{
                    new ItemObject("実線", DashStyle.Solid),
                    new ItemObject("破線", DashStyle.Dash),
                    new ItemObject("点線", DashStyle.Dot),
                    new ItemObject("一点鎖線", DashStyle.DashDot),
                    new ItemObject("二点鎖線", DashStyle.DashDotDot)
                });
            }
            // 既定値は ChordRichTextBox の縦線の既定値と同じ。
            SelectItem(m_ComboBoxDashStyleOfLeftMargin, DashStyle.Dot);
            SelectItem(m_ComboBoxDashStyleOfRightMargin, DashStyle.Dot);
            SelectItem(m_ComboBoxDashStyleOfCenterLine, DashStyle.Dot);
            SelectItem(m_ComboBoxDashStyleOfPaperWidth, DashStyle.Solid);

            // MIDI 出力デバイスを、デバイス ID の順に並べる。
            uint nNumDevs = WinmmApi.midiOutGetNumDevs();
            // Queries device IDs 0 to count−1. A device whose capability query fails is skipped,
            // so a combo index need not equal the device ID, and the ID is kept in the item's Tag.
            for (int nDeviceId = 0; nDeviceId < nNumDevs; nDeviceId++)
            {
                WinmmApi.MIDIOUTCAPS midiOutCaps;
                if (WinmmApi.midiOutGetDevCaps(nDeviceId, out midiOutCaps, (uint)Marshal.SizeOf(typeof(WinmmApi.MIDIOUTCAPS))) == WinmmApi.MMSYSERR_NOERROR)
                {
                    // Shows the device name and stores the numeric device ID as the Tag.
                    m_ComboBoxMidiOutDevice.Items.Add(new ItemObject(midiOutCaps.szPname, nDeviceId));
                }
            }
            // With no devices nothing is selected, and MidiOutDeviceId then reports 0.
            if (m_ComboBoxMidiOutDevice.Items.Count > 0)
            {
                m_ComboBoxMidiOutDevice.SelectedIndex = 0;
            }

            // Both sound combo boxes start on their first item. ReadOption later sets them by
            // index, not by Tag.
            m_ComboBoxGmProgramAtSettingsOfMidiOut.SelectedIndex = 0;
            m_ComboBoxGmProgramAtGetChordSheet.SelectedIndex = 0;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 選ばれている種類の鍵盤イメージ
        /// </summary>
        public KeyBoardImage SelectedKeyBoardImage
        {
            get
            {
                // Uses the list's selected index directly as the array index, which matches
                // because both were filled in the same order.
                return m_KeyBoardImages[m_ListPictureBoxKeyBoardImage.SelectedIndex];
            }
        }

        /// <summary>
        /// 移調先で用いる変化記号
        /// </summary>
        public AccidentalMark AccidentalMark
        {
            get
            {
                // The cast assumes an item is selected, which InitializeComboBoxes guarantees for
                // this combo box.
                return (AccidentalMark)((ItemObject)m_ComboBoxAccidentalMark.SelectedItem).Tag;
            }
            set
            {
                // Selects by Tag. When no item carries the value, the previous selection stays.
                SelectItem(m_ComboBoxAccidentalMark, value);
            }
        }

        /// <summary>
        /// フラットの表記法
        /// </summary>
        public NotationOfFlat NotationOfFlat
        {
            get
            {
                return (NotationOfFlat)((ItemObject)m_ComboBoxNotationOfFlat.SelectedItem).Tag;
            }
        }

        /// <summary>
        /// 新しい文書のフォント
        /// </summary>
        public Font InitialFont
        {
            get
            {
                // The sample label's font is the only place the initial font is stored.
                return m_LabelInitialFontSample.Font;
            }
        }

        /// <summary>
        /// 新しい文書の文字色
        /// </summary>
        public Color InitialFontColor
        {
            get
            {
                // The colour lives in the button's BackColor, which ButtonColor_Click edits and
                // ReadOption overwrites.
                return m_ButtonInitialFontColor.BackColor;
            }
        }

        /// <summary>
        /// キーワードの色
        /// </summary>
        public Color KeyWordColor
        {
            get
            {
                return m_ButtonKeyWordColor.BackColor;
            }
        }

        /// <summary>
        /// 文書の背景色
        /// </summary>
        public Color BackColorOfChildForm
        {
            get
            {
                return m_ButtonBackColorOfChildForm.BackColor;
            }
        }

        /// <summary>
        /// 左マージン線の色
        /// </summary>
        public Color LineColorOfLeftMargin
        {
            get
            {
                return m_ButtonLineColorOfLeftMargin.BackColor;
            }
        }

        /// <summary>
        /// 右マージン線の色
        /// </summary>
        public Color LineColorOfRightMargin
        {
            get
            {
                return m_ButtonLineColorOfRightMargin.BackColor;
            }
        }

        /// <summary>
        /// 中央線の色
        /// </summary>
        public Color CenterLineColor
        {
            get
            {
                return m_ButtonCenterLineColor.BackColor;
            }
        }

        /// <summary>
        /// 用紙幅線の色
        /// </summary>
        public Color LineColorOfPaperWidth
        {
            get
            {
                return m_ButtonLineColorOfPaperWidth.BackColor;
            }
        }

        /// <summary>
        /// 左マージン線の線種
        /// </summary>
        public DashStyle DashStyleOfLeftMargin
        {
            get
            {
                return (DashStyle)((ItemObject)m_ComboBoxDashStyleOfLeftMargin.SelectedItem).Tag;
            }
        }

        /// <summary>
        /// 右マージン線の線種
        /// </summary>
        public DashStyle DashStyleOfRightMargin
        {
            get
            {
                return (DashStyle)((ItemObject)m_ComboBoxDashStyleOfRightMargin.SelectedItem).Tag;
            }
        }

        /// <summary>
        /// 中央線の線種
        /// </summary>
        public DashStyle DashStyleOfCenterLine
        {
            get
            {
                return (DashStyle)((ItemObject)m_ComboBoxDashStyleOfCenterLine.SelectedItem).Tag;
            }
        }

        /// <summary>
        /// 用紙幅線の線種
        /// </summary>
        public DashStyle DashStyleOfPaperWidth
        {
            get
            {
                return (DashStyle)((ItemObject)m_ComboBoxDashStyleOfPaperWidth.SelectedItem).Tag;
            }
        }

        /// <summary>
        /// 最近使ったファイルの数
        /// </summary>
        public int NumOfFileHistory
        {
            get
            {
                // The designer limits this box to 0–16, with a default of 9.
                return (int)m_NumericUpDownNumOfFileHistory.Value;
            }
        }

        /// <summary>
        /// クリアできるファイル履歴
        /// </summary>
        public FileHistory FileHistory
        {
            // Must be set before the dialog is shown, because VisibleChanged decides at that
            // moment whether the clear button is enabled.
            set
            {
                m_FileHistory = value;
            }
        }

        /// <summary>
        /// フォントサイズの最小値
        /// </summary>
        public int MinFontSize
        {
            // Must be set before LoadOption for the clamp to apply when a file is read.
            set
            {
                m_nMinFontSize = value;
            }
        }

        /// <summary>
        /// フォントサイズの最大値
        /// </summary>
        public int MaxFontSize
        {
            // Zero leaves loaded sizes unclamped in ReadOption.
            set
            {
                m_nMaxFontSize = value;
            }
        }

        /// <summary>
        /// MIDI 出力デバイスの ID（デバイスがないときは 0）
        /// </summary>
        public int MidiOutDeviceId
        {
            get
            {
                ItemObject item = m_ComboBoxMidiOutDevice.SelectedItem as ItemObject;
                // Falls back to 0 when nothing is selected, that is, when no device was listed.
                return (item == null) ? 0 : (int)item.Tag;
            }
        }

        /// <summary>
        /// 和音の再生に使う音色
        /// </summary>
        public GmProgram GmProgramAtSettingsOfMidiOut
        {
            get
            {
                return m_ComboBoxGmProgramAtSettingsOfMidiOut.SelectedGmProgram;
            }
        }

        /// <summary>
        /// 和音を鳴らす時間（ミリ秒）
        /// </summary>
        public int PlayTime
        {
            get
            {
                // Limited by the designer to 100–10000, in steps of 100, with a default of 1000.
                return (int)m_NumericUpDownPlayTime.Value;
            }
        }

        /// <summary>
        /// アルペジオの一音ごとの時間（ミリ秒）
        /// </summary>
        public int PlayTimeOfEachSoundInArpeggio
        {
            get
            {
                // Limited to 10–2000, in steps of 10, with a default of 100.
                return (int)m_NumericUpDownPlayTimeOfEachSoundInArpeggio.Value;
            }
        }

        /// <summary>
        /// ベロシティ
        /// </summary>
        public int Velocity
        {
            get
            {
                // Limited to 1–127, with a default of 100.
                return (int)m_NumericUpDownVelocity.Value;
            }
        }

        /// <summary>
        /// 再生範囲（和音のルート音を置くオクターブの最低音のノート番号）
        /// </summary>
        public int Range
        {
            get
            {
                // Limited to 12–96, with a default of 48.
                return (int)m_NumericUpDownRange.Value;
            }
        }

        /// <summary>
        /// SMF 作成後に MIDI プレーヤーを起動するか
        /// </summary>
        public bool StartMidiPlayerAfterCreateSmf
        {
            get
            {
                return m_CheckBoxStartMidiPlayerAfterCreateSmf.Checked;
            }
        }

        /// <summary>
        /// コード譜の取得時に、テンポコマンドを挿入するか
        /// </summary>
        public bool InsertTempoCommand
        {
            get
            {
                return m_CheckBoxInsertTempoCommand.Checked;
            }
        }

        /// <summary>
        /// 挿入するテンポ
        /// </summary>
        public int InsertTempo
        {
            get
            {
                // Limited to 1–1024, with a default of 120.
                return (int)m_NumericUpDownInsertTempo.Value;
            }
        }

        /// <summary>
        /// コード譜の取得時に、音色コマンドを挿入するか
        /// </summary>
        public bool InsertToneCommand
        {
            get
            {
                return m_CheckBoxInsertToneCommand.Checked;
            }
        }

        /// <summary>
        /// コード譜の取得時に挿入する音色
        /// </summary>
        public GmProgram GmProgramAtGetChordSheet
        {
            get
            {
                return m_ComboBoxGmProgramAtGetChordSheet.SelectedGmProgram;
            }
        }
        #endregion

        #region オプションファイル
        /// <summary>
        /// オプションをファイルから読み込みます。ファイルがないときは既定値のままです。
        /// </summary>
        /// <returns>1 ならば成功、0 未満ならば失敗（失敗する前に読んだ値は残ります）</returns>
        public int LoadOption(string strOptionFileName)
        {
            // Any exception thrown inside ReadOption is turned into -1 there, and the reader is
            // closed in finally on every path.
            XmlTextReader xmlTextReader = null;

            try
            {
                xmlTextReader = new XmlTextReader(strOptionFileName);
                // The result is ReadOption's 1 or -1. Values read before a failure stay in the
                // controls.
                return ReadOption(xmlTextReader);
            }
            finally
            {
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                    xmlTextReader = null;
                }
            }
        }

        /// <summary>
        /// オプションをファイルに保存します。
        /// </summary>
        /// <returns>1 ならば成功、0 未満ならば失敗</returns>
        public int SaveOption(string strOptionFileName)
        {
            // Stays 1 unless creating the writer or writing any element throws.
            int nReturnValue = 1;
            XmlTextWriter xmlTextWriter = null;

            try
            {
                // UTF-16 で書く。
                xmlTextWriter = new XmlTextWriter(strOptionFileName, Encoding.Unicode);
                WriteOption(xmlTextWriter);
            }
            catch (Exception)
            {
                // Every exception is swallowed and reported only as -1.
                nReturnValue = -1;
            }
            finally
            {
                if (xmlTextWriter != null)
                {
                    // Closing flushes the writer and releases the file, on success and on failure.
                    xmlTextWriter.Close();
                    xmlTextWriter = null;
                }
            }

            return nReturnValue;
        }

        /// <summary>
        /// オプションを読む。要素名は、どの深さにあっても、そのプロパティの値として読む。
        /// </summary>
        /// <returns>1 ならば成功、-1 ならば失敗</returns>
        private int ReadOption(XmlTextReader xmlTextReader)
        {
            // Becomes -1 at the first exception. Reading stops there, and the elements after it
            // are not applied.
            int nReturnValue = 1;

            try
            {
                // DTD と外部実体は読まない。
                xmlTextReader.XmlResolver = null;
                // Reads forward through every node. Elements are matched by local name at any
                // depth, so the grouping elements and any unknown names fall through the switch.
                // When a name appears twice, the later element wins.
                while (xmlTextReader.Read())
                {
                    if (xmlTextReader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }

                    // Read for every element. It is null when the element has no Value attribute,
                    // and then int.Parse or bool.Parse throws, which ends reading with -1.
                    string strValue = xmlTextReader.GetAttribute("Value");
                    switch (xmlTextReader.LocalName)
                    {
                        case "InitialFont":
                            // Parsed with the invariant culture to match WriteOption's invariant
                            // output, so a size such as 10.5 reads back in any locale.
                            float fontSize = float.Parse(xmlTextReader.GetAttribute("Size"), CultureInfo.InvariantCulture);
                            if (m_nMaxFontSize > 0)
                            {
                                fontSize = Math.Min(Math.Max(fontSize, m_nMinFontSize), m_nMaxFontSize);
                            }
                            // The size is in points, which matches the SizeInPoints value that
                            // WriteOption stores. The style text, such as "Bold, Italic", is
                            // parsed back with Enum.Parse.
                            SetInitialFont(new Font(xmlTextReader.GetAttribute("Name"), fontSize,
                                (FontStyle)Enum.Parse(typeof(FontStyle), xmlTextReader.GetAttribute("Style"))));
                            break;
                        case "InitialFontColor":
                            // Colours are stored as ToArgb integers. For example, white is stored
                            // as -1, and FromArgb(-1) gives alpha 255 with full red, green and
                            // blue.
                            m_ButtonInitialFontColor.BackColor = Color.FromArgb(int.Parse(strValue));
                            break;
                        case "KeyWordColor":
                            m_ButtonKeyWordColor.BackColor = Color.FromArgb(int.Parse(strValue));
                            break;
                        case "BackColorOfChildForm":
                            m_ButtonBackColorOfChildForm.BackColor = Color.FromArgb(int.Parse(strValue));
                            break;
                        case "NumOfFileHistory":
                            // A number outside the box's Minimum–Maximum makes the Value setter
                            // throw, for example 20 here where the maximum is 16, which ends
                            // reading with -1.
                            m_NumericUpDownNumOfFileHistory.Value = int.Parse(strValue);
                            break;
                        case "LineOfLeftMargin":
                            ReadLine(xmlTextReader, m_ButtonLineColorOfLeftMargin, m_ComboBoxDashStyleOfLeftMargin);
                            break;
                        case "LineOfRightMargin":
                            ReadLine(xmlTextReader, m_ButtonLineColorOfRightMargin, m_ComboBoxDashStyleOfRightMargin);
                            break;
                        case "CenterLine":
                            ReadLine(xmlTextReader, m_ButtonCenterLineColor, m_ComboBoxDashStyleOfCenterLine);
                            break;
                        case "LineOfPaperWidth":
                            ReadLine(xmlTextReader, m_ButtonLineColorOfPaperWidth, m_ComboBoxDashStyleOfPaperWidth);
                            break;
                        case "AccidentalMark":
                            // Goes through the property setter, so an unknown value leaves the
                            // selection unchanged instead of failing.
                            AccidentalMark = (AccidentalMark)Enum.Parse(typeof(AccidentalMark), strValue);
                            break;
                        case "NotationOfFlat":
                            // The boxed NotationOfFlat from Enum.Parse equals a Tag of the same
                            // enum type, so SelectItem can find it.
                            SelectItem(m_ComboBoxNotationOfFlat, Enum.Parse(typeof(NotationOfFlat), strValue));
                            break;
                        case "KeyBoardImage":
                            // The kind is stored as a list index, exactly as WriteOption writes
                            // it.
                            m_ListPictureBoxKeyBoardImage.SelectedIndexEx = int.Parse(xmlTextReader.GetAttribute("Kind"));
                            break;
                        case "MidiOutDeviceId":
                            // そのデバイスがなければ、選択は変えない。
                            SelectItem(m_ComboBoxMidiOutDevice, int.Parse(strValue));
                            break;
                        case "GmProgramAtSettingsOfMidiOut":
                            // 項目は GmProgram の順に並んでいる。
                            m_ComboBoxGmProgramAtSettingsOfMidiOut.SelectedIndex = int.Parse(strValue);
                            break;
                        case "PlayTime":
                            m_NumericUpDownPlayTime.Value = int.Parse(strValue);
                            break;
                        case "PlayTimeOfEachSoundInArpeggio":
                            m_NumericUpDownPlayTimeOfEachSoundInArpeggio.Value = int.Parse(strValue);
                            break;
                        case "Velocity":
                            m_NumericUpDownVelocity.Value = int.Parse(strValue);
                            break;
                        case "Range":
                            m_NumericUpDownRange.Value = int.Parse(strValue);
                            break;
                        case "StartMidiPlayerAfterCreateSmf":
                            m_CheckBoxStartMidiPlayerAfterCreateSmf.Checked = bool.Parse(strValue);
                            break;
                        case "InsertTempoCommand":
                            m_CheckBoxInsertTempoCommand.Checked = bool.Parse(strValue);
                            break;
                        case "InsertTempo":
                            m_NumericUpDownInsertTempo.Value = int.Parse(strValue);
                            break;
                        case "InsertToneCommand":
                            m_CheckBoxInsertToneCommand.Checked = bool.Parse(strValue);
                            break;
                        case "GmProgramAtGetChordSheet":
                            m_ComboBoxGmProgramAtGetChordSheet.SelectedIndex = int.Parse(strValue);
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // Every kind of failure, including bad numbers, missing attributes and malformed
                // XML, ends up here.
                nReturnValue = -1;
            }

            return nReturnValue;
        }

        /// <summary>
        /// 線の色と線種を読む。
        /// </summary>
        private static void ReadLine(XmlTextReader xmlTextReader, Button buttonColor, ComboBox comboBoxDashStyle)
        {
            // A missing Color or DashStyle attribute throws, and ReadOption catches the exception.
            buttonColor.BackColor = Color.FromArgb(int.Parse(xmlTextReader.GetAttribute("Color")));
            // The style name is parsed back into a DashStyle and matched against the combo box's
            // Tags. When nothing matches, the style stays as it was.
            SelectItem(comboBoxDashStyle, Enum.Parse(typeof(DashStyle), xmlTextReader.GetAttribute("DashStyle")));
        }

        /// <summary>
        /// オプションを書く。
        /// </summary>
        private void WriteOption(XmlTextWriter xmlTextWriter)
        {
            // Output is indented with four spaces per level.
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.Indentation = 4;
            // Writes the XML declaration marked standalone.
            xmlTextWriter.WriteStartDocument(true);
            // The root element, like the group elements below it, only gives the file its
            // structure. ReadOption ignores depth.
            xmlTextWriter.WriteStartElement("OptionInfo");

            // 文書
            xmlTextWriter.WriteStartElement("Document");
            xmlTextWriter.WriteStartElement("InitialFont");
            xmlTextWriter.WriteAttributeString("Name", InitialFont.Name);
            // Written in points with the invariant culture, which is the format ReadOption parses.
            xmlTextWriter.WriteAttributeString("Size", InitialFont.SizeInPoints.ToString(CultureInfo.InvariantCulture));
            // The enum name, possibly several flags joined by commas, which Enum.Parse accepts
            // back.
            xmlTextWriter.WriteAttributeString("Style", InitialFont.Style.ToString());
            xmlTextWriter.WriteEndElement();
            WriteValue(xmlTextWriter, "InitialFontColor", InitialFontColor.ToArgb().ToString());
            WriteValue(xmlTextWriter, "KeyWordColor", KeyWordColor.ToArgb().ToString());
            WriteValue(xmlTextWriter, "BackColorOfChildForm", BackColorOfChildForm.ToArgb().ToString());
            WriteValue(xmlTextWriter, "NumOfFileHistory", NumOfFileHistory.ToString());
            xmlTextWriter.WriteEndElement();

            // 縦線
            xmlTextWriter.WriteStartElement("LayoutLines");
            WriteLine(xmlTextWriter, "LineOfLeftMargin", LineColorOfLeftMargin, DashStyleOfLeftMargin);
            WriteLine(xmlTextWriter, "LineOfRightMargin", LineColorOfRightMargin, DashStyleOfRightMargin);
            WriteLine(xmlTextWriter, "CenterLine", CenterLineColor, DashStyleOfCenterLine);
            WriteLine(xmlTextWriter, "LineOfPaperWidth", LineColorOfPaperWidth, DashStyleOfPaperWidth);
            xmlTextWriter.WriteEndElement();

            // コード
            xmlTextWriter.WriteStartElement("Chord");
            WriteValue(xmlTextWriter, "AccidentalMark", AccidentalMark.ToString());
            WriteValue(xmlTextWriter, "NotationOfFlat", NotationOfFlat.ToString());
            xmlTextWriter.WriteStartElement("KeyBoardImage");
            // The selected index of the picture list, read back through SelectedIndexEx.
            xmlTextWriter.WriteAttributeString("Kind", m_ListPictureBoxKeyBoardImage.SelectedIndex.ToString());
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndElement();

            // MIDI 出力
            xmlTextWriter.WriteStartElement("MidiOut");
            WriteValue(xmlTextWriter, "MidiOutDeviceId", MidiOutDeviceId.ToString());
            // The GM program is written as its integer value, which ReadOption uses as the combo
            // box index.
            WriteValue(xmlTextWriter, "GmProgramAtSettingsOfMidiOut", ((int)GmProgramAtSettingsOfMidiOut).ToString());
            WriteValue(xmlTextWriter, "PlayTime", PlayTime.ToString());
            WriteValue(xmlTextWriter, "PlayTimeOfEachSoundInArpeggio", PlayTimeOfEachSoundInArpeggio.ToString());
            WriteValue(xmlTextWriter, "Velocity", Velocity.ToString());
            WriteValue(xmlTextWriter, "Range", Range.ToString());
            WriteValue(xmlTextWriter, "StartMidiPlayerAfterCreateSmf", StartMidiPlayerAfterCreateSmf.ToString());
            xmlTextWriter.WriteEndElement();

            // コード譜の取得
            xmlTextWriter.WriteStartElement("ChordSheet");
            WriteValue(xmlTextWriter, "InsertTempoCommand", InsertTempoCommand.ToString());
            WriteValue(xmlTextWriter, "InsertTempo", InsertTempo.ToString());
            WriteValue(xmlTextWriter, "InsertToneCommand", InsertToneCommand.ToString());
            WriteValue(xmlTextWriter, "GmProgramAtGetChordSheet", ((int)GmProgramAtGetChordSheet).ToString());
            xmlTextWriter.WriteEndElement();

            xmlTextWriter.WriteEndElement();
            // Closes anything still open and ends the document.
            xmlTextWriter.WriteEndDocument();
        }

        /// <summary>
        /// Value 属性だけの要素を書く。
        /// </summary>
        private static void WriteValue(XmlTextWriter xmlTextWriter, string strName, string strValue)
        {
            // Produces an element of the form <Name Value="..."/>, which is the shape ReadOption
            // expects for single-valued options.
            xmlTextWriter.WriteStartElement(strName);
            xmlTextWriter.WriteAttributeString("Value", strValue);
            xmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// 線の色と線種の要素を書く。
        /// </summary>
        private static void WriteLine(XmlTextWriter xmlTextWriter, string strName, Color color, DashStyle dashStyle)
        {
            xmlTextWriter.WriteStartElement(strName);
            // The colour as a signed ARGB integer and the dash style as its enum name, the two
            // attributes that ReadLine parses.
            xmlTextWriter.WriteAttributeString("Color", color.ToArgb().ToString());
            xmlTextWriter.WriteAttributeString("DashStyle", dashStyle.ToString());
            xmlTextWriter.WriteEndElement();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 新しい文書のフォントを設定し、その名前とサイズを、そのフォントで表示する。
        /// </summary>
        private void SetInitialFont(Font font)
        {
            m_LabelInitialFontSample.Font = font;
            // This text is for display only and uses the current culture, for example "ＭＳ ゴシック, 12
            // pt".
            m_LabelInitialFontSample.Text = font.Name + ", " + font.SizeInPoints.ToString() + " pt";
        }

        /// <summary>
        /// Tag が tag に等しい項目を選ぶ。なければ、選択を変えない。
        /// </summary>
        private static void SelectItem(ComboBox comboBox, object tag)
        {
            // A linear search that selects the first match. A null or unmatched tag leaves
            // SelectedIndex unchanged.
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                // Each item must be an ItemObject. Equals on the boxed values succeeds only when
                // both value and type match, so an int tag never equals an enum Tag.
                if (((ItemObject)comboBox.Items[i]).Tag.Equals(tag))
                {
                    comboBox.SelectedIndex = i;
                    break;
                }
            }
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// 表示されるとき、今のオプションを覚える（キャンセルで戻すため）。
        /// </summary>
        private void OptionForm_VisibleChanged(object sender, EventArgs e)
        {
            // Runs only on becoming visible, not on hiding.
            if (Visible)
            {
                // Takes the snapshot with the same writer code that saves files, so restoring can
                // reuse ReadOption unchanged.
                StringWriter stringWriter = new StringWriter();
                XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
                WriteOption(xmlTextWriter);
                // Closing flushes the XML into the StringWriter before ToString reads it.
                xmlTextWriter.Close();
                m_strOptionAtShown = stringWriter.ToString();

                // The clear request and the button state start fresh on every showing.
                m_fClearFileHistory = false;
                m_ButtonClearFileHistory.Enabled = (m_FileHistory != null);
                // The dialog always opens on the first tab.
                m_TabControl.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 閉じられたとき、OK ならばファイル履歴のクリアを行い、それ以外ならば表示したときのオプションに戻す。
        /// </summary>
        private void OptionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // DialogResult comes from the button that closed the form: OK or Cancel, or Cancel
            // when the window is closed otherwise.
            if (DialogResult == DialogResult.OK)
            {
                if (m_fClearFileHistory)
                {
                    // The flag can only be set through the clear button, which VisibleChanged
                    // enables only when m_FileHistory is not null.
                    m_FileHistory.Clear();
                }
            }
            else if (m_strOptionAtShown != null)
            {
                // Writes the snapshot back into the controls, undoing every edit. The result is
                // ignored, and the loaded font size is clamped again by the same rule as in
                // ReadOption.
                ReadOption(new XmlTextReader(new StringReader(m_strOptionAtShown)));
            }
        }

        /// <summary>
        /// フォントダイアログで、新しい文書のフォントを選ぶ。
        /// </summary>
        private void ButtonInitialFont_Click(object sender, EventArgs e)
        {
            using (FontDialog fontDialog = new FontDialog())
            {
                // The font dialog opens on the current font, and its size limits are taken from
                // the MinFontSize and MaxFontSize values.
                fontDialog.Font = InitialFont;
                fontDialog.ShowColor = false;
                fontDialog.MinSize = m_nMinFontSize;
                fontDialog.MaxSize = m_nMaxFontSize;
                if (fontDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only an OK result replaces the font and refreshes the sample text.
                    SetInitialFont(fontDialog.Font);
                }
            }
        }

        /// <summary>
        /// 色ダイアログで、ボタンの背景色として示す色を選ぶ。
        /// </summary>
        private void ButtonColor_Click(object sender, EventArgs e)
        {
            // Every colour button shares this handler, and sender identifies which button's colour
            // is edited.
            Button button = (Button)sender;
            using (ColorDialog colorDialog = new ColorDialog())
            {
                colorDialog.Color = button.BackColor;
                // Opens the colour dialog with the custom-colour panel already expanded.
                colorDialog.FullOpen = true;
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    button.BackColor = colorDialog.Color;
                }
            }
        }

        /// <summary>
        /// 前の種類の鍵盤イメージを選ぶ。
        /// </summary>
        private void ButtonPreviousKeyBoardImage_Click(object sender, EventArgs e)
        {
            // Asks for the index one below the current one. What happens before the first item is
            // up to SelectedIndexEx.
            m_ListPictureBoxKeyBoardImage.SelectedIndexEx = m_ListPictureBoxKeyBoardImage.SelectedIndex - 1;
        }

        /// <summary>
        /// 次の種類の鍵盤イメージを選ぶ。
        /// </summary>
        private void ButtonNextKeyBoardImage_Click(object sender, EventArgs e)
        {
            // Asks for the index one above the current one. What happens past the last item is up
            // to SelectedIndexEx.
            m_ListPictureBoxKeyBoardImage.SelectedIndexEx = m_ListPictureBoxKeyBoardImage.SelectedIndex + 1;
        }

        /// <summary>
        /// OK で閉じたときに、ファイル履歴をクリアする。
        /// </summary>
        private void ButtonClearFileHistory_Click(object sender, EventArgs e)
        {
            // Only a request. The history is cleared in FormClosed, and only if the dialog closes
            // with OK.
            m_fClearFileHistory = true;
            // Stays disabled until the next showing re-enables it.
            m_ButtonClearFileHistory.Enabled = false;
        }

        /// <summary>
        /// テンポの入力は、テンポコマンドを挿入するときだけ使える。
        /// </summary>
        private void CheckBoxInsertTempoCommand_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when ReadOption sets the check box, so a loaded false disables the tempo
            // box.
            m_NumericUpDownInsertTempo.Enabled = m_CheckBoxInsertTempoCommand.Checked;
        }

        /// <summary>
        /// 音色の選択は、音色コマンドを挿入するときだけ使える。
        /// </summary>
        private void CheckBoxInsertToneCommand_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when ReadOption sets the check box, so a loaded false disables the sound
            // combo box.
            m_ComboBoxGmProgramAtGetChordSheet.Enabled = m_CheckBoxInsertToneCommand.Checked;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl m_TabControl;
        private System.Windows.Forms.TabPage m_TabPageDocument;
        private System.Windows.Forms.TabPage m_TabPageLayoutLines;
        private System.Windows.Forms.TabPage m_TabPageChord;
        private System.Windows.Forms.TabPage m_TabPageMidiOut;
        private System.Windows.Forms.TabPage m_TabPageChordSheet;
        private System.Windows.Forms.Label m_LabelInitialFont;
        /// <summary>
        /// Besides showing the sample text, this label's Font is where InitialFont is stored.
        /// </summary>
        private System.Windows.Forms.Label m_LabelInitialFontSample;
        private System.Windows.Forms.Button m_ButtonInitialFont;
        private System.Windows.Forms.Label m_LabelInitialFontColor;
        private System.Windows.Forms.Button m_ButtonInitialFontColor;
        private System.Windows.Forms.Label m_LabelKeyWordColor;
        private System.Windows.Forms.Button m_ButtonKeyWordColor;
        private System.Windows.Forms.Label m_LabelBackColorOfChildForm;
        private System.Windows.Forms.Button m_ButtonBackColorOfChildForm;
        private System.Windows.Forms.Label m_LabelNumOfFileHistory;
        private System.Windows.Forms.NumericUpDown m_NumericUpDownNumOfFileHistory;
        private System.Windows.Forms.Button m_ButtonClearFileHistory;
        private System.Windows.Forms.Label m_LabelLineColor;
        private System.Windows.Forms.Label m_LabelLineDashStyle;
        private System.Windows.Forms.Label m_LabelLeftMargin;
        private System.Windows.Forms.Button m_ButtonLineColorOfLeftMargin;
        private System.Windows.Forms.ComboBox m_ComboBoxDashStyleOfLeftMargin;
        private System.Windows.Forms.Label m_LabelRightMargin;
        private System.Windows.Forms.Button m_ButtonLineColorOfRightMargin;
        private System.Windows.Forms.ComboBox m_ComboBoxDashStyleOfRightMargin;
        private System.Windows.Forms.Label m_LabelCenterLine;
        private System.Windows.Forms.Button m_ButtonCenterLineColor;
        private System.Windows.Forms.ComboBox m_ComboBoxDashStyleOfCenterLine;
        private System.Windows.Forms.Label m_LabelPaperWidth;
        private System.Windows.Forms.Button m_ButtonLineColorOfPaperWidth;
        private System.Windows.Forms.ComboBox m_ComboBoxDashStyleOfPaperWidth;
        private System.Windows.Forms.Label m_LabelAccidentalMark;
        private System.Windows.Forms.ComboBox m_ComboBoxAccidentalMark;
        private System.Windows.Forms.Label m_LabelNotationOfFlat;
        private System.Windows.Forms.ComboBox m_ComboBoxNotationOfFlat;
        private System.Windows.Forms.Label m_LabelKeyBoardImage;
        private ListPictureBoxClassLibrary.ListPictureBox m_ListPictureBoxKeyBoardImage;
        private System.Windows.Forms.Button m_ButtonPreviousKeyBoardImage;
        private System.Windows.Forms.Button m_ButtonNextKeyBoardImage;
        private System.Windows.Forms.Label m_LabelMidiOutDevice;
        private System.Windows.Forms.ComboBox m_ComboBoxMidiOutDevice;
        private System.Windows.Forms.Label m_LabelGmProgramAtSettingsOfMidiOut;
        private ComboBoxGmProgramClassLibrary.ComboBoxGmProgram m_ComboBoxGmProgramAtSettingsOfMidiOut;
        private System.Windows.Forms.Label m_LabelPlayTime;
        private System.Windows.Forms.NumericUpDown m_NumericUpDownPlayTime;
        private System.Windows.Forms.Label m_LabelPlayTimeOfEachSoundInArpeggio;
        private System.Windows.Forms.NumericUpDown m_NumericUpDownPlayTimeOfEachSoundInArpeggio;
        private System.Windows.Forms.Label m_LabelVelocity;
        private System.Windows.Forms.NumericUpDown m_NumericUpDownVelocity;
        private System.Windows.Forms.Label m_LabelRange;
        private System.Windows.Forms.NumericUpDown m_NumericUpDownRange;
        private System.Windows.Forms.CheckBox m_CheckBoxStartMidiPlayerAfterCreateSmf;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertTempoCommand;
        private System.Windows.Forms.NumericUpDown m_NumericUpDownInsertTempo;
        private System.Windows.Forms.CheckBox m_CheckBoxInsertToneCommand;
        private ComboBoxGmProgramClassLibrary.ComboBoxGmProgram m_ComboBoxGmProgramAtGetChordSheet;
        /// <summary>
        /// Its DialogResult of OK is the value that FormClosed tests to keep the edits.
        /// </summary>
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Button m_CancelButton;

        /// <summary>
        /// Lays out the five tab pages and the OK and Cancel buttons, and links Enter and Esc to
        /// them through AcceptButton and CancelButton. The designer's colours and numeric ranges
        /// are the defaults that remain when no file is loaded. The check boxes are set Checked
        /// before their CheckedChanged handlers are attached, so those handlers first run on a
        /// later change.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_TabControl = new System.Windows.Forms.TabControl();
            this.m_TabPageDocument = new System.Windows.Forms.TabPage();
            this.m_TabPageLayoutLines = new System.Windows.Forms.TabPage();
            this.m_TabPageChord = new System.Windows.Forms.TabPage();
            this.m_TabPageMidiOut = new System.Windows.Forms.TabPage();
            this.m_TabPageChordSheet = new System.Windows.Forms.TabPage();
            this.m_LabelInitialFont = new System.Windows.Forms.Label();
            this.m_LabelInitialFontSample = new System.Windows.Forms.Label();
            this.m_ButtonInitialFont = new System.Windows.Forms.Button();
            this.m_LabelInitialFontColor = new System.Windows.Forms.Label();
            this.m_ButtonInitialFontColor = new System.Windows.Forms.Button();
            this.m_LabelKeyWordColor = new System.Windows.Forms.Label();
            this.m_ButtonKeyWordColor = new System.Windows.Forms.Button();
            this.m_LabelBackColorOfChildForm = new System.Windows.Forms.Label();
            this.m_ButtonBackColorOfChildForm = new System.Windows.Forms.Button();
            this.m_LabelNumOfFileHistory = new System.Windows.Forms.Label();
            this.m_NumericUpDownNumOfFileHistory = new System.Windows.Forms.NumericUpDown();
            this.m_ButtonClearFileHistory = new System.Windows.Forms.Button();
            this.m_LabelLineColor = new System.Windows.Forms.Label();
            this.m_LabelLineDashStyle = new System.Windows.Forms.Label();
            this.m_LabelLeftMargin = new System.Windows.Forms.Label();
            this.m_ButtonLineColorOfLeftMargin = new System.Windows.Forms.Button();
            this.m_ComboBoxDashStyleOfLeftMargin = new System.Windows.Forms.ComboBox();
            this.m_LabelRightMargin = new System.Windows.Forms.Label();
            this.m_ButtonLineColorOfRightMargin = new System.Windows.Forms.Button();
            this.m_ComboBoxDashStyleOfRightMargin = new System.Windows.Forms.ComboBox();
            this.m_LabelCenterLine = new System.Windows.Forms.Label();
            this.m_ButtonCenterLineColor = new System.Windows.Forms.Button();
            this.m_ComboBoxDashStyleOfCenterLine = new System.Windows.Forms.ComboBox();
            this.m_LabelPaperWidth = new System.Windows.Forms.Label();
            this.m_ButtonLineColorOfPaperWidth = new System.Windows.Forms.Button();
            this.m_ComboBoxDashStyleOfPaperWidth = new System.Windows.Forms.ComboBox();
            this.m_LabelAccidentalMark = new System.Windows.Forms.Label();
            this.m_ComboBoxAccidentalMark = new System.Windows.Forms.ComboBox();
            this.m_LabelNotationOfFlat = new System.Windows.Forms.Label();
            this.m_ComboBoxNotationOfFlat = new System.Windows.Forms.ComboBox();
            this.m_LabelKeyBoardImage = new System.Windows.Forms.Label();
            this.m_ListPictureBoxKeyBoardImage = new ListPictureBoxClassLibrary.ListPictureBox();
            this.m_ButtonPreviousKeyBoardImage = new System.Windows.Forms.Button();
            this.m_ButtonNextKeyBoardImage = new System.Windows.Forms.Button();
            this.m_LabelMidiOutDevice = new System.Windows.Forms.Label();
            this.m_ComboBoxMidiOutDevice = new System.Windows.Forms.ComboBox();
            this.m_LabelGmProgramAtSettingsOfMidiOut = new System.Windows.Forms.Label();
            this.m_ComboBoxGmProgramAtSettingsOfMidiOut = new ComboBoxGmProgramClassLibrary.ComboBoxGmProgram();
            this.m_LabelPlayTime = new System.Windows.Forms.Label();
            this.m_NumericUpDownPlayTime = new System.Windows.Forms.NumericUpDown();
            this.m_LabelPlayTimeOfEachSoundInArpeggio = new System.Windows.Forms.Label();
            this.m_NumericUpDownPlayTimeOfEachSoundInArpeggio = new System.Windows.Forms.NumericUpDown();
            this.m_LabelVelocity = new System.Windows.Forms.Label();
            this.m_NumericUpDownVelocity = new System.Windows.Forms.NumericUpDown();
            this.m_LabelRange = new System.Windows.Forms.Label();
            this.m_NumericUpDownRange = new System.Windows.Forms.NumericUpDown();
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxInsertTempoCommand = new System.Windows.Forms.CheckBox();
            this.m_NumericUpDownInsertTempo = new System.Windows.Forms.NumericUpDown();
            this.m_CheckBoxInsertToneCommand = new System.Windows.Forms.CheckBox();
            this.m_ComboBoxGmProgramAtGetChordSheet = new ComboBoxGmProgramClassLibrary.ComboBoxGmProgram();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownNumOfFileHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ListPictureBoxKeyBoardImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownPlayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownPlayTimeOfEachSoundInArpeggio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownVelocity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownInsertTempo)).BeginInit();
            this.m_TabControl.SuspendLayout();
            this.m_TabPageDocument.SuspendLayout();
            this.m_TabPageLayoutLines.SuspendLayout();
            this.m_TabPageChord.SuspendLayout();
            this.m_TabPageMidiOut.SuspendLayout();
            this.m_TabPageChordSheet.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_TabControl
            // 
            this.m_TabControl.Controls.Add(this.m_TabPageDocument);
            this.m_TabControl.Controls.Add(this.m_TabPageLayoutLines);
            this.m_TabControl.Controls.Add(this.m_TabPageChord);
            this.m_TabControl.Controls.Add(this.m_TabPageMidiOut);
            this.m_TabControl.Controls.Add(this.m_TabPageChordSheet);
            this.m_TabControl.Location = new System.Drawing.Point(8, 8);
            this.m_TabControl.Size = new System.Drawing.Size(444, 300);
            this.m_TabControl.TabIndex = 0;
            this.m_TabControl.Name = "m_TabControl";
            // 
            // m_TabPageDocument
            // 
            this.m_TabPageDocument.Controls.Add(this.m_LabelInitialFont);
            this.m_TabPageDocument.Controls.Add(this.m_LabelInitialFontSample);
            this.m_TabPageDocument.Controls.Add(this.m_ButtonInitialFont);
            this.m_TabPageDocument.Controls.Add(this.m_LabelInitialFontColor);
            this.m_TabPageDocument.Controls.Add(this.m_ButtonInitialFontColor);
            this.m_TabPageDocument.Controls.Add(this.m_LabelKeyWordColor);
            this.m_TabPageDocument.Controls.Add(this.m_ButtonKeyWordColor);
            this.m_TabPageDocument.Controls.Add(this.m_LabelBackColorOfChildForm);
            this.m_TabPageDocument.Controls.Add(this.m_ButtonBackColorOfChildForm);
            this.m_TabPageDocument.Controls.Add(this.m_LabelNumOfFileHistory);
            this.m_TabPageDocument.Controls.Add(this.m_NumericUpDownNumOfFileHistory);
            this.m_TabPageDocument.Controls.Add(this.m_ButtonClearFileHistory);
            this.m_TabPageDocument.TabIndex = 0;
            this.m_TabPageDocument.Text = "文書";
            this.m_TabPageDocument.Name = "m_TabPageDocument";
            // 
            // m_TabPageLayoutLines
            // 
            this.m_TabPageLayoutLines.Controls.Add(this.m_LabelLineColor);
            this.m_TabPageLayoutLines.Controls.Add(this.m_LabelLineDashStyle);
            this.m_TabPageLayoutLines.Controls.Add(this.m_LabelLeftMargin);
            this.m_TabPageLayoutLines.Controls.Add(this.m_ButtonLineColorOfLeftMargin);
            this.m_TabPageLayoutLines.Controls.Add(this.m_ComboBoxDashStyleOfLeftMargin);
            this.m_TabPageLayoutLines.Controls.Add(this.m_LabelRightMargin);
            this.m_TabPageLayoutLines.Controls.Add(this.m_ButtonLineColorOfRightMargin);
            this.m_TabPageLayoutLines.Controls.Add(this.m_ComboBoxDashStyleOfRightMargin);
            this.m_TabPageLayoutLines.Controls.Add(this.m_LabelCenterLine);
            this.m_TabPageLayoutLines.Controls.Add(this.m_ButtonCenterLineColor);
            this.m_TabPageLayoutLines.Controls.Add(this.m_ComboBoxDashStyleOfCenterLine);
            this.m_TabPageLayoutLines.Controls.Add(this.m_LabelPaperWidth);
            this.m_TabPageLayoutLines.Controls.Add(this.m_ButtonLineColorOfPaperWidth);
            this.m_TabPageLayoutLines.Controls.Add(this.m_ComboBoxDashStyleOfPaperWidth);
            this.m_TabPageLayoutLines.TabIndex = 1;
            this.m_TabPageLayoutLines.Text = "縦線";
            this.m_TabPageLayoutLines.Name = "m_TabPageLayoutLines";
            // 
            // m_TabPageChord
            // 
            this.m_TabPageChord.Controls.Add(this.m_LabelAccidentalMark);
            this.m_TabPageChord.Controls.Add(this.m_ComboBoxAccidentalMark);
            this.m_TabPageChord.Controls.Add(this.m_LabelNotationOfFlat);
            this.m_TabPageChord.Controls.Add(this.m_ComboBoxNotationOfFlat);
            this.m_TabPageChord.Controls.Add(this.m_LabelKeyBoardImage);
            this.m_TabPageChord.Controls.Add(this.m_ListPictureBoxKeyBoardImage);
            this.m_TabPageChord.Controls.Add(this.m_ButtonPreviousKeyBoardImage);
            this.m_TabPageChord.Controls.Add(this.m_ButtonNextKeyBoardImage);
            this.m_TabPageChord.TabIndex = 2;
            this.m_TabPageChord.Text = "コード";
            this.m_TabPageChord.Name = "m_TabPageChord";
            // 
            // m_TabPageMidiOut
            // 
            this.m_TabPageMidiOut.Controls.Add(this.m_LabelMidiOutDevice);
            this.m_TabPageMidiOut.Controls.Add(this.m_ComboBoxMidiOutDevice);
            this.m_TabPageMidiOut.Controls.Add(this.m_LabelGmProgramAtSettingsOfMidiOut);
            this.m_TabPageMidiOut.Controls.Add(this.m_ComboBoxGmProgramAtSettingsOfMidiOut);
            this.m_TabPageMidiOut.Controls.Add(this.m_LabelPlayTime);
            this.m_TabPageMidiOut.Controls.Add(this.m_NumericUpDownPlayTime);
            this.m_TabPageMidiOut.Controls.Add(this.m_LabelPlayTimeOfEachSoundInArpeggio);
            this.m_TabPageMidiOut.Controls.Add(this.m_NumericUpDownPlayTimeOfEachSoundInArpeggio);
            this.m_TabPageMidiOut.Controls.Add(this.m_LabelVelocity);
            this.m_TabPageMidiOut.Controls.Add(this.m_NumericUpDownVelocity);
            this.m_TabPageMidiOut.Controls.Add(this.m_LabelRange);
            this.m_TabPageMidiOut.Controls.Add(this.m_NumericUpDownRange);
            this.m_TabPageMidiOut.Controls.Add(this.m_CheckBoxStartMidiPlayerAfterCreateSmf);
            this.m_TabPageMidiOut.TabIndex = 3;
            this.m_TabPageMidiOut.Text = "MIDI 出力";
            this.m_TabPageMidiOut.Name = "m_TabPageMidiOut";
            // 
            // m_TabPageChordSheet
            // 
            this.m_TabPageChordSheet.Controls.Add(this.m_CheckBoxInsertTempoCommand);
            this.m_TabPageChordSheet.Controls.Add(this.m_NumericUpDownInsertTempo);
            this.m_TabPageChordSheet.Controls.Add(this.m_CheckBoxInsertToneCommand);
            this.m_TabPageChordSheet.Controls.Add(this.m_ComboBoxGmProgramAtGetChordSheet);
            this.m_TabPageChordSheet.TabIndex = 4;
            this.m_TabPageChordSheet.Text = "コード譜の取得";
            this.m_TabPageChordSheet.Name = "m_TabPageChordSheet";
            // 
            // m_LabelInitialFont
            // 
            this.m_LabelInitialFont.AutoSize = true;
            this.m_LabelInitialFont.Location = new System.Drawing.Point(12, 16);
            this.m_LabelInitialFont.TabIndex = 0;
            this.m_LabelInitialFont.Text = "新しい文書のフォント：";
            this.m_LabelInitialFont.Name = "m_LabelInitialFont";
            // 
            // m_LabelInitialFontSample
            // 
            this.m_LabelInitialFontSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_LabelInitialFontSample.Location = new System.Drawing.Point(12, 36);
            this.m_LabelInitialFontSample.Size = new System.Drawing.Size(300, 40);
            this.m_LabelInitialFontSample.TabIndex = 1;
            this.m_LabelInitialFontSample.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_LabelInitialFontSample.Name = "m_LabelInitialFontSample";
            // 
            // m_ButtonInitialFont
            // 
            this.m_ButtonInitialFont.Location = new System.Drawing.Point(320, 36);
            this.m_ButtonInitialFont.Size = new System.Drawing.Size(100, 24);
            this.m_ButtonInitialFont.TabIndex = 2;
            this.m_ButtonInitialFont.Text = "変更(&F)...";
            this.m_ButtonInitialFont.Name = "m_ButtonInitialFont";
            this.m_ButtonInitialFont.UseVisualStyleBackColor = true;
            this.m_ButtonInitialFont.Click += new System.EventHandler(this.ButtonInitialFont_Click);
            // 
            // m_LabelInitialFontColor
            // 
            this.m_LabelInitialFontColor.AutoSize = true;
            this.m_LabelInitialFontColor.Location = new System.Drawing.Point(12, 92);
            this.m_LabelInitialFontColor.TabIndex = 3;
            this.m_LabelInitialFontColor.Text = "文字色(&C)：";
            this.m_LabelInitialFontColor.Name = "m_LabelInitialFontColor";
            // 
            // m_ButtonInitialFontColor
            // 
            this.m_ButtonInitialFontColor.BackColor = System.Drawing.Color.Black;
            this.m_ButtonInitialFontColor.Location = new System.Drawing.Point(180, 88);
            this.m_ButtonInitialFontColor.Size = new System.Drawing.Size(60, 22);
            this.m_ButtonInitialFontColor.TabIndex = 4;
            this.m_ButtonInitialFontColor.Name = "m_ButtonInitialFontColor";
            this.m_ButtonInitialFontColor.UseVisualStyleBackColor = false;
            this.m_ButtonInitialFontColor.Click += new System.EventHandler(this.ButtonColor_Click);
            // 
            // m_LabelKeyWordColor
            // 
            this.m_LabelKeyWordColor.AutoSize = true;
            this.m_LabelKeyWordColor.Location = new System.Drawing.Point(12, 120);
            this.m_LabelKeyWordColor.TabIndex = 5;
            this.m_LabelKeyWordColor.Text = "キーワードの色(&K)：";
            this.m_LabelKeyWordColor.Name = "m_LabelKeyWordColor";
            // 
            // m_ButtonKeyWordColor
            // 
            this.m_ButtonKeyWordColor.BackColor = System.Drawing.Color.DeepPink;
            this.m_ButtonKeyWordColor.Location = new System.Drawing.Point(180, 116);
            this.m_ButtonKeyWordColor.Size = new System.Drawing.Size(60, 22);
            this.m_ButtonKeyWordColor.TabIndex = 6;
            this.m_ButtonKeyWordColor.Name = "m_ButtonKeyWordColor";
            this.m_ButtonKeyWordColor.UseVisualStyleBackColor = false;
            this.m_ButtonKeyWordColor.Click += new System.EventHandler(this.ButtonColor_Click);
            // 
            // m_LabelBackColorOfChildForm
            // 
            this.m_LabelBackColorOfChildForm.AutoSize = true;
            this.m_LabelBackColorOfChildForm.Location = new System.Drawing.Point(12, 148);
            this.m_LabelBackColorOfChildForm.TabIndex = 7;
            this.m_LabelBackColorOfChildForm.Text = "背景色(&B)：";
            this.m_LabelBackColorOfChildForm.Name = "m_LabelBackColorOfChildForm";
            // 
            // m_ButtonBackColorOfChildForm
            // 
            this.m_ButtonBackColorOfChildForm.BackColor = System.Drawing.Color.White;
            this.m_ButtonBackColorOfChildForm.Location = new System.Drawing.Point(180, 144);
            this.m_ButtonBackColorOfChildForm.Size = new System.Drawing.Size(60, 22);
            this.m_ButtonBackColorOfChildForm.TabIndex = 8;
            this.m_ButtonBackColorOfChildForm.Name = "m_ButtonBackColorOfChildForm";
            this.m_ButtonBackColorOfChildForm.UseVisualStyleBackColor = false;
            this.m_ButtonBackColorOfChildForm.Click += new System.EventHandler(this.ButtonColor_Click);
            // 
            // m_LabelNumOfFileHistory
            // 
            this.m_LabelNumOfFileHistory.AutoSize = true;
            this.m_LabelNumOfFileHistory.Location = new System.Drawing.Point(12, 184);
            this.m_LabelNumOfFileHistory.TabIndex = 9;
            this.m_LabelNumOfFileHistory.Text = "最近使ったファイルの数(&H)：";
            this.m_LabelNumOfFileHistory.Name = "m_LabelNumOfFileHistory";
            // 
            // m_NumericUpDownNumOfFileHistory
            // 
            this.m_NumericUpDownNumOfFileHistory.Location = new System.Drawing.Point(180, 180);
            this.m_NumericUpDownNumOfFileHistory.Maximum = new decimal(16);
            this.m_NumericUpDownNumOfFileHistory.Minimum = new decimal(0);
            this.m_NumericUpDownNumOfFileHistory.Size = new System.Drawing.Size(60, 19);
            this.m_NumericUpDownNumOfFileHistory.TabIndex = 10;
            this.m_NumericUpDownNumOfFileHistory.Value = new decimal(9);
            this.m_NumericUpDownNumOfFileHistory.Name = "m_NumericUpDownNumOfFileHistory";
            // 
            // m_ButtonClearFileHistory
            // 
            this.m_ButtonClearFileHistory.Location = new System.Drawing.Point(252, 178);
            this.m_ButtonClearFileHistory.Size = new System.Drawing.Size(120, 24);
            this.m_ButtonClearFileHistory.TabIndex = 11;
            this.m_ButtonClearFileHistory.Text = "履歴をクリア(&L)";
            this.m_ButtonClearFileHistory.Name = "m_ButtonClearFileHistory";
            this.m_ButtonClearFileHistory.UseVisualStyleBackColor = true;
            this.m_ButtonClearFileHistory.Click += new System.EventHandler(this.ButtonClearFileHistory_Click);
            // 
            // m_LabelLineColor
            // 
            this.m_LabelLineColor.AutoSize = true;
            this.m_LabelLineColor.Location = new System.Drawing.Point(160, 12);
            this.m_LabelLineColor.TabIndex = 0;
            this.m_LabelLineColor.Text = "色";
            this.m_LabelLineColor.Name = "m_LabelLineColor";
            // 
            // m_LabelLineDashStyle
            // 
            this.m_LabelLineDashStyle.AutoSize = true;
            this.m_LabelLineDashStyle.Location = new System.Drawing.Point(240, 12);
            this.m_LabelLineDashStyle.TabIndex = 1;
            this.m_LabelLineDashStyle.Text = "線種";
            this.m_LabelLineDashStyle.Name = "m_LabelLineDashStyle";
            // 
            // m_LabelLeftMargin
            // 
            this.m_LabelLeftMargin.AutoSize = true;
            this.m_LabelLeftMargin.Location = new System.Drawing.Point(12, 40);
            this.m_LabelLeftMargin.TabIndex = 2;
            this.m_LabelLeftMargin.Text = "左マージン線(&L)：";
            this.m_LabelLeftMargin.Name = "m_LabelLeftMargin";
            // 
            // m_ButtonLineColorOfLeftMargin
            // 
            this.m_ButtonLineColorOfLeftMargin.BackColor = System.Drawing.Color.FromArgb(0, 128, 255);
            this.m_ButtonLineColorOfLeftMargin.Location = new System.Drawing.Point(160, 36);
            this.m_ButtonLineColorOfLeftMargin.Size = new System.Drawing.Size(60, 22);
            this.m_ButtonLineColorOfLeftMargin.TabIndex = 3;
            this.m_ButtonLineColorOfLeftMargin.Name = "m_ButtonLineColorOfLeftMargin";
            this.m_ButtonLineColorOfLeftMargin.UseVisualStyleBackColor = false;
            this.m_ButtonLineColorOfLeftMargin.Click += new System.EventHandler(this.ButtonColor_Click);
            // 
            // m_ComboBoxDashStyleOfLeftMargin
            // 
            this.m_ComboBoxDashStyleOfLeftMargin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxDashStyleOfLeftMargin.Location = new System.Drawing.Point(240, 37);
            this.m_ComboBoxDashStyleOfLeftMargin.Size = new System.Drawing.Size(120, 20);
            this.m_ComboBoxDashStyleOfLeftMargin.TabIndex = 4;
            this.m_ComboBoxDashStyleOfLeftMargin.Name = "m_ComboBoxDashStyleOfLeftMargin";
            // 
            // m_LabelRightMargin
            // 
            this.m_LabelRightMargin.AutoSize = true;
            this.m_LabelRightMargin.Location = new System.Drawing.Point(12, 72);
            this.m_LabelRightMargin.TabIndex = 5;
            this.m_LabelRightMargin.Text = "右マージン線(&R)：";
            this.m_LabelRightMargin.Name = "m_LabelRightMargin";
            // 
            // m_ButtonLineColorOfRightMargin
            // 
            this.m_ButtonLineColorOfRightMargin.BackColor = System.Drawing.Color.FromArgb(0, 128, 255);
            this.m_ButtonLineColorOfRightMargin.Location = new System.Drawing.Point(160, 68);
            this.m_ButtonLineColorOfRightMargin.Size = new System.Drawing.Size(60, 22);
            this.m_ButtonLineColorOfRightMargin.TabIndex = 6;
            this.m_ButtonLineColorOfRightMargin.Name = "m_ButtonLineColorOfRightMargin";
            this.m_ButtonLineColorOfRightMargin.UseVisualStyleBackColor = false;
            this.m_ButtonLineColorOfRightMargin.Click += new System.EventHandler(this.ButtonColor_Click);
            // 
            // m_ComboBoxDashStyleOfRightMargin
            // 
            this.m_ComboBoxDashStyleOfRightMargin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxDashStyleOfRightMargin.Location = new System.Drawing.Point(240, 69);
            this.m_ComboBoxDashStyleOfRightMargin.Size = new System.Drawing.Size(120, 20);
            this.m_ComboBoxDashStyleOfRightMargin.TabIndex = 7;
            this.m_ComboBoxDashStyleOfRightMargin.Name = "m_ComboBoxDashStyleOfRightMargin";
            // 
            // m_LabelCenterLine
            // 
            this.m_LabelCenterLine.AutoSize = true;
            this.m_LabelCenterLine.Location = new System.Drawing.Point(12, 104);
            this.m_LabelCenterLine.TabIndex = 8;
            this.m_LabelCenterLine.Text = "中央線(&C)：";
            this.m_LabelCenterLine.Name = "m_LabelCenterLine";
            // 
            // m_ButtonCenterLineColor
            // 
            this.m_ButtonCenterLineColor.BackColor = System.Drawing.Color.LightGray;
            this.m_ButtonCenterLineColor.Location = new System.Drawing.Point(160, 100);
            this.m_ButtonCenterLineColor.Size = new System.Drawing.Size(60, 22);
            this.m_ButtonCenterLineColor.TabIndex = 9;
            this.m_ButtonCenterLineColor.Name = "m_ButtonCenterLineColor";
            this.m_ButtonCenterLineColor.UseVisualStyleBackColor = false;
            this.m_ButtonCenterLineColor.Click += new System.EventHandler(this.ButtonColor_Click);
            // 
            // m_ComboBoxDashStyleOfCenterLine
            // 
            this.m_ComboBoxDashStyleOfCenterLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxDashStyleOfCenterLine.Location = new System.Drawing.Point(240, 101);
            this.m_ComboBoxDashStyleOfCenterLine.Size = new System.Drawing.Size(120, 20);
            this.m_ComboBoxDashStyleOfCenterLine.TabIndex = 10;
            this.m_ComboBoxDashStyleOfCenterLine.Name = "m_ComboBoxDashStyleOfCenterLine";
            // 
            // m_LabelPaperWidth
            // 
            this.m_LabelPaperWidth.AutoSize = true;
            this.m_LabelPaperWidth.Location = new System.Drawing.Point(12, 136);
            this.m_LabelPaperWidth.TabIndex = 11;
            this.m_LabelPaperWidth.Text = "用紙幅線(&P)：";
            this.m_LabelPaperWidth.Name = "m_LabelPaperWidth";
            // 
            // m_ButtonLineColorOfPaperWidth
            // 
            this.m_ButtonLineColorOfPaperWidth.BackColor = System.Drawing.Color.DarkRed;
            this.m_ButtonLineColorOfPaperWidth.Location = new System.Drawing.Point(160, 132);
            this.m_ButtonLineColorOfPaperWidth.Size = new System.Drawing.Size(60, 22);
            this.m_ButtonLineColorOfPaperWidth.TabIndex = 12;
            this.m_ButtonLineColorOfPaperWidth.Name = "m_ButtonLineColorOfPaperWidth";
            this.m_ButtonLineColorOfPaperWidth.UseVisualStyleBackColor = false;
            this.m_ButtonLineColorOfPaperWidth.Click += new System.EventHandler(this.ButtonColor_Click);
            // 
            // m_ComboBoxDashStyleOfPaperWidth
            // 
            this.m_ComboBoxDashStyleOfPaperWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxDashStyleOfPaperWidth.Location = new System.Drawing.Point(240, 133);
            this.m_ComboBoxDashStyleOfPaperWidth.Size = new System.Drawing.Size(120, 20);
            this.m_ComboBoxDashStyleOfPaperWidth.TabIndex = 13;
            this.m_ComboBoxDashStyleOfPaperWidth.Name = "m_ComboBoxDashStyleOfPaperWidth";
            // 
            // m_LabelAccidentalMark
            // 
            this.m_LabelAccidentalMark.AutoSize = true;
            this.m_LabelAccidentalMark.Location = new System.Drawing.Point(12, 20);
            this.m_LabelAccidentalMark.TabIndex = 0;
            this.m_LabelAccidentalMark.Text = "移調で使う変化記号(&A)：";
            this.m_LabelAccidentalMark.Name = "m_LabelAccidentalMark";
            // 
            // m_ComboBoxAccidentalMark
            // 
            this.m_ComboBoxAccidentalMark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxAccidentalMark.Location = new System.Drawing.Point(180, 16);
            this.m_ComboBoxAccidentalMark.Size = new System.Drawing.Size(140, 20);
            this.m_ComboBoxAccidentalMark.TabIndex = 1;
            this.m_ComboBoxAccidentalMark.Name = "m_ComboBoxAccidentalMark";
            // 
            // m_LabelNotationOfFlat
            // 
            this.m_LabelNotationOfFlat.AutoSize = true;
            this.m_LabelNotationOfFlat.Location = new System.Drawing.Point(12, 52);
            this.m_LabelNotationOfFlat.TabIndex = 2;
            this.m_LabelNotationOfFlat.Text = "フラットの表記(&N)：";
            this.m_LabelNotationOfFlat.Name = "m_LabelNotationOfFlat";
            // 
            // m_ComboBoxNotationOfFlat
            // 
            this.m_ComboBoxNotationOfFlat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxNotationOfFlat.Location = new System.Drawing.Point(180, 48);
            this.m_ComboBoxNotationOfFlat.Size = new System.Drawing.Size(140, 20);
            this.m_ComboBoxNotationOfFlat.TabIndex = 3;
            this.m_ComboBoxNotationOfFlat.Name = "m_ComboBoxNotationOfFlat";
            // 
            // m_LabelKeyBoardImage
            // 
            this.m_LabelKeyBoardImage.AutoSize = true;
            this.m_LabelKeyBoardImage.Location = new System.Drawing.Point(12, 84);
            this.m_LabelKeyBoardImage.TabIndex = 4;
            this.m_LabelKeyBoardImage.Text = "鍵盤イメージ：";
            this.m_LabelKeyBoardImage.Name = "m_LabelKeyBoardImage";
            // 
            // m_ListPictureBoxKeyBoardImage
            // 
            this.m_ListPictureBoxKeyBoardImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ListPictureBoxKeyBoardImage.Location = new System.Drawing.Point(180, 84);
            this.m_ListPictureBoxKeyBoardImage.Size = new System.Drawing.Size(160, 80);
            this.m_ListPictureBoxKeyBoardImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_ListPictureBoxKeyBoardImage.TabStop = false;
            this.m_ListPictureBoxKeyBoardImage.Name = "m_ListPictureBoxKeyBoardImage";
            // 
            // m_ButtonPreviousKeyBoardImage
            // 
            this.m_ButtonPreviousKeyBoardImage.Location = new System.Drawing.Point(180, 170);
            this.m_ButtonPreviousKeyBoardImage.Size = new System.Drawing.Size(40, 22);
            this.m_ButtonPreviousKeyBoardImage.TabIndex = 5;
            this.m_ButtonPreviousKeyBoardImage.Text = "<";
            this.m_ButtonPreviousKeyBoardImage.Name = "m_ButtonPreviousKeyBoardImage";
            this.m_ButtonPreviousKeyBoardImage.UseVisualStyleBackColor = true;
            this.m_ButtonPreviousKeyBoardImage.Click += new System.EventHandler(this.ButtonPreviousKeyBoardImage_Click);
            // 
            // m_ButtonNextKeyBoardImage
            // 
            this.m_ButtonNextKeyBoardImage.Location = new System.Drawing.Point(300, 170);
            this.m_ButtonNextKeyBoardImage.Size = new System.Drawing.Size(40, 22);
            this.m_ButtonNextKeyBoardImage.TabIndex = 6;
            this.m_ButtonNextKeyBoardImage.Text = ">";
            this.m_ButtonNextKeyBoardImage.Name = "m_ButtonNextKeyBoardImage";
            this.m_ButtonNextKeyBoardImage.UseVisualStyleBackColor = true;
            this.m_ButtonNextKeyBoardImage.Click += new System.EventHandler(this.ButtonNextKeyBoardImage_Click);
            // 
            // m_LabelMidiOutDevice
            // 
            this.m_LabelMidiOutDevice.AutoSize = true;
            this.m_LabelMidiOutDevice.Location = new System.Drawing.Point(12, 20);
            this.m_LabelMidiOutDevice.TabIndex = 0;
            this.m_LabelMidiOutDevice.Text = "MIDI 出力デバイス(&D)：";
            this.m_LabelMidiOutDevice.Name = "m_LabelMidiOutDevice";
            // 
            // m_ComboBoxMidiOutDevice
            // 
            this.m_ComboBoxMidiOutDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxMidiOutDevice.Location = new System.Drawing.Point(200, 16);
            this.m_ComboBoxMidiOutDevice.Size = new System.Drawing.Size(220, 20);
            this.m_ComboBoxMidiOutDevice.TabIndex = 1;
            this.m_ComboBoxMidiOutDevice.Name = "m_ComboBoxMidiOutDevice";
            // 
            // m_LabelGmProgramAtSettingsOfMidiOut
            // 
            this.m_LabelGmProgramAtSettingsOfMidiOut.AutoSize = true;
            this.m_LabelGmProgramAtSettingsOfMidiOut.Location = new System.Drawing.Point(12, 52);
            this.m_LabelGmProgramAtSettingsOfMidiOut.TabIndex = 2;
            this.m_LabelGmProgramAtSettingsOfMidiOut.Text = "和音を鳴らす音色(&P)：";
            this.m_LabelGmProgramAtSettingsOfMidiOut.Name = "m_LabelGmProgramAtSettingsOfMidiOut";
            // 
            // m_ComboBoxGmProgramAtSettingsOfMidiOut
            // 
            this.m_ComboBoxGmProgramAtSettingsOfMidiOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxGmProgramAtSettingsOfMidiOut.Location = new System.Drawing.Point(200, 48);
            this.m_ComboBoxGmProgramAtSettingsOfMidiOut.Size = new System.Drawing.Size(220, 20);
            this.m_ComboBoxGmProgramAtSettingsOfMidiOut.TabIndex = 3;
            this.m_ComboBoxGmProgramAtSettingsOfMidiOut.Name = "m_ComboBoxGmProgramAtSettingsOfMidiOut";
            // 
            // m_LabelPlayTime
            // 
            this.m_LabelPlayTime.AutoSize = true;
            this.m_LabelPlayTime.Location = new System.Drawing.Point(12, 88);
            this.m_LabelPlayTime.TabIndex = 4;
            this.m_LabelPlayTime.Text = "和音を鳴らす時間（ミリ秒）(&T)：";
            this.m_LabelPlayTime.Name = "m_LabelPlayTime";
            // 
            // m_NumericUpDownPlayTime
            // 
            this.m_NumericUpDownPlayTime.Increment = new decimal(100);
            this.m_NumericUpDownPlayTime.Location = new System.Drawing.Point(260, 84);
            this.m_NumericUpDownPlayTime.Maximum = new decimal(10000);
            this.m_NumericUpDownPlayTime.Minimum = new decimal(100);
            this.m_NumericUpDownPlayTime.Size = new System.Drawing.Size(80, 19);
            this.m_NumericUpDownPlayTime.TabIndex = 5;
            this.m_NumericUpDownPlayTime.Value = new decimal(1000);
            this.m_NumericUpDownPlayTime.Name = "m_NumericUpDownPlayTime";
            // 
            // m_LabelPlayTimeOfEachSoundInArpeggio
            // 
            this.m_LabelPlayTimeOfEachSoundInArpeggio.AutoSize = true;
            this.m_LabelPlayTimeOfEachSoundInArpeggio.Location = new System.Drawing.Point(12, 120);
            this.m_LabelPlayTimeOfEachSoundInArpeggio.TabIndex = 6;
            this.m_LabelPlayTimeOfEachSoundInArpeggio.Text = "アルペジオの一音の時間（ミリ秒）(&E)：";
            this.m_LabelPlayTimeOfEachSoundInArpeggio.Name = "m_LabelPlayTimeOfEachSoundInArpeggio";
            // 
            // m_NumericUpDownPlayTimeOfEachSoundInArpeggio
            // 
            this.m_NumericUpDownPlayTimeOfEachSoundInArpeggio.Increment = new decimal(10);
            this.m_NumericUpDownPlayTimeOfEachSoundInArpeggio.Location = new System.Drawing.Point(260, 116);
            this.m_NumericUpDownPlayTimeOfEachSoundInArpeggio.Maximum = new decimal(2000);
            this.m_NumericUpDownPlayTimeOfEachSoundInArpeggio.Minimum = new decimal(10);
            this.m_NumericUpDownPlayTimeOfEachSoundInArpeggio.Size = new System.Drawing.Size(80, 19);
            this.m_NumericUpDownPlayTimeOfEachSoundInArpeggio.TabIndex = 7;
            this.m_NumericUpDownPlayTimeOfEachSoundInArpeggio.Value = new decimal(100);
            this.m_NumericUpDownPlayTimeOfEachSoundInArpeggio.Name = "m_NumericUpDownPlayTimeOfEachSoundInArpeggio";
            // 
            // m_LabelVelocity
            // 
            this.m_LabelVelocity.AutoSize = true;
            this.m_LabelVelocity.Location = new System.Drawing.Point(12, 152);
            this.m_LabelVelocity.TabIndex = 8;
            this.m_LabelVelocity.Text = "ベロシティ(&V)：";
            this.m_LabelVelocity.Name = "m_LabelVelocity";
            // 
            // m_NumericUpDownVelocity
            // 
            this.m_NumericUpDownVelocity.Location = new System.Drawing.Point(260, 148);
            this.m_NumericUpDownVelocity.Maximum = new decimal(127);
            this.m_NumericUpDownVelocity.Minimum = new decimal(1);
            this.m_NumericUpDownVelocity.Size = new System.Drawing.Size(80, 19);
            this.m_NumericUpDownVelocity.TabIndex = 9;
            this.m_NumericUpDownVelocity.Value = new decimal(100);
            this.m_NumericUpDownVelocity.Name = "m_NumericUpDownVelocity";
            // 
            // m_LabelRange
            // 
            this.m_LabelRange.AutoSize = true;
            this.m_LabelRange.Location = new System.Drawing.Point(12, 184);
            this.m_LabelRange.TabIndex = 10;
            this.m_LabelRange.Text = "ルート音を置く最低音（ノート番号）(&R)：";
            this.m_LabelRange.Name = "m_LabelRange";
            // 
            // m_NumericUpDownRange
            // 
            this.m_NumericUpDownRange.Location = new System.Drawing.Point(260, 180);
            this.m_NumericUpDownRange.Maximum = new decimal(96);
            this.m_NumericUpDownRange.Minimum = new decimal(12);
            this.m_NumericUpDownRange.Size = new System.Drawing.Size(80, 19);
            this.m_NumericUpDownRange.TabIndex = 11;
            this.m_NumericUpDownRange.Value = new decimal(48);
            this.m_NumericUpDownRange.Name = "m_NumericUpDownRange";
            // 
            // m_CheckBoxStartMidiPlayerAfterCreateSmf
            // 
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.AutoSize = true;
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.Checked = true;
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.Location = new System.Drawing.Point(14, 216);
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.TabIndex = 12;
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.Text = "SMF を作成した後に、MIDI プレーヤーを表示する(&S)";
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.Name = "m_CheckBoxStartMidiPlayerAfterCreateSmf";
            this.m_CheckBoxStartMidiPlayerAfterCreateSmf.UseVisualStyleBackColor = true;
            // 
            // m_CheckBoxInsertTempoCommand
            // 
            this.m_CheckBoxInsertTempoCommand.AutoSize = true;
            this.m_CheckBoxInsertTempoCommand.Checked = true;
            this.m_CheckBoxInsertTempoCommand.Location = new System.Drawing.Point(14, 20);
            this.m_CheckBoxInsertTempoCommand.TabIndex = 0;
            this.m_CheckBoxInsertTempoCommand.Text = "テンポコマンドを挿入する(&T)";
            this.m_CheckBoxInsertTempoCommand.Name = "m_CheckBoxInsertTempoCommand";
            this.m_CheckBoxInsertTempoCommand.UseVisualStyleBackColor = true;
            this.m_CheckBoxInsertTempoCommand.CheckedChanged += new System.EventHandler(this.CheckBoxInsertTempoCommand_CheckedChanged);
            // 
            // m_NumericUpDownInsertTempo
            // 
            this.m_NumericUpDownInsertTempo.Location = new System.Drawing.Point(240, 18);
            this.m_NumericUpDownInsertTempo.Maximum = new decimal(1024);
            this.m_NumericUpDownInsertTempo.Minimum = new decimal(1);
            this.m_NumericUpDownInsertTempo.Size = new System.Drawing.Size(80, 19);
            this.m_NumericUpDownInsertTempo.TabIndex = 1;
            this.m_NumericUpDownInsertTempo.Value = new decimal(120);
            this.m_NumericUpDownInsertTempo.Name = "m_NumericUpDownInsertTempo";
            // 
            // m_CheckBoxInsertToneCommand
            // 
            this.m_CheckBoxInsertToneCommand.AutoSize = true;
            this.m_CheckBoxInsertToneCommand.Checked = true;
            this.m_CheckBoxInsertToneCommand.Location = new System.Drawing.Point(14, 52);
            this.m_CheckBoxInsertToneCommand.TabIndex = 2;
            this.m_CheckBoxInsertToneCommand.Text = "音色コマンドを挿入する(&O)";
            this.m_CheckBoxInsertToneCommand.Name = "m_CheckBoxInsertToneCommand";
            this.m_CheckBoxInsertToneCommand.UseVisualStyleBackColor = true;
            this.m_CheckBoxInsertToneCommand.CheckedChanged += new System.EventHandler(this.CheckBoxInsertToneCommand_CheckedChanged);
            // 
            // m_ComboBoxGmProgramAtGetChordSheet
            // 
            this.m_ComboBoxGmProgramAtGetChordSheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxGmProgramAtGetChordSheet.Location = new System.Drawing.Point(240, 50);
            this.m_ComboBoxGmProgramAtGetChordSheet.Size = new System.Drawing.Size(180, 20);
            this.m_ComboBoxGmProgramAtGetChordSheet.TabIndex = 3;
            this.m_ComboBoxGmProgramAtGetChordSheet.Name = "m_ComboBoxGmProgramAtGetChordSheet";
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point(268, 318);
            this.m_OkButton.Size = new System.Drawing.Size(88, 24);
            this.m_OkButton.TabIndex = 1;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(364, 318);
            this.m_CancelButton.Size = new System.Drawing.Size(88, 24);
            this.m_CancelButton.TabIndex = 2;
            this.m_CancelButton.Text = "キャンセル";
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // OptionForm
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(460, 352);
            this.Controls.Add(this.m_TabControl);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_CancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "オプション";
            this.VisibleChanged += new System.EventHandler(this.OptionForm_VisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OptionForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownNumOfFileHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ListPictureBoxKeyBoardImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownPlayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownPlayTimeOfEachSoundInArpeggio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownVelocity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericUpDownInsertTempo)).EndInit();
            this.m_TabControl.ResumeLayout(false);
            this.m_TabPageDocument.ResumeLayout(false);
            this.m_TabPageDocument.PerformLayout();
            this.m_TabPageLayoutLines.ResumeLayout(false);
            this.m_TabPageLayoutLines.PerformLayout();
            this.m_TabPageChord.ResumeLayout(false);
            this.m_TabPageChord.PerformLayout();
            this.m_TabPageMidiOut.ResumeLayout(false);
            this.m_TabPageMidiOut.PerformLayout();
            this.m_TabPageChordSheet.ResumeLayout(false);
            this.m_TabPageChordSheet.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

