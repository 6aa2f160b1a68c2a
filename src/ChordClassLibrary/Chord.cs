using System;

namespace ChordClassLibrary
{
	/// <summary>
	/// 移調先で用いる変化記号
	/// </summary>
	public enum AccidentalMark
	{
		/// <summary>
		/// ♯（半角の # で表記します）
		/// </summary>
		Sharp,

		/// <summary>
		/// ♭（表記は NotationOfFlat に従います）
		/// </summary>
		Flat,
	}

	/// <summary>
	/// フラットの表記法
	/// </summary>
	public enum NotationOfFlat
	{
		/// <summary>
		/// 半角の b で表記します（例：Bb）。
		/// </summary>
		Half,

		/// <summary>
		/// 全角の ♭ 記号で表記します（例：B♭）。
		/// </summary>
		Full,
	}

	/// <summary>
	/// コード名を解析し、構成音の取得と移調を行います。
	/// <para>コード名は、ルート音（C D E F G A B に ♯ / # または ♭ / b）、コードの種類とテンション
	/// （m、7、M7、maj7、m7、6、69、9、11、13、add9、sus4、sus2、dim、dim7、aug、m7-5、7-9、7(b9,13) など）、
	/// オンコード（/E または onE）の順に記述します。</para>
	/// <para>構成音の値：Root と Base は音名の番号（C=0、C♯=1 … B=11）です。Base はベース音が指定されていない時は -1 です。
	/// Second ～ Thirteenth はルート音からの半音数（例：長三度=4、短七度=10、9th=14）で、その音を含まない時は 0 です。</para>
	/// </summary>
	public class Chord
	{
		#region フィールドの定義
		/// <summary>
		/// 音名（C D E F G A B）の番号
		/// </summary>
		private static readonly int[] m_nNaturalNotes = { 9, 11, 0, 2, 4, 5, 7 };

