/*
 * Turns each chord of a progression into accompaniment notes for a chosen arrangement style. A
 * style is a fixed list of one-bar patterns, and each pattern lists hits that give sixteenth-note
 * positions, a length, an octave shift and the chord-tone roles to sound. The styles are built
 * once in a static array in display order. A caller picks a style and a pattern index, then calls
 * CreateAccompNotes once per chord, and each call appends {start tick, length, note number}
 * triples to the list it is given.
 */
using System;
using System.Collections.Generic;

namespace AccompClassLibrary
{
    #region AccompChordItem
    /// <summary>
    /// 伴奏のアレンジスタイルです。コード進行の各コードを、スタイルの伴奏パターンで演奏する音符に変えます。
    /// <para>ひとつのスタイルは複数の伴奏パターンを持ち、SMF はパターンごとに作成されます。</para>
    /// </summary>
    public class AccompChordItem
    {
        #region 伴奏パターン
        /// <summary>
        /// 伴奏パターンの中の、同じ音長と音の役割で鳴らす音符の組です。
        /// <para>位置と音長は 16 分音符単位、オクターブはコードのルート音を置く音域（ChordPlay2.Range）からのずれです。
        /// オクターブがマイナスのルート音はベース音（ルート音の１オクターブ下、オンコードはその指定音）になります。</para>
        /// </summary>
        private class AccompHit
        {
            public AccompHit(int[] nPositions, int nLength, int nOctave, params ChordNoteType[] roles)
            {
                Positions = nPositions;
                Length = nLength;
                Octave = nOctave;
                Roles = roles;
            }

            public readonly int[] Positions;  //小節内の位置（16 分音符単位）
            public readonly int Length;  //音長（16 分音符単位）
            public readonly int Octave;  //オクターブのずれ
            public readonly ChordNoteType[] Roles;  //鳴らすコードの構成音
        }

        /// <summary>
        /// １小節（四拍子）の伴奏パターンです。三拍子では３拍目までを使います。
        /// </summary>
        private class AccompPattern
        {
            public AccompPattern(string strName, params AccompHit[] hits)
            {
                Name = strName;
                Hits = hits;
            }

            public readonly string Name;  //パターン名
            public readonly AccompHit[] Hits;  //音符の組
        }
        #endregion

        #region 初期化
        private AccompChordItem(string strName, params AccompPattern[] patterns)
        {
            m_strName = strName;
            // The array order fixes the pattern numbers that GetPatternName and CreateAccompNotes
            // accept, 0 to PatternCount - 1; any other index throws IndexOutOfRangeException when
            // the array is read.
            m_Patterns = patterns;
        }

        //
        // アレンジスタイル
        //
        private static readonly AccompChordItem[] m_ArrangeStyles = new AccompChordItem[]
        {
            new AccompChordItem("ポップス",
                new AccompPattern("8ビート",
                    new AccompHit(new int[] { 0, 8 }, 8, -1, ChordNoteType.Root),
                    new AccompHit(new int[] { 0, 2, 4, 6, 8, 10, 12, 14 }, 2, 1, ChordNoteType.Root, ChordNoteType.Third, ChordNoteType.Fifth)),
                new AccompPattern("4ビート",
                    new AccompHit(new int[] { 0, 4, 8, 12 }, 4, -1, ChordNoteType.Root),
                    new AccompHit(new int[] { 0, 4, 8, 12 }, 4, 1, ChordNoteType.Root, ChordNoteType.Third, ChordNoteType.Fifth, ChordNoteType.Seventh))),
            new AccompChordItem("バラード",
                new AccompPattern("アルペジオ",
                    new AccompHit(new int[] { 0 }, 16, -1, ChordNoteType.Root),
                    new AccompHit(new int[] { 0, 8 }, 2, 1, ChordNoteType.Root),
                    new AccompHit(new int[] { 2, 6, 10, 14 }, 2, 1, ChordNoteType.Fifth),
                    new AccompHit(new int[] { 4, 12 }, 2, 2, ChordNoteType.Third)),
                new AccompPattern("ホールド",
                    new AccompHit(new int[] { 0 }, 16, -1, ChordNoteType.Root),
                    new AccompHit(new int[] { 0 }, 16, 1, ChordNoteType.Root, ChordNoteType.Third, ChordNoteType.Fifth, ChordNoteType.Sixth, ChordNoteType.Seventh))),
        };
        #endregion

