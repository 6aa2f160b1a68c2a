/*
 * Checks the chord parser and the keyboard picture against the values other code reads from them.
 * Chord.Validate must accept chord symbols and refuse plain words. A Chord's fields give the bass
 * and root as pitch classes and the other degrees as semitones above the root, and Transpose
 * rewrites the symbol in the chosen spelling. The picture test turns a Bitmap into RTF hex with
 * ToPictureRtf and reads it back with ReadLikeChordRichTextBox, so the twelve bytes after the
 * marker must sit where the rich text box looks for them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using ChordClassLibrary;
using KeyBoardImageClassLibrary;
using Xunit;

namespace Project.Tests
{
    public class ChordTests
    {
        [Fact]
        public void Validate_TellsChordsFromLyrics()
        {
            foreach (string s in new[] { "C", "Am7", "F#m7-5", "B♭M7", "Ebadd9", "G7(b9,13)", "Csus4", "Cdim7", "Am7/G", "ConE", "C69" })
                Assert.True(Chord.Validate(s), s);
            foreach (string s in new[] { "", "NC", "Hello", "Cx", "CM", "C/", "Con", "C7(9", "さくら" })
                Assert.False(Chord.Validate(s), s);
        }

        [Fact]
        public void Chord_GivesRootBaseAndIntervals()
        {
            // Bass G (7) and root A (9) are pitch classes with C as 0; the minor third 3, flat
            // fifth 6 and seventh 10 are semitones above the root, and absent degrees stay 0.
            Chord chord = new Chord("Am7-5/G");
            Assert.Equal(new[] { 7, 9, 0, 3, 0, 6, 0, 10, 0, 0, 0 },
                new[] { chord.Base, chord.Root, chord.Second, chord.Third, chord.Fourth, chord.Fifth, chord.Sixth, chord.Seventh, chord.Ninth, chord.Eleventh, chord.Thirteenth });
            Assert.True(chord.IsBase);

            // Without a bass, Base is -1; sus4 puts 5 in Fourth, and tensions go past the octave:
            // #9 is 15 and 13 is 21.
            chord = new Chord("D♭7sus4(#9,13)");
            Assert.Equal(new[] { -1, 1, 0, 0, 5, 7, 0, 10, 15, 0, 21 },
                new[] { chord.Base, chord.Root, chord.Second, chord.Third, chord.Fourth, chord.Fifth, chord.Sixth, chord.Seventh, chord.Ninth, chord.Eleventh, chord.Thirteenth });
            Assert.False(chord.IsBase);

            // A diminished seventh is 9, and M9 brings the major seventh 11 along with the ninth
            // 14.
            Assert.Equal(new[] { 3, 6, 9 }, new[] { new Chord("Cdim7").Third, new Chord("Cdim7").Fifth, new Chord("Cdim7").Seventh });
            Assert.Equal(new[] { 11, 14 }, new[] { new Chord("CM9").Seventh, new Chord("CM9").Ninth });
        }

        [Fact]
        public void Transpose_RewritesRootAndOnBassInTheChosenSpelling()
        {
            Chord chord = new Chord("Am7/G");
            // Up one semitone moves root 9 to 10 and bass 7 to 8, spelled A# and G# with Sharp;
            // the call gives 1.
            Assert.Equal(1, chord.Transpose(1, AccidentalMark.Sharp, NotationOfFlat.Half));
            Assert.Equal("A#m7/G#", chord.ChordString);
            Assert.Equal(7, chord.ChordStringLength);
            Assert.Equal(new[] { 10, 8 }, new[] { chord.Root, chord.Base });

            chord = new Chord("E");
            chord.Transpose(-1, AccidentalMark.Flat, NotationOfFlat.Half);
            Assert.Equal("Eb", chord.ChordString);

            chord = new Chord("F#m7-5onC#");
            // Full spells each flat with ♭, one character, so the result is ten long; C# (1) down
            // 3 wraps to 10, which is B♭.
            chord.Transpose(-3, AccidentalMark.Flat, NotationOfFlat.Full);
            Assert.Equal("E♭m7-5onB♭", chord.ChordString);
            Assert.Equal(10, chord.ChordStringLength);

            chord = new Chord("B");
            // B is 11; plus 13 gives 24, which wraps round to C (0).
            chord.Transpose(13, AccidentalMark.Sharp, NotationOfFlat.Half);
            Assert.Equal("C", chord.ChordString);

            Assert.True(new Chord("Hello").Transpose(1, AccidentalMark.Sharp, NotationOfFlat.Half) < 0);
        }

        /// <summary>
        /// Reads a picture's RTF the way ChordRichTextBox.PlayChord / TransposeKeyBoardImage do:
        /// the lowercase hex of "CHORD", then kind, base, root … thirteenth, two hex digits each.
        /// </summary>
        private static int[] ReadLikeChordRichTextBox(string strSelectedRtf)
        {
            // ToPictureRtf breaks the hex into lines, so the breaks are removed first; a marker or
            // value split by one would be missed.
            strSelectedRtf = strSelectedRtf.Replace("\r\n", string.Empty);
            string strImage = "CHORD";
            // Each letter's byte is above 0x0F, so {0:x} gives two lowercase digits per letter and
            // the marker is ten hex characters.
            string strCode = string.Format("{0:x}{1:x}{2:x}{3:x}{4:x}", (byte)strImage[0], (byte)strImage[1], (byte)strImage[2], (byte)strImage[3], (byte)strImage[4]);
            int nPosition = strSelectedRtf.IndexOf(strCode);
            Assert.True(nPosition >= 0);
            nPosition += strCode.Length;
            int[] nValues = new int[12];
            for (int i = 0; i < nValues.Length; i++, nPosition += 2)
                nValues[i] = Convert.ToByte(Convert.ToInt32(strSelectedRtf.Substring(nPosition, 2), 16));
            return nValues;
        }

        /// <summary>The picture as RichEdit writes it into RTF: a 24-bit DIB in lowercase hex, in lines of 128.</summary>
        private static string ToPictureRtf(Bitmap bmp)
        {
            Assert.Equal(PixelFormat.Format24bppRgb, bmp.PixelFormat);
            byte[] byBmp;
            using (MemoryStream stream = new MemoryStream())
            {
                bmp.Save(stream, ImageFormat.Bmp);
                byBmp = stream.ToArray();
            }
            // Offset 28 is the bit count in the info header: 14 bytes of file header plus 14 into
            // the info header.
            Assert.Equal(24, BitConverter.ToInt16(byBmp, 28));
            StringBuilder rtf = new StringBuilder(@"{\rtf1{\pict\dibitmap0 ");
            // Starting at 14 skips the BMP file header and leaves the DIB; a break every 64 bytes
            // gives lines of 128 hex digits.
            for (int i = 14; i < byBmp.Length; i++)
            {
                if ((i - 14) % 64 == 0) rtf.Append("\r\n");
                rtf.Append(byBmp[i].ToString("x2"));
            }
            return rtf.Append("}}").ToString();
        }

        [Fact]
        public void KeyBoardImage_CarriesKindAndNotesWhereChordRichTextBoxReadsThem()
        {
            Assert.Null(KeyBoardImage.CreateKeyBoardImage(KeyBoardImage.KindCount));
            for (int nKind = 0; nKind < KeyBoardImage.KindCount; nKind++)
            {
                // The base byte carries 0x10 when a bass is set: G gives 0x17, and the unwrapped
                // base 13 and root 14 come back as 0x11 and 2.
                KeyBoardImage keyBoardImage = KeyBoardImage.CreateKeyBoardImage(nKind);
                Assert.Null(keyBoardImage.Create(new Chord("Hello")));
                using (Bitmap bmp = keyBoardImage.Create(new Chord("Am7/G")))
                {
                    // kind, base (0x10 | G), root A, 2nd … 13th as intervals from the root
                    Assert.Equal(new[] { nKind, 0x17, 9, 0, 3, 0, 7, 0, 10, 0, 0, 0 }, ReadLikeChordRichTextBox(ToPictureRtf(bmp)));
                    // The A key (6th white key) carries the root mark; the marker pixels stay in the top row.
                    Assert.Equal(keyBoardImage.MarkColorOfRootNote.ToArgb(), bmp.GetPixel(55, 33).ToArgb());
                }
                // TransposeKeyBoardImage passes base and root moved but not wrapped (1A + 3 = 13).
                using (Bitmap bmp = keyBoardImage.Create(13, true, 14, 0, 4, 0, 7, 0, 0, 0, 0, 0))
                    Assert.Equal(new[] { nKind, 0x11, 2, 0, 4, 0, 7, 0, 0, 0, 0, 0 }, ReadLikeChordRichTextBox(ToPictureRtf(bmp)));
                keyBoardImage.Dispose();
            }
        }
    }
}
