/*
 * Keeps a table of watched auction items, sets up its columns and grid column styles, saves it to
 * an XML file and refreshes every row from fresh item lookups. The constructor builds eleven
 * string columns and eleven matching grid styles, then loads saved rows with ReadXML. DoRefresh
 * runs off the form's UI thread: it walks each row, fetches item info, and sends progress, label
 * text and row updates to the main form through Invoke and BeginInvoke. At the end it asks the
 * form to stop the refresh thread. Errors in each method are logged through the main form and not
 * rethrown.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.IO;
using System.Web;
using Microsoft.Win32;

namespace BrilaVex
{
	/// <summary>
	/// This is an object used to store monitor refresh information
	/// </summary>
	internal class RefreshTimerInfo
	{
		public MainForm m_theMainForm;

		public RefreshTimerInfo()
		{
		}
	}

	public class eBayMonitor
	{
		/// <summary>
		/// Main form used for UI-thread marshalling, reading column widths from its settings row,
		/// item lookups and exception logging.
		/// </summary>
		private MainForm m_theMainForm;

		// Monitor Dataset
		public DataSet m_dsMonitor = new DataSet(Constants.DATASET_MONITOR);

		// DataGridTableStyle for Monitor Tab
		public DataGridTableStyle m_tsMonitor = new DataGridTableStyle();

		/// <summary>
		/// Builds the schema before anything is loaded, so ReadXML fills these columns. The grid
		/// style is kept separate from the table and is tied to it only through its MappingName.
		/// </summary>
		public eBayMonitor(MainForm a_mainForm)
		{
			try
			{
				// Setting the main form object
				m_theMainForm = a_mainForm;

				// Create-Initialize the columns for the monitoring table
				DataColumn dataColumn;
				// The table takes the same name constant as the dataset. Every lookup elsewhere
				// uses this name, and the grid style's MappingName uses it too.
				DataTable dataTable = new DataTable(Constants.DATASET_MONITOR);
				dataColumn = new DataColumn();
				dataColumn.DataType = System.Type.GetType("System.String");
				dataColumn.ColumnName = Constants.MONITOR_COLUMN_SNIPEINFO;
				// Every column starts with the same PROPERTY_SORT extended property, set to false.
				dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
				dataTable.Columns.Add(dataColumn);
				dataColumn = new DataColumn();
				dataColumn.DataType = System.Type.GetType("System.String");
				dataColumn.ColumnName = Constants.MONITOR_COLUMN_ITEMID;
				dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
				dataTable.Columns.Add(dataColumn);
				dataColumn = new DataColumn();
				dataColumn.DataType = System.Type.GetType("System.String");
				dataColumn.ColumnName = Constants.MONITOR_COLUMN_CATEGORY;
				dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
				dataTable.Columns.Add(dataColumn); 
				dataColumn = new DataColumn();
				dataColumn.DataType = System.Type.GetType("System.String");
				dataColumn.ColumnName = Constants.MONITOR_COLUMN_TITLE;
				dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
				dataTable.Columns.Add(dataColumn); 
				dataColumn = new DataColumn();
				dataColumn.DataType = System.Type.GetType("System.String");
				dataColumn.ColumnName = Constants.MONITOR_COLUMN_SNIPEBID;
				dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
				dataTable.Columns.Add(dataColumn); 
				dataColumn = new DataColumn();
				dataColumn.DataType = System.Type.GetType("System.String");
				dataColumn.ColumnName = Constants.MONITOR_COLUMN_HIGHBID;
				dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
				dataTable.Columns.Add(dataColumn); 
				dataColumn = new DataColumn();
				dataColumn.DataType = System.Type.GetType("System.String");
				dataColumn.ColumnName = Constants.MONITOR_COLUMN_NUMBIDS;
				dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
				dataTable.Columns.Add(dataColumn); 
				dataColumn = new DataColumn();
				dataColumn.DataType = System.Type.GetType("System.String");
				dataColumn.ColumnName = Constants.MONITOR_COLUMN_SHIPPING;
				dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
				dataTable.Columns.Add(dataColumn); 
				dataColumn = new DataColumn();
				dataColumn.DataType = System.Type.GetType("System.String");
				dataColumn.ColumnName = Constants.MONITOR_COLUMN_FAIRMARKET;
				dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
				dataTable.Columns.Add(dataColumn); 
				dataColumn = new DataColumn();
				dataColumn.DataType = System.Type.GetType("System.String");
				dataColumn.ColumnName = Constants.MONITOR_COLUMN_PERCENTBELOW;
				dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
				dataTable.Columns.Add(dataColumn);
				dataColumn = new DataColumn();
				dataColumn.DataType = System.Type.GetType("System.String");
				dataColumn.ColumnName = Constants.MONITOR_COLUMN_TIMELEFT;
				dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
				dataTable.Columns.Add(dataColumn);

				// ********** Create-Initialize the columns for the monitoring table style **********
				DataGridColumnStyle c_SNIPEINFO = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_MONITOR);
				c_SNIPEINFO.MappingName = Constants.MONITOR_COLUMN_SNIPEINFO; 
				c_SNIPEINFO.HeaderText = Constants.MONITOR_COLUMN_SNIPEINFO; 
				// A width of 0 keeps this column and the two after it bound but hidden. Only the
				// visible columns take their widths from settings.
				c_SNIPEINFO.Width = 0;
				m_tsMonitor.GridColumnStyles.Add(c_SNIPEINFO);
				DataGridColumnStyle c_ItemID = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_MONITOR);
				c_ItemID.MappingName = Constants.MONITOR_COLUMN_ITEMID; 
				c_ItemID.HeaderText = Constants.MONITOR_COLUMN_ITEMID; 
				c_ItemID.Width = 0;
				m_tsMonitor.GridColumnStyles.Add(c_ItemID);
				DataGridColumnStyle c_Category = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_MONITOR);
				c_Category.MappingName = Constants.MONITOR_COLUMN_CATEGORY; 
				c_Category.HeaderText = Constants.MONITOR_COLUMN_CATEGORY; 
				c_Category.Width = 0;
				m_tsMonitor.GridColumnStyles.Add(c_Category);
				DataGridColumnStyle c_Title = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_MONITOR);
				c_Title.MappingName = Constants.MONITOR_COLUMN_TITLE; 
				c_Title.HeaderText = Constants.MONITOR_COLUMN_TITLE; 
				// The setting is cast to string and parsed. A missing or non-numeric value throws,
				// and the catch below only logs it. The remaining styles are then never added, the
				// table is never added and nothing is loaded.
				c_Title.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_MONITOR_TITLE]);
				m_tsMonitor.GridColumnStyles.Add(c_Title);
				DataGridColumnStyle c_SNIPEBID = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_MONITOR);
				c_SNIPEBID.MappingName = Constants.MONITOR_COLUMN_SNIPEBID; 
				c_SNIPEBID.HeaderText = Constants.MONITOR_COLUMN_SNIPEBID; 
				c_SNIPEBID.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_MONITOR_SNIPEBID]);
				m_tsMonitor.GridColumnStyles.Add(c_SNIPEBID);
				DataGridColumnStyle c_HIGHBID = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_MONITOR);
				c_HIGHBID.MappingName = Constants.MONITOR_COLUMN_HIGHBID; 
				c_HIGHBID.HeaderText = Constants.MONITOR_COLUMN_HIGHBID; 
				c_HIGHBID.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_MONITOR_HIGHBID]);
				m_tsMonitor.GridColumnStyles.Add(c_HIGHBID);
				DataGridColumnStyle c_NUMBIDS = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_MONITOR);
				c_NUMBIDS.MappingName = Constants.MONITOR_COLUMN_NUMBIDS; 
				c_NUMBIDS.HeaderText = Constants.MONITOR_COLUMN_NUMBIDS; 
				c_NUMBIDS.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_MONITOR_NUMBIDS]);
				m_tsMonitor.GridColumnStyles.Add(c_NUMBIDS);
				DataGridColumnStyle c_SHIPPING = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_MONITOR);
				c_SHIPPING.MappingName = Constants.MONITOR_COLUMN_SHIPPING; 
				c_SHIPPING.HeaderText = Constants.MONITOR_COLUMN_SHIPPING; 
				c_SHIPPING.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_MONITOR_SHIPPING]);
				m_tsMonitor.GridColumnStyles.Add(c_SHIPPING);
				DataGridColumnStyle c_FAIRMARKET = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_MONITOR);
				c_FAIRMARKET.MappingName = Constants.MONITOR_COLUMN_FAIRMARKET; 
				c_FAIRMARKET.HeaderText = Constants.MONITOR_COLUMN_FAIRMARKET; 
				c_FAIRMARKET.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_MONITOR_FAIRMARKET]);
				m_tsMonitor.GridColumnStyles.Add(c_FAIRMARKET);
				DataGridColumnStyle c_PERCENTBELOW = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_MONITOR);
				c_PERCENTBELOW.MappingName = Constants.MONITOR_COLUMN_PERCENTBELOW; 
				c_PERCENTBELOW.HeaderText = Constants.MONITOR_COLUMN_PERCENTBELOW; 
				c_PERCENTBELOW.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_MONITOR_PERCENTBELOW]);
				m_tsMonitor.GridColumnStyles.Add(c_PERCENTBELOW);
				DataGridColumnStyle c_TIMELEFT = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_MONITOR);
				c_TIMELEFT.MappingName = Constants.MONITOR_COLUMN_TIMELEFT; 
				c_TIMELEFT.HeaderText = Constants.MONITOR_COLUMN_TIMELEFT; 
				c_TIMELEFT.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_MONITOR_TIMELEFT]);
				m_tsMonitor.GridColumnStyles.Add(c_TIMELEFT);
				// Binds the style to the table named DATASET_MONITOR. Each column style is matched
				// by its MappingName to the column of the same name.
				m_tsMonitor.MappingName = Constants.DATASET_MONITOR; 

				// Add the table to the dataset
				m_dsMonitor.Tables.Add(dataTable); 

				// Now that the dataset and view object are initialized, try to read (deserialize) the XML file
				ReadXML();
			}
			catch(Exception exception)
			{
				// The object still exists after a logged failure, possibly with an incomplete
				// schema or an empty dataset.
				m_theMainForm.ExceptionLog("[Class=eBayMonitor][Method=eBayMonitor][ExceptionMessage=" + exception.Message + "]");
			}
		}

		/// <summary>
		/// Saves the whole dataset, overwriting any earlier file. WriteXml on a stream writes data
		/// without an inline schema, so reading it back relies on the schema the constructor
		/// builds.
		/// </summary>
		public void WriteXML()
		{
			try
			{
				// Calls that lock on this same instance are serialized, so two saves cannot
				// interleave their writes to the file.
				lock(this)
				{ 
					// FileMode.Create truncates an existing file or creates a new one.
					using (FileStream fsXMLFile = new FileStream(Constants.FILE_MONITORLIST, FileMode.Create, FileAccess.Write))
					{
						m_dsMonitor.WriteXml(fsXMLFile);
					}
				}
			}
			catch(Exception exception)
			{
				m_theMainForm.ExceptionLog("[Class=eBayMonitor][Method=WriteXML][ExceptionMessage=" + exception.Message + "]");
			}
		}

		/// <summary>
		/// FileMode.Open throws when the file does not exist. On a first run this is logged and the
		/// table simply stays empty.
		/// </summary>
		public void ReadXML()
		{
			try
			{
				using (FileStream fs = new FileStream(Constants.FILE_MONITORLIST, FileMode.Open))
				{
					m_dsMonitor.ReadXml(fs);
				}
				// Replaces the field with a new DataSet holding the same schema and rows. Anything
				// that kept a reference to the earlier instance no longer sees later changes.
				m_dsMonitor = m_dsMonitor.Copy();
			}
			catch(Exception exception)
			{
				m_theMainForm.ExceptionLog("[Class=eBayMonitor][Method=ReadXML][ExceptionMessage=" + exception.Message + "]");
			}
		}

		/// <summary>
		/// Checks each row in turn and stops at the first match. It returns false both when nothing
		/// matches and when an error is logged.
		/// </summary>
		public bool ItemExistsInMonitorTable(string a_sItemID)
		{
			bool bReturn = false;
			try
			{
				foreach(DataRow dr1 in m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows)
				{
					// The comparison is ordinal and case-sensitive. A DBNull in the ItemID column
					// fails the cast, which lands in the catch and yields false.
					if((string)dr1[Constants.MONITOR_COLUMN_ITEMID] == a_sItemID)
					{
						bReturn = true;
						break;
					}
				}
			}
			catch(Exception exception)
			{
				bReturn = false;
				m_theMainForm.ExceptionLog("[Class=eBayMonitor][Method=ItemExistsInMonitorTable][ExceptionMessage=" + exception.Message + "]");
			}
			return bReturn;
		}

		public void AddAuction(EbayItemInfo theEbayItemInfo)
		{
			try
			{ 
				// Invoke blocks until CreateNewMonitorDataRow has run on the form's thread, so the
				// row exists once this returns.
				m_theMainForm.Invoke(new CreateNewMonitorDataRowDelegate(m_theMainForm.CreateNewMonitorDataRow), new object[]{theEbayItemInfo});
			}
			catch(Exception exception)
			{
				m_theMainForm.ExceptionLog("[Class=eBayMonitor][Method=AddAuction][ExceptionMessage=" + exception.Message + "]");
			}
		}

		/// <summary>
		/// Progress and row updates go through the form, because the form owns the controls and the
		/// data bound to them. Only the item lookup itself runs on the calling thread.
		/// </summary>
		public void DoRefresh()
		{
			SetMonitorLabelTextDelegate setMonitorLabelTextDelegate = new SetMonitorLabelTextDelegate(m_theMainForm.SetMonitorLabelText);
			try
			{
				// The progress maximum equals the row count. With zero rows the loop is skipped,
				// and the method goes straight to resetting and stopping.
				m_theMainForm.Invoke(new SetMonitorProgressMaxDelegate(m_theMainForm.SetMonitorProgressMax), new object[]{m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows.Count});
				m_theMainForm.Invoke(new SetMonitorProgressValueDelegate(m_theMainForm.SetMonitorProgressValue), new object[]{0});
				// Loop through each row and refresh
				foreach(DataRow dr1 in m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows)
				{
					// The label update is posted without waiting, while the progress step waits
					// with Invoke. Label changes can therefore trail the loop slightly.
					m_theMainForm.BeginInvoke(setMonitorLabelTextDelegate, new object[]{dr1[Constants.MONITOR_COLUMN_TITLE]});
					m_theMainForm.Invoke(new StepMonitorProgressDelegate(m_theMainForm.StepMonitorProgress));
					String sItemID = (string)dr1[Constants.MONITOR_COLUMN_ITEMID];
					EbayItemInfo theEbayItemInfo;
					// The first lookup flag depends on whether the fair-market text contains a
					// hyphen. For "12.50" it is true; for any text with "-" it is false. The other
					// flags are the same in both calls.
					if(((string)dr1[Constants.MONITOR_COLUMN_FAIRMARKET]).IndexOf("-") < 0)
						theEbayItemInfo = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(sItemID, true, true, false);
					else
						theEbayItemInfo = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(sItemID, false, true, false);
					// The row and the fetched info are handed to the form, which applies the
					// refresh on its own thread. This call waits for that before moving to the
					// next row.
					m_theMainForm.Invoke(new RefreshMonitorDataRowDelegate(m_theMainForm.RefreshMonitorDataRow), new object[]{dr1, theEbayItemInfo});
				}
			}
			catch (ThreadAbortException)
			{}
			catch(Exception exception)
			{
				m_theMainForm.ExceptionLog("[Class=eBayMonitor][Method=DoRefresh][ExceptionMessage=" + exception.Message + "]");
			}

			// Reached when the loop finishes or after a logged exception. An aborted thread never
			// gets here, because the runtime re-raises ThreadAbortException at the end of the
			// empty catch above.
			m_theMainForm.Invoke(new SetMonitorProgressValueDelegate(m_theMainForm.SetMonitorProgressValue), new object[]{0});
			// A single space is posted instead of an empty string to clear the label.
			m_theMainForm.BeginInvoke(setMonitorLabelTextDelegate, new object[] {" "});

			// The stop request comes last and is posted without waiting. By then the progress bar
			// has been reset and the label cleared.
			m_theMainForm.BeginInvoke(new StopMonitorRefreshThreadDelegate(m_theMainForm.StopMonitorRefreshThread));
		}
	}
}
