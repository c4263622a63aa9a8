/*
 * Lets the user pick one registered export format from a drop-down list and, if wanted, store it
 * as the default. The Saving flag chooses whether the save or the load key under
 * HKEY_LOCAL_MACHINE is read and written. On Load, GetDataSourceTypes fills three sorted lists
 * from the registry, and the combo box is then filled with display names. Selection changes keep
 * SelectedType and the default check box in step. Next writes the chosen format back as the
 * default when the box is ticked and clears CancelLoad.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BribeLio
{
	public class DataDestSelection : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox DataSourcesComboBox;
        private System.Windows.Forms.Button Next;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.CheckBox DefaultCheckBox;
        private System.Windows.Forms.Button Help;

		/// <summary>
		/// Both GetDataSourceTypes and Next_Click read this to choose the save or load key, so the
		/// caller must set it before the form loads.
		/// </summary>
		public bool Saving { get { return saving; } set { saving = value; } }
		/// <summary>
		/// Holds a short name while the registry is read, then the matching display name, which is
		/// what the selection handler compares against.
		/// </summary>
		public string DefaultType { get { return defaultType; } set { defaultType = value; } }
		public string SelectedType { get { return selectedType; } set { selectedType = value; } }
		public SortedList Types	{ get {	return slTypes;	} }
		public SortedList Descriptions { get { return slDesc; } }
		public bool CancelLoad { get { return cancelLoad; } }

		/// <summary>
		/// Maps a display name back to its short name so Next_Click can store the short name;
		/// SortedList.Add throws ArgumentException if two types share a Name.
		/// </summary>
		private SortedList slShortName = new SortedList();
		/// <summary>
		/// Keyed by short name (the registry value name) and valued by display Name, so the combo
		/// items appear in short-name order.
		/// </summary>
		private SortedList slTypes = new SortedList();
		private SortedList slDesc = new SortedList();
		
		private string defaultType = String.Empty;
		private string selectedType = String.Empty;	
		private bool saving = false;
		/// <summary>
		/// Starts true, so closing the dialog any way other than Next reports a cancel.
		/// </summary>
		private bool cancelLoad = true;
	
		private System.ComponentModel.Container components = null;

		public DataDestSelection()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.label1 = new System.Windows.Forms.Label();
            this.DataSourcesComboBox = new System.Windows.Forms.ComboBox();
            this.Next = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.DefaultCheckBox = new System.Windows.Forms.CheckBox();
            this.Help = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(9, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(208, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Save As";
            // 
            // DataSourcesComboBox
            // 
            this.DataSourcesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DataSourcesComboBox.Location = new System.Drawing.Point(9, 24);
            this.DataSourcesComboBox.MaxDropDownItems = 4;
            this.DataSourcesComboBox.Name = "DataSourcesComboBox";
            this.DataSourcesComboBox.Size = new System.Drawing.Size(304, 21);
            this.DataSourcesComboBox.TabIndex = 1;
            this.DataSourcesComboBox.SelectedIndexChanged += new System.EventHandler(this.DataSourcesComboBox_SelectedIndexChanged);
            // 
            // Next
            // 
            this.Next.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Next.Location = new System.Drawing.Point(72, 104);
            this.Next.Name = "Next";
            this.Next.TabIndex = 3;
            this.Next.Text = "&Next >";
            this.Next.Click += new System.EventHandler(this.Next_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Cancel.Location = new System.Drawing.Point(154, 104);
            this.Cancel.Name = "Cancel";
            this.Cancel.TabIndex = 4;
            this.Cancel.Text = "&Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // DefaultCheckBox
            // 
            this.DefaultCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DefaultCheckBox.Location = new System.Drawing.Point(9, 64);
            this.DefaultCheckBox.Name = "DefaultCheckBox";
            this.DefaultCheckBox.Size = new System.Drawing.Size(248, 24);
            this.DefaultCheckBox.TabIndex = 2;
            this.DefaultCheckBox.Text = "Use as default export type";
            // 
            // Help
            // 
            this.Help.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Help.Location = new System.Drawing.Point(236, 104);
            this.Help.Name = "Help";
            this.Help.TabIndex = 5;
            this.Help.Text = "Help";
            this.Help.Click += new System.EventHandler(this.Help_Click);
            // 
            // DataDestSelection
            // 
            this.AcceptButton = this.Next;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(322, 136);
            this.Controls.Add(this.Help);
            this.Controls.Add(this.DefaultCheckBox);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Next);
            this.Controls.Add(this.DataSourcesComboBox);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataDestSelection";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Type";
            this.Load += new System.EventHandler(this.DataSourceSelection_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void DataSourceSelection_Load(object sender, System.EventArgs e)
		{
			// When the key is missing, the user has already been warned and the list stays empty.
			if(GetDataSourceTypes())
			{
				int index = 0;
				foreach(String str in slTypes.Values)
				{
					if(str != null)
					{
						index = DataSourcesComboBox.Items.Add(str);
						// By now defaultType is a display name, so this preselects the item whose
						// Name came from the default's types subkey.
						if(str == defaultType)
							DataSourcesComboBox.SelectedIndex = index;
					}
				}
			}
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			selectedType = "";
			cancelLoad = true;
			this.Close();
		}

		private void Next_Click(object sender, System.EventArgs e)
		{
			cancelLoad = false;
			if(DefaultCheckBox.Checked && selectedType.Length != 0)
			{
				RegistryKey regKey = Registry.LocalMachine;
				
				RegistryKey dataDestKey;
				if(saving)
					dataDestKey = regKey.OpenSubKey("software\\renrarel\\opc data sources\\save", true);
				else
					dataDestKey = regKey.OpenSubKey("software\\renrarel\\opc data sources\\load", true);
				
				// Stores the short name as the key's unnamed value, so picking an item shown as
				// "XML File" with value name "xml" writes "xml".
				dataDestKey.SetValue("", slShortName[selectedType]);
				dataDestKey.Close();
			}
			this.Close();
		}

		private void DataSourcesComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			selectedType = DataSourcesComboBox.SelectedItem.ToString();
			// Ticks the box only when the picked item is already the default, so picking any other
			// item clears it.
			if(DefaultType.Equals(selectedType))
				DefaultCheckBox.Checked = true;
			else
				DefaultCheckBox.Checked = false;
		}

		private bool GetDataSourceTypes()
		{
			RegistryKey regKey = Registry.LocalMachine;
			int index = 0;

			RegistryKey dataSrcKey;
			if(saving)
				dataSrcKey = regKey.OpenSubKey("software\\renrarel\\opc data sources\\save");
			else
				dataSrcKey = regKey.OpenSubKey("software\\renrarel\\opc data sources\\load");
			
			if(dataSrcKey != null)
			{
				// The unnamed value holds the short name of the default type.
				defaultType = dataSrcKey.GetValue("", "").ToString();
				string[] types = new string[dataSrcKey.ValueCount];

				if(dataSrcKey != null)
				{
					string[] dataSrcTypes = dataSrcKey.GetValueNames();
					foreach(String str in dataSrcTypes)
					{
						// Skips the unnamed default value; every other value name is a short name
						// that is looked up under types.
						if(str.Length != 0)
						{
							RegistryKey typeKey = regKey.OpenSubKey("software\\renrarel\\opc data sources\\types\\"+str);

							if(typeKey != null)
							{
								types[index] = typeKey.GetValue("Name").ToString();
								// Turns the default's short name into its display name, e.g. "xml"
								// with Name "XML File" gives defaultType "XML File".
								if(defaultType == str)
									defaultType = types[index];
								
								slTypes.Add(str, types[index]);
								Object desc = typeKey.GetValue("Description");
								if(desc != null)
									slDesc.Add(str, desc.ToString());
								
								slShortName.Add(types[index],str);
								
								index++;
							}
						}
					}
					dataSrcKey.Close();
				}
				return true;
			}
			else
			{
				MessageBox.Show(this, "There are no data sources registered on this system.","Error",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
		}

        private void Help_Click(object sender, System.EventArgs e)
        {
            try
            {
                DSBrowser.LaunchHelp(this, 235);
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Help file could not be found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
	}
}
