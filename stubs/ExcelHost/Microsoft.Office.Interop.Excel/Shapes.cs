// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel): the drawing layer of a sheet (Shapes,
// chart objects, pictures incl. linked "camera" pictures, form controls), positioned in points over the cells.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Keeps each sheet's drawing objects in one ordered list of Shape entries held by Shapes.
    /// ChartObjects and Pictures are filtered views over that list that wrap the same Shape in a
    /// new wrapper on each access, so a change made through any view lands on the shared entry. A
    /// shape's position is stored as an anchor cell plus an offset in points, and is recomputed
    /// from the sheet's current row and column sizes each time it is read.
    /// </summary>
    public class Shape
    {
        internal readonly Worksheet Sheet;
        static int nextId = 1;
        internal Chart ChartPart;
        internal string PictureFormula;

        internal Shape(Worksheet ws, MsoShapeType type, string name, double left, double top, double width, double height)
        {
            Sheet = ws; Type = type; ID = nextId++;
            // Autoshapes and form controls are all named "Rectangle n" here, whereas Excel bases
            // the default name on the kind of shape or control, such as "Oval n" or "Button n".
            Name = name ?? (type == MsoShapeType.msoChart ? "Chart " : type == MsoShapeType.msoPicture ? "Picture " : "Rectangle ") + ID;
            Left = (float)left; Top = (float)top; Width = (float)width; Height = (float)height;
        }

        public MsoShapeType Type { get; internal set; }
        public int ID { get; }
        public string Name { get; set; }
        // A shape moves with the cell under its top left corner (as Excel's xlMove and xlMoveAndSize placements do)
        // when rows or columns above or left of it change size.
        int anchorRow = 1, anchorColumn = 1;
        double offsetTop, offsetLeft;
        public float Left
        {
            get { return (float)(Sheet.ColumnLeft(anchorColumn) + offsetLeft); }
            set { anchorColumn = Sheet.ColumnAt(value); offsetLeft = value - Sheet.ColumnLeft(anchorColumn); }
        }
        public float Top
        {
            get { return (float)(Sheet.RowTop(anchorRow) + offsetTop); }
            set { anchorRow = Sheet.RowAt(value); offsetTop = value - Sheet.RowTop(anchorRow); }
        }
        public float Width { get; set; }
        public float Height { get; set; }
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public int ZOrderPosition { get { return Sheet.Shapes.List.IndexOf(this) + 1; } }
        public object Parent { get { return Sheet; } }
        public Application Application { get { return Sheet.Application; } }
        public string OnAction { get; set; } = "";
        /// <summary>
        /// Placement is stored but never read, so every shape moves with its anchor cell and keeps
        /// its size, while in Excel xlMoveAndSize shapes also resize and xlFreeFloating shapes stay
        /// put.
        /// </summary>
        public object Placement { get; set; } = 2;
        public MsoTriState LockAspectRatio { get; set; }
        public XlFormControl FormControlType { get; internal set; }
        public ControlFormat ControlFormat { get; } = new ControlFormat();
        public LineFormat Line { get; } = new LineFormat();
        public FillFormat Fill { get; } = new FillFormat();
        public MsoTriState HasChart { get { return ChartPart != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public Chart Chart { get { return ChartPart; } }

        public Range TopLeftCell { get { return new Range(Sheet, new CellRect(anchorRow, anchorColumn, anchorRow, anchorColumn)); } }
        public Range BottomRightCell
        {
            get
            {
                int r = Sheet.RowAt(Math.Max(Top, Top + Height - 0.01)), c = Sheet.ColumnAt(Math.Max(Left, Left + Width - 0.01));
                return new Range(Sheet, new CellRect(r, c, r, c));
            }
        }

        public void Delete() { Sheet.Shapes.List.Remove(this); }
        public void Select(object Replace = null) { Sheet.Application.SelectedShape = this; }
        public void IncrementLeft(float Increment) { Left += Increment; }
        public void IncrementTop(float Increment) { Top += Increment; }
    }

    public class Shapes : IEnumerable
    {
        internal readonly List<Shape> List = new List<Shape>();
        readonly Worksheet sheet;
        internal Shapes(Worksheet ws) { sheet = ws; }

        public int Count { get { return List.Count; } }
        public object Parent { get { return sheet; } }

        public Shape Item(object Index)
        {
            Shape s = Index is string
                ? List.FirstOrDefault(x => string.Equals(x.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
                : (Convert.ToInt32(Index) >= 1 && Convert.ToInt32(Index) <= List.Count ? List[Convert.ToInt32(Index) - 1] : null);
            if (s == null) throw new COMException("The item with the specified name wasn't found: " + Index);
            return s;
        }

        [System.Runtime.CompilerServices.IndexerName("_Default")]

        public Shape this[object Index] { get { return Item(Index); } }

        /// <summary>
        /// The Type argument is ignored, so every added autoshape is the same kind, unlike Excel,
        /// which draws the requested autoshape type.
        /// </summary>
        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            Shape s = new Shape(sheet, MsoShapeType.msoAutoShape, null, Left, Top, Width, Height);
            List.Add(s);
            return s;
        }

        public Shape AddFormControl(XlFormControl Type, int Left, int Top, int Width, int Height)
        {
            Shape s = new Shape(sheet, MsoShapeType.msoFormControl, null, Left, Top, Width, Height) { FormControlType = Type };
            List.Add(s);
            return s;
        }

        internal Shape Add(MsoShapeType type, string name, double left, double top, double width, double height)
        {
            Shape s = new Shape(sheet, type, name, left, top, width, height);
            List.Add(s);
            return s;
        }

        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }
    }

    public class ControlFormat
    {
        public int Max { get; set; } = 100;
        public int Min { get; set; }
        public int LargeChange { get; set; } = 10;
        public int SmallChange { get; set; } = 1;
        public string ListFillRange { get; set; } = "";
        public int ListIndex { get; set; }
        public int ListCount { get; set; }
        public bool Enabled { get; set; } = true;
        /// <summary>
        /// Value and LinkedCell are plain stored values, so setting Value writes nothing to the
        /// linked cell, unlike an Excel form control.
        /// </summary>
        public int Value { get; set; }
        public string LinkedCell { get; set; } = "";
        public int DropDownLines { get; set; } = 8;
    }

    public class ColorFormat
    {
        public int RGB { get; set; }
        public int SchemeColor { get; set; }
    }

    public class LineFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public double Weight { get; set; } = 0.75;
        public ColorFormat ForeColor { get; } = new ColorFormat();
    }

    public class FillFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public ColorFormat ForeColor { get; } = new ColorFormat();
        public float Transparency { get; set; }
    }

    /// <summary>The Format of chart parts (reached late-bound: Format.Line.Weight, Format.Fill.ForeColor.RGB).</summary>
    public class ChartFormat
    {
        public LineFormat Line { get; } = new LineFormat();
        public FillFormat Fill { get; } = new FillFormat();
    }

    public class ChartObject
    {
        internal readonly Shape Shape;
        internal ChartObject(Shape s) { Shape = s; }
        public string Name { get { return Shape.Name; } set { Shape.Name = value; } }
        public Chart Chart { get { return Shape.ChartPart; } }
        public Range TopLeftCell { get { return Shape.TopLeftCell; } }
        public Range BottomRightCell { get { return Shape.BottomRightCell; } }
        public double Left { get { return Shape.Left; } set { Shape.Left = (float)value; } }
        public double Top { get { return Shape.Top; } set { Shape.Top = (float)value; } }
        public double Width { get { return Shape.Width; } set { Shape.Width = (float)value; } }
        public double Height { get { return Shape.Height; } set { Shape.Height = (float)value; } }
        public bool Visible { get { return Shape.Visible != MsoTriState.msoFalse; } set { Shape.Visible = value ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public object Placement { get { return Shape.Placement; } set { Shape.Placement = value; } }
        public Shape ShapeRange { get { return Shape; } }
        public object Parent { get { return Shape.Sheet; } }
        public int Index { get { return Shape.Sheet.Shapes.List.Where(s => s.ChartPart != null).ToList().IndexOf(Shape) + 1; } }
        public object Delete() { Shape.Delete(); return true; }
        public object Select(object Replace = null) { Shape.Select(); return true; }
        public object Activate() { Shape.Select(); return true; }
    }

    public class ChartObjects : IEnumerable
    {
        readonly Worksheet sheet;
        internal ChartObjects(Worksheet ws) { sheet = ws; }
        IEnumerable<ChartObject> All { get { return sheet.Shapes.List.Where(s => s.ChartPart != null).Select(s => new ChartObject(s)); } }
        public int Count { get { return All.Count(); } }

        public ChartObject Add(double Left, double Top, double Width, double Height)
        {
            Shape s = sheet.Shapes.Add(MsoShapeType.msoChart, null, Left, Top, Width, Height);
            s.ChartPart = new Chart(s);
            return new ChartObject(s);
        }

        public object Item(object Index)
        {
            ChartObject co = Index is string
                ? All.FirstOrDefault(c => string.Equals(c.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
                : All.ElementAtOrDefault(Convert.ToInt32(Index) - 1);
            if (co == null) throw new COMException("Unable to get the ChartObjects property: " + Index);
            return co;
        }

        public object Delete() { foreach (ChartObject c in All.ToList()) c.Delete(); return true; }
        public IEnumerator GetEnumerator() { return All.ToList().GetEnumerator(); }
    }

    /// <summary>A picture; with a Formula (a range address) it is a linked picture of those cells.</summary>
    public class Picture
    {
        internal readonly Shape Shape;
        internal Picture(Shape s) { Shape = s; }
        public string Name { get { return Shape.Name; } set { Shape.Name = value; } }
        public string Formula { get { return Shape.PictureFormula ?? ""; } set { Shape.PictureFormula = value; } }
        public double Left { get { return Shape.Left; } set { Shape.Left = (float)value; } }
        public double Top { get { return Shape.Top; } set { Shape.Top = (float)value; } }
        public double Width { get { return Shape.Width; } set { Shape.Width = (float)value; } }
        public double Height { get { return Shape.Height; } set { Shape.Height = (float)value; } }
        public Range TopLeftCell { get { return Shape.TopLeftCell; } }
        public Range BottomRightCell { get { return Shape.BottomRightCell; } }
        public Shape ShapeRange { get { return Shape; } }
        public object Parent { get { return Shape.Sheet; } }
        public object Delete() { Shape.Delete(); return true; }
        public object Select(object Replace = null) { Shape.Select(); return true; }
    }

    public class Pictures : IEnumerable
    {
        readonly Worksheet sheet;
        internal Pictures(Worksheet ws) { sheet = ws; }
        IEnumerable<Picture> All { get { return sheet.Shapes.List.Where(s => s.Type == MsoShapeType.msoPicture).Select(s => new Picture(s)); } }
        public int Count { get { return All.Count(); } }

        public object Item(object Index)
        {
            Picture p = Index is string
                ? All.FirstOrDefault(c => string.Equals(c.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
                : All.ElementAtOrDefault(Convert.ToInt32(Index) - 1);
            if (p == null) throw new COMException("Unable to get the Pictures property: " + Index);
            return p;
        }

        /// <summary>Pastes the copied cells as a picture at the active cell; Link makes it a linked picture.</summary>
        public object Paste(object Link = null)
        {
            Range src = sheet.Application.ClipboardRange;
            if (src == null) throw new COMException("Paste method of Pictures class failed");
            Range at = sheet.Application.ActiveCell;
            if (at == null || at.Sheet != sheet) at = new Range(sheet, new CellRect(1, 1, 1, 1));
            Shape s = sheet.Shapes.Add(MsoShapeType.msoPicture, null, at.Left, at.Top, src.Width, src.Height);
            if (Opt.Bool(Link, false))
                s.PictureFormula = "=" + (src.Sheet == sheet ? "" : CellRef.QuoteSheet(src.Sheet.Name) + "!") + src.get_Address(true, true);
            return new Picture(s);
        }

        public IEnumerator GetEnumerator() { return All.ToList().GetEnumerator(); }
    }
}
