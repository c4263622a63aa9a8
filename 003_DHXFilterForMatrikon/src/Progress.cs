/*
 * Shows two status lines, an elapsed-time clock and a Cancel button while a long load runs on
 * another thread. Begin starts the timer and records the start time. Each tick redraws the clock
 * from that time, and Cancel sets the ManualResetEvent that the worker polls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DHXFilterForMatrikon
{
	/// <summary>
	/// Summary description for Progress.
	/// </summary>
	public class Progress : System.Windows.Forms.Form, CybOpc.ISetStatusText
	{
		private System.Windows.Forms.Label StatusText1;
		private System.Windows.Forms.Label StatusText2;
		private System.Windows.Forms.Label ElapsedTime;
		private System.Windows.Forms.Button CancelLoadSaveButton;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		//cancel event to stop loading/exporting file.
		private System.Threading.ManualResetEvent cancelEvent;
		//true if clicked on cancel button
		private bool cancelingLoadSave = false ;

		private System.DateTime dateTime;
		private System.TimeSpan ts;
    
		public Progress(System.Threading.ManualResetEvent cancelEvent)
		{
			InitializeComponent();
			this.cancelEvent = cancelEvent;
		}

		public System.Threading.ManualResetEvent CancelEvent 
		{
			get
			{
				return cancelEvent;
			}
			set
			{
				cancelEvent = value;
			}
		}
		public bool CancelingLoadSave
		{
			get
			{
				return cancelingLoadSave;
			}
		}

		public void Begin()
		{
			timer1.Start() ;
			dateTime = System.DateTime.Now;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.StatusText2 = new System.Windows.Forms.Label();
			this.StatusText1 = new System.Windows.Forms.Label();
			this.CancelLoadSaveButton = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.ElapsedTime = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// StatusText2
			// 
			this.StatusText2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.StatusText2.Location = new System.Drawing.Point(12, 24);
			this.StatusText2.Name = "StatusText2";
			this.StatusText2.Size = new System.Drawing.Size(459, 40);
			this.StatusText2.TabIndex = 10;
			this.StatusText2.Text = "label1";
			// 
			// StatusText1
			// 
			this.StatusText1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.StatusText1.Location = new System.Drawing.Point(12, 8);
			this.StatusText1.Name = "StatusText1";
			this.StatusText1.Size = new System.Drawing.Size(459, 16);
			this.StatusText1.TabIndex = 9;
			this.StatusText1.Text = "label1";
			// 
			// CancelLoadSaveButton
			// 
			this.CancelLoadSaveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CancelLoadSaveButton.Location = new System.Drawing.Point(396, 72);
			this.CancelLoadSaveButton.Name = "CancelLoadSaveButton";
			this.CancelLoadSaveButton.TabIndex = 8;
			this.CancelLoadSaveButton.Text = "Cancel";
			this.CancelLoadSaveButton.Click += new System.EventHandler(this.CancelLoadSaveButton_Click);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ElapsedTime
			// 
			this.ElapsedTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ElapsedTime.Location = new System.Drawing.Point(12, 72);
			this.ElapsedTime.Name = "ElapsedTime";
			this.ElapsedTime.Size = new System.Drawing.Size(184, 23);
			this.ElapsedTime.TabIndex = 11;
			// 
			// Progress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(482, 104);
			this.ControlBox = false;
			this.Controls.Add(this.StatusText1);
			this.Controls.Add(this.CancelLoadSaveButton);
			this.Controls.Add(this.ElapsedTime);
			this.Controls.Add(this.StatusText2);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Progress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Progress";
			this.ResumeLayout(false);

		}
		#endregion

		//similar to what is in monitorform class 
		#region ISetStatusText Members
		public void SetStatusText(string Text1, string Text2)
		{
			// A worker on another thread sets the text on the form's own thread
			if (InvokeRequired) { Invoke(new MethodInvoker(delegate { SetStatusText(Text1, Text2); })); return; }
			this.StatusText1.Text = Text1;
			this.StatusText2.Text = Text2;
		}

		void CybOpc.ISetStatusText.SetStatusText(string Text1, string Text2)
		{
			SetStatusText(Text1, Text2);
		}
		#endregion

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			ts = System.DateTime.Now - dateTime;
			// Each part is padded to two digits, so 3725 seconds reads "Elapsed Time: 01:02:05".
			// TimeSpan.Hours wraps at 24 because days are not shown.
			ElapsedTime.Text = "Elapsed Time: " + ts.Hours.ToString().PadLeft(2, '0') + ":"
				+ ts.Minutes.ToString().PadLeft(2, '0') + ":"
				+ ts.Seconds.ToString().PadLeft(2, '0');
		}

		private void CancelLoadSaveButton_Click(object sender, System.EventArgs e)
		{
			if (cancelEvent != null)
			{
				// The worker sees the set event on its next poll; disabling the button keeps later
				// clicks from repeating this.
				cancelEvent.Set();
			}
			SetStatusText("Canceling...", string.Empty);
			CancelLoadSaveButton.Enabled = false;
			cancelingLoadSave = true;
		}
	}
}
