/*
 * Holds serializable snapshots of worksheet shapes: a base with an id and pixel bounds, a chart
 * variant with an image and path, and a form control variant. A FormsShape is built either from
 * published settings on a Sheet, which keeps its range and linked-cell addresses, or from a live
 * SpreadsheetGear shape, which copies its current state. Calculate then fills List and ListIndex
 * from the sheet. SetListIndex writes a selection back, and CompareTo checks a live shape against
 * the stored state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using SpreadsheetGear.Shapes;
using MeldeTra.Documents.Common;
using MeldeTra.Documents.Publisher;
using SpreadsheetGear;
using Bitmap = System.Drawing.Bitmap;

namespace MeldeTra.Documents.Spreadsheet
{
    [Serializable]
    public abstract class Shape
    {
        /// <summary>
        /// Position and size are whole pixels, not the points used by the workbook.
        /// </summary>
        public string Id;
        public string Tag = ("");
        public int Top = (0);
        public int Left = (0);
        public int Width = (0);
        public int Height = (0);

        public Shape(string id) { Id = (id); }
        public Shape() { }
    }
    [Serializable]
    public class ChartShape : Shape 
    {
        public Bitmap Bitmap;
        public string Path;

        public ChartShape(){}
    }
    [Serializable]
    public class FormsShape : Shape
    {
        /// <summary>
        /// Only the IShape constructor overwrites this default; shapes built from settings keep it.
        /// </summary>
        public SpreadsheetGear.Shapes.FormControlType FormControlType = (SpreadsheetGear.Shapes.FormControlType)7;
        public int ListIndex = (0);
        public string LinkedCell = ("");
        public string[] List = (null);
        public int DropdownLines = (0);
        /// <summary>
        /// Used as a 1/0 flag rather than a bool.
        /// </summary>
        public int IsDropdown = (0);
        public string PlaceboShapeName = ("");

        private MeldeTra.Documents.Publisher.FormControlType _type;
        private string _sRange;
        private string _sLinkedCell;

        private Sheet _sheet;

        public FormsShape(string id) : base(id) { }
        /// <summary>
        /// Create new form
        /// </summary>
        /// <param name="sheet">the shapes sheet</param>
        /// <param name="formControl">the shapesettings</param>
        public FormsShape(Sheet sheet, FormControl formControl)
        {
            // Settings store the control type as an int, so the enum is cast for comparison.
            if (formControl.Type == ((int)MeldeTra.Documents.Publisher.FormControlType.DropDown))
            {
                IsDropdown = (1);
            }
            if (formControl.IsPlacebo)
            {
                PlaceboShapeName = formControl.PlaceboName;
            }

            // get pos and calc it
            Left = sheet.PointToPixelColumn(formControl.Left);
            // Settings give points; rows and columns convert separately because their
            // point-to-pixel scaling can differ.
            Top = sheet.PointToPixelRow(formControl.Top);

            Width = sheet.PointToPixelColumn(formControl.Width);
            Height = sheet.PointToPixelRow(formControl.Height);

            // Only the addresses are stored here; Calculate resolves them against the sheet later.
            _sLinkedCell = formControl.LinkedCell;
            _sRange = formControl.Range;
            Id = formControl.Guid;
        }

        /// <summary>
        /// Calculate the value of the form (ListIndex, List)
        /// </summary>
        /// <param name="sheet"></param>
        public void Calculate(Sheet sheet)
        {
            // Reads one item per row from the first column of the source range; on any exception
            // the items gathered so far are kept.
            List<string> e = new List<string>();
            try
            {
                if (!String.IsNullOrEmpty(_sRange))
                {
                    IRange range = sheet.GetRange(_sRange);
                    if (range != null)
                    {
                        for (int i = 0; i < range.RowCount; i++)
                        {
                            string c = range.Cells[i, 0].Text;
                            // Normalises null cell text so every list entry is a non-null string.
                            if (string.IsNullOrEmpty(c)) { c = ""; }
                            e.Add(c);
                        }
                    }
                }
            }
            catch
            {

            }
            List = (e.ToArray());
            // Reset first so an unreadable or empty linked cell leaves no selection.
            ListIndex = (-1);

            string linkedValue = "";
            try
            {
                if (!String.IsNullOrEmpty(_sLinkedCell))
                {
                    // Only the top-left cell of the linked address is read.
                    linkedValue = sheet.GetRange(_sLinkedCell).Cells[0, 0].Value.ToString();
                }
            }
            catch
            {

            }
            if (String.IsNullOrEmpty(linkedValue))
            {
                ListIndex = ((-1));
            }
            else
            {
                int i;
                // The linked cell is 1-based: a value of 3 gives ListIndex 2. Non-integer text
                // such as "2.5" fails the parse and leaves -1.
                if (int.TryParse(linkedValue, out i))
                {
                    ListIndex = (i - 1);
                }
            }
        }
        /// <summary>
        /// set new ListIndex (it registers in worksheet.formcontrol)
        /// </summary>
        /// <param name="sheet"></param>
        public void SetListIndex(Sheet sheet, int index)
        {
            ListIndex = (index);
            // -1 means no selection and is never written to the cell, so the cell keeps its old
            // value.
            if (index > -1)
            {
                try
                {
                    IRange range = sheet.GetRange(_sLinkedCell);
                    // Converts back to the 1-based cell value, so index 0 writes 1. Lookup or
                    // write errors are ignored and only the in-memory index changes.
                    range.Cells[0, 0].Value = index + 1;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// get a form from the specified shape
        /// </summary>
        /// <param name="shape">the shape you want turned into a form</param>
        /// <param name="id">the id you want to give this shape</param>
        public FormsShape(SpreadsheetGear.Shapes.IShape shape, string id)
        {
            this.Id = (id);
            this.ListIndex = (shape.ControlFormat.ListIndex);
            this.FormControlType = (shape.FormControlType);
            this.LinkedCell = (shape.ControlFormat.LinkedCell);
            // The same dropdown flag as the settings constructor, but taken from the live control
            // type.
            this.IsDropdown = (shape.FormControlType == SpreadsheetGear.Shapes.FormControlType.DropDown ? 1 : 0);
            // Fixed line count; not read from the shape.
            this.DropdownLines = (8);

            if (shape.ControlFormat.List != null)
            {
                // Cloned so this snapshot keeps its own array.
                this.List = ((string[])shape.ControlFormat.List.Clone());
            }
        }

        /// <summary>
        /// compare the shape to this
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public bool CompareTo(SpreadsheetGear.Shapes.IShape shape)
        {
            // Only type, selection and list items take part; id, position and linked cell are
            // ignored.
            if (shape.Type != SpreadsheetGear.Shapes.ShapeType.FormControl)
            {
                return false;
            }
            if (shape.FormControlType != this.FormControlType)
            {
                return false;
            }
            if (shape.ControlFormat.ListIndex != this.ListIndex)
            {
                return false;
            }
            // A null list on exactly one side is a mismatch; null on both sides counts as equal.
            if ((this.List != null && shape.ControlFormat.List == null) ||
                 (this.List == null && shape.ControlFormat.List != null))
            {
                return false;
            }
            if (this.List == null)
            {
                return true;
            }
            if (this.List.Length != shape.ControlFormat.List.Length)
            {
                return false;
            }
            for (int i = 0; i < this.List.Length; i++)
            {
                // Items compare case-sensitively and in order, so "a" against "A" fails.
                if ((string.Compare(this.List[i], shape.ControlFormat.List[i], false) != 0))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
