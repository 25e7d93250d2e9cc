/*
 * Event data naming a sheet, column and row plus the microchart's function info. MeasureMicroChart
 * computes a size from the font size, DPI and chart type using the BraneTia.Functions.Info
 * helpers. It then replaces FunctionInfo with a copy that carries that size. FunctionInfo is a
 * struct, so only the replacement copy holds the result.
 */
using System;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    class MicroChartAddedEventArgs : System.EventArgs
    {
        private string m_SheetName;
        private int m_Column;
        private int m_Row;
        private MicroChartsFunctionInfo m_FunctionInfo;

        internal MicroChartAddedEventArgs(string sheetname, int Column, int Row, MicroChartsFunctionInfo functionInfo)
        {
            m_SheetName = sheetname;
            m_Column = Column;
            m_Row = Row;
            m_FunctionInfo = functionInfo;
        }

        internal string SheetName
        {
            get { return m_SheetName; }
        }

        internal int Column
        {
            get { return m_Column; }
        }

        internal int Row
        {
            get { return m_Row; }
        }

        internal MicroChartsFunctionInfo FunctionInfo
        {
            get { return m_FunctionInfo; }
            set { m_FunctionInfo = value; }
        }

        internal void MeasureMicroChart(float fontSize, int Dpi, System.Drawing.SizeF size)
        {
            // At 96 DPI this factor is 0.75, so a 40 by 16 helper size becomes 30 by 12. A Dpi of
            // 0 gives float infinity rather than an exception.
            float PointToPixel = 72f / Dpi;

            System.Drawing.SizeF pixelSize;

            // Axis and Bulletgraph widths are floored, and Pie truncates both sides to whole
            // numbers. Bar uses a non-empty supplied size in place of the helper, and None or any
            // unlisted type yields an empty size.
            switch (m_FunctionInfo.FunctionType)
            {
                case MicroChartsFunctionType.Axis:
                    pixelSize = BraneTia.Functions.Info.BarChartSize(fontSize, m_FunctionInfo.Length);
                    pixelSize.Width = (float)Math.Floor(pixelSize.Width);
                    break;
                case MicroChartsFunctionType.Bar:
                    if (size != System.Drawing.SizeF.Empty)
                        pixelSize = size;
                    else
                        pixelSize = BraneTia.Functions.Info.BarChartSize(fontSize, m_FunctionInfo.Length);
                    break;
                case MicroChartsFunctionType.Bulletgraph:
                    pixelSize = BraneTia.Functions.Info.BullatGraphSize(fontSize, m_FunctionInfo.Length);
                    pixelSize.Width = (float)Math.Floor(pixelSize.Width);
                    break;
                case MicroChartsFunctionType.Columns:
                    pixelSize = BraneTia.Functions.Info.ColumnsChartSize(fontSize, m_FunctionInfo.ValueCount);
                    break;
                case MicroChartsFunctionType.Icon:
                    pixelSize = BraneTia.Functions.Info.IconChartSize(fontSize);
                    break;
                case MicroChartsFunctionType.Line:
                    pixelSize = BraneTia.Functions.Info.LineChartSize(fontSize, m_FunctionInfo.ValueCount, m_FunctionInfo.ScaleFactor);
                    break;
                case MicroChartsFunctionType.None:
                    pixelSize = System.Drawing.SizeF.Empty;
                    break;
                case MicroChartsFunctionType.Pie:
                    pixelSize = BraneTia.Functions.Info.PieChartWidth(fontSize);
                    pixelSize.Width = (int)pixelSize.Width;
                    pixelSize.Height = (int)pixelSize.Height;
                    break;
                case MicroChartsFunctionType.WinLose:
                    pixelSize = BraneTia.Functions.Info.ColumnsChartSize(fontSize, m_FunctionInfo.ValueCount);
                    break;
                default:
                    pixelSize = System.Drawing.SizeF.Empty;
                    break;
            }

            // An empty size skips scaling and stays empty; a supplied Bar size is scaled like the
            // helper results.
            if (pixelSize != System.Drawing.SizeF.Empty)
            {
                pixelSize = new System.Drawing.SizeF((float)(pixelSize.Width * PointToPixel), (float)
                    (pixelSize.Height * PointToPixel));
            }

            // The struct is rebuilt with every other field copied, because its Size is set only
            // through a constructor here.
            m_FunctionInfo = new MicroChartsFunctionInfo(m_FunctionInfo.FunctionType, m_FunctionInfo.ValueCount, m_FunctionInfo.Length, m_FunctionInfo.ScaleFactor, pixelSize);
        }
    }
}
