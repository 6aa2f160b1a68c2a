/*
 * Checks the option dialog, the settings objects and the licence dialog apart from the main
 * window. Dialogs are shown modally, and the edits and clicks are made from inside their modal
 * loop, by a Shown handler or a timer, because ShowDialog and Activate return only when the dialog
 * closes. The option tests change velocity, accidental mark, keyword colour and the tone command,
 * and compare them with the defaults 100, Sharp and true.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ChordClassLibrary;
using ConfigClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using FormLicenseActivationClassLibrary;
using LicenseActivationClassLibrary;
using MiddleCComboBoxClassLibrary;
using OptionFormClassLibrary;
using PrintSettingsClassLibrary;
using Xunit;

namespace Project.Tests
{
    public class OptionsTests
    {
        private static T Find<T>(Form form, string strName) where T : Control
        {
            // Nested containers are searched too, and the first match is taken. A missing name
            // throws instead of returning null, and a control of another type fails the cast.
            return (T)form.Controls.Find(strName, true)[0];
        }

        // Shows the dialog as MainForm does (ShowDialog), edits it as a user would and closes it with
        // the named button.
        private static DialogResult EditAndClose(OptionForm optionForm, string strButtonName)
        {
            // Shown fires once the dialog is up, inside ShowDialog's loop. The click closes it,
            // and ShowDialog returns the result that button gives.
            optionForm.Shown += (sender, e) =>
            {
                Find<NumericUpDown>(optionForm, "m_NumericUpDownVelocity").Value = 64;
                // Index 1 is the item that reads back as AccidentalMark.Flat.
                Find<ComboBox>(optionForm, "m_ComboBoxAccidentalMark").SelectedIndex = 1;
                Find<Button>(optionForm, "m_ButtonKeyWordColor").BackColor = Color.Green;
                Find<CheckBox>(optionForm, "m_CheckBoxInsertToneCommand").Checked = false;
                Find<Button>(optionForm, strButtonName).PerformClick();
            };
            return optionForm.ShowDialog();
        }

        [Fact]
        public void OptionsSurviveSaveOptionAndLoadOption()
        {
            string strOptionFileName = Path.GetTempFileName();
            try
            {
                using (OptionForm optionForm = new OptionForm())
                {
                    Assert.Equal(DialogResult.OK, EditAndClose(optionForm, "m_OkButton"));
                    Assert.Equal(1, optionForm.SaveOption(strOptionFileName));
                }

                using (OptionForm optionForm = new OptionForm())
                {
                    Assert.Equal(1, optionForm.LoadOption(strOptionFileName));
                    Assert.Equal(64, optionForm.Velocity);
                    Assert.Equal(AccidentalMark.Flat, optionForm.AccidentalMark);
                    // Colours are compared by ARGB because Color.Equals also compares a colour's
                    // name, and a colour read back from a file need not be the named Color.Green.
                    Assert.Equal(Color.Green.ToArgb(), optionForm.KeyWordColor.ToArgb());
                    Assert.False(optionForm.InsertToneCommand);
                }

                // A missing file leaves the defaults.
                using (OptionForm optionForm = new OptionForm())
                {
                    // A missing file is reported by a negative value instead of an exception.
                    Assert.True(optionForm.LoadOption(strOptionFileName + ".none") < 0);
                    Assert.Equal(100, optionForm.Velocity);
                    Assert.Equal(AccidentalMark.Sharp, optionForm.AccidentalMark);
                    Assert.True(optionForm.InsertToneCommand);
                }
            }
            finally
            {
                File.Delete(strOptionFileName);
            }
        }

        [Fact]
        public void CancelLeavesTheOptionsAsTheyWere()
        {
            using (OptionForm optionForm = new OptionForm())
            {
                // The default colour is captured rather than written out, so only whether it
                // changed matters.
                Color keyWordColor = optionForm.KeyWordColor;
                Assert.Equal(DialogResult.Cancel, EditAndClose(optionForm, "m_CancelButton"));
                Assert.Equal(100, optionForm.Velocity);
                Assert.Equal(AccidentalMark.Sharp, optionForm.AccidentalMark);
                Assert.Equal(keyWordColor.ToArgb(), optionForm.KeyWordColor.ToArgb());
                Assert.True(optionForm.InsertToneCommand);
            }
        }

        // MainForm writes Config.xml and PrintSettings.xml at exit only when the snapshot taken at
        // load differs (!=) from the settings then: two snapshots of the same values are equal.
        [Fact]
        public void ConfigAndPrintSettingsCompareByValue()
        {
            Func<Config> createConfig = () => new Config()
            {
                InitialDirectoryOfOpenTextFileDialog = "/home/a",
                StandardToolStrip = true,
                MusicalTimeIndex = 1,
                TimeBase = TimeBase.TimeBase480,
                MiddleC = MiddleC.C3
            };
            Config config = createConfig();
            // Each call builds a new object, so this compares values, not references. Changing
            // MiddleC alone is enough to make them differ.
            Assert.False(config != createConfig());
            config.MiddleC = MiddleC.C4;
            Assert.True(config != createConfig());
            Assert.True(config != null);

            Func<PrintSettings> createPrintSettings = () => new PrintSettings()
            {
                PrinterName = "PDF",
                PaperName = "A4",
                SourceName = "Auto",
                Margins = new Margins(50, 50, 100, 100)
            };
            PrintSettings printSettings = createPrintSettings();
            Assert.False(printSettings != createPrintSettings());
            // Margins take left, right, top and bottom, so only the bottom margin changes, from
            // 100 to 90.
            printSettings.Margins = new Margins(50, 50, 100, 90);
            Assert.True(printSettings != createPrintSettings());
        }

        // Tools > licence activation (MainForm.MenuItemLicenseActivationInMainMenuStrip_Click): a
        // refused key shows an error and the dialog stays open; cancelling it activates nothing.
        [Fact]
        public void RefusedKeyLeavesTheLicenceDialogOpenAndTheProgramFree()
        {
            bool fStillOpen = false;
            string strError = null;
            // A Forms timer still ticks while the licence dialog's modal loop runs on this thread,
            // so it can drive the dialog.
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                FormLicenseActivation form = Application.OpenForms.OfType<FormLicenseActivation>().FirstOrDefault();
                if (form == null || !form.Visible)
                {
                    return;
                }
                // Stopped first so the steps below run only once.
                timer.Stop();
                Find<TextBox>(form, "m_TextBoxLicenseKey").Text = "ABCD-EFGH-IJKL-MNOP";
                Find<Button>(form, "m_ActivateButton").PerformClick();
                // Read right after Activate: a refused key must leave the dialog shown with no
                // result set.
                fStillOpen = form.Visible && form.DialogResult == DialogResult.None;
                strError = Find<Label>(form, "m_LabelError").Text;
                // Cancel closes the dialog, and Activate then returns false.
                Find<Button>(form, "m_CancelButton").PerformClick();
            };
            timer.Start();

            Assert.False(LicenseActivation.Activate((IWin32Window)null));
            timer.Dispose();
            Assert.True(fStillOpen);
            Assert.NotEmpty(strError);

            bool fFreeVersion;
            // The out overload reports whether the program runs as the free version; no key was
            // activated, so it still does.
            LicenseActivation.Activate(out fFreeVersion);
            Assert.True(fFreeVersion);
        }
    }
}
