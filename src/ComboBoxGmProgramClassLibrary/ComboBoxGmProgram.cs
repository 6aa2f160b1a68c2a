/*
 * Provides a drop-down list for picking a General MIDI instrument. The constructor adds one
 * ItemObjectGmProgram for each GmProgram value, takes each name from GmProgramNames at that
 * value's index, and then selects the first item. SelectedGmProgram turns the selected index
 * straight back into a GmProgram, so it relies on item positions matching the enum values.
 * ItemObjectGmProgram supplies the numbered text shown for each item.
 */
using System;
using System.Windows.Forms;
using MidiOutClassLibrary;

namespace ComboBoxGmProgramClassLibrary
{
    /// <summary>
    /// General MIDI の音色を選択するコンボボックスです。
    /// <para>項目は ItemObjectGmProgram で、GmProgram の順（項目のインデックス ＝ GmProgram の値）に並びます。</para>
    /// </summary>
    public class ComboBoxGmProgram : ComboBox
    {
        #region 定数
        /// <summary>
        /// GmProgram の順に並べた音色名です。
        /// </summary>
        private static readonly string[] GmProgramNames = new string[]
        {
            "アコースティック・グランド・ピアノ",
            "ブライト・アコースティック・ピアノ",
            "エレクトリック・グランド・ピアノ",
            "ホンキートンク・ピアノ",
            "エレクトリック・ピアノ 1",
            "エレクトリック・ピアノ 2",
            "ハープシコード",
            "クラビ",
            "チェレスタ",
            "グロッケンシュピール",
            "オルゴール",
            "ビブラフォン",
            "マリンバ",
            "シロフォン",
            "チューブラー・ベル",
            "ダルシマー",
            "ドローバー・オルガン",
            "パーカッシブ・オルガン",
            "ロック・オルガン",
            "チャーチ・オルガン",
            "リード・オルガン",
            "アコーディオン",
            "ハーモニカ",
            "タンゴ・アコーディオン",
            "アコースティック・ギター（ナイロン弦）",
            "アコースティック・ギター（スチール弦）",
            "ジャズ・ギター",
            "クリーン・ギター",
            "ミュート・ギター",
            "オーバードライブ・ギター",
            "ディストーション・ギター",
            "ギター・ハーモニクス",
            "アコースティック・ベース",
            "フィンガー・ベース",
            "ピック・ベース",
            "フレットレス・ベース",
            "スラップ・ベース 1",
            "スラップ・ベース 2",
            "シンセ・ベース 1",
            "シンセ・ベース 2",
            "バイオリン",
            "ビオラ",
            "チェロ",
            "コントラバス",
            "トレモロ・ストリングス",
            "ピチカート・ストリングス",
            "ハープ",
            "ティンパニ",
            "ストリングス 1",
            "ストリングス 2",
            "シンセ・ストリングス 1",
            "シンセ・ストリングス 2",
            "コーラス・アー",
            "ボイス・ウー",
            "シンセ・ボイス",
            "オーケストラ・ヒット",
            "トランペット",
            "トロンボーン",
            "チューバ",
            "ミュート・トランペット",
            "フレンチ・ホルン",
            "ブラス・セクション",
            "シンセ・ブラス 1",
            "シンセ・ブラス 2",
            "ソプラノ・サックス",
            "アルト・サックス",
            "テナー・サックス",
            "バリトン・サックス",
            "オーボエ",
            "イングリッシュ・ホルン",
            "ファゴット",
            "クラリネット",
            "ピッコロ",
            "フルート",
            "リコーダー",
            "パン・フルート",
            "ブロウン・ボトル",
            "尺八",
            "口笛",
            "オカリナ",
            "リード 1（矩形波）",
            "リード 2（ノコギリ波）",
            "リード 3（カリオペ）",
            "リード 4（チフ）",
            "リード 5（チャラン）",
            "リード 6（ボイス）",
            "リード 7（5度）",
            "リード 8（ベース＋リード）",
            "パッド 1（ニューエイジ）",
            "パッド 2（ウォーム）",
            "パッド 3（ポリシンセ）",
            "パッド 4（クワイア）",
            "パッド 5（ボウ）",
            "パッド 6（メタリック）",
            "パッド 7（ハロー）",
            "パッド 8（スウィープ）",
            "効果音 1（雨）",
            "効果音 2（サウンドトラック）",
            "効果音 3（クリスタル）",
            "効果音 4（アトモスフィア）",
            "効果音 5（ブライトネス）",
            "効果音 6（ゴブリン）",
            "効果音 7（エコー）",
            "効果音 8（SF）",
            "シタール",
            "バンジョー",
            "三味線",
            "琴",
            "カリンバ",
            "バグパイプ",
            "フィドル",
            "シャナイ",
            "ティンクル・ベル",
            "アゴゴ",
            "スチール・ドラム",
            "ウッド・ブロック",
            "太鼓",
            "メロディック・タム",
            "シンセ・ドラム",
            "リバース・シンバル",
            "ギター・フレット・ノイズ",
            "ブレス・ノイズ",
            "海岸",
            "鳥のさえずり",
            "電話のベル",
            "ヘリコプター",
            "拍手",
            "銃声",
        };
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 128 の音色を GmProgram の順に登録し、先頭の音色を選択します。
        /// </summary>
        public ComboBoxGmProgram()
        {
            // DropDownList accepts only listed items and allows no typed text, so SelectedIndex
            // alone records the choice.
            DropDownStyle = ComboBoxStyle.DropDownList;
            // Enum.GetValues returns the values sorted by number, so items are added in enum
            // order. A value with no entry at its index in GmProgramNames would throw
            // IndexOutOfRangeException.
            foreach (GmProgram gmProgram in Enum.GetValues(typeof(GmProgram)))
            {
                Items.Add(new ItemObjectGmProgram(gmProgram, GmProgramNames[(int)gmProgram]));
            }
            // Selecting index 0 up front means SelectedGmProgram has a value before the user picks
            // anything.
            SelectedIndex = 0;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 選択中の音色を取得します。
        /// </summary>
        public GmProgram SelectedGmProgram
        {
            // The cast is not checked: when nothing is selected, SelectedIndex is -1, and the cast
            // gives -1 rather than throwing.
            get { return (GmProgram)SelectedIndex; }
        }
        #endregion
    }

    /// <summary>
    /// ComboBoxGmProgram の項目（音色とその名前）です。
    /// </summary>
    public class ItemObjectGmProgram
    {
        private GmProgram m_GmProgram;  //音色
        private string m_strGmProgramName;  //音色名

        /// <summary>
        /// Stores the pair as given. ComboBoxGmProgram passes the name found at the value's index.
        /// </summary>
        public ItemObjectGmProgram(GmProgram gmProgram, string strGmProgramName)
        {
            m_GmProgram = gmProgram;
            m_strGmProgramName = strGmProgramName;
        }

        /// <summary>
        /// 音色名を取得します。
        /// </summary>
        public string GmProgramName { get { return m_strGmProgramName; } }

        /// <summary>
        /// コンボボックスに表示する文字列（Tone 命令の番号と音色名）を返します。
        /// </summary>
        public override string ToString()
        {
            // Shows the value plus one, padded to three digits. For example, value 0 reads "001
            // アコースティック・グランド・ピアノ" and value 24 reads "025 アコースティック・ギター（ナイロン弦）".
            return string.Format("{0:000} {1}", (int)m_GmProgram + 1, m_strGmProgramName);
        }
    }
}
