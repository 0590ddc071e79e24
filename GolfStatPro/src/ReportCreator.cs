/*
 * Builds an A4 PDF report with the Gios.Pdf library, one page at a time. CreateNewReport runs
 * first to make the document and fonts, then StartNewPage before any drawing, because every
 * drawing method adds to the current page. Each later StartNewPage footers and saves the previous
 * page, and FinaliseReport does the same for the last page before writing the file.
 */
using System;
using Gios.Pdf;
using System.Drawing;
using System.Data;

namespace GolfStatPro
{
	public class ReportCreator
	{
		private PdfDocument myPdfDocument;
		private Font headingFont, subHeadingFont, textFontBold, textFontRegular, tableFont;
		private PdfPage newPdfPage = null;  //start with null, then add a page when subsequent info come in.
		public int PageWidth;

		#region "Methods"

		public ReportCreator()
		{
		}

		public bool CreateNewReport(string subject, string title, string author)
		{
			bool result = true;

			// Replacing the document and nulling the page lets one instance build several reports
			// in turn; TotalPages is left as it is.
			myPdfDocument = new PdfDocument(PdfDocumentFormat.A4);
			newPdfPage = null;
			CurrentPageNum = 1;
			PageWidth = Convert.ToInt32(myPdfDocument.PageWidth);

			headingFont = new Font("Times New Roman", 16, FontStyle.Bold);
			subHeadingFont = new Font("Times New Roman", 14, FontStyle.Bold);
			textFontBold = new Font("Times New Roman", 12, FontStyle.Bold);
			textFontRegular = new Font("Times New Roman", 10, FontStyle.Regular);
			tableFont = new Font("Times New Roman", 8, FontStyle.Regular);

			myPdfDocument.SetHeaders(subject, title, author);

			return result;
		}

		public void StartNewPage()
		{
			if (newPdfPage != null)
			{
				// The footer is added before the save so it lands on the finished page, and the
				// counter rises after it so the footer shows that page's number.
				AddFooter();
				newPdfPage.SaveToDocument();
				CurrentPageNum++;
			}

			newPdfPage = myPdfDocument.NewPage();
		}

		private void AddFooter()
		{
			//draw left line
			PointF pointA = new PointF();
			PointF pointB = new PointF();
			pointA.X = LeftMarginWidth;
			pointA.Y = myPdfDocument.PageHeight - BottomMarginWidth;
			// With a page width of 600, the left line ends at 250, the page text starts at 270 and
			// the right line starts at 350, leaving a gap for the text.
			pointB.X = myPdfDocument.PageWidth / 2 - 50;
			pointB.Y = pointA.Y;
			PdfLine line1 = new PdfLine(myPdfDocument, pointA, pointB, Color.LightGray, 1);
			newPdfPage.Add(line1);

			//add footer text
			String text = "Page " + CurrentPageNum.ToString() + " of " + TotalPages.ToString();
			// Subtracting the left margin cancels the one AddText adds back; y - 5 lifts the text
			// just above the line.
			AddText(text, Convert.ToInt32(pointB.X) - LeftMarginWidth + 20, Convert.ToInt32(pointB.Y) - 5, 1);

			//draw right line
			pointA.X = pointB.X + 100;
			pointB.X = myPdfDocument.PageWidth - RightMarginWidth;
			PdfLine line2 = new PdfLine(myPdfDocument, pointA, pointB, Color.LightGray, 1);
			newPdfPage.Add(line2);
		}

		public void SetTitle(string title)
		{
			// The title box is fixed at the top margin, 16 high, and spans the space between the
			// margins.
			PdfArea area = new PdfArea(myPdfDocument, LeftMarginWidth, TopMarginWidth,
				myPdfDocument.PageWidth - LeftMarginWidth - RightMarginWidth, 16);
			PdfRectangle rect = new PdfRectangle(myPdfDocument, area, Color.Red, Color.Red);
			PdfTextArea textArea = new PdfTextArea(headingFont, Color.Black, area,
				ContentAlignment.MiddleCenter, title);

			newPdfPage.Add(rect);
			newPdfPage.Add(textArea);
		}

