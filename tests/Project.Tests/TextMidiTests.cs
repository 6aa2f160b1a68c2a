/*
 * Checks playing and SMF writing end to end by driving a ChordRichTextBox on a shown FormEx.
 * CreateDocument builds the box and its player. Each test then calls PlayText or CreateSmf and
 * uses WaitFor to pump the message loop until playback stops or the form's completion event fires.
 * Played notes are compared with the short messages that WinmmApi records, which a test clears
 * before it plays. Written files are parsed by ReadSmf, and Channel drops their meta events before
 * comparison.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AccompClassLibrary;
using ChordRichTextBoxClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using FormExClassLibrary;
using MiddleCComboBoxClassLibrary;
using MidiPlayExClassLibrary;
using WinmmApiClassLibrary;
using Xunit;

namespace Project.Tests
{
    // Play and SMF creation go through ChordRichTextBox.PlayText / CreateSmf with the arguments ChildForm passes.
    public class TextMidiTests
    {
        /// <summary>
        /// Packs a short message with the status in the low byte, the note in the second byte and
        /// the velocity in the third; NoteOn(1, 60, 100) gives 0x91 | 0x3C00 | 0x640000 = 0x643C91.
        /// </summary>
        private static uint NoteOn(int nChannel, int nNoteNo, int nVelocity) { return (uint)(0x90 | nChannel | (nNoteNo << 8) | (nVelocity << 16)); }
        /// <summary>
        /// The third byte stays zero, which matches what the player is expected to send.
        /// </summary>
        private static uint NoteOff(int nChannel, int nNoteNo) { return (uint)(0x80 | nChannel | (nNoteNo << 8)); }

        /// <summary>
        /// Pumps messages while polling, because completion arrives through the form's events. It
        /// gives up after ten seconds without failing, so a timeout shows up in the next assertion
        /// instead.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (!done() && (stopwatch.ElapsedMilliseconds < 10000))
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Shows the form before the player and text are set, so the box already has a window when
        /// the text arrives.
        /// </summary>
        private static ChordRichTextBox CreateDocument(FormEx form, string strText)
        {
            ChordRichTextBox chordRichTextBox = new ChordRichTextBox();
            form.Controls.Add(chordRichTextBox);
            form.Show();
            chordRichTextBox.MidiPlayEx = new MidiPlayEx();
            chordRichTextBox.Text = strText;
            return chordRichTextBox;
        }

        // Each track of an SMF as { tick, status, data1, data2 }; a meta event as { tick, 0xFF, type, value }.
        private static List<List<int[]>> ReadSmf(string strSmfName)
        {
            byte[] by = File.ReadAllBytes(strSmfName);
            Assert.Equal("MThd", System.Text.Encoding.ASCII.GetString(by, 0, 4));
            Assert.Equal(1, by[9]);
            List<List<int[]>> tracks = new List<List<int[]>>();
            // The header chunk takes 14 bytes: "MThd", a 4-byte length and 6 data bytes. Byte 9 is
            // the low byte of the format and byte 11 is the low byte of the track count.
            int p = 14;
            // Reads a variable-length number and advances p. Each byte with its top bit set adds 7
            // bits and continues the number. For example, 0x83 0x60 gives (3 << 7) | 0x60 = 480.
            Func<int> readLength = () => { int n = 0; while (by[p] >= 0x80) n = (n << 7) | (by[p++] & 0x7F); return (n << 7) | by[p++]; };
            for (int t = 0; t < by[11]; t++)
            {
                // A track chunk is "MTrk" followed by a big-endian length, so nEnd is the first
                // byte after the chunk.
                int nEnd = p + 8 + ((by[p + 4] << 24) | (by[p + 5] << 16) | (by[p + 6] << 8) | by[p + 7]);
                List<int[]> events = new List<int[]>();
                int nTick = 0;
                for (p += 8; p < nEnd;)
                {
                    // Deltas add up into an absolute tick, so expected events can be written as
                    // positions in the song.
                    nTick += readLength();
                    int nStatus = by[p++];
                    // A meta value is read big-endian, except for a time signature (0x58), which
                    // keeps only its numerator. Other events take two data bytes, except 0xCn and
                    // 0xDn, which take one.
                    if (nStatus == 0xFF)
                    {
                        int nType = by[p++], nLength = readLength(), nValue = 0;
                        for (int i = 0; i < nLength; i++) nValue = (nValue << 8) | by[p + i];
                        events.Add(new int[] { nTick, 0xFF, nType, nType == 0x58 ? by[p] : nValue });
                        p += nLength;
                    }
                    else events.Add(new int[] { nTick, nStatus, by[p++], (nStatus & 0xE0) == 0xC0 ? 0 : by[p++] });
                }
                tracks.Add(events);
            }
            return tracks;
        }

        /// <summary>
        /// Drops meta events so that track names and end-of-track markers don't enter the
        /// comparisons.
        /// </summary>
        private static int[][] Channel(List<int[]> events)
        {
            return events.Where(ev => ev[1] != 0xFF).ToArray();
        }

        [Fact]
        public void PlayTextSendsTheTrackAtTheCaretInOrder()
        {
            using (FormEx form = new FormEx())
            {
                ChordRichTextBox chordRichTextBox = CreateDocument(form, "Tempo = 600 // fast\nTrack2\nTone = 5\nC4 48 R 48 E4 48\nChordTrack // chords\nG7 96 NC 48\n");

                // From Track2 to the next track command: the track's tone before the caret (none: program 1), the
                // Tone command, then each note on and off in turn, also where a line ends right after its last word.
                WinmmApi.ClearSentMessages();
                chordRichTextBox.SelectionStart = chordRichTextBox.Text.IndexOf("Track2");
                Assert.Equal(1, chordRichTextBox.PlayText(TimeBase.TimeBase480, MiddleC.C4, 0, 48));
                WaitFor(() => !chordRichTextBox.IsPlaying && !chordRichTextBox.ReadOnly);
                // No earlier tone gives program byte 0, and "Tone = 5" gives 4, both on channel
                // index 1. The rest R sends nothing.
                Assert.Equal(new uint[] { 0x00C1, 0x04C1, NoteOn(1, 60, 100), NoteOff(1, 60), NoteOn(1, 64, 100), NoteOff(1, 64) }, WinmmApi.GetSentMessages());

                // The chord track sounds each chord as a block on channel 16, voiced from the range up.
                WinmmApi.ClearSentMessages();
                chordRichTextBox.SelectionStart = chordRichTextBox.Text.IndexOf("G7");
                // With a third argument of 2, G7 sounds two semitones up as A7, so 57, 61, 64 and
                // 67 are A, C#, E and G. 0xCF is program 0 on channel index 15.
                Assert.Equal(1, chordRichTextBox.PlayText(TimeBase.TimeBase480, MiddleC.C4, 2, 48));
                WaitFor(() => !chordRichTextBox.IsPlaying && !chordRichTextBox.ReadOnly);
                int[] noteNos = { 57, 61, 64, 67 };
                Assert.Equal(new uint[] { 0xCF }.Concat(noteNos.Select(n => NoteOn(15, n, 100))).Concat(noteNos.Select(n => NoteOff(15, n))), WinmmApi.GetSentMessages());
            }
        }

        [Fact]
        public void CreateSmfWritesEachTrackWithItsNotes()
        {
            // GetTempFileName creates an empty file, which CreateSmf then writes over.
            string strSmfName = Path.GetTempFileName();
            using (FormEx form = new FormEx())
            {
                ChordRichTextBox chordRichTextBox = CreateDocument(form, "Tempo = 150\nKey = -1\nTrack1\nTone = 25\nC4 480 B4 240 C5 240 F#3 480\nTrack2\nVelocity = 80 PedOn\nG3 960\nTrack1\nR 480 A 480\n");
                CreateSmfWorkCompletedEventArgs completed = null;
                form.MdiChildCreateSmfWorkCompleted += (sender, e) => completed = e;

                Assert.Equal(1, chordRichTextBox.CreateSmf("Song", strSmfName, MusicalTime.QuadrupleTime, "ポップス", AccompChordItem.ArrangeStyles[0], TimeBase.TimeBase480, MiddleC.C4, 0));
                WaitFor(() => completed != null);

                Assert.Equal(new string[] { strSmfName }, completed.SmfNames);
                Assert.Equal(strSmfName, chordRichTextBox.SmfName);
                List<List<int[]>> tracks = ReadSmf(strSmfName);
                Assert.Equal(3, tracks.Count);
                // Tempo 150 gives 60,000,000 / 150 = 400000 microseconds per quarter. "Key = -1"
                // gives one flat and major, stored as 0xFF00.
                Assert.Contains(tracks[0], ev => ev[1] == 0xFF && ev[2] == 0x51 && ev[3] == 400000);
                Assert.Contains(tracks[0], ev => ev[1] == 0xFF && ev[2] == 0x59 && ev[3] == 0xFF00);
                // "Tone = 25" becomes program 24. The key's flat turns B4 into 70. The second
                // "Track1" continues the same track after the rest, so the A with no octave number
                // starts at 1920 and sounds as 69.
                Assert.Equal(new int[][]
                {
                    new[] { 0, 0xC0, 24, 0 }, new[] { 0, 0x90, 60, 100 }, new[] { 480, 0x80, 60, 0 }, new[] { 480, 0x90, 70, 100 },
                    new[] { 720, 0x80, 70, 0 }, new[] { 720, 0x90, 72, 100 }, new[] { 960, 0x80, 72, 0 }, new[] { 960, 0x90, 54, 100 },
                    new[] { 1440, 0x80, 54, 0 }, new[] { 1920, 0x90, 69, 100 }, new[] { 2400, 0x80, 69, 0 },
                }, Channel(tracks[1]));
                // PedOn becomes controller 64 at 127 on channel index 1, and "Velocity = 80" sets
                // G3 (55) to velocity 80.
                Assert.Equal(new int[][] { new[] { 0, 0xB1, 64, 127 }, new[] { 0, 0x91, 55, 80 }, new[] { 960, 0x81, 55, 0 } }, Channel(tracks[2]));
            }
            File.Delete(strSmfName);
        }

        [Fact]
        public void CreateSmfOfAChordTrackWritesOneArrangementPerPattern()
        {
            using (FormEx form = new FormEx())
            {
                ChordRichTextBox chordRichTextBox = CreateDocument(form, "ChordTrack\nC 1920 G/B 960\n");
                CreateSmfWorkCompletedEventArgs completed = null;
                form.MdiChildCreateSmfWorkCompleted += (sender, e) => completed = e;
                AccompChordItem style = AccompChordItem.ArrangeStyles[0];

                // An empty SMF name still yields files; one file is written per pattern of the
                // style.
                Assert.Equal(1, chordRichTextBox.CreateSmf("Song.txt", string.Empty, MusicalTime.TripleTime, style.Name, style, TimeBase.TimeBase480, MiddleC.C4, 2));
                WaitFor(() => completed != null);

                Assert.Equal(style.PatternCount, completed.SmfNames.Length);
                Assert.Equal("Song.txt", completed.Title);
                Assert.Equal(style.Name, completed.ArrangeStyle);
                List<List<int[]>> tracks = ReadSmf(completed.SmfNames[0]);
                Assert.Contains(tracks[0], ev => ev[1] == 0xFF && ev[2] == 0x58 && ev[3] == 3);
                // The bass of the first pattern: twice in each 3/4 bar that the chord reaches, cut at the
                // bar and at the chord's end; the on-bass of D/C# (G/B two semitones up) in the octave below.
                Assert.Equal(new int[][] { new[] { 0, 38 }, new[] { 960, 38 }, new[] { 1440, 38 }, new[] { 1920, 37 } },
                    Channel(tracks[1]).Where(ev => ev[1] == 0x9F && ev[2] < 48).Select(ev => new[] { ev[0], ev[2] }).ToArray());
                // Every pattern file is deleted, not just the one that was read.
                foreach (string strSmfName in completed.SmfNames) File.Delete(strSmfName);
            }
        }

        [Fact]
        public void AMalformedWordIsReportedWithItsLineAndColumn()
        {
            string strText = "Tempo = 120 // tempo\nTrack1 // melody\nC4 480 X4 480 // notes\n";
            using (FormEx form = new FormEx())
            {
                ChordRichTextBox chordRichTextBox = CreateDocument(form, strText);
                WinmmApi.ClearSentMessages();
                chordRichTextBox.SelectionStart = strText.IndexOf("Track1");
                // A negative result marks a refused parse.
                Assert.True(chordRichTextBox.PlayText(TimeBase.TimeBase480, MiddleC.C4, 0, 48) < 0);
                Assert.Contains("3 行、8 列： \"C4 480 X4 480\"", chordRichTextBox.LastError);
                // Nothing may sound: this rejects any note-on status (0x9n) in the recorded
                // messages.
                Assert.DoesNotContain(WinmmApi.GetSentMessages(), dwMsg => (dwMsg & 0xF0) == 0x90);

                // An unfinished command is refused the same way when the SMF is written, and no file is left.
                chordRichTextBox.Text = strText.Replace("X4 480", "D4");
                List<string> output = new List<string>();
                CreateSmfWorkCompletedEventArgs completed = null;
                form.MdiChildAppendOutputTextLine += (sender, e) => output.Add(e.Text);
                form.MdiChildCreateSmfWorkCompleted += (sender, e) => completed = e;
                // GetRandomFileName only builds a name, so File.Exists below shows whether
                // CreateSmf left a file.
                string strSmfName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                chordRichTextBox.CreateSmf("Song", strSmfName, MusicalTime.QuadrupleTime, "ポップス", AccompChordItem.ArrangeStyles[0], TimeBase.TimeBase480, MiddleC.C4, 0);
                WaitFor(() => completed != null);
                // A failed write reports a null list of names, and the error goes to the output
                // lines instead.
                Assert.Null(completed.SmfNames);
                Assert.Contains(output, strLine => strLine.Contains("3 行、8 列"));
                Assert.False(File.Exists(strSmfName));
            }
        }
    }
}
