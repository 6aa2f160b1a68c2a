using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace LinkLabelExClassLibrary
{
	/// <summary>
	/// LinkLabelEx
	/// </summary>
	public class LinkLabelEx : LinkLabel
	{
		#region フィールドの定義
		/// <summary>
		/// HoverColor
		/// </summary>
		protected Color m_HoverColor;

		/// <summary>
		/// LinkColorBackUp
		/// </summary>
		protected Color m_LinkColorBackUp;

		/// <summary>
		/// LinkUrl
		/// </summary>
		protected string m_strLinkUrl;
		#endregion

		#region 構築

		/// <summary>
		/// LinkLabelEx
		/// </summary>
		public LinkLabelEx() : base()
		{
			// The hover color starts out equal to the link color.
			m_HoverColor = this.LinkColor;
			m_strLinkUrl = string.Empty;
		}
		#endregion
		
		#region プロパティ

		/// <summary>
		/// HoverColor
		/// </summary>
		public Color HoverColor
		{
			get
			{
				return m_HoverColor;
			}

			set
			{
				m_HoverColor = value;
			}
		}

		/// <summary>
		/// LinkUrl
		/// </summary>
		public string LinkUrl
		{
			get
			{
				return m_strLinkUrl;
			}

			set
			{
				m_strLinkUrl = value;
			}
		}
		#endregion

		#region イベント

		/// <summary>
		/// OnMouseHover
		/// </summary>
		protected override void OnMouseHover(System.EventArgs e)
		{
		}

		/// <summary>
		/// OnMouseLeave
		/// </summary>
		protected override void OnMouseLeave(System.EventArgs e)
		{
		}

		/// <summary>
		/// OpenUrl
		/// </summary>
		public void OpenUrl()
		{
			try
			{
				// An empty URL makes a click or Enter do nothing. A null URL throws here and is
				// swallowed, as are failures from Process.Start.
				if (m_strLinkUrl.Length > 0)
				{
					// Process.Start with a URL opens it with the shell's default handler.
					Process.Start(m_strLinkUrl);
				}
			}
			catch (System.Exception)
			{
			}
		}
      
		/// <summary>
		/// OnLinkClicked
		/// </summary>
		protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
		{
			OpenUrl();
			base.OnLinkClicked(e);
		}
      
      	/// <summary>
      	/// OnPreviewKeyDown
      	/// </summary>
		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			// Enter opens the URL as a click does, here only where the form's accept button takes the key;
			// otherwise the base turns Enter into a link click, which opens it. The key is still passed on
			// to the base handler.
			if (e.KeyCode == Keys.Enter && FindForm() != null && FindForm().AcceptButton != null)
			{
				OpenUrl();
			}
			
			base.OnPreviewKeyDown(e);
		}
		#endregion
	}
}
