/*
 * Tests for the Word side of the office library. Each test opens a fresh temporary copy of the
 * sample report as an IWordOper and edits its bookmarks, table or chart through the library's
 * interfaces. It then saves and checks the file, either by reopening it through the library or by
 * reading its parts directly with the Open XML SDK. The constructor must finish the copy before
 * any test opens the file, and Dispose removes the copy afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using BELNEZA.OfficeOper;
using BELNEZA.OfficeOper.Interface;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace BELNEZA.OfficeOper.Tests
{
    /// <summary>
    /// Works on a copy of data/report.docx: a header bookmark HeaderMark ("ACME"), body bookmarks
    /// Title ("Old title") and Author ("Someone"), a footer bookmark FooterMark ("Nobody"); a table
    /// captioned "Sales", described "Sales by item", with rows Item|Amount, {item}|{amount} (split
    /// across two runs) and Total|0; a bar chart described "Sales chart" with two series.
    /// </summary>
    public class WordTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own directory and can
        /// never alter the fixture in the output folder.
        /// </summary>
        private readonly string m_dir = Directory.CreateTempSubdirectory("officeoper").FullName;
        private readonly string m_path;

        public WordTests()
        {
            m_path = Path.Combine(m_dir, "report.docx");
            // File.Copy throws if the fixture is missing, so that failure shows up in the
            // constructor rather than inside a test.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "data", "report.docx"), m_path);
        }

        /// <summary>
        /// The recursive delete also removes extra files a test writes, such as copy.docx.
        /// </summary>
        public void Dispose() => Directory.Delete(m_dir, true);

        /// <summary>
        /// The cast throws InvalidCastException if the factory returns any other kind of operator
        /// for DOCX.
        /// </summary>
        private static IWordOper Open(string path) => (IWordOper)OfficeFactory.Instance.OpenFile(path, OperType.DOCX);

        [Fact]
        public void J7_DocumentIsSavedOverItselfAndToANewPath()
        {
            IWordOper op = Open(m_path);
            // Index 1 is the Title bookmark, in the order asserted in J8.
            op.GetAllBookmarks()[1].SetMarkText("Saved");
            Assert.True(op.Save());
            // This edit reaches only copy.docx; the reopened original still reading "Saved" shows
            // that SaveAs leaves the original file alone.
            op.GetAllBookmarks()[1].SetMarkText("Copied");
            string copy = Path.Combine(m_dir, "copy.docx");
            Assert.True(op.SaveAs(copy));

            Assert.Equal("Saved", Open(m_path).GetAllBookmarks()[1].GetMarkText());
            Assert.Equal("Copied", Open(copy).GetAllBookmarks()[1].GetMarkText());
        }

        [Fact]
        public void J8_BookmarksAreReadRenamedFilledAndGivenAPicture()
        {
            IWordOper op = Open(m_path);
            List<IBookmark> marks = op.GetAllBookmarks();
            // Bookmarks come back in header, body, footer order, so indices 0 to 3 are fixed for
            // the rest of the test.
            Assert.Equal(new[] { "HeaderMark", "Title", "Author", "FooterMark" }, marks.Select(m => m.GetName()));
            Assert.Equal(new[] { "ACME", "Old title", "Someone", "Nobody" }, marks.Select(m => m.GetMarkText()));

            marks[0].SetMarkText("Globex");
            marks[1].SetMarkText("New title");
            // The name is changed after the text is set, and both changes must survive the save.
            marks[1].SetName("Heading");
            marks[3].SetMarkText("Jane");
            using (Bitmap image = new Bitmap(8, 8))
            {
                // One picture goes into the body (Author) and one into the header (HeaderMark), so
                // each part must get its own image.
                Assert.True(marks[2].SetImage(image, 40, 20));
                Assert.True(marks[0].SetImage(image, 30, 30));
            }
            Assert.True(op.Save());

            List<IBookmark> saved = Open(m_path).GetAllBookmarks();
            Assert.Equal(new[] { "HeaderMark", "Heading", "Author", "FooterMark" }, saved.Select(m => m.GetName()));
            Assert.Equal(new[] { "Globex", "New title", "Someone", "Jane" }, saved.Select(m => m.GetMarkText()));
            using (WordprocessingDocument doc = WordprocessingDocument.Open(m_path, false))
            {
                // The second body paragraph holds Author; its unchanged InnerText shows the
                // picture was added beside the bookmark text without replacing it.
                W.Paragraph author = doc.MainDocumentPart.Document.Body.Elements<W.Paragraph>().ElementAt(1);
                Assert.Equal("Author: Someone", author.InnerText);
                Assert.Single(author.Descendants<W.Drawing>());
                // The body image belongs to the main part and the header image to the header part,
                // one image part each.
                Assert.Single(doc.MainDocumentPart.ImageParts);
                Assert.Single(doc.MainDocumentPart.HeaderParts.Single().ImageParts);
            }
        }

        [Fact]
        public void J9_TableRowsAreAppendedRemovedAndColoured()
        {
            IWordOper op = Open(m_path);
            // Assert.Single returns the only table, so a second table would fail here.
            ITable table = Assert.Single(op.GetAllTables());
            Assert.Equal(("Sales", "Sales by item"), (table.GetCaption(), table.GetDescription()));
            table.SetCaption("Orders");
            table.SetDescription("Orders by item");
            Assert.Equal(new List<string> { "Item", "Amount" }, table.GetRowValue(0));

            // Before this call the rows are Item, {item}/{amount}, Total. The saved order shows
            // appended rows going between the format row and Total in call order. The placeholder
            // text is replaced even though {item} is split across two runs.
            Assert.True(table.AppendRow(new Dictionary<string, string> { { "{item}", "Apples" }, { "{amount}", "12" } }));
            // The third value is dropped because the table has only two columns.
            Assert.True(table.AppendRow(new List<string> { "Pears", "7", "ignored" }));
            // This removes the format row, so the saved rows are Item, Apples, Pears, Total.
            Assert.True(table.RemoveRow(1));
            Assert.True(table.SetCellFillColor(0, 1, Color.Red));
            Assert.True(op.Save());

            ITable saved = Open(m_path).GetAllTables()[0];
            Assert.Equal(("Orders", "Orders by item"), (saved.GetCaption(), saved.GetDescription()));
            Assert.Equal(new List<string> { "Apples", "12" }, saved.GetRowValue(1));
            Assert.Equal(new List<string> { "Pears", "7" }, saved.GetRowValue(2));
            Assert.Equal(new List<string> { "Total", "0" }, saved.GetRowValue(3));
            // Only cell (0,1) gets shading, written as six-digit RGB hex with no alpha.
            Assert.Equal(new[] { null, "FF0000" }, Fills(0));
        }

        [Fact]
        public void J10_ChartDataIsBoundAndSaved()
        {
            IWordOper op = Open(m_path);
            IChartData chart = Assert.Single(op.GetAllChartData());
            Assert.Equal("Sales chart", chart.GetDescription());
            Assert.Equal(2, chart.GetSeriesCount());
            chart.SetDescription("Sales 2025");
            Assert.True(chart.Bind(0, new List<double> { 1, 2 }, new List<double> { 10.5, 20 }));
            // String categories go into a string reference whose cache points, in the SDK, still
            // hold their text in c:v (NumericValue) elements, which is why the checks below read
            // NumericValue.
            Assert.True(chart.Bind(1, new List<string> { "East", "West" }, new List<string> { "30", "40" }));
            // The category axis check only reads its maximum (1.0); the value axis gets min 5 and
            // max 50.
            Assert.True(chart.SetXAxisRange(0, 1));
            Assert.True(chart.SetYAxisRange(5, 50));
            // SaveData pushes the bound values into the chart part; the next test shows op.Save
            // alone does not.
            Assert.True(chart.SaveData());
            Assert.True(op.Save());

            Assert.Equal("Sales 2025", Open(m_path).GetAllChartData()[0].GetDescription());
            using (WordprocessingDocument doc = WordprocessingDocument.Open(m_path, false))
            {
                C.ChartSpace space = doc.MainDocumentPart.ChartParts.Single().ChartSpace;
                List<C.BarChartSeries> series = space.Descendants<C.BarChartSeries>().ToList();
                Assert.Equal(new[] { "1", "2" }, series[0].GetFirstChild<C.CategoryAxisData>().Descendants<C.NumericValue>().Select(v => v.Text));
                Assert.Equal(new[] { "10.5", "20" }, series[0].GetFirstChild<C.Values>().Descendants<C.NumericValue>().Select(v => v.Text));
                Assert.NotNull(series[1].GetFirstChild<C.CategoryAxisData>().StringReference.StringCache);
                Assert.Equal(new[] { "East", "West" }, series[1].GetFirstChild<C.CategoryAxisData>().Descendants<C.NumericValue>().Select(v => v.Text));
                Assert.Equal(new[] { "30", "40" }, series[1].GetFirstChild<C.Values>().Descendants<C.NumericValue>().Select(v => v.Text));
                C.Scaling y = space.Descendants<C.ValueAxis>().Single().Scaling;
                Assert.Equal((5.0, 50.0), (y.MinAxisValue.Val.Value, y.MaxAxisValue.Val.Value));
                Assert.Equal(1.0, space.Descendants<C.CategoryAxis>().Single().Scaling.MaxAxisValue.Val.Value);
            }
        }

        [Fact]
        public void ChartChangesStayOutOfTheFileUntilSaveData()
        {
            IWordOper op = Open(m_path);
            IChartData chart = op.GetAllChartData()[0];
            // With two series, index 2 and index -1 are rejected with false rather than an
            // exception.
            Assert.False(chart.Bind(2, new List<double> { 1 }, new List<double> { 1 }));
            Assert.False(chart.Bind(-1, new List<string> { "a" }, new List<string> { "1" }));
            Assert.True(chart.Bind(0, new List<double> { 1 }, new List<double> { 99 }));
            Assert.True(op.Save());
            using (WordprocessingDocument doc = WordprocessingDocument.Open(m_path, false))
            {
                // Bind was accepted, but without SaveData the value 99 never reaches the chart
                // XML.
                Assert.DoesNotContain("99", doc.MainDocumentPart.ChartParts.Single().ChartSpace.InnerXml);
            }
        }

        [Fact]
        public void AppendRowRefusesAFormatRowOutOfRange()
        {
            ITable table = Open(m_path).GetAllTables()[0];
            // With rows 0 to 2, format row 3 and -1 are both out of range.
            Assert.False(table.AppendRow(new Dictionary<string, string>(), 3));
            Assert.False(table.AppendRow(new List<string> { "x" }, -1));
            // Reading indices 0 to 4 expects exactly three non-empty rows, so nothing was
            // appended; this also relies on GetRowValue returning an empty list for missing rows.
            Assert.Equal(3, Enumerable.Range(0, 5).Count(i => table.GetRowValue(i).Count > 0));
        }

        [Fact]
        public void FillColourWildcardsColourEveryRowOrCell()
        {
            IWordOper op = Open(m_path);
            ITable table = op.GetAllTables()[0];
            // Row 7 is past the last row and colours column 0 in every row; column -1 then colours
            // every cell of row 2.
            Assert.True(table.SetCellFillColor(7, 0, Color.Blue));
            Assert.True(table.SetCellFillColor(2, -1, Color.Lime));
            Assert.True(op.Save());
            Assert.Equal(new[] { "0000FF", null }, Fills(0));
            Assert.Equal(new[] { "0000FF", null }, Fills(1));
            // Row 2 cell 0 shows lime, not blue, because the second call overwrites the first.
            Assert.Equal(new[] { "00FF00", "00FF00" }, Fills(2));
        }

        private string[] Fills(int rowIndex)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Open(m_path, false))
            {
                // Rows are counted across the whole body, which works here only because the body
                // holds a single table.
                W.TableRow row = doc.MainDocumentPart.Document.Body.Descendants<W.TableRow>().ElementAt(rowIndex);
                // A missing Shading or Fill element gives null for that cell.
                return row.Elements<W.TableCell>().Select(c => c.TableCellProperties.Shading?.Fill?.Value).ToArray();
            }
        }
    }
}
