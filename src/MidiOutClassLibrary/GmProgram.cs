namespace MidiOutClassLibrary
{
    /// <summary>
    /// General MIDI の音色（プログラム）です。値はプログラム番号（0 ～ 127）で、テキストの Tone 命令は値＋１を記述します。
    /// </summary>
    public enum GmProgram
    {
        AcousticGrandPiano = 0,  // 1 アコースティック・グランド・ピアノ
        BrightAcousticPiano,     // 2 ブライト・アコースティック・ピアノ
        ElectricGrandPiano,      // 3 エレクトリック・グランド・ピアノ
        HonkyTonkPiano,          // 4 ホンキートンク・ピアノ
        ElectricPiano1,          // 5 エレクトリック・ピアノ 1
        ElectricPiano2,          // 6 エレクトリック・ピアノ 2
        Harpsichord,             // 7 ハープシコード
        Clavi,                   // 8 クラビ
        Celesta,                 // 9 チェレスタ
        Glockenspiel,            // 10 グロッケンシュピール
        MusicBox,                // 11 オルゴール
        Vibraphone,              // 12 ビブラフォン
        Marimba,                 // 13 マリンバ
        Xylophone,               // 14 シロフォン
        TubularBells,            // 15 チューブラー・ベル
        Dulcimer,                // 16 ダルシマー
        DrawbarOrgan,            // 17 ドローバー・オルガン
        PercussiveOrgan,         // 18 パーカッシブ・オルガン
        RockOrgan,               // 19 ロック・オルガン
        ChurchOrgan,             // 20 チャーチ・オルガン
        ReedOrgan,               // 21 リード・オルガン
        Accordion,               // 22 アコーディオン
        Harmonica,               // 23 ハーモニカ
        TangoAccordion,          // 24 タンゴ・アコーディオン
        AcousticGuitarNylon,     // 25 アコースティック・ギター（ナイロン弦）
        AcousticGuitarSteel,     // 26 アコースティック・ギター（スチール弦）
        ElectricGuitarJazz,      // 27 ジャズ・ギター
        ElectricGuitarClean,     // 28 クリーン・ギター
        ElectricGuitarMuted,     // 29 ミュート・ギター
        OverdrivenGuitar,        // 30 オーバードライブ・ギター
        DistortionGuitar,        // 31 ディストーション・ギター
        GuitarHarmonics,         // 32 ギター・ハーモニクス
        AcousticBass,            // 33 アコースティック・ベース
        ElectricBassFinger,      // 34 フィンガー・ベース
        ElectricBassPick,        // 35 ピック・ベース
        FretlessBass,            // 36 フレットレス・ベース
        SlapBass1,               // 37 スラップ・ベース 1
        SlapBass2,               // 38 スラップ・ベース 2
        SynthBass1,              // 39 シンセ・ベース 1
        SynthBass2,              // 40 シンセ・ベース 2
        Violin,                  // 41 バイオリン
        Viola,                   // 42 ビオラ
        Cello,                   // 43 チェロ
        Contrabass,              // 44 コントラバス
        TremoloStrings,          // 45 トレモロ・ストリングス
        PizzicatoStrings,        // 46 ピチカート・ストリングス
        OrchestralHarp,          // 47 ハープ
        Timpani,                 // 48 ティンパニ
        StringEnsemble1,         // 49 ストリングス 1
        StringEnsemble2,         // 50 ストリングス 2
        SynthStrings1,           // 51 シンセ・ストリングス 1
        SynthStrings2,           // 52 シンセ・ストリングス 2
        ChoirAahs,               // 53 コーラス・アー
        VoiceOohs,               // 54 ボイス・ウー
        SynthVoice,              // 55 シンセ・ボイス
        OrchestraHit,            // 56 オーケストラ・ヒット
        Trumpet,                 // 57 トランペット
        Trombone,                // 58 トロンボーン
        Tuba,                    // 59 チューバ
        MutedTrumpet,            // 60 ミュート・トランペット
        FrenchHorn,              // 61 フレンチ・ホルン
        BrassSection,            // 62 ブラス・セクション
        SynthBrass1,             // 63 シンセ・ブラス 1
        SynthBrass2,             // 64 シンセ・ブラス 2
        SopranoSax,              // 65 ソプラノ・サックス
        AltoSax,                 // 66 アルト・サックス
        TenorSax,                // 67 テナー・サックス
        BaritoneSax,             // 68 バリトン・サックス
        Oboe,                    // 69 オーボエ
        EnglishHorn,             // 70 イングリッシュ・ホルン
        Bassoon,                 // 71 ファゴット
        Clarinet,                // 72 クラリネット
        Piccolo,                 // 73 ピッコロ
        Flute,                   // 74 フルート
        Recorder,                // 75 リコーダー
        PanFlute,                // 76 パン・フルート
        BlownBottle,             // 77 ブロウン・ボトル
        Shakuhachi,              // 78 尺八
        Whistle,                 // 79 口笛
        Ocarina,                 // 80 オカリナ
        Lead1Square,             // 81 リード 1（矩形波）
        Lead2Sawtooth,           // 82 リード 2（ノコギリ波）
        Lead3Calliope,           // 83 リード 3（カリオペ）
        Lead4Chiff,              // 84 リード 4（チフ）
        Lead5Charang,            // 85 リード 5（チャラン）
        Lead6Voice,              // 86 リード 6（ボイス）
        Lead7Fifths,             // 87 リード 7（5度）
        Lead8BassAndLead,        // 88 リード 8（ベース＋リード）
        Pad1NewAge,              // 89 パッド 1（ニューエイジ）
        Pad2Warm,                // 90 パッド 2（ウォーム）
        Pad3Polysynth,           // 91 パッド 3（ポリシンセ）
        Pad4Choir,               // 92 パッド 4（クワイア）
        Pad5Bowed,               // 93 パッド 5（ボウ）
        Pad6Metallic,            // 94 パッド 6（メタリック）
        Pad7Halo,                // 95 パッド 7（ハロー）
        Pad8Sweep,               // 96 パッド 8（スウィープ）
        Fx1Rain,                 // 97 効果音 1（雨）
        Fx2Soundtrack,           // 98 効果音 2（サウンドトラック）
        Fx3Crystal,              // 99 効果音 3（クリスタル）
        Fx4Atmosphere,           // 100 効果音 4（アトモスフィア）
        Fx5Brightness,           // 101 効果音 5（ブライトネス）
        Fx6Goblins,              // 102 効果音 6（ゴブリン）
        Fx7Echoes,               // 103 効果音 7（エコー）
        Fx8SciFi,                // 104 効果音 8（SF）
        Sitar,                   // 105 シタール
        Banjo,                   // 106 バンジョー
        Shamisen,                // 107 三味線
        Koto,                    // 108 琴
        Kalimba,                 // 109 カリンバ
        Bagpipe,                 // 110 バグパイプ
        Fiddle,                  // 111 フィドル
        Shanai,                  // 112 シャナイ
        TinkleBell,              // 113 ティンクル・ベル
        Agogo,                   // 114 アゴゴ
        SteelDrums,              // 115 スチール・ドラム
        Woodblock,               // 116 ウッド・ブロック
        TaikoDrum,               // 117 太鼓
        MelodicTom,              // 118 メロディック・タム
        SynthDrum,               // 119 シンセ・ドラム
        ReverseCymbal,           // 120 リバース・シンバル
        GuitarFretNoise,         // 121 ギター・フレット・ノイズ
        BreathNoise,             // 122 ブレス・ノイズ
        Seashore,                // 123 海岸
        BirdTweet,               // 124 鳥のさえずり
        TelephoneRing,           // 125 電話のベル
        Helicopter,              // 126 ヘリコプター
        Applause,                // 127 拍手
        Gunshot,                 // 128 銃声
    }
}
