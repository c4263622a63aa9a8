/*
 * Shows two caller-supplied status lines and an hours:minutes:seconds clock that counts from the
 * last Begin call and refreshes on each timer tick. Begin must run before the clock means
 * anything, because it both stamps the start time and starts the timer. Pressing Cancel sets the
 * CancelEvent the caller supplied, if any, so a worker waiting on it can stop. It also latches
 * CancelingLoadSave to true, and nothing here resets either of them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace ImportKEP
{
	public class Progress : System.Windows.Forms.Form, CybOpc.ISetStatusText
	{
	private System.Windows.Forms.Label StatusText1;
        private System.Windows.Forms.Label StatusText2;
        private System.Windows.Forms.Label ElapsedTime;
        private System.Windows.Forms.Button CancelLoadSaveButton;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;

        // Thread cancelation
        private bool cancelingLoadSave = false;
        /// <summary>
        /// The event is supplied by the caller and is never created or reset here.
        /// </summary>
        private ManualResetEvent cancelEvent;

        public Progress(ManualResetEvent cancelEvent)
        {
            InitializeComponent();
            this.cancelEvent = cancelEvent;
        }

        public ManualResetEvent CancelEvent
        {
            set
            {
                cancelEvent = value;
            }
            get
            {
                return cancelEvent;
            }
        }

        public bool CancelingLoadSave
        {
            get
            {
                return cancelingLoadSave;
            }
        }
		TimeSpan			ts;
		DateTime			dateTime;

		/// <summary>
		/// Calling this again resets the clock, so the display counts from the latest call.
		/// </summary>
		public void Begin()
		{
			timer1.Start();
			dateTime = DateTime.Now;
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
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.ElapsedTime = new System.Windows.Forms.Label();
			this.StatusText2 = new System.Windows.Forms.Label();
			this.StatusText1 = new System.Windows.Forms.Label();
			this.CancelLoadSaveButton = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// ElapsedTime
			// 
			this.ElapsedTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ElapsedTime.Location = new System.Drawing.Point(12, 72);
			this.ElapsedTime.Name = "ElapsedTime";
			this.ElapsedTime.Size = new System.Drawing.Size(184, 23);
			this.ElapsedTime.TabIndex = 7;
			// 
			// StatusText2
			// 
			this.StatusText2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.StatusText2.Location = new System.Drawing.Point(12, 24);
			this.StatusText2.Name = "StatusText2";
			this.StatusText2.Size = new System.Drawing.Size(459, 40);
			this.StatusText2.TabIndex = 6;
			this.StatusText2.Text = "label1";
			// 
			// StatusText1
			// 
			this.StatusText1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.StatusText1.Location = new System.Drawing.Point(12, 8);
			this.StatusText1.Name = "StatusText1";
			this.StatusText1.Size = new System.Drawing.Size(459, 16);
			this.StatusText1.TabIndex = 5;
			this.StatusText1.Text = "label1";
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
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// Progress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(482, 104);
			this.ControlBox = false;
			this.Controls.Add(this.StatusText2);
			this.Controls.Add(this.StatusText1);
			this.Controls.Add(this.CancelLoadSaveButton);
			this.Controls.Add(this.ElapsedTime);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Progress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Progress";
			this.ResumeLayout(false);

        }
        #endregion

		public void SetStatusText(string Text1, string Text2)
		{
			StatusText1.Text = Text1;
			StatusText2.Text = Text2;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			
			ts = DateTime.Now - dateTime;
			// Days are dropped because Hours wraps, so 25 hours, 3 minutes and 7 seconds shows
			// 01:03:07.
			ElapsedTime.Text = "Elapsed Time: " + ts.Hours.ToString().PadLeft(2, '0') + ":" + 
				ts.Minutes.ToString().PadLeft(2, '0') + ":" + ts.Seconds.ToString().PadLeft(2, '0');
		
		}

		/// <summary>
		/// Disabling the button means this handler runs only once.
		/// </summary>
		private void CancelLoadSaveButton_Click(object sender, System.EventArgs e)
		{
			if (cancelEvent != null)
				cancelEvent.Set();
			SetStatusText("Canceling...", "");
			CancelLoadSaveButton.Enabled = false;
			cancelingLoadSave = true;
		}

	}
}
