/*
 * Asks which imported devices are simulated: the devices are listed with a check box each. OK
 * writes the choices into the MyDevice entries.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace MBXFilterForInGear
{
	public class frmDeviceInfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// The caller's list; btnOK_Click writes each device's choice into its entry.
		/// </summary>
		private ArrayList Devices;
		private System.Windows.Forms.Label lblSimulate;
		private System.Windows.Forms.CheckedListBox lstDevices;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmDeviceInfo(ref ArrayList devices)
		{
			Devices = devices;
			InitializeComponent();
			// Items are added in list order and checked by the current simulate state, so item i
			// stands for Devices[i].
			foreach (InGear2MBX.MyDevice Device in Devices)
			{
				lstDevices.Items.Add(Device.name, Device.simulated);
			}
		}

		private void InitializeComponent()
		{
			this.lblSimulate = new System.Windows.Forms.Label();
			this.lstDevices = new System.Windows.Forms.CheckedListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblSimulate
			// 
			this.lblSimulate.Location = new System.Drawing.Point(12, 9);
			this.lblSimulate.Name = "lblSimulate";
			this.lblSimulate.Size = new System.Drawing.Size(260, 18);
			this.lblSimulate.Text = "Simulate these devices:";
			// 
			// lstDevices
			// 
			this.lstDevices.CheckOnClick = true;
			this.lstDevices.Location = new System.Drawing.Point(12, 30);
			this.lstDevices.Name = "lstDevices";
			this.lstDevices.Size = new System.Drawing.Size(260, 124);
			this.lstDevices.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 164);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 164);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmDeviceInfo
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 199);
			this.Controls.Add(this.lblSimulate);
			this.Controls.Add(this.lstDevices);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDeviceInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Device Simulation";
			this.ResumeLayout(false);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// This runs on the OK click before the form closes; Cancel has no handler and leaves
			// every entry unchanged.
			for (int i = 0; i < Devices.Count; i++)
			{
				((InGear2MBX.MyDevice)Devices[i]).simulated = lstDevices.GetItemChecked(i);
			}
		}
	}
}
