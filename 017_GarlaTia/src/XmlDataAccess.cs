#region Using
using System;
using CybOpc;
using System.Data;
using System.Threading;
using System.Globalization;
using FensaLor;
#endregion

namespace GarlaTia
	{
	/// <summary>
	/// Implements the CybOpc.ICybOpcDSAccess interface for XML data sources.
	/// </summary>
	/// 
	public class XmlDataAccess : CybOpc.ICybOpcDSAccess
	{
		private System.Threading.ManualResetEvent cancelLoadSaveEvent;
		private Progress progress;
		private bool ProgressFormIsActive;
		private string connectionString;

		/// <summary>
		/// Initializes a new instance of the XMLDataAccess class.
		/// </summary>
		public XmlDataAccess()
			{
			}

		/// <summary>
		/// Save the ZentalixOpc DataSet to xml document.
		/// </summary>
		/// <param name="connectionString">The connection string to the Data Source</param>
		/// <param name="ds">The dataset to save to the xml document</param>
		/// <param name="parentObj">The parent object owner of the dataset</param>
		/// 
#region Save
		protected void Save(string connectionString, DataSet ds, object parentObj)
		{
		    try
		    {
				//Event for canceling the Save Operation
				cancelLoadSaveEvent = new System.Threading.ManualResetEvent(false);
				//Display a Progress dialog
				progress = new Progress(cancelLoadSaveEvent);
				ProgressFormIsActive = false;
				progress.Activated += new EventHandler(progress_Activated);
				progress.SetStatusText("Saving:", connectionString);
				//Set up the progress update thread
				System.Threading.Thread progressThread = new System.Threading.Thread(new System.Threading.ThreadStart(UpdateProgress));
				progressThread.Start();
				while (!ProgressFormIsActive)
					Thread.Sleep(100);
				//Execute the save
				this.connectionString = connectionString;
				if (cancelLoadSaveEvent.WaitOne(0, false))
					{
					//Canceled
					throw new Exception("Save was canceled");	//Exit catch the finally
					}
				ds.WriteXml(ConnectionString);

				if (cancelLoadSaveEvent.WaitOne(0, false))
				{
				    //Canceled
				    throw new Exception("Save was canceled"); //Exit catch the finally
				}
				ds.Dispose();
		    }
		    catch (Exception e)
		    {
		    throw e;
		    }		
		    finally
		    {
				if (progress != null) 
					//Close the Progress dialog on its own thread
					progress.Invoke(new System.Windows.Forms.MethodInvoker(progress.Close));
				if (cancelLoadSaveEvent != null)
					cancelLoadSaveEvent.Close();
		    }

		}

#endregion Save

		/// <summary>
		/// Load the dataset from a Xml data source.
		/// </summary>
		/// <param name="connectionString">The connection string to the Data Source</param>
		/// <param name="parentObj">The parent object owner of the dataset</param>
		/// 
#region Load
		protected DataSet Load(string connectionString, object parentObj)
		{

			DataSet dsLoad = null;
			try
			{
				//Event for canceling the Load Operation
				cancelLoadSaveEvent = new System.Threading.ManualResetEvent(false);
				//Display a Progress dialog
				progress = new Progress(cancelLoadSaveEvent);
				ProgressFormIsActive = false;
				progress.Activated += new EventHandler(progress_Activated);
				progress.SetStatusText("Loading:", connectionString);
				//Set up the progress update thread
				System.Threading.Thread progressThread = new System.Threading.Thread(new System.Threading.ThreadStart(UpdateProgress));
				progressThread.Start();
				while (!ProgressFormIsActive)
					Thread.Sleep(100);
				//Execute the Load
				this.connectionString = connectionString;
				dsLoad = new DataSet();
				// In order to avoid Datatable conversion Errors in Tables, we need to Ensure that LOCALE is InvariantCulture
				dsLoad.Locale = CultureInfo.InvariantCulture;
				dsLoad.ReadXml(connectionString);
				if (cancelLoadSaveEvent.WaitOne(0, false))
				{
					//Canceled
					throw new Exception("Load was canceled");	//Exit catch the finally
				}
				if (cancelLoadSaveEvent.WaitOne(0, false))
				{
					//Canceled
					throw new Exception("Load was canceled");	//Exit catch the finally
				}
				return dsLoad;
			}
			catch (Exception e)
			{
				throw e;
			}		
			finally
			{
				if (progress != null) 
					//Close the Progress dialog on its own thread
					progress.Invoke(new System.Windows.Forms.MethodInvoker(progress.Close));
				if (cancelLoadSaveEvent != null)
					cancelLoadSaveEvent.Close();
			}
		}
#endregion Load
  
		/// <summary>
		/// Update the Progress Dialog.
		/// </summary>
		private void UpdateProgress()
		{        
			progress.Begin();
			progress.ShowDialog();
		}

		private void progress_Activated(object sender, EventArgs e)
		{
			ProgressFormIsActive = true;
		}
		
		#region Properties...
		protected string ConnectionString
		{
			get
			{
				return connectionString;
			}
		}

		#endregion Properties...

		#region ICybOpcDSAccess...
		System.Data.DataSet CybOpc.ICybOpcDSAccess.Load(string connectionString, object parentObj)
		{
			return Load(connectionString, parentObj);
		}

		void CybOpc.ICybOpcDSAccess.Save(string ConnectionString, System.Data.DataSet ds, object parentObj, int MaxConfigDataColumns)
		{
			Save(ConnectionString, ds, parentObj);
		}

		string CybOpc.ICybOpcDSAccess.FriendlyConnectionString
		{
			get
			{
				return ConnectionString;
			}
		}

		string CybOpc.ICybOpcDSAccess.ConnectionString
		{
			get
			{
				return ConnectionString;
			}
		}
		#endregion ICybOpcDSAccess...

	}
}