		/// <summary>
		/// ♯を用いる音名
		/// </summary>
		private static readonly string[] m_strSharpNames = { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B" };

		/// <summary>
		/// ♭を用いる音名（b は表記法に応じて置き換えます）
		/// </summary>
		private static readonly string[] m_strFlatNames = { "C", "Db", "D", "Eb", "E", "F", "Gb", "G", "Ab", "A", "Bb", "B" };

		private string m_strChord;
		private bool m_fIsChord;
		private string m_strQuality;
		private string m_strOnBass;
		private int m_nBase;
		private bool m_fIsBase;
		private int m_nRoot;
		private int m_nSecond;
		private int m_nThird;
		private int m_nFourth;
		private int m_nFifth;
		private int m_nSixth;
		private int m_nSeventh;
		private int m_nNinth;
		private int m_nEleventh;
		private int m_nThirteenth;
		#endregion

		#region 構築
		/// <summary>
		/// 指定のコード名を解析します。コードとして認識できない時は IsChord が false になります。
		/// </summary>
		/// <param name="strChord">コード名</param>
		public Chord(string strChord)
		{
			m_strChord = strChord;
			m_fIsChord = Parse(m_strChord);
		}
		#endregion

		#region publicメソッド
		/// <summary>
		/// 指定の文字列全体がコード名かどうかを判定します。
		/// </summary>
		/// <param name="strChord">判定する文字列</param>
		/// <returns>コード名の時は true を返します。</returns>
		public static bool Validate(string strChord)
		{
			return new Chord(strChord).IsChord;
		}

		/// <summary>
		/// コードを移調し、ルート音とベース音の音名を書き換えます（コードの種類の表記はそのまま残ります）。
		/// </summary>
		/// <param name="nTranspose">移調する半音数（負値は下げます）</param>
		/// <param name="accidentalMark">移調先で用いる変化記号</param>
		/// <param name="notationOfFlat">フラット表記法</param>
		/// <returns>実行結果を返します。<para /> 1：移調しました<para /> 負値：コードではありません</returns>
		public int Transpose(int nTranspose, AccidentalMark accidentalMark, NotationOfFlat notationOfFlat)
		{
			if (m_fIsChord == false) return -1;

			m_nRoot = ToNoteNo(m_nRoot + nTranspose);
			string strChord = GetNoteName(m_nRoot, accidentalMark, notationOfFlat) + m_strQuality;
			if (m_fIsBase)
			{
				m_nBase = ToNoteNo(m_nBase + nTranspose);
				strChord += m_strOnBass + GetNoteName(m_nBase, accidentalMark, notationOfFlat);
			}
			m_strChord = strChord;
			return 1;
		}
		#endregion

		#region privateメソッド
		/// <summary>
		/// 値を 0 ～ 11 の音名の番号にします。
		/// </summary>
		private static int ToNoteNo(int nNote)
		{
			return ((nNote % 12) + 12) % 12;
		}

		/// <summary>
		/// 音名の番号から音名を作成します。
		/// </summary>
		private static string GetNoteName(int nNote, AccidentalMark accidentalMark, NotationOfFlat notationOfFlat)
		{
			if (accidentalMark == AccidentalMark.Sharp) return m_strSharpNames[nNote];
			return (notationOfFlat == NotationOfFlat.Half) ? m_strFlatNames[nNote] : m_strFlatNames[nNote].Replace("b", "♭");
		}

		/// <summary>
		/// 指定位置から音名（C D E F G A B と、♯ / # または ♭ / b）を読み取ります。
		/// </summary>
		private static bool ParseNote(string strChord, ref int nIndex, out int nNote)
		{
			nNote = 0;
			if (nIndex >= strChord.Length) return false;
			int nLetter = "ABCDEFG".IndexOf(strChord[nIndex]);
			if (nLetter < 0) return false;
			nNote = m_nNaturalNotes[nLetter];
			nIndex++;
			if (nIndex < strChord.Length)
			{
				int nAccidental = GetSign(strChord[nIndex], false);
				if (nAccidental != 0)
				{
					nNote += nAccidental;
					nIndex++;
				}
			}
			nNote = ToNoteNo(nNote);
			return true;
		}

		/// <summary>
		/// 変化記号の半音数を返します（♯ / # は 1、♭ / b は -1、fTension が true の時は + と - も含めます。それ以外は 0）。
		/// </summary>
		private static int GetSign(char ch, bool fTension)
		{
			if ((ch == '#') || (ch == '♯') || (fTension && (ch == '+'))) return 1;
			if ((ch == 'b') || (ch == '♭') || (fTension && (ch == '-'))) return -1;
			return 0;
		}

		/// <summary>
		/// 指定位置の文字列が strWord で始まるかどうかを判定し、始まる時は位置を進めます。
		/// </summary>
		private static bool Take(string strChord, ref int nIndex, string strWord)
		{
			if (string.CompareOrdinal(strChord, nIndex, strWord, 0, strWord.Length) != 0) return false;
			nIndex += strWord.Length;
			return true;
		}

		/// <summary>
		/// 指定位置から、テンション（変化記号の付いた 5、9、11、13）や sus4、add9 などを１つ読み取ります。
		/// </summary>
		private bool ParseTension(string strChord, ref int nIndex)
		{
			if (Take(strChord, ref nIndex, "sus2"))
			{
				m_nThird = 0;
				m_nSecond = 2;
				return true;
			}
			if (Take(strChord, ref nIndex, "sus4") || Take(strChord, ref nIndex, "sus"))
			{
				m_nThird = 0;
				m_nFourth = 5;
				return true;
			}
			Take(strChord, ref nIndex, "add");

			int nSign = (nIndex < strChord.Length) ? GetSign(strChord[nIndex], true) : 0;
			if (nSign != 0) nIndex++;
			if (Take(strChord, ref nIndex, "13")) m_nThirteenth = 21 + nSign;
			else if (Take(strChord, ref nIndex, "11")) m_nEleventh = 17 + nSign;
			else if (Take(strChord, ref nIndex, "9")) m_nNinth = 14 + nSign;
			else if ((nSign != 0) && Take(strChord, ref nIndex, "5")) m_nFifth = 7 + nSign;
			else return false;
			return true;
		}

		/// <summary>
		/// コード名を解析し、構成音を設定します。
		/// </summary>
		/// <returns>文字列全体がコード名の時は true を返します。</returns>
		private bool Parse(string strChord)
		{
			int nIndex = 0;
			m_nBase = -1;
			m_fIsBase = false;
			m_strOnBass = string.Empty;
			m_nThird = 4;
			m_nFifth = 7;

			// ルート音
			if (ParseNote(strChord, ref nIndex, out m_nRoot) == false) return false;
			int nQualityStart = nIndex;

			// 三和音の種類
			if (Take(strChord, ref nIndex, "dim"))
			{
				m_nThird = 3;
				m_nFifth = 6;
				if (Take(strChord, ref nIndex, "7")) m_nSeventh = 9;
			}
			else if (Take(strChord, ref nIndex, "aug")) m_nFifth = 8;
			else if ((string.CompareOrdinal(strChord, nIndex, "maj", 0, 3) != 0) && Take(strChord, ref nIndex, "m")) m_nThird = 3;

			// 6th、7th とその上の 9th、11th、13th（M、maj は長七度）
			int nSeventh = 10;
			bool fMajor = Take(strChord, ref nIndex, "maj") || Take(strChord, ref nIndex, "M");
			if (fMajor) nSeventh = 11;
			if (Take(strChord, ref nIndex, "13")) { m_nSeventh = nSeventh; m_nNinth = 14; m_nThirteenth = 21; }
			else if (Take(strChord, ref nIndex, "11")) { m_nSeventh = nSeventh; m_nNinth = 14; m_nEleventh = 17; }
			else if (Take(strChord, ref nIndex, "9")) { m_nSeventh = nSeventh; m_nNinth = 14; }
			else if (Take(strChord, ref nIndex, "7")) m_nSeventh = nSeventh;
			else if (!fMajor && Take(strChord, ref nIndex, "6")) m_nSixth = 9;
			else if (fMajor) return false;

			// テンション、sus4、add9 など（括弧内はカンマ区切り）
			while ((nIndex < strChord.Length) && (strChord[nIndex] != '/') && (string.CompareOrdinal(strChord, nIndex, "on", 0, 2) != 0))
			{
				if (Take(strChord, ref nIndex, "("))
				{
					do
					{
						if (ParseTension(strChord, ref nIndex) == false) return false;
					} while (Take(strChord, ref nIndex, ","));
					if (Take(strChord, ref nIndex, ")") == false) return false;
				}
				else if (ParseTension(strChord, ref nIndex) == false) return false;
			}
			m_strQuality = strChord.Substring(nQualityStart, nIndex - nQualityStart);

			// オンコードのベース音
			if (nIndex < strChord.Length)
			{
				int nOnBassStart = nIndex;
				if (Take(strChord, ref nIndex, "/") == false) Take(strChord, ref nIndex, "on");
				m_strOnBass = strChord.Substring(nOnBassStart, nIndex - nOnBassStart);
				if (ParseNote(strChord, ref nIndex, out m_nBase) == false) return false;
				m_fIsBase = true;
			}
			return (nIndex == strChord.Length);
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// コードとして認識できたかどうかを取得します。
		/// </summary>
		public bool IsChord { get { return m_fIsChord; } }

		/// <summary>
		/// コード名を取得します（移調後は移調したコード名です）。
		/// </summary>
		public string ChordString { get { return m_strChord; } }

		/// <summary>
		/// コード名の文字数を取得します。
		/// </summary>
		public int ChordStringLength { get { return m_strChord.Length; } }

		/// <summary>
		/// ベース音の音名の番号（0 ～ 11）を取得します。ベース音がない時は -1 です。
		/// </summary>
		public int Base { get { return m_nBase; } }

		/// <summary>
		/// ベース音（オンコード）が指定されているかどうかを取得します。
		/// </summary>
		public bool IsBase { get { return m_fIsBase; } }

		/// <summary>
		/// ルート音の音名の番号（0 ～ 11）を取得します。
		/// </summary>
		public int Root { get { return m_nRoot; } }

		/// <summary>
		/// 2nd（sus2）のルート音からの半音数を取得します。ない時は 0 です。
		/// </summary>
		public int Second { get { return m_nSecond; } }

		/// <summary>
		/// 3rd のルート音からの半音数を取得します。ない時（sus4 など）は 0 です。
		/// </summary>
		public int Third { get { return m_nThird; } }

		/// <summary>
		/// 4th（sus4）のルート音からの半音数を取得します。ない時は 0 です。
		/// </summary>
		public int Fourth { get { return m_nFourth; } }

		/// <summary>
		/// 5th のルート音からの半音数を取得します。
		/// </summary>
		public int Fifth { get { return m_nFifth; } }

		/// <summary>
		/// 6th のルート音からの半音数を取得します。ない時は 0 です。
		/// </summary>
		public int Sixth { get { return m_nSixth; } }

		/// <summary>
		/// 7th のルート音からの半音数を取得します。ない時は 0 です。
		/// </summary>
		public int Seventh { get { return m_nSeventh; } }

		/// <summary>
		/// 9th のルート音からの半音数を取得します。ない時は 0 です。
		/// </summary>
		public int Ninth { get { return m_nNinth; } }

		/// <summary>
		/// 11th のルート音からの半音数を取得します。ない時は 0 です。
		/// </summary>
		public int Eleventh { get { return m_nEleventh; } }

		/// <summary>
		/// 13th のルート音からの半音数を取得します。ない時は 0 です。
		/// </summary>
		public int Thirteenth { get { return m_nThirteenth; } }
		#endregion
	}
}
