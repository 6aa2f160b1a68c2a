/*
 * Keeps track of the notes still sounding while playback data is laid out, so that note offs can
 * be placed between later items. Add keeps each PlayNoteOnText, up to 64 at once. ReduceGateTime
 * subtracts each elapsed step from every sounding note's gate time, removes the notes whose gate
 * has run out and returns them in the order they end. Each returned note has its NoteOffStepTime
 * set to the gap to the next note off. The overload with an out parameter flushes all remaining
 * notes at the end of the text.
 */
namespace ChordRichTextBoxClassLibrary
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 再生データリストの作成中に、同時に発音しているノートを管理します。
    /// <para>経過したステップタイムをゲートタイムから差し引き、発音を終えるノートを
    /// ノートオフの順に返します。</para>
    /// </summary>
    public class PlayingNoteTextList
    {
        //
        // 定数
        //
        private const int MaxPlayingNotes = 64;  //同時に発音可能なノート数

        //
        // フィールド変数
        //
        private List<PlayNoteOnText> m_PlayingNoteTexts = new List<PlayNoteOnText>();  //発音中のノート

        /// <summary>
        /// 同時に発音可能なノート数を取得します。
        /// </summary>
        public int MaxLength { get { return MaxPlayingNotes; } }

        /// <summary>
        /// 再生データがノートオンの時、発音中のノートに加えます。
        /// </summary>
        /// <param name="playText">再生データ</param>
        /// <returns>発音中のノート数が返ります（同時発音数を超えた時は負値が返ります）。</returns>
        public int Add(PlayText playText)
        {
            // Other item types are ignored, and the current count is still returned.
            if (playText is PlayNoteOnText)
            {
                // A 65th note is refused with -1 and is not added.
                if (m_PlayingNoteTexts.Count >= MaxPlayingNotes) return -1;
                m_PlayingNoteTexts.Add((PlayNoteOnText)playText);
            }
            return m_PlayingNoteTexts.Count;
        }

        /// <summary>
        /// 発音中のノートのゲートタイムからステップタイムを差し引き、ゲートタイムが尽きたノートを返します。
        /// <para>返るノートは発音を終える順に並び、先頭のゲートタイムは直前の再生データのステップタイムに
        /// 加える値（０以下）です。各ノートのノートオフには、次のノートオフまたは次の再生データまでの
        /// ステップタイムが設定されます。</para>
        /// </summary>
        /// <param name="nStepTime">経過したステップタイム</param>
        /// <returns>発音を終えるノートが返ります。</returns>
        public PlayNoteOnText[] ReduceGateTime(int nStepTime)
        {
            List<PlayNoteOnText> endingNoteTexts = new List<PlayNoteOnText>();
            foreach (PlayNoteOnText playNoteOnText in m_PlayingNoteTexts)
            {
                // Example: notes A (gate 100) and B (gate 60) with a step of 120 become -20 and
                // -60, so both end. Sorted, B comes first and gets -20 - (-60) = 40, and A gets
                // 20. B's -60 is added to the step of 120, so B ends at 60, A at 100 and the next
                // item comes at 120.
                playNoteOnText.GateTime -= nStepTime;
                if (playNoteOnText.GateTime <= 0) endingNoteTexts.Add(playNoteOnText);
            }
            PlayNoteOnText[] playNoteOnTexts = RemoveInOrder(endingNoteTexts);
            // The last note off waits for the rest of the step: -GateTime ticks.
            if (playNoteOnTexts.Length > 0) playNoteOnTexts[playNoteOnTexts.Length - 1].NoteOffStepTime = -playNoteOnTexts[playNoteOnTexts.Length - 1].GateTime;
            return playNoteOnTexts;
        }

        /// <summary>
        /// 発音中のすべてのノートを、発音を終える順に返します（テキストの最後の処理）。
        /// </summary>
        /// <param name="nStepTime">最後の再生データから最初のノートオフまでのステップタイム</param>
        /// <returns>発音を終えるノートが返ります。</returns>
        public PlayNoteOnText[] ReduceGateTime(out int nStepTime)
        {
            PlayNoteOnText[] playNoteOnTexts = RemoveInOrder(new List<PlayNoteOnText>(m_PlayingNoteTexts));
            // The step from the last item to the first note off is the smallest gate left.
            nStepTime = (playNoteOnTexts.Length > 0) ? playNoteOnTexts[0].GateTime : 0;
            // Nothing follows the last note off at the end of the text.
            if (playNoteOnTexts.Length > 0) playNoteOnTexts[playNoteOnTexts.Length - 1].NoteOffStepTime = 0;
            return playNoteOnTexts;
        }

        /// <summary>
        /// ノートを発音中のリストから除き、ゲートタイムの短い順に並べて、
        /// 各ノートオフに次のノートオフまでのステップタイムを設定します。
        /// </summary>
        private PlayNoteOnText[] RemoveInOrder(List<PlayNoteOnText> endingNoteTexts)
        {
            // The notes are removed first, so an ending note is never reduced again.
            foreach (PlayNoteOnText playNoteOnText in endingNoteTexts) m_PlayingNoteTexts.Remove(playNoteOnText);
            // OrderBy is stable: notes that end together keep the order they started in.
            PlayNoteOnText[] playNoteOnTexts = endingNoteTexts.OrderBy(playNoteOnText => playNoteOnText.GateTime).ToArray();
            // Each note off waits for the difference in gate time to the next ending note; the
            // last note is left for the caller to set.
            for (int i = 0; i < playNoteOnTexts.Length - 1; i++) playNoteOnTexts[i].NoteOffStepTime = playNoteOnTexts[i + 1].GateTime - playNoteOnTexts[i].GateTime;
            return playNoteOnTexts;
        }
    }
}
