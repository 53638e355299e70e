using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace BrilaVex
{
	/// <summary>
	/// Prints a tab's table: the columns its grid shows (header line, then the rows in the
	/// table's order) over as many pages as it takes.
	/// </summary>
	public class PrintTable
	{
		private DataTable m_table;
		private MainForm m_theMainForm;
		private ArrayList m_columnStyles = new ArrayList();
		private int m_nNextRow;
		public PrintDocument m_printDocument = new PrintDocument();

		public PrintTable(DataTable a_table, MainForm a_mainForm)
		{
			m_table = a_table;
			m_theMainForm = a_mainForm;
			m_printDocument.DocumentName = a_table.TableName;
			m_printDocument.BeginPrint += new PrintEventHandler(m_printDocument_BeginPrint);
			m_printDocument.PrintPage += new PrintPageEventHandler(m_printDocument_PrintPage);
			FindColumnStyles(a_mainForm);
		}

		/// <summary>
		/// The visible column styles of the grid style mapped to this table.
		/// </summary>
		private void FindColumnStyles(Control a_control)
		{
			DataGrid theDataGrid = a_control as DataGrid;
			if (theDataGrid != null && theDataGrid.TableStyles.Contains(m_table.TableName))
			{
				foreach (DataGridColumnStyle columnStyle in theDataGrid.TableStyles[m_table.TableName].GridColumnStyles)
				{
					if (columnStyle.Width > 0 && m_table.Columns.Contains(columnStyle.MappingName))
					{
						m_columnStyles.Add(columnStyle);
					}
				}
			}
			foreach (Control child in a_control.Controls)
			{
				FindColumnStyles(child);
			}
		}

		public void DoPrint()
		{
			try
			{
				PrintDialog thePrintDialog = new PrintDialog();
				thePrintDialog.Document = m_printDocument;
				if (thePrintDialog.ShowDialog() == DialogResult.OK)
				{
					m_printDocument.Print();
				}
			}
			catch (Exception ex)
			{
				m_theMainForm.ExceptionLog("[Class=PrintTable][Method=DoPrint][ExceptionMessage=" + ex.Message + "]");
			}
		}

		private void m_printDocument_BeginPrint(object sender, PrintEventArgs e)
		{
			m_nNextRow = 0;
		}

		private void m_printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			try
			{
				// the page is measured in hundredths of an inch, which Mono's printer graphics
				// draws as points: scaled once to match (it ignores PageUnit)
				if (Type.GetType("Mono.Runtime") != null)
				{
					e.Graphics.ScaleTransform(0.72f, 0.72f);
				}
				Font theFont = new Font("Microsoft Sans Serif", 8);
				Font theHeaderFont = new Font(theFont, FontStyle.Bold);
				// page units are hundredths of an inch
				float dLineHeight = theFont.GetHeight(100) + 2;
				float dY = e.MarginBounds.Top;

				PrintLine(e, theHeaderFont, dY, null);
				dY += dLineHeight;

				while (m_nNextRow < m_table.Rows.Count && dY + dLineHeight <= e.MarginBounds.Bottom)
				{
					PrintLine(e, theFont, dY, m_table.Rows[m_nNextRow++]);
					dY += dLineHeight;
				}
				e.HasMorePages = (m_nNextRow < m_table.Rows.Count);
			}
			catch (Exception ex)
			{
				e.HasMorePages = false;
				m_theMainForm.ExceptionLog("[Class=PrintTable][Method=m_printDocument_PrintPage][ExceptionMessage=" + ex.Message + "]");
			}
		}

		/// <summary>
		/// One line across the columns, each cut to its grid width: the headers for a null row.
		/// </summary>
		private void PrintLine(PrintPageEventArgs e, Font a_font, float a_dY, DataRow a_row)
		{
			float dX = e.MarginBounds.Left;
			foreach (DataGridColumnStyle columnStyle in m_columnStyles)
			{
				string sText = (a_row == null) ? columnStyle.HeaderText : a_row[columnStyle.MappingName].ToString();
				// cut to the column's width; drawn at a point, as Mono's printer graphics drop text
				// laid out in a rectangle
				while (sText.Length > 0 && e.Graphics.MeasureString(sText, a_font).Width > columnStyle.Width)
				{
					sText = sText.Substring(0, sText.Length - 1);
				}
				e.Graphics.DrawString(sText, a_font, Brushes.Black, dX, a_dY);
				dX += columnStyle.Width;
			}
		}
	}
}
