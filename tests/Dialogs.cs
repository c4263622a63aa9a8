using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Answers the dialogs that the parts open, as a user would: a background thread waits for a shown
/// form that match accepts and runs act on it, on that form's own thread, once.
/// </summary>
static class Dialogs
{
	public static void Answer(Func<Form, bool> match, Action<Form> act)
	{
		new Thread(() =>
		{
			for (DateTime end = DateTime.Now.AddSeconds(60); DateTime.Now < end; Thread.Sleep(100))
			{
				Form form;
				try { form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.IsHandleCreated && match(f)); }
				catch (InvalidOperationException) { continue; }
				if (form != null) { form.Invoke(act, form); return; }
			}
		}) { IsBackground = true }.Start();
	}

	public static void Answer<T>(Action<T> act) where T : Form
	{
		Answer(f => f is T, f => act((T)f));
	}

	/// <summary>Types the path into the next open or save file dialog (or the one whose button says button) and presses its button.</summary>
	public static void ChooseFile(string path, string button = null)
	{
		Func<Form, ComboBox> name = f => Controls(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
		Func<Button, bool> isButton = b => button == null ? b.Text == "Open" || b.Text == "Save" : b.Text == button;
		Answer(f => name(f) != null && Controls(f).OfType<Button>().Any(isButton), f =>
		{
			name(f).Text = path;
			Controls(f).OfType<Button>().First(isButton).PerformClick();
		});
	}

	/// <summary>Picks the type with this name in the next Import Type or Export Type dialog, once its list is filled.</summary>
	public static void ChooseType(string name, bool saving = false)
	{
		Func<Form, ComboBox> types = f => Controls(f).OfType<ComboBox>().First();
		Answer(f => (saving ? f is BribeLio.DataDestSelection : f is BribeLio.DataSourceSelection) && types(f).Items.Count > 0, f =>
		{
			types(f).SelectedItem = name;
			Controls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Next >").PerformClick();
		});
	}

	/// <summary>Presses the button with this text on the next form of type T.</summary>
	public static void Press<T>(string text) where T : Form
	{
		Answer<T>(f => Controls(f).OfType<Button>().First(b => b.Text == text).PerformClick());
	}

	public static System.Collections.Generic.IEnumerable<Control> Controls(Control c)
	{
		return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));
	}
}
