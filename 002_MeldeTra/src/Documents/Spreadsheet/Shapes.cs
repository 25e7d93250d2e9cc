/*
 * Collects one sheet's form controls, keyed by id, and keeps their list items and selections in
 * step with the worksheet. InitFormShapes must run first. It builds FormsShape objects from the
 * sheet's published settings and then calculates them. After that, GetShapes, GetShape and
 * ListIndexChanged work on the same dictionary entries in place. The chart dictionary is exposed
 * but never filled by this class.
 */
using System;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using Bitmap = System.Drawing.Bitmap;
using Point = System.Drawing.Point;
using Generic = System.Collections.Generic;
using MeldeTra.Documents.Common;
using MeldeTra.Documents.Publisher;

namespace MeldeTra.Documents.Spreadsheet
{
    public class Shapes
    {
        #region _sheet
        protected Sheet _sheet;
        #endregion

        #region propertys
        /// <summary>
        /// Containts all the Forms from the spreadsheet
        /// </summary>
        public Generic.Dictionary<string, FormsShape> FormsShapes { get { return _formsShapes; } }
        /// <summary>
        /// Keyed by the Guid taken from each control's settings.
        /// </summary>
        private Generic.Dictionary<string, FormsShape> _formsShapes = new Generic.Dictionary<string, FormsShape>();

        /// <summary>
        /// Containts all the charts from the spreadsheet
        /// </summary>
        public Generic.Dictionary<string, ChartShape> ChartShapes { get { return _chartShapes; } }
        private Generic.Dictionary<string, ChartShape> _chartShapes = new Generic.Dictionary<string, ChartShape>();
        #endregion

        #region constructors
        public Shapes(Sheet sheet)
        {
            _sheet = sheet;
        }
        #endregion

        /// <summary>
        /// Init the settings for the form request
        /// </summary>
        public void InitFormShapes()
        {
            // With no settings the dictionary stays empty, and the calculate pass then does
            // nothing.
            if (_sheet.ExcelSettings != null)
            {
                foreach (FormControl f in _sheet.ExcelSettings.FormControlSettings)
                {
                    // Only dropdowns and list boxes are built; buttons, checks and other controls
                    // are skipped.
                    if (f.Type == (int)MeldeTra.Documents.Publisher.FormControlType.DropDown ||
                        f.Type == (int)MeldeTra.Documents.Publisher.FormControlType.ListBox)
                    {
                        FormsShape s = new FormsShape(_sheet, f);
                        // Add throws on a repeated Guid, so calling InitFormShapes twice fails on
                        // the first entry again.
                        _formsShapes.Add(s.Id, s);
                    }
                }
            }
            CalculateFormShapes();
        }
        /// <summary>
        /// Calculates the data for the forms
        /// (List and ListIndex)
        /// </summary>
        public void CalculateFormShapes()
        {
            foreach (string s in _formsShapes.Keys)
            {
                _formsShapes[s].Calculate(_sheet);
            }
        }


        #region get shapes
        /// <summary>
        /// get all the Shapes from the spreadsheet as an array
        /// </summary>
        /// <returns></returns>
        public FormsShape[] GetShapes()
        {
            Generic.List<FormsShape> s = new Generic.List<FormsShape>();
            foreach (FormsShape f in _formsShapes.Values)
            {
                // A placebo shape takes its on-screen bounds from a named worksheet shape, unless
                // the sheet keeps the published size.
                if (!String.IsNullOrEmpty(f.PlaceboShapeName))
                {
                    if (!_sheet.UsePublishedSize)
                    {
                        IShape placeboShape = _sheet.Worksheet.Shapes[f.PlaceboShapeName];

                        System.Drawing.Size newSize;
                        Point pos = _sheet.GetShapePos(placeboShape, out newSize);
                        // A width of -1 from GetShapePos means no width was found, so the placebo
                        // shape's point width is converted instead.
                        if (newSize.Width != -1)
                        {
                            f.Width = newSize.Width;
                        }
                        else
                        {
                            f.Width = _sheet.PointToPixelColumn(placeboShape.Width);
                        }

                        f.Top = pos.Y;
                        f.Left = pos.X;
                        f.Height = _sheet.PointToPixelRow(placeboShape.Height);
                    }
                }
                // Returned entries are the stored objects, so the bounds set above persist between
                // calls.
                s.Add(f);
            }
            return s.ToArray();
        }

        /// <summary>
        /// get a shape by name from the sheet
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public FormsShape GetShape(string key)
        {
            // An unknown key throws KeyNotFoundException.
            return _formsShapes[key];
        }
        #endregion

        #region handle indexChanged
        public void ListIndexChanged(string key, int ListIndex)
        {
            // Writes the 1-based value into the linked cell without recalculating the other
            // shapes.
            _formsShapes[key].SetListIndex(_sheet, ListIndex);
        }
        #endregion

    }
}
