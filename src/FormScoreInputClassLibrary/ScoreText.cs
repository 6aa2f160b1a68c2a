using System;
using System.Text.RegularExpressions;
using DeltaTimeComboBoxClassLibrary;
using MiddleCComboBoxClassLibrary;

namespace FormScoreInputClassLibrary
{
    /// <summary>
    /// 楽譜入力とキーボード入力が挿入する音符のテキスト（TextMidi が読む形式）を作ります。
    /// 音符は「音名＋オクターブ番号 長さ」（例：E4 480）、休符は「R 長さ」です。
    /// 長さはティック数、オクターブ番号はミドルC（ノート番号 60）を MiddleC の番号とする数え方です。
    /// 音名は英字で書きます（Mono の RichTextBox は、RTF を経由すると日本語の文字を壊すため）。
    /// </summary>
    public static class ScoreText
    {
        /// <summary>
        /// 半音ごとの音名（C（ド）から B（シ）まで）。
        /// </summary>
        public static readonly string[] NoteNames = { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B" };

        /// <summary>
        /// 休符の語。
        /// </summary>
        public const string RestName = "R";

        /// <summary>
        /// 音符の長さの名前。インデックス i の長さは、全音符の 2 の i 乗分の 1 です。
        /// </summary>
        public static readonly string[] LengthNames = { "全音符", "2分音符", "4分音符", "8分音符", "16分音符", "32分音符" };

        /// <summary>
        /// 長さのインデックス（LengthNames）の音符のティック数。付点なら 1.5 倍です。
        /// </summary>
        public static int GetLength(TimeBase timeBase, int nLengthIndex, bool fDotted)
        {
            int nLength = (int)timeBase * 4 >> nLengthIndex;
            return fDotted ? nLength * 3 / 2 : nLength;
        }

        /// <summary>
        /// ティック数 nLength（付点を含む）に当たる音符の長さのインデックスと付点。当たる音符が無ければ false。
        /// </summary>
        public static bool FindLength(TimeBase timeBase, int nLength, out int nLengthIndex, out bool fDotted)
        {
            for (nLengthIndex = 0; nLengthIndex < LengthNames.Length; nLengthIndex++)
            {
                foreach (bool fDot in new bool[] { false, true })
                {
                    if (GetLength(timeBase, nLengthIndex, fDot) == nLength)
                    {
                        fDotted = fDot;
                        return true;
                    }
                }
            }
            fDotted = false;
            return false;
        }

        /// <summary>
        /// ノート番号 nOctaveBlock * 12 から始まるオクターブの番号（MiddleC の数え方）。
        /// </summary>
        public static int GetOctaveName(int nOctaveBlock, MiddleC middleC)
        {
            // ミドルC（60）はオクターブ 5 の先頭。C3, C4, C5 はそれぞれ 3, 4, 5 と数える。
            return nOctaveBlock - 5 + 3 + (int)middleC;
        }

        /// <summary>
        /// 音符のテキスト。例：ノート番号 64、長さ 480、MiddleC.C4 なら "E4 480"。
        /// </summary>
        public static string MakeNoteText(int nNoteNo, int nLength, MiddleC middleC)
        {
            return NoteNames[nNoteNo % 12] + GetOctaveName(nNoteNo / 12, middleC) + " " + nLength;
        }

        /// <summary>
        /// 休符のテキスト。例："R 480"。
        /// </summary>
        public static string MakeRestText(int nLength)
        {
            return RestName + " " + nLength;
        }

        /// <summary>
        /// 音符か休符のテキスト（前後の空白は無視）を読みます。
        /// </summary>
        /// <param name="strText">テキスト</param>
        /// <param name="middleC">オクターブ番号の数え方</param>
        /// <param name="nNoteNo">ノート番号（休符なら -1）</param>
        /// <param name="nLength">長さ</param>
        /// <returns>読めたら true</returns>
        public static bool TryParse(string strText, MiddleC middleC, out int nNoteNo, out int nLength)
        {
            nNoteNo = -1;
            nLength = 0;
            Match match = Regex.Match(strText.Trim(), @"^(\D+?)(-?\d+)?\s+(\d+)$");
            if (!match.Success)
            {
                return false;
            }
            nLength = int.Parse(match.Groups[3].Value);
            if (match.Groups[1].Value == RestName && !match.Groups[2].Success)
            {
                return true;
            }
            int nPitch = Array.IndexOf(NoteNames, match.Groups[1].Value);
            if (nPitch < 0 || !match.Groups[2].Success)
            {
                return false;
            }
            nNoteNo = (int.Parse(match.Groups[2].Value) + 5 - 3 - (int)middleC) * 12 + nPitch;
            return nNoteNo >= 0 && nNoteNo <= 127;
        }
    }
}