		public void SetMinorHeading(string title, int x, int y)
		{
			PdfArea area = new PdfArea(myPdfDocument, LeftMarginWidth, y,
				myPdfDocument.PageWidth - LeftMarginWidth - RightMarginWidth, 16);
			PdfRectangle rect = new PdfRectangle(myPdfDocument, area, Color.Salmon, Color.Salmon);
			PdfTextArea textArea = new PdfTextArea(subHeadingFont, Color.Black, area,
				ContentAlignment.MiddleLeft, title);

			newPdfPage.Add(rect);
			newPdfPage.Add(textArea);
		}

		public void AddText(String text, int x, int y, int numLines)
		{
			char[] delim = {'\n'};
			string [] temp = text.Split(delim);	            //split the incoming string into parts
			text = string.Empty;
			// Only the first numLines pieces are kept, each ending in a newline, so "a\nb\nc" with
			// numLines 2 becomes "a\nb\n".
			for (int iCount = 0; iCount < numLines && iCount < temp.Length; iCount++)
			{
				text += temp[iCount] + "\n";                //reassemble the string with the desired number of lines
			}

			// The box is 15 high per line and narrows by x so its right edge stays on the right
			// margin.
			PdfArea area = new PdfArea(myPdfDocument, LeftMarginWidth + x, y,
				myPdfDocument.PageWidth - LeftMarginWidth - RightMarginWidth - x, 15 * numLines);
			PdfTextArea textArea = new PdfTextArea(textFontBold, Color.Black, area,
				ContentAlignment.TopLeft, text);

			newPdfPage.Add(textArea);			
		}

		public void AddImage(String imgFilename, double x, int y)
		{
			PdfImage image = myPdfDocument.NewImage(imgFilename);
			newPdfPage.Add(image, LeftMarginWidth + x, y);
		}

		public void CreateTable(DataTable datatable,int rows, int columns, int xPos, int yPos)
		{
			// The table's size comes from the DataTable itself, and it is placed at an offset from
			// the left margin in a box 420 high.
			PdfTable table = myPdfDocument.NewTable(tableFont, datatable.Rows.Count,
				datatable.Columns.Count, 4);
			table.ImportDataTable(datatable);

			table.HeadersRow.SetColors(Color.White, Color.Navy, Color.LightBlue);
			table.SetColors(Color.Black, Color.White, Color.Gainsboro);
			table.SetBorders(Color.Black, 1, BorderType.CompleteGrid);
			table.Columns[0].SetBackgroundColor(Color.LightCyan, Color.LightBlue);
			// One equal width for each column.
			int[] widths = new int[datatable.Columns.Count];
			for (int iCount = 0; iCount < widths.Length; iCount++)
			{
				widths[iCount] = 20;
			}
			table.SetColumnsWidth(widths);
			table.SetContentAlignment(ContentAlignment.MiddleCenter);

			PdfTablePage tablePage1 = table.CreateTablePage(new
				PdfArea(myPdfDocument, LeftMarginWidth + xPos, yPos,
				myPdfDocument.PageWidth - LeftMarginWidth - RightMarginWidth - xPos, 420));
			newPdfPage.Add(tablePage1);
		}

		public void PasteClipboardContents()
		{
		}

		public void FinaliseReport(String filename)
		{
			// Needs a page from StartNewPage; the last page gets its footer and is saved before
			// the document is written to filename.
			AddFooter();
			newPdfPage.SaveToDocument();
			myPdfDocument.SaveToFile(filename);
		}

		#endregion
		#region "Variables"

		public int LeftMarginWidth = 30, RightMarginWidth = 30, TopMarginWidth = 30, BottomMarginWidth = 30;
		/// <summary>
		/// TotalPages is used only in footer text, which is drawn as each page is saved, so it must
		/// hold the real count before the first page is finished.
		/// </summary>
		public int CurrentPageNum = 1, TotalPages = 2;

		#endregion
	}
}
