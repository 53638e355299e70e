/*
 * Moves user preferences between the settings row m_drSettings and the main form's controls, and
 * wires the form's result grids to the data sets and table styles owned by the monitor, search,
 * screener and saved-list objects. LoadSettings converts each stored entry and pushes it into
 * window position and size, grid fonts, the country menu and the numeric and check-box controls.
 * SaveSettings reads those controls back, adds the current width of each grid column, and writes
 * the whole settings data set to the config file. SaveSettings reads column widths from the same
 * DataGridTableStyle objects that ConfigureDatagrids installs, so a width the user drags in a grid
 * is the width that gets saved. Every method catches any exception and passes a tagged message to
 * ExceptionLog instead of rethrowing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Data.SqlClient;
using AxSHDocVw;
using Axsase;

namespace BrilaVex
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Reads every value from m_drSettings inside one try block, so the first entry that fails
		/// to convert stops the load. Controls set before that entry keep their new values, and
		/// those after it keep whatever they already had. No column widths are read here, only
		/// window, font, country and control values.
		/// </summary>
		private void LoadSettings()
		{			
			try
			{
				// These four entries are cast to String before conversion, so they must be held as
				// strings in the row or the cast throws InvalidCastException. Convert.ToInt32 then
				// throws FormatException on text such as "12.5" or an empty value.
				int intLeft = System.Convert.ToInt32((String) this.m_drSettings[Constants.CONFIG_MAINWINDOW_LEFT]);
				int intTop = System.Convert.ToInt32((String) this.m_drSettings[Constants.CONFIG_MAINWINDOW_TOP]);
				this.Location = new Point(intLeft, intTop);
			
				int intWidth = System.Convert.ToInt32((String) this.m_drSettings[Constants.CONFIG_MAINWINDOW_WIDTH]);
				int intHeight = System.Convert.ToInt32((String) this.m_drSettings[Constants.CONFIG_MAINWINDOW_HEIGHT]);
				this.Size = new Size(intWidth, intHeight);

				//Font 
				Font theFont = new Font("Microsoft Sans Serif", (float) System.Convert.ToDouble(m_drSettings[Constants.CONFIG_FONTSIZE]));
				// theFont, built on the line above from the stored size in points, is one shared
				// instance given to all eight grids. A stored size of zero or less makes the Font
				// constructor throw ArgumentException, which ends the load before any grid font
				// changes.
				this.m_dataGridMonitor.Font = theFont;
				this.m_dataGridSearchResults.Font = theFont;
				this.m_dataGridSearchCriteria.Font = theFont;
				this.m_dataGridBINResults.Font = theFont;
				this.m_dataGridBidsResults.Font = theFont;
				this.m_dataGridGGGResults.Font = theFont;
				this.m_dataGridGlobalResults.Font = theFont;
				this.m_dataGridSaved.Font = theFont;

				//Country
				m_theCountry = Country.USA;
				// Enum.Parse takes either a member name or its numeric value as text, so the
				// integer string written by SaveSettings, for example "2", maps back to the member
				// whose underlying value is 2. A number matching no member still parses, without
				// error, to an undefined value. If Parse throws, m_theCountry stays USA from the
				// line above, but no menu item is checked.
				m_theCountry = (Country) System.Enum.Parse(m_theCountry.GetType(), (String) m_drSettings[Constants.CONFIG_COUNTRY]);
				// Only the item for the loaded country is checked here and none is unchecked. An
				// undefined value matches none of the four cases, so the menu stays as it was.
				switch(m_theCountry)
				{
					case Country.Australia:
						this.m_australiaMenuItem.Checked = true;
						break;

					case Country.Canada:
						this.m_canadaMenuItem.Checked = true;
						break;
						
					case Country.UK:
						this.m_ukMenuItem.Checked = true;
						break;
						
					case Country.USA:
						this.m_usaMenuItem.Checked = true;
						break;
				}

				// Setting NumericUpDown.Value throws ArgumentOutOfRangeException when the number
				// lies outside the control's Minimum to Maximum range, and that ends the load at
				// this point.
				m_refreshNumericUpDown.Value = System.Convert.ToInt32((String) this.m_drSettings[Constants.CONFIG_MONITOR_INTERVAL]);
				// Convert.ToBoolean on text accepts "True" or "False" in any letter case; anything
				// else, including "1", throws FormatException.
				m_autoRefreshCheckBox.Checked = System.Convert.ToBoolean((String) this.m_drSettings[Constants.CONFIG_MONITOR_AUTO]);
				m_outbidCheckBox.Checked = System.Convert.ToBoolean((String) this.m_drSettings[Constants.CONFIG_MONITOR_NOTIFY]);
				
				// From here on the entries go to Convert without a String cast, so any convertible
				// stored type works. A stored decimal such as 5.5 is rounded to the nearest even
				// integer, giving 6, and 4.5 gives 4.
				m_freqSearchTimeNumericUpDown.Value = System.Convert.ToInt32(m_drSettings[Constants.CONFIG_SEARCH_FREQTIME]);
				m_notifySearchCheckBox.Checked = System.Convert.ToBoolean(m_drSettings[Constants.CONFIG_SEARCH_NOTIFY]);
				
				m_freqBINTimeNumericUpDown.Value = System.Convert.ToInt32(m_drSettings[Constants.CONFIG_BIN_FREQTIME]);
				m_notifyBINCheckBox.Checked = System.Convert.ToBoolean(m_drSettings[Constants.CONFIG_BIN_NOTIFY]);

				m_calculateBidsCheckBox.Checked = System.Convert.ToBoolean(m_drSettings[Constants.CONFIG_BIDS_CALCULATE]);
				m_minBidsNumericUpDown.Value = System.Convert.ToInt32(m_drSettings[Constants.CONFIG_BIDS_MINBIDS]);
				m_maxBidsNumericUpDown.Value = System.Convert.ToInt32(m_drSettings[Constants.CONFIG_BIDS_MAXBIDS]);

				m_calculateCheckBox.Checked = System.Convert.ToBoolean(m_drSettings[Constants.CONFIG_GGG_CALCULATE]);
				m_maxAuctionNumericUpDown.Value = System.Convert.ToInt32(m_drSettings[Constants.CONFIG_GGG_MAXTIME]);
				m_minAuctionNumericUpDown.Value = System.Convert.ToInt32(m_drSettings[Constants.CONFIG_GGG_MINTIME]);

				m_minGlobalTimeNumericUpDown.Value = System.Convert.ToInt32(m_drSettings[Constants.CONFIG_GLOBAL_MINTIME]);
				m_fairMarketMinNumericUpDown.Value = System.Convert.ToInt32(m_drSettings[Constants.CONFIG_GLOBAL_FAIRMARKET]);
				m_notifyCheckBox.Checked = System.Convert.ToBoolean(m_drSettings[Constants.CONFIG_GLOBAL_NOTIFY]);
			}
			catch (Exception ex)
			{
				// No rethrow: the form goes on with whatever settings were applied before the
				// failure.
				ExceptionLog("[Class=MainForm][Method=LoadSettings][ExceptionMessage=" + ex.Message + "]");
			}
		}

		/// <summary>
		/// Copies control state and grid column widths into m_drSettings, then persists the whole
		/// m_dsSettings data set as XML. WriteXml is the last step inside the try, so a failure on
		/// any earlier entry leaves the file untouched. Entries already assigned stay changed in
		/// the in-memory row.
		/// </summary>
		private void SaveSettings()
		{
			// index holds the MappingName of the column about to be looked up in a table style's
			// GridColumnStyles collection, and it is reassigned before every lookup.
			string index = "";

			try
			{
				// Position, size and control values are assigned as their native types (int, bool,
				// decimal). A value the row's column cannot store makes the setter throw, which
				// skips every later entry and the file write.
				m_drSettings[Constants.CONFIG_MAINWINDOW_LEFT] = this.Location.X;
				m_drSettings[Constants.CONFIG_MAINWINDOW_TOP] = this.Location.Y;
				m_drSettings[Constants.CONFIG_MAINWINDOW_WIDTH] = this.Size.Width;
				m_drSettings[Constants.CONFIG_MAINWINDOW_HEIGHT] = this.Size.Height;

				//Font
				m_drSettings[Constants.CONFIG_FONTSIZE] = System.Convert.ToString(this.m_dataGridMonitor.Font.Size);  //All grids use the same font

				//Country	
				m_drSettings[Constants.CONFIG_COUNTRY] = System.Convert.ToString((int) m_theCountry);

				// The country just above is stored as the text of its underlying integer rather
				// than its name. LoadSettings accepts that form because Enum.Parse takes numeric
				// strings.
				m_drSettings[Constants.CONFIG_MONITOR_AUTO] = m_autoRefreshCheckBox.Checked;
				m_drSettings[Constants.CONFIG_MONITOR_INTERVAL] = m_refreshNumericUpDown.Value;
				m_drSettings[Constants.CONFIG_MONITOR_NOTIFY] = m_outbidCheckBox.Checked;

				m_drSettings[Constants.CONFIG_SEARCH_FREQTIME] = m_freqSearchTimeNumericUpDown.Value;
				m_drSettings[Constants.CONFIG_SEARCH_NOTIFY] = m_notifySearchCheckBox.Checked;
				
				m_drSettings[Constants.CONFIG_BIN_FREQTIME] = m_freqBINTimeNumericUpDown.Value;
				m_drSettings[Constants.CONFIG_BIN_NOTIFY] = m_notifyBINCheckBox.Checked;

				m_drSettings[Constants.CONFIG_BIDS_CALCULATE] = m_calculateBidsCheckBox.Checked;
				m_drSettings[Constants.CONFIG_BIDS_MINBIDS] = m_minBidsNumericUpDown.Value;
				m_drSettings[Constants.CONFIG_BIDS_MAXBIDS] = m_maxBidsNumericUpDown.Value;

				m_drSettings[Constants.CONFIG_GGG_CALCULATE] = m_calculateCheckBox.Checked;
				m_drSettings[Constants.CONFIG_GGG_MINTIME] = m_minAuctionNumericUpDown.Value;
				m_drSettings[Constants.CONFIG_GGG_MAXTIME] = m_maxAuctionNumericUpDown.Value;

				m_drSettings[Constants.CONFIG_GLOBAL_MINTIME] = m_minGlobalTimeNumericUpDown.Value;
				m_drSettings[Constants.CONFIG_GLOBAL_FAIRMARKET] = m_fairMarketMinNumericUpDown.Value;
				m_drSettings[Constants.CONFIG_GLOBAL_NOTIFY] = m_notifyCheckBox.Checked;

				//====================
				//Monitor Column Width
				//====================

				index = Constants.MONITOR_COLUMN_TITLE;
				// Each width comes from the DataGridTableStyle instance that ConfigureDatagrids
				// added to the grid, so it reflects any resizing done in this session.
				// GridColumnStyles is indexed by the column's MappingName, which here is the
				// Constants column name held in index.
				m_drSettings[Constants.CONFIG_COLUMN_MONITOR_TITLE] = m_theMonitor.m_tsMonitor.GridColumnStyles[index].Width;

				index = Constants.MONITOR_COLUMN_SNIPEBID;
				m_drSettings[Constants.CONFIG_COLUMN_MONITOR_SNIPEBID] = m_theMonitor.m_tsMonitor.GridColumnStyles[index].Width;

				index = Constants.MONITOR_COLUMN_HIGHBID;
				m_drSettings[Constants.CONFIG_COLUMN_MONITOR_HIGHBID] = m_theMonitor.m_tsMonitor.GridColumnStyles[index].Width;

				index = Constants.MONITOR_COLUMN_NUMBIDS;
				m_drSettings[Constants.CONFIG_COLUMN_MONITOR_NUMBIDS] = m_theMonitor.m_tsMonitor.GridColumnStyles[index].Width;

				index = Constants.MONITOR_COLUMN_SHIPPING;
				m_drSettings[Constants.CONFIG_COLUMN_MONITOR_SHIPPING] = m_theMonitor.m_tsMonitor.GridColumnStyles[index].Width;

				index = Constants.MONITOR_COLUMN_FAIRMARKET;
				m_drSettings[Constants.CONFIG_COLUMN_MONITOR_FAIRMARKET] = m_theMonitor.m_tsMonitor.GridColumnStyles[index].Width;

				index = Constants.MONITOR_COLUMN_PERCENTBELOW;
				m_drSettings[Constants.CONFIG_COLUMN_MONITOR_PERCENTBELOW] = m_theMonitor.m_tsMonitor.GridColumnStyles[index].Width;

				index = Constants.MONITOR_COLUMN_TIMELEFT;
				m_drSettings[Constants.CONFIG_COLUMN_MONITOR_TIMELEFT] = m_theMonitor.m_tsMonitor.GridColumnStyles[index].Width;

				//====================
				//Search Results Column Width
				//====================

				index = Constants.SEARCHRESULTS_COLUMN_TITLE;
				// Search results and search criteria below both come from m_theEbaySearch, which
				// owns two separate table styles.
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHRESULTS_TITLE] = m_theEbaySearch.m_tsSearchResults.GridColumnStyles[index].Width;

				index = Constants.SEARCHRESULTS_COLUMN_HIGHBID;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHRESULTS_HIGHBID] = m_theEbaySearch.m_tsSearchResults.GridColumnStyles[index].Width;

				index = Constants.SEARCHRESULTS_COLUMN_NUMBIDS;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHRESULTS_NUMBIDS] = m_theEbaySearch.m_tsSearchResults.GridColumnStyles[index].Width;

				index = Constants.SEARCHRESULTS_COLUMN_SHIPPING;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHRESULTS_SHIPPING] = m_theEbaySearch.m_tsSearchResults.GridColumnStyles[index].Width;

				index = Constants.SEARCHRESULTS_COLUMN_TIMELEFT;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHRESULTS_TIMELEFT] = m_theEbaySearch.m_tsSearchResults.GridColumnStyles[index].Width;

				index = Constants.SEARCHRESULTS_COLUMN_NORESERVE;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHRESULTS_NORESERVE] = m_theEbaySearch.m_tsSearchResults.GridColumnStyles[index].Width;

				//====================
				//Search Criteria Column Width
				//====================

				index = Constants.SEARCHCRITERIA_COLUMN_CATEGORY;
				// The criteria grid has more stored columns than any other grid, and each one
				// needs its own CONFIG key in the settings row.
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHCRITERIA_CATEGORY] = m_theEbaySearch.m_tsSearchCriteria.GridColumnStyles[index].Width;

				index = Constants.SEARCHCRITERIA_COLUMN_SEARCHFOR;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHCRITERIA_SEARCHFOR] = m_theEbaySearch.m_tsSearchCriteria.GridColumnStyles[index].Width;

				index = Constants.SEARCHCRITERIA_COLUMN_TITLEDESC;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHCRITERIA_TITLEDESC] = m_theEbaySearch.m_tsSearchCriteria.GridColumnStyles[index].Width;

				index = Constants.SEARCHCRITERIA_COLUMN_SEARCHTYPE;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHCRITERIA_SEARCHTYPE] = m_theEbaySearch.m_tsSearchCriteria.GridColumnStyles[index].Width;

				index = Constants.SEARCHCRITERIA_COLUMN_MINITEMPRICE;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHCRITERIA_MINITEMPRICE] = m_theEbaySearch.m_tsSearchCriteria.GridColumnStyles[index].Width;

				index = Constants.SEARCHCRITERIA_COLUMN_MAXITEMPRICE;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHCRITERIA_MAXITEMPRICE] = m_theEbaySearch.m_tsSearchCriteria.GridColumnStyles[index].Width;

				index = Constants.SEARCHCRITERIA_COLUMN_NORESERVE;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHCRITERIA_NORESERVE] = m_theEbaySearch.m_tsSearchCriteria.GridColumnStyles[index].Width;

				index = Constants.SEARCHCRITERIA_COLUMN_MINSHIPPING;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHCRITERIA_MINSHIPPING] = m_theEbaySearch.m_tsSearchCriteria.GridColumnStyles[index].Width;

				index = Constants.SEARCHCRITERIA_COLUMN_MAXSHIPPING;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHCRITERIA_MAXSHIPPING] = m_theEbaySearch.m_tsSearchCriteria.GridColumnStyles[index].Width;
	
				index = Constants.SEARCHCRITERIA_COLUMN_PAYPAL;
				m_drSettings[Constants.CONFIG_COLUMN_SEARCHCRITERIA_PAYPAL] = m_theEbaySearch.m_tsSearchCriteria.GridColumnStyles[index].Width;

				//====================
				//BIN Results Column Width
				//====================

				index = Constants.BINRESULTS_COLUMN_TITLE;
				// The screener blocks from here down share the same read-width-into-row pattern;
				// each style belongs to its own screener object.
				m_drSettings[Constants.CONFIG_COLUMN_BINRESULTS_TITLE] = m_theBINScreener.m_tsBINResults.GridColumnStyles[index].Width;

				index = Constants.BINRESULTS_COLUMN_BINPRICE;
				m_drSettings[Constants.CONFIG_COLUMN_BINRESULTS_BINPRICE] = m_theBINScreener.m_tsBINResults.GridColumnStyles[index].Width;

				index = Constants.BINRESULTS_COLUMN_HIGHBID;
				m_drSettings[Constants.CONFIG_COLUMN_BINRESULTS_HIGHBID] = m_theBINScreener.m_tsBINResults.GridColumnStyles[index].Width;

				index = Constants.BINRESULTS_COLUMN_SHIPPING;
				m_drSettings[Constants.CONFIG_COLUMN_BINRESULTS_SHIPPING] = m_theBINScreener.m_tsBINResults.GridColumnStyles[index].Width;

				index = Constants.BINRESULTS_COLUMN_TIMELEFT;
				m_drSettings[Constants.CONFIG_COLUMN_BINRESULTS_TIMELEFT] = m_theBINScreener.m_tsBINResults.GridColumnStyles[index].Width;

				//====================
				//Bids Results Column Width
				//====================

				index = Constants.BIDSRESULTS_COLUMN_TITLE;
				m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_TITLE] = m_theBidsScreener.m_tsBidsResults.GridColumnStyles[index].Width;

				index = Constants.BIDSRESULTS_COLUMN_HIGHBID;
				m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_HIGHBID] = m_theBidsScreener.m_tsBidsResults.GridColumnStyles[index].Width;

				index = Constants.BIDSRESULTS_COLUMN_NUMBIDS;
				m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_NUMBIDS] = m_theBidsScreener.m_tsBidsResults.GridColumnStyles[index].Width;

				index = Constants.BIDSRESULTS_COLUMN_FAIRMARKET;
				m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_FAIRMARKET] = m_theBidsScreener.m_tsBidsResults.GridColumnStyles[index].Width;

				index = Constants.BIDSRESULTS_COLUMN_PERCENTBELOW;
				m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_PERCENTBELOW] = m_theBidsScreener.m_tsBidsResults.GridColumnStyles[index].Width;

				index = Constants.BIDSRESULTS_COLUMN_TIMELEFT;
				m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_TIMELEFT] = m_theBidsScreener.m_tsBidsResults.GridColumnStyles[index].Width;

				//====================
				//GGG Results Column Width
				//====================

				index = Constants.GGGRESULTS_COLUMN_TITLE;
				m_drSettings[Constants.CONFIG_COLUMN_GGGRESULTS_TITLE] = m_theGGGScreener.m_tsGGGResults.GridColumnStyles[index].Width;

				index = Constants.GGGRESULTS_COLUMN_HIGHBID;
				m_drSettings[Constants.CONFIG_COLUMN_GGGRESULTS_HIGHBID] = m_theGGGScreener.m_tsGGGResults.GridColumnStyles[index].Width;

				index = Constants.GGGRESULTS_COLUMN_NUMBIDS;
				m_drSettings[Constants.CONFIG_COLUMN_GGGRESULTS_NUMBIDS] = m_theGGGScreener.m_tsGGGResults.GridColumnStyles[index].Width;

				index = Constants.GGGRESULTS_COLUMN_FAIRMARKET;
				m_drSettings[Constants.CONFIG_COLUMN_GGGRESULTS_FAIRMARKET] = m_theGGGScreener.m_tsGGGResults.GridColumnStyles[index].Width;

				index = Constants.GGGRESULTS_COLUMN_PERCENTBELOW;
				m_drSettings[Constants.CONFIG_COLUMN_GGGRESULTS_PERCENTBELOW] = m_theGGGScreener.m_tsGGGResults.GridColumnStyles[index].Width;

				index = Constants.GGGRESULTS_COLUMN_TIMELEFT;
				m_drSettings[Constants.CONFIG_COLUMN_GGGRESULTS_TIMELEFT] = m_theGGGScreener.m_tsGGGResults.GridColumnStyles[index].Width;

				//====================
				//Global Results Column Width
				//====================

				index = Constants.GLOBALRESULTS_COLUMN_TITLE;
				m_drSettings[Constants.CONFIG_COLUMN_GLOBALRESULTS_TITLE] = m_theGlobalScreener.m_tsGlobalResults.GridColumnStyles[index].Width;

				index = Constants.GLOBALRESULTS_COLUMN_HIGHBID;
				m_drSettings[Constants.CONFIG_COLUMN_GLOBALRESULTS_HIGHBID] = m_theGlobalScreener.m_tsGlobalResults.GridColumnStyles[index].Width;

				index = Constants.GLOBALRESULTS_COLUMN_NUMBIDS;
				m_drSettings[Constants.CONFIG_COLUMN_GLOBALRESULTS_NUMBIDS] = m_theGlobalScreener.m_tsGlobalResults.GridColumnStyles[index].Width;

				index = Constants.GLOBALRESULTS_COLUMN_FAIRMARKET;
				m_drSettings[Constants.CONFIG_COLUMN_GLOBALRESULTS_FAIRMARKET] = m_theGlobalScreener.m_tsGlobalResults.GridColumnStyles[index].Width;

				index = Constants.GLOBALRESULTS_COLUMN_PERCENTBELOW;
				m_drSettings[Constants.CONFIG_COLUMN_GLOBALRESULTS_PERCENTBELOW] = m_theGlobalScreener.m_tsGlobalResults.GridColumnStyles[index].Width;

				index = Constants.GLOBALRESULTS_COLUMN_TIMELEFT;
				m_drSettings[Constants.CONFIG_COLUMN_GLOBALRESULTS_TIMELEFT] = m_theGlobalScreener.m_tsGlobalResults.GridColumnStyles[index].Width;

				//====================
				//Saved Column Width
				//====================

				index = Constants.SAVED_COLUMN_TITLE;
				// The saved list stores a note column width that no other grid has.
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_TITLE] = m_theSaved.m_tsSaved.GridColumnStyles[index].Width;

				index = Constants.SAVED_COLUMN_SNIPEBID;
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_SNIPEBID] = m_theSaved.m_tsSaved.GridColumnStyles[index].Width;

				index = Constants.SAVED_COLUMN_HIGHBID;
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_HIGHBID] = m_theSaved.m_tsSaved.GridColumnStyles[index].Width;

				index = Constants.SAVED_COLUMN_NUMBIDS;
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_NUMBIDS] = m_theSaved.m_tsSaved.GridColumnStyles[index].Width;

				index = Constants.SAVED_COLUMN_SHIPPING;
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_SHIPPING] = m_theSaved.m_tsSaved.GridColumnStyles[index].Width;

				index = Constants.SAVED_COLUMN_FAIRMARKET;
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_FAIRMARKET] = m_theSaved.m_tsSaved.GridColumnStyles[index].Width;

				index = Constants.SAVED_COLUMN_PERCENTBELOW;
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_PERCENTBELOW] = m_theSaved.m_tsSaved.GridColumnStyles[index].Width;

				index = Constants.SAVED_COLUMN_NOTE;
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_NOTE] = m_theSaved.m_tsSaved.GridColumnStyles[index].Width;

				// WriteXml writes every table in m_dsSettings, not just this row, and creates or
				// overwrites the file at Constants.FILE_CONFIG. A relative path resolves against
				// the process's current directory.
				m_dsSettings.WriteXml(Constants.FILE_CONFIG);
			}
			catch (Exception ex)
			{
				// Any exception, including one from WriteXml itself, ends here without a rethrow,
				// so the caller continues as though the save completed.
				ExceptionLog("[Class=MainForm][Method=SaveSettings][ExceptionMessage=" + ex.Message + "]");
			}
		}

		/// <summary>
		/// Binds each of the eight grids to a data set owned by its feature object and installs
		/// that object's table style. The second argument to SetDataBinding is the table name
		/// inside the data set. The DataGrid applies a table style only when its MappingName
		/// matches that name, so each style's MappingName must equal the DATASET constant passed
		/// alongside it.
		/// </summary>
		private void ConfigureDatagrids()
		{
			try
			{
				//-------------
				//Monitor List
				//-------------
				System.Data.DataSet dsMonitor = this.m_theMonitor.m_dsMonitor;
				this.m_dataGridMonitor.SetDataBinding(dsMonitor, Constants.DATASET_MONITOR);
				// The style object is shared with m_theMonitor rather than copied, which is what
				// lets SaveSettings read live column widths from m_theMonitor.m_tsMonitor.
				System.Windows.Forms.DataGridTableStyle tableStyleMonitor = this.m_theMonitor.m_tsMonitor;
				// Sorting is switched off on the shared style object itself, so the grid gives no
				// column-header sorting while it uses this style.
				tableStyleMonitor.AllowSorting = false;
				// Clear comes before Add because the collection rejects a second style with the
				// same MappingName. Without it, a repeated call to this method would throw on Add.
				this.m_dataGridMonitor.TableStyles.Clear();
				this.m_dataGridMonitor.TableStyles.Add(tableStyleMonitor);

				//-------------
				//Search Results
				//-------------
				System.Data.DataSet dsSearchResults = this.m_theEbaySearch.m_dsSearchResults;
				this.m_dataGridSearchResults.SetDataBinding(dsSearchResults, Constants.DATASET_SEARCHRESULTS);
				System.Windows.Forms.DataGridTableStyle tableStyleSearchResults = this.m_theEbaySearch.m_tsSearchResults;
				tableStyleSearchResults.AllowSorting = false;
				this.m_dataGridSearchResults.TableStyles.Clear();
				this.m_dataGridSearchResults.TableStyles.Add(tableStyleSearchResults);

				//-------------
				//Search Criteria
				//-------------
				System.Data.DataSet dsSearchCriteria= this.m_theEbaySearch.m_dsSearchCriteria;
				// The criteria grid uses a second data set and style from the same m_theEbaySearch
				// object as the results grid above.
				this.m_dataGridSearchCriteria.SetDataBinding(dsSearchCriteria, Constants.DATASET_SEARCHCRITERIA);
				System.Windows.Forms.DataGridTableStyle tableStyleSearchCriteria = this.m_theEbaySearch.m_tsSearchCriteria;
				tableStyleSearchCriteria.AllowSorting = false;
				this.m_dataGridSearchCriteria.TableStyles.Clear();
				this.m_dataGridSearchCriteria.TableStyles.Add(tableStyleSearchCriteria);

				//-------------
				//BIN Results
				//-------------
				System.Data.DataSet dsBINResults = this.m_theBINScreener.m_dsBINResults;
				// Each screener block repeats the bind, disable-sorting, clear and add order used
				// for the monitor list.
				this.m_dataGridBINResults.SetDataBinding(dsBINResults, Constants.DATASET_BINRESULTS);
				System.Windows.Forms.DataGridTableStyle tableStyleBINResults = this.m_theBINScreener.m_tsBINResults;
				tableStyleBINResults.AllowSorting = false;
				this.m_dataGridBINResults.TableStyles.Clear();
				this.m_dataGridBINResults.TableStyles.Add(tableStyleBINResults);

				//-------------
				//Bids Results
				//-------------
				System.Data.DataSet dsBidsResults = this.m_theBidsScreener.m_dsBidsResults;
				this.m_dataGridBidsResults.SetDataBinding(dsBidsResults, Constants.DATASET_BIDSRESULTS);
				System.Windows.Forms.DataGridTableStyle tableStyleBidsResults = this.m_theBidsScreener.m_tsBidsResults;
				tableStyleBidsResults.AllowSorting = false;
				this.m_dataGridBidsResults.TableStyles.Clear();
				this.m_dataGridBidsResults.TableStyles.Add(tableStyleBidsResults);

				//-------------
				//GGG Results
				//-------------
				System.Data.DataSet dsGGGResults = this.m_theGGGScreener.m_dsGGGResults;
				this.m_dataGridGGGResults.SetDataBinding(dsGGGResults, Constants.DATASET_GGGRESULTS);
				System.Windows.Forms.DataGridTableStyle tableStyleGGGResults = this.m_theGGGScreener.m_tsGGGResults;
				tableStyleGGGResults.AllowSorting = false;
				this.m_dataGridGGGResults.TableStyles.Clear();
				this.m_dataGridGGGResults.TableStyles.Add(tableStyleGGGResults);

				//-------------
				//Global Results
				//-------------
				System.Data.DataSet dsGlobalResults = this.m_theGlobalScreener.m_dsGlobalResults;
				this.m_dataGridGlobalResults.SetDataBinding(dsGlobalResults, Constants.DATASET_GLOBALRESULTS);
				System.Windows.Forms.DataGridTableStyle tableStyleGlobalResults = this.m_theGlobalScreener.m_tsGlobalResults;
				tableStyleGlobalResults.AllowSorting = false;
				this.m_dataGridGlobalResults.TableStyles.Clear();
				this.m_dataGridGlobalResults.TableStyles.Add(tableStyleGlobalResults);

				//-------------
				//Saved
				//-------------
				System.Data.DataSet dsSaved = this.m_theSaved.m_dsSaved;
				// The saved list is bound last; all eight grids use the font applied by
				// LoadSettings regardless of binding order.
				this.m_dataGridSaved.SetDataBinding(dsSaved, Constants.DATASET_SAVED);
				System.Windows.Forms.DataGridTableStyle tableStyleSaved = this.m_theSaved.m_tsSaved;
				tableStyleSaved.AllowSorting = false;
				this.m_dataGridSaved.TableStyles.Clear();
				this.m_dataGridSaved.TableStyles.Add(tableStyleSaved);
			}
			catch (Exception ex)
			{
				// One try covers all eight grids, so a failure in one block leaves every later
				// grid unbound and without its style.
				ExceptionLog("[Class=MainForm][Method=ConfigureDatagrids][ExceptionMessage=" + ex.Message + "]");
			}
		}

		/// <summary>
		/// Attaches hover text to nine numeric up-down controls. A NumericUpDown is made of child
		/// controls, its text box and arrow buttons, and the mouse rests on those children. For
		/// that reason the text is set on each child rather than on the up-down control itself.
		/// </summary>
		private void SetTooltips()
		{
			try
			{
				// Iterating Controls covers every child the up-down control has created, whatever
				// their number.
				foreach (Control control in m_refreshNumericUpDown.Controls)
				{
					m_toolTip.SetToolTip(control, "Frequency to refresh the Monitor List auctions");
				}
		
				foreach (Control control in m_freqSearchTimeNumericUpDown.Controls)
				{
					m_toolTip.SetToolTip(control, "Frequency to screen for new auctions matching Active Search Criteria");
				}

				foreach (Control control in m_freqBINTimeNumericUpDown.Controls)
				{
					m_toolTip.SetToolTip(control, "Frequency to screen for new Buy-It-Now auctions matching Active Search Criteria");
				}

				foreach (Control control in m_maxBidsNumericUpDown.Controls)
				{
					m_toolTip.SetToolTip(control, "Maximum bids for item");
				}

				foreach (Control control in m_minBidsNumericUpDown.Controls)
				{
					m_toolTip.SetToolTip(control, "Minimum bids for item");
				}

				foreach (Control control in m_maxAuctionNumericUpDown.Controls)
				{
					m_toolTip.SetToolTip(control, "Maximum auction time remaining");
				}

				foreach (Control control in m_minAuctionNumericUpDown.Controls)
				{
					m_toolTip.SetToolTip(control, "Minimum auction time remaining");
				}

				// Shares its wording with the m_minAuctionNumericUpDown text above, so the hover
				// text alone does not tell the two controls apart.
				foreach (Control control in m_minGlobalTimeNumericUpDown.Controls)
				{
					m_toolTip.SetToolTip(control, "Minimum auction time remaining");
				}

				// The value this control holds is a percentage threshold. LoadSettings and
				// SaveSettings move it as an integer under CONFIG_GLOBAL_FAIRMARKET.
				foreach (Control control in m_fairMarketMinNumericUpDown.Controls)
				{
					m_toolTip.SetToolTip(control, "Minimum percent below calculated Fair Market price threshold");
				}
			}
			catch (Exception ex)
			{
				// A failure here leaves later controls without tooltips but otherwise has no
				// effect on the form.
				ExceptionLog("[Class=MainForm][Method=SetTooltips][ExceptionMessage=" + ex.Message + "]");
			}
		}
	}
}
