/*
 * Turns the formatting of worksheet cells into CSS classes and tags each cell with its class. For
 * every cell of a range a CellStyle is built. Cells whose styles share a key share one CellStyle,
 * held in a sorted list keyed by that key. Each cell's metadata on the Websheet receives the class
 * name, and GetCssClassesString then emits one rule per distinct style. StyleBase supplies the
 * naming, a prefix plus a numeric index such as s1, and the rule format.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SpreadsheetGear;
using System.Diagnostics;
using System.Drawing;
using MeldeTra.Web;
using MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions;
using MeldeTra.Documents.Spreadsheet ;

using System.Linq;
namespace MeldeTra.Web.Spreadsheet
{
    /// <summary>
    /// Generates CSS styles from a SpreadsheetGear workbook.
    /// </summary>
    /// <remarks>
    /// <p>
    /// The initial supportted styles are:
    /// <list type="bullet">
    /// <item>Font (name, style, color, size, underline, strikethrough, subscript, superscript, background)</item>
    /// <item>Horizontal and Vertical Alignment</item>
    /// </list>
    /// </p>
    /// </remarks>
    public class CssGenerator
    {
        private Webbook _book;


        #region public properties

        /// <summary>
        /// Distinct styles keyed by CellStyle.GetKey; assigning a new list makes later generation
        /// add to that list.
        /// </summary>
        public SortedList<string, CellStyle> CellStyles
        {
            get { return _cellStyles; }
            set { _cellStyles = value; }
        }

        #endregion

        /// <summary>
        /// Filled with the workbook set's default font name and size by SetDefaults.
        /// </summary>
        private CssDefaults _defaults = new CssDefaults();
        
       
        private SortedList<string, CellStyle> _cellStyles = new SortedList<string, CellStyle>();
        
        /// <summary>
        /// The given list becomes the style store, so styles collected later are added to the
        /// caller's list.
        /// </summary>
        public CssGenerator(Webbook book, SortedList<string, CellStyle> cellStyles)
        {
            _cellStyles = cellStyles;
            GenerateCellStyles();
        }

        public CssGenerator()
        {

        }
        private void SetDefaults(IWorksheet sheet)
        {
            // The workbook set owning the sheet holds the default font name and size.
            IWorkbookSet ws = ((ISheet)sheet).WorkbookSet;
            _defaults.fontSize = ws.DefaultFontSize;
            _defaults.font = ws.DefaultFontName;
        }
        public static void GenerateCellStyles()
        {
        }


        /// <summary>
        /// Covers row 0, column 0 through one row and one column past the used range's end, since
        /// Cells takes inclusive bounds. For a used range at rows 2-4, Row 2 plus RowCount 3 gives
        /// last row index 5.
        /// </summary>
        public void GenerateCellStyles(Websheet sheet)
        {
            IRange Range = sheet.Worksheet .UsedRange ;
            IRange NewRange = sheet.Worksheet.Cells[0, 0, Range.Row + Range.RowCount, Range.Column + Range.ColumnCount];
            this.GenerateCellStyles(sheet, NewRange);
        }

        /// <summary>
        /// Visits the range row by row. A cell whose style text is empty gets no class, and its
        /// metadata is left as it was.
        /// </summary>
        public void GenerateCellStyles(Websheet sheet, IRange range)
        {
            Stopwatch t = new Stopwatch();
        t.Start();
            for (int i = range.Row; i < range.Row + range.RowCount; i++)
            {
                for (int j = range.Column; j < range.Column + range.ColumnCount; j++)
                {
                    CellStyle cs = new CellStyle(sheet.Worksheet.Cells[i, j], sheet);
                    string style = cs.GetStyle();
                    if (!string.IsNullOrEmpty(style))
                    {
                        string styleKey = cs.GetKey();
                        if (!_cellStyles.ContainsKey(styleKey))
                        {
                            _cellStyles.Add(styleKey, cs);
                            // The index is the list count right after adding, so the first
                            // distinct style gets 1 (s1) and the second gets 2. Indexes never
                            // repeat because nothing is removed here.
                            cs.StyleNameIndex = _cellStyles.Count;
                        }
                        else
                        {
                            // Reuses the stored instance so this cell gets the class name already
                            // assigned to its key, not the fresh object's unset index.
                            cs = _cellStyles[styleKey];
                        }
                        // get or add cell metada for the given coordinate
                        CellMetadata cmd = sheet .CellMetaData .GetOrAdd (new CellCoordinate (i, j), new CellMetadata (cs.GetStyleName ()));
                        // CssClass is assigned as well, so metadata already present for the
                        // coordinate also carries this style's class.
                        if (cmd != null)
                        {
                            cmd.CssClass = cs.GetStyleName ();
                        }
                    }
                }
            }
            t.Stop();
        }

        /// <summary>
        /// Returns CSS corresponding to the styles defined for the cells contained within the worksheet.
        /// </summary>
        /// <returns>A String containing the detected CSS style set.</returns>
        /// <remarks>
        /// The total CSS output will be many lines containing CSS style definitions, each having 
        /// the format <paramref>StyleKey</paramref>{styles;}, as shoewn in the example.<br/>
        /// <prefebx>s1{font-size:11pt; font-family: Calibri; class: s1; }</prefebx>
        /// </remarks>
        public string GetCssClassesString()
        {
            StringBuilder sb = new StringBuilder();

            // Rules come out in SortedList key order, not index order, one per line.
            for (int i = 0; i < _cellStyles.Values.Count; i++)
            {
                sb.AppendLine(_cellStyles.Values[i].GetStyle());
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Holds the key and style text that GetKey and GetStyle return; _key and _style are protected
    /// and not assigned in this class.
    /// </summary>
    public class StyleBase
    {
        protected const string _nullValueCharacter=".";

        #region public properties
        private int _styleNameIndex;
        public int StyleNameIndex
        {
            get { return _styleNameIndex; }
            set { _styleNameIndex = value; }
        }
        #endregion

        #region protected members

        protected string _attributeSeparator = " !important ;";
        protected CssDefaults _defaults = new CssDefaults();
        protected string _styleNamePrefix = "s";
        protected string _key;
        protected string _style;

        #endregion

        #region public methods
        public string GetKey()
        {
            return _key;
        }

        /// <summary>
        /// Returns an empty string when there is no style text; otherwise wraps it as a class rule.
        /// For example, index 3 with text "color:red" gives ".s3 {color:red} ".
        /// </summary>
        public virtual string GetStyle()
        {
            StringBuilder sb = new StringBuilder();

            if (string.IsNullOrEmpty(_style))
            {
                return "";
            }
            sb.Append("." + _styleNamePrefix + _styleNameIndex.ToString() + " {");
            sb.Append(_style);
            sb.Append("} ");
            return sb.ToString();
        }

        /// <summary>
        /// Class attribute value for cells; it matches the selector built in GetStyle without the
        /// leading dot.
        /// </summary>
        public virtual string GetStyleName()
        {
            return _styleNamePrefix + _styleNameIndex.ToString();
        }


        /// <summary>
        /// Rebuilding the color from its RGB parts drops any known-color name, so ToHtml gives a
        /// #RRGGBB hex string rather than a name such as Red. The alpha of 0 does not appear in
        /// that output.
        /// </summary>
        public string ColorToUnknownHtmlColor(Color color)
        {            
            return ColorTranslator.ToHtml(Color.FromArgb(0, color.R, color.G, color.B));
        }

        #endregion
    }
}
