/*
 * Dialog confirming EX license activation. The constructor replaces the designer's placeholder
 * title with the product name and sets the comparison link URL, and Load gives OK the focus.
 */
using System;
using System.Windows.Forms;

namespace FormMsgLicenseActivationClassLibrary {
	public partial class FormMsgLicenseActivation : Form {
		public FormMsgLicenseActivation() {
			InitializeComponent();

			this.Text = Application.ProductName + " のライセンス認証";
			m_LinkLabelToHomePageOfCompareFreeWithProduct.LinkUrl = Project.Properties.Resources.UrlCompareFreeWithProduct;
		}

		private void FormMsgLicenseActivationForProductVersion_Load(object sender, EventArgs e) {
			this.ActiveControl = m_OkButton;
		}
	}
}
