/*
 * Asks which installed brand an import is for: the brands are the subkeys of the import type's
 * registry key. OK keeps the choice in DeviceBrandSelected; Cancel makes the import stop.
 */
using System;
using System.Windows.Forms;

namespace ImportInGear
{
	public class frmDeviceBrand : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox cboBrand;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// The first brand is preselected, so OK without a change returns it; with no brands the
		/// text stays empty.
		/// </summary>
		public frmDeviceBrand(string[] brands)
		{
			InitializeComponent();
			cboBrand.Items.AddRange(brands);
			if (brands.Length > 0)
				cboBrand.SelectedIndex = 0;
		}

		/// <summary>
		/// The list is a DropDownList, so this is one of the given brands or empty.
		/// </summary>
		public string DeviceBrandSelected
		{
			get { return cboBrand.Text; }
		}

		private void InitializeComponent()
		{
			this.cboBrand = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cboBrand
			// 
			this.cboBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBrand.Location = new System.Drawing.Point(12, 12);
			this.cboBrand.Name = "cboBrand";
			this.cboBrand.Size = new System.Drawing.Size(260, 21);
			this.cboBrand.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 44);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmDeviceBrand
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 79);
			this.Controls.Add(this.cboBrand);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDeviceBrand";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Device Brand";
			this.ResumeLayout(false);
		}
	}
}