        #region フィールド変数
        private string m_strName;  //スタイル名
        private AccompPattern[] m_Patterns;  //伴奏パターン
        #endregion

        #region プロパティ
        /// <summary>
        /// アレンジスタイルを、アレンジスタイルのコンボボックスに並べる順に取得します。
        /// </summary>
        public static AccompChordItem[] ArrangeStyles { get { return m_ArrangeStyles; } }

        /// <summary>
        /// スタイル名を取得します。
        /// </summary>
        public string Name { get { return m_strName; } }

        /// <summary>
        /// 伴奏パターンの数を取得します。
        /// </summary>
        public int PatternCount { get { return m_Patterns.Length; } }
        #endregion

        #region メソッド
        public override string ToString()
        {
            // Returning the style name lets a combo box holding these objects show the name as the
            // item text.
            return m_strName;
        }

        /// <summary>
        /// 伴奏パターン名を取得します。
        /// </summary>
        public string GetPatternName(int nPattern)
        {
            return m_Patterns[nPattern].Name;
        }

        /// <summary>
        /// １つのコードの伴奏の音符を作成します。パターンはコードの始まりから小節の長さごとに繰り返し、コードの終わりで切れます。
        /// </summary>
        /// <param name="nPattern">伴奏パターンの番号</param>
        /// <param name="musicalTime">拍子</param>
        /// <param name="nTimeBase">四分音符あたりのティック数</param>
        /// <param name="nTick">コードの開始位置（ティック）</param>
        /// <param name="nLength">コードの長さ（ティック）</param>
        /// <param name="nChordNoteNos">コードの構成音のノート番号（ChordNoteType の順、ない音は負値）</param>
        /// <param name="nBassNoteNo">ベース音のノート番号</param>
        /// <param name="accompNotes">作成した音符（開始位置、長さ、ノート番号）を加えるリスト</param>
        public void CreateAccompNotes(int nPattern, MusicalTime musicalTime, int nTimeBase, int nTick, int nLength, int[] nChordNoteNos, int nBassNoteNo, List<int[]> accompNotes)
        {
            // One sixteenth note in ticks: with 480 ticks per quarter this is 120, so a 4/4 bar is
            // 1920 ticks and a 3/4 bar is 1440.
            int nUnit = nTimeBase / 4;
            int nBarLength = (musicalTime == MusicalTime.TripleTime ? 3 : 4) * nTimeBase;
            // The pattern restarts every bar length counted from the chord's own start tick, not
            // from the song's bar lines, and the last pass may begin in a partial bar.
            for (int nBar = nTick; nBar < nTick + nLength; nBar += nBarLength)
            {
                foreach (AccompHit hit in m_Patterns[nPattern].Hits)
                {
                    foreach (int nPosition in hit.Positions)
                    {
                        int nStart = nBar + nPosition * nUnit;
                        // Drops positions past a short bar and hits that would start after the
                        // chord ends; in 3/4, positions 12 and 14 reach 1440 ticks and are
                        // skipped.
                        if ((nPosition * nUnit >= nBarLength) || (nStart >= nTick + nLength)) continue;
                        // The note ends at the earliest of its own length, the bar end and the
                        // chord end; for a 960-tick chord, the 8-beat bass hit at 0 ends at
                        // min(960, 1920, 960) = 960, and position 8 starts at 960 and is skipped.
                        int nEnd = Math.Min(Math.Min(nStart + hit.Length * nUnit, nBar + nBarLength), nTick + nLength);
                        foreach (ChordNoteType role in hit.Roles)
                        {
                            // A root in a negative octave takes the bass note instead, raised by
                            // 12 for each octave above -1, so -1 plays nBassNoteNo itself; other
                            // roles shift the chord tone by 12 per octave, so a Third of 64 at
                            // octave 1 becomes 76.
                            int nNoteNo = ((hit.Octave < 0) && (role == ChordNoteType.Root)) ? nBassNoteNo + 12 * (hit.Octave + 1) : nChordNoteNos[(int)role] + 12 * hit.Octave;
                            // Roles missing from the chord (negative entries) and results outside
                            // MIDI's 0 to 127 are skipped; the bass case is also skipped when the
                            // Root entry is negative.
                            if ((nChordNoteNos[(int)role] < 0) || (nNoteNo < 0) || (nNoteNo > 127)) continue;
                            accompNotes.Add(new int[] { nStart, nEnd - nStart, nNoteNo });
                        }
                    }
                }
            }
        }
        #endregion
    }
    #endregion
}
