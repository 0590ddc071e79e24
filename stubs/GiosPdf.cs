// SKELETON (issue 3)
using System;
using System.Data;
using System.Drawing;

namespace Gios.Pdf
{
    public enum PdfDocumentFormat { A4 }
    public enum BorderType { CompleteGrid }
    public class PdfDocument
    {
        public PdfDocument(PdfDocumentFormat format) { throw new NotImplementedException(); }
        public float PageWidth { get { throw new NotImplementedException(); } }
        public float PageHeight { get { throw new NotImplementedException(); } }
        public void SetHeaders(string subject, string title, string author) { throw new NotImplementedException(); }
        public PdfPage NewPage() { throw new NotImplementedException(); }
        public PdfImage NewImage(string file) { throw new NotImplementedException(); }
        public PdfTable NewTable(Font font, int rows, int columns, double cellPadding) { throw new NotImplementedException(); }
        public void SaveToFile(string file) { throw new NotImplementedException(); }
    }
    public class PdfPage
    {
        public void Add(PdfLine line) { throw new NotImplementedException(); }
        public void Add(PdfRectangle rect) { throw new NotImplementedException(); }
        public void Add(PdfTextArea text) { throw new NotImplementedException(); }
        public void Add(PdfTablePage table) { throw new NotImplementedException(); }
        public void Add(PdfImage image, double x, double y) { throw new NotImplementedException(); }
        public void SaveToDocument() { throw new NotImplementedException(); }
    }
    public class PdfImage { }
    public class PdfArea { public PdfArea(PdfDocument doc, double x, double y, double width, double height) { throw new NotImplementedException(); } }
    public class PdfLine { public PdfLine(PdfDocument doc, PointF a, PointF b, Color colour, double width) { throw new NotImplementedException(); } }
    public class PdfRectangle { public PdfRectangle(PdfDocument doc, PdfArea area, Color border, Color fill) { throw new NotImplementedException(); } }
    public class PdfTextArea { public PdfTextArea(Font font, Color colour, PdfArea area, ContentAlignment alignment, string text) { throw new NotImplementedException(); } }
    public class PdfTablePage { }
    public class PdfCellRange
    {
        public void SetColors(Color fore, Color back) { throw new NotImplementedException(); }
        public void SetColors(Color fore, Color back, Color alternateBack) { throw new NotImplementedException(); }
        public void SetBackgroundColor(Color back) { throw new NotImplementedException(); }
        public void SetBackgroundColor(Color back, Color alternateBack) { throw new NotImplementedException(); }
    }
    public class PdfTable
    {
        public PdfCellRange HeadersRow { get { throw new NotImplementedException(); } }
        public PdfCellRange[] Columns { get { throw new NotImplementedException(); } }
        public void ImportDataTable(DataTable table) { throw new NotImplementedException(); }
        public void SetColors(Color fore, Color back, Color alternateBack) { throw new NotImplementedException(); }
        public void SetBorders(Color colour, double width, BorderType type) { throw new NotImplementedException(); }
        public void SetColumnsWidth(int[] widths) { throw new NotImplementedException(); }
        public void SetContentAlignment(ContentAlignment alignment) { throw new NotImplementedException(); }
        public PdfTablePage CreateTablePage(PdfArea area) { throw new NotImplementedException(); }
    }
}
