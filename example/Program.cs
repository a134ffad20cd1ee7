/*
 * Opens the file named by the first argument and prints what it holds: the sheet names and the
 * non-empty rows of the active sheet for a workbook, or the bookmarks, tables and charts for a
 * Word document. The DOCX implementation is chosen for .doc and .docx, the NPOI one otherwise. If
 * opening throws or gives neither operator, one "Cannot open" line is printed, with the exception
 * message when there was one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BELNEZA.OfficeOper;
using BELNEZA.OfficeOper.Interface;

// Prints what a workbook or a Word document holds: dotnet run --project example -- FILE
string path = args[0];
string extension = Path.GetExtension(path).ToLowerInvariant();
// The extension is lower-cased first, so ".DOCX" also selects DOCX.
OperType implementType = extension == ".doc" || extension == ".docx" ? OperType.DOCX : OperType.NPOI;
IOfficeOper oper;
string failure = "";
try
{
    oper = OfficeFactory.Instance.OpenFile(path, implementType);
}
catch (Exception ex)
{
    oper = null;
    failure = ": " + ex.Message;
}

// A null oper matches neither pattern and falls through to the final else.
if (oper is IExcelOper excel)
{
    Console.WriteLine("Sheets: " + string.Join(", ", excel.GetAllSheetName()));
    ISheet sheet = excel.GetActiveSheet();
    // The bound is inclusive: the tests show GetLastRowIndex is 1 for a sheet with rows 0 and 1.
    for (int rowIndex = 0; rowIndex <= sheet.GetLastRowIndex(); rowIndex++)
    {
        IRow row = sheet.GetRow(rowIndex);
        // Rows that were never created come back as null and are skipped.
        if (row == null)
        {
            continue;
        }
        List<string> values = new List<string>();
        // GetLastCellIndex is one past the last cell, so cells 0 to 2 give 3, hence "<". A
        // negative first index is raised to 0.
        for (int columnIndex = Math.Max(row.GetFstCellIndex(), 0); columnIndex < row.GetLastCellIndex(); columnIndex++)
        {
            values.Add(row.GetString(columnIndex));
        }
        Console.WriteLine($"Row {rowIndex}: " + string.Join(" | ", values));
    }
}
else if (oper is IWordOper word)
{
    foreach (IBookmark bookmark in word.GetAllBookmarks())
    {
        Console.WriteLine($"Bookmark {bookmark.GetName()}: {bookmark.GetMarkText()}");
    }
    foreach (ITable table in word.GetAllTables())
    {
        Console.WriteLine($"Table {table.GetCaption()}");
        // Reads rows until GetRowValue returns an empty list, calling it twice for each printed
        // row.
        for (int rowIndex = 0; table.GetRowValue(rowIndex).Count > 0; rowIndex++)
        {
            Console.WriteLine("  " + string.Join(" | ", table.GetRowValue(rowIndex)));
        }
    }
    foreach (IChartData chart in word.GetAllChartData())
    {
        Console.WriteLine($"Chart {chart.GetDescription()}: {chart.GetSeriesCount()} series");
    }
}
else
{
    Console.WriteLine($"Cannot open {path}{failure}");
}
