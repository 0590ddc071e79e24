// Stand-in for the tables of Gios.Pdf (see GiosPdf.cs): the members ReportCreator.CreateTable calls.
// A table is a header row of column names over the rows of a DataTable, drawn into a PdfArea.
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using PdfSharp.Drawing;

namespace Gios.Pdf
{
	internal class PdfCell
	{
		internal int Row;
		internal string Text = "";
		internal Color Fore = Color.Black, Back = Color.White;
		internal ContentAlignment Alignment = ContentAlignment.TopLeft;
	}

	/// <summary>
	/// Some cells of a table: the headers row, a column, or the body. Alternate colours go by
	/// row: odd rows take the alternate one.
	/// </summary>
	public class PdfCellRange
	{
		private ArrayList cells = new ArrayList();

		internal void AddCell(PdfCell cell) { cells.Add(cell); }

		public void SetColors(Color fore, Color back, Color alternateBack)
		{
			foreach (PdfCell cell in cells)
				cell.Fore = fore;
			SetBackgroundColor(back, alternateBack);
		}

		public void SetBackgroundColor(Color back, Color alternateBack)
		{
			foreach (PdfCell cell in cells)
				cell.Back = cell.Row % 2 == 0 ? back : alternateBack;
		}
	}

	public class PdfTable
	{
		private Font font;
		private double cellPadding;
		private PdfCell[] headers;
		private PdfCell[,] cells;
		private PdfCellRange headersRow = new PdfCellRange();
		private PdfCellRange body = new PdfCellRange();
		private PdfCellRange[] columns;
		private int[] columnsWidth = new int[0];
		private XPen borderPen = null;

		internal PdfTable(Font font, int rows, int columns, double cellPadding)
		{
			this.font = font;
			this.cellPadding = cellPadding;
			headers = new PdfCell[columns];
			cells = new PdfCell[rows, columns];
			this.columns = new PdfCellRange[columns];
			for (int c = 0; c < columns; c++)
			{
				headers[c] = new PdfCell();
				headersRow.AddCell(headers[c]);
				this.columns[c] = new PdfCellRange();
				for (int r = 0; r < rows; r++)
				{
					cells[r, c] = new PdfCell();
					cells[r, c].Row = r;
					body.AddCell(cells[r, c]);
					this.columns[c].AddCell(cells[r, c]);
				}
			}
		}

		public PdfCellRange HeadersRow { get { return headersRow; } }

		/// <summary>
		/// The body cells of each column (not its header).
		/// </summary>
		public PdfCellRange[] Columns { get { return columns; } }

		public void ImportDataTable(DataTable table)
		{
			for (int c = 0; c < headers.Length && c < table.Columns.Count; c++)
			{
				headers[c].Text = table.Columns[c].ColumnName;
				for (int r = 0; r < cells.GetLength(0) && r < table.Rows.Count; r++)
					cells[r, c].Text = Convert.ToString(table.Rows[r][c]);
			}
		}

		/// <summary>
		/// Colours the body; the headers row keeps its own.
		/// </summary>
		public void SetColors(Color fore, Color back, Color alternateBack)
		{
			body.SetColors(fore, back, alternateBack);
		}

		public void SetBorders(Color colour, double width, BorderType type)
		{
			borderPen = new XPen(PdfDocument.ToXColor(colour), width);
		}

		/// <summary>
		/// Relative widths, in hundredths of the table's width, from the first column on; the
		/// columns without one share what is left of the hundred.
		/// </summary>
		public void SetColumnsWidth(int[] widths)
		{
			columnsWidth = widths;
		}

		public void SetContentAlignment(ContentAlignment alignment)
		{
			foreach (PdfCell cell in headers)
				cell.Alignment = alignment;
			foreach (PdfCell cell in cells)
				cell.Alignment = alignment;
		}

		public PdfTablePage CreateTablePage(PdfArea area)
		{
			return new PdfTablePage(this, area.rect);
		}

		internal double[] ColumnWidths(double tableWidth)
		{
			int count = headers.Length;
			double given = 0;
			int without = 0;
			for (int c = 0; c < count; c++)
			{
				if (c < columnsWidth.Length)
					given += columnsWidth[c];
				else
					without++;
			}
			double share = without > 0 ? Math.Max(100 - given, 0) / without : 0;
			double total = given + share * without;
			double[] widths = new double[count];
			for (int c = 0; c < count; c++)
			{
				double relative = c < columnsWidth.Length ? columnsWidth[c] : share;
				widths[c] = total > 0 ? tableWidth * relative / total : tableWidth / count;
			}
			return widths;
		}

		/// <summary>
		/// Draws the headers row and then as many rows as fit the area's height. Each row is as
		/// high as its tallest cell: its wrapped lines plus the cell padding.
		/// </summary>
		internal void Draw(XGraphics gfx, XRect area)
		{
			XFont xfont = PdfDocument.ToXFont(font);
			double[] widths = ColumnWidths(area.Width);
			double y = area.Top;
			for (int r = -1; r < cells.GetLength(0); r++)
			{
				ArrayList[] lines = new ArrayList[widths.Length];
				double height = 0;
				for (int c = 0; c < widths.Length; c++)
				{
					lines[c] = PdfTextArea.WrapLines(gfx, xfont, RowCell(r, c).Text, widths[c] - cellPadding);
					height = Math.Max(height, lines[c].Count * xfont.Size + cellPadding);
				}
				if (y + height > area.Bottom)
					break;
				double x = area.Left;
				for (int c = 0; c < widths.Length; c++)
				{
					PdfCell cell = RowCell(r, c);
					XRect rect = new XRect(x, y, widths[c], height);
					gfx.DrawRectangle(new XSolidBrush(PdfDocument.ToXColor(cell.Back)), rect);
					if (borderPen != null)
						gfx.DrawRectangle(borderPen, rect);
					rect.Inflate(-cellPadding / 2, -cellPadding / 2);
					PdfTextArea.DrawText(gfx, xfont, PdfDocument.ToXColor(cell.Fore), rect, cell.Alignment, lines[c]);
					x += widths[c];
				}
				y += height;
			}
		}

		private PdfCell RowCell(int row, int column)
		{
			return row < 0 ? headers[column] : cells[row, column];
		}
	}

	public class PdfTablePage : IPdfPageItem
	{
		private PdfTable table;
		private XRect area;

		internal PdfTablePage(PdfTable table, XRect area)
		{
			this.table = table;
			this.area = area;
		}

		void IPdfPageItem.Draw(XGraphics gfx)
		{
			table.Draw(gfx, area);
		}
	}
}
