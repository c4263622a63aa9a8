using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenmeRa
{
	/// <summary>
	/// The body of the conversion fix dialogs that ValidateImportItems opens: the low and the high
	/// value of one range, OK and Cancel. OK takes the typed values; Cancel keeps the given ones.
	/// </summary>
	public class ConversionFix : Form
	{
		private TextBox txtLow = new TextBox();
		private TextBox txtHigh = new TextBox();
		private string low = string.Empty;
		private string high = string.Empty;

		protected ConversionFix(string title, string range)
		{
			this.Text = title;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(300, 130);
			AddRow("Low " + range + ":", txtLow, 12);
			AddRow("High " + range + ":", txtHigh, 40);
			Button btnOK = AddButton("OK", DialogResult.OK, 132);
			btnOK.Click += new EventHandler(btnOK_Click);
			this.AcceptButton = btnOK;
			this.CancelButton = AddButton("Cancel", DialogResult.Cancel, 213);
		}

		protected string Low
		{
			get { return low; }
			set { low = value; txtLow.Text = value; }
		}

		protected string High
		{
			get { return high; }
			set { high = value; txtHigh.Text = value; }
		}

		protected virtual void Accept()
		{
			low = txtLow.Text;
			high = txtHigh.Text;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Accept();
		}

		private void AddRow(string text, TextBox box, int top)
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			label.Location = new Point(12, top + 3);
			box.Location = new Point(120, top);
			box.Width = 168;
			this.Controls.Add(label);
			this.Controls.Add(box);
		}

		private Button AddButton(string text, DialogResult result, int left)
		{
			Button button = new Button();
			button.Text = text;
			button.DialogResult = result;
			button.Location = new Point(left, 95);
			this.Controls.Add(button);
			return button;
		}
	}

	/// <summary>The instrument range of a conversion is empty (LowIR equals HighIR).</summary>
	public class ConversionIRFix : ConversionFix
	{
		public ConversionIRFix() : base("Fix Instrument Range", "IR")
		{
		}

		public string LowIRValue
		{
			get { return Low; }
			set { Low = value; }
		}

		public string HighIRValue
		{
			get { return High; }
			set { High = value; }
		}
	}

	/// <summary>The low clamp of a conversion lies above its high clamp.</summary>
	public class ConversionClampFix : ConversionFix
	{
		public ConversionClampFix() : base("Fix Clamp Range", "Clamp")
		{
		}

		public string LowClampValue
		{
			get { return Low; }
			set { Low = value; }
		}

		public string HighClampValue
		{
			get { return High; }
			set { High = value; }
		}
	}

	/// <summary>The engineering units range of a conversion is empty, or reversed while clamping.</summary>
	public class ConversionEUFix : ConversionFix
	{
		private CheckBox chkClamping = new CheckBox();
		private bool clamping;

		public ConversionEUFix() : base("Fix Engineering Units", "EU")
		{
			chkClamping.Text = "Clamping";
			chkClamping.Location = new Point(120, 66);
			this.Controls.Add(chkClamping);
		}

		public string LowEUValue
		{
			get { return Low; }
			set { Low = value; }
		}

		public string HighEUValue
		{
			get { return High; }
			set { High = value; }
		}

		public bool Clamping
		{
			get { return clamping; }
			set { clamping = value; chkClamping.Checked = value; }
		}

		protected override void Accept()
		{
			base.Accept();
			clamping = chkClamping.Checked;
		}
	}
}
