/*
 * Drives the MIDI windows the way the main window uses them and checks what reaches the output,
 * read back through WinmmApi.GetSentMessages and reduced by SentNoteOns to note numbers in order.
 * SMF input comes either from a document's own conversion or from WriteSmf, which builds files
 * byte by byte. Play starts a player and waits, pumping messages, until it stops.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AccompClassLibrary;
using ChildFormClassLibrary;
using ChordRichTextBoxClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using FormExClassLibrary;
using FormScoreInputClassLibrary;
using MiddleCComboBoxClassLibrary;
using MidiPlayerFormClassLibrary;
using MidiPlayerParentFormClassLibrary;
using MidiPlayExClassLibrary;
using SaveSmfDialogClassLibrary;
using UserExceptionClassLibrary;
using WinmmApiClassLibrary;
using Xunit;

namespace Project.Tests
{
    public class MidiWindowsTests
    {
        // Waits, pumping messages, until fDone holds (at most 10 s).
        private static void WaitUntil(Func<bool> fDone)
        {
            // When the 1000 tries of about 10 ms run out, the loop simply ends; the caller's next
            // assertion then reports what did not happen.
            for (int i = 0; i < 1000 && !fDone(); i++)
            {
                // DoEvents lets handlers queued on this thread's message loop run, so a flag set
                // by one of them can turn true while the test waits on the same thread.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // The notes switched on at the stand-in device, in order.
        private static int[] SentNoteOns()
        {
            // Status sits in the low byte, with the note and velocity above it: 0x643C90 gives
            // status 0x90, note 60, velocity 100. The 0xF0 mask accepts every channel. Velocity 0
            // is left out, since such a note on ends a note.
            return WinmmApi.GetSentMessages().Where(m => (m & 0xF0) == 0x90 && (m >> 16 & 0x7F) > 0).Select(m => (int)(m >> 8 & 0x7F)).ToArray();
        }

        // An SMF of the given format whose tracks are given as raw MTrk bodies (end of track added).
        private static string WriteSmf(int nFormat, params byte[][] aTrack)
        {
            string strSmfName = Path.GetTempFileName();
            using (BinaryWriter writer = new BinaryWriter(File.Create(strSmfName)))
            {
                // The format goes in the low byte of its two-byte field and the track count in a
                // single byte. The division 0x01E0 is 480 ticks per quarter note.
                writer.Write(new byte[] { (byte)'M', (byte)'T', (byte)'h', (byte)'d', 0, 0, 0, 6, 0, (byte)nFormat, 0, (byte)aTrack.Length, 0x01, 0xE0 });
                foreach (byte[] abTrack in aTrack)
                {
                    // The length counts the four end-of-track bytes written after the body. Only
                    // its lowest byte is written, so a body must stay within 251 bytes.
                    int nLength = abTrack.Length + 4;
                    writer.Write(new byte[] { (byte)'M', (byte)'T', (byte)'r', (byte)'k', 0, 0, 0, (byte)nLength });
                    writer.Write(abTrack);
                    writer.Write(new byte[] { 0, 0xFF, 0x2F, 0 });
                }
            }
            return strSmfName;
        }

        private static int[] Play(MidiPlayerForm player)
        {
            WinmmApi.ClearSentMessages();
            Assert.Equal(1, player.Play());
            WaitUntil(() => !player.IsPlaying);
            return SentNoteOns();
        }

        [Fact]
        public void PlayerPlaysTheNotesOfAnSmfWrittenByTextMidiInOrder()
        {
            // As MainForm does it: the document writes the SMF, and its completion opens it in the player.
            string strSmfName = Path.GetTempFileName();
            using (FormEx document = new FormEx())
            {
                ChordRichTextBox box = new ChordRichTextBox();
                document.Controls.Add(box);
                document.Show();
                box.Text = "Tempo = 480\nTrack1\nC4 120 E4 120 G4 120\n";
                CreateSmfWorkCompletedEventArgs completed = null;
                document.MdiChildCreateSmfWorkCompleted += (sender, e) => completed = e;
                // Returning 1 only starts the work; the SMF names arrive with
                // MdiChildCreateSmfWorkCompleted, which the wait below pumps messages for.
                Assert.Equal(1, box.CreateSmf("Song", strSmfName, MusicalTime.QuadrupleTime, String.Empty, AccompChordItem.ArrangeStyles[0], TimeBase.TimeBase480, MiddleC.C4, 0));
                WaitUntil(() => completed != null);

                MidiPlayEx midiPlayEx = new MidiPlayEx();
                SaveSmfDialog saveSmfDialog = new SaveSmfDialog();
                using (MidiPlayerParentForm parent = new MidiPlayerParentForm(ref midiPlayEx, ref saveSmfDialog))
                {
                    // With MiddleC.C4, the text's C4, E4 and G4 come out as notes 60, 64 and 67.
                    parent.Show(document, completed.SmfNames[0]);
                    Assert.Equal(new[] { 60, 64, 67 }, Play((MidiPlayerForm)parent.Controls.Find("MidiPlayerForm", true)[0]));
                }
            }
            File.Delete(strSmfName);
        }

        [Fact]
        public void PlayerMergesTheTracksOfFormat1InTimeOrderAndRefusesFormat2()
        {
            // Track 1: C at tick 0, then (running status) D at tick 240; track 2: E at tick 0.
            byte[] abTrack1 = { 0, 0x90, 60, 100, 0x81, 0x70, 62, 100, 0x20, 62, 0 };
            // Deltas are variable-length numbers: 0x81 0x70 is 1 × 128 + 112 = 240 ticks, and 0x83
            // 0x60 is 3 × 128 + 96 = 480. Track 1 ends D with a velocity-0 note on.
            byte[] abTrack2 = { 0, 0x90, 64, 100, 0x83, 0x60, 0x80, 64, 0 };
            string strFormat1 = WriteSmf(1, abTrack1, abTrack2);
            string strFormat2 = WriteSmf(2, abTrack1, abTrack2);
            MidiPlayEx midiPlayEx = new MidiPlayEx();
            MidiPlayerForm player = new MidiPlayerForm(ref midiPlayEx);

            player.OpenSmf("Format 1", strFormat1);
            // C and E both fall on tick 0 and come in track order; D, at tick 240, follows.
            Assert.Equal(new[] { 60, 64, 62 }, Play(player));
            Assert.Equal(-3, Assert.Throws<UserException>(() => player.OpenSmf("Format 2", strFormat2)).Code);
            // The song that was open stays.
            Assert.Equal(strFormat1, player.SmfName);
            File.Delete(strFormat1);
            File.Delete(strFormat2);
        }

        [Fact]
        public void ScorePaletteInsertsTheNoteTextAtTheCaretAndSoundsIt()
        {
            ChildForm document = new ChildForm();
            document.BodyText = "Track1 C4 240";
            document.SelectionStart = 7;
            document.SelectionLength = 6;
            MidiPlayEx midiPlayEx = new MidiPlayEx();
            FormScoreInput palette = new FormScoreInput(ref midiPlayEx);
            // Opened on a selected note, the palette takes its length and octave, and replaces it.
            palette.Show(null, document, document.SelectedText);
            Button buttonE = (Button)palette.Controls.Find("m_PitchButton2", true)[0];
            WinmmApi.ClearSentMessages();

            buttonE.PerformClick();
            Assert.Equal("Track1 E4 240", document.BodyText.TrimEnd());
            Assert.Equal(new[] { 64 }, SentNoteOns());

            // The length (an eighth) follows the time base, the octave number follows middle C (same pitch).
            palette.TimeBase = TimeBase.TimeBase96;
            // At 96 ticks per quarter an eighth is 48, and with middle C named C5 the same note 64
            // is written E5. The second note is added after the first instead of replacing it.
            palette.MiddleC = MiddleC.C5;
            buttonE.PerformClick();
            Assert.Equal("Track1 E4 240 E5 48", document.BodyText.TrimEnd());
            Assert.Equal(new[] { 64, 64 }, SentNoteOns());
            palette.Dispose();
            document.Dispose();
        }

        [Fact]
        public void ReplacingOrClosingTheArrangementListDeletesItsTemporaryFiles()
        {
            byte[] abTrack = { 0, 0x90, 60, 100, 0x60, 0x80, 60, 0 };
            string[] astrOld = { WriteSmf(0, abTrack), WriteSmf(0, abTrack) };
            string[] astrNew = { WriteSmf(0, abTrack) };
            MidiPlayEx midiPlayEx = new MidiPlayEx();
            SaveSmfDialog saveSmfDialog = new SaveSmfDialog();
            MidiPlayerParentForm player = new MidiPlayerParentForm(ref midiPlayEx, ref saveSmfDialog);
            Assert.True(player.IsSmfSaved);

            player.Show(null, "Song", astrOld, "Style");
            Assert.True(player.EnabledAccompComponents);
            Assert.False(player.IsSmfSaved);

            // Showing a new list deletes every file of the list it replaces.
            player.Show(null, "Song", astrNew, "Style");
            Assert.False(astrOld.Any(File.Exists));
            Assert.True(File.Exists(astrNew[0]));

            player.Dispose();
            // Disposing the player deletes the files of the list it still shows.
            Assert.False(File.Exists(astrNew[0]));
        }
    }
}
