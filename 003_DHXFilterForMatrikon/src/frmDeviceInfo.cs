/*
 * Asks the family of every imported device: one line per device with its name and a family list.
 * OK writes the choices into the MyDevice entries.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace DHXFilterForMatrikon
{
	public class frmDeviceInfo : System.Windows.Forms.Form
	{
		private ArrayList Devices;
		/// <summary>
		/// Entry i belongs to Devices[i]; btnOK_Click writes the choices back in that order.
		/// </summary>
		private ComboBox[] cboFamily;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmDeviceInfo(ref ArrayList devices)
		{
			Devices = devices;
			InitializeComponent();
		}

		/// <summary>
		/// Each device gets a 28-pixel row; with 2 devices the buttons sit at y 76 and the client
		/// area is 111 high.
		/// </summary>
		private void InitializeComponent()
		{
			cboFamily = new ComboBox[Devices.Count];
			this.SuspendLayout();
			for (int i = 0; i < Devices.Count; i++)
			{
				Matrikon2DHX.MyDevice Device = (Matrikon2DHX.MyDevice)Devices[i];
				Label lblName = new Label();
				lblName.Location = new System.Drawing.Point(12, 15 + i * 28);
				lblName.Size = new System.Drawing.Size(150, 21);
				lblName.Text = Device.name;
				cboFamily[i] = new ComboBox();
				cboFamily[i].DropDownStyle = ComboBoxStyle.DropDownList;
				cboFamily[i].Location = new System.Drawing.Point(168, 12 + i * 28);
				cboFamily[i].Size = new System.Drawing.Size(150, 21);
				cboFamily[i].Items.AddRange(new object[] { Device.type, "PLC-5", "SLC 500" });
				cboFamily[i].SelectedIndex = 0;
				this.Controls.Add(lblName);
				this.Controls.Add(cboFamily[i]);
			}
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(162, 20 + Devices.Count * 28);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(243, 20 + Devices.Count * 28);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// 
			// frmDeviceInfo
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(330, 55 + Devices.Count * 28);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDeviceInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Controller Family";
			this.ResumeLayout(false);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Index 0 was the current type, so a list left untouched keeps it.
			for (int i = 0; i < Devices.Count; i++)
			{
				((Matrikon2DHX.MyDevice)Devices[i]).type = cboFamily[i].Text;
			}
		}
	}
}
