/*
 * Holds one hierarchy's member selection together with its filter, top-count, sort and drill-down
 * options, and turns them into an MDX set expression. Members, levels, member functions and KPIs
 * sit in four separate lists. Selection and ExcludeSelection merge those lists by Id and Exclude
 * flag. GenerateMDX wraps the resulting set in FILTER, TOPCOUNT or BOTTOMCOUNT, ORDER or
 * HIERARCHIZE, and DRILLDOWNMEMBER calls, writing every opening name first and the closing
 * arguments in reverse. GenerateCrossJoinMDX joins several such settings into one cross join. The
 * remaining members serve IButtonListItemFormat: ToString gives the caption, and the class also
 * exposes a derived bold flag, an error string and stored colors.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Xml.Serialization;
using System.Reflection;
namespace OlapControls
{
    /// <summary>
    /// XmlInclude registers the two member function subtypes, so the XML serializer can write and
    /// read them inside the SelectedMemberFunctions list.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(MdMemberFunctionDescendants))]
    [XmlInclude(typeof(MdMemberFunctionLastPeriods))]
    [Obfuscation(ApplyToMembers = true, Feature = "renaming")]
    [Obfuscation(Feature = "properties renaming")]
    public class MemberBrowserSettings:IButtonListItemFormat
    {
        //PRIVATE ATTRIBUTES
        private MdHierarchy m_hierarchy;
        /// <summary>
        /// Each selected item carries an Id and an Exclude flag. The Id sets its position in
        /// Selection or ExcludeSelection, and the Exclude flag decides which of the two it goes to.
        /// </summary>
        private List<MdMember> selectedMembers = new List<MdMember>();
        private List<MdLevel> selectedLevels = new List<MdLevel>();
        private List<MdMemberFunction> selectedMemberFunctions = new List<MdMemberFunction>();
        private List<MdKpi> selectedKpis = new List<MdKpi>();
        /// <summary>
        /// With the defaults of SortOrder None, TopCountBy None and FilterBy None, GenerateMDX
        /// emits only the braced set, with no wrapping functions.
        /// </summary>
        private eSortOrder m_sortOrder = eSortOrder.None;
        private eTopCountType m_topCountType = eTopCountType.TopCount;
        private eSortBy m_sortBy = eSortBy.Field;
        private eTopCountBy m_topCountBy = eTopCountBy.None;
        private eFilterBy m_filterBy = eFilterBy.None;
        private eSortType m_sortType = eSortType.Numeric;
        private eSortFlag m_sortFlag = eSortFlag.BreakHierarchy;
        private double m_filterByValue = 0;
        private List<string> m_drillDownList = new List<string>();
        /// <summary>
        /// Field and expression strings are placed verbatim into the generated MDX.
        /// </summary>
        private string m_sortByExpression = "", m_sortByField = "";
        private string m_filterByField = "", m_filterByExpression = "";
        private eFilterOperator m_filterOperator = eFilterOperator.Equal;
        private string m_topCountByField = "", m_topCountByExpression = "";
        /// <summary>
        /// Item count for TOPCOUNT or BOTTOMCOUNT, and also the cap that SelectionCardinality
        /// applies whenever TopCountBy is not None.
        /// </summary>
        private int m_topCountCount = 10;
        private bool m_showAncestorsInMemberCaption = false;
        private string m_searchString = null;
        /// <summary>
        /// Changed only through setIsFilter; it switches ToString between the filter-style captions
        /// and the axis-style captions.
        /// </summary>
        private bool m_isFilter = false;
        /// <summary>
        /// Changed only through SetError and read back through getError.
        /// </summary>
        private string m_errorString = ""; 

        //ENUMS
        public enum eSortOrder { None, Descending, Ascending, BreakHierarchyDescending, BreakHierarchyAscending, Manual }
        /// <summary>
        /// BreakHierarchy puts a B in front of ASC or DESC in GenerateMDX, giving BASC or BDESC;
        /// PreserveHierarchy adds nothing.
        /// </summary>
        public enum eSortFlag { PreserveHierarchy, BreakHierarchy }
        public enum eSortType { Numeric, AlphaNumeric, Hierachy, DatabaseKey }
        public enum eSortBy { Field, Expression }
        public enum eTopCountType { TopCount, BottomCount }
        public enum eTopCountBy { None, Field, Expression }
        public enum eFilterBy { None, Field, Expression }
        public enum eFilterOperator { Equal, NotEqual, LessThan, LessThanOrEqual, GreaterThan, GreaterThanOrEqual, IsEmpty, NotIsEmpty }


        //CONSTRUCTOR
        public MemberBrowserSettings()
        {

        }

		/// <summary>
		/// True when the selection is small enough to show as individual members. That holds in
		/// three cases. First, 1 to 11 members with no levels and no functions. Second, exactly one
		/// level with Cardinality below 12 and no functions. Third, exactly one function and no
		/// levels, where the function is a Descendants whose Level is set and has Cardinality below
		/// 12, or a LastPeriods with fewer than 12 periods. For example, 11 members alone give true
		/// and 12 give false. KPIs are not looked at.
		/// </summary>
		public bool SelectionPopableFeaturesIndididualMembers
		{
			get 
            {
                if ((selectedLevels.Count == 0 && selectedMemberFunctions.Count == 0 && selectedMembers.Count > 0 && selectedMembers.Count < 12) ||
                    (selectedLevels.Count == 1 && selectedMemberFunctions.Count == 0 && selectedLevels[0].Cardinality < 12) ||
                    (selectedLevels.Count == 0 && selectedMemberFunctions.Count == 1 && 
                   ((selectedMemberFunctions[0] is MdMemberFunctionDescendants && (selectedMemberFunctions[0] as MdMemberFunctionDescendants).Level != null && (selectedMemberFunctions[0] as MdMemberFunctionDescendants).Level.Cardinality < 12) ||
                    (selectedMemberFunctions[0] is MdMemberFunctionLastPeriods && (selectedMemberFunctions[0] as MdMemberFunctionLastPeriods).PeriodsCount < 12))))
                    return true;
                else
                    return false;
            }
		}

        /// <summary>
        /// Estimates the number of items the selection produces. Each member counts 1 and each
        /// level counts its Cardinality. A Descendants function counts its Level's Cardinality when
        /// a Level is set, and a LastPeriods function counts its PeriodsCount. Excluded items are
        /// counted too, and KPIs are not. Example: 3 members, a level reporting 0 and 6 periods
        /// give 3+2+6 = 11, which becomes 10 when TopCountBy is set and TopCountCount is 10.
        /// </summary>
        public int SelectionCardinality
        {
            get
            {
                int cardinality = 0;

                if(selectedMembers.Count>0)
                {
                    cardinality += selectedMembers.Count;
                }

                if(selectedLevels.Count>=0)
                {
                    foreach(MdLevel level in selectedLevels)
                    {
                        // A level that reports zero cardinality counts as 2, so ToString never
                        // treats a selection containing it as having 0 or 1 items.
                        cardinality += (level.Cardinality == 0 ? 2 : level.Cardinality);
                    }
                }

                if(selectedMemberFunctions.Count>=0)
                {
                    foreach(MdMemberFunction mbf in selectedMemberFunctions)
                    {
                        // Functions of any other type add nothing to the estimate.
                        if(mbf is MdMemberFunctionDescendants)
                        {
                            if ((mbf as MdMemberFunctionDescendants).Level != null)
                            {
                                cardinality += (mbf as MdMemberFunctionDescendants).Level.Cardinality;
                            }
                        }
                        else if(mbf is MdMemberFunctionLastPeriods)
                        {
                            cardinality += (mbf as MdMemberFunctionLastPeriods).PeriodsCount;
                        }
                    }
                }

                // A top count returns at most TopCountCount items, so the estimate is capped at
                // that value.
                if (TopCountBy != eTopCountBy.None)
                    cardinality = Math.Min(cardinality, TopCountCount);

                return cardinality;
            }
        }
        public string SearchString
        {
            get { return m_searchString; }
            set { m_searchString = value; }
        }
        public bool ShowAncestorsInMemberCaption
        {
            get { return m_showAncestorsInMemberCaption; }
            set { m_showAncestorsInMemberCaption = value; }
        }
        public eSortFlag SortFlag
        {
            get { return m_sortFlag; }
            set { m_sortFlag = value; }
        }
        /// <summary>
        /// Builds a fresh list of the non-excluded items in Id order on every call. For each id
        /// from 1 up to the total item count of the four lists, it takes the first matching member,
        /// function, level and KPI, in that type order. It then appends every non-excluded item
        /// with Id 0, in list order. Example: a member with Id 2, a member with Id 0 and a level
        /// with Id 1 give [level, member 2, member 0]. An item whose Id is above the total count is
        /// not included. XmlIgnore keeps this derived list out of serialization.
        /// </summary>
        [XmlIgnore]
        public List<IMdObject> Selection
        {
            get
            {
                List<IMdObject> collection = new List<IMdObject>();

                for (int id = 1; id <= selectedMembers.Count + selectedMemberFunctions.Count + selectedLevels.Count + selectedKpis.Count; id++)
                {
                    foreach (MdMember member in selectedMembers)
                    {
                        if (member.Id == id && member.Exclude == false)
                        {
                            collection.Add(member);
                            break;
                        }
                    }

                    foreach (MdMemberFunction mf in selectedMemberFunctions)
                    {
                        if (mf.Id == id && mf.Exclude == false)
                        {
                            collection.Add(mf);
                            break;
                        }
                    }

                    foreach (MdLevel level in selectedLevels)
                    {
                        if (level.Id == id && level.Exclude == false)
                        {
                            collection.Add(level);
                            break;
                        }
                    }

                    foreach (MdKpi kpi in selectedKpis)
                    {
                        if (kpi.Id == id && kpi.Exclude == false)
                        {
                            collection.Add(kpi);
                            break;
                        }
                    }
                }

                // Items with no assigned Id (0) come after all the numbered ones.
                foreach (MdMember member in selectedMembers)
                {
                    if (member.Id == 0 && member.Exclude == false)
                    {
                        collection.Add(member);
                    }
                }

                foreach (MdMemberFunction mf in selectedMemberFunctions)
                {
                    if (mf.Id == 0 && mf.Exclude == false)
                    {
                        collection.Add(mf);
                    }
                }

                foreach (MdLevel level in selectedLevels)
                {
                    if (level.Id == 0 && level.Exclude == false)
                    {
                        collection.Add(level);
                    }
                }

                foreach (MdKpi kpi in selectedKpis)
                {
                    if (kpi.Id == 0 && kpi.Exclude == false)
                    {
                        collection.Add(kpi);
                    }
                }

                return collection;
            }
        }
        /// <summary>
        /// Uses the same ordering as Selection but takes the items whose Exclude flag is true.
        /// GenerateMDX subtracts this set from the included one.
        /// </summary>
        [XmlIgnore]
        public List<IMdObject> ExcludeSelection
        {
            get
            {
                List<IMdObject> collection = new List<IMdObject>();

                for (int id = 1; id <= selectedMembers.Count + selectedMemberFunctions.Count + selectedLevels.Count + selectedKpis.Count; id++)
                {
                    foreach (MdMember member in selectedMembers)
                    {
                        if (member.Id == id && member.Exclude == true)
                        {
                            collection.Add(member);
                            break;
                        }
                    }

                    foreach (MdMemberFunction mf in selectedMemberFunctions)
                    {
                        if (mf.Id == id && mf.Exclude == true)
                        {
                            collection.Add(mf);
                            break;
                        }
                    }

                    foreach (MdLevel level in selectedLevels)
                    {
                        if (level.Id == id && level.Exclude == true)
                        {
                            collection.Add(level);
                            break;
                        }
                    }

                    foreach (MdKpi kpi in selectedKpis)
                    {
                        if (kpi.Id == id && kpi.Exclude == true)
                        {
                            collection.Add(kpi);
                            break;
                        }
                    }
                }

                foreach (MdMember member in selectedMembers)
                {
                    if (member.Id == 0 && member.Exclude == true)
                    {
                        collection.Add(member);
                    }
                }

                foreach (MdMemberFunction mf in selectedMemberFunctions)
                {
                    if (mf.Id == 0 && mf.Exclude == true)
                    {
                        collection.Add(mf);
                    }
                }

                foreach (MdLevel level in selectedLevels)
                {
                    if (level.Id == 0 && level.Exclude == true)
                    {
                        collection.Add(level);
                    }
                }

                foreach (MdKpi kpi in selectedKpis)
                {
                    if (kpi.Id == 0 && kpi.Exclude == true)
                    {
                        collection.Add(kpi);
                    }
                }

                return collection;
            }
        }
        public List<MdKpi> SelectedKpis
        {
            get { return selectedKpis; }
            set { selectedKpis = value; }
        }

        /// <summary>
        /// Any entry makes GenerateMDX wrap the whole expression in
        /// ADDCALCULATEDMEMBERS(DRILLDOWNMEMBER(...,{entries},RECURSIVE)), with the entries written
        /// verbatim.
        /// </summary>
        public List<string> DrillDownList
        {
            get { return m_drillDownList; }
            set { m_drillDownList = value; }
        }


        /// <summary>
        /// When TopCountBy is Field, this text serves both as the Not IsEmpty test inside the
        /// top-count FILTER and as the ranking value. TopCountByExpression plays both parts when
        /// TopCountBy is Expression.
        /// </summary>
        public string TopCountByField
        {
            get { return m_topCountByField; }
            set { m_topCountByField = value; }
        }
        public string TopCountByExpression
        {
            get { return m_topCountByExpression; }
            set { m_topCountByExpression = value; }
        }
        public string SortByField
        {
            get { return m_sortByField; }
            set { m_sortByField = value; }
        }
        public int TopCountCount
        {
            get { return m_topCountCount; }
            set { m_topCountCount = value; }
        }
        public eFilterOperator FilterOperator
        {
            get { return m_filterOperator; }
            set { m_filterOperator = value; }
        }
        public string FilterByExpression
        {
            get { return m_filterByExpression; }
            set { m_filterByExpression = value; }
        }
        public string FilterByField
        {
            get { return m_filterByField; }
            set { m_filterByField = value; }
        }
        public double FilterByValue
        {
            get { return m_filterByValue; }
            set { m_filterByValue = value; }
        }
        public eFilterBy FilterBy
        {
            get { return m_filterBy; }
            set { m_filterBy = value; }
        }
        /// <summary>
        /// Hierachy selects HIERARCHIZE instead of ORDER. DatabaseKey sorts on the current member's
        /// Key property. Numeric sorts on SortByField or SortByExpression. AlphaNumeric sorts on
        /// the current member's Name.
        /// </summary>
        public eSortType SortType
        {
            get { return m_sortType; }
            set { m_sortType = value; }
        }
        public string SortByExpression
        {
            get { return m_sortByExpression; }
            set { m_sortByExpression = value; }
        }
      
        public eSortBy SortBy
        {
            get { return m_sortBy; }
            set { m_sortBy = value; }
        }
        public eTopCountBy TopCountBy
        {
            get { return m_topCountBy; }
            set { m_topCountBy = value; }
        }
        /// <summary>
        /// For Numeric and Name sorts, only Ascending gives ASC, and every other non-None value
        /// gives DESC. For DatabaseKey sorts, only Descending gives DESC. For Hierachy sorts, only
        /// Descending adds POST.
        /// </summary>
        public eSortOrder SortOrder
        {
            get { return m_sortOrder; }
            set { m_sortOrder = value; }
        }
        public eTopCountType TopCountType
        {
            get { return m_topCountType; }
            set { m_topCountType = value; }
        }
        /// <summary>
        /// GenerateMDX reads this hierarchy's UniqueName when sorting by key or name, and when no
        /// member, level or function is selected. ToString reads its Caption. It must therefore be
        /// set before either is called in those cases.
        /// </summary>
        public MdHierarchy Hierarchy
        {
            get { return m_hierarchy; }
            set { m_hierarchy = value; }
        }
        public List<MdLevel> SelectedLevels
        {
            get { return selectedLevels; }
            set { selectedLevels = value; }
        }
        public List<MdMemberFunction> SelectedMemberFunctions
        {
            get { return selectedMemberFunctions; }
            set { selectedMemberFunctions = value; }
        }
        public List<MdMember> SelectedMembers
        {
            get { return selectedMembers; }
            set { selectedMembers = value; }
        }

        /// <summary>
        /// Empties the four selection lists and leaves the hierarchy, sort, filter, top-count and
        /// drill-down settings as they are. Afterwards, GenerateSetMdxFromSelection falls back to
        /// the hierarchy's DefaultMember.
        /// </summary>
        public void Clear()
        {
            SelectedMembers.Clear();
            SelectedKpis.Clear();
            SelectedLevels.Clear();
            SelectedMemberFunctions.Clear();
        }


        /// <summary>
        /// Wraps each setting's MDX in braces, joins the results with * and drops the trailing *,
        /// so two settings producing A and B give "{A}*{B}". Chart placeholders are not replaced,
        /// and member functions are kept. The list must hold at least one settings object for the
        /// trailing * to be trimmed.
        /// </summary>
        public static string GenerateCrossJoinMDX(List<MemberBrowserSettings> listMemberBrowserSettings)
        {
            StringBuilder result = new StringBuilder();

            foreach (MemberBrowserSettings mbs in listMemberBrowserSettings)
                result.AppendFormat("{{{0}}}*", mbs.GenerateMDX(false));

            result.Length -= 1;            
            return result.ToString();
        }
        /// <summary>
        /// Shorthand that keeps member functions in the generated set.
        /// </summary>
        public string GenerateMDX(bool replaceChartPlaceholderMeasures)
        {
            return GenerateMDX(replaceChartPlaceholderMeasures, true);
        }

        /// <summary>
        /// Builds the expression from the inside out. It first writes the opening names in the
        /// order drill-down, sort, top count, filter. It then writes the braced set and its
        /// exclusions, followed by each function's arguments and closing parenthesis in reverse
        /// order, so the filter closes first and the drill-down last. Example: a Field filter with
        /// [Measures].[Sales] = 100, plus an Ascending Numeric sort on the same field with
        /// BreakHierarchy, gives
        /// ORDER(FILTER({set},[Measures].[Sales]=100),[Measures].[Sales],BASC).
        /// </summary>
        public string GenerateMDX(bool replaceChartPlaceholderMeasures, bool generateMicroChartMembers)
        {
            StringBuilder mdx = new StringBuilder();

            string sortFlag = (SortFlag == eSortFlag.BreakHierarchy ? "B" : "");

           
            if (this.DrillDownList.Count > 0)
            {
                mdx.Append("ADDCALCULATEDMEMBERS(DRILLDOWNMEMBER(");
            }

            //SORT
            if (this.SortOrder != eSortOrder.None)
            {
                // HIERARCHIZE serves the hierarchy sort, and ORDER serves every other sort type;
                // their arguments are appended near the end.
                if (this.SortType == eSortType.Hierachy)
                    mdx.Append("HIERARCHIZE(");
                else
                    mdx.Append("ORDER(");
            }

            //TOPCOUNT
            if (this.TopCountBy != eTopCountBy.None)
            {
                // A top count opens two calls: the outer TOPCOUNT or BOTTOMCOUNT, and an inner
                // FILTER that drops items whose ranking value is empty. Both are closed together
                // further down.
                if (this.TopCountType == eTopCountType.TopCount)
                    mdx.Append("TOPCOUNT(FILTER(");
                else
                    mdx.Append("BOTTOMCOUNT(FILTER(");
            }


            //FILTER   
            if (this.FilterBy != eFilterBy.None)
                mdx.Append("FILTER(");

            mdx.Append("{");
            mdx.Append(GenerateSetMdxFromSelection(Selection,replaceChartPlaceholderMeasures,generateMicroChartMembers));
            mdx.Append("}");

            // Excluded items become an MDX set difference, {included}-{excluded}, which sits
            // inside every wrapping function.
            if (ExcludeSelection.Count > 0)
            {
                mdx.Append("-{");
                mdx.Append(GenerateSetMdxFromSelection(ExcludeSelection,replaceChartPlaceholderMeasures,generateMicroChartMembers));
                mdx.Append("}");
            }


            if (this.FilterBy != eFilterBy.None)
            {
                if (this.FilterBy == eFilterBy.Field)
                {
                    string op = "";
                    // Maps the operator enum to its MDX comparison symbol, for example
                    // GreaterThanOrEqual to >=.
                    if (this.FilterOperator == eFilterOperator.Equal) op = "="; else
                    if (this.FilterOperator == eFilterOperator.GreaterThan) op = ">"; else
                    if (this.FilterOperator == eFilterOperator.GreaterThanOrEqual) op = ">="; else
                    if (this.FilterOperator == eFilterOperator.LessThan) op = "<"; else
                    if (this.FilterOperator == eFilterOperator.LessThanOrEqual) op = "<="; else
                    if (this.FilterOperator == eFilterOperator.NotEqual) op = "<>";

                    // The invariant culture fixes the number format, so 2.5 is written as 2.5
                    // whatever the thread culture.
                    mdx.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, ",{0}{1}{2})", this.FilterByField, op, this.FilterByValue);
                }
                else
                {
                    // An expression filter uses FilterByExpression as the whole condition, with no
                    // operator or value appended.
                    mdx.AppendFormat(",{0})", this.FilterByExpression);
                }
            }            

            //TOPCOUNT
            if (this.TopCountBy != eTopCountBy.None)
            {
                // Closes the inner FILTER with Not IsEmpty on the ranking value, then adds the
                // count and the ranking value. With count 10 and field F this appends ",Not
                // IsEmpty(F)),10,F)".
                mdx.AppendFormat(",Not IsEmpty({0}))", this.TopCountBy == eTopCountBy.Field ? this.TopCountByField : this.TopCountByExpression);
                mdx.Append("," + this.TopCountCount.ToString() + ",");

                if (this.TopCountBy == eTopCountBy.Field)
                {
                    mdx.Append(this.TopCountByField + ")");
                }

                else
                {
                    mdx.Append(this.TopCountByExpression + ")");
                }
            }

            //SORT
            if (this.SortOrder != eSortOrder.None)
            {
                // Sorts on the Key property of the hierarchy's current member. For a hierarchy
                // [Date].[Year], Descending with BreakHierarchy appends
                // ,[Date].[Year].CurrentMember.Properties("Key"),BDESC).
                if (this.SortType == eSortType.DatabaseKey)
                {
                    if (this.SortOrder == eSortOrder.Descending)
                        mdx.AppendFormat(",{0}.CurrentMember.Properties(\"Key\")," + sortFlag + "DESC)", this.Hierarchy.UniqueName);
                    else
                        mdx.AppendFormat(",{0}.CurrentMember.Properties(\"Key\")," + sortFlag + "ASC)", this.Hierarchy.UniqueName);
                }
                else if (this.SortType == eSortType.Hierachy)
                {
                    // HIERARCHIZE takes POST for Descending, which places children before their
                    // parents; any other order just closes the call.
                    if (this.SortOrder == eSortOrder.Descending)
                        mdx.Append(",POST)");
                    else
                        mdx.Append(")");
                }
                else if (this.SortType == eSortType.Numeric)
                {
                    if (this.SortBy == eSortBy.Expression)
                    {
                        mdx.Append("," + this.SortByExpression + ",");
                    }

                    else
                        mdx.Append("," + this.SortByField + ",");

                    if (this.SortOrder == eSortOrder.Ascending)
                        mdx.Append(sortFlag + "ASC");
                    else
                        mdx.Append(sortFlag + "DESC");

                    mdx.Append(")");
                }
                else
                {
                    // Any remaining sort type, AlphaNumeric included, orders on the current
                    // member's Name.
                    mdx.AppendFormat(",{0}.CurrentMember.Name,", this.Hierarchy.UniqueName);

                    if (this.SortOrder == eSortOrder.Ascending)
                        mdx.Append(sortFlag + "ASC");
                    else
                        mdx.Append(sortFlag + "DESC");

                    mdx.Append(")");
                }
            }

            if (this.DrillDownList.Count > 0)
            {
                // The drill-down entries form the second argument of DRILLDOWNMEMBER. RECURSIVE
                // closes that call, and the last parenthesis closes the ADDCALCULATEDMEMBERS
                // opened at the start.
                mdx.Append(",{");

                foreach (string el in DrillDownList)
                {
                    mdx.Append(el + ",");
                }
                mdx.Remove(mdx.Length - 1, 1);  // remove the extra comma in the end of the list
                mdx.Append("},RECURSIVE))");
            }

          
            return mdx.ToString();
        }

        /// <summary>
        /// Turns a list of selected objects into comma-separated MDX. A member becomes its unique
        /// name, or hierarchy.CurrentMember when it is flagged as current. A member function
        /// becomes its own MDX only when generateMicroChartMembers is true, and is dropped
        /// otherwise. A level becomes ADDCALCULATEDMEMBERS(level.MEMBERS). KPIs match none of the
        /// casts and add nothing. The trailing comma is trimmed only when something was written.
        /// </summary>
        private string GenerateSetMdxFromSelection(List<IMdObject> list, bool replaceChartPlaceholderMeasures, bool generateMicroChartMembers)
        {
            bool lastCharIsComma = false;
            StringBuilder result = new StringBuilder();

            foreach(IMdObject im in list)
            {
                MdMember member = im as MdMember;
                MdLevel level = im as MdLevel;
                MdMemberFunction mf = im as MdMemberFunction;
                
                if(member != null)
                {
                    if(member.IsCurrentMember == false)
                    {
                        string memberUniqueName = member.UniqueName;

                        // HACK - Microcharts are based on a calculated member in the [Measures] hierarchy.
                        //        Within a query expression, calculated members in a measure hierarchy override artificial 
                        //        calendar member calculations.  Consequently, until we can find a better way to aggregate
                        //        mnemonic dates, it is necessary to have two calls to GenerateMDX() -- one for the query expression
                        //        and one for the microchart calculation expression -- and depending on which one is being computed
                        //        replace the microchart placeholder member name for the actual microchart calculation member name
                        //        (i.e., "[Measures].[CHART]" vs. "[Measures].[ChartData_1 + ChartCaption_1]")
                        if (replaceChartPlaceholderMeasures)
                        {
                            // Inserts "ChartData_", CHART_DATA_GUID and a space after every
                            // "[Measures].[" in the name, so [Measures].[X] becomes
                            // [Measures].[ChartData_<CHART_DATA_GUID> X].
                            memberUniqueName = memberUniqueName.Replace("[Measures].[", string.Format("[Measures].[ChartData_{0} ", PivotTableControlSettings.CHART_DATA_GUID));
                            // A name written as [Measures].DefaultMember is turned into the
                            // bracketed ChartData DefaultMember name in the same way.
                            memberUniqueName = memberUniqueName.Replace("[Measures].DefaultMember", string.Format("[Measures].[ChartData_{0} DefaultMember]", PivotTableControlSettings.CHART_DATA_GUID));
                        }

                        result.Append(memberUniqueName + ",");
                        lastCharIsComma = true;
                    }

                    else
                    {
                        result.AppendFormat("{0}.CurrentMember,", member.HierarchyUniqueName);
                        lastCharIsComma = true;
                    }
                }
                else if(generateMicroChartMembers && mf != null)
                {
                    result.Append(mf.MDX + ",");
                    lastCharIsComma = true;
                }
                else if(level != null)
                {
                    result.AppendFormat("ADDCALCULATEDMEMBERS({0}.MEMBERS),", level.UniqueName);
                    lastCharIsComma = true;
                }
            }

            if (lastCharIsComma == true)
            {
                result.Remove(result.Length - 1, 1);
            }

            // This check uses the settings' own lists, not the list passed in. It therefore fires
            // only when no member, level or function is selected at all, even if KPIs are. A
            // selection whose items are all excluded produces {} instead.
            if (SelectedMemberFunctions.Count == 0 && SelectedMembers.Count == 0 && SelectedLevels.Count == 0)
            {
                // When chart placeholders are being replaced on a measures hierarchy, the default
                // is written as the ChartData default member, matching the renaming done for
                // members.
                if (replaceChartPlaceholderMeasures && Hierarchy.UniqueName.StartsWith("[Measures]"))
                {
                    result.AppendFormat("[Measures].[ChartData_{0} DefaultMember]", PivotTableControlSettings.CHART_DATA_GUID);
                }
                else
                {
                    result.AppendFormat("{0}.DefaultMember", Hierarchy.UniqueName);
                }
            }

            return result.ToString();
        }
        /// <summary>
        /// Reports whether the selection spans more than one level. Parent-child hierarchies always
        /// give false, and any drill-down entry gives true. Otherwise, any Descendants function
        /// with flags other than SELF gives true. The level names seen across members, LastPeriods
        /// anchor members, Descendants levels and selected levels are compared, and two different
        /// names give true. Any function that is not LastPeriods is cast directly to Descendants.
        /// </summary>
        private bool CheckIfSelectionHasMultipleLevels()
        {
            if (Hierarchy.Origin == MdHierarchy.eHierarchyOrigin.ParentChild)
            {
                return false;
            }

            if (DrillDownList.Count > 0)
            {
                return true;
            }

            // An empty levelName means nothing has been seen yet. Each item is compared with the
            // previous item's level, so members at Year and Quarter give true.
            string levelName = "";
            foreach (MdMember mm in SelectedMembers)
            {
                if (levelName != "" && levelName != mm.LevelName)
                {
                    return true;
                }

                levelName = mm.LevelName;
            }

            foreach (MdMemberFunction mf in selectedMemberFunctions)
            {
                if (mf is MdMemberFunctionLastPeriods)
                {
                    if (levelName != "" && levelName != mf.Member.LevelName)
                    {
                        return true;
                    }

                    levelName = mf.Member.LevelName;

                }
                else
                {
                    MdMemberFunctionDescendants mfd = (MdMemberFunctionDescendants)mf;

                    if (mfd.DescFlags != MdMemberFunctionDescendants.eDescFlags.SELF)
                        return true;

                    if (levelName != "" && levelName != mfd.Level.Name)
                    {
                        return true;
                    }

                    levelName = mfd.Level.Name;
                }
            }

            foreach (MdLevel lvl in SelectedLevels)
            {
                if (levelName != "" && levelName != lvl.Name)
                {
                    return true;
                }

                levelName = lvl.Name;
            }

            return false;
        }

        /// <summary>
        /// Builds the button caption. In filter mode, a measures hierarchy shows its Default, the
        /// single member's caption, or the hierarchy caption. Other hierarchies in filter mode show
        /// Default, the single member's caption, or Multiple Items. Outside filter mode, a single
        /// level or a single member function names itself. Every other case falls back to the
        /// hierarchy caption.
        /// </summary>
        public override string ToString()
        {
            if (m_isFilter)
            {
                if (m_hierarchy.Type == MdDimension.eDimensionType.Measure)
                {
                    if (selectedMembers.Count == 0)
                    {
                        return m_hierarchy.Caption + ":Default";
                    }
                    else if (selectedMembers.Count == 1 && !string.IsNullOrEmpty(selectedMembers[0].Caption))
                    {
                        return selectedMembers[0].Caption;
                    }
                    else
                    {
                        return m_hierarchy.Caption;
                    }
                }
                else
                {
                    // These choices rely on the SelectionCardinality estimate. A lone level with
                    // Cardinality 1 therefore shows Multiple Items, while a hierarchy Product with
                    // only the member Bikes shows Product:Bikes.
                    if (this.SelectionCardinality == 0)
                        return m_hierarchy.Caption + ":Default";
                    else if (this.SelectionCardinality == 1 && selectedMembers.Count == 1)
                        return m_hierarchy.Caption + ":" + selectedMembers[0].Caption;
                    else
                        return m_hierarchy.Caption + ":Multiple Items";
                }
            }
            else
            {
                // A single level takes precedence even when members or functions are also
                // selected.
                if (selectedLevels.Count == 1)
                    return selectedLevels[0].Caption;

                if (selectedMemberFunctions.Count == 1)
                {
                    if (selectedMemberFunctions[0] is MdMemberFunctionDescendants)
                    {
                        MdMemberFunctionDescendants mbfd = selectedMemberFunctions[0] as MdMemberFunctionDescendants;
                        // Level descendants show the level caption, AllDescendants shows
                        // "Descendants of" the member, and any other type shows "Leaves of" the
                        // member.
                        if (mbfd.DescendantsType == MdMemberFunctionDescendants.eDescendantsType.Level)
                            return mbfd.Level.Caption;

                        if (mbfd.DescendantsType == MdMemberFunctionDescendants.eDescendantsType.AllDescendants)
                            return string.Format("Descendants of {0}", mbfd.Member.Caption);

                        return string.Format("Leaves of {0}", mbfd.Member.Caption);
                    }
                    else if (selectedMemberFunctions[0] is MdMemberFunctionLastPeriods)
                    {
                        // A count of 6 gives "6 Periods " with a trailing space.
                        return (selectedMemberFunctions[0] as MdMemberFunctionLastPeriods).PeriodsCount + " Periods ";
                    }
                }
            }
            return m_hierarchy.Caption;
        }
       

        /// <summary>
        /// Bold is derived from whether any filter, top count or sort is active.
        /// </summary>
        public bool isBold()
        {
            return (this.FilterBy != eFilterBy.None || this.TopCountBy != eTopCountBy.None || this.SortOrder != eSortOrder.None);
        }

        public string getError()
        {
            return m_errorString;
        }
        public void SetError(string errorString)
        {
            m_errorString = errorString;
        }

        public void setBold(bool isBold)
        {
            
        }
        
        /// <summary>
        /// The color fields only store values for the IButtonListItemFormat getters and setters.
        /// Until set, each is the default Color, which is Color.Empty.
        /// </summary>
        System.Drawing.Color m_fontColor;
        public void setColor(System.Drawing.Color color)
        {
            m_fontColor = color;
        }

        public System.Drawing.Color getColor()
        {
            return m_fontColor;
        }

        System.Drawing.Color m_selectedButtonBorderColor;
        public void setSelectedButtonBorderColor(System.Drawing.Color color)
        {
            m_selectedButtonBorderColor = color;
        }

        public System.Drawing.Color getSelectedButtonBorderColor()
        {
            return m_selectedButtonBorderColor;
        }

        System.Drawing.Color m_selectedButtonBackgoundColor;
        public void setSelectedButtonBackgoundColor(System.Drawing.Color color)
        {
            m_selectedButtonBackgoundColor = color;
        }

        public System.Drawing.Color getSelectedButtonBackgoundColor()
        {
            return m_selectedButtonBackgoundColor;
        }

        System.Drawing.Color m_unselectedButtonBorderColor;
        public void setUnselectedButtonBorderColor(System.Drawing.Color color)
        {
            m_unselectedButtonBorderColor = color;
        }

        public System.Drawing.Color getUnselectedButtonBorderColor()
        {
            return m_unselectedButtonBorderColor;
        }

        System.Drawing.Color m_unselectedButtonBackgoundColor;
        public void setUnselectedButtonBackgoundColor(System.Drawing.Color color)
        {
            m_unselectedButtonBackgoundColor = color;
        }

        public System.Drawing.Color getUnselectedButtonBackgoundColor()
        {
            return m_unselectedButtonBackgoundColor;
        }

        /// <summary>
        /// Stored and returned as is; it affects neither the MDX generation nor the caption.
        /// </summary>
        private bool m_isDependent = false;
        public void setIsDependent(bool value)
        {
            m_isDependent = value;
        }

        public bool getIsDependent()
        {
            return m_isDependent;       
        }
        /// <summary>
        /// True switches ToString to the filter-style captions.
        /// </summary>
        public void setIsFilter(bool value)
        {
            m_isFilter = value;
        }
    }
}
