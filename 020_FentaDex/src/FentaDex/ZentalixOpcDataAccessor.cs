/*
 * Provides a modal progress dialog and a data-set accessor that uses it. The dialog shows two
 * status lines, an elapsed-time label and a Cancel button, and keeps the ManualResetEvent its
 * caller passes in. Begin restarts the clock and starts the timer. UpdateProgress calls Begin and
 * then ShowDialog on a form that must already be assigned. Save requests do nothing, and both
 * connection-string properties return the same stored field.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace FentaDex
{
    // Shared progress form 
    public partial class Progress : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label ElapsedTime;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label StatusText2;
        private System.Windows.Forms.Label StatusText1;
        private System.Windows.Forms.Button CancelLoadSaveButton;
        private System.ComponentModel.IContainer components;

        private ManualResetEvent cancelEvent;
        /// <summary>
        /// The start moment, set by the constructor and set again by Begin, so elapsed time counts
        /// from Begin.
        /// </summary>
        private DateTime dateTime;
        private TimeSpan ts;
        private bool cancelingLoadSave;

        private bool OkToExit = false;

        /// <summary>
        /// The caller owns the event; the form only keeps a reference to it.
        /// </summary>
        public Progress(ManualResetEvent Event)
        {
            
            this.InitializeComponent();
            this.cancelingLoadSave = false;
            this.OkToExit = false;
            dateTime = DateTime.Now;
            this.cancelEvent = Event;
            ts = new System.TimeSpan(0,0,0);
            
        }

        public void SetStatusText(string Text1, string Text2)
        {
            this.StatusText1.Text = Text1;
            this.StatusText2.Text = Text2;
        }
        /// <summary>
        /// Marshals the bool as one byte when it crosses interop.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
        public bool CancelingLoadSave()
        { return this.cancelingLoadSave;}

        public void Begin()
        {
            // A Windows Forms timer ticks only through the message loop, so no tick can run before
            // the start time below is set.
            this.timer1.Start();
            this.dateTime = System.DateTime.Now;
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            ts = DateTime.Now - dateTime;
            this.ElapsedTime.Text = "Elapsed Time: " + ts.Hours.ToString().PadLeft(2, '0') + ":" +
                ts.Minutes.ToString().PadLeft(2, '0') + ":" + ts.Seconds.ToString().PadLeft(2, '0');
        }

        private void CancelLoadSaveButton_Click(object sender, System.EventArgs e)
        {
            if (cancelEvent != null)
                cancelEvent.Set();
            SetStatusText("Canceling...", string.Empty);
            CancelLoadSaveButton.Enabled = false;
            cancelingLoadSave = true;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The timer was created in components, so disposing it also disposes the timer.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Form Designer support - don't modify the contents
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ElapsedTime = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.StatusText2 = new System.Windows.Forms.Label();
            this.StatusText1 = new System.Windows.Forms.Label();
            this.CancelLoadSaveButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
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
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Progress";
            this.ResumeLayout(false);

        }
        #endregion

	    }

    public partial class ZentalixOpcDataAccessor : CybOpc.ICybOpcDSAccess
    {
        private string       ConnectionString;
        private ManualResetEvent cancelLoadSaveEvent;
        private Progress progress;

        public void UpdateProgress()
        {
            // Begin must come first because ShowDialog blocks until the form closes.
            progress.Begin();
            progress.ShowDialog();
        }

        private bool ProgressFormIsActive;
        private void progress_Activated(object sender, System.EventArgs e)
        {
            ProgressFormIsActive = true;
        }

        protected DataSet Load(string connectionString, object parentObj)
        {
            try
            {
                this.ConnectionString = connectionString;
                cancelLoadSaveEvent = new ManualResetEvent(false);
                progress = new Progress(cancelLoadSaveEvent);
                ProgressFormIsActive = false;
                progress.Activated += new EventHandler(progress_Activated);
                progress.SetStatusText("Loading:", connectionString);
                new Thread(new ThreadStart(UpdateProgress)).Start();
                while (!ProgressFormIsActive)
                {
                    Thread.Sleep(100);
                }
                if (cancelLoadSaveEvent.WaitOne(0, false))
                    throw new Exception("Load was canceled");
                DataSet ds = new TabTagFileReader().Read(connectionString);
                if (cancelLoadSaveEvent.WaitOne(0, false))
                    throw new Exception("Load was canceled");
                return ds;
            }
            finally
            {
                if (progress != null)
                    progress.Invoke(new MethodInvoker(progress.Close));
            }
        }

        DataSet CybOpc.ICybOpcDSAccess.Load(string connectionString, object parentObj)
        {
            return Load(connectionString, parentObj);
        }

        /// <summary>
        /// Returns at once, so nothing is written.
        /// </summary>
        void CybOpc.ICybOpcDSAccess.Save(string ConnectionString, DataSet ds, object parentObj, int MaxConfigDataColumns)
        {
            return;
        }
        string CybOpc.ICybOpcDSAccess.ConnectionString
        {
            get
            {
                return this.ConnectionString;
            }
        }

        /// <summary>
        /// Gives the same value as ConnectionString.
        /// </summary>
        string CybOpc.ICybOpcDSAccess.FriendlyConnectionString
        {
            get
            {
                return this.ConnectionString;
            }
        }
    }
}
