/*
 * Shows a progress dialog with two status lines, a running elapsed-time label and a cancel button.
 * Begin records the start time and starts the timer, and each tick redraws the elapsed time. The
 * cancel button signals the CancelEvent supplied by the caller and sets CancelingLoadSave, which
 * the caller can poll.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelbeRix
{
	public class Progress : System.Windows.Forms.Form, CybOpc.ISetStatusText
	{
		private System.Windows.Forms.Label StatusText1;
		private System.Windows.Forms.Label StatusText2;
		private System.Windows.Forms.Label ElapsedTime;
		private System.Windows.Forms.Button CancelLoadSaveButton;
		private System.Threading.ManualResetEvent cancelEvent;
		private bool cancelingLoadSave;
		private bool OkToExit;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		private System.DateTime	startTime;
		private System.TimeSpan elapsed;

		public Progress(System.Threading.ManualResetEvent Event)
		{
			InitializeComponent();
			cancelEvent = Event;
		}

		/// <summary>
		/// The cancel event is set when the cancel button is clicked.
		/// </summary>
		public System.Threading.ManualResetEvent CancelEvent
		{
			get {return cancelEvent;}
			set {cancelEvent = value;}
		}

		public bool CancelingLoadSave
		{
			get { return cancelingLoadSave; }
		}

		public void Begin()
		{
			timer1.Start();
			startTime = DateTime.Now;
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
			this.CancelLoadSaveButton = new System.Windows.Forms.Button();
			this.StatusText1 = new System.Windows.Forms.Label();
			this.StatusText2 = new System.Windows.Forms.Label();
			this.ElapsedTime = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer( this.components );

			this.SuspendLayout();
			// 
			// CancelLoadSaveButton
			// 
			this.CancelLoadSaveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CancelLoadSaveButton.Location = new System.Drawing.Point(396, 72);
			this.CancelLoadSaveButton.Name = "CancelLoadSaveButton";
			this.CancelLoadSaveButton.TabIndex = 0;
			this.CancelLoadSaveButton.Text = "Cancel";
			this.CancelLoadSaveButton.Click += new System.EventHandler(this.CancelLoadSaveButton_Click);
			// 
			// StatusText1
			// 
			this.StatusText1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.StatusText1.Location = new System.Drawing.Point(12, 8);
			this.StatusText1.Name = "StatusText1";
			this.StatusText1.Size = new System.Drawing.Size(459, 16);
			this.StatusText1.TabIndex = 1;
			this.StatusText1.Text = "label1";
			// 
			// StatusText2
			// 
			this.StatusText2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.StatusText2.Location = new System.Drawing.Point(12, 24);
			this.StatusText2.Name = "StatusText2";
			this.StatusText2.Size = new System.Drawing.Size(459, 40);
			this.StatusText2.TabIndex = 2;
			this.StatusText2.Text = "label1";
			// 
			// ElapsedTime
			// 
			this.ElapsedTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ElapsedTime.Location = new System.Drawing.Point(12, 72);
			this.ElapsedTime.Name = "ElapsedTime";
			this.ElapsedTime.Size = new System.Drawing.Size(184, 23);
			this.ElapsedTime.TabIndex = 3;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// Progress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(482, 104);
			this.ControlBox = false;
			this.Controls.Add(this.ElapsedTime);
			this.Controls.Add(this.StatusText2);
			this.Controls.Add(this.StatusText1);
			this.Controls.Add(this.CancelLoadSaveButton);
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
			StatusText1.Text = Text1;
			StatusText2.Text = Text2;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Only the Hours component is shown, so whole days are dropped; 3725 seconds shows as
			// 01:02:05.
			elapsed = DateTime.Now - startTime;

			ElapsedTime.Text = "Elapsed Time: " + elapsed.Hours.ToString().PadLeft(2, '0') + ":" + elapsed.Minutes.ToString().PadLeft(2, '0') + ":" + elapsed.Seconds.ToString().PadLeft(2, '0');
		}

		private void CancelLoadSaveButton_Click(object sender, System.EventArgs e)
		{

			// The event is optional; with none assigned, cancelling only updates the dialog and
			// the flag.
			if (cancelEvent != null)
				cancelEvent.Set();

			SetStatusText("Canceling...", String.Empty);
			// Disabling the button stops a second click from repeating the cancel.
			CancelLoadSaveButton.Enabled = false;

			cancelingLoadSave = true;

		}

		/// <summary>
		/// Forwards the interface call to the public method so that both routes update the same
		/// labels.
		/// </summary>
		void CybOpc.ISetStatusText.SetStatusText(string Text1, string Text2)
		{
			SetStatusText(Text1, Text2);
		}
	}
}
