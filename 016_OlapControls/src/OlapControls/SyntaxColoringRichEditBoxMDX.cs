/*
 * An MDX query editor built on RichTextBox that recolors the whole text after edits, offers a
 * pop-up completion list and function signature tooltips, highlights matching brackets and keeps
 * its own RTF-snapshot undo and redo. Key input flows through OnKeyDown, which records the
 * KeyEventArgs and handles list navigation and shortcuts, and then through OnKeyPress, which
 * reuses those args to choose what the list shows and whether the typed character triggers a
 * recolor. ProcessTextChanged rebuilds all coloring from regexes and the static keyword and
 * function tables. It then replaces the Rtf, restores scroll and selection, and pushes the result
 * onto the undo stack. When a connection and cube name are set, completion entries come from the
 * cube's dimensions, hierarchies, levels, measures and members; otherwise those metadata lookups
 * are skipped. The keyword and function tables are static and shared by every instance, and the
 * first constructor that finds them empty fills them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.AnalysisServices.AdomdClient;
using System.Reflection;
using System.IO;
using OlapControls.Properties;

namespace OlapControls {
    /// <summary>
    /// All coloring is written back as RTF built from the plain Text, so ProcessTextChanged owns
    /// the control's formatting and replaces any other formatting at the next recolor.
    /// </summary>
    public class SyntaxColoringRichEditBoxMDX : RichTextBox, ICubeControl
    {
        /// <summary>
        /// Sent with wParam 0 before a recolor and with 1 in the finally block, so the control does
        /// not paint intermediate states while its Rtf is replaced and its scroll position is
        /// restored.
        /// </summary>
        private const Int32 WM_SETREDRAW = 0xB;

        private const Int32 WM_USER = 0x400;
        /// <summary>
        /// Together with EM_SETEVENTMASK this saves the control's notification mask, clears it to
        /// zero during a recolor and puts the saved mask back afterwards, so the rewrite raises
        /// none of the notifications the mask governs.
        /// </summary>
        private const Int32 EM_GETEVENTMASK = (WM_USER + 59);
        private const Int32 EM_SETEVENTMASK = (WM_USER + 69);

        private const int EM_LINEFROMCHAR = 0x00C9;
        private const int EM_GETSEL = 0x00B0;
        private const int EM_GETLINECOUNT = 0x00BA;
        private const int EM_LINEINDEX = 0x00BB;


        /// <summary>
        /// Upper-case MDX keywords shared by all instances. ProcessTextChanged matches tokens
        /// against this list with ToUpper, so entries must stay upper case to be colored, and the
        /// letter branch of the completion list offers them by case-insensitive prefix.
        /// </summary>
        public static List<String> mdxKeywords = new List<String>();
        /// <summary>
        /// Keyed by upper-case function name like the other tables, since every lookup calls
        /// ToUpper. The constructor adds no entries, so coloring, completion and tooltips include
        /// these functions only once entries are added from outside it.
        /// </summary>
        public static Dictionary<String, FuncDescriptor> excelFuncs = new Dictionary<String, FuncDescriptor>();
        /// <summary>
        /// Filled once by the first constructor. The name, syntax and description fields of each
        /// descriptor are read here, and the syntax decides whether FindFuncDescriptor will return
        /// it for a tooltip.
        /// </summary>
        public static Dictionary<String, FuncDescriptor> vbaFuncs = new Dictionary<String, FuncDescriptor>();
        /// <summary>
        /// Backs the MdxFuncs property. Because the constructor fills it only when it is empty,
        /// assigning a non-empty dictionary before the first instance is created replaces the
        /// built-in list entirely.
        /// </summary>
        private static Dictionary<String, FuncDescriptor> mdxFuncs = new Dictionary<String, FuncDescriptor>();
        /// <summary>
        /// Supplies VariableMembersList, whose members are appended to the list when a dot follows
        /// a hierarchy whose unique name matches theirs exactly.
        /// </summary>
        private PivotTableVariables m_pivotTableVariables = new PivotTableVariables();
        /// <summary>
        /// False while OnKeyPress runs, and true afterwards only when the key press was not
        /// handled. OnTextChanged recolors only when it is true, so edits made inside key handling,
        /// and bracket highlights, are not wiped by an immediate recolor.
        /// </summary>
        private bool applyColorCoding = false;

        /// <summary>
        /// Called with the control's own Handle for the redraw and event-mask messages. The return
        /// value matters only for EM_GETEVENTMASK, which yields the mask to restore.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Key-down arguments saved for ProcessKeyPressEvent, which needs the KeyCode, modifiers
        /// and Handled state that a KeyPressEventArgs does not carry.
        /// </summary>
        private KeyEventArgs m_KeyDown;
        /// <summary>
        /// One tooltip serves function signatures, list-item descriptions and the no-connection
        /// hint. Every Show call sets or clears ToolTipTitle first, so a title never carries over
        /// to the next message.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Child control hosted inside the editor. Its Items are rebuilt on trigger characters, and
        /// an item's Tag, when set, is the text that selectItem actually inserts.
        /// </summary>
        private AutoCompleteList m_AutoCompleteList;
        /// <summary>
        /// Metadata source for completion. It is queried only when CubeName is non-empty, except
        /// for the FROM branch, which lists cubes and requires the connection to be open instead.
        /// </summary>
        private AdomdConnection m_cn = new AdomdConnection();
        /// <summary>
        /// Only the keys are read: they become angle-bracketed completion items after '&lt;' and
        /// alternatives in the highlighting regex.
        /// </summary>
        private Dictionary<String, String> m_excelNames;
        /// <summary>
        /// Name used to index Connection.Cubes. While it is empty, every lookup in the key-press
        /// handler that needs a specific cube is skipped.
        /// </summary>
        private string m_cubeName = "";
        private int m_maxMemberCount = 0;

        /// <summary>
        /// Holds the colored segments for one recolor pass. It is cleared at the start of the pass,
        /// filled by the regex and token passes, and then turned into the RTF assigned to the
        /// control.
        /// </summary>
        private ColorCoding m_ColorCoding = new ColorCoding();
        /// <summary>
        /// Set while ProcessTextChanged rewrites the Rtf. Assigning Rtf raises TextChanged again,
        /// and this flag makes the nested call return at once instead of recursing.
        /// </summary>
        private bool m_changingFlag = false;

        /// <summary>
        /// True while MakeUndo or MakeRedo assigns a stored Rtf. The resulting TextChanged then
        /// neither recolors it nor pushes a new entry, which would also empty the redo stack.
        /// </summary>
        private bool mInOnUndo;
        /// <summary>
        /// Holds the entries popped from the undo stack by MakeUndo. ProcessTextChanged clears it,
        /// so redo is possible only until the next recolor.
        /// </summary>
        private Stack<UndoRedoEntry> mRedoStack;
        /// <summary>
        /// The bottom entry is the state captured by InitUndoRedoBuffer and is never popped,
        /// because MakeUndo requires more than one entry. The top normally mirrors the text shown
        /// after the last recolor, undo or redo.
        /// </summary>
        private Stack<UndoRedoEntry> mUndoStack;

        public WigglyLines wigglyLines = new WigglyLines();

        #region Properties

        public Dictionary<String, String> ExcelNames
        {
            get { return m_excelNames; }
            set { m_excelNames = value;}
        }
        
        public PivotTableVariables PivotTableVariables
        {
            get { return m_pivotTableVariables; }
            set { m_pivotTableVariables = value; }
        }

        /// <summary>
        /// Greater than one rather than zero, because the bottom entry is the base state, which
        /// MakeUndo only peeks at and never pops.
        /// </summary>
        public bool UndoEnabled
        {
            get { return mUndoStack.Count > 1; }
        }

        public bool RedoEnabled
        {
            get { return mRedoStack.Count > 0; }
        }

        /// <summary>
        /// Static and shared, so assigning it changes coloring, completion, tooltips and F1 help
        /// for every instance at once.
        /// </summary>
        public static Dictionary<String, FuncDescriptor> MdxFuncs
        {
            get { return mdxFuncs; }
            set { mdxFuncs = value; }
        }

        /// <summary>
        /// Setting this property recolors immediately, whereas assigning Text recolors only if
        /// OnTextChanged finds applyColorCoding set. Both indent helpers go through it, so their
        /// edits are recolored and recorded as one undo entry.
        /// </summary>
        public string Text2
        {
            get {
                return Text;
            }

            set {
                Text = value;
                ProcessTextChanged();
            }
        }


        public int MaxMemberCount
        {
            get { return m_maxMemberCount; }
            set { m_maxMemberCount = value; }
        }

        /// <summary>
        /// Reads as true whatever is assigned; the setter discards its value.
        /// </summary>
        public bool ShowHiddenObjects
        {
            get { return true;}
            set {}
        }
        public string CubeName
        {
            get { return m_cubeName; }
            set { m_cubeName = value; }
        }

        public AdomdConnection Connection
        {
            get { return m_cn; }
            set { m_cn = value; }
        }
        #endregion

        /// <summary>
        /// Builds the undo buffer, fills the shared tables when they are empty, colors any initial
        /// text and creates the hidden completion list as a child control.
        /// </summary>
        public SyntaxColoringRichEditBoxMDX()
        {
            // Must run first, because ProcessTextChanged below pushes onto mUndoStack and clears
            // mRedoStack, and both stacks would otherwise still be null.
            InitUndoRedoBuffer();

            // Lets Tab reach OnKeyDown instead of moving focus, so Tab and Shift+Tab can indent
            // and outdent the selected lines.
            AcceptsTab = true;

            
            // Each table is filled only when it is empty, so only the first instance populates it
            // and later instances share the same entries. Keys are upper case to match the ToUpper
            // lookups.
            if (vbaFuncs.Count == 0)
            {
                vbaFuncs.Add("ABS", new FuncDescriptor("Numeric", "Abs", "Abs(number)", "Returns the absolute value of a specified number."));
                vbaFuncs.Add("CDATE", new FuncDescriptor("Conversion", "CDate", "CDate(Expression)", "Converts a value to Date."));
                vbaFuncs.Add("CINT", new FuncDescriptor("Conversion", "CInt", "CInt(Expression)", "Converts a value to Integer."));
                vbaFuncs.Add("CLNG", new FuncDescriptor("Conversion", "CLng", "CLng(Expression)", "Converts a value to Long."));
                vbaFuncs.Add("CSTR", new FuncDescriptor("Conversion", "CStr", "CStr(Expression)", "Converts a value to String."));
                vbaFuncs.Add("INSTR", new FuncDescriptor("String", "InStr", "InStr([start, ]string1, string2[, compare])", "Returns an integer specifying the start position of the first occurrence of one string within another."));
                vbaFuncs.Add("INT", new FuncDescriptor("Numeric", "Int", "Int(number)", "Returns the integer portion of a number."));
                vbaFuncs.Add("ISERROR", new FuncDescriptor("Logical", "IsError", "IsError(expression)", "Returns a Boolean value indicating whether an expression is an error value."));
                vbaFuncs.Add("LEFT", new FuncDescriptor("String", "Left", "Left(string, length)", "Returns a Variant (String) containing a specified number of characters from the left side of a string."));
                vbaFuncs.Add("LEN", new FuncDescriptor("String", "Len", "Len(string)", "Returns a Long containing the number of characters in a string or the number of bytes required to store a variable."));
                vbaFuncs.Add("MID", new FuncDescriptor("String", "Mid", "Mid(string, start[, length])", "Returns a Variant (String) containing a specified number of characters from a string."));
                vbaFuncs.Add("NOW", new FuncDescriptor("Date & Time", "Now", "Now", "Returns a Variant (Date) specifying the current date and time according your computer's system date and time."));
                vbaFuncs.Add("RIGHT", new FuncDescriptor("String", "Right", "Right(string, length)", "Returns a Variant (String) containing a specified number of characters from the right side of a string."));
                vbaFuncs.Add("ROUND", new FuncDescriptor("Numeric","Round", "Round(expression [,numdecimalplaces])", "Returns a number rounded to a specified number of decimal places."));
            }


            // Keywords are plain strings with no descriptor, so they are colored and offered in
            // completion but never produce a signature tooltip.
            if (mdxKeywords.Count == 0)
            {
                mdxKeywords.Add("AFTER");
                mdxKeywords.Add("AND");
                mdxKeywords.Add("AS");
                mdxKeywords.Add("ASC");
                mdxKeywords.Add("BASC");
                mdxKeywords.Add("BDESC");
                mdxKeywords.Add("BEFORE");
                mdxKeywords.Add("BEFORE_AND_AFTER");
                mdxKeywords.Add("COLUMNS");
                mdxKeywords.Add("EXCLUDEEMPTY");
                mdxKeywords.Add("INCLUDEEMPTY");
                mdxKeywords.Add("DESC");
                mdxKeywords.Add("EMPTY");
                mdxKeywords.Add("FALSE");
                mdxKeywords.Add("FROM");
                mdxKeywords.Add("MEMBER");
                mdxKeywords.Add("NULL");
                mdxKeywords.Add("NON");
                mdxKeywords.Add("ON");
                mdxKeywords.Add("OR");
                mdxKeywords.Add("POST");
                mdxKeywords.Add("RECURSIVE");
                mdxKeywords.Add("ROWS");
                mdxKeywords.Add("SELECT");
                mdxKeywords.Add("SELF");
                mdxKeywords.Add("SELF_AND_AFTER");
                mdxKeywords.Add("SELF_AND_BEFORE");
                mdxKeywords.Add("SELF_BEFORE_AFTER");
                mdxKeywords.Add("SET");
                mdxKeywords.Add("TRUE");
                mdxKeywords.Add("WHERE");
                mdxKeywords.Add("WITH");
                mdxKeywords.Add("XOR");
            }
            


            // Several entries, such as Parent and Members, have syntax without a parenthesis.
            // FindFuncDescriptor skips those, so typing '(' after them shows no tooltip, although
            // they are still colored and listed.
            if (mdxFuncs.Count == 0)
            {
                mdxFuncs.Add("SETTOARRAY", new FuncDescriptor("Array Functions", "SetToArray", "SetToArray(Set_Expression1 [ ,Set_Expression2,...n ][ ,Numeric_Expression ] )", "Converts one or more sets to an array for use in a user-defined function."));
                mdxFuncs.Add("DIMENSION", new FuncDescriptor("Dimension Functions", "Dimension", "«Member».Dimension", "Returns the dimension that contains a specified hierarchy, level, or member."));
                mdxFuncs.Add("DIMENSIONS", new FuncDescriptor("Dimension Functions", "Dimensions", "Dimensions(«Numeric Expression»)", "Returns the dimension whose zero-based position within the cube is specified by a numeric expression or whose name is specified by a string."));
                mdxFuncs.Add("IGNORE", new FuncDescriptor("Dimension Functions", "Ignore", "«Dimension».Ignore", "Prevents further recursion along the dimension."));
                mdxFuncs.Add("HIERARCHY", new FuncDescriptor("Hierarchy Functions", "Hierarchy", "«Member».Hierarchy", "Returns the hierarchy of a level or member."));
                mdxFuncs.Add("LEVEL", new FuncDescriptor("Level Functions", "Level", "«Member».Level", "Returns the level of a member."));
                mdxFuncs.Add("LEVELS", new FuncDescriptor("Level Functions", "Levels", "«Dimension».Levels(«Numeric Expression»)", "Returns the level whose position in a dimension is specified by a numeric expression or whose name is specified by a string expression."));
                mdxFuncs.Add("IS", new FuncDescriptor("Logical Functions", "Is", "«Object 1» IS «Object 2»", "Returns True if two compared objects are equivalent, False otherwise."));
                mdxFuncs.Add("ISANCESTOR", new FuncDescriptor("Logical Functions", "IsAncestor", "IsAncestor(«Member1»,«Member2»)", "Determines whether a specified member is an ancestor of another specified member."));
                mdxFuncs.Add("ISEMPTY", new FuncDescriptor("Logical Functions", "IsEmpty", "IsEmpty(«Value Expression»)", "Determines whether an expression evaluates to the empty cell value."));
                mdxFuncs.Add("ISGENERATION", new FuncDescriptor("Logical Functions", "IsGeneration", "IsGeneration(«Member»,«Numeric Expression»)", "Determines whether a specified member is in a specified generation."));
                mdxFuncs.Add("ISLEAF", new FuncDescriptor("Logical Functions", "IsLeaf", "IsLeaf(«Member»)", "Determines whether a specified member is a leaf member."));
                mdxFuncs.Add("ISSIBLING", new FuncDescriptor("Logical Functions", "IsSibling", "IsSibling(«Member1»,«Member2»)", "Determines whether a specified member is a sibling of another specified member."));
                mdxFuncs.Add("ANCESTOR", new FuncDescriptor("Member Functions", "Ancestor", "Ancestor(«Member», «Level»)", "Returns the ancestor of a member at a specified level or at a specified distance from the member."));
                mdxFuncs.Add("CLOSINGPERIOD", new FuncDescriptor("Member Functions", "ClosingPeriod", "ClosingPeriod([«Level»[, «Member»]])", "Returns the last sibling among the descendants of a member at a level."));
                mdxFuncs.Add("COUSIN", new FuncDescriptor("Member Functions", "Cousin", "Cousin(«Member1», «Member2»)", "Returns the member with the same relative position under a member as the member specified."));
                mdxFuncs.Add("CURRENTMEMBER", new FuncDescriptor("Member Functions", "CurrentMember", "«Dimension».CurrentMember", "Returns the current member along a dimension during an iteration."));
                mdxFuncs.Add("DEFAULTMEMBER", new FuncDescriptor("Member Functions", "DefaultMember", "«Dimension».DefaultMember", "Returns the default member of a dimension or hierarchy."));
                mdxFuncs.Add("FIRSTCHILD", new FuncDescriptor("Member Functions", "FirstChild", "«Member».FirstChild", "Returns the first child of a member."));
                mdxFuncs.Add("FIRSTSIBLING", new FuncDescriptor("Member Functions", "FirstSibling", "«Member».FirstSibling", "Returns the first child of the parent of a member."));
                mdxFuncs.Add("ITEM", new FuncDescriptor("Member Functions", "Item", "«Tuple».Item(«Index»)", "Returns a member from a tuple."));
                mdxFuncs.Add("LAG", new FuncDescriptor("Member Functions", "Lag", "«Member».Lag(«Numeric Expression»)", "Returns a member prior to the specified member along the member's dimension."));
                mdxFuncs.Add("LASTCHILD", new FuncDescriptor("Member Functions", "LastChild", "«Member».LastChild", "Returns the last child of a member."));
                mdxFuncs.Add("LASTSIBLING", new FuncDescriptor("Member Functions", "LastSibling", "«Member».LastSibling", "Returns the last child of the parent of a member."));
                mdxFuncs.Add("LEAD", new FuncDescriptor("Member Functions", "Lead", "«Member».Lead(«Numeric Expression»)", "Returns the member that is a specified number of positions following a specified member along the dimension of the member."));
                mdxFuncs.Add("LINKMEMBER", new FuncDescriptor("Member Functions", "LinkMember", "LinkMember(«Member», «Hierarchy»)", "Returns the member equivalent to a specified member in a specified hierarchy."));
                mdxFuncs.Add("MEMBERS", new FuncDescriptor("Member Functions", "Members", "«Dimension».Members", "Returns the set of members in a dimension, level, or hierarchy. Alternatively, returns a member specified by a string expression."));
                mdxFuncs.Add("NEXTMEMBER", new FuncDescriptor("Member Functions", "NextMember", "«Member».NextMember", "Returns the next member in the level that contains a specified member."));
                mdxFuncs.Add("OPENINGPERIOD", new FuncDescriptor("Member Functions", "OpeningPeriod", "OpeningPeriod([«Level»[, «Member»]])", "Returns the first sibling among the descendants of a member at a level."));
                mdxFuncs.Add("PARALLELPERIOD", new FuncDescriptor("Member Functions", "ParallelPeriod", "ParallelPeriod([«Level»[, «Numeric Expression»[, «Member»]]])", "Returns a member from a prior period in the same relative position as a specified member."));
                mdxFuncs.Add("PARENT", new FuncDescriptor("Member Functions", "Parent", "«Member».Parent", "Returns the parent of a member."));
                mdxFuncs.Add("PREVMEMBER", new FuncDescriptor("Member Functions", "PrevMember", "«Member».PrevMember", "Returns the previous member in the level that contains a specified member."));
                mdxFuncs.Add("STRTOMEMBER", new FuncDescriptor("Member Functions", "StrToMember", "StrToMember(«String Expression»)", "Returns a member based on a string expression."));
                mdxFuncs.Add("VALIDMEASURE", new FuncDescriptor("Member Functions", "ValidMeasure", "ValidMeasure(«Tuple»)", "Returns a valid measure in a virtual cube by forcing inapplicable dimensions to their top level."));
                mdxFuncs.Add("AGGREGATE", new FuncDescriptor("Numeric Functions", "Aggregate", "Aggregate(«Set»[, «Numeric Expression»])", "Returns a calculated value using the appropriate aggregate function, based on the context of the query."));
                mdxFuncs.Add("AVG", new FuncDescriptor("Numeric Functions", "Avg", "Avg(«Set»[, «Numeric Expression»])", "Returns the average value of a numeric expression evaluated over a set."));
                mdxFuncs.Add("COALESCEEMPTY", new FuncDescriptor("Numeric Functions", "CoalesceEmpty", "CoalesceEmpty(«Numeric Expression»[, «Numeric Expression»]...)", "Coalesces an empty cell value to a number or a string."));
                mdxFuncs.Add("CORRELATION", new FuncDescriptor("Numeric Functions", "Correlation", "Correlation(«Set», «Numeric Expression»[, «Numeric Expression»])", "Returns the correlation of two series evaluated over a set."));
                mdxFuncs.Add("COUNT", new FuncDescriptor("Numeric Functions", "Count", "Count(«Set»)", "Returns the number of dimensions in a cube, the number of levels in a dimension, the number of cells in a set, or the number of dimensions in a tuple."));
                mdxFuncs.Add("COVARIANCE", new FuncDescriptor("Numeric Functions", "Covariance", "Covariance(«Set», «Numeric Expression»[, «Numeric Expression»])", "Returns the population covariance of two series evaluated over a set, using the biased population formula."));
                mdxFuncs.Add("COVARIANCEN", new FuncDescriptor("Numeric Functions", "CovarianceN", "CovarianceN(«Set», «Numeric Expression»[, «Numeric Expression»])", "Returns the sample covariance of two series evaluated over a set, using the unbiased population formula."));
                mdxFuncs.Add("DISTINCTCOUNT", new FuncDescriptor("Numeric Functions", "DistinctCount", "DistinctCount(«Set»)", "Returns the count of tuples in a set, excluding duplicate tuples."));
                mdxFuncs.Add("IIF", new FuncDescriptor("Numeric Functions", "IIf", "IIf(«Logical Expression», «Expression1», «Expression2»)", "Returns one of two numeric or string values determined by a logical test."));
                mdxFuncs.Add("LINREGINTERCEPT", new FuncDescriptor("Numeric Functions", "LinRegIntercept", "LinRegIntercept(«Set», «Numeric Expression»[, «Numeric Expression»])", "Calculates the linear regression of a set and returns the value of b in the regression line y = ax + b."));
                mdxFuncs.Add("LINREGPOINT", new FuncDescriptor("Numeric Functions", "LinRegPoint", "LinRegPoint(«Numeric Expression», «Set», «Numeric Expression»[, «Numeric Expression»])", "Calculates the linear regression of a set and returns the value of y in the regression line y = ax + b."));
                mdxFuncs.Add("LINREGR2", new FuncDescriptor("Numeric Functions", "LinRegR2", "LinRegR2(«Set», «Numeric Expression»[, «Numeric Expression»])", "Calculates the linear regression of a set and returns R2 (the coefficient of determination)."));
                mdxFuncs.Add("LINREGSLOPE", new FuncDescriptor("Numeric Functions", "LinRegSlope", "LinRegSlope(«Set», «Numeric Expression»[, «Numeric Expression»])", "Calculates the linear regression of a set and returns the value of a in the regression line y = ax + b."));
                mdxFuncs.Add("LINREGVARIANCE", new FuncDescriptor("Numeric Functions", "LinRegVariance", "LinRegVariance(«Set», «Numeric Expression»[, «Numeric Expression»])", "Calculates the linear regression of a set and returns the variance associated with the regression line y = ax + b."));
                mdxFuncs.Add("LOOKUPCUBE", new FuncDescriptor("Numeric Functions", "LookupCube", "LookupCube(«Cube String», «Expression»)", "Returns the value of an MDX expression evaluated over another specified cube in the same database."));
                mdxFuncs.Add("MAX", new FuncDescriptor("Numeric Functions", "Max", "Max(«Set»[, «Numeric Expression»])", "Returns the maximum value of a numeric expression evaluated over a set."));
                mdxFuncs.Add("MEDIAN", new FuncDescriptor("Numeric Functions", "Median", "Median(«Set»[, «Numeric Expression»])", "Returns the median value of a numeric expression evaluated over a set."));
                mdxFuncs.Add("MIN", new FuncDescriptor("Numeric Functions", "Min", "Min(«Set»[, «Numeric Expression»])", "Returns the minimum value of a numeric expression evaluated over a set."));
                mdxFuncs.Add("ORDINAL", new FuncDescriptor("Numeric Functions", "Ordinal", "«Level».Ordinal", "Returns the zero-based ordinal value associated with a level."));
                mdxFuncs.Add("PREDICT", new FuncDescriptor("Numeric Functions", "Predict", "Predict(«Mining Model Name», «Numeric Expression»)", "Evaluates the string expression within the data mining model specified within the current coordinates."));
                mdxFuncs.Add("RANK", new FuncDescriptor("Numeric Functions", "Rank", "Rank(«Tuple», «Set»[, «Calc Expression»])", "Returns the one-based rank of a tuple in a set."));
                mdxFuncs.Add("ROLLUPCHILDREN", new FuncDescriptor("Numeric Functions", "RollupChildren", "RollupChildren(«Member», «String Expression»)", "Scans the children of the member parameter and applies the string expression operator to their evaluated value."));
                mdxFuncs.Add("STDDEV", new FuncDescriptor("Numeric Functions", "Stddev", "Stddev(«Set»[, «Numeric Expression»])", "Returns the sample standard deviation of a numeric expression evaluated over a set, using the unbiased population formula."));
                mdxFuncs.Add("STDDEVP", new FuncDescriptor("Numeric Functions", "StddevP", "StddevP(«Set»[, «Numeric Expression»])", "Returns the population standard deviation of a numeric expression evaluated over a set, using the biased population formula."));
                mdxFuncs.Add("STDEV", new FuncDescriptor("Numeric Functions", "Stdev", "Stdev(«Set»[, «Numeric Expression»])", "Returns the sample standard deviation of a numeric expression evaluated over a set, using the unbiased population formula."));
                mdxFuncs.Add("STDEVP", new FuncDescriptor("Numeric Functions", "StdevP", "StdevP(«Set»[, «Numeric Expression»])", "Returns the population standard deviation of a numeric expression evaluated over a set, using the biased population formula."));
                mdxFuncs.Add("STRTOVALUE", new FuncDescriptor("Numeric Functions", "StrToValue", "StrToValue(«String Expression»)", "Returns a value from a string expression."));
                mdxFuncs.Add("SUM", new FuncDescriptor("Numeric Functions", "Sum", "Sum(«Set»[, «Numeric Expression»])", "Returns the sum of a numeric expression evaluated over a set."));
                mdxFuncs.Add("VALUE", new FuncDescriptor("Numeric Functions", "Value", "«Member».Value", "Returns the value of a measure."));
                mdxFuncs.Add("VAR", new FuncDescriptor("Numeric Functions", "Var", "Var(«Set»[, «Numeric Expression»])", "Returns the sample variance of a numeric expression evaluated over a set, using the unbiased population formula."));
                mdxFuncs.Add("VARIANCE", new FuncDescriptor("Numeric Functions", "Variance", "Variance(«Set»[, «Numeric Expression»])", "Returns the sample variance of a numeric expression evaluated over a set, using the unbiased population formula."));
                mdxFuncs.Add("VARIANCEP", new FuncDescriptor("Numeric Functions", "VarianceP", "VarianceP(«Set»[, «Numeric Expression»])", "Returns the population variance of a numeric expression evaluated over a set, using the biased population formula."));
                mdxFuncs.Add("VARP", new FuncDescriptor("Numeric Functions", "VarP", "VaP(«Set»[, «Numeric Expression»])", "Returns the population variance of a numeric expression evaluated over a set, using the biased population formula."));
                mdxFuncs.Add("ADDCALCULATEDMEMBERS", new FuncDescriptor("Set Functions", "AddCalculatedMembers", "AddCalculatedMembers(«Set»)", "Adds calculated members to a set."));
                mdxFuncs.Add("ALLMEMBERS", new FuncDescriptor("Set Functions", "AllMembers", "«Dimension».AllMembers", "Returns a set containing all members of a specified dimension or level, including calculated members."));
                mdxFuncs.Add("ANCESTORS", new FuncDescriptor("Set Functions", "Ancestors", "Ancestors(«Member», «Level»)", "Returns the set of all ancestors of a specified member at a specified level or at a specified distance from the member."));
                mdxFuncs.Add("ASCENDANTS", new FuncDescriptor("Set Functions", "Ascendants", "Ascendants(«Member»)", "Returns the set of the ascendants of the member, including the member itself."));
                mdxFuncs.Add("AXIS", new FuncDescriptor("Set Functions", "Axis", "Axis(«Numeric Expression»)", "Returns the set associated with the main axis."));
                mdxFuncs.Add("BOTTOMCOUNT", new FuncDescriptor("Set Functions", "BottomCount", "BottomCount(«Set», «Count»[, «Numeric Expression»])", "Returns a specified number of items from the bottom of a set, optionally ordering the set first."));
                mdxFuncs.Add("BOTTOMPERCENT", new FuncDescriptor("Set Functions", "BottomPercent", "BottomPercent(«Set», «Percentage», «Numeric Expression»)", "Sorts a set and returns the bottom n elements whose cumulative total is at least a specified percentage."));
                mdxFuncs.Add("BOTTOMSUM", new FuncDescriptor("Set Functions", "BottomSum", "BottomSum(«Set», «Value», «Numeric Expression»)", "Sorts a set and returns the bottom n elements whose cumulative total is at least a specified value."));
                mdxFuncs.Add("CHILDREN", new FuncDescriptor("Set Functions", "Children", "«Member».Children", "Returns the children of a member."));
                mdxFuncs.Add("CROSSJOIN", new FuncDescriptor("Set Functions", "Crossjoin", "Crossjoin(«Set1», «Set2»)", "Returns the cross product of two sets."));
                mdxFuncs.Add("DESCENDANTS", new FuncDescriptor("Set Functions", "Descendants", "Descendants(«Member», [«Level»[, «Desc_flags»]])", "Returns the set of descendants of a member at a specified level or at a specified distance from a member, optionally including or excluding descendants in other levels."));
                mdxFuncs.Add("DISTINCT", new FuncDescriptor("Set Functions", "Distinct", "Distinct(«Set»)", "Eliminates duplicate tuples from a set."));
                mdxFuncs.Add("DRILLDOWNLEVEL", new FuncDescriptor("Set Functions", "DrilldownLevel", "DrilldownLevel(«Set»[, {«Level» | , «Index»}])", "Drills down the members of a set, at a specified level, to one level below.Alternatively, drills down on a specified dimension in the set."));
                mdxFuncs.Add("DRILLDOWNLEVELBOTTOM", new FuncDescriptor("Set Functions", "DrilldownLevelBottom", "DrilldownLevelBottom(«Set», «Count»[, [«Level»][, «Numeric Expression»]])", "Drills down the bottom n members of a set, at a specified level, to one level below."));
                mdxFuncs.Add("DRILLDOWNLEVELTOP", new FuncDescriptor("Set Functions", "DrilldownLevelTop", "DrilldownLevelTop(«Set», «Count»[, [«Level»][, «Numeric Expression»]])", "Drills down the top n members of a set, at a specified level, to one level below."));
                mdxFuncs.Add("DRILLDOWNMEMBER", new FuncDescriptor("Set Functions", "DrilldownMember", "DrilldownMember(«Set1», «Set2»[, RECURSIVE])", "Drills down the members in a set that are present in a second specified set."));
                mdxFuncs.Add("DRILLDOWNMEMBERBOTTOM", new FuncDescriptor("Set Functions", "DrilldownMemberBottom", "DrilldownMemberBottom(«Set1», «Set2», «Count»[, [«Numeric Expression»][, RECURSIVE]])", "Similar to DrilldownMember, except that it includes only the bottom n children."));
                mdxFuncs.Add("DRILLDOWNMEMBERTOP", new FuncDescriptor("Set Functions", "DrilldownMemberTop", "DrilldownMemberTop(«Set1», «Set2», «Count»[, [«Numeric Expression»][, RECURSIVE]])", "Similar to DrilldownMember, except that it includes only the top n children."));
                mdxFuncs.Add("DRILLUPLEVEL", new FuncDescriptor("Set Functions", "DrillupLevel", "DrillupLevel(«Set»[, «Level»])", "Drills up the members of a set that are below a specified level."));
                mdxFuncs.Add("DRILLUPMEMBER", new FuncDescriptor("Set Functions", "DrillupMember", "DrillupMember(«Set1», «Set2»)", "Drills up the members in a set that are present in a second specified set."));
                mdxFuncs.Add("EXCEPT", new FuncDescriptor("Set Functions", "Except", "Except(«Set1», «Set2»[, ALL])", "Finds the difference between two sets, optionally retaining duplicates."));
                mdxFuncs.Add("EXTRACT", new FuncDescriptor("Set Functions", "Extract", "Extract(«Set», «Dimension»[, «Dimension»...])", "Returns a set of tuples from extracted dimension elements. The opposite of Crossjoin."));
                mdxFuncs.Add("FILTER", new FuncDescriptor("Set Functions", "Filter", "Filter(«Set», «Search Condition»)", "Returns the set resulting from filtering a set based on a search condition."));
                mdxFuncs.Add("GENERATE", new FuncDescriptor("Set Functions", "Generate", "Generate(«Set1», «Set2»[, ALL]) or Generate(«Set», «String Expression»[, «Delimiter»])", "Applies a set to each member of another set and joins the resulting sets by union."));
                mdxFuncs.Add("HEAD", new FuncDescriptor("Set Functions", "Head", "Head(«Set»[, «Numeric Expression»])", "Returns the first specified number of elements in a set."));
                mdxFuncs.Add("HIERARCHIZE", new FuncDescriptor("Set Functions", "Hierarchize", "Hierarchize(«Set»[, POST])", "Orders the members of a set in a hierarchy."));
                mdxFuncs.Add("INTERSECT", new FuncDescriptor("Set Functions", "Intersect", "Intersect(«Set1», «Set2»[, ALL])", "Returns the intersection of two input sets, optionally retaining duplicates."));
                mdxFuncs.Add("LASTPERIODS", new FuncDescriptor("Set Functions", "LastPeriods", "LastPeriods(«Index»[, «Member»])", "Returns a set of members prior to and including a specified member."));
                mdxFuncs.Add("MTD", new FuncDescriptor("Set Functions", "Mtd", "Mtd([«Member»])", "A shortcut function for the PeriodsToDate function that specifies the level to be Month."));
                mdxFuncs.Add("NAMETOSET", new FuncDescriptor("Set Functions", "NameToSet", "NameToSet(«Member Name»)", "Returns a set containing a single member based on a string expression containing a member name."));
                mdxFuncs.Add("NONEMPTYCROSSJOIN", new FuncDescriptor("Set Functions", "NonEmptyCrossjoin", "NonEmptyCrossjoin(«Set1», «Set2»[, «Set3»...][, «Crossjoin Set Count»])", "Returns the cross product of two or more sets, excluding empty members."));
                mdxFuncs.Add("ORDER", new FuncDescriptor("Set Functions", "Order", "Order(«Set», {«String Expression» | «Numeric Expression»}[, ASC | DESC | BASC | BDESC])", "Arranges members of a set, optionally preserving or breaking the hierarchy."));
                mdxFuncs.Add("PERIODSTODATE", new FuncDescriptor("Set Functions", "PeriodsToDate", "PeriodsToDate([«Level»[, «Member»]])", "Returns a set of periods (members) from a specified level starting with the first period and ending with a specified member."));
                mdxFuncs.Add("QTD", new FuncDescriptor("Set Functions", "Qtd", "Qtd([«Member»])", "A shortcut function for the PeriodsToDate function that specifies the level to be Quarter."));
                mdxFuncs.Add("SIBLINGS", new FuncDescriptor("Set Functions", "Siblings", "«Member».Siblings", "Returns the siblings of a member, including the member itself."));
                mdxFuncs.Add("STRIPCALCULATEDMEMBERS", new FuncDescriptor("Set Functions", "StripCalculatedMembers", "StripCalculatedMembers(«Set»)", "Removes calculated members from a set."));
                mdxFuncs.Add("STRTOSET", new FuncDescriptor("Set Functions", "StrToSet", "StrToSet(«String Expression»)", "Constructs a set from a string expression."));
                mdxFuncs.Add("SUBSET", new FuncDescriptor("Set Functions", "Subset", "Subset(«Set», «Start»[, «Count»])", "Returns a subset of elements from a set."));
                mdxFuncs.Add("TAIL", new FuncDescriptor("Set Functions", "Tail", "Tail(«Set»[, «Count»])", "Returns a subset from the end of a set."));
                mdxFuncs.Add("TOGGLEDRILLSTATE", new FuncDescriptor("Set Functions", "ToggleDrillState", "ToggleDrillState(«Set1», «Set2»[, RECURSIVE])", "Toggles the drill state of members. This function is a combination of DrillupMember and DrilldownMember."));
                mdxFuncs.Add("TOPCOUNT", new FuncDescriptor("Set Functions", "TopCount", "TopCount(«Set», «Count»[, «Numeric Expression»])", "Returns a specified number of items from the top of a set, optionally ordering the set first."));
                mdxFuncs.Add("TOPPERCENT", new FuncDescriptor("Set Functions", "TopPercent", "TopPercent(«Set», «Percentage», «Numeric Expression»)", "Sorts a set and returns the top n elements whose cumulative total is at least a specified percentage."));
                mdxFuncs.Add("TOPSUM", new FuncDescriptor("Set Functions", "TopSum", "TopSum(«Set», «Value», «Numeric Expression»)", "Sorts a set and returns the top n elements whose cumulative total is at least a specified value."));
                mdxFuncs.Add("UNION", new FuncDescriptor("Set Functions", "Union", "Union(«Set1», «Set2»[, ALL])", "Returns the union of two sets, optionally retaining duplicates."));
                mdxFuncs.Add("VISUALTOTALS", new FuncDescriptor("Set Functions", "VisualTotals", "VisualTotals(«Set», «Pattern»)", "Dynamically totals child members specified in a set using a pattern for the total label in the result set."));
                mdxFuncs.Add("WTD", new FuncDescriptor("Set Functions", "Wtd", "Wtd([«Member»])", "A shortcut function for the PeriodsToDate function that specifies the level to be Week."));
                mdxFuncs.Add("YTD", new FuncDescriptor("Set Functions", "Ytd", "Ytd([«Member»])", "A shortcut function for the PeriodsToDate function that specifies the level to be Year."));
                mdxFuncs.Add("MEMBERTOSTR", new FuncDescriptor("String Functions", "MemberToStr", "MemberToStr(«Member»)", "Constructs a string from a member."));
                mdxFuncs.Add("NAME", new FuncDescriptor("String Functions", "Name", "«Dimension».Name or «Level».Name or «Hierarchy».Name", "Returns the name of a dimension, hierarchy, level, or member."));
                mdxFuncs.Add("PROPERTIES", new FuncDescriptor("String Functions", "Properties", "«Member».Properties(«String Expression»)", "Returns a string containing a member property value."));
                mdxFuncs.Add("SETTOSTR", new FuncDescriptor("String Functions", "SetToStr", "SetToStr(«Set»)", "Constructs a string from a set."));
                mdxFuncs.Add("TUPLETOSTR", new FuncDescriptor("String Functions", "TupleToStr", "TupleToStr(«Tuple»)", "Constructs a string from a tuple."));
                mdxFuncs.Add("UNIQUENAME", new FuncDescriptor("String Functions", "UniqueName", "«Dimension».UniqueName or «Level».UniqueName or «Hierarchy».UniqueName", "Returns the unique name of a dimension, level, or member."));
                mdxFuncs.Add("USERNAME", new FuncDescriptor("String Functions", "UserName", "UserName", "Returns the domain name and user name of the current connection."));
                mdxFuncs.Add("CURRENT", new FuncDescriptor("Tuple Functions", "Current", "«Set».Current", "Returns the current tuple from a set during an iteration."));
                mdxFuncs.Add("STRTOTUPLE", new FuncDescriptor("Tuple Functions", "StrToTuple", "StrToTuple(«String Expression»)", "Constructs a tuple from a string."));
            
            
            }
            // Accessing Handle inside this call creates the window if needed. The pass colors any
            // text already present and pushes one more undo entry on top of the base one.
            ProcessTextChanged();

            //
            // Define AutoCompleteList
            //
            this.m_AutoCompleteList = new AutoCompleteList();
            // The list is owner-drawn at a fixed item height of 16. SelectedIndexChanged
            // multiplies that height by the row offset to place the description tooltip beside the
            // selected row.
            this.m_AutoCompleteList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_AutoCompleteList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_AutoCompleteList.Font = new System.Drawing.Font("Tahoma", 8.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_AutoCompleteList.FormattingEnabled = true;
            this.m_AutoCompleteList.ItemHeight = 16;
            this.m_AutoCompleteList.Location = new System.Drawing.Point(60, 45);
            this.m_AutoCompleteList.Name = "autoCompleteList";
            this.m_AutoCompleteList.Size = new System.Drawing.Size(173, 182);
            // Left unsorted so items keep their insertion order; only explicit Sort calls and the
            // Sorted toggle in the letter branch reorder them.
            this.m_AutoCompleteList.Sorted = false;
            this.m_AutoCompleteList.TabIndex = 6;
            this.m_AutoCompleteList.UseTabStops = false;
            // Hidden until ProcessKeyPressEvent has items to show. Many key paths test Visible to
            // decide between list navigation and normal editing.
            this.m_AutoCompleteList.Visible = false;
            // Images are added under keys that the key-press handler later resolves with
            // IndexOfKey to pick each item's icon. ImageList key lookups ignore case, so
            // lower-case keys such as "function.png" find these entries.
            this.m_AutoCompleteList.ImageList = new ImageList();
            this.m_AutoCompleteList.ImageList.ColorDepth = ColorDepth.Depth24Bit;
            this.m_AutoCompleteList.ImageList.Images.Add("Dimension.png", Resources.dimension);
            this.m_AutoCompleteList.ImageList.Images.Add("Hierarchy.png", Resources.Hierarchy);
            this.m_AutoCompleteList.ImageList.Images.Add("MeasureDimension.png", Resources.MeasureDimension);
            this.m_AutoCompleteList.ImageList.Images.Add("Level.png", Resources.Level);
            this.m_AutoCompleteList.ImageList.Images.Add("Member.png", Resources.Member);
            this.m_AutoCompleteList.ImageList.Images.Add("Measure.png", Resources.Measure);
            this.m_AutoCompleteList.ImageList.Images.Add("Function.png", Resources.Function);
            this.m_AutoCompleteList.ImageList.Images.Add("Keyword.png", Resources.keyword);
            this.m_AutoCompleteList.ImageList.Images.Add("Cube.png", Resources.cube);
            this.m_AutoCompleteList.ImageList.Images.Add("ExcelName.png", Resources.ExcelName2);
            this.m_AutoCompleteList.ImageList.Images.Add("Filter.png", Resources.Filter2);

            // These handlers return focus to the editor after list interaction, commit the choice
            // on double-click and show descriptions as the selection moves.
            this.m_AutoCompleteList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_AutoCompleteList_KeyDown);
            this.m_AutoCompleteList.DoubleClick += new System.EventHandler(this.m_AutoCompleteList_DoubleClick);
            this.m_AutoCompleteList.SelectedIndexChanged += new System.EventHandler(this.m_AutoCompleteList_SelectedIndexChanged);
            // Added to the editor's own Controls, so its Location is set in the editor's client
            // coordinates.
            this.Controls.Add(this.m_AutoCompleteList);

        }


        /// <summary>
        /// Builds an alternation of the Excel names wrapped in angle brackets; for example, keys
        /// Total and Rate give "&lt;Total&gt;|&lt;Rate&gt;". Returns an empty string when no
        /// dictionary is set.
        /// </summary>
        public string GetExcelNamesRegExExpression()
        {
            string e = "";

            if (m_excelNames != null)
            {

                foreach (string n in m_excelNames.Keys)
                {
                    e += "<" + n + ">|";
                }

                // Drops the trailing bar left by the loop. ProcessTextChanged calls this only when
                // the dictionary has at least one entry.
                e = e.Substring(0, e.Length - 1);
            }
            return e;
        }

        /// <summary>
        /// Joins the dictionary keys into whole-word alternatives, so keys ABS and INT give
        /// "\bABS\b|\bINT\b". The keys go into the pattern exactly as they are.
        /// </summary>
        public string GetKeywordsRegExExpression(Dictionary<String, FuncDescriptor> funcs)
        {
            string e = "";

            foreach (KeyValuePair<String, FuncDescriptor> kvp in funcs)
            {
                e += "\\b" + kvp.Key + "\\b|";
            }

            // Removes the bar appended after the last key, so callers must pass a non-empty
            // dictionary.
            e = e.Substring(0, e.Length - 1);


            return e;
        }

        /// <summary>
        /// Builds the same whole-word alternation for a plain keyword list; for example, AND and OR
        /// give "\bAND\b|\bOR\b". The list must not be empty.
        /// </summary>
        public string GetKeywordsRegExExpression(List<String> keywords)
        {
            string e = "";

            foreach (String kw in keywords)
            {
                e += "\\b" + kw + "\\b|";
            }

            e = e.Substring(0, e.Length - 1);


            return e;
        }

        #region AutoCompleteList MemberFunctions

        /// <summary>
        /// Replaces the word before the caret with the chosen item and hides the list. It is used
        /// by Return, Tab, Space and the other commit keys, by ',' and '(' and by double-click.
        /// </summary>
        private void selectItem() {
            AutoCompleteListItem item = m_AutoCompleteList.SelectedItem as AutoCompleteListItem;
            if(item != null) {
                // An item's Tag, when present, carries the insertion text, so the display name and
                // the inserted syntax can differ: a measure shown as Sales inserts "[Sales]".
                string textToInsert = item.Text;
                if(item.Tag != null) {
                    textToInsert = item.Tag.ToString();
                }

                // GetCurrentWord stops at a dot, so after "[Date]." only the text after the dot is
                // replaced. The word is an empty string when the caret follows a delimiter, and
                // the item is then simply inserted at the caret.
                string currentWord = GetCurrentWord();
                if(currentWord != null) {
                    // Selecting the word and assigning an empty SelectedText deletes it, so the
                    // insertion lands where the word began. With a null word, which happens when
                    // the caret is at position 0, nothing is inserted.
                    SelectionStart -= currentWord.Length;
                    SelectionLength = currentWord.Length;
                    SelectedText = "";

                    SelectionLength = 0;
                    SelectedText = textToInsert;
                }
            }
            // The list is hidden in every case, even when no item was selected.
            m_AutoCompleteList.Hide();
        }

        /// <summary>
        /// Returns the selection when there is one, and otherwise the whole word around the caret,
        /// including characters to its right. F1 help uses it because the caret may sit inside a
        /// function name.
        /// </summary>
        public String GetCurrentWord2()
        {
            if (SelectedText.Length > 0)
                return SelectedText;

            return GetWord2(1, true, false);

        }

        /// <summary>
        /// Returns the word immediately left of the caret, stopping at a dot and not skipping
        /// whitespace. The result is empty right after a space or a dot, and null at position 0.
        /// </summary>
        public String GetCurrentWord()
        {
            return GetWord(1, true, false);
        }

        public String GetPrecedingWord()
        {
            return GetPrecedingWord(1);
        }

        /// <summary>
        /// Returns the cwords-th word back from the caret, skipping whitespace between words and
        /// letting dots join parts, so "[Date].[Year]" comes back as one word. Only that one word
        /// is returned, not the words between it and the caret.
        /// </summary>
        public String GetPrecedingWord(int cwords)
        {
            return GetWord(cwords, false, true);
        }


        /// <summary>
        /// Scans left from the caret. Letters, digits, '_' and, unless stopatdot is set, '.' belong
        /// to a word, and everything from a ']' back to its '[' is kept, so bracketed names
        /// containing spaces stay whole. For "[Date].[Year]" with the caret at the end, stopatdot
        /// true gives "[Year]" and false gives the whole text.
        /// </summary>
        private String GetWord(int cwords, bool stopatdot, bool skiptrailingwhitespaces)
        {
            // cur marks the last character of the word being read; the scan never looks right of
            // the caret.
            int cur = SelectionStart - 1;
            int st;
            while (true)
            {
                if (skiptrailingwhitespaces)
                {
                    while (cur >= 0 && char.IsWhiteSpace(Text, cur))
                    {
                        cur--;
                    }
                }
                // Null when the caret is at the start, or when only whitespace precedes it and
                // skipping is on.
                if (cur < 0)
                {
                    return null;
                }

                st = cur;

                // keep is true between a ']' and the matching '[' found further left, so any
                // character inside brackets, including spaces and dots, is taken into the word.
                bool keep = false;
                while (st >= 0)
                {
                    char c = Text[st];

                    if (keep)
                    {
                        if (c == '[')
                        {
                            keep = false;
                        }
                    }
                    else if (c == ']')
                    {
                        keep = true;
                    }
                    else
                    {
                        // With stopatdot a dot ends the word; otherwise a dot is accepted like a
                        // letter and the scan continues into the previous part.
                        if (!stopatdot || c != '.')
                        {
                            if (!(c == '.' || c == '_' || char.IsLetterOrDigit(c)))
                            {
                                break;
                            }
                        }
                        else
                            break;
                    }
                    st--;
                }

                // cwords counts down after each word. For cwords 2 the scan resumes at the
                // delimiter that stopped the first word, so "MEMBER [M]" read from its end gives
                // "MEMBER".
                cwords--;

                if (cwords == 0)
                    break;

                cur = st;

            }
            // st rests on the delimiter or at -1, so stepping forward one gives the word's first
            // character. When the character before the caret is itself a delimiter, st passes cur
            // and the length below is zero, which yields an empty string.
            st++;

            return Text.Substring(st, cur - st + 1); ;
        }


        /// <summary>
        /// Works like GetWord, but first moves cur right to the end of the word under the caret, so
        /// a caret after "Fil" in "Filter(x)" reads "Filter".
        /// </summary>
        private String GetWord2(int cwords, bool stopatdot, bool skiptrailingwhitespaces)
        {
            int cur = SelectionStart - 1;

            // Walks right until whitespace, a parenthesis, a comma or the end of the text, then
            // steps back one so cur sits on the word's last character. A caret right after a space
            // therefore reads the word before the space.
            if (cur >= 0)
            {
                while (true)
                {
                    if (cur >= Text.Length)
                    {
                        cur--;
                        break;
                    }

                    char cc = Text[cur];
                    if (char.IsWhiteSpace(cc) || cc == '(' || cc == ')' || cc == ',')
                    {
                        cur--;
                        break;
                    }

                    cur++;
                }
            }

            int st;
            while (true)
            {
                if (skiptrailingwhitespaces)
                {
                    while (cur >= 0 && char.IsWhiteSpace(Text, cur))
                    {
                        cur--;
                    }
                }
                if (cur < 0)
                {
                    return null;
                }

                st = cur;

                bool keep = false;
                while (st >= 0)
                {
                    char c = Text[st];

                    if (keep)
                    {
                        if (c == '[')
                        {
                            keep = false;
                        }
                    }
                    else
                        if (c == ']')
                        {
                            keep = true;
                        }
                        else
                        {
                            if (!stopatdot || c != '.')
                            {
                                if (!(c == '.' || c == '_' || char.IsLetterOrDigit(c)))
                                {
                                    break;
                                }
                            }
                            else
                                break;
                        }

                    st--;
                }


                cwords--;

                if (cwords == 0)
                    break;

                cur = st;

            }
            st++;

            // Reached when the last character is a delimiter such as a trailing dot. For "a." with
            // the caret at the end, st lands on index 2, past the text, and an empty string is
            // returned.
            if (st >= Text.Length)
                return "";

            return Text.Substring(st, cur - st + 1); ;
        }

        #endregion


        /// <summary>
        /// Classifies an identifier for completion: Measures, with or without brackets, is treated
        /// as a hierarchy and anything else as a member. ProcessKeyPressEvent uses
        /// CubeInfo.DetermineType, not this method.
        /// </summary>
        public virtual MDXDataType DetermineType(string id)
        {
            if (id.Equals("Measures", StringComparison.InvariantCultureIgnoreCase) || id.Equals("[Measures]", StringComparison.InvariantCultureIgnoreCase))
                return MDXDataType.Hierarchy;

           
            return MDXDataType.Member;
        }

        /// <summary>
        /// Recolors the whole text. Four passes collect segments in ColorCoding, the segments are
        /// converted to RTF and assigned in one step, and then scroll and selection are restored
        /// and the new RTF is pushed as an undo entry. The method does nothing while it is already
        /// running or while undo or redo restores text.
        /// </summary>
        public void ProcessTextChanged()
        {

            IntPtr hEvent = IntPtr.Zero;

            if (!m_changingFlag && !mInOnUndo)
            {
                try
                {

                    // Order matters: painting and the event mask are turned off before any change
                    // and are restored in the finally block, even if a pass throws.
                    SendMessage(Handle, WM_SETREDRAW, 0, IntPtr.Zero);
                    // The returned mask is kept so that the finally block can restore exactly what
                    // was set before.
                    hEvent = SendMessage(Handle, EM_GETEVENTMASK, 0, IntPtr.Zero);
                    SendMessage(Handle, EM_SETEVENTMASK, 0, IntPtr.Zero);

                    // Set before Rtf is assigned so that the TextChanged raised by that assignment
                    // re-enters and returns immediately.
                    m_changingFlag = true;
                    m_ColorCoding.Clear();
                    int selectionStart = SelectionStart;
                    int selectionLength = SelectionLength;
                    // Saved because assigning Rtf resets selection and scroll; both are put back
                    // once the new RTF is in place.
                    int firstVisibleLine = TextBoxAPIHelper.GetFirstVisibleLine(this);

                    //////////////////////////mdx comments
                    Regex rxComments = new Regex(@"(//[^\n]*)|(/\*[^\*]*\*/)", RegexOptions.Compiled);
                    Match m = rxComments.Match(Text);
                    while (m.Success)
                    {
                        int start = m.Index;
                        int length = m.Length;

                        m_ColorCoding.ApplyColor(start, length, System.Drawing.Color.FromArgb(60, 150, 26));

                        m = m.NextMatch();
                    }

                    //////////////////////////mdx -- double quoted strings
                    rxComments = new Regex(@"""[^""\\\r\n]*(?:\\.[^""\\\r\n]*)*""", RegexOptions.Compiled);
                    // Matches double-quoted strings on one line and allows backslash escapes, so
                    // "a\"b" is one match. A match is colored only when FindSegment finds no
                    // segment already recorded for that range.
                    m = rxComments.Match(Text);
                    while (m.Success)
                    {
                        int start = m.Index;
                        int length = m.Length;

                        if (m_ColorCoding.FindSegment(start, start + length) == null)
                            m_ColorCoding.ApplyColor(start, length, System.Drawing.Color.FromArgb(127, 127, 127));

                        m = m.NextMatch();
                    }

                    /////////////////////////functions 

                    int pos = 0;
                    // The capture group makes Split return the delimiters as separate elements,
                    // along with empty strings between adjacent delimiters. The lengths of all
                    // elements therefore add up to the text length, and pos stays equal to each
                    // token's offset. For "Sum(x)" the elements are "Sum", "(", "x", ")" and "" at
                    // offsets 0, 3, 4, 5 and 6.
                    Regex rx = new Regex(@"([\n \t{}'=().,:;*])", RegexOptions.Compiled);
                    string[] tokens = rx.Split(Text);

                    foreach (string s in tokens)
                    {
                        // Tokens are upper-cased for lookup, so case does not matter. The checks
                        // are separate ifs rather than a chain, but the FindSegment test makes the
                        // first matching table win: a token in both a function table and the
                        // keyword list gets the function color.
                        if (mdxFuncs.ContainsKey(s.ToUpper()))
                            if (m_ColorCoding.FindSegment(pos, pos + s.Length) == null)
                                m_ColorCoding.ApplyColor(pos, s.Length, System.Drawing.Color.FromArgb(176, 24, 24));

                        if (excelFuncs.ContainsKey(s.ToUpper()))
                            if (m_ColorCoding.FindSegment(pos, pos + s.Length) == null)
                                m_ColorCoding.ApplyColor(pos, s.Length, System.Drawing.Color.FromArgb(176, 24, 24));


                        if (vbaFuncs.ContainsKey(s.ToUpper()))
                            if (m_ColorCoding.FindSegment(pos, pos + s.Length) == null)
                                m_ColorCoding.ApplyColor(pos, s.Length, System.Drawing.Color.FromArgb(176, 24, 24));
                        
                    

                        // Keywords get their own color, while brackets, numbers and other tokens
                        // that match nothing stay uncolored. A name such as "[Sum]" stays one
                        // token, because brackets are not delimiters.
                        if (mdxKeywords.Contains(s.ToUpper()))
                            if (m_ColorCoding.FindSegment(pos, pos + s.Length) == null)
                                m_ColorCoding.ApplyColor(pos, s.Length, System.Drawing.Color.FromArgb(23, 87, 157));

                        // Advances by every element, including delimiters and empty strings, to
                        // keep pos aligned with the text.
                        pos += s.Length;



                    }

                    /////////////////////////highligt Excel Names

                    if (m_excelNames != null && m_excelNames.Count > 0 && GetExcelNamesRegExExpression() != "")
                    {
                        // Matches angle-bracketed references made of one letter, a nonzero digit
                        // and any further digits, such as "<C12>" but not "<C0>" or "<AB1>". It
                        // also matches any Excel name from the dictionary in angle brackets.
                        rxComments = new Regex(@"(<[a-zA-Z][1-9][0-9]*>|" + GetExcelNamesRegExExpression() + ")", RegexOptions.Compiled);
                        m = rxComments.Match(Text);
                        while (m.Success)
                        {
                            int start = m.Index;
                            int length = m.Length;

                            if (m_ColorCoding.FindSegment(start, start + length) == null)
                                m_ColorCoding.ApplyColor(start, length, System.Drawing.Color.FromArgb(23, 87, 157));

                            m = m.NextMatch();
                        }
                    }


                    /////////////////////////




                    string rtf = m_ColorCoding.ConvertToRTF(Text);

                    // This assignment raises TextChanged, which the m_changingFlag check turns
                    // into a no-op. The new RTF also resets selection and scroll, which the steps
                    // that follow restore.
                    Rtf = rtf;

                    // to ensure scroll position stability, we need to put is back on the saved row
                    int newFVL = TextBoxAPIHelper.GetFirstVisibleLine(this);
                    // Scrolls by the difference one line at a time. If the first visible line was
                    // 10 before the assignment and is 0 after it, ScrollLineDown runs ten times;
                    // equal values run neither loop.
                    if (newFVL > firstVisibleLine)
                    {
                        for (int i = 0; i < newFVL - firstVisibleLine; i++)
                            TextBoxAPIHelper.ScrollLineUp(this);
                    }
                    else
                    {
                        for (int i = 0; i < firstVisibleLine - newFVL; i++)
                            TextBoxAPIHelper.ScrollLineDown(this);
                    }


                    // Indices saved before the pass stay valid, because the recolor changes
                    // formatting only and not the characters.
                    SelectionStart = selectionStart;
                    SelectionLength = selectionLength;
                    // Resets the insertion color at the restored caret, so newly typed characters
                    // start out black until the next recolor.
                    SelectionColor = Color.Black;

                    firstVisibleLine = TextBoxAPIHelper.GetFirstVisibleLine(this);

                    // Every completed recolor becomes an undo step holding the colored RTF and the
                    // caret position, and any pending redo is discarded.
                    mUndoStack.Push(new UndoRedoEntry(Rtf, selectionStart, 0));
                    mRedoStack.Clear();

                }
                finally
                {
                    // Runs even after an exception: it clears the reentry flag, restores the saved
                    // mask, re-enables painting and invalidates the control so it repaints once.
                    m_changingFlag = false;
                    SendMessage(Handle, EM_SETEVENTMASK, 0, hEvent);
                    SendMessage(Handle, WM_SETREDRAW, 1, IntPtr.Zero);
                    Invalidate();
                }
            }

        }


        /// <summary>
        /// Handles key-down in two modes. With the completion list visible it navigates, commits or
        /// filters; otherwise it maps shortcuts to redo, indent, outdent, undo, plain-text paste
        /// and help. Setting Handled here also suppresses the matching key press, because
        /// ProcessKeyPressEvent copies this Handled value.
        /// </summary>
        public void ProcessKeyDownEvent(KeyEventArgs e)
        {
            m_KeyDown = e;

            // While the list is visible the shortcut branch is skipped entirely, so Ctrl+Z, Ctrl+V
            // and F1 are not handled by this method then.
            if (m_AutoCompleteList.Visible) {
                
                // Up and Down move the list selection within its bounds and are marked handled so
                // the caret in the text does not move.
                if(e.KeyCode == Keys.Up) {
                    HideToolTip();
                    if(m_AutoCompleteList.SelectedIndex > 0) {
                        m_AutoCompleteList.SelectedIndex--;
                    }
                    e.Handled = true;
                } else if(e.KeyCode == Keys.Down) {
                    HideToolTip();
                    if(m_AutoCompleteList.Visible) {
                        if(m_AutoCompleteList.SelectedIndex < m_AutoCompleteList.Items.Count - 1) {
                            m_AutoCompleteList.SelectedIndex++;
                        }
                        e.Handled = true;
                    }
                } else if(e.KeyValue < 48 || (e.KeyValue >= 58 && e.KeyValue <= 64) || (e.KeyValue >= 91 && e.KeyValue <= 96) || e.KeyValue > 122) {
                    // These commit keys insert the selected item. Only Return and Tab are
                    // consumed, so Space, OemPeriod, D9 and Oemcomma still type their character
                    // after the inserted text.
                    if(e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Space || e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.D9 || e.KeyCode == Keys.Oemcomma) {
                        HideToolTip();
                        selectItem();
                        if(e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab) {
                            e.Handled = true;
                        }
                    }

                    // Any other key in this group closes the list, but Shift or Control alone
                    // leaves it open so that a shifted or controlled key can follow.
                    if(e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.ControlKey) {
                        m_AutoCompleteList.Hide();
                    }
                } else {
                    // Appends the key's character to the word being typed and selects the first
                    // item that starts with it, ignoring case. SelectedIndex is reset to -1 first,
                    // so no stale selection remains when nothing matches.
                    string text2Find = GetCurrentWord() + (char)e.KeyValue;
                    m_AutoCompleteList.SelectedIndex = -1;

                    for(int i = 0; i < m_AutoCompleteList.Items.Count; i++) {
                        if(m_AutoCompleteList.Items[i].ToString().StartsWith(text2Find, StringComparison.InvariantCultureIgnoreCase)) {
                            m_AutoCompleteList.SelectedIndex = i;
                            break;
                        }
                    }
                }
            } else {
                // Ctrl+Y redoes. The modifier test is an exact match, so Ctrl+Shift+Y does nothing
                // here.
                if(e.KeyCode == Keys.Y && e.Modifiers == Keys.Control) {
                    MakeRedo();
                    e.Handled = true;
                }

                // Tab without Shift prefixes a tab to every line touched by the selection, even
                // when nothing is selected. The current line is then indented, rather than a tab
                // being inserted at the caret.
                if(e.KeyCode == Keys.Tab && !e.Shift) {
                    AddTextToSelection("\t");
                    e.Handled = true;
                }

                if(e.KeyCode == Keys.Tab && e.Shift) {
                    RemoveTextFromSelection("\t");
                    e.Handled = true;
                }

                // Alt+Backspace and Ctrl+Z both undo through the snapshot stacks.
                if(((e.KeyCode == Keys.Back && e.Modifiers == Keys.Alt)) || (e.KeyCode == Keys.Z && e.Modifiers == Keys.Control)) {
                    MakeUndo();
                    e.Handled = true;
                }

                // Ctrl+V is taken over so that only text is pasted, never formatted content.
                if(e.KeyCode == Keys.V && e.Modifiers == Keys.Control) {
                    InsertTextFromClipboard();
                    e.Handled = true;
                }

                if(e.KeyCode == Keys.F1) {
                    ShowHelp();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Opens the compiled help file in a Help folder beside the executing assembly.
        /// </summary>
        private void ShowHelp() {
            // CodeBase is a URI, so it goes through Uri.LocalPath to become a file path before its
            // directory is taken.
            string helpFile = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), @"Help\MdxHelp.chm");

            string currentWord = GetCurrentWord2();
            // Only names in the MDX table get a topic. The topic file is the word as typed plus
            // ".htm", so "Filter" opens "Filter.htm"; anything else opens the table of contents.
            if(!string.IsNullOrEmpty(currentWord) && MdxFuncs.ContainsKey(currentWord.ToUpper())) {
                Help.ShowHelp(null, helpFile, currentWord + ".htm");
            } else {
                Help.ShowHelp(null, helpFile, HelpNavigator.TableOfContents);
            }
        }

        /// <summary>
        /// Decides on each key press what the completion list shows, whether a signature tooltip
        /// appears and whether a closing bracket is matched, using the KeyEventArgs saved by the
        /// preceding key-down. It runs while applyColorCoding is false, so text it inserts does not
        /// trigger a recolor.
        /// </summary>
        public void ProcessKeyPressEvent(KeyPressEventArgs eKeyPress)
        {

            AdomdConnection cn = m_cn;
            // Copies the key-down decision, so keys consumed in ProcessKeyDownEvent, such as
            // Return while the list is open, are not inserted as characters.
            eKeyPress.Handled = m_KeyDown.Handled;

            bool needsUpdate = false;

            char key = eKeyPress.KeyChar;
            KeyEventArgs e = m_KeyDown;

            // While the list is open only '(' and ',' are processed here, since the key-down
            // filtering and commit logic has already dealt with other keys.
            if (!m_AutoCompleteList.Visible || key == '(' || key == ',')
            {
                // Backspace hides the tooltip, and hides the list unless the caret is past index 1
                // and follows a letter or digit.
                if (e.KeyCode == Keys.Back)
                {
                    HideToolTip();

                    if (!(SelectionStart > 1 && Char.IsLetterOrDigit(Text[SelectionStart - 1])))
                    {
                        m_AutoCompleteList.Hide();
                    }

                }
                else if (')' != key && '}' != key  && ']' != key)
                {
                    // A dot asks for the members of the object named before it. The key press
                    // arrives before the dot is inserted, so GetPrecedingWord reads the full
                    // dotted name, for example "[Date].[Year]".
                    if (Keys.OemPeriod == e.KeyCode)
                    {
                        string prev = GetPrecedingWord();
                        string prev2 = GetPrecedingWord(2);
                        
                        // After "MEMBER" the name being typed defines a new member, so no list is
                        // offered; for "MEMBER [M]" the second word back is "MEMBER".
                        if (prev2 != null && prev2.Equals("MEMBER", StringComparison.InvariantCultureIgnoreCase))
                            return;

                        MDXDataType t = MDXDataType.Unknown;

                        CubeInfo ci = null;


                        // With a connection and a cube name the type comes from cube metadata
                        // through AdomdClientCubeInfo; otherwise a plain CubeInfo classifies the
                        // name.
                        if (cn != null && !String.IsNullOrEmpty(m_cubeName))
                            ci = new AdomdClientCubeInfo(m_cubeName, m_cn);
                        else
                            ci = new CubeInfo();


                        if (prev != null)
                            t = ci.DetermineType(prev);
                        
                        // The list is rebuilt from scratch, and needsUpdate makes the end of this
                        // method position and show it if anything was added.
                        m_AutoCompleteList.Items.Clear();
                        needsUpdate = true;



                        //not using string constants so it's cheaper performance-wise

                        if (MDXDataType.Level == t)    // level
                        {
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Ordinal", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Name", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("UniqueName", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Members", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("AllMembers", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Sort();
                        }
                        else if (MDXDataType.Member == t)  //Member
                        {
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("UniqueName", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Name", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Dimension", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Level", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("FirstChild", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("FirstSibling", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("LastChild", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("LastSibling", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Lead", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("NextMember", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Parent", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Properties", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("PrevMember", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Value", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Children", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Sort();
                        }


                        // Measures is checked before the type branches, so for it only the cube's
                        // measures are listed. Each is inserted by its unique name without the
                        // "[Measures]." prefix, so "[Measures].[Sales]" inserts "[Sales]".
                        if (prev != null && (prev.Equals("Measures", StringComparison.InvariantCultureIgnoreCase) ||
                                             prev.Equals("[Measures]", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            if (cn != null && !String.IsNullOrEmpty(m_cubeName))
                            {
                                foreach (Measure mm in cn.Cubes[m_cubeName].Measures)
                                {
                                    m_AutoCompleteList.Items.Add(new AutoCompleteListItem(mm.Name, m_AutoCompleteList.ImageList.Images.IndexOfKey("Measure.png"), mm.UniqueName.Replace("[Measures].", "")));
                                }
                            }
                        }
                        else if (MDXDataType.Level == t)
                        {
                            // For a level, its first members are listed after the sorted function
                            // names, unsorted, each inserted as its name in brackets. The search
                            // stops at the first level whose unique name matches.
                            if (cn != null && !String.IsNullOrEmpty(m_cubeName))
                            {
                                CubeDef cube = cn.Cubes[m_cubeName];
                                bool found = false;
                                foreach (Dimension d in cube.Dimensions)
                                {
                                    foreach (Hierarchy h in d.Hierarchies)
                                    {

                                        foreach (Level r in h.Levels)
                                        {
                                            if (r.UniqueName.Equals(prev, StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                found = true;

                                                // GetMembers(0, 20) asks for 20 members starting at
                                                // index 0, which caps the list length for large
                                                // levels.
                                                foreach (Member mm in r.GetMembers(0, 20))
                                                {
                                                    m_AutoCompleteList.Items.Add(new AutoCompleteListItem(mm.Name, m_AutoCompleteList.ImageList.Images.IndexOfKey("Member.png"), String.Format("[{0}]",mm.Name)));
                                                }
                                                break;
                                            }

                                        }



                                    }

                                    if (found)
                                        break;

                                }

                            }
                        }
                        else if ( MDXDataType.Hierarchy == t)
                        {
                            // Hierarchies get navigation functions, sorted, followed by metadata
                            // items appended in the order they are found.
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("DefaultMember", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("CurrentMember", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Name", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("UniqueName", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Members", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("AllMembers", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Levels", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Sort();


                            // Lists the levels of the hierarchy whose unique name matches, as
                            // bracketed level names.
                            if (cn != null && !String.IsNullOrEmpty(m_cubeName))
                            {
                                foreach (Dimension d in cn.Cubes[m_cubeName].Dimensions)
                                {
                                    foreach (Hierarchy h in d.Hierarchies)
                                    {
                                        if (h.UniqueName.Equals(prev, StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            foreach (Level ll in h.Levels)
                                            {
                                                m_AutoCompleteList.Items.Add(new AutoCompleteListItem(ll.Name, m_AutoCompleteList.ImageList.Images.IndexOfKey("Level.png"), String.Format("[{0}]", ll.Name)));
                                            }
                                        }



                                    }

                                }
                            }


                            // Searches all dimensions again for members to list; the loop ends
                            // after the first qualifying level.
                            if (cn != null && !String.IsNullOrEmpty(m_cubeName))
                            {
                                CubeDef cube = cn.Cubes[m_cubeName];
                                bool found = false;
                                foreach (Dimension d in cube.Dimensions)
                                {
                                    foreach (Hierarchy h in d.Hierarchies)
                                    {

                                        foreach (Level r in h.Levels)
                                        {
                                            // && binds tighter than ||, so a level qualifies if
                                            // its own unique name matches, or if the hierarchy's
                                            // unique name matches and the hierarchy has one level,
                                            // or two levels where the first is an All level and
                                            // this one is the second. A hierarchy with an All
                                            // level and one real level therefore lists that
                                            // level's members directly.
                                            if (r.UniqueName.Equals(prev, StringComparison.InvariantCultureIgnoreCase) ||
                                                (h.Levels.Count == 1 || (h.Levels.Count == 2 && h.Levels[0].LevelType == LevelTypeEnum.All && r.UniqueName == h.Levels[1].UniqueName)) &&
                                                h.UniqueName.Equals(prev, StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                found = true;
                                                foreach (Member mm in r.GetMembers(0, 20))
                                                {
                                                    m_AutoCompleteList.Items.Add(new AutoCompleteListItem(mm.Name, m_AutoCompleteList.ImageList.Images.IndexOfKey("Member.png"), String.Format("[{0}]",mm.Name)));
                                                }
                                                break;
                                            }
                                        }
                                    }

                                    if (found)
                                        break;
                                }

                            }

                             // and these are our virtual hierarchies that holds members that are defined in partial queries as "filter" so info provider API can work
                            foreach (MdMember vm in m_pivotTableVariables.VariableMembersList)
                            {
                                // Filter members from the pivot table variables are matched by
                                // exact, case-sensitive comparison, unlike the metadata lookups
                                // above.
                                if (vm.HierarchyUniqueName == prev)
                                {
                                    // Strips the hierarchy name and the dot after it, so "[H].[X]"
                                    // under hierarchy "[H]" inserts "[X]".
                                    string vvv = vm.UniqueName.Substring(prev.Length + 1);
                                    m_AutoCompleteList.Items.Add(new AutoCompleteListItem(vm.Name, m_AutoCompleteList.ImageList.Images.IndexOfKey("Filter.png"), vvv));
                                   
                                }
                            }


                        
                        
                        }
                        else if (MDXDataType.Dimension == t)
                        {

                            // A dimension gets the same sorted function names as a hierarchy
                            // before its hierarchies are appended.
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("DefaultMember", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("CurrentMember", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Name", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("UniqueName", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Members", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("AllMembers", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Levels", m_AutoCompleteList.ImageList.Images.IndexOfKey("function.png")));
                            m_AutoCompleteList.Sort();

                            // The hierarchies of the dimension whose unique name matches are
                            // appended as bracketed names.
                            if (cn != null && !String.IsNullOrEmpty(m_cubeName))
                            {
                                foreach (Dimension d in cn.Cubes[m_cubeName].Dimensions)
                                {
                                    if (d.UniqueName.Equals(prev, StringComparison.InvariantCultureIgnoreCase))
                                    {



                                        foreach (Hierarchy h in d.Hierarchies)
                                        {
                                                m_AutoCompleteList.Items.Add(new AutoCompleteListItem(h.Name, m_AutoCompleteList.ImageList.Images.IndexOfKey("Hierarchy.png"), String.Format("[{0}]", h.Name)));
                                        }
                                    }
                                }
                            }



                        }
                        
                        
                    }
                    else if (',' == key)
                    {
                        // With the list open, a comma commits the selected item before the comma
                        // itself is typed.
                        if (m_AutoCompleteList.Visible) {
                            selectItem();
                        }
                    }
                    else if ('(' == key)
                    {
                        // An opening parenthesis first commits any open list choice, so the
                        // function name is complete before its tooltip is looked up.
                        if (m_AutoCompleteList.Visible) {
                            selectItem();
                        }

                        // The '(' is not yet in the text, so the current word is the name just
                        // typed or inserted.
                        string prevWord = GetCurrentWord();

                        FuncDescriptor fd;

                        // The tables are tried in the order MDX, Excel, VBA, so a name found in
                        // more than one shows the MDX signature. Only descriptors whose syntax
                        // contains '(' qualify.
                        if (prevWord != null)
                            if ((fd = FindFuncDescriptor(prevWord, mdxFuncs)) != null ||
                                (fd = FindFuncDescriptor(prevWord, excelFuncs)) != null ||
                                (fd = FindFuncDescriptor(prevWord, vbaFuncs)) != null)
                                ShowToolTip(fd);

                    }
                    else if ('[' == key)
                    {
                        // After '[' the list offers dimension names. Each Tag ends with ']' and
                        // the typed '[' will precede the caret, so choosing Product yields
                        // "[Product]".
                        m_AutoCompleteList.Items.Clear();
                                needsUpdate = true;

                                // Without a cube only the Measures entry is offered. With one, the
                                // measure dimension appears as Measures and every other dimension
                                // appears under its own name.
                                if (cn != null && !String.IsNullOrEmpty(m_cubeName))
                                {
                                    foreach (Dimension d in cn.Cubes[m_cubeName].Dimensions)
                                    {
                                        if (d.DimensionType == DimensionTypeEnum.Measure )
                                        {
                                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Measures", m_AutoCompleteList.ImageList.Images.IndexOfKey("MeasureDimension.png"), "Measures]"));
                                        }
                                        else
                                        {
                                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem(d.Name, m_AutoCompleteList.ImageList.Images.IndexOfKey("Dimension.png"), String.Format("{0}]", d.Name)));
                                        }
                                    }
                                }
                                else
                                {
                                    m_AutoCompleteList.Items.Add(new AutoCompleteListItem("Measures", m_AutoCompleteList.ImageList.Images.IndexOfKey("MeasureDimension.png"), "Measures]"));
                                }
                        
                    }
                    else if ('<' == key)
                    {
                                // Lists the Excel names after '<'. Each Tag ends with '>', so the
                                // typed '<' and the choice together form "<Name>".
                                if (m_excelNames != null)
                                {
                                    m_AutoCompleteList.Items.Clear();
                                    needsUpdate = true;


                                    foreach (string nn in m_excelNames.Keys)
                                    {

                                        m_AutoCompleteList.Items.Add(new AutoCompleteListItem(nn, m_AutoCompleteList.ImageList.Images.IndexOfKey("ExcelName.png"), String.Format("{0}>", nn)));
                                    }
                                }
                    }
                    else if (Keys.Return == e.KeyCode)
                    {
                        HideToolTip();

                    }
                    else if (Keys.Space == e.KeyCode)
                    {
                        // Space offers completions based on the words before the caret. The space
                        // is not yet inserted, so the preceding word is the one just finished.
                        m_AutoCompleteList.Items.Clear();
                        needsUpdate = true;

                        string prevWord = GetPrecedingWord();
                        string prevWord2 = GetPrecedingWord(2);
                        if (prevWord != null)
                        {
                            if (prevWord.Equals("FROM", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Cube names need an open connection with at least one cube.
                                // Otherwise a hint tooltip is shown instead, and the list stays
                                // empty and is not displayed.
                                if (cn != null && cn.State == ConnectionState.Open && cn.Cubes.Count > 0)
                                {
                                    foreach (Microsoft.AnalysisServices.AdomdClient.CubeDef c in cn.Cubes)
                                    {
                                        m_AutoCompleteList.Items.Add(new AutoCompleteListItem(c.Name, m_AutoCompleteList.ImageList.Images.IndexOfKey("Cube.png"), String.Format("[{0}]", c.Name)));
                                    }
                                }
                                else
                                {
                                    ShowToolTip("If you were connected to the server, you would've seen the list of cubes now");
                                }

                            }
                            else if (prevWord.Equals("ON", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // After ON, the axis choices are offered as keyword items.
                                int idx = m_AutoCompleteList.ImageList.Images.IndexOfKey("Keyword.png");

                                m_AutoCompleteList.Items.Add(new AutoCompleteListItem("0", idx));
                                m_AutoCompleteList.Items.Add(new AutoCompleteListItem("1", idx));
                                m_AutoCompleteList.Items.Add(new AutoCompleteListItem("COLUMNS", idx));
                                m_AutoCompleteList.Items.Add(new AutoCompleteListItem("ROWS", idx));

                            }
                            else
                                if (prevWord2 != null && prevWord2.Equals("FROM", StringComparison.InvariantCultureIgnoreCase))
                                {

                                    // When the second word back is FROM, a cube name has just been
                                    // completed, as in "FROM [Sales] ", so the clauses that may
                                    // follow are offered.
                                    m_AutoCompleteList.Items.Add(new AutoCompleteListItem("WHERE", m_AutoCompleteList.ImageList.Images.IndexOfKey("Keyword.png")));
                                    m_AutoCompleteList.Items.Add(new AutoCompleteListItem("CELL PROPERTIES", m_AutoCompleteList.ImageList.Images.IndexOfKey("Keyword.png")));
                                }
                        }
                    }
                    else if (!e.Control && !e.Alt && char.IsLetter(key)) //any letter
                    {
                        // A letter opens the list only at the start of a word. When the previous
                        // character is a letter the list is not rebuilt, so typing "Su" builds the
                        // list on "S" and leaves "u" to the key-down filter.
                        bool ignore = false;

                        if (SelectionStart > 0 && char.IsLetter(Text[SelectionStart - 1]))
                            ignore = true;

                        if (!ignore)
                        {
                            m_AutoCompleteList.Items.Clear();
                            needsUpdate = true;

                            //functions -- users methods first
                            String text2Find = GetCurrentWord() + key;
                            // Built-in MDX functions are offered first, then keywords, VBA
                            // functions and Excel functions, all by case-insensitive prefix of the
                            // word plus the typed letter.
                            foreach (KeyValuePair<String, FuncDescriptor> kvp in mdxFuncs)
                            {
                                FuncDescriptor fd = kvp.Value;
                                if (fd.name.StartsWith(text2Find, StringComparison.InvariantCultureIgnoreCase))
                                    m_AutoCompleteList.Items.Add(new AutoCompleteListItem(fd.name, m_AutoCompleteList.ImageList.Images.IndexOfKey("Function.png")));
                            }

                            //keywords
                            foreach (string k in mdxKeywords)
                            {
                                Debug.Print(k);
                                if (k.StartsWith(text2Find, StringComparison.InvariantCultureIgnoreCase))
                                    m_AutoCompleteList.Items.Add(new AutoCompleteListItem(k, m_AutoCompleteList.ImageList.Images.IndexOfKey("Keyword.png")));
                            }

                            //functions - vba functions
                            foreach (KeyValuePair<String, FuncDescriptor> kvp in vbaFuncs)
                            {
                                FuncDescriptor fd = kvp.Value;
                                if (fd.name.StartsWith(text2Find, StringComparison.InvariantCultureIgnoreCase))
                                    m_AutoCompleteList.Items.Add(new AutoCompleteListItem(fd.name, m_AutoCompleteList.ImageList.Images.IndexOfKey("Function.png")));
                            }

                            //functions - excel functions
                            foreach (KeyValuePair<String, FuncDescriptor> kvp in excelFuncs)
                            {
                                FuncDescriptor fd = kvp.Value;
                                if (fd.name.StartsWith(text2Find, StringComparison.InvariantCultureIgnoreCase))
                                    m_AutoCompleteList.Items.Add(new AutoCompleteListItem(fd.name, m_AutoCompleteList.ImageList.Images.IndexOfKey("Function.png")));
                            }

                            // Turning Sorted on sorts the items already added. Turning it off
                            // again makes later additions, the dimensions below, go unsorted at
                            // the end.
                            m_AutoCompleteList.Sorted = true;
                            m_AutoCompleteList.Sorted = false;



                            // Dimensions whose names start with the prefix are added, each
                            // inserted by its unique name.
                            if (cn != null && !String.IsNullOrEmpty(m_cubeName))
                            {
                                foreach (Dimension d in cn.Cubes[m_cubeName].Dimensions)
                                {
                                    if (d.Name.StartsWith(text2Find, StringComparison.InvariantCultureIgnoreCase))
                                    {

                                        //dims
                                        if (d.DimensionType == DimensionTypeEnum.Measure)
                                        {
                                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem(d.Name, m_AutoCompleteList.ImageList.Images.IndexOfKey("MeasureDimension.png"), d.UniqueName));
                                        }
                                        else
                                        {
                                            m_AutoCompleteList.Items.Add(new AutoCompleteListItem(d.Name, m_AutoCompleteList.ImageList.Images.IndexOfKey("Dimension.png"), d.UniqueName));
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                else
                {
                    // For closing characters, close receives the matching opener and FindMatch
                    // searches backwards for it, counting nested pairs.
                    char close = '\0';
                    switch (key)
                    {
                        case ')':
                            close = '(';
                            break;
                        case ']':
                            close = '[';
                            break;
                        case '}':
                            close = '{';
                            break;
                        default:
                            break;
                    }

                    int pos = SelectionStart;
                    // If no opener is found, the character is typed normally and the text is
                    // recolored. If one is found, this method inserts the character itself.
                    int matchingIdx = FindMatch(key, close);
                    if (matchingIdx >= 0)
                    {
                        // The character is inserted here and marked handled below so that it
                        // appears once. Because applyColorCoding is false during this call, no
                        // recolor removes the shading applied next.
                        SelectedText = key.ToString();

                        // Shades the opener and the newly inserted closer with the same
                        // background, then places the caret just past the closer with no
                        // selection.
                        SelectionStart = matchingIdx;
                        SelectionLength = 1;
                        SelectionBackColor = Color.FromArgb(224, 224, 224);




                        SelectionStart = pos;
                        SelectionLength = 1;
                        SelectionBackColor = Color.FromArgb(224, 224, 224);

                        SelectionStart = pos + 1;
                        SelectionLength = 0;

                        // Stops the base control from inserting the character a second time, and
                        // keeps applyColorCoding false in OnKeyPress.
                        eKeyPress.Handled = true;

                        HideToolTip();
                    }

                }


                // The list is shown only when this key press rebuilt it and it has items; an empty
                // result leaves it hidden.
                if (needsUpdate && m_AutoCompleteList.Items.Count > 0)
                {

                    bool overflowBottom = false;
                    bool overflowRight = false;
                    if (!overflowBottom && !overflowRight) {
                        HideToolTip();

                        Point loc = this.GetPositionFromCharIndex(SelectionStart);

                        // The list goes below the caret line when the caret is in the upper half
                        // of the control, and above it otherwise. With a font height of 13.3 the
                        // offset is 14 + 4 = 18 pixels, so a caret at y 100 puts the list at y
                        // 118.
                        if(loc.Y < this.ClientSize.Height / 2) {
                            loc.Y += (int) Math.Ceiling(this.Font.GetHeight()) + 4;
                        } else {
                            loc.Y = loc.Y - m_AutoCompleteList.ClientSize.Height;
                        }
                        loc.X += 4;

                        // Shifted left when it would pass the right edge, so that its right side
                        // lines up with the client area.
                        if(loc.X + m_AutoCompleteList.ClientSize.Width > this.ClientRectangle.Right) {
                            loc.X = this.ClientRectangle.Right - m_AutoCompleteList.ClientSize.Width;
                        }

                        Point screenLoc = this.PointToScreen(loc);
                        m_AutoCompleteList.Location = this.PointToClient(screenLoc);

                        // Brought to the front before showing, so it is drawn above any other
                        // child controls.
                        m_AutoCompleteList.BringToFront();
                        m_AutoCompleteList.Show();
                        m_AutoCompleteList.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the unmatched c2 nearest to the left of the caret, or -1. The count
        /// starts at 1 for the character being typed, each c1 found raises it and each c2 lowers
        /// it. For "f(a(b)" with the caret at the end and ')' typed, the ')' at 5 makes 2, the '('
        /// at 3 makes 1 and the '(' at 1 makes 0, so 1 is returned. Brackets inside strings and
        /// comments are counted too.
        /// </summary>
        public int FindMatch(char c1, char c2)
        {
            int cur = SelectionStart - 1;

            int count = 1;

            while (cur >= 0)
            {
                if (Text[cur] == c2)
                {
                    count--;
                    if (count == 0)
                    {
                        return cur;
                    }
                }
                else
                    if (Text[cur] == c1)
                    {
                        count++;
                    }
                cur--;

            }


            return -1;
        }

        private void HideToolTip()
        {
            toolTip1.Hide(this);
        }

        /// <summary>
        /// Shows the descriptor's syntax as the title and its description as the text, just below
        /// the caret line, for four seconds.
        /// </summary>
        public void ShowToolTip(FuncDescriptor func)
        {
            Point pt = GetPositionFromCharIndex(SelectionStart);

            toolTip1.ToolTipTitle = func.syntax;
            
            toolTip1.Show(func.description, this, pt.X, pt.Y + Font.Height + 4, 4000);
        }
        /// <summary>
        /// Shows a plain message beside the caret, with the title cleared so that an earlier
        /// signature title does not remain.
        /// </summary>
        public void ShowToolTip(string text)
        {
            Point pt = GetPositionFromCharIndex(SelectionStart);

            toolTip1.ToolTipTitle = "";

            toolTip1.Show(text, this, pt.X + 5, pt.Y, 4000);
        }




        /// <summary>
        /// A linear scan with a case-insensitive name match that skips descriptors whose syntax has
        /// no '('. "sum" therefore finds Sum, while "Parent", written as «Member».Parent, yields
        /// null.
        /// </summary>
        private FuncDescriptor FindFuncDescriptor(String text, Dictionary<String, FuncDescriptor> funcs)
        {
            foreach (KeyValuePair<String, FuncDescriptor> kvp in funcs)
            {
                FuncDescriptor fd = kvp.Value;
                if (String.Compare(text, fd.name, true) == 0)
                    if (fd.syntax.Contains("("))
                        return fd;
            }

            return null;
        }


        /// <summary>
        /// Moves focus back to the editor so typing continues there, and shows the description of a
        /// selected function beside its row.
        /// </summary>
        private void m_AutoCompleteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Focus();

            ListBox box = (ListBox)sender;
            Point pt = new Point();
            pt.X = box.Left + box.Width + 5;
            // The row offset is the selected index minus the first visible index, times the item
            // height. Index 5 with index 2 at the top and a height of 16 gives 48 pixels below the
            // list's top.
            pt.Y = box.Top + box.ItemHeight * (box.SelectedIndex - box.TopIndex);

            

            // With no selection SelectedItems is empty and no tooltip is shown; keywords and
            // metadata items have no descriptor and show none either.
            if (box.SelectedItems.Count == 1)
            {
                FuncDescriptor fd;
                // Looks up the item's text in the order MDX, VBA, Excel, which differs from the
                // MDX, Excel, VBA order used when '(' is typed.
                if (mdxFuncs.ContainsKey(box.SelectedItems[0].ToString().ToUpper()))
                {
                    fd = mdxFuncs[box.SelectedItems[0].ToString().ToUpper()];
                    toolTip1.ToolTipTitle = fd.syntax;
                    toolTip1.Show(fd.description, this, pt, 4000);
                }
                else
                if (vbaFuncs.ContainsKey(box.SelectedItems[0].ToString().ToUpper()))
                {
                    fd = vbaFuncs[box.SelectedItems[0].ToString().ToUpper()];
                    toolTip1.ToolTipTitle = fd.syntax;
                    toolTip1.Show(fd.description, this, pt, 4000);
                }
                else
                    if (excelFuncs.ContainsKey(box.SelectedItems[0].ToString().ToUpper()))
                    {
                        fd = excelFuncs[box.SelectedItems[0].ToString().ToUpper()];
                        toolTip1.ToolTipTitle = fd.syntax;
                        toolTip1.Show(fd.description, this, pt, 4000);
                    }



            }

            m_AutoCompleteList.Refresh();
        }

        /// <summary>
        /// Commits only when exactly one item is selected, then hides the list and refocuses the
        /// editor.
        /// </summary>
        private void m_AutoCompleteList_DoubleClick(object sender, EventArgs e)
        {
            AutoCompleteList box = (AutoCompleteList)sender;
            if (box.SelectedItems.Count == 1)
            {
                selectItem();
                box.Hide();
                this.Focus();
            }
        }


        /// <summary>
        /// Keys pressed while the list holds focus are not processed by the list. Focus returns to
        /// the editor so that the next key goes through ProcessKeyDownEvent.
        /// </summary>
        private void m_AutoCompleteList_KeyDown(object sender, KeyEventArgs e)
        {
            this.Focus();
        }

        #region Undo Redo Functions

        /// <summary>
        /// Prefixes textToAdd to every line from the one holding the selection start to the one
        /// holding its last character, rebuilds the text and recolors it through Text2. The
        /// selection start stays at its index and the length grows by the prefix length once per
        /// line, so three lines with a tab each add 3.
        /// </summary>
        public void AddTextToSelection(string textToAdd)
        {
            int firstLine = GetLineFromCharIndex(SelectionStart);
            // Subtracting one keeps a selection that ends at the very start of a line from
            // indenting that line. With no selection, both indices give the caret's line.
            int lastLine = GetLineFromCharIndex(SelectionLength > 0 ? SelectionStart + SelectionLength - 1 : SelectionStart);

            int s = SelectionStart;
            int l = SelectionLength;

            string text = "";
            int idx = 0;
            // Lines gives the text split at line breaks, and rejoining with \n and dropping the
            // final one restores the same line structure.
            foreach (string line in Lines)
            {
                if (idx >= firstLine && idx <= lastLine)
                {
                    text += textToAdd + line + "\n";
                    l += textToAdd.Length;
                }
                else
                    text += line + "\n";

                idx++;
            }

            if (text.Length > 0)
                text = text.Substring(0, text.Length - 1);

            // Going through Text2 recolors the text and records one undo entry for the whole
            // operation.
            Text2 = text;
            SelectionStart = s;
            SelectionLength = l;
        }
        /// <summary>
        /// Removes textToRemove from the start of each line in range that begins with it, and keeps
        /// other lines as they are. The length shrinks by the removed amount per line and is held
        /// at zero or more.
        /// </summary>
        public void RemoveTextFromSelection(string textToRemove)
        {
            int firstLine = GetLineFromCharIndex(SelectionStart);
            // The end index here is not reduced by one, so a selection ending at the start of a
            // line includes that line.
            int lastLine = GetLineFromCharIndex(SelectionStart + SelectionLength);

            int s = SelectionStart;
            int l = SelectionLength;


            string text = "";
            int idx = 0;
            foreach (string line in Lines)
            {
                // Compares the line's prefix exactly, so a line that starts with spaces is left
                // unchanged when a tab is removed.
                if (idx >= firstLine && idx <= lastLine && line.Length >= textToRemove.Length && textToRemove == line.Substring(0, textToRemove.Length))
                {
                    text += line.Substring(textToRemove.Length) + "\n";
                    l -= textToRemove.Length;
                }
                else
                    text += line + "\n";

                idx++;
            }

            if (text.Length > 0)
                text = text.Substring(0, text.Length - 1);

            Text2 = text;
            SelectionStart = s;
            SelectionLength = l < 0 ? 0 : l;

        }


        /// <summary>
        /// Moves the top redo entry back onto the undo stack and restores its RTF and caret;
        /// nothing happens when the redo stack is empty.
        /// </summary>
        public void MakeRedo()
        {
            if (mRedoStack.Count > 0)
            {
                try
                {
                    // Window updates are locked while the stored RTF is assigned and unlocked in
                    // the finally block, which also clears mInOnUndo and refreshes.
                    NativeMethods.NestedLockWindowUpdate(this.Handle);
                    // Makes the TextChanged raised by the Rtf assignment skip ProcessTextChanged,
                    // so the restored snapshot is shown as stored and the redo stack is not
                    // cleared.
                    mInOnUndo = true;

                    UndoRedoEntry entry = mRedoStack.Pop();
                    mUndoStack.Push(entry);

                    Rtf = entry.RtfText;
                    SelectionStart = entry.SelectionStart;
                    SelectionLength = 0;
                }
                finally
                {
                    mInOnUndo = false;
                    NativeMethods.NestedUnlockWindowUpdate();
                    Refresh();
                }
            }

        }
        /// <summary>
        /// Moves the current top entry to the redo stack and shows the entry beneath it. With
        /// entries base, A and B, undo shows A and leaves base and A, with B ready for redo; undo
        /// never goes past the base entry.
        /// </summary>
        public void MakeUndo()
        {
            if (mUndoStack.Count > 1)
            {
                try
                {
                    NativeMethods.NestedLockWindowUpdate(this.Handle);
                    mInOnUndo = true;

                    mRedoStack.Push(mUndoStack.Pop());
                    UndoRedoEntry entry = mUndoStack.Peek();
                    Rtf = entry.RtfText;
                    SelectionStart = entry.SelectionStart;
                    SelectionLength = 0;
                }
                finally
                {
                    mInOnUndo = false;
                    NativeMethods.NestedUnlockWindowUpdate();
                    Refresh();
                }
            }

        }

        /// <summary>
        /// Inserts clipboard text at the selection, preferring Unicode text and falling back to
        /// plain text; other clipboard contents are ignored.
        /// </summary>
        public void InsertTextFromClipboard()
        {

            string text;
            IDataObject data = Clipboard.GetDataObject();

            if (data.GetDataPresent(DataFormats.UnicodeText))
            {
                text = (string)(data.GetData(DataFormats.UnicodeText));
                SelectedText = text;
            }
            else if (data.GetDataPresent(DataFormats.Text))
            {
                text = (string)(data.GetData(DataFormats.Text));
                SelectedText = text;
            }
        }

        /// <summary>
        /// Replaces both stacks and records the current content as the base entry, which MakeUndo
        /// never removes.
        /// </summary>
        public void InitUndoRedoBuffer()
        {
            mUndoStack = new Stack<UndoRedoEntry>();
            mRedoStack = new Stack<UndoRedoEntry>();
            mUndoStack.Push(new UndoRedoEntry(Rtf, SelectionStart, SelectionLength));
        }

        #endregion

        #region WndProc Handling Functions

        /// <summary>
        /// Calls the base first so TextChanged handlers see the change. The recolor then runs only
        /// when the last key press left applyColorCoding set, and any exception is shown in a
        /// message box instead of propagating.
        /// </summary>
        protected override void OnTextChanged(EventArgs e) {
            try {
                base.OnTextChanged(e);
                if(applyColorCoding) {
                    ProcessTextChanged();
                }
            } catch(Exception ex) {
                System.Windows.Forms.MessageBox.Show(FindForm(),ex.Message + "\n\n" + ex.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears applyColorCoding so that edits made while processing the key do not recolor, then
        /// sets it only if the key was not handled, so the character the base control inserts
        /// triggers a recolor.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            applyColorCoding = false;
            ProcessKeyPressEvent(e);
            if (!e.Handled)
                applyColorCoding = true;
            base.OnKeyPress(e);
        }
        /// <summary>
        /// Key-down processing runs before the base handler, so Handled set there can stop the
        /// default action; errors are shown in a message box.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try {
                ProcessKeyDownEvent(e);
                m_KeyDown = e;
                base.OnKeyDown(e);
            } catch(Exception ex) {
                System.Windows.Forms.MessageBox.Show(FindForm(),ex.Message + "\n\n" + ex.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // a click gives the box the keyboard, as Mono's TextBox takes it: Mono's RichTextBox does not
            // while its window holds no focus (after a dialog or the build's progress box has closed)
            if (!Focused)
                Focus();
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Any click in the text closes the completion list.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            m_AutoCompleteList.Hide();
            base.OnClick(e);
        }
        #endregion
   
    }
}
