/*
 * Shows a progress dialog with two status lines and an elapsed-time clock. Begin starts the clock,
 * and callers update the text through SetStatusText, either directly or through ISetStatusText.
 * The Cancel button sets the shared CancelEvent, if one was assigned, so waiting work sees the
 * request, and callers can poll CancelingLoadSave.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using CybOpc;

namespace FensaLor
{
	public class Progress : System.Windows.Forms.Form, ISetStatusText
	{
		private bool cancelingLoadSave = false;
		private bool OkToExit = false;
		private System.Windows.Forms.Label StatusText1;
		private System.Windows.Forms.Label StatusText2;
		private System.Windows.Forms.Label ElapsedTime;
        private System.Windows.Forms.Button CancelLoadSaveButton;
		private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;
		private ManualResetEvent cancelEvent;
		/// <summary>
		/// Begin records this start time, and each timer tick measures from it.
		/// </summary>
		private DateTime dateTime;
		private TimeSpan ts;

		public Progress(ManualResetEvent cancelEvent)
		{
			InitializeComponent();
			this.cancelEvent = cancelEvent;
		}

		public ManualResetEvent CancelEvent
		{
			get { return cancelEvent; }
			set { cancelEvent = value; }
		}

		public bool CancelingLoadSave
		{
			get { return (cancelingLoadSave); }
		}


		public void Begin()
		{
			timer1.Start ();
			dateTime = DateTime.Now;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.CancelLoadSaveButton = new System.Windows.Forms.Button();
            this.StatusText1 = new System.Windows.Forms.Label();
            this.StatusText2 = new System.Windows.Forms.Label();
            this.ElapsedTime = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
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
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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

		public void SetStatusText (string Text1, string Text2)
		{
			StatusText1.Text = Text1;
			StatusText2.Text = Text2;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			ts = DateTime.Now - dateTime;
			// Only the Hours, Minutes and Seconds components are shown, each padded to two digits,
			// so 1 hour 2 minutes 5 seconds reads 01:02:05 and whole days are dropped.
			ElapsedTime.Text = "Elapsed Time: " + ts.Hours.ToString().PadLeft(2,'0')
				+ ":" + ts.Minutes.ToString().PadLeft(2,'0')
				+ ":" + ts.Seconds.ToString().PadLeft(2,'0');
		}

		private void CancelLoadSaveButton_Click(object sender, System.EventArgs e)
		{
			if(cancelEvent != null)
			{
				cancelEvent.Set();
			}

			SetStatusText ("Canceling...",string.Empty);
			// Disabling the button means it can only be clicked once.
			CancelLoadSaveButton.Enabled = false;

			cancelingLoadSave = true;		
		}

		#region ISetStatusText Members

		/// <summary>
		/// Forwards to the public method, so both routes update the same labels.
		/// </summary>
		void ISetStatusText.SetStatusText(string Text1, string Text2)
		{
			SetStatusText (Text1,Text2);
		}

		#endregion
	}
}
