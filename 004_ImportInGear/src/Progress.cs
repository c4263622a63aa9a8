/*
 * Shows a progress dialog whose two status lines are set by the worker through ISetStatusText.
 * Begin records the start time and starts the timer, and each tick redraws the elapsed time. The
 * Cancel button signals the shared ManualResetEvent if the caller has assigned one, and it also
 * sets a flag that callers can poll through CancelingLoadSave.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CybOpc;
using System.Threading;

#endregion


namespace ImportInGear
{
	/// <summary>
	/// Summary description for Progress.
	/// </summary>
	public class Progress : System.Windows.Forms.Form, ISetStatusText
	{
		private System.Windows.Forms.Label StatusText1;
		private System.Windows.Forms.Label StatusText2;
		private System.Windows.Forms.Label ElapsedTime;
		private System.Windows.Forms.Button CancelLoadSaveButton;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		private bool cancelingLoadSave=false;
		/// <summary>
		/// When no event is assigned, a cancel can only be seen through CancelingLoadSave.
		/// </summary>
		ManualResetEvent cancelEvent=null;	// somewhere to save a reference
		public ManualResetEvent CancelEvent
		{
			get{return cancelEvent;}
			set{cancelEvent=value;}
		}
		private DateTime dateTime;

		public Progress(ManualResetEvent cancelEvent)
		{
			InitializeComponent();
			this.cancelEvent = cancelEvent;
		}

		public bool CancelingLoadSave
		{
			get{return cancelingLoadSave;}
		}

		/// <summary>
		/// Elapsed time is measured from the moment this method runs.
		/// </summary>
		public void Begin()
		{
			this.timer1.Start();
			dateTime=DateTime.Now;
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
			this.components = new System.ComponentModel.Container();
			this.StatusText2 = new System.Windows.Forms.Label();
			this.StatusText1 = new System.Windows.Forms.Label();
			this.ElapsedTime = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.CancelLoadSaveButton = new System.Windows.Forms.Button();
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
			// ElapsedTime
			// 
			this.ElapsedTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ElapsedTime.Location = new System.Drawing.Point(12, 72);
			this.ElapsedTime.Name = "ElapsedTime";
			this.ElapsedTime.Size = new System.Drawing.Size(184, 23);
			this.ElapsedTime.TabIndex = 11;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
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
			// Progress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(482, 104);
			this.ControlBox = false;
			this.Controls.Add(this.StatusText1);
			this.Controls.Add(this.ElapsedTime);
			this.Controls.Add(this.CancelLoadSaveButton);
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

		public void SetStatusText(string Text1, string Text2)
		{
			// A worker on another thread sets the text on the form's own thread
			if (InvokeRequired) { Invoke(new MethodInvoker(delegate { SetStatusText(Text1, Text2); })); return; }
			StatusText1.Text=Text1;
			StatusText2.Text=Text2;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			TimeSpan ts=DateTime.Now-dateTime;
			// Each field is padded to two digits, so 3725 seconds shows as 01:02:05.
			this.ElapsedTime.Text="Elapsed Time: "+ts.Hours.ToString().PadLeft(2, '0')+":"+
				ts.Minutes.ToString().PadLeft(2, '0')+":"+ts.Seconds.ToString().PadLeft(2, '0');
		}

		private void CancelLoadSaveButton_Click(object sender, System.EventArgs e)
		{
			if(cancelEvent!=null)	// if an event has been referenced
				cancelEvent.Set();	// tell the waiting thread to cancel
			SetStatusText("Canceling...", string.Empty);
			// The button is disabled so a second click cannot repeat the cancel.
			CancelLoadSaveButton.Enabled=false;
			cancelingLoadSave=true;
		}

		#region ISetStatusText Members

		/// <summary>
		/// The interface call forwards to the public method, so both paths update the same labels.
		/// </summary>
		void ISetStatusText.SetStatusText(string Text1, string Text2)
		{
			SetStatusText(Text1, Text2);
		}

		#endregion
	}
}
