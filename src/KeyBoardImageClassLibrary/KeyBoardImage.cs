/*
 * Draws a two-octave, 24-key keyboard bitmap with the chord's notes marked, either by a dot on
 * each key (kind 0) or by filling the key (kind 1). Instances come only from CreateKeyBoardImage,
 * which rejects kinds outside 0 to KindCount - 1. Create first folds the root and base into one
 * octave and builds a per-key colour table with SetMark. It then draws the white keys, the black
 * keys over them and finally the dots, and writes the chord data into the first six pixels of the
 * top row. Dispose releases the pen and brush used for drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ChordClassLibrary;

namespace KeyBoardImageClassLibrary
{
	/// <summary>
	/// コードの構成音に印を付けた、２オクターブの鍵盤イメージを作成します。
	/// <para>作成したビットマップの左上の６ピクセルの色（24 ビットの B、G、R の順）には、識別コード "CHORD"、鍵盤イメージの種類、
	/// ベース音（ベース音がある時は 0x10 とベース音の音名の番号の論理和）、ルート音、2nd、3rd、4th、5th、6th、7th、9th、11th、13th が
	/// １バイトずつ埋め込まれます。リッチテキストに貼り付けた鍵盤イメージは、これを読み取って再生、移調されます。</para>
	/// </summary>
	public class KeyBoardImage
	{
		#region 定数
		/// <summary>
		/// Sizes are in pixels; 14 white keys of 10 px span 140 px, and the extra pixel added to
		/// the bitmap width and height holds the right and bottom outline.
		/// </summary>
		private const int WhiteKeyWidth = 10;
		private const int WhiteKeyHeight = 40;
		private const int BlackKeyWidth = 6;
		private const int BlackKeyHeight = 24;
		private const int NumOfWhiteKeys = 14;
		/// <summary>
		/// Two octaves of 12 semitones. Every per-key array is indexed 0 to 23, and key 0 is the
		/// first white key of the lower octave.
		/// </summary>
		private const int NumOfKeys = 24;
		#endregion

		#region フィールドの定義
		/// <summary>
		/// 音名の番号ごとの白鍵の位置（黒鍵は -1）
		/// </summary>
		private static readonly int[] m_nWhiteKeyIndexes = { 0, -1, 1, -1, 2, 3, -1, 4, -1, 5, -1, 6 };

		/// <summary>
		/// Fixed at construction. 0 draws dots and 1 fills keys, and the value is also written into
		/// the embedded data.
		/// </summary>
		private int m_nKind;
		private Pen m_PenKeyLine;
		private SolidBrush m_BrushBlackKey;
		private Color m_MarkColorOfRootNote;
		private Color m_MarkColorOfSus4Note;
		private Color m_MarkColorOfSixthNote;
		private Color m_MarkColorOfSeventhNote;
		private Color m_MarkColorOfTensionNote;
		private Color m_MarkColorOfOtherChordNotes;
		#endregion

		#region 構築・破棄
		/// <summary>
		/// 指定の種類の鍵盤イメージを作成します。
		/// </summary>
		/// <param name="nKind">鍵盤イメージの種類</param>
		private KeyBoardImage(int nKind)
		{
			m_nKind = nKind;
			m_PenKeyLine = new Pen(Color.Black);
			m_BrushBlackKey = new SolidBrush(Color.Black);
			// Defaults; the colour properties can change them before Create is called.
			m_MarkColorOfRootNote = Color.Red;
			m_MarkColorOfSus4Note = Color.Orange;
			m_MarkColorOfSixthNote = Color.Green;
			m_MarkColorOfSeventhNote = Color.Blue;
			m_MarkColorOfTensionNote = Color.Purple;
			m_MarkColorOfOtherChordNotes = Color.DeepSkyBlue;
		}

		/// <summary>
		/// 指定の種類の鍵盤イメージを作成します。
		/// <para>0：構成音の鍵盤に丸印を付けます。 1：構成音の鍵盤を塗りつぶします。</para>
		/// </summary>
		/// <param name="nKind">鍵盤イメージの種類（0 ～ KindCount - 1）</param>
		/// <returns>鍵盤イメージを返します。種類が範囲外の時は null を返します。</returns>
		public static KeyBoardImage CreateKeyBoardImage(int nKind)
		{
			if ((nKind < 0) || (nKind >= KindCount)) return null;
			return new KeyBoardImage(nKind);
		}

		/// <summary>
		/// 描画に用いるリソースを解放します。
		/// </summary>
		public void Dispose()
		{
			// Setting the fields to null after disposal makes a second Dispose call do nothing.
			if (m_PenKeyLine != null)
			{
				m_PenKeyLine.Dispose();
				m_PenKeyLine = null;
			}
			if (m_BrushBlackKey != null)
			{
				m_BrushBlackKey.Dispose();
				m_BrushBlackKey = null;
			}
		}
		#endregion

		#region publicメソッド
		/// <summary>
		/// コードの鍵盤イメージのビットマップを作成します。
		/// </summary>
		/// <param name="chord">コード</param>
		/// <returns>ビットマップを返します。コードではない時、作成できない時は null を返します。</returns>
		public Bitmap Create(Chord chord)
		{
			// A value that is not a chord yields null and nothing is drawn.
			if (chord.IsChord == false) return null;
			return Create(chord.Base, chord.IsBase, chord.Root, chord.Second, chord.Third, chord.Fourth, chord.Fifth, chord.Sixth, chord.Seventh, chord.Ninth, chord.Eleventh, chord.Thirteenth);
		}

		/// <summary>
		/// 構成音を指定して鍵盤イメージのビットマップを作成します。
		/// </summary>
		/// <param name="nBase">ベース音の音名の番号（12 以上、負値は１オクターブ内に直します）</param>
		/// <param name="fIsBase">ベース音の有無</param>
		/// <param name="nRoot">ルート音の音名の番号（12 以上、負値は１オクターブ内に直します）</param>
		/// <param name="nSecond">2nd のルート音からの半音数（0 はなし）</param>
		/// <param name="nThird">3rd のルート音からの半音数（0 はなし）</param>
		/// <param name="nFourth">4th のルート音からの半音数（0 はなし）</param>
		/// <param name="nFifth">5th のルート音からの半音数（0 はなし）</param>
		/// <param name="nSixth">6th のルート音からの半音数（0 はなし）</param>
		/// <param name="nSeventh">7th のルート音からの半音数（0 はなし）</param>
		/// <param name="nNinth">9th のルート音からの半音数（0 はなし）</param>
		/// <param name="nEleventh">11th のルート音からの半音数（0 はなし）</param>
		/// <param name="nThirteenth">13th のルート音からの半音数（0 はなし）</param>
		/// <returns>ビットマップを返します。作成できない時は null を返します。</returns>
		public Bitmap Create(int nBase, bool fIsBase, int nRoot, int nSecond, int nThird, int nFourth, int nFifth, int nSixth, int nSeventh, int nNinth, int nEleventh, int nThirteenth)
		{
			Bitmap bmp = null;
			try
			{
				// The double modulo folds any integer into 0 to 11, because % keeps the sign of a
				// negative operand. For example, -1 gives ((-1 % 12) + 12) % 12 = 11, and 14 gives
				// 2.
				nRoot = ((nRoot % 12) + 12) % 12;
				// -1 stands for no base. It is never used as an index, since the base is marked
				// only when fIsBase is true.
				nBase = fIsBase ? ((nBase % 12) + 12) % 12 : -1;

				// 鍵盤ごとの印の色（Color.Empty は印なし）。ベース音は最後に描くため、構成音と重なった時はベース音の色になります。
				Color[] markColors = new Color[NumOfKeys];
				// A later call overwrites an earlier one on the same key, so the call order sets
				// the priority. Tensions win over the 7th, the 7th over the 6th, the 6th over the
				// sus notes, and the sus notes over the 3rd and 5th.
				SetMark(markColors, nRoot, nThird, m_MarkColorOfOtherChordNotes);
				SetMark(markColors, nRoot, nFifth, m_MarkColorOfOtherChordNotes);
				SetMark(markColors, nRoot, nSecond, m_MarkColorOfSus4Note);
				SetMark(markColors, nRoot, nFourth, m_MarkColorOfSus4Note);
				SetMark(markColors, nRoot, nSixth, m_MarkColorOfSixthNote);
				SetMark(markColors, nRoot, nSeventh, m_MarkColorOfSeventhNote);
				SetMark(markColors, nRoot, nNinth, m_MarkColorOfTensionNote);
				SetMark(markColors, nRoot, nEleventh, m_MarkColorOfTensionNote);
				SetMark(markColors, nRoot, nThirteenth, m_MarkColorOfTensionNote);
				// Root and base are written last and win over every interval. Both sit in the
				// lower octave, so with root 0, third 4 and base 4, key 4 shows the root colour,
				// not the 3rd colour.
				markColors[nRoot] = m_MarkColorOfRootNote;
				if (fIsBase) markColors[nBase] = m_MarkColorOfRootNote;

				// The 24-bit format stores each pixel's three colour bytes as given, which the
				// embedded data below depends on.
				bmp = new Bitmap(NumOfWhiteKeys * WhiteKeyWidth + 1, WhiteKeyHeight + 1, PixelFormat.Format24bppRgb);
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.White);
					// 白鍵
					for (int nKey = 0; nKey < NumOfKeys; nKey++)
					{
						// White keys are drawn first so that the black keys, drawn in the next
						// loop, cover them.
						if (IsBlackKey(nKey)) continue;
						Rectangle rect = GetKeyRectangle(nKey);
						if ((m_nKind == 1) && (markColors[nKey] != Color.Empty))
						{
							using (SolidBrush brush = new SolidBrush(markColors[nKey])) g.FillRectangle(brush, rect);
						}
						// The outline is drawn after the fill so that the fill does not hide the
						// key border.
						g.DrawRectangle(m_PenKeyLine, rect);
					}
					// 黒鍵
					for (int nKey = 0; nKey < NumOfKeys; nKey++)
					{
						if (IsBlackKey(nKey) == false) continue;
						Rectangle rect = GetKeyRectangle(nKey);
						g.FillRectangle(m_BrushBlackKey, rect);
						if ((m_nKind == 1) && (markColors[nKey] != Color.Empty))
						{
							// The 1 px inset keeps a black border around a coloured black key.
							using (SolidBrush brush = new SolidBrush(markColors[nKey])) g.FillRectangle(brush, rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);
						}
					}
					// 丸印
					if (m_nKind == 0)
					{
						// Dots are drawn after both key passes so they stay visible on black keys.
						for (int nKey = 0; nKey < NumOfKeys; nKey++)
						{
							if (markColors[nKey] == Color.Empty) continue;
							Rectangle rect = GetKeyRectangle(nKey);
							using (SolidBrush brush = new SolidBrush(markColors[nKey]))
							{
								// The dot diameter is the key width minus 2, and the dot sits 1 px
								// above the key bottom. A white key gets an 8 px dot at y = 40 -
								// 10 - 1 = 29, and a black key a 4 px dot at y = 24 - 6 - 1 = 17.
								g.FillEllipse(brush, rect.X + 1, rect.Bottom - rect.Width - 1, rect.Width - 2, rect.Width - 2);
							}
						}
					}
				}

				// 識別コード、種類、構成音をピクセルの色に埋め込む
				byte[] byData = new byte[] {
					(byte)'C', (byte)'H', (byte)'O', (byte)'R', (byte)'D', (byte)m_nKind,
					(byte)(fIsBase ? (0x10 | nBase) : 0), (byte)nRoot, (byte)nSecond, (byte)nThird, (byte)nFourth, (byte)nFifth,
					(byte)nSixth, (byte)nSeventh, (byte)nNinth, (byte)nEleventh, (byte)nThirteenth, 0 };
				// The 18 bytes, padded with a final 0, fill pixels 0 to 5 of row 0, three bytes
				// per pixel. FromArgb takes red, green and blue, so byData[i] becomes blue and
				// byData[i + 2] red, which matches the B, G, R order. The base byte is 0x10 |
				// base, so a base of 0 (0x10) differs from no base (0).
				for (int i = 0; i < byData.Length; i += 3)
				{
					bmp.SetPixel(i / 3, 0, Color.FromArgb(byData[i + 2], byData[i + 1], byData[i]));
				}
			}
			catch (Exception)
			{
				// Any exception while drawing or embedding disposes the partial bitmap, so the
				// caller receives null and has nothing to dispose.
				if (bmp != null)
				{
					bmp.Dispose();
					bmp = null;
				}
			}
			return bmp;
		}
		#endregion

		#region privateメソッド
		/// <summary>
		/// ルート音からの半音数の鍵盤に印の色を設定します（２オクターブを超える音は１オクターブ下げます）。
		/// </summary>
		private static void SetMark(Color[] markColors, int nRoot, int nInterval, Color color)
		{
			// Zero or a negative value means the interval is absent.
			if (nInterval <= 0) return;
			// Notes past the second octave are lowered an octave at a time. For example, root 11
			// plus 17 gives 28, which is lowered to 16.
			int nKey = nRoot + nInterval;
			while (nKey >= NumOfKeys) nKey -= 12;
			markColors[nKey] = color;
		}

		/// <summary>
		/// 黒鍵かどうかを判定します。
		/// </summary>
		private static bool IsBlackKey(int nKey)
		{
			// Positions 1, 3, 6, 8 and 10 of each octave hold -1, so those keys are black.
			return (m_nWhiteKeyIndexes[nKey % 12] < 0);
		}

		/// <summary>
		/// 鍵盤の矩形を取得します。
		/// </summary>
		private static Rectangle GetKeyRectangle(int nKey)
		{
			// Each octave spans 7 white keys, so key 12 starts at white key 7.
			int nOctaveFirstWhiteKey = (nKey / 12) * 7;
			if (IsBlackKey(nKey))
			{
				// The semitone below a black key is always white, so this lookup never gives -1,
				// and the black key is centred on the right edge of that white key. Example: key 1
				// has left white key 0, so x = 1 * 10 - 3 = 7.
				int nLeftWhiteKey = nOctaveFirstWhiteKey + m_nWhiteKeyIndexes[(nKey % 12) - 1];
				return new Rectangle((nLeftWhiteKey + 1) * WhiteKeyWidth - BlackKeyWidth / 2, 0, BlackKeyWidth, BlackKeyHeight);
			}
			// Example: key 4 has white index 2, so x = 20; key 16 has 7 + 2 = 9, so x = 90.
			return new Rectangle((nOctaveFirstWhiteKey + m_nWhiteKeyIndexes[nKey % 12]) * WhiteKeyWidth, 0, WhiteKeyWidth, WhiteKeyHeight);
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// CreateKeyBoardImage で作成できる鍵盤イメージの種類の数を取得します。
		/// </summary>
		public static int KindCount { get { return 2; } }

		/// <summary>
		/// ルート音とベース音の印の色を取得、設定します。
		/// </summary>
		public Color MarkColorOfRootNote { get { return m_MarkColorOfRootNote; } set { m_MarkColorOfRootNote = value; } }

		/// <summary>
		/// sus4（と sus2）の音の印の色を取得、設定します。
		/// </summary>
		public Color MarkColorOfSus4Note { get { return m_MarkColorOfSus4Note; } set { m_MarkColorOfSus4Note = value; } }

		/// <summary>
		/// 6th の音の印の色を取得、設定します。
		/// </summary>
		public Color MarkColorOfSixthNote { get { return m_MarkColorOfSixthNote; } set { m_MarkColorOfSixthNote = value; } }

		/// <summary>
		/// 7th の音の印の色を取得、設定します。
		/// </summary>
		public Color MarkColorOfSeventhNote { get { return m_MarkColorOfSeventhNote; } set { m_MarkColorOfSeventhNote = value; } }

		/// <summary>
		/// テンション（9th、11th、13th）の音の印の色を取得、設定します。
		/// </summary>
		public Color MarkColorOfTensionNote { get { return m_MarkColorOfTensionNote; } set { m_MarkColorOfTensionNote = value; } }

		/// <summary>
		/// その他の構成音（3rd、5th）の印の色を取得、設定します。
		/// </summary>
		public Color MarkColorOfOtherChordNotes { get { return m_MarkColorOfOtherChordNotes; } set { m_MarkColorOfOtherChordNotes = value; } }
		#endregion
	}
}
