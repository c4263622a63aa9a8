/*
 * Asks the family and the simulate choice of every imported device: one line per device with its
 * name, a family list and a Simulate box. OK writes the choices into the MyDevice entries.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace DHXFilterForInGear
{
	public class frmDeviceInfo : System.Windows.Forms.Form
	{
		private ArrayList Devices;
		/// <summary>
		/// Entry i belongs to Devices[i]; btnOK_Click depends on that order.
		/// </summary>
		private ComboBox[] cboFamily;
		private CheckBox[] chkSimulate;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmDeviceInfo(ref ArrayList devices)
		{
			Devices = devices;
			InitializeComponent();
		}

		/// <summary>
		/// Each device gets a 28-pixel row, with the buttons below: with 3 devices they sit at y
		/// 104 and the client area is 139 high.
		/// </summary>
		private void InitializeComponent()
		{
			cboFamily = new ComboBox[Devices.Count];
			chkSimulate = new CheckBox[Devices.Count];
			this.SuspendLayout();
			for (int i = 0; i < Devices.Count; i++)
			{
				InGear2DHX.MyDevice Device = (InGear2DHX.MyDevice)Devices[i];
				Label lblName = new Label();
				lblName.Location = new System.Drawing.Point(12, 15 + i * 28);
				lblName.Size = new System.Drawing.Size(150, 21);
				lblName.Text = Device.name;
				cboFamily[i] = new ComboBox();
				cboFamily[i].DropDownStyle = ComboBoxStyle.DropDownList;
				cboFamily[i].Location = new System.Drawing.Point(168, 12 + i * 28);
				cboFamily[i].Size = new System.Drawing.Size(150, 21);
				cboFamily[i].Items.AddRange(new object[] { Device.type, "ControlLogix", "MicroLogix", "PLC-5", "SLC 500" });
				cboFamily[i].SelectedIndex = 0;
				chkSimulate[i] = new CheckBox();
				chkSimulate[i].Location = new System.Drawing.Point(330, 12 + i * 28);
				chkSimulate[i].Size = new System.Drawing.Size(80, 21);
				chkSimulate[i].Text = "Simulate";
				chkSimulate[i].Checked = Device.simulated;
				this.Controls.Add(lblName);
				this.Controls.Add(cboFamily[i]);
				this.Controls.Add(chkSimulate[i]);
			}
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(254, 20 + Devices.Count * 28);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(335, 20 + Devices.Count * 28);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// 
			// frmDeviceInfo
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(422, 55 + Devices.Count * 28);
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
			for (int i = 0; i < Devices.Count; i++)
			{
				InGear2DHX.MyDevice Device = (InGear2DHX.MyDevice)Devices[i];
				// Index 0 of each list is the device's current type, so a list left untouched
				// keeps it.
				Device.type = cboFamily[i].Text;
				Device.simulated = chkSimulate[i].Checked;
			}
		}
	}
}
