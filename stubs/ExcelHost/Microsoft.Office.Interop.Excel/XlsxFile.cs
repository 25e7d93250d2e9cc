// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel): opening and saving .xlsx files, handed
// on to EPPlus: cells, formulas, number formats, fonts, fills, borders, alignment, merges, row heights, column
// widths, sheet visibility and defined names (hidden ones too). Drawings, charts and PivotTables are not written.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace Microsoft.Office.Interop.Excel
{
    internal static class XlsxFile
    {
        static Color FromOle(int ole) { return Color.FromArgb(255, ole & 0xFF, (ole >> 8) & 0xFF, (ole >> 16) & 0xFF); }
        static int ToOle(string argb)
        {
            if (string.IsNullOrEmpty(argb) || argb.Length < 6) return 0;
            int v = int.Parse(argb.Substring(argb.Length - 6), NumberStyles.HexNumber);
            return ((v & 0xFF) << 16) | (v & 0xFF00) | ((v >> 16) & 0xFF);
        }

        static readonly Tuple<int, ExcelBorderStyle>[] LineStyles =
        {
            Tuple.Create((int)XlLineStyle.xlContinuous, ExcelBorderStyle.Thin), Tuple.Create((int)XlLineStyle.xlDash, ExcelBorderStyle.Dashed),
            Tuple.Create((int)XlLineStyle.xlDot, ExcelBorderStyle.Dotted), Tuple.Create((int)XlLineStyle.xlDouble, ExcelBorderStyle.Double),
            Tuple.Create((int)XlLineStyle.xlDashDot, ExcelBorderStyle.DashDot), Tuple.Create((int)XlLineStyle.xlDashDotDot, ExcelBorderStyle.DashDotDot),
        };

        static void WriteBorder(ExcelBorderItem b, BorderData d)
        {
            if (d == null || d.LineStyle == (int)XlLineStyle.xlLineStyleNone) return;
            ExcelBorderStyle st = LineStyles.FirstOrDefault(t => t.Item1 == d.LineStyle)?.Item2 ?? ExcelBorderStyle.Thin;
            if (st == ExcelBorderStyle.Thin && d.Weight == (int)XlBorderWeight.xlMedium) st = ExcelBorderStyle.Medium;
            if (st == ExcelBorderStyle.Thin && d.Weight == (int)XlBorderWeight.xlThick) st = ExcelBorderStyle.Thick;
            if (st == ExcelBorderStyle.Thin && d.Weight == (int)XlBorderWeight.xlHairline) st = ExcelBorderStyle.Hair;
            b.Style = st;
            b.Color.SetColor(FromOle(d.Color));
        }

        static BorderData ReadBorder(ExcelBorderItem b)
        {
            if (b.Style == ExcelBorderStyle.None) return null;
            BorderData d = new BorderData { LineStyle = (int)XlLineStyle.xlContinuous, Color = ToOle(b.Color.Rgb) };
            Tuple<int, ExcelBorderStyle> t = LineStyles.FirstOrDefault(x => x.Item2 == b.Style);
            if (t != null) d.LineStyle = t.Item1;
            if (b.Style == ExcelBorderStyle.Medium) d.Weight = (int)XlBorderWeight.xlMedium;
            if (b.Style == ExcelBorderStyle.Thick) d.Weight = (int)XlBorderWeight.xlThick;
            if (b.Style == ExcelBorderStyle.Hair) d.Weight = (int)XlBorderWeight.xlHairline;
            return d;
        }

        static ExcelHorizontalAlignment HAlign(int h)
        {
            switch ((XlHAlign)h)
            {
                case XlHAlign.xlHAlignLeft: return ExcelHorizontalAlignment.Left;
                case XlHAlign.xlHAlignCenter: return ExcelHorizontalAlignment.Center;
                case XlHAlign.xlHAlignRight: return ExcelHorizontalAlignment.Right;
                case XlHAlign.xlHAlignJustify: return ExcelHorizontalAlignment.Justify;
                case XlHAlign.xlHAlignFill: return ExcelHorizontalAlignment.Fill;
            }
            return ExcelHorizontalAlignment.General;
        }

        static ExcelVerticalAlignment VAlign(int v)
        {
            switch ((XlVAlign)v)
            {
                case XlVAlign.xlVAlignTop: return ExcelVerticalAlignment.Top;
                case XlVAlign.xlVAlignCenter: return ExcelVerticalAlignment.Center;
                case XlVAlign.xlVAlignJustify: return ExcelVerticalAlignment.Justify;
                case XlVAlign.xlVAlignDistributed: return ExcelVerticalAlignment.Distributed;
            }
            return ExcelVerticalAlignment.Bottom;
        }

        /// <summary>
        /// Conditional formats and a changed colour palette are not written either, so they are
        /// gone after a save and reopen, while Excel keeps both in the file.
        /// </summary>
        public static void Save(Workbook wb, string path)
        {
            using (ExcelPackage pkg = new ExcelPackage())
            {
                foreach (Worksheet ws in wb.SheetList)
                {
                    ExcelWorksheet xs = pkg.Workbook.Worksheets.Add(ws.Name);
                    xs.Hidden = ws.Visible == XlSheetVisibility.xlSheetVisible ? eWorkSheetHidden.Visible
                        : ws.Visible == XlSheetVisibility.xlSheetHidden ? eWorkSheetHidden.Hidden : eWorkSheetHidden.VeryHidden;
                    foreach (var p in ws.UsedPositions().ToList())
                    {
                        CellData d = ws.GetCell(p.Key, p.Value, false);
                        ExcelRange c = xs.Cells[p.Key, p.Value];
                        if (d.Formula != null) c.Formula = d.Formula.Substring(1);
                        else if (d.Value is int && (int)d.Value < -2146820000) c.Value = null; // Excel error values
                        else c.Value = d.Value;
                        ExcelStyle s = c.Style;
                        if (d.NumberFormat != "General") s.Numberformat.Format = d.NumberFormat;
                        s.Font.Name = d.FontName; s.Font.Size = (float)d.FontSize; s.Font.Bold = d.Bold; s.Font.Italic = d.Italic;
                        // Every underline style is written as a plain underline, and reading it
                        // back gives xlUnderlineStyleSingle. A double underline is therefore not
                        // kept, as Excel would keep it.
                        s.Font.UnderLine = d.Underline != (int)XlUnderlineStyle.xlUnderlineStyleNone;
                        if (d.FontColor != 0) s.Font.Color.SetColor(FromOle(d.FontColor));
                        if (d.FillColor.HasValue) { s.Fill.PatternType = ExcelFillStyle.Solid; s.Fill.BackgroundColor.SetColor(FromOle(d.FillColor.Value)); }
                        s.HorizontalAlignment = HAlign(d.HAlign); s.VerticalAlignment = VAlign(d.VAlign);
                        s.WrapText = d.Wrap;
                        if (d.Orientation != 0) s.TextRotation = d.Orientation > 0 ? d.Orientation : 90 - d.Orientation;
                        WriteBorder(s.Border.Top, d.Top); WriteBorder(s.Border.Bottom, d.Bottom);
                        WriteBorder(s.Border.Left, d.Left); WriteBorder(s.Border.Right, d.Right);
                    }
                    foreach (var kv in ws.RowHeights) xs.Row(kv.Key).Height = kv.Value;
                    foreach (var kv in ws.ColumnWidths) xs.Column(kv.Key).Width = kv.Value;
                    foreach (CellRect m in ws.Merges) xs.Cells[m.Row1, m.Col1, m.Row2, m.Col2].Merge = true;
                }
                foreach (Name n in wb.NameList)
                {
                    string formula = n.RefersToText == null ? "\"\"" : n.RefersToText.TrimStart('=');
                    ExcelNamedRange nr = pkg.Workbook.Names.AddFormula(n.NameText, formula);
                    nr.IsNameHidden = !n.Visible;
                }
                if (wb.ActiveSheetObj != null) pkg.Workbook.View.ActiveTab = wb.SheetList.IndexOf(wb.ActiveSheetObj);
                pkg.SaveAs(new FileInfo(path));
            }
        }

        static object Internal(object o, string property)
        {
            System.Reflection.PropertyInfo p = o.GetType().GetProperty(property, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
            return p == null ? null : p.GetValue(o, null);
        }

        public static void Load(Workbook wb, string path)
        {
            using (ExcelPackage pkg = new ExcelPackage(new FileInfo(path)))
            {
                foreach (ExcelWorksheet xs in pkg.Workbook.Worksheets)
                {
                    Worksheet ws = wb.AddSheet(xs.Name, -1);
                    ws.Visible = xs.Hidden == eWorkSheetHidden.Visible ? XlSheetVisibility.xlSheetVisible
                        : xs.Hidden == eWorkSheetHidden.Hidden ? XlSheetVisibility.xlSheetHidden : XlSheetVisibility.xlSheetVeryHidden;
                    if (xs.Dimension != null)
                    {
                        foreach (ExcelRangeBase c in xs.Cells[xs.Dimension.Address])
                        {
                            CellData d = ws.GetCell(c.Start.Row, c.Start.Column, true);
                            if (!string.IsNullOrEmpty(c.Formula)) d.Formula = "=" + c.Formula;
                            object v = c.Value;
                            if (v is int || v is long || v is decimal || v is float) v = Convert.ToDouble(v, CultureInfo.InvariantCulture);
                            if (v is DateTime) v = ((DateTime)v).ToOADate();
                            d.Value = v;
                            ExcelStyle s = c.Style;
                            d.NumberFormat = string.IsNullOrEmpty(s.Numberformat.Format) ? "General" : s.Numberformat.Format;
                            d.FontName = s.Font.Name; d.FontSize = s.Font.Size; d.Bold = s.Font.Bold; d.Italic = s.Font.Italic;
                            d.Underline = s.Font.UnderLine ? (int)XlUnderlineStyle.xlUnderlineStyleSingle : (int)XlUnderlineStyle.xlUnderlineStyleNone;
                            d.FontColor = ToOle(s.Font.Color.Rgb);
                            if (s.Fill.PatternType == ExcelFillStyle.Solid && !string.IsNullOrEmpty(s.Fill.BackgroundColor.Rgb)) d.FillColor = ToOle(s.Fill.BackgroundColor.Rgb);
                            d.HAlign = (int)(new[] { XlHAlign.xlHAlignGeneral, XlHAlign.xlHAlignLeft, XlHAlign.xlHAlignCenter, XlHAlign.xlHAlignCenter, XlHAlign.xlHAlignRight, XlHAlign.xlHAlignFill, XlHAlign.xlHAlignGeneral, XlHAlign.xlHAlignJustify }[Math.Min(7, (int)s.HorizontalAlignment)]);
                            // Only top and center are read back as themselves. Justify and
                            // distributed, which Save does write, load as bottom here, unlike
                            // Excel.
                            d.VAlign = s.VerticalAlignment == ExcelVerticalAlignment.Top ? (int)XlVAlign.xlVAlignTop : s.VerticalAlignment == ExcelVerticalAlignment.Center ? (int)XlVAlign.xlVAlignCenter : (int)XlVAlign.xlVAlignBottom;
                            d.Wrap = s.WrapText;
                            d.Top = ReadBorder(s.Border.Top); d.Bottom = ReadBorder(s.Border.Bottom);
                            d.Left = ReadBorder(s.Border.Left); d.Right = ReadBorder(s.Border.Right);
                        }
                        // Row heights and column widths are read only inside the used area, so
                        // custom sizes of empty rows or columns beyond it are dropped on load,
                        // while Excel keeps them.
                        for (int r = xs.Dimension.Start.Row; r <= xs.Dimension.End.Row; r++)
                            if (xs.Row(r).CustomHeight) ws.RowHeights[r] = xs.Row(r).Height;
                        for (int c = xs.Dimension.Start.Column; c <= xs.Dimension.End.Column; c++)
                            if (Math.Abs(xs.Column(c).Width - xs.DefaultColWidth) > 0.01) ws.ColumnWidths[c] = xs.Column(c).Width;
                    }
                    foreach (string m in xs.MergedCells)
                    {
                        CellRect rect;
                        if (m != null && CellRef.TryParseCells(m, out rect)) ws.Merges.Add(rect);
                    }
                }
                foreach (ExcelNamedRange nr in pkg.Workbook.Names)
                {
                    // EPPlus keeps a formula name's text and a value name's value in internal members
                    string formula = Internal(nr, "NameFormula") as string;
                    object value = Internal(nr, "NameValue");
                    string refersTo = "=" + (!string.IsNullOrEmpty(formula) ? formula
                        : value is string ? "\"" + value + "\""
                        : value != null ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : nr.FullAddressAbsolute);
                    wb.NameList.Add(new Name(wb, nr.Name, refersTo, !nr.IsNameHidden));
                }
                int tab = pkg.Workbook.View.ActiveTab;
                if (tab >= 0 && tab < wb.SheetList.Count && wb.SheetList[tab].Visible == XlSheetVisibility.xlSheetVisible) wb.ActiveSheetObj = wb.SheetList[tab];
            }
        }
    }
}
