using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ChordRichTextBoxClassLibrary;
using FormExClassLibrary;
using Xunit;

namespace Project.Tests
{
    public class WindowsApiTests
    {
        private static ChordRichTextBox CreateShownChordRichTextBox(Form form, string strText)
        {
            ChordRichTextBox chordRichTextBox = new ChordRichTextBox();
            chordRichTextBox.Dock = DockStyle.Fill;
            chordRichTextBox.WordWrap = false;  // as ChildForm sets it
            form.Controls.Add(chordRichTextBox);
            form.Show();
            chordRichTextBox.Focus();
            chordRichTextBox.Text = strText;
            return chordRichTextBox;
        }

        // The bold button on a selection of two fonts (SelectionFont is null): EM_SETCHARFORMAT with CFM_BOLD
        // makes every character bold and keeps each run's face, size and italic.
        [Fact]
        public void SetSelectionFontBoldSetsBoldOnAMixedSelection()
        {
            using (Form form = new Form())
            {
                ChordRichTextBox chordRichTextBox = CreateShownChordRichTextBox(form, "Am7 G/B C");
                chordRichTextBox.Select(0, 4);
                chordRichTextBox.SelectionFont = new Font("DejaVu Serif", 14, FontStyle.Italic);
                chordRichTextBox.Select(4, 5);
                chordRichTextBox.SelectionFont = new Font("DejaVu Sans", 10, FontStyle.Regular);
                chordRichTextBox.Select(2, 5);

                Assert.Equal(1, chordRichTextBox.SetSelectionFontBold(true));

                Assert.Equal(new[] { 2, 5 }, new[] { chordRichTextBox.SelectionStart, chordRichTextBox.SelectionLength });
                Font[] fonts = Enumerable.Range(0, 9).Select(i => { chordRichTextBox.Select(i, 1); return chordRichTextBox.SelectionFont; }).ToArray();
                Assert.Equal(new[] { false, false, true, true, true, true, true, false, false }, fonts.Select(font => font.Bold));
                Assert.All(fonts.Take(4), font => Assert.Equal(new object[] { "DejaVu Serif", 14f, true }, new object[] { font.Name, font.SizeInPoints, font.Italic }));
                Assert.All(fonts.Skip(4), font => Assert.Equal(new object[] { "DejaVu Sans", 10f, false }, new object[] { font.Name, font.SizeInPoints, font.Italic }));
            }
        }

        // Format > フォント's OK (SetSelectionFont with the dialog's font and colour) on a selected chord, through the
        // temp box: Mono's SelectAll selects nothing right after Rtf is set, and the chord was deleted.
        [Fact]
        public void SetSelectionFontWithColourKeepsTheSelectedText()
        {
            using (Form form = new Form())
            {
                ChordRichTextBox chordRichTextBox = CreateShownChordRichTextBox(form, "Hello world C Am7 text");
                chordRichTextBox.Select(12, 1);

                Assert.Equal(1, chordRichTextBox.SetSelectionFont(new Font("DejaVu Serif", 14), Color.Blue));

                Assert.Equal("Hello world C Am7 text", chordRichTextBox.Text);
                chordRichTextBox.Select(12, 1);
                Assert.Equal(new object[] { "DejaVu Serif", 14f, Color.Blue.ToArgb() }, new object[] { chordRichTextBox.SelectionFont.Name, chordRichTextBox.SelectionFont.SizeInPoints, chordRichTextBox.SelectionColor.ToArgb() });
            }
        }

        // Format > フォント on a selection over two lines: Mono put the line break of the RTF written back at the end of
        // the caret's line ("abcf\ndeghi").
        [Fact]
        public void SetSelectionFontOnTwoLinesKeepsTheLineBreaks()
        {
            using (Form form = new Form())
            {
                ChordRichTextBox chordRichTextBox = CreateShownChordRichTextBox(form, "abc\ndef\nghi\n");
                chordRichTextBox.Select(1, 5);

                Assert.Equal(1, chordRichTextBox.SetSelectionFont(new Font("DejaVu Serif", 16), Color.Blue));

                Assert.Equal("abc\ndef\nghi\n", chordRichTextBox.Text);
                chordRichTextBox.Select(1, 5);
                Assert.Equal(new object[] { 16f, Color.Blue.ToArgb() }, new object[] { chordRichTextBox.SelectionFont.SizeInPoints, chordRichTextBox.SelectionColor.ToArgb() });
                chordRichTextBox.Select(6, 1);
                Assert.NotEqual(16f, chordRichTextBox.SelectionFont.SizeInPoints);
            }
        }

