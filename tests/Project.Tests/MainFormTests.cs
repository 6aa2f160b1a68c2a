using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ChildFormClassLibrary;
using MainFormClassLibrary;
using OptionFormClassLibrary;
using Xunit;

namespace Project.Tests
{
    /// <summary>
    /// The program as its start (Program.Main) creates it, under Xvfb.
    /// </summary>
    public partial class MainFormTests : IDisposable
    {
        // MainForm keeps its config files next to the executable, as "<exe>.<Name>.xml".
        private static readonly string s_strConfigFilePattern = Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".*.xml";

        private readonly string m_strTextFileName = Path.Combine(Path.GetTempPath(), "MainFormTests.txt");

        public MainFormTests()
        {
            DeleteConfigFiles();
            File.WriteAllText(m_strTextFileName, "Dear FULL_NAME,\nthank you.\n");
        }

        public void Dispose()
        {
            DeleteConfigFiles();
            File.Delete(m_strTextFileName);
        }

        private static void DeleteConfigFiles()
        {
            foreach (string strFileName in Directory.GetFiles(Application.StartupPath, s_strConfigFilePattern))
            {
                File.Delete(strFileName);
            }
        }

        /// <summary>
        /// Runs the program's entry point with args and calls act once the main window is shown. Every
        /// modal window (the start's update and registration messages) is answered with Cancel. act ends
        /// the program; if it fails, the main window is disposed.
        /// </summary>
        private static void Start(string[] args, Action<MainForm> act)
        {
            Exception exception = null;
            bool fActed = false;

            // Under Mono a start whose main window failed to load leaves the thread's message loop
            // unable to run the next one; rather than hang, the test run ends.
            using (new System.Threading.Timer(state => Environment.FailFast("MainFormTests: the program did not end."), null, 60000, Timeout.Infinite))
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form modalForm = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
                    if (modalForm != null)
                    {
                        modalForm.DialogResult = DialogResult.Cancel;
                        return;
                    }

                    MainForm mainForm = Application.OpenForms.OfType<MainForm>().LastOrDefault();
                    if (fActed || mainForm == null || !mainForm.Visible)
                    {
                        return;
                    }

                    fActed = true;
                    try
                    {
                        act(mainForm);
                    }
                    catch (Exception e1)
                    {
                        exception = e1;
                        mainForm.Dispose();
                    }
                };
                timer.Start();

                typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }

            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Dispose();
            }

            Assert.True(fActed, "The main window was not shown.");
            if (exception != null)
            {
                throw new Exception("In the running program: " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Cancels the next modal window that act opens, by a timer of its own: Start's timer does not tick while its
        /// own handler runs a modal loop. The window lands in the list returned.
        /// </summary>
        private static List<Form> CancelNextModalForm()
        {
            List<Form> closedForms = new List<Form>();
            System.Windows.Forms.Timer closeTimer = new System.Windows.Forms.Timer { Interval = 500 };
            closeTimer.Tick += (sender, e) =>
            {
                Form modalForm = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal);
                if (modalForm == null) return;
                closeTimer.Dispose();
                closedForms.Add(modalForm);
                modalForm.DialogResult = DialogResult.Cancel;
            };
            closeTimer.Start();
            return closedForms;
        }

        private static ToolStripMenuItem MenuItem(MainForm mainForm, string strName)
        {
            return MenuItems(mainForm.MainMenuStrip.Items).Single(menuItem => menuItem.Name == strName);
        }

        private static IEnumerable<ToolStripMenuItem> MenuItems(ToolStripItemCollection items)
        {
            return items.OfType<ToolStripMenuItem>().SelectMany(menuItem => new[] { menuItem }.Concat(MenuItems(menuItem.DropDownItems)));
        }

        private static void Exit(MainForm mainForm)
        {
            MenuItem(mainForm, "m_ExitMenuItemInMainMenuStrip").PerformClick();
            Assert.True(mainForm.IsDisposed);
        }

        [Fact]
        public void Start_OpensTheFileNamedOnTheCommandLine()
        {
            Start(new[] { m_strTextFileName }, mainForm =>
            {
                ChildForm childForm = Assert.IsType<ChildForm>(Assert.Single(mainForm.MdiChildren));
                Assert.Equal(m_strTextFileName, childForm.FileName);
                Assert.Equal("Dear FULL_NAME,\nthank you.\n", childForm.BodyText);
                Assert.Equal("MainFormTests.txt", childForm.Caption);
                // The licence check found no key, and MainForm_Load has closed the splash.
                Assert.True(mainForm.FreeVersion);
                Assert.Equal(new Form[] { mainForm, childForm }, Application.OpenForms.Cast<Form>().Where(form => form.Visible));
                Exit(mainForm);
            });
        }

        [Fact]
        public void FileSave_WritesTheEditedText()
        {
            Start(new[] { m_strTextFileName }, mainForm =>
            {
                ChildForm childForm = (ChildForm)mainForm.ActiveMdiChild;
                childForm.SelectionStart = 0;
                childForm.SelectedText = "Hello. ";
                Assert.True(childForm.Modified);

                MenuItem(mainForm, "m_SaveMenuItemInMainMenuStrip").PerformClick();

                Assert.False(childForm.Modified);
                Assert.Equal("Hello. Dear FULL_NAME,\nthank you.\n", File.ReadAllText(m_strTextFileName).Replace("\r\n", "\n"));
                Exit(mainForm);
            });
        }

        [Fact]
        public void Exit_WritesTheConfigFilesThatTheNextStartReads()
        {
            Start(new[] { m_strTextFileName }, mainForm =>
            {
                MenuItem(mainForm, "m_MenuItemVisibleStatusBarInMainMenuStrip").PerformClick();
                MenuItem(mainForm, "m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip").PerformClick();
                Assert.False(mainForm.Controls["m_StatusStrip"].Visible);
                Exit(mainForm);
            });

            foreach (string strName in new[] { "Config", "Form" })
            {
                Assert.True(File.Exists(Path.Combine(Application.StartupPath, s_strConfigFilePattern.Replace("*", strName))), strName);
            }

            Start(new[] { m_strTextFileName }, mainForm =>
            {
                Assert.False(MenuItem(mainForm, "m_MenuItemVisibleStatusBarInMainMenuStrip").Checked);
                Assert.False(mainForm.Controls["m_StatusStrip"].Visible);
                Assert.True(MenuItem(mainForm, "m_MenuItemVisibleLineOfLeftMarginInMainMenuStrip").Checked);
                Assert.True(MenuItem(mainForm, "m_MenuItemVisibleToolBarInMainMenuStrip").Checked);
                Exit(mainForm);
            });
        }

        // A settings file that cannot be written (here a full disk) keeps the program open, its window shown, after an error.
        [Fact]
        public void Exit_ThatCannotSaveTheSettingsShowsTheWindowAgain()
        {
            string strHistoryFileName = Path.Combine(Application.StartupPath, s_strConfigFilePattern.Replace("*", "FileHistory"));
            Start(new[] { m_strTextFileName }, mainForm =>
            {
                File.Delete(strHistoryFileName);
                System.Diagnostics.Process.Start("ln", "-s /dev/full \"" + strHistoryFileName + "\"").WaitForExit();
                List<Form> closedForms = CancelNextModalForm();
                MenuItem(mainForm, "m_ExitMenuItemInMainMenuStrip").PerformClick();
                Assert.Single(closedForms);
                Assert.False(mainForm.IsDisposed);
                Assert.True(mainForm.Visible);

                File.Delete(strHistoryFileName);
                Exit(mainForm);
            });
        }

        // The keyword colour saved in the options reaches the document that the next start opens, as MainForm makes it.
        [Fact]
        public void Start_ColoursTheKeywordsInTheSavedKeywordColour()
        {
            using (OptionForm optionForm = new OptionForm())
            {
                optionForm.Controls.Find("m_ButtonKeyWordColor", true)[0].BackColor = Color.Green;
                Assert.Equal(1, optionForm.SaveOption(Path.Combine(Application.StartupPath, s_strConfigFilePattern.Replace("*", "Option"))));
            }

            Start(new[] { m_strTextFileName }, mainForm =>
            {
                ChildForm childForm = (ChildForm)mainForm.ActiveMdiChild;
                childForm.SelectionStart = 5;
                childForm.SelectionLength = 9;
                Assert.Equal("FULL_NAME", childForm.SelectedText);
                Assert.Equal(Color.Green.ToArgb(), childForm.SelectionColor.ToArgb());
                Exit(mainForm);
            });
        }
    }
}
