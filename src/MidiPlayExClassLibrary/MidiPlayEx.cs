using System;
using WinmmApiClassLibrary;

namespace MidiPlayExClassLibrary
{
    /// <summary>
    /// MIDI 出力デバイスを管理します。
    /// <para>DeviceId のデバイスを OpenMidiPlay でオープンし、MidiPlay を通してメッセージを送ります。</para>
    /// </summary>
    public class MidiPlayEx
    {
        #region フィールド変数
        private int m_nDeviceId;  //MIDI 出力デバイスの ID
        private MidiPlay m_MidiPlay = new MidiPlay();  //オープン中のデバイス
        #endregion

        #region プロパティ
        /// <summary>
        /// オープンする MIDI 出力デバイスの ID（0 ～ midiOutGetNumDevs() - 1）を取得または設定します。
        /// </summary>
        public int DeviceId
        {
            get { return m_nDeviceId; }
            set { m_nDeviceId = value; }
        }

        /// <summary>
        /// オープン中の MIDI 出力デバイスを取得します。
        /// </summary>
        public MidiPlay MidiPlay
        {
            get { return m_MidiPlay; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// DeviceId の MIDI 出力デバイスをオープンします。オープン済みの時は何もしません。
        /// </summary>
        /// <returns>オープンしている時は 1、オープンできない時は負値が返ります。</returns>
        public int OpenMidiPlay()
        {
            if (m_MidiPlay.m_hMidiOut != IntPtr.Zero) return 1;
            IntPtr hMidiOut;
            if (WinmmApi.midiOutOpen(out hMidiOut, m_nDeviceId, IntPtr.Zero, IntPtr.Zero, WinmmApi.CALLBACK_NULL) != WinmmApi.MMSYSERR_NOERROR) return -1;
            m_MidiPlay.m_hMidiOut = hMidiOut;
            return 1;
        }

        /// <summary>
        /// 発音中の音を止めて、MIDI 出力デバイスをクローズします。
        /// </summary>
        public void Close()
        {
            if (m_MidiPlay.m_hMidiOut == IntPtr.Zero) return;
            WinmmApi.midiOutReset(m_MidiPlay.m_hMidiOut);
            WinmmApi.midiOutClose(m_MidiPlay.m_hMidiOut);
            m_MidiPlay.m_hMidiOut = IntPtr.Zero;
        }

        /// <summary>
        /// MIDI 出力デバイスを解放します。
        /// </summary>
        public void Dispose()
        {
            Close();
        }
        #endregion
    }

    /// <summary>
    /// オープンした MIDI 出力デバイスへチャンネル メッセージを送ります。
    /// <para>チャンネルは 0 ～ 15、ノート番号・音色番号・コントロール番号・値は 0 ～ 127 です。</para>
    /// </summary>
    public class MidiPlay
    {
        private const int NoteOffStatus = 0x80;
        private const int NoteOnStatus = 0x90;
        private const int ControlChangeStatus = 0xB0;
        private const int ProgramChangeStatus = 0xC0;

        /// <summary>
        /// MIDI 出力デバイスのハンドル（クローズ中は IntPtr.Zero）です。
        /// </summary>
        internal IntPtr m_hMidiOut;

        /// <summary>
        /// ノート オンを送ります。
        /// </summary>
        /// <returns>正常終了時は 1、エラーの時は負値が返ります。</returns>
        public int NoteOn(int nChannel, int nNoteNo, int nVelocity)
        {
            return ShortMessage(NoteOnStatus, nChannel, nNoteNo, nVelocity);
        }

        /// <summary>
        /// ノート オフを送ります。
        /// </summary>
        /// <returns>正常終了時は 1、エラーの時は負値が返ります。</returns>
        public int NoteOff(int nChannel, int nNoteNo)
        {
            return ShortMessage(NoteOffStatus, nChannel, nNoteNo, 0);
        }

        /// <summary>
        /// プログラム チェンジ（音色の変更）を送ります。
        /// </summary>
        /// <returns>正常終了時は 1、エラーの時は負値が返ります。</returns>
        public int ProgramChange(int nChannel, int nProgramNo)
        {
            return ShortMessage(ProgramChangeStatus, nChannel, nProgramNo, 0);
        }

        /// <summary>
        /// コントロール チェンジ（ダンパー ペダルは 64 番、値 127 でオン、0 でオフ）を送ります。
        /// </summary>
        /// <returns>正常終了時は 1、エラーの時は負値が返ります。</returns>
        public int ControlChange(int nChannel, int nControlNo, int nValue)
        {
            return ShortMessage(ControlChangeStatus, nChannel, nControlNo, nValue);
        }

        /// <summary>
        /// ショート メッセージ（ステータス | データ１ &lt;&lt; 8 | データ２ &lt;&lt; 16）をそのまま送ります。
        /// </summary>
        /// <returns>正常終了時は 1、エラーの時は負値が返ります。</returns>
        public int ShortMessage(uint dwMessage)
        {
            return (WinmmApi.midiOutShortMsg(m_hMidiOut, dwMessage) == WinmmApi.MMSYSERR_NOERROR) ? 1 : -1;
        }

        /// <summary>
        /// すべてのチャンネルの発音中の音を止めます。
        /// </summary>
        public void Reset()
        {
            WinmmApi.midiOutReset(m_hMidiOut);
        }

        private int ShortMessage(int nStatus, int nChannel, int nData1, int nData2)
        {
            return ShortMessage((uint)((nStatus | (nChannel & 0x0F)) | ((nData1 & 0x7F) << 8) | ((nData2 & 0x7F) << 16)));
        }
    }
}
