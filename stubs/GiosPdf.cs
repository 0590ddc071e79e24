// Stand-in for Gios.Pdf (the Gios PDF.NET library), which cannot be had from any registry.
// A small working replacement written from the program's callers: ReportCreator, and through it
// PlayerReport and CourseReport. Only the members they call are here; the drawing is handed on to
// PDFsharp 6 (its Core build, the one net48 gets), with every font resolved to Liberation Serif.
// Coordinates are points from the top left corner of the page, as the callers give them.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace Gios.Pdf
{
	public enum PdfDocumentFormat { A4 }
	public enum BorderType { CompleteGrid }

	/// <summary>
	/// Something drawn on a page when the page is saved.
	/// </summary>
	internal interface IPdfPageItem
	{
		void Draw(XGraphics gfx);
	}

	/// <summary>
	/// PDFsharp's Core build finds no fonts on Linux by itself: every family asked for is
	/// Liberation Serif (package fonts-liberation), regular or bold, which has the widths of the
	/// Times New Roman the callers measured for.
	/// </summary>
	internal class LiberationSerifFontResolver : IFontResolver
	{
		private const string FontFolder = "/usr/share/fonts/truetype/liberation/";

		public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
		{
			return new FontResolverInfo(bold ? "LiberationSerif-Bold" : "LiberationSerif-Regular");
		}

		public byte[] GetFont(string faceName)
		{
			return File.ReadAllBytes(FontFolder + faceName + ".ttf");
		}
	}

	public class PdfDocument
	{
		internal PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument();
		private XSize pageSize;

		static PdfDocument()
		{
			if (GlobalFontSettings.FontResolver == null)
				GlobalFontSettings.FontResolver = new LiberationSerifFontResolver();
		}

		public PdfDocument(PdfDocumentFormat format)
		{
			pageSize = PageSizeConverter.ToSize(PageSize.A4);
		}

		public float PageWidth { get { return (float)pageSize.Width; } }
		public float PageHeight { get { return (float)pageSize.Height; } }

		public void SetHeaders(string subject, string title, string author)
		{
			document.Info.Subject = subject;
			document.Info.Title = title;
			document.Info.Author = author;
		}

		/// <summary>
		/// The page joins the document when it is saved (PdfPage.SaveToDocument).
		/// </summary>
		public PdfPage NewPage()
		{
			return new PdfPage(this);
		}

		public PdfImage NewImage(string file)
		{
			return new PdfImage(file);
		}

		public PdfTable NewTable(Font font, int rows, int columns, double cellPadding)
		{
			return new PdfTable(font, rows, columns, cellPadding);
		}

		public void SaveToFile(string file)
		{
			document.Save(file);
		}

		internal static XFont ToXFont(Font font)
		{
			return new XFont(font.Name, font.SizeInPoints, font.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
		}

		internal static XColor ToXColor(Color colour)
		{
			return XColor.FromArgb(colour.ToArgb());
		}
	}

	public class PdfPage
	{
		private PdfDocument pdfDocument;
		private ArrayList items = new ArrayList();

		internal PdfPage(PdfDocument doc)
		{
			pdfDocument = doc;
		}

		public void Add(PdfLine line) { items.Add(line); }
		public void Add(PdfRectangle rect) { items.Add(rect); }
		public void Add(PdfTextArea text) { items.Add(text); }
		public void Add(PdfTablePage table) { items.Add(table); }

		public void Add(PdfImage image, double x, double y)
		{
			items.Add(new PlacedImage(image, x, y));
		}

		/// <summary>
		/// Adds a page to the document and draws everything on it in the order it was added.
		/// </summary>
		public void SaveToDocument()
		{
			PdfSharp.Pdf.PdfPage page = pdfDocument.document.AddPage();
			page.Width = XUnit.FromPoint(pdfDocument.PageWidth);
			page.Height = XUnit.FromPoint(pdfDocument.PageHeight);
			using (XGraphics gfx = XGraphics.FromPdfPage(page))
			{
				foreach (IPdfPageItem item in items)
					item.Draw(gfx);
			}
		}
	}

	/// <summary>
	/// The image is read when it is made, so its (temporary) file may go before the page is saved.
	/// It is drawn at 150 dots per inch, the size the callers lay out for: the 320 pixel player
	/// photo fills the 153 points PlayerReport leaves for it at the right margin.
	/// </summary>
	public class PdfImage
	{
		private const double Dpi = 150;
		private XImage image;

		internal PdfImage(string file)
		{
			image = XImage.FromStream(new MemoryStream(File.ReadAllBytes(file)));
		}

		internal void Draw(XGraphics gfx, double x, double y)
		{
			gfx.DrawImage(image, x, y, image.PixelWidth * 72 / Dpi, image.PixelHeight * 72 / Dpi);
		}
	}

	internal class PlacedImage : IPdfPageItem
	{
		private PdfImage image;
		private double x, y;

		internal PlacedImage(PdfImage image, double x, double y)
		{
			this.image = image;
			this.x = x;
			this.y = y;
		}

		public void Draw(XGraphics gfx)
		{
			image.Draw(gfx, x, y);
		}
	}

	public class PdfArea
	{
		internal XRect rect;

		public PdfArea(PdfDocument doc, double x, double y, double width, double height)
		{
			rect = new XRect(x, y, width, height);
		}
	}

	public class PdfLine : IPdfPageItem
	{
		private XPoint a, b;
		private XPen pen;

		public PdfLine(PdfDocument doc, PointF a, PointF b, Color colour, double width)
		{
			this.a = new XPoint(a.X, a.Y);
			this.b = new XPoint(b.X, b.Y);
			pen = new XPen(PdfDocument.ToXColor(colour), width);
		}

		void IPdfPageItem.Draw(XGraphics gfx)
		{
			gfx.DrawLine(pen, a, b);
		}
	}

	public class PdfRectangle : IPdfPageItem
	{
		private XRect rect;
		private XPen pen;
		private XBrush brush;

		public PdfRectangle(PdfDocument doc, PdfArea area, Color border, Color fill)
		{
			rect = area.rect;
			pen = new XPen(PdfDocument.ToXColor(border), 1);
			brush = new XSolidBrush(PdfDocument.ToXColor(fill));
		}

		void IPdfPageItem.Draw(XGraphics gfx)
		{
			gfx.DrawRectangle(pen, brush, rect);
		}
	}

	/// <summary>
	/// Text in an area: lines break at '\n' and wrap at the area's width; as many lines as fit
	/// the area's height are drawn (at least one), placed by the ContentAlignment. Lines are set
	/// one em apart, as the callers lay text out: PlayerReport leaves 48 points below y 100 for a
	/// four-line address in 12-point type.
	/// </summary>
	public class PdfTextArea : IPdfPageItem
	{
		private Font font;
		private Color colour;
		private XRect rect;
		private ContentAlignment alignment;
		private string text;

		public PdfTextArea(Font font, Color colour, PdfArea area, ContentAlignment alignment, string text)
		{
			this.font = font;
			this.colour = colour;
			rect = area.rect;
			this.alignment = alignment;
			this.text = text;
		}

		void IPdfPageItem.Draw(XGraphics gfx)
		{
			XFont xfont = PdfDocument.ToXFont(font);
			DrawText(gfx, xfont, PdfDocument.ToXColor(colour), rect, alignment,
				WrapLines(gfx, xfont, text, rect.Width));
		}

		internal static int LinesThatFit(XFont font, double height)
		{
			return Math.Max(1, (int)(height / font.Size + 0.001));
		}

		/// <summary>
		/// Splits the text at '\n' (a last one ends the text, it adds no empty line) and wraps each
		/// part at spaces to the width; a word wider than the width is broken between characters.
		/// </summary>
		internal static ArrayList WrapLines(XGraphics gfx, XFont font, string text, double width)
		{
			ArrayList lines = new ArrayList();
			foreach (string part in (text ?? "").Replace("\r", "").TrimEnd('\n').Split('\n'))
			{
				string line = "";
				foreach (string word in part.Split(' '))
				{
					string candidate = line.Length == 0 ? word : line + " " + word;
					if (line.Length > 0 && gfx.MeasureString(candidate, font).Width > width)
					{
						lines.Add(line);
						candidate = word;
					}
					while (candidate.Length > 1 && gfx.MeasureString(candidate, font).Width > width)
					{
						int n = candidate.Length - 1;
						while (n > 1 && gfx.MeasureString(candidate.Substring(0, n), font).Width > width)
							n--;
						lines.Add(candidate.Substring(0, n));
						candidate = candidate.Substring(n);
					}
					line = candidate;
				}
				lines.Add(line);
			}
			return lines;
		}

		internal static void DrawText(XGraphics gfx, XFont font, XColor colour, XRect rect,
			ContentAlignment alignment, ArrayList lines)
		{
			double lineHeight = font.Size;
			int count = Math.Min(lines.Count, LinesThatFit(font, rect.Height));
			double y = rect.Top;
			if ((alignment & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
				y += (rect.Height - count * lineHeight) / 2;
			else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
				y += rect.Height - count * lineHeight;
			XBrush brush = new XSolidBrush(colour);
			for (int i = 0; i < count; i++, y += lineHeight)
			{
				string line = (string)lines[i];
				double x = rect.Left;
				double lineWidth = gfx.MeasureString(line, font).Width;
				if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
					x += (rect.Width - lineWidth) / 2;
				else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
					x += rect.Width - lineWidth;
				gfx.DrawString(line, font, brush, x, y, XStringFormats.TopLeft);
			}
		}
	}
}
