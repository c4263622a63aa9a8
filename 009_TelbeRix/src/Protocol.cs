/*
 * Asks which Modbus variant a named network connection uses and exposes the choice as
 * SelectedProtocol, the combo box index: 0 Modbus, 1 Modbus Plus, 2 Modbus over TCP/IP.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelbeRix
{
	public class Protocol : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;

		private int	selectedProtocol;

		public int SelectedProtocol
		{
			get {return selectedProtocol;}
			set {selectedProtocol = value;}
		}

		private System.ComponentModel.Container components = null;

		public Protocol(string NetworkConnName)
		{
			InitializeComponent();

			label1.Text = "What type of network protocol does '" + NetworkConnName + "' use?";
			// Setting the index here fires SelectedIndexChanged, so SelectedProtocol starts at 1
			// even if the user never changes the list.
			comboBox1.SelectedIndex = 1;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Items.AddRange(new object[] {
															"Modbus",
															"Modbus Plus",
															"Modbus over TCP/IP"});
			this.comboBox1.Location = new System.Drawing.Point(8, 72);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(299, 21);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(299, 56);
			this.label1.TabIndex = 1;
			this.label1.Text = "TEXT HERE";
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(121, 104);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(72, 24);
			this.button1.TabIndex = 2;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Protocol
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(314, 136);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Protocol";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Network Type";
			this.ResumeLayout(false);
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			selectedProtocol = ((ComboBox)sender).SelectedIndex;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Closes without setting DialogResult; callers read SelectedProtocol afterwards.
			this.Close();
		}
	}
}
