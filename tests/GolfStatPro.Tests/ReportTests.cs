/*
 * Builds a two-page PDF through ReportCreator and then reads it back in two ways. PDFsharp checks
 * the page count, the title metadata and which pages carry image resources. The pdftotext
 * command-line tool checks the text drawn on each page and where it sits. Both tests share
 * WriteReport, and each call writes into a fresh temporary folder so runs never share files.
 * PdfToText hands its arguments to the external tool and returns its standard output, so the tests
 * need pdftotext on the path.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using GolfStatPro;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace GolfStatPro.Tests
{
    // The PDF is read back with PDFsharp and with pdftotext (poppler-utils).
    public class ReportTests
    {
        /// <summary>
        /// Callers end the arguments with "-" so pdftotext prints to standard output instead of
        /// writing a file. The exit code is not checked, so a failed run shows up as missing text
        /// in the assertions.
        /// </summary>
        internal static string PdfToText(string args)
        {
            ProcessStartInfo info = new ProcessStartInfo("pdftotext", args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                // Standard output is read to the end before WaitForExit, because a child process
                // that fills the pipe while the parent waits would leave both blocked.
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return text;
            }
        }

        /// <summary>
        /// Page one gets a title, a heading, a three-line address, a photo and a one-line label,
        /// and page two gets a table. It returns the PDF path and leaves the folder and PDF behind.
        /// </summary>
        private static string WriteReport()
        {
            // GUID format "N" gives 32 hex digits without dashes, so each call gets its own
            // folder.
            string folder = Path.Combine(Path.GetTempPath(), "reporttests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string photo = Path.Combine(folder, "photo.jpg");
            // A plain 320 by 240 JPEG gives AddImage a real file to embed.
            using (Bitmap bitmap = new Bitmap(320, 240))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.SeaGreen);
                bitmap.Save(photo, ImageFormat.Jpeg);
            }
            DataTable table = new DataTable();
            table.Columns.Add("Score");
            table.Columns.Add("Total");
            table.Columns.Add("Frequency Per Round");
            table.Rows.Add("Birdies", "3", "1.50");
            table.Rows.Add("Pars", "12", "6.00");

            ReportCreator report = new ReportCreator();
            report.CreateNewReport("Player Report", "Ann Other", "GolfStatPro");
            report.StartNewPage();
            report.SetTitle("Player Report");
            report.SetMinorHeading("Player Information", 0, 60);
            // With 2 as the last argument, the test later expects the first two address lines on
            // page one and "Shire" absent from it.
            report.AddText("1 High Street\nSmalltown\nShire", 55, 100, 2);
            report.AddImage(photo, 300, 85);
            // Liberation Serif has Times New Roman's widths: the longest label fits its one-line area.
            report.AddText("Average Putts Per Round : 31.33", 320, 270, 1);
            report.StartNewPage();
            // The second StartNewPage comes first, so the table lands on page two, and that page
            // is expected to have no image resources.
            report.CreateTable(table, table.Rows.Count, table.Columns.Count, 0, 90);
            string pdf = Path.Combine(folder, "report.pdf");
            report.FinaliseReport(pdf);
            // The photo is deleted only after FinaliseReport has written the PDF.
            File.Delete(photo);
            return pdf;
        }

        [Fact]
        public void ReportCreatorWritesPagesWithHeadingTextImageAndTable()
        {
            string pdf = WriteReport();

            PdfDocument document = PdfReader.Open(pdf, PdfDocumentOpenMode.Import);
            Assert.Equal(2, document.PageCount);
            // The document title comes from the second argument of CreateNewReport, "Ann Other",
            // not from the report name.
            Assert.Equal("Ann Other", document.Info.Title);
            // Images drawn on a page appear as XObjects in its resource dictionary, which is why
            // it exists on page one and is null on page two.
            PdfDictionary images = document.Pages[0].Resources.Elements.GetDictionary("/XObject");
            Assert.NotNull(images);
            Assert.Null(document.Pages[1].Resources.Elements.GetDictionary("/XObject"));

            // "-f 1 -l 1" limits extraction to page one, and the path is quoted so a temp folder
            // with spaces still works.
            string first = PdfToText("-f 1 -l 1 \"" + pdf + "\" -");
            foreach (string text in new[] { "Player Report", "Player Information", "1 High Street", "Smalltown", "Average Putts Per Round : 31.33", "Page 1 of 2" })
                Assert.Contains(text, first);
            Assert.DoesNotContain("Shire", first);
            // With -layout, cells of one table row stay on one output line separated by spaces,
            // which the \s+ patterns match.
            string second = PdfToText("-f 2 -l 2 -layout \"" + pdf + "\" -");
            Assert.Matches(@"Score\s+Total\s+Frequency Per Round", second);
            Assert.Matches(@"Birdies\s+3\s+1\.50", second);
            Assert.Matches(@"Pars\s+12\s+6\.00", second);
            Assert.Contains("Page 2 of 2", second);
        }

        [Fact]
        public void TableColumnsEachTakeAnEqualWidth()
        {
            string pdf = WriteReport();
            // ReportCreator gives each of the three columns the same width, so the third one's
            // centred text sits at 30 + 5/6 of the 535 point table width.
            string boxes = PdfToText("-f 2 -l 2 -bbox \"" + pdf + "\" -");
            double left = double.Parse(Regex.Match(boxes, "xMin=\"([0-9.]+)\"[^>]*>Frequency<").Groups[1].Value);
            double right = double.Parse(Regex.Match(boxes, "xMax=\"([0-9.]+)\"[^>]*>Round<").Groups[1].Value);
            // The centre of the third of three equal columns is 2.5/3 = 5/6 of the width. That
            // gives 30 + 535 × 5/6 ≈ 475.83, accepted between about 472.83 and 478.83.
            Assert.InRange((left + right) / 2, 30 + 535 * 5 / 6.0 - 3, 30 + 535 * 5 / 6.0 + 3);
        }
    }
}
