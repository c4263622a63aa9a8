/*
 * Lets the user pick a data source or destination type in a dialog, then finds that type's
 * registry entry and loads the assembly it names to run a browser. The interface Browse calls the
 * protected Browse again and again until a result comes back or the dialog sets Cancel. It strips
 * one extension from the file name before each call. The protected Browse passes registry settings
 * to the first type in the assembly that implements ICybOpcDataBrowser, then saves the chosen
 * file's folder as the next initial folder.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;
using CybOpc;

namespace BribeLio
{
	public interface IBribeLio {
		OpcDataAccess Browse(bool Saving, object ParentObj, string CurrentFileName);
	}

	public class DSBrowser : IBribeLio {
		public DSBrowser() {
		}

		/// <summary>
		/// If the key is missing or anything throws, the path is empty, so the caller gets an empty
		/// string instead of an error.
		/// </summary>
		private static void GetHelpFile(ref string HelpFile){
			try {
				RegistryKey rkBase = Registry.LocalMachine;
				RegistryKey rk = rkBase.OpenSubKey("software\\renrarel\\renrarel opc server");

				if (rk != null){
					HelpFile = (string) rk.GetValue("ProgramPath");
					HelpFile = HelpFile + "\\OPC-Server-Import-Export-Help.chm";
					rk.Close();
				}else
					HelpFile = string.Empty;
			}catch{
				HelpFile = string.Empty;
			}
		}

		public static void LaunchHelp(Control Cont, int Topic){
			string HelpFile=string.Empty;
			GetHelpFile(ref HelpFile);
			Help.ShowHelp(Cont, HelpFile);
		}

		/// <summary>
		/// Set from the dialog's CancelLoad in Browse and reset before the interface loop. Apart
		/// from a non-null result, it is the only way out of that loop.
		/// </summary>
		private bool Cancel=false;

		protected OpcDataAccess Browse(bool saving, object parentObj, string CurrentFileName) {
			RegistryKey rkTypes = null;
			RegistryKey rkBase = null;
			string SelectedType=String.Empty;
			string SelectedTypeKey=String.Empty;

			try {
				OpcDataAccess opcSource = new OpcDataAccess();
				if (saving) {
					DataDestSelection selDialog = new DataDestSelection();
					selDialog.Saving = saving;
					if (parentObj is IWin32Window)
						selDialog.ShowDialog((IWin32Window) parentObj);
					else
						selDialog.ShowDialog();

					Cancel = selDialog.CancelLoad;
					SelectedType = selDialog.SelectedType;
					// The key in Types whose value matches the selected type names the registry
					// subkey read below.
					if (SelectedType.Length > 0)
						SelectedTypeKey = selDialog.Types.GetKey(
							selDialog.Types.IndexOfValue(selDialog.SelectedType)
							).ToString();
				}else{
					DataSourceSelection selDialog = new DataSourceSelection();
					selDialog.Saving = saving;
					if (parentObj is IWin32Window)
						selDialog.ShowDialog((IWin32Window) parentObj);
					else
						selDialog.ShowDialog();

					Cancel = selDialog.CancelLoad;
					SelectedType = selDialog.SelectedType;
					if (SelectedType.Length > 0)
						SelectedTypeKey = selDialog.Types.GetKey(
							selDialog.Types.IndexOfValue(selDialog.SelectedType)
							).ToString();
				}

				if (Cancel)
					return null;

				if (SelectedType.Length > 0) {
					rkBase = Registry.LocalMachine;
					rkTypes = rkBase.OpenSubKey("software\\renrarel\\opc data sources\\types\\" + 
						SelectedTypeKey, true);

					// If the subkey or the DataBrowser, DataAccess or LatestVersion value is
					// missing, a NullReferenceException is thrown and the catch below shows the
					// warning. The key is opened writable because InitalDir is written back.
					string InitalDir = rkTypes.GetValue("InitalDir", @"C:\").ToString();
					string BrowserFile = rkTypes.GetValue("DataBrowser").ToString();
					string DataAccess = rkTypes.GetValue("DataAccess").ToString();
					string LatestVersion = rkTypes.GetValue("LatestVersion").ToString();

					Assembly asm=Assembly.LoadFrom(BrowserFile);
					Type[] types = asm.GetTypes();
					foreach (Type type in types) {
						// Only the first matching type is used, because the method returns or
						// breaks inside the loop. A null result breaks out, so null is returned
						// and the caller's loop shows the dialog again.
						if (type.GetInterface("ICybOpcDataBrowser")!=null){
							object browserObj = asm.CreateInstance(type.ToString());
							if (browserObj is ICybOpcDataBrowser) {
								ICybOpcDataBrowser browser = (ICybOpcDataBrowser) browserObj;
								opcSource = browser.Browse(DataAccess, LatestVersion, saving, InitalDir, CurrentFileName, parentObj);
								if (opcSource==null)
									break;

								if (opcSource.ConnectionString.Length > 0) {
									string InitDir=opcSource.ConnectionString;
									// For a connection string of C:\Data\plant.xml, C:\Data is
									// stored as the next initial folder.
									InitDir = System.IO.Path.GetDirectoryName(InitDir);
									rkTypes.SetValue ("InitalDir", InitDir);
								}
					
								return opcSource;
							}
						}
					}
				}
				return null;
			} catch (NullReferenceException) {
				// After the warning, null is returned, so unless Cancel was set the caller's loop
				// reopens the selection dialog.
				if (parentObj is IWin32Window)
					MessageBox.Show((IWin32Window) parentObj, "Can not load files of type '" + SelectedType + "' the assembly information can not be found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
					MessageBox.Show("Can not load files of type '" + SelectedType + "' the assembly information can not be found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			} catch(Exception Ex) {
				throw(Ex);
			}finally {
				// Closing the keys in finally covers every return and throw path.
				if (rkBase != null)
					rkBase.Close();
				if (rkTypes != null)
					rkTypes.Close();
			}
		}

		OpcDataAccess IBribeLio.Browse(bool saving, object parentObj, string CurrentFileName) {
			OpcDataAccess opcSource = null;
			Cancel = false;
			while((!Cancel) && (opcSource==null)) {
				// Runs on every pass, so a.b.c becomes a.b on the first pass and a on the next
				// retry.
				int Last=CurrentFileName.LastIndexOf(".");
				if (Last!=-1)
					CurrentFileName = CurrentFileName.Substring(0, Last);

				opcSource=Browse(saving, parentObj, CurrentFileName);
			}

			return opcSource;
		}
	}
}
