/*
 * Wraps a list view row that opens its temporary SMF in a MIDI player form when built, and shows a
 * title plus the saved SMF name once one is set. Setting SmfName also sets the form's title;
 * DeleteTempSmf removes the temporary file once.
 */
using System.Windows.Forms;

namespace MidiPlayerParentFormClassLibrary
{
	public class AccompListViewItem : ListViewItem
	{
		private MidiPlayerFormClassLibrary.MidiPlayerForm m_MidiPlayerForm;
		public readonly string ArrangeStyle;

		public AccompListViewItem(string strTitle, string strArrangeStyle, string strTempSmfName, MidiPlayerFormClassLibrary.MidiPlayerForm midiPlayerForm)
			: base(strTitle, 0)
		{
			m_strTitle = strTitle;
			m_strSmfName = string.Empty;
			m_MidiPlayerForm = midiPlayerForm;
			m_MidiPlayerForm.OpenSmf(strTitle, strTempSmfName);
			ArrangeStyle = strArrangeStyle;
			TempSmfName = strTempSmfName;
		}

		private string m_strTitle = string.Empty;
		private string m_strSmfName = string.Empty;

		public string TempSmfName = string.Empty;

		private void UpdateText()
		{
			// Title "Song" with SmfName "a.mid" shows "Song - a.mid"; an empty SmfName shows just
			// "Song".
			Text = m_strTitle + (IsSmfSaved ? " - " + m_strSmfName : string.Empty);
		}

		public string Title
		{
			get { return m_strTitle; }
			set
			{
				m_strTitle = value;
				UpdateText();
			}
		}

		public string SmfName
		{
			get { return m_strSmfName; }
			set
			{
				m_MidiPlayerForm.Title = m_strSmfName = value;
				UpdateText();
			}
		}

		public bool IsSmfSaved
		{
			get { return m_strSmfName.Length > 0; }
		}

		public void DeleteTempSmf()
		{
			if (TempSmfName.Length > 0)
			{
				System.IO.File.Delete(TempSmfName);
				// Clearing the name makes later calls skip the delete.
				TempSmfName = string.Empty;
			}
		}
	}
}