        // Edit > 貼り付け (PasteText) and the tool strip's 貼り付け (Paste) of two copied lines into a line.
        [Fact]
        public void PastingTwoLinesIntoALineKeepsTheRestOfTheLineAfterThem()
        {
            using (Form form = new Form())
            {
                ChordRichTextBox chordRichTextBox = CreateShownChordRichTextBox(form, "abc\ndef\nghi\n");
                foreach (Action paste in new Action[] { chordRichTextBox.PasteText, chordRichTextBox.Paste })
                {
                    chordRichTextBox.Text = "abc\ndef\nghi\n";
                    chordRichTextBox.Select(1, 5);
                    chordRichTextBox.Copy();
                    chordRichTextBox.Select(9, 0);

                    paste();

                    Assert.Equal("abc\ndef\ngbc\ndehi\n", chordRichTextBox.Text);
                }
            }
        }

        // Format > コードフォント without a selection (SetAllChordsFont) on lines that end right after their last word:
        // the word scan read Mono's SelectionLength, which counts a line break twice, past SelectedText.
        [Fact]
        public void SetChordFontWithoutASelectionSetsTheFontOfEveryChordAndKeepsTheText()
        {
            using (FormEx form = new FormEx())
            {
                const string strText = "Intro C Am7 G7 text NC F#m\nDm7 x\n";
                ChordRichTextBox chordRichTextBox = CreateShownChordRichTextBox(form, strText);
                chordRichTextBox.Select(0, 0);

                Assert.Equal(6, chordRichTextBox.SetChordFont(new Font("DejaVu Serif", 16), Color.Red));

                Assert.Equal(strText, chordRichTextBox.Text);
                foreach (string strWord in new[] { "Intro", "Am7", "G7", "text", "NC", "F#m", "Dm7" })
                {
                    chordRichTextBox.Select(strText.IndexOf(strWord), strWord.Length);
                    bool fChord = strWord != "Intro" && strWord != "text";
                    Assert.Equal(new object[] { strWord, fChord, fChord }, new object[] { strWord, chordRichTextBox.SelectionFont.SizeInPoints == 16f, chordRichTextBox.SelectionColor.ToArgb() == Color.Red.ToArgb() });
                }
            }
        }

        // Edit > テキストのみ貼り付け at the end of the text: the keyword-coloured copy goes through the clipboard as RTF,
        // which Mono's Copy ends with a paragraph mark too many; Mono's clipboard Text format is ANSI.
        [Fact]
        public void PasteTextAtTheEndAddsNoLineBreakAndColoursTheKeyword()
        {
            using (Form form = new Form())
            {
                ChordRichTextBox chordRichTextBox = CreateShownChordRichTextBox(form, "Dear ");
                chordRichTextBox.Select(5, 0);
                Clipboard.SetText("お客様 FULL_NAME 様");

                chordRichTextBox.PasteText();

                Assert.Equal("Dear お客様 FULL_NAME 様", chordRichTextBox.Text);
                chordRichTextBox.Select(9, 9);
                Assert.Equal(chordRichTextBox.SyntaxHighLightSettings.KeywordColor.ToArgb(), chordRichTextBox.SelectionColor.ToArgb());
            }
        }

        // MainForm.PrintDocument_PrintPage's loop over ChordRichTextBox.PrintPage (EM_FORMATRANGE): each page starts
        // where the last one stopped, at the start of a line, has ink on it, and the last page ends the text.
        [Fact]
        public void PrintingATextLongerThanOnePagePrintsEveryCharacterOnce()
        {
            using (Form form = new Form())
            using (Bitmap page = new Bitmap(850, 1100))
            using (Graphics graphics = Graphics.FromImage(page))
            {
                StringBuilder text = new StringBuilder();
                for (int i = 1; i <= 120; i++) text.Append(string.Format("{0} Am7 G/B C F#m7-5 Bb", i)).Append('\n');
                ChordRichTextBox chordRichTextBox = CreateShownChordRichTextBox(form, text.ToString());
                PrintPageEventArgs e = new PrintPageEventArgs(graphics, new Rectangle(50, 100, 750, 900), new Rectangle(0, 0, 850, 1100), null);

                int nPrintStart = 0;
                int nPrintEnd = chordRichTextBox.TextLength - 1;  // as MainForm.PrintDocument_BeginPrint sets it
                int nPages = 0;
                while (nPrintStart <= nPrintEnd)
                {
                    graphics.Clear(Color.White);
                    int nNextStart = chordRichTextBox.PrintPage(nPrintStart, nPrintEnd + 1, e, true);
                    Assert.Equal(nNextStart, chordRichTextBox.PrintPage(nPrintStart, nPrintEnd + 1, e, false));
                    Assert.True(nNextStart > nPrintStart);
                    Assert.Equal('\n', chordRichTextBox.Text[nNextStart - 1]);
                    Assert.Contains(Enumerable.Range(0, 40 * 300), n => page.GetPixel(40 + n % 300, 90 + n / 300).R < 128);
                    nPrintStart = nNextStart;
                    nPages++;
                }
                Assert.Equal(nPrintEnd + 1, nPrintStart);
                Assert.True(nPages > 1);
            }
        }
    }
}
