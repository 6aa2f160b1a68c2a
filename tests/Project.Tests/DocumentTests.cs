/*
 * Drives the document window and its dialogs on a live MDI parent, as the main form would. Each
 * test gets its own temporary folder, parent form and history menu from the constructor, and
 * Dispose removes them. Modal windows block the calling code, so OnModal arms a timer before the
 * call that opens one; its ticks run inside that modal loop and hand the window to a callback that
 * fills it in, clicks a button or closes it. Open and OpenText load a file into a new ChildForm
 * for the find, replace, jump, save and close tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ChildFormClassLibrary;
using FileHistoryClassLibrary;
using FindFormClassLibrary;
using ReplaceFormClassLibrary;
using SaveTextFileDialogClassLibrary;
using Xunit;

/// <summary>
/// The document window and its dialogs, driven as MainForm drives them: a ChildForm opened from a file into an MDI
/// parent, the find and replace windows shown on it, the go-to-line dialog and the recent-files history.
/// </summary>
public class DocumentTests : IDisposable
{
    /// <summary>
    /// A fresh folder name per instance keeps each test's files apart; Dispose deletes the folder
    /// with everything in it.
    /// </summary>
    private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "DocumentTests" + Guid.NewGuid().ToString("N"));
    private readonly Form m_MdiParent = new Form { IsMdiContainer = true };
    private readonly ToolStripMenuItem m_FilesHistoryMenuItem = new ToolStripMenuItem();
    /// <summary>
    /// Built on a history file the new, empty folder never holds, so it starts with no entries;
    /// opened and saved documents are listed in its menu.
    /// </summary>
    private readonly FileHistory m_FileHistory;
    private Timer m_ModalTimer;

    public DocumentTests()
    {
        Directory.CreateDirectory(m_strDir);
        m_FileHistory = new FileHistory(m_FilesHistoryMenuItem, (sender, e) => { }, Path.Combine(m_strDir, "none.xml"));
        m_MdiParent.Show();
    }

    public void Dispose()
    {
        if (m_ModalTimer != null) m_ModalTimer.Dispose();
        m_MdiParent.Dispose();
        Directory.Delete(m_strDir, true);
    }

    /// <summary>Opens a file in a new document as MainForm.OpenFile does.</summary>
    private ChildForm Open(string strFileName)
    {
        ChildForm childForm = new ChildForm { Caption = string.Empty, FileHistory = m_FileHistory };
        Assert.Equal(1, childForm.LoadFile(strFileName));
        childForm.Show(m_MdiParent);
        return childForm;
    }

    private ChildForm OpenText(string strText)
    {
        string strFileName = Path.Combine(m_strDir, "a.txt");
        File.WriteAllText(strFileName, strText);
        return Open(strFileName);
    }

    /// <summary>Hands the next modal window (a message box or a dialog) to act once the modal loop runs.</summary>
    private void OnModal(Action<Form> act)
    {
        // Ticks only arrive while a message loop runs, and the modal call that follows OnModal
        // provides one.
        m_ModalTimer = new Timer { Interval = 50 };
        m_ModalTimer.Tick += (sender, e) =>
        {
            // Before the modal window exists no open form has Modal set, so the tick returns and
            // waits for the next one.
            Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
            if (modal == null) return;
            m_ModalTimer.Stop();
            act(modal);
        };
        m_ModalTimer.Start();
    }

    [Fact]
    public void OpenedFileShowsItsTextAndSavedAsInAnotherEncodingReadsBackEqual()
    {
        string strFileName = Path.Combine(m_strDir, "a.txt");
        // Encoding.Unicode writes little-endian UTF-16 with a byte order mark, which decides the
        // file type the Save As dialog offers below.
        File.WriteAllText(strFileName, "Dear FULL_NAME,\nThank you.", Encoding.Unicode);
        ChildForm childForm = Open(strFileName);
        Assert.Equal("Dear FULL_NAME,\nThank you.", childForm.BodyText);
        Assert.Equal("a.txt", childForm.Caption);

        // Save As, as MainForm does it: the dialog offers the document's encoding and the user picks another.
        string strSaved = Path.Combine(m_strDir, "b.txt");
        string strOffered = null;
        // Armed before ShowDialog, because ShowDialog does not return until this callback presses
        // Save.
        OnModal(form =>
        {
            ComboBox[] comboBoxes = form.Controls.OfType<ComboBox>().ToArray(); // Mono's dialog: file type, file name
            strOffered = comboBoxes[0].Text;
            // Entry 5 is pinned down by the check below: the saved file must begin FE FF, the
            // big-endian UTF-16 byte order mark.
            comboBoxes[0].SelectedIndex = 5;
            comboBoxes[1].Text = strSaved;
            form.Controls.OfType<Button>().First(button => button.Text == "Save").PerformClick();
        });
        SaveTextFileDialog saveTextFileDialog = new SaveTextFileDialog();
        Assert.Equal(DialogResult.OK, saveTextFileDialog.ShowDialog(m_MdiParent, childForm));
        Assert.Equal("テキスト ファイル、Unicode(Little-Endian)", strOffered);
        Assert.Equal(1, childForm.SaveFile(saveTextFileDialog.FileName, saveTextFileDialog.Encoding));
        saveTextFileDialog.Dispose();

        Assert.Equal(new byte[] { 0xFE, 0xFF }, File.ReadAllBytes(strSaved).Take(2));
        Assert.Equal("b.txt", childForm.Caption);
        Assert.Equal(childForm.BodyText, Open(strSaved).BodyText);
        Assert.Equal(new[] { strSaved, strFileName },
                     m_FilesHistoryMenuItem.DropDownItems.Cast<ToolStripItem>().Select(item => (string)item.Tag));
    }

    // Japanese text, ruled lines and a keyword through the load's RTF copy and the keyword write-back of an edit
    // (Mono writes each character above U+00FF as \' and its UTF-16 hex, and one paragraph mark too many).
    [Fact]
    public void JapaneseTextComesBackUnchangedThroughLoadWriteBackAndSave()
    {
        string strFileName = Path.Combine(m_strDir, "a.txt");
        // Shift_JIS with CRLF line ends; the control shows LF only, so equal bytes after saving
        // mean both the encoding and the CRLF were restored.
        byte[] bytes = Encoding.GetEncoding("Shift_JIS").GetBytes("お客様 FULL_NAME 様\r\n│ド レ ミ│\r\n");
        File.WriteAllBytes(strFileName, bytes);
        ChildForm childForm = Open(strFileName);
        Assert.Equal("お客様 FULL_NAME 様\n│ド レ ミ│\n", childForm.BodyText);

        // Characters 4 to 12 are FULL_NAME, after three characters and a space; writing the same
        // word over them marks an edit without changing the text.
        childForm.SelectionStart = 4;
        childForm.SelectionLength = 9;
        childForm.SelectedText = "FULL_NAME";
        Assert.Equal(1, childForm.SaveFile());
        Assert.Equal(bytes, File.ReadAllBytes(strFileName));
    }

    [Fact]
    public void FindDownwardAndUpwardMoveTheSelectionAndSayWhenNothingIsFound()
    {
        ChildForm childForm = OpenText("abc x abc y ABC\n");
        using (FindForm findForm = new FindForm())
        {
            findForm.Show(m_MdiParent, childForm, "abc");
            Button next = (Button)findForm.Controls["m_ButtonFindDownward"];
            Button previous = (Button)findForm.Controls["m_ButtonFindUpward"];
            childForm.SelectionStart = 0;

            // Without match case abc is found at 0, 6 and 12 (ABC): the first click finds 0, two
            // more reach 12, and the upward search steps back to 6.
            next.PerformClick();
            Assert.Equal(0, childForm.SelectionStart);
            next.PerformClick();
            next.PerformClick();
            Assert.Equal(12, childForm.SelectionStart);
            Assert.Equal(3, childForm.SelectionLength);
            previous.PerformClick();
            Assert.Equal(6, childForm.SelectionStart);

            // With match case on, "ABC" at 12 is no hit, so nothing more is found.
            ((CheckBox)findForm.Controls["m_CheckBoxFindMatchCase"]).Checked = true;
            string strSaid = null;
            OnModal(form => { strSaid = form.Text; form.Close(); });
            // The only match after the selection at 6 is ABC, which match case now skips, so a
            // message opens; the callback keeps its title and closes it.
            next.PerformClick();
            Assert.NotNull(strSaid);
        }
    }

    [Fact]
    public void FindHistoryIsNewestFirstWithoutDuplicatesAndSurvivesSaveConfig()
    {
        ChildForm childForm = OpenText("abc x abc\n");
        string strConfig = Path.Combine(m_strDir, "FindForm.xml");
        using (FindForm findForm = new FindForm())
        {
            findForm.Show(m_MdiParent, childForm, "abc");
            Button next = (Button)findForm.Controls["m_ButtonFindDownward"];
            childForm.SelectionStart = 0;
            next.PerformClick();
            findForm.Controls["m_ComboBoxStringToFind"].Text = "x";
            next.PerformClick();
            findForm.Controls["m_ComboBoxStringToFind"].Text = "abc";
            next.PerformClick();
            // The first save writes the file and gives 1; a repeat with no search in between gives
            // 0.
            Assert.Equal(1, findForm.SaveConfig(strConfig));
            Assert.Equal(0, findForm.SaveConfig(strConfig));
        }
        using (FindForm findForm = new FindForm())
        {
            // A fresh window reads the list back: abc once, at the top as the latest search, and x
            // after it.
            Assert.Equal(1, findForm.LoadConfig(strConfig));
            ComboBox comboBox = (ComboBox)findForm.Controls["m_ComboBoxStringToFind"];
            Assert.Equal(new[] { "abc", "x" }, comboBox.Items.Cast<string>());
        }
    }

    [Fact]
    public void ReplaceAllChangesEveryMatchOrOnlyThoseInTheSelection()
    {
        ChildForm childForm = OpenText("cat dog cat\ncat bird");
        using (ReplaceForm replaceForm = new ReplaceForm())
        {
            replaceForm.Show(m_MdiParent, childForm, "cat");
            replaceForm.Controls["m_ComboBoxStringToReplace"].Text = "cow";
            // Replace All ends in a modal message, which this closes so the click can return.
            OnModal(form => form.Close());
            ((Button)replaceForm.Controls["m_ButtonReplaceAll"]).PerformClick();
            Assert.Equal("cow dog cow\ncow bird", childForm.BodyText);

            // A selection over two lines: "dog cow\ncow".
            childForm.SelectionStart = 4;
            // From 4, eleven characters cover dog cow\ncow, so the cow at 0 lies outside the
            // selection.
            childForm.SelectionLength = 11;
            ((CheckBox)replaceForm.Controls["m_CheckBoxFindInSelection"]).Checked = true;
            replaceForm.Controls["m_ComboBoxStringToFind"].Text = "cow";
            replaceForm.Controls["m_ComboBoxStringToReplace"].Text = "pig";
            OnModal(form => form.Close());
            ((Button)replaceForm.Controls["m_ButtonReplaceAll"]).PerformClick();
            Assert.Equal("cow dog pig\npig bird", childForm.BodyText);
        }
    }

    [Fact]
    public void JumpGoesToTheStartOfTheLineEntered()
    {
        ChildForm childForm = OpenText("one\ntwo\nthree\n");
        OnModal(form =>
        {
            ((NumericUpDown)form.Controls["m_NumericUpDownLineNumber"]).Value = 3;
            ((Button)form.Controls["m_OkButton"]).PerformClick();
        });
        childForm.Jump();
        Assert.Equal(8, childForm.SelectionStart);
        Assert.Equal(2, childForm.CurrentLineNo);
    }

    [Fact]
    public void ClosingAChangedDocumentAsksWithItsCaptionAndCancelKeepsItOpen()
    {
        ChildForm childForm = OpenText("abc");
        // Reset(true) flags the document as changed, which makes Close ask before closing.
        childForm.Reset(true); // changed, as MainForm marks a downloaded chord sheet
        string[] asked = null;
        // The prompt lists the changed documents' captions in a ListBox; its cancel button stops
        // the close, so the form survives.
        OnModal(form =>
        {
            asked = form.Controls.OfType<ListBox>().Single().Items.Cast<string>().ToArray();
            ((Button)form.CancelButton).PerformClick();
        });
        childForm.Close();
        Assert.Equal(new[] { "a.txt" }, asked);
        Assert.False(childForm.IsDisposed);

        OnModal(form => form.Controls.OfType<Button>().Single(button => button.DialogResult == DialogResult.No).PerformClick());
        childForm.Close();
        Assert.True(childForm.IsDisposed);
    }

    [Fact]
    public void HistoryKeepsNewestFirstWithoutDuplicatesWithinMaxItemsAndSurvivesSaveAndReload()
    {
        string strHistoryFileName = Path.Combine(m_strDir, "FileHistory.xml");
        object clicked = null;
        EventHandler itemClickHandler = (sender, e) => clicked = ((ToolStripItem)sender).Tag;
        FileHistory fileHistory = new FileHistory(m_FilesHistoryMenuItem, itemClickHandler, strHistoryFileName);
        Assert.False(m_FilesHistoryMenuItem.Enabled);
        fileHistory.MaxItems = 3;
        // Each Add puts the name first and MaxItems 3 cuts the list, so after a, b, c, A, d it
        // reads d, A, c.
        foreach (string strName in new[] { "a", "b", "c", "A", "d" })
        {
            fileHistory.Add(Path.Combine(m_strDir, strName));
        }
        fileHistory.Save(strHistoryFileName);

        ToolStripMenuItem menuItem = new ToolStripMenuItem();
        // A second history on a new menu item reads the saved file, enables the menu and adds one
        // item per entry with the full path as its Tag.
        new FileHistory(menuItem, itemClickHandler, strHistoryFileName);
        Assert.True(menuItem.Enabled);
        Assert.Equal(new[] { "d", "A", "c" },
                     menuItem.DropDownItems.Cast<ToolStripItem>().Select(item => Path.GetFileName((string)item.Tag)));
        // Clicking an item calls the handler with the item as sender, so the Tag passed on is the
        // path of A.
        menuItem.DropDownItems[1].PerformClick();
        Assert.Equal(Path.Combine(m_strDir, "A"), clicked);
    }
}
