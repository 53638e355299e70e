/*
 * Two DataGrid column styles, one for text cells and one for check-box cells, choose the
 * background and text brushes for each row before handing the drawing to the base column. Each
 * keeps the main form and a table name. On every Paint call the table name selects which dataset
 * and grid on that form to read, and the row's Monitor, Active or SnipeInfo value sets the row
 * colours. If the grid reports the row as selected, blue and white override them. Any exception
 * while reading the row is written through the form's ExceptionLog, and the base Paint still runs
 * from the finally block with whatever brushes had been set. The bool column handles the same
 * tables except the bids results table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrilaVex
{
	/// <summary>
	/// Summary description for DataGridColoredTextBoxColumn.
	/// </summary>
	public class DataGridColoredTextBoxColumn : System.Windows.Forms.DataGridTextBoxColumn
	{
		/// <summary>
		/// Must be non-null, since both the colour lookup and the exception logging in Paint go
		/// through it.
		/// </summary>
		private MainForm	m_theMainForm							= null;
		/// <summary>
		/// Expected to be one of the Constants.DATASET_ names. It both picks the branch in Paint
		/// and acts as the key into that dataset's Tables. A name with no matching branch leaves
		/// the incoming brushes unchanged.
		/// </summary>
		private string		m_sTableName							= null;

		/// <summary>
		/// Nothing is checked here, so a wrong form or table name only shows up when Paint runs.
		/// </summary>
		public DataGridColoredTextBoxColumn(MainForm a_mainForm,
											string a_sTableName)
		{
			m_theMainForm											= a_mainForm;
			m_sTableName											= a_sTableName;
		}

		/// <summary>
		/// Called for each visible cell on every repaint, so the colour is decided afresh from the
		/// current row data and selection state. Reassigning backBrush and foreBrush changes only
		/// the local parameters passed on to base.Paint.
		/// </summary>
		protected override void Paint(
			System.Drawing.Graphics g,
			System.Drawing.Rectangle bounds,
			System.Windows.Forms.CurrencyManager source,
			int rowNum,
			System.Drawing.Brush backBrush,
			System.Drawing.Brush foreBrush,
			bool alignToRight) 
		{
			try
			{
				// Both sides are typed string, so == compares by value, not by reference.
				if(m_sTableName == Constants.DATASET_SEARCHRESULTS)
				{
					// rowNum is used directly as the index into the table's Rows. The cast to
					// string throws if the cell holds DBNull or a non-string value, and that
					// failure goes to the catch.
					if((string)m_theMainForm.m_theEbaySearch.m_dsSearchResults.Tables
						[m_sTableName].Rows[rowNum][Constants.SEARCHRESULTS_COLUMN_MONITOR]
						== Constants.YES)
					{
						backBrush										= new SolidBrush(Color.Black);
						foreBrush										= new SolidBrush(Color.White);
					}
					// Tested after the Monitor flag so selection wins. For example, a selected row
					// with Monitor equal to Yes ends up blue with white text, not black.
					if(m_theMainForm.m_dataGridSearchResults.IsSelected(rowNum))
					{
						backBrush										= new SolidBrush(Color.Blue);
						foreBrush										= new SolidBrush(Color.White);
					}
				}
				else if(m_sTableName == Constants.DATASET_SEARCHCRITERIA)
				{
					// Here the test is reversed: a row is marked when Active equals NO, which
					// greys out inactive criteria rather than highlighting them.
					if((string)m_theMainForm.m_theEbaySearch.m_dsSearchCriteria.Tables
						[m_sTableName].Rows[rowNum][Constants.SEARCHCRITERIA_COLUMN_ACTIVE]
						== Constants.NO)
					{
						backBrush										= new SolidBrush(Color.LightGray);
						foreBrush										= new SolidBrush(Color.Black);
					}
					if(m_theMainForm.m_dataGridSearchCriteria.IsSelected(rowNum))
					{
						backBrush										= new SolidBrush(Color.Blue);
						foreBrush										= new SolidBrush(Color.White);
					}
				}
				else if(m_sTableName == Constants.DATASET_BINRESULTS)
				{
					if((string)m_theMainForm.m_theBINScreener.m_dsBINResults.Tables
						[m_sTableName].Rows[rowNum][Constants.BINRESULTS_COLUMN_MONITOR]
						== Constants.YES)
					{
						backBrush										= new SolidBrush(Color.Black);
						foreBrush										= new SolidBrush(Color.White);
					}
					if(m_theMainForm.m_dataGridBINResults.IsSelected(rowNum))
					{
						backBrush										= new SolidBrush(Color.Blue);
						foreBrush										= new SolidBrush(Color.White);
					}
				}
				else if(m_sTableName == Constants.DATASET_BIDSRESULTS)
				{
					if((string)m_theMainForm.m_theBidsScreener.m_dsBidsResults.Tables
						[m_sTableName].Rows[rowNum][Constants.BIDSRESULTS_COLUMN_MONITOR]
						== Constants.YES)
					{
						backBrush										= new SolidBrush(Color.Black);
						foreBrush										= new SolidBrush(Color.White);
					}
					if(m_theMainForm.m_dataGridBidsResults.IsSelected(rowNum))
					{
						backBrush										= new SolidBrush(Color.Blue);
						foreBrush										= new SolidBrush(Color.White);
					}
				}
				else if(m_sTableName == Constants.DATASET_GGGRESULTS)
				{
					if((string)m_theMainForm.m_theGGGScreener.m_dsGGGResults.Tables
						[m_sTableName].Rows[rowNum][Constants.GGGRESULTS_COLUMN_MONITOR]
						== Constants.YES)
					{
						backBrush										= new SolidBrush(Color.Black);
						foreBrush										= new SolidBrush(Color.White);
					}
					if(m_theMainForm.m_dataGridGGGResults.IsSelected(rowNum))
					{
						backBrush										= new SolidBrush(Color.Blue);
						foreBrush										= new SolidBrush(Color.White);
					}
				}
				else if(m_sTableName == Constants.DATASET_GLOBALRESULTS)
				{
					if((string)m_theMainForm.m_theGlobalScreener.m_dsGlobalResults.Tables
						[m_sTableName].Rows[rowNum][Constants.GLOBALRESULTS_COLUMN_MONITOR]
						== Constants.YES)
					{
						backBrush										= new SolidBrush(Color.Black);
						foreBrush										= new SolidBrush(Color.White);
					}
					if(m_theMainForm.m_dataGridGlobalResults.IsSelected(rowNum))
					{
						backBrush										= new SolidBrush(Color.Blue);
						foreBrush										= new SolidBrush(Color.White);
					}
				}
				else if(m_sTableName == Constants.DATASET_MONITOR)
				{
					// Monitor rows are coloured by snipe state rather than by a Yes or No flag.
					string sSnipeInfo									= (string)m_theMainForm.
						m_theMonitor.m_dsMonitor.Tables[m_sTableName].Rows[rowNum]
						[Constants.MONITOR_COLUMN_SNIPEINFO];
					// At most one state colour applies through this else-if chain. Any state not
					// listed, including SNIPE_NONE, keeps the incoming brushes.
					if(sSnipeInfo == Constants.SNIPE_PENDING)
					{
						backBrush										= new SolidBrush(Color.Yellow);
						foreBrush										= new SolidBrush(Color.Black);
					}
					else if(sSnipeInfo == Constants.SNIPE_OK)
					{
						backBrush										= new SolidBrush(Color.Green);
						foreBrush										= new SolidBrush(Color.Black);
					}
					else if(sSnipeInfo == Constants.SNIPE_FAIL)
					{
						backBrush										= new SolidBrush(Color.Red);
						foreBrush										= new SolidBrush(Color.Black);
					}
					else if(sSnipeInfo == Constants.SNIPE_OUTBID)
					{
						backBrush										= new SolidBrush(Color.Pink);
						foreBrush										= new SolidBrush(Color.Black);
					}
					else if(sSnipeInfo == Constants.SNIPE_NOT_ALLOWED)
					{
						backBrush										= new SolidBrush(Color.LightGray);
						foreBrush										= new SolidBrush(Color.Black);
					}
					// As in the other branches, selection overrides the state colour, so a
					// selected SnipeFail row shows blue, not red.
					if(m_theMainForm.m_dataGridMonitor.IsSelected(rowNum))
					{
						backBrush										= new SolidBrush(Color.Blue);
						foreBrush										= new SolidBrush(Color.White);
					}
				}
			}
			catch(Exception e)
			{
				// Only the message is logged. The cell is then painted with any brushes set before
				// the failure, or with the defaults if the first read threw.
				m_theMainForm.ExceptionLog("[Class=DataGridColoredTextBoxColumn]" +
					"[Method=Paint][ExceptionMessage=" + e.Message + "]");
			}
			finally
			{
				// Placed in finally so the cell is drawn even after an exception. Without this, a
				// failing row would not be painted.
				base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
			}
		} 
	}

	/// <summary>
	/// Summary description for DataGridColoredBoolColumn.
	/// </summary>
	public class DataGridColoredBoolColumn : System.Windows.Forms.DataGridBoolColumn
	{
		private MainForm	m_theMainForm							= null;
		private string		m_sTableName							= null;

		public DataGridColoredBoolColumn(MainForm a_mainForm,
			string a_sTableName)
		{
			m_theMainForm											= a_mainForm;
			m_sTableName											= a_sTableName;
		}

		/// <summary>
		/// Applies the same rules as the text column so check-box cells take the same colour as the
		/// rest of their row. With no branch for the bids results table, bool cells there keep the
		/// grid's default brushes.
		/// </summary>
		protected override void Paint(
			System.Drawing.Graphics g,
			System.Drawing.Rectangle bounds,
			System.Windows.Forms.CurrencyManager source,
			int rowNum,
			System.Drawing.Brush backBrush,
			System.Drawing.Brush foreBrush,
			bool alignToRight) 
		{
			try
			{
				// String value comparison, exactly as in the text column's Paint.
				if(m_sTableName == Constants.DATASET_SEARCHRESULTS)
				{
					if((string)m_theMainForm.m_theEbaySearch.m_dsSearchResults.Tables
						[m_sTableName].Rows[rowNum][Constants.SEARCHRESULTS_COLUMN_MONITOR]
						== Constants.YES)
					{
						backBrush										= new SolidBrush(Color.Black);
						foreBrush										= new SolidBrush(Color.White);
					}
					if(m_theMainForm.m_dataGridSearchResults.IsSelected(rowNum))
					{
						backBrush										= new SolidBrush(Color.Blue);
						foreBrush										= new SolidBrush(Color.White);
					}
				}
				else if(m_sTableName == Constants.DATASET_SEARCHCRITERIA)
				{
					// Inactive criteria, where Active equals NO, are greyed out, matching the text
					// cells of the same row.
					if((string)m_theMainForm.m_theEbaySearch.m_dsSearchCriteria.Tables
						[m_sTableName].Rows[rowNum][Constants.SEARCHCRITERIA_COLUMN_ACTIVE]
						== Constants.NO)
					{
						backBrush										= new SolidBrush(Color.LightGray);
						foreBrush										= new SolidBrush(Color.Black);
					}
					if(m_theMainForm.m_dataGridSearchCriteria.IsSelected(rowNum))
					{
						backBrush										= new SolidBrush(Color.Blue);
						foreBrush										= new SolidBrush(Color.White);
					}
				}
				else if(m_sTableName == Constants.DATASET_BINRESULTS)
				{
					if((string)m_theMainForm.m_theBINScreener.m_dsBINResults.Tables
						[m_sTableName].Rows[rowNum][Constants.BINRESULTS_COLUMN_MONITOR]
						== Constants.YES)
					{
						backBrush										= new SolidBrush(Color.Black);
						foreBrush										= new SolidBrush(Color.White);
					}
					if(m_theMainForm.m_dataGridBINResults.IsSelected(rowNum))
					{
						backBrush										= new SolidBrush(Color.Blue);
						foreBrush										= new SolidBrush(Color.White);
					}
				}
				else if(m_sTableName == Constants.DATASET_GGGRESULTS)
				{
					if((string)m_theMainForm.m_theGGGScreener.m_dsGGGResults.Tables
						[m_sTableName].Rows[rowNum][Constants.GGGRESULTS_COLUMN_MONITOR]
						== Constants.YES)
					{
						backBrush										= new SolidBrush(Color.Black);
						foreBrush										= new SolidBrush(Color.White);
					}
					if(m_theMainForm.m_dataGridGGGResults.IsSelected(rowNum))
					{
						backBrush										= new SolidBrush(Color.Blue);
						foreBrush										= new SolidBrush(Color.White);
					}
				}
				else if(m_sTableName == Constants.DATASET_GLOBALRESULTS)
				{
					if((string)m_theMainForm.m_theGlobalScreener.m_dsGlobalResults.Tables
						[m_sTableName].Rows[rowNum][Constants.GLOBALRESULTS_COLUMN_MONITOR]
						== Constants.YES)
					{
						backBrush										= new SolidBrush(Color.Black);
						foreBrush										= new SolidBrush(Color.White);
					}
					if(m_theMainForm.m_dataGridGlobalResults.IsSelected(rowNum))
					{
						backBrush										= new SolidBrush(Color.Blue);
						foreBrush										= new SolidBrush(Color.White);
					}
				}
				else if(m_sTableName == Constants.DATASET_MONITOR)
				{
					string sSnipeInfo									= (string)m_theMainForm.
						m_theMonitor.m_dsMonitor.Tables[m_sTableName].Rows[rowNum]
						[Constants.MONITOR_COLUMN_SNIPEINFO];
					// The state-to-colour mapping must stay identical to the text column's, or
					// cells in one row would show different colours.
					if(sSnipeInfo == Constants.SNIPE_PENDING)
					{
						backBrush										= new SolidBrush(Color.Yellow);
						foreBrush										= new SolidBrush(Color.Black);
					}
					else if(sSnipeInfo == Constants.SNIPE_OK)
					{
						backBrush										= new SolidBrush(Color.Green);
						foreBrush										= new SolidBrush(Color.Black);
					}
					else if(sSnipeInfo == Constants.SNIPE_FAIL)
					{
						backBrush										= new SolidBrush(Color.Red);
						foreBrush										= new SolidBrush(Color.Black);
					}
					else if(sSnipeInfo == Constants.SNIPE_OUTBID)
					{
						backBrush										= new SolidBrush(Color.Pink);
						foreBrush										= new SolidBrush(Color.Black);
					}
					else if(sSnipeInfo == Constants.SNIPE_NOT_ALLOWED)
					{
						backBrush										= new SolidBrush(Color.LightGray);
						foreBrush										= new SolidBrush(Color.Black);
					}
					// Selection is checked last so it overrides any snipe state colour.
					if(m_theMainForm.m_dataGridMonitor.IsSelected(rowNum))
					{
						backBrush										= new SolidBrush(Color.Blue);
						foreBrush										= new SolidBrush(Color.White);
					}
				}
			}
			catch(Exception e)
			{
				// The tag names this class so a log entry shows which column style failed.
				m_theMainForm.ExceptionLog("[Class=DataGridColoredBoolColumn]" +
					"[Method=Paint][ExceptionMessage=" + e.Message + "]");
			}
			finally
			{
				// Drawn in finally for the same reason as in the text column: the cell is painted
				// even if reading the row threw.
				base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
			}
		} 
	}
}
