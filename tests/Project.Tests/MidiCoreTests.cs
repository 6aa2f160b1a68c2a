using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ChordPlay2ClassLibrary;
using MidiOutClassLibrary;
using MidiPlayExClassLibrary;
using WinmmApiClassLibrary;
using Xunit;

namespace Project.Tests
{
    public class MidiCoreTests
    {
        private static uint NoteOn(int nNoteNo) { return (uint)(0x90 | (nNoteNo << 8) | (100 << 16)); }
        private static uint NoteOff(int nNoteNo) { return (uint)(0x80 | (nNoteNo << 8)); }

        private static uint[] WaitForMessages(int nCount)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            while ((WinmmApi.GetSentMessages().Length < nCount) && (stopwatch.ElapsedMilliseconds < 5000)) Thread.Sleep(10);
            return WinmmApi.GetSentMessages();
        }

        // Am7 on G (as MainForm sets the player up and ChordRichTextBox.PlayChord passes a chord's notes): the bass
        // in the octave below Range, the root in the octave from Range, the rest above the root; block chord or
        // arpeggio (low to high, one note at a time), then every note off after MilliSeconds.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PlaySendsNoteOnAndNoteOffForTheChordsNotes(bool fArpeggio)
        {
            MidiPlayEx midiPlayEx = new MidiPlayEx();
            ChordPlay2 chordPlay = new ChordPlay2(ref midiPlayEx);
            chordPlay.GmProgram = GmProgram.AcousticGuitarNylon;
            chordPlay.MilliSeconds = 50;
            chordPlay.MilliSecondsOfEachSoundInArpeggio = 200;
            chordPlay.Velocity = 100;
            chordPlay.Range = 48;
            WinmmApi.ClearSentMessages();

            Assert.Equal(1, chordPlay.Play(7, true, 9, 0, 3, 0, 7, 0, 10, 0, 0, 0, fArpeggio));
            Assert.Equal(fArpeggio ? 2 : 6, WinmmApi.GetSentMessages().Length);

            int[] noteNos = { 43, 57, 60, 64, 67 };
            uint[] expected = new uint[] { 0x18C0 }.Concat(noteNos.Select(NoteOn)).Concat(noteNos.Select(NoteOff)).ToArray();
            Assert.Equal(expected, WaitForMessages(expected.Length));
            midiPlayEx.Dispose();
        }

        [Fact]
        public void StopTurnsTheSoundingNotesOffAtOnce()
        {
            MidiPlayEx midiPlayEx = new MidiPlayEx();
            ChordPlay2 chordPlay = new ChordPlay2(ref midiPlayEx);
            chordPlay.MilliSeconds = 10000;
            chordPlay.Range = 60;
            WinmmApi.ClearSentMessages();

            Assert.Equal(1, chordPlay.Play(0, false, 14, 0, 4, 0, 7, 0, 0, 0, 0, 0, false));
            chordPlay.Stop();

            Assert.Equal(new uint[] { 0xC0, NoteOn(62), NoteOn(66), NoteOn(69), NoteOff(62), NoteOff(66), NoteOff(69) }, WinmmApi.GetSentMessages());
            Thread.Sleep(50);
            Assert.Equal(7, WinmmApi.GetSentMessages().Length);
            midiPlayEx.Dispose();
        }
    }
}
