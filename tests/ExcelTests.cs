/*
 * xUnit tests for the Excel side of OfficeOper. Each test builds a small workbook with NPOI in its
 * own temporary directory and opens it through OfficeFactory. It then checks sheet lookup, typed
 * cell reads, writes, row insertion and deletion, and saving. Most tests run once for .xls and
 * once for .xlsx. Written files are reopened to confirm that changes persist. One test also opens
 * a Word file and checks which operator the factory returns for a given implementation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BELNEZA.OfficeOper;
using BELNEZA.OfficeOper.DataModel;
using BELNEZA.OfficeOper.DataModel.NPOI;
using BELNEZA.OfficeOper.Implement.DocXMaster;
using BELNEZA.OfficeOper.Interface;
using NPOI.SS.UserModel;
using Xunit;
using ICell = BELNEZA.OfficeOper.Interface.ICell;
using IRow = BELNEZA.OfficeOper.Interface.IRow;
using ISheet = BELNEZA.OfficeOper.Interface.ISheet;

namespace BELNEZA.OfficeOper.Tests
{
    /// <summary>
    /// xUnit makes a new instance for every test and calls Dispose after it, so each test has a
    /// fresh m_dir that is deleted with all its files.
    /// </summary>
    public class ExcelTests : IDisposable
    {
        private readonly string m_dir = Directory.CreateTempSubdirectory("officeoper").FullName;

        public void Dispose() => Directory.Delete(m_dir, true);

        /// <summary>
        /// Sheets "Data" and "Other". Data row 0: "name", 2.5, =B1*2 (height 600); row 1: true and
        /// 2024-03-15 formatted yyyy-mm-dd. Other: "merged" in A1:B1.
        /// </summary>
        private string MakeWorkbook(string extension, string name = "book")
        {
            // ".xls" gives the binary HSSF format and anything else gives XSSF. ToLower lets
            // ".XLS" pick HSSF as well.
            IWorkbook book = extension.ToLower() == ".xls" ? new NPOI.HSSF.UserModel.HSSFWorkbook() : new NPOI.XSSF.UserModel.XSSFWorkbook();
            NPOI.SS.UserModel.ISheet data = book.CreateSheet("Data");
            NPOI.SS.UserModel.IRow row0 = data.CreateRow(0);
            // J5 expects rows inserted from this row as a template to carry this height of 600.
            row0.Height = 600;
            row0.CreateCell(0).SetCellValue("name");
            row0.CreateCell(1).SetCellValue(2.5);
            // The tests read this cell back through GetString as the formula text "B1*2", not as
            // its result.
            row0.CreateCell(2).SetCellFormula("B1*2");
            NPOI.SS.UserModel.IRow row1 = data.CreateRow(1);
            row1.CreateCell(0).SetCellValue(true);
            NPOI.SS.UserModel.ICell date = row1.CreateCell(1);
            // The date is stored as a number. The yyyy-mm-dd style set next is what J4 expects
            // CreateCell to copy from this cell.
            date.SetCellValue(new DateTime(2024, 3, 15));
            date.CellStyle = book.CreateCellStyle();
            date.CellStyle.DataFormat = book.CreateDataFormat().GetFormat("yyyy-mm-dd");
            NPOI.SS.UserModel.ISheet other = book.CreateSheet("Other");
            other.CreateRow(0).CreateCell(0).SetCellValue("merged");
            // Merges A1:B1 of "Other", so A1 there reports IsMergedCell in J3.
            other.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 1));
            string path = Path.Combine(m_dir, name + extension);
            // The stream is closed before any test opens the file.
            using (FileStream stream = File.Create(path))
            {
                book.Write(stream);
            }
            return path;
        }

        /// <summary>
        /// No OperType is given; J1 shows this yields an NPOI Excel operator for .xlsx.
        /// </summary>
        private static IExcelOper Open(string path) => (IExcelOper)OfficeFactory.Instance.OpenFile(path);

        [Fact]
        public void J1_OpenFileGivesTheOperatorThatFitsTheFile()
        {
            IOfficeOper excel = OfficeFactory.Instance.OpenFile(MakeWorkbook(".xlsx"));
            Assert.IsAssignableFrom<IExcelOper>(excel);
            Assert.Equal((OfficeOperType.Excel, OperType.NPOI), (excel.GetOfficeType(), excel.GetOperType()));

            string docx = Path.Combine(m_dir, "report.docx");
            // Works on a copy of the shared sample so the test never changes it.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "data", "report.docx"), docx);
            IOfficeOper word = OfficeFactory.Instance.OpenFile(docx, OperType.DOCX);
            Assert.IsAssignableFrom<IWordOper>(word);
            Assert.Equal((OfficeOperType.Word, OperType.DOCX), (word.GetOfficeType(), word.GetOperType()));

            // With the default implementation a .docx gives null, and so does a .txt file.
            Assert.Null(OfficeFactory.Instance.OpenFile(docx));
            File.WriteAllText(Path.Combine(m_dir, "notes.txt"), "text");
            Assert.Null(OfficeFactory.Instance.OpenFile(Path.Combine(m_dir, "notes.txt")));
        }

        [Fact]
        public void FactoryChoosesByExtensionCaseAndImplementation()
        {
            Assert.NotNull(OfficeFactory.Instance.OpenFile(MakeWorkbook(".XLS")));
            // Excel with DOCX gives null. Word defaults to NPOI. Word with OperType.Unknown gives
            // a DocXWordOpr.
            Assert.Null(OfficeFactory.Instance.CreateOper(OfficeOperType.Excel, OperType.DOCX));
            Assert.Null(OfficeFactory.Instance.CreateOper(OfficeOperType.Unknown));
            Assert.Equal(OperType.NPOI, OfficeFactory.Instance.CreateOper(OfficeOperType.Word).GetOperType());
            Assert.IsType<DocXWordOpr>(OfficeFactory.Instance.CreateOper(OfficeOperType.Word, OperType.Unknown));
        }

        [Theory]
        [InlineData(".xls")]
        [InlineData(".xlsx")]
        public void J2_SheetsAreListedFoundAndActivated(string extension)
        {
            string path = MakeWorkbook(extension);
            IExcelOper op = Open(path);
            // Names come in workbook order. The first sheet, "Data", is active after opening.
            Assert.Equal(new List<string> { "Data", "Other" }, op.GetAllSheetName());
            Assert.Equal("name", op.GetActiveSheet().GetString(0, 0));
            Assert.Equal(1, op.GetSheetIndex("Other"));
            Assert.Equal(1, op.GetSheetIndex(op.GetSheet("Other")));
            Assert.Equal("merged", op.GetSheet(1).GetString(0, 0));

            Assert.True(op.SetActiveSheet(op.GetSheet(1)));
            Assert.Equal("merged", op.GetActiveSheet().GetString(0, 0));

            IExcelOper named = (IExcelOper)OfficeFactory.Instance.CreateOper(OfficeOperType.Excel);
            // Open with a sheet name makes that sheet active, here index 1.
            Assert.True(named.Open(path, "Other"));
            Assert.Equal(1, named.GetSheetIndex(named.GetActiveSheet()));
        }

        [Theory]
        [InlineData(".xls")]
        [InlineData(".xlsx")]
        public void J3_CellsAreReadBySheetRowAndCell(string extension)
        {
            ISheet sheet = Open(MakeWorkbook(extension)).GetActiveSheet();
            Assert.Equal(2.5, sheet.GetNumeric(0, 1));
            Assert.Equal("B1*2", sheet.GetString(0, 2));
            Assert.True(sheet.GetBoolean(1, 0));
            // The last row index is inclusive (1 for rows 0 and 1). The last column index is one
            // past (3 for columns 0 to 2). GetAllCells counts 3 + 2 = 5 cells.
            Assert.Equal(1, sheet.GetLastRowIndex());
            Assert.Equal(3, sheet.GetLastColumnIndex());
            Assert.Equal(5, sheet.GetAllCells().Count);

            IRow row = sheet.GetRow(0);
            Assert.Equal((0, 3), (row.GetFstCellIndex(), row.GetLastCellIndex()));
            Assert.Equal("name", row.GetString(0));
            Assert.Equal(new DateTime(2024, 3, 15), sheet.GetRow(1).GetDateTime(1));

            NPOICell cell = (NPOICell)row.GetCell(2);
            Assert.Equal(ExcelCellType.Formula, cell.ValueType);
            Assert.Equal((0, 2), (cell.GetRowIndex(), cell.GetColumnIndex()));
            // Assert.Same requires the cell to hold the very row and sheet wrappers it came from,
            // not new ones.
            Assert.Same(row, cell.GetAttachRow());
            Assert.Same(sheet, cell.GetAttachSheet());
            Assert.False(cell.IsMergedCell);
            // The name "other" gives a second file so it does not clash with "book".
            Assert.True(((NPOICell)Open(MakeWorkbook(extension, "other")).GetSheet("Other").GetCell(0, 0)).IsMergedCell);
        }

        [Theory]
        [InlineData(".xls")]
        [InlineData(".xlsx")]
        public void J4_ValuesAreWrittenAndCellsCreated(string extension)
        {
            string path = MakeWorkbook(extension);
            IExcelOper op = Open(path);
            ISheet sheet = op.GetActiveSheet();
            IRow row = sheet.GetRow(1);
            // Setting a value on a missing column creates the cell. Its type follows the value:
            // int to Numeric, string to String, bool to Boolean.
            row.SetValue(2, 7);
            row.SetValue(3, "text");
            row.SetValue(4, false);
            Assert.Equal(ExcelCellType.Numeric, ((NPOICell)row.GetCell(2)).ValueType);
            Assert.Equal(ExcelCellType.String, ((NPOICell)row.GetCell(3)).ValueType);
            Assert.Equal(ExcelCellType.Boolean, ((NPOICell)row.GetCell(4)).ValueType);

            sheet.SetValue(0, 1, 4.5);
            // Cell (0, 2) is a formula cell, so the string becomes its new formula, read back as
            // "B1*3" after saving.
            sheet.SetValue(0, 2, "B1*3");
            sheet.SetValue(0, 5, "skipped");
            // Unlike IRow.SetValue, ISheet.SetValue on a missing cell creates nothing.
            Assert.Null(sheet.GetCell(0, 5));

            IRow newRow = sheet.CreateRow(3);
            newRow.CreateCell(0).SetValue("plain");
            newRow.CreateCell(1, ExcelCellType.Formula).SetValue("B1+1");
            ICell styled = newRow.CreateCell(2, sheet.GetCell(1, 1));
            styled.SetValue(new DateTime(2025, 1, 2));
            // Save writes back to the path the workbook came from; the file is then reopened.
            Assert.True(op.Save());

            ISheet saved = Open(path).GetActiveSheet();
            Assert.Equal(4.5, saved.GetNumeric(0, 1));
            Assert.Equal("B1*3", saved.GetString(0, 2));
            Assert.Equal(7, saved.GetNumeric(1, 2));
            Assert.Equal("text", saved.GetString(1, 3));
            Assert.Equal("plain", saved.GetString(3, 0));
            Assert.Equal("B1+1", saved.GetString(3, 1));
            Assert.Equal(new DateTime(2025, 1, 2), saved.GetDateTime(3, 2));
            Assert.Equal("yyyy-mm-dd", ((NPOICell)saved.GetCell(3, 2)).AttachNPOICell.CellStyle.GetDataFormatString());
        }

        [Theory]
        [InlineData(".xls")]
        [InlineData(".xlsx")]
        public void J5_RowsAreInsertedCopiedAndDeleted(string extension)
        {
            string path = MakeWorkbook(extension);
            IExcelOper op = Open(path);
            ISheet sheet = op.GetActiveSheet();
            // Inserts two rows at index 1 from template row 0. Rows 0 and 1 become 0, new, new,
            // old 1, so the boolean moves to row 3. New row 2 has height 600 and the formula text
            // "B1*2" unchanged.
            sheet.InsertRow(1, 2, sheet.GetRow(0));
            Assert.True(sheet.GetBoolean(3, 0));
            Assert.Equal(600, sheet.GetRow(2).GetHeight());
            Assert.Equal("B1*2", sheet.GetString(2, 2));

            Assert.Equal("name", sheet.CopyRow(0, 6).GetString(0));
            // A second DelRow on the same index returns false because the row is gone.
            Assert.True(sheet.DelRow(6));
            Assert.False(sheet.DelRow(6));
            Assert.True(sheet.DelRow(sheet.GetRow(2)));

            IRow row = sheet.GetRow(0);
            row.SetHeight(450);
            // DelCell works by index or by cell, and returns false once the cell is gone.
            Assert.True(row.DelCell(0));
            Assert.True(row.DelCell(row.GetCell(1)));
            Assert.False(row.DelCell(0));
            Assert.True(op.SaveAs(path));

            ISheet saved = Open(path).GetActiveSheet();
            Assert.Equal(450, saved.GetRow(0).GetHeight());
            Assert.Null(saved.GetCell(0, 0));
            Assert.Null(saved.GetRow(2));
            Assert.Null(saved.GetRow(6));
            // DelRow leaves a gap rather than moving rows up, so row 2 stays null and the date
            // stays at row 3.
            Assert.Equal(new DateTime(2024, 3, 15), saved.GetDateTime(3, 1));
        }

        [Theory]
        [InlineData(".xls")]
        [InlineData(".xlsx")]
        public void InsertRowThrowsOnlyWhereRowsMustShift(string extension)
        {
            ISheet sheet = Open(MakeWorkbook(extension)).GetActiveSheet();
            ((NPOISheet)sheet).m_attachSheet.SetArrayFormula("B1*2", NPOI.SS.Util.CellRangeAddress.ValueOf("D1:D2"));
            Assert.ThrowsAny<Exception>(() => sheet.InsertRow(1, 1, sheet.GetRow(0)));
            Assert.True(sheet.GetBoolean(1, 0));
            Assert.Equal(new DateTime(2024, 3, 15), sheet.GetDateTime(1, 1));

            sheet.InsertRow(3, 1, sheet.GetRow(0));
            Assert.Equal(600, sheet.GetRow(3).GetHeight());
        }

        [Theory]
        [InlineData(".xls")]
        [InlineData(".xlsx")]
        public void J6_WorkbookIsSavedAsNewFileWithFormulasMarked(string extension)
        {
            IExcelOper op = Open(MakeWorkbook(extension));
            op.GetActiveSheet().SetValue(0, 0, "renamed");
            Assert.True(op.RefreshFormula());
            ISheet other = op.GetSheet(1);
            other.RefreshFormula();
            Assert.True(((NPOISheet)other).m_attachSheet.ForceFormulaRecalculation);
            string copy = Path.Combine(m_dir, "copy" + extension);
            Assert.True(op.SaveAs(copy));

            IExcelOper saved = Open(copy);
            Assert.Equal("renamed", saved.GetActiveSheet().GetString(0, 0));
            Assert.True(((NPOISheet)saved.GetActiveSheet()).m_attachSheet.ForceFormulaRecalculation);
        }

        [Fact]
        public void J11_InMemoryCellReadsItsValueBackTyped()
        {
            // BasCell holds a value in memory with no workbook behind it. int 7 and float 1.5f
            // both read back through GetNumeric.
            BasCell cell = new BasCell(2, 3, 2.5);
            Assert.Equal((2, 3), (cell.GetRowIndex(), cell.GetColumnIndex()));
            Assert.Equal(2.5, cell.NumericValue);
            Assert.Equal(7, new BasCell(0, 0, 7).GetNumeric());
            Assert.Equal(1.5, new BasCell(0, 0, 1.5f).GetNumeric());

            BasCell text = new BasCell(0, 0, "true");
            Assert.Equal("true", text.StringValue);
            // A string cell gives defaults to the other readers: 0, false and DateTime.MinValue.
            // The text "true" is not parsed.
            Assert.Equal(0, text.GetNumeric());
            Assert.False(text.GetBoolean());
            Assert.Equal(DateTime.MinValue, text.GetDateTime());

            // Setting BooleanValue on the same cell makes GetBoolean return true.
            text.BooleanValue = true;
            Assert.True(text.GetBoolean());
            text.DateTimeValue = new DateTime(2020, 5, 6);
            Assert.Equal(new DateTime(2020, 5, 6), text.DateTimeValue);
        }

        [Theory]
        [InlineData(".xls")]
        [InlineData(".xlsx")]
        public void ReportedFaultsAreMended(string extension)
        {
            IExcelOper op = Open(MakeWorkbook(extension));
            ISheet sheet = op.GetActiveSheet();
            DateTime date = new DateTime(2024, 3, 15);
            // The date reads the same through ISheet.GetDateTime and ICell.GetDateTime.
            Assert.Equal(date, sheet.GetDateTime(1, 1));
            Assert.Equal(date, sheet.GetCell(1, 1).GetDateTime());

            // A row past the last one is null, and reading a string from it gives "".
            Assert.Null(sheet.GetRow(50));
            Assert.Equal("", sheet.GetString(50, 0));

            // Writing column 4 raises GetLastColumnIndex to 5, one past the highest column.
            sheet.GetRow(1).SetValue(4, 1);
            Assert.Equal(5, sheet.GetLastColumnIndex());

            // SetActiveSheet also accepts a sheet index.
            Assert.True(op.SetActiveSheet(1));
            Assert.Equal("merged", op.GetActiveSheet().GetString(0, 0));

            // NPOICell.Sheet is the same ISheet wrapper that returned the cell.
            Assert.Same(sheet, ((NPOICell)sheet.GetCell(0, 0)).Sheet);
        }

        [Fact]
        public void MissingCellsReadAsDefaults()
        {
            ISheet sheet = Open(MakeWorkbook(".xlsx")).GetActiveSheet();
            // Missing cells read as NaN, "", false and DateTime.MinValue. Assert.Equal with NaN
            // passes because double.Equals treats NaN as equal to itself.
            Assert.Equal(double.NaN, sheet.GetNumeric(0, 9));
            Assert.Equal("", sheet.GetString(9, 0));
            Assert.False(sheet.GetBoolean(0, 9));
            Assert.Equal(DateTime.MinValue, sheet.GetDateTime(0, 9));
            IRow row = sheet.GetRow(1);
            Assert.Equal(double.NaN, row.GetNumeric(9));
            Assert.Equal("", row.GetString(9));
            Assert.False(row.GetBoolean(9));
            Assert.Equal(DateTime.MinValue, row.GetDateTime(9));
        }

        [Fact]
        public void OpenWithUnknownSheetNameThrows()
        {
            IExcelOper op = (IExcelOper)OfficeFactory.Instance.CreateOper(OfficeOperType.Excel);
            // An unknown sheet name throws rather than returning false.
            Assert.ThrowsAny<Exception>(() => op.Open(MakeWorkbook(".xlsx"), "Missing"));
        }

        [Fact]
        public void CreateCellRefusesAFormatCellOfAnotherImplementation()
        {
            IRow row = Open(MakeWorkbook(".xlsx")).GetActiveSheet().GetRow(0);
            // A BasCell is not an NPOI cell, so CreateCell returns null and adds no cell at column
            // 5.
            Assert.Null(row.CreateCell(5, new BasCell(0, 0, 1.0)));
            Assert.Null(row.GetCell(5));
        }
    }
}
