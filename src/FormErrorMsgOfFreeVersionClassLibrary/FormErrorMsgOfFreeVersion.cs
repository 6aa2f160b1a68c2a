/*
 * Dialog saying that keyword-converting scripts need an EX license. The constructor replaces the
 * designer's placeholder title and sets the link URL, and Load gives OK the focus.
 */
using System;
using System.Windows.Forms;

namespace FormErrorMsgOfFreeVersionClassLibrary {
	public partial class FormErrorMsgOfFreeVersion : Form {
		public FormErrorMsgOfFreeVersion() {
			InitializeComponent();

			this.Text = Project.Properties.Resources.ErrorMessage + " - " + Application.ProductName;
			m_LinkLabelToHomePageOfProductVersion.LinkUrl = Project.Properties.Resources.UrlLicenseKeyForProductVersion;
		}

		private void FormErrorMsgOfFreeVersion_Load(object sender, EventArgs e) {
			this.ActiveControl = m_OkButton;
		}

		private void FormErrorMsgOfFreeVersion_Paint(object sender, PaintEventArgs e) {
			// The picture box is hidden, so its position only marks where this resource icon is
			// drawn on each repaint.
			e.Graphics.DrawIcon(Project.Properties.Resources.WarningIcon, m_WarningIconPictureBox.Left, m_WarningIconPictureBox.Top);
		}
	}
}
