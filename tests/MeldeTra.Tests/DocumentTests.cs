/*
 * Tests two layers below the web viewer. The publisher reads a workbook through Excel interop into
 * settings and keeps them as XML beside the workbook's path; the SpreadsheetGear sheet wrapper
 * provides undo, DataTable export and CellCoordinate keys. The first test captures settings from a
 * live Excel application, then reads the same settings back through a Publisher built without one.
 * The other tests build their objects in memory and need no files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MeldeTra.Documents.Publisher;
using MeldeTra.Documents.Spreadsheet;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

/// <summary>
/// 002: publish settings captured from a workbook in the Excel host stand-in, and the sheet
/// wrapper's edit/undo and cell ordering that the web viewer rests on.
/// </summary>
public class DocumentTests
{
    [Fact]
    public void PublisherCapturesConnectionsAndFormControlsAndKeepsThemAsXml()
    {
        var app = new Excel.ApplicationClass();
        Excel.Workbook wb = app.Workbooks.Add();
        wb.Connections.Add("Sales", "", "OLEDB;Provider=MSOLAP;Data Source=/tmp/sales.cub", "Sales", 1);
        // Interop cells are 1-based, so Cells[3, 2] is B3, the sheet's only value; the two column
        // widths asserted below line up with columns A to B.
        var sheet = (Excel.Worksheet)wb.Worksheets[1];
        ((Excel.Range)sheet.Cells[3, 2]).Value2 = "x";
        Excel.Shape dd = sheet.Shapes.AddFormControl(Excel.XlFormControl.xlDropDown, 10, 10, 80, 18);
        dd.ControlFormat.ListFillRange = "A1:A3";
        dd.ControlFormat.LinkedCell = "C1";
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
        // The publisher keeps the settings at the workbook path with an .xml extension, and that
        // file is deleted afterwards.
        string xml = Path.ChangeExtension(path, "xml");
        try
        {
            WorkbookSettings ws = new Publisher(app, wb).GetExcelSettings(path, false, true);

            Assert.Equal("Sales", ws.Connections.Single().Name);
            WorksheetSettings s = ws.SheetSettings[0];
            Assert.Equal(2, s.ColumnWidths.Count);
            FormControl fc = s.FormControlSettings.Single();
            Assert.Equal("A1:A3", fc.Range);
            Assert.Equal("C1", fc.LinkedCell);
            Assert.StartsWith(Publisher.PlaceboControlNamePrefix, fc.PlaceboName);

            // A Publisher with no application, and with the two flags swapped, gets the same
            // connection and linked cell back from the kept file.
            WorkbookSettings again = new Publisher().GetExcelSettings(path, true, false);
            Assert.Equal("Sales", again.Connections.Single().Name);
            Assert.Equal("C1", again.SheetSettings[0].FormControlSettings[0].LinkedCell);
        }
        finally { File.Delete(xml); }
    }

    [Fact]
    public void ClonedCubeFieldKeepsItsOwnVisibleItems()
    {
        var field = new CubeFieldSettings();
        field.VisibleItemsList.Add("2024");
        // Clone gives the copy a list of its own: adding 2025 to the copy leaves the original at
        // just 2024.
        CubeFieldSettings copy = field.Clone();
        copy.VisibleItemsList.Add("2025");
        Assert.Equal(new[] { "2024" }, field.VisibleItemsList);
        Assert.Equal(new[] { "2024", "2025" }, copy.VisibleItemsList);
    }

    [Fact]
    public void UndoRestoresEmptyCellsAndFormulas()
    {
        var book = SpreadsheetGear.Factory.GetWorkbook(System.Globalization.CultureInfo.InvariantCulture);
        var sheet = new Sheet(book.Worksheets[0]);
        // Cells are zero-based here, so this is A1; the undo steps must bring back the formula,
        // not its value 2.
        sheet.Worksheet.Cells[0, 0].Formula = "=1+1";

        sheet.SetValueAndCalculate(0, 0, "5");
        sheet.SetValueAndCalculate(1, 0, "7");
        // Undo runs last in, first out: the first call empties A2 again, and the second puts A1's
        // formula back.
        sheet.RecallUndoValueAndCalculate();
        sheet.RecallUndoValueAndCalculate();

        Assert.Null(sheet.Worksheet.Cells[1, 0].Value);
        Assert.Equal("=1+1", sheet.Worksheet.Cells[0, 0].Formula);
    }

    [Fact]
    public void DataTableOfColumnsFromTheSecondOnKeepsTextInFormattedCells()
    {
        var book = SpreadsheetGear.Factory.GetWorkbook(System.Globalization.CultureInfo.InvariantCulture);
        var sheet = new Sheet(book.Worksheets[0]);
        sheet.Worksheet.Cells[0, 0].Value = "skip";
        sheet.Worksheet.Cells[0, 1].NumberFormat = "@";
        sheet.Worksheet.Cells[0, 1].Value = "North";
        sheet.Worksheet.Cells[0, 2].NumberFormat = "0.00";
        sheet.Worksheet.Cells[0, 2].Value = 1.5;

        // Export starts at column B, so A1's "skip" is left out. B1 keeps its text as typed, and
        // C1's 1.5 comes out through its 0.00 format as "1.50".
        System.Data.DataTable dt = sheet.GetDataTable(false, 0, 1, 0, 2);

        Assert.Equal(new object[] { "North", "1.50", "0" }, dt.Rows[0].ItemArray);
    }

    [Fact]
    public void CellCoordinatesFarDownStayDistinctAndRoundTrip()
    {
        var list = new SortedList<CellCoordinate, string>();
        list.Add(new CellCoordinate(100, 0), "a");
        // Row 16484 is 16384 rows below row 100 in the same column; a count of three shows that
        // their keys stay apart.
        list.Add(new CellCoordinate(16484, 0), "b");
        list.Add(new CellCoordinate(100, 1), "c");
        Assert.Equal(3, list.Count);
        // Row 70000 and column 12 survive packing into one int and unpacking again.
        Assert.Equal(new CellCoordinate(70000, 12), CellCoordinate.FromInt32(new CellCoordinate(70000, 12).ToInt32()));
    }

    [Fact]
    public void CellCoordinatesSortByRowThenColumn()
    {
        var list = new SortedList<CellCoordinate, string>();
        list.Add(new CellCoordinate(2, 0), "c");
        // Row comes first: (1,5) sorts before (2,0) despite its larger column, giving a, b, c.
        list.Add(new CellCoordinate(1, 5), "b");
        list.Add(new CellCoordinate(1, 0), "a");
        Assert.Equal("abc", string.Concat(list.Values));
    }
}
