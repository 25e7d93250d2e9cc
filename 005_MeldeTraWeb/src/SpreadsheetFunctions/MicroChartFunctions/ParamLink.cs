/*
 * The ParamLink spreadsheet function works out a link target cell, the text to show, a link type
 * and a list of name/value parameter pairs. When events are enabled, it passes these as a Link to
 * the function runtime through SignalParamLinkCalled. Arguments are positional: 0 is the target
 * address, 1 the display value, 2 the link type, and pairs begin at index 3. TryGetLinkParameters
 * validates and converts the pairs, and replaces values whose names start with @ by text found
 * through the workbook's cube member tags. Link is an immutable holder whose LinkTo can be split
 * to give a sheet name.
 */
using System;
using MeldeTra.Documents.Spreadsheet;
using MeldeTra.Web.Spreadsheet;
using CubeFormulas;
using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;
using ValueType = SpreadsheetGear.CustomFunctions.ValueType;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
	internal class ParamLink : MicroChartFunctionBase
	{
		internal ParamLink()
			: base("ParamLink", Volatility.NonVolatile, ValueType.Unknown)
		{
		}


		public override void Evaluate(IArguments arguments, IValue result)
		{
            // Any exception during evaluation turns the cell result into #N/A.
            try
            {
                if (!CheckForErrors(arguments, result))
                    return;

                if (!CheckOptionalArguments(arguments, result, new int[] { 0, 2 }, new ValueType[] { ValueType.Text, ValueType.Number }))
                    return;

                string linkCell;
                // Without a first argument, the target is the calling cell as an absolute address;
                // CurrentRow counts from zero, so row index 4 becomes 5.
                if (arguments.Count > 0 && !arguments[0].IsEmpty)
                    linkCell = arguments[0].Text;
                else
                    linkCell = "$" + FunctionRuntime.ColumnLetter(arguments.CurrentColumn) + "$" + (arguments.CurrentRow + 1).ToString();

                //set value(Text) is specified
                if (!TrySetResultToArgument(arguments, result, 1) || arguments[1].IsEmpty)
                    result.Text = linkCell;

                LinkType linkType;
                // A numeric third argument of 2 gives link type 2, and any other number gives 1;
                // without a number the type is Hyperlink.
                if (arguments.Count > 2 && arguments[2].IsNumber)
                    linkType = (LinkType)((int)arguments[2].Number == 2 ? 2 : 1);
                else
                    linkType = LinkType.Hyperlink;

                string[] linkParameters;
                object[] linkValues;


                // The display result is already set at this point, but a failing parameter check
                // overwrites it with #args! and no Link is signalled.
                if (TryGetLinkParameters(arguments, result, out linkParameters, out linkValues))
                {
                    if (RaiseEvents)
                    {
                        Link link = new Link(linkCell, linkType, linkParameters, linkValues);
                        this.Renderer.FuncRuntime.SignalParamLinkCalled(this, arguments, link);
                    }
                }
            }
            catch
            {
                result.Error = ValueError.NA;
            }
        }

        protected bool TryGetLinkParameters(IArguments arguments, IValue result, out string[] Cells, out object[] Values)
        {

            // With three or fewer arguments there are no pairs, and the empty arrays still count
            // as success.
            if (arguments.Count < 4)
            {
                Cells = new string[0];
                Values = new object[0];
                return true;
            }

            // Three fixed arguments plus whole pairs always give an odd count; an even count means
            // a name has no value.
            if ((arguments.Count & 1) != 1)
            {
                result.Text = "#args!";
                Cells = null;
                Values = null;
                return false;
            }

            // For example, 7 arguments give (7-3)/2 = 2 pairs, read from indices 3/4 and 5/6.
            Cells = new String[((arguments.Count - 3) / 2)];
            Values = new Object[((arguments.Count - 3) / 2)];

            int ParamIndex = 0;

            for (int i = 3; i < arguments.Count; i += 2)
            {
                // Every parameter name must be text; the first name that is not text stops the
                // method with #args!.
                if (!arguments[i].IsText)
                {
                    result.Text = "#args!";
                    Cells = null;
                    Values = null;
                    return false;
                }
                Cells[ParamIndex] = arguments[i].Text;

                // Values are stored by their type: empty becomes an empty string, logical a bool,
                // number a double, and anything else its text.
                switch (arguments[i + 1].Type)
                {
                    case ValueType.Empty:
                        Values[ParamIndex] = "";
                        break;
                    case ValueType.Logical:
                        Values[ParamIndex] = arguments[i + 1].Logical;
                        break;
                    case ValueType.Number:
                        Values[ParamIndex] = arguments[i + 1].Number;
                        break;
                    case ValueType.Unknown:
		            default :
			            Values[ParamIndex] = arguments[i + 1].Text;
			            break;
                }
                // check if Cells value starts with @ (suggests cube member value)
                if (Cells[ParamIndex].StartsWith("@"))
                {


                    // Any failure in the lookup below is ignored, which leaves the value converted
                    // above.
                    try
                    {
                        string CubeMemberValue = Values[ParamIndex].ToString();
                        


                        //because CMemberValue is not part of the Websheet object model
                        //we need to use this workround.
                        //because the value is not part of the model we need to access the 
                        //string value by calling CubeMemberValue.CellRef
                        //we get back the CubeMemberValue.CellRef by identifying the Range
                        //from the formula and setting a reference to the range 
                        //then mapping to the websheet cell.
                        //We then traverse the Websheet object model to access the required
                        //CubeMemberValue value.


                        //get the formula - immediate parent is the underlying wss cell.
                        string FormulaString = "";
                        // The value argument is read back as written in the formula so that it can
                        // be resolved as a range on the matching Websheet sheet.
                        string FormulaRange = GetArgument(arguments.CurrentFormula, "ParamLink", i + 1);
                        Websheet ws = this.Renderer.FuncRuntime.WorkbookProvider.Websheet.Book.Sheets[arguments.CurrentWorksheet.Name];
                        IRange r = ws.GetRange(FormulaRange);
                        if (r != null)
                        {
                            string sheetName = string.Empty;
                            // When a cube member tag exists at that range's cell, the string
                            // returned through the out parameter replaces the value; otherwise the
                            // value's own text is kept.
                            CubeMemberTag tag = this.Renderer.FuncRuntime.WorkbookProvider.Websheet.Book.GetCubeMemberTag(r.Row, r.Column, r.Worksheet.Name,out sheetName);
                            if (tag !=null)
                            {
                                FormulaString = sheetName;
                            }
                        }


                        //if fail to get the formula string then use the tag text value.
                        if (string.IsNullOrEmpty(FormulaString))
                            FormulaString = CubeMemberValue;
                        Values[ParamIndex] = FormulaString;

 
                    }
                    catch
                    {
                    }


                }


                ParamIndex += 1;
			}
			return true;
        }
    }


    #region Link
    /// <summary>
    /// Holds one ParamLink call: the target address, the link type, and the parameter names and
    /// values as parallel arrays, which TryGetLinkParameters builds with equal lengths.
    /// </summary>
    public class Link
    {
        private readonly string m_LinkTo;
        private readonly LinkType m_LinkType;
        private readonly string[] m_Cells;
        private readonly object[] m_Values;

        #region ctor
        internal Link(string LinkTo, LinkType LinkType, string[] Cells, object[] Values)
        {
            m_LinkTo = LinkTo;
            m_LinkType = LinkType;
            m_Cells = Cells;
            m_Values = Values;
        }
        #endregion


        #region LinkTo
        public string LinkTo
        {
            get
            {
                return m_LinkTo;
            }
        }
        #endregion

        #region LinkType
        internal LinkType LinkType
        {
            get
            {
                return m_LinkType;
            }
        }
        #endregion

        #region Cells
        public string[] Cells
        {
            get
            {
                return m_Cells;
            }
        }
        #endregion

        #region Values
        public object[] Values
        {
            get
            {
                return m_Values;
            }
        }
        #endregion

        #region GetLinkToSheetname
        /// <summary>
        /// Returns the sheetname portion of LinkTo
        /// </summary>
        /// <returns></returns>
        public String GetLinkToSheetname()
        {
            string SheetName = "";

            // For "'Sales'!$A$1", the part before ! is trimmed of quotes to give Sales; with no !,
            // the whole LinkTo is returned, and an empty result becomes an empty string.
            string[] split = this.LinkTo.Split('!');
            if (split.Length > 1)
            {
                SheetName = split[0];
                try
                {
                    SheetName = SheetName.Trim('\'');
                }
                catch
                {
                    SheetName = null;
                }
            }
            else
            {
                SheetName = split[0];
            }

            if (string.IsNullOrEmpty(SheetName))
                SheetName = "";

            return SheetName;

        }
        #endregion
    }
    #endregion
}
