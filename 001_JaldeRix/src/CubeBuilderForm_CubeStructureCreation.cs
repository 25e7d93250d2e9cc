/*
 * Turns the user's choices into cube structure objects on this form. CeateTimeCalculations builds
 * MDX time-intelligence formulas for each selected abbreviation and adds them as
 * CubeCalculatedMember items to listViewCalculations. CeateTimeDimension and CeateBinDimension
 * insert a dimension node into treeViewCubeStructure and build Excel-style column formulas, using
 * the project culture's list separator between function arguments. They register those formulas
 * through AddNewCalculatedColumn, which appends a number to a name that clashes with a column of
 * m_QueryTable. Each new column is stored in m_cubeProject.CalculatedColumns, then added as a
 * level, and the builders call ProcessTransformationForQueryDataset afterwards.
 * GetDateTimeExcelFormula wraps a per-period formula in the prefix and suffix taken from the
 * project's member-name templates.
 */
using System;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using ActiveDatabaseSoftware.ActiveQueryBuilder;

using Microsoft.AnalysisServices;
using Microsoft.AnalysisServices.AdomdClient;

using CubeBuilder;

namespace JaldeRix
{
    public partial class CubeBuilderForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Loops over selectedCalculationAbbreviations and adds one calculated member to
        /// listViewCalculations for each entry. Each case picks an MDX template and a display
        /// format; the period cases first look up the matching level name in timeDimension. In the
        /// templates, {0} is the time dimension, {1} the calculation dimension, {2} the member
        /// being analysed and {3} the period level name or a window length. When
        /// useAbbAbbreviationAsMemberName is false, the names come from selectedCalculationNames at
        /// the same position, so both lists must be in the same order and the names list at least
        /// as long.
        /// </summary>
        private void CeateTimeCalculations(String timeDimensionName, CubeDimension timeDimension, String calculationDimensionName, String calculationMemberName, List<String> selectedCalculationNames, List<String> selectedCalculationAbbreviations, Boolean useAbbAbbreviationAsMemberName, Boolean isMeasure)
        {
            // Position of the current abbreviation, used to read the matching display name from
            // selectedCalculationNames.
            int x = 0;

            foreach (String calculationAbbreviation in selectedCalculationAbbreviations)
            {
                // Declared inside the loop so each abbreviation starts with empty values. An
                // abbreviation that matches no case keeps an empty formula and format, and a
                // member is still added with them.
                string calculationFormula = "", calculationFormatSDtring = "", lastPeriodLevelName = "";

                // Cases are grouped by the period level they need: general, year, quarter, month,
                // week and day.
                switch (calculationAbbreviation)
                {
                    #region "Gernel calculations"
                    case "Diff":
                    case "Diff%":
                        // Both cases compare the current time member with its first sibling, so
                        // they need no level lookup. Example with time "Time", dimension
                        // "Measures", member "Sales": ([Measures].[Sales], [Time].CurrentMember) -
                        // ([Measures].[Sales], [Time].FirstSibling).
                        if (calculationAbbreviation == "Diff")
                        {
                            calculationFormula = String.Format("([{1}].[{2}], [{0}].CurrentMember)\r\n    - \r\n([{1}].[{2}], [{0}].FirstSibling) \r\n", timeDimensionName, calculationDimensionName, calculationMemberName);
                            calculationFormatSDtring = "#,##0";
                        }
                        else
                        {
                            // The IIF returns NULL when the first sibling's value is 0, so the
                            // ratio is never divided by zero. The result is a fraction such as
                            // 0.125, shown as 12.5% by the "0.0%" format.
                            calculationFormula = String.Format("IIF( \r\n  ([{1}].[{2}], [{0}].FirstSibling) =0, \r\n  NULL,\r\n  (\r\n    ([{1}].[{2}], [{0}].CurrentMember)\r\n    - \r\n    ([{1}].[{2}], [{0}].FirstSibling) \r\n  )\r\n  / \r\n  ([{1}].[{2}], [{0}].FirstSibling)\r\n)\r\n", timeDimensionName, calculationDimensionName, calculationMemberName);
                            calculationFormatSDtring = "0.0%";
                        }
                        break;
                    #endregion

                    #region "Year calculations"
                    case "PY":
                    case "YoY":
                    case "YoY%":
                    case "YTD":

                        // Takes the first level of the time dimension whose type is YEAR. If none
                        // exists, lastPeriodLevelName stays empty and the formulas below refer to
                        // [time].[].
                        foreach (CubeLevel timeLevel in timeDimension.Levels)
                        {
                            if (timeLevel.LevelType == CubeLevel.eLevelType.YEAR)
                            {
                                lastPeriodLevelName = timeLevel.Name;
                                break;
                            }
                        }

                        if (calculationAbbreviation == "PY")
                        {
                            // ParallelPeriod with lag 1 at the year level returns the same
                            // position one year back, e.g. March of the previous year for a month
                            // member.
                            calculationFormula = String.Format("(ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "YoY")
                        {
                            // Current value minus the value of the parallel period one year back.
                            calculationFormula = String.Format("([{0}].CurrentMember,[{1}].[{2}]) \r\n  -\r\n(ParallelPeriod ([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "YoY%")
                        {
                            // Same difference divided by the prior-year value. The IIf yields NULL
                            // when the prior-year value is 0, which keeps the division from
                            // running.
                            calculationFormula = String.Format("IIf ( \r\n  (ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])=0,\r\n  NULL,\r\n  (\r\n    ([{0}].CurrentMember,[{1}].[{2}]) \r\n      -\r\n    (ParallelPeriod ([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n  )\r\n  /\r\n  (ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n)\r\n", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "0.0%";
                        }
                        else if (calculationAbbreviation == "YTD")
                        {
                            // PeriodsToDate at the year level gives all members from the start of
                            // the current member's year up to the current member, and Sum adds the
                            // member over them.
                            calculationFormula = String.Format("Sum(PeriodsToDate([{0}].[{3}],[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        break;
                    #endregion

                    #region "Quarter calculations"
                    case "PQ":
                    case "QoQ":
                    case "QoQ%":
                    case "QTD":

                        // Same lookup as for years, but for the first QUARTER level. The four
                        // quarter formulas that follow use the same templates as the year group
                        // with this level name.
                        foreach (CubeLevel timeLevel in timeDimension.Levels)
                        {
                            if (timeLevel.LevelType == CubeLevel.eLevelType.QUARTER)
                            {
                                lastPeriodLevelName = timeLevel.Name;
                                break;
                            }
                        }

                        if (calculationAbbreviation == "PQ")
                        {
                            // Value of the same position one quarter back, e.g. the second month
                            // of the previous quarter for a month member.
                            calculationFormula = String.Format("(ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "QoQ")
                        {
                            calculationFormula = String.Format("([{0}].CurrentMember,[{1}].[{2}]) \r\n  -\r\n(ParallelPeriod ([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "QoQ%")
                        {
                            // Growth against the previous quarter, with NULL instead of a division
                            // by a zero prior value.
                            calculationFormula = String.Format("IIf ( \r\n  (ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])=0,\r\n  NULL,\r\n  (\r\n    ([{0}].CurrentMember,[{1}].[{2}]) \r\n      -\r\n    (ParallelPeriod ([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n  )\r\n  /\r\n  (ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n)\r\n", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "0.0%";
                        }
                        else if (calculationAbbreviation == "QTD")
                        {
                            // Sums from the start of the current quarter up to the current member.
                            calculationFormula = String.Format("Sum(PeriodsToDate([{0}].[{3}],[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        break;
                    #endregion

                    #region "Month calculations"
                    case "PM":
                    case "MoM":
                    case "MoM%":
                    case "MTD":
                    case "3m MA":
                    case "6m MA":

                        // Finds the first MONTH level. The lookup also runs for the moving
                        // averages, which do not use the level name.
                        foreach (CubeLevel timeLevel in timeDimension.Levels)
                        {
                            if (timeLevel.LevelType == CubeLevel.eLevelType.MONTH)
                            {
                                lastPeriodLevelName = timeLevel.Name;
                                break;
                            }
                        }

                        if (calculationAbbreviation == "PM")
                        {
                            // Same value one month back at the month level.
                            calculationFormula = String.Format("(ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "MoM")
                        {
                            calculationFormula = String.Format("([{0}].CurrentMember,[{1}].[{2}]) \r\n  -\r\n(ParallelPeriod ([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "MoM%")
                        {
                            // Month-over-month growth as a fraction, NULL when last month's value
                            // is 0.
                            calculationFormula = String.Format("IIf ( \r\n  (ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])=0,\r\n  NULL,\r\n  (\r\n    ([{0}].CurrentMember,[{1}].[{2}]) \r\n      -\r\n    (ParallelPeriod ([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n  )\r\n  /\r\n  (ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n)\r\n", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "0.0%";
                        }
                        else if (calculationAbbreviation == "MTD")
                        {
                            // Sums from the start of the current month up to the current member,
                            // so it needs day-level members below the month.
                            calculationFormula = String.Format("Sum(PeriodsToDate([{0}].[{3}],[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "3m MA")
                        {
                            // The literal 3 fills {3}. LastPeriods(3, CurrentMember) returns the
                            // current member and the two before it at the same level, e.g. Jan,
                            // Feb and Mar for March, and Avg averages the member over them.
                            calculationFormula = String.Format("Avg(LastPeriods({3},[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, 3);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "6m MA")
                        {
                            // Same as the 3-month average with a window of 6 members ending at the
                            // current one.
                            calculationFormula = String.Format("Avg(LastPeriods({3},[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, 6);
                            calculationFormatSDtring = "#,##0";
                        }
                        break;
                    #endregion

                    #region "Week calculations"
                    case "PW":
                    case "WoW":
                    case "WoW%":
                    case "WTD":
                    case "4w MA":
                    case "50w MA":

                        // Finds the first WEEK level for the week formulas.
                        foreach (CubeLevel timeLevel in timeDimension.Levels)
                        {
                            if (timeLevel.LevelType == CubeLevel.eLevelType.WEEK)
                            {
                                lastPeriodLevelName = timeLevel.Name;
                                break;
                            }
                        }

                        if (calculationAbbreviation == "PW")
                        {
                            // Same value one week back at the week level.
                            calculationFormula = String.Format("(ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "WoW")
                        {
                            calculationFormula = String.Format("([{0}].CurrentMember,[{1}].[{2}]) \r\n  -\r\n(ParallelPeriod ([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "WoW%")
                        {
                            // Week-over-week growth, NULL when last week's value is 0.
                            calculationFormula = String.Format("IIf ( \r\n  (ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])=0,\r\n  NULL,\r\n  (\r\n    ([{0}].CurrentMember,[{1}].[{2}]) \r\n      -\r\n    (ParallelPeriod ([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n  )\r\n  /\r\n  (ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n)\r\n", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "0.0%";
                        }
                        else if (calculationAbbreviation == "WTD")
                        {
                            // Sums from the start of the current week up to the current member.
                            calculationFormula = String.Format("Sum(PeriodsToDate([{0}].[{3}],[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "4w MA")
                        {
                            // Average over the current member and the three before it.
                            calculationFormula = String.Format("Avg(LastPeriods({3},[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, 4);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "50w MA")
                        {
                            // Average over a 50-member window ending at the current member.
                            calculationFormula = String.Format("Avg(LastPeriods({3},[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, 50);
                            calculationFormatSDtring = "#,##0";
                        }
                        break;
                    #endregion

                    #region "Day calculations"
                    case "PD":
                    case "DoD":
                    case "DoD%":
                    case "100d MA":
                    case "38d MA":

                        // Finds the first DAY level. This group has no to-date case.
                        foreach (CubeLevel timeLevel in timeDimension.Levels)
                        {
                            if (timeLevel.LevelType == CubeLevel.eLevelType.DAY)
                            {
                                lastPeriodLevelName = timeLevel.Name;
                                break;
                            }
                        }

                        if (calculationAbbreviation == "PD")
                        {
                            // Same value one day back at the day level.
                            calculationFormula = String.Format("(ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "DoD" )
                        {
                            calculationFormula = String.Format("([{0}].CurrentMember,[{1}].[{2}]) \r\n  -\r\n(ParallelPeriod ([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "DoD%")
                        {
                            // Day-over-day growth, NULL when the previous day's value is 0.
                            calculationFormula = String.Format("IIf ( \r\n  (ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])=0,\r\n  NULL,\r\n  (\r\n    ([{0}].CurrentMember,[{1}].[{2}]) \r\n      -\r\n    (ParallelPeriod ([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n  )\r\n  /\r\n  (ParallelPeriod([{0}].[{3}],1,[{0}].CurrentMember),[{1}].[{2}])\r\n)\r\n", timeDimensionName, calculationDimensionName, calculationMemberName, lastPeriodLevelName);
                            calculationFormatSDtring = "0.0%";
                        }
                        else if (calculationAbbreviation == "100d MA")
                        {
                            // Average over the current member and the 99 before it. LastPeriods
                            // uses members at the current member's own level.
                            calculationFormula = String.Format("Avg(LastPeriods({3},[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, 100);
                            calculationFormatSDtring = "#,##0";
                        }
                        else if (calculationAbbreviation == "38d MA")
                        {
                            // Average over a 38-member window ending at the current member.
                            calculationFormula = String.Format("Avg(LastPeriods({3},[{0}].CurrentMember),[{1}].[{2}])", timeDimensionName, calculationDimensionName, calculationMemberName, 38);
                            calculationFormatSDtring = "#,##0";
                        }
                        break;
                        #endregion
                }

                // Uses the abbreviation itself, e.g. "YoY", or the display name at index x.
                string calculationName = useAbbAbbreviationAsMemberName
                                       ? calculationAbbreviation
                                       : selectedCalculationNames[x];

                if (isMeasure)
                {
                    // For a measure, the member name is put in front so calculations for different
                    // measures do not share a name, e.g. "Sales" and "YoY" give "Sales YoY".
                    calculationName = calculationMemberName + " " + calculationName;
                }

                // The calculation dimension name is wrapped in brackets, e.g. "[Measures]", before
                // it is passed in.
                CubeCalculatedMember cubeCalculatedMember = new CubeCalculatedMember(calculationName, calculationFormula, "", String.Format("[{0}]", calculationDimensionName), -1, calculationFormatSDtring);
                // Items.Add returns the new item, so Count - 1 on the next lines refers to the
                // item just added.
                listViewCalculations.Items.Add(cubeCalculatedMember.Name);
                // Stores the member object on the list item so later code can get the formula back
                // from the selection.
                listViewCalculations.Items[listViewCalculations.Items.Count - 1].Tag = cubeCalculatedMember;
                listViewCalculations.Items[listViewCalculations.Items.Count - 1].ImageKey = "Calculation.png";

                // Advances in step with the foreach so x always matches the abbreviation's
                // position.
                x += 1;
            }
        }

        /// <summary>
        /// Creates a Bin dimension whose only level groups a numeric field into buckets of binSize.
        /// It adds a text column for the bucket label, a numeric column used to sort it, a count
        /// measure on the field, and then calls ProcessTransformationForQueryDataset. Example:
        /// binSize 10 puts the value 37 in bucket 30, since INT(37/10)*10 = 30.
        /// </summary>
        private void CeateBinDimension(String binField, String dimensionName, Double binSize, String numberFormat, double min, double max)
        {
            CubeDimension cubeDimension = new CubeDimension(dimensionName, binField + " (bin)", CubeDimension.eDimensionType.Bin);
            // New dimensions are inserted into the children of the first child of the tree's first
            // root node.
            TreeNodeCollection nodeCollection = treeViewCubeStructure.Nodes[0].Nodes[0].Nodes;
            TreeNode treeNode = new TreeNode();

            // The culture comes from the project, not from the running thread, so formulas use
            // that culture's argument separator, e.g. ";" instead of ",".
            System.Globalization.CultureInfo  localeInfo = new System.Globalization.CultureInfo(m_cubeProject.CultureName);
            CubeDateTimeInfo dateTimeInfo = m_cubeProject.CubeDateTimeInfo;
            String listSeparator = localeInfo.TextInfo.ListSeparator;

            cubeDimension.HasAllMember = true;

            treeNode.Tag = cubeDimension;
            treeNode.Text = cubeDimension.Name;
            treeNode.ImageKey = "BinDimension.png";
            treeNode.SelectedImageKey = "BinDimension.png";
            int nodeGroupCount = nodeCollection.Count;
            // Inserted at Count - 1 so the node that was last in the collection stays last.
            nodeCollection.Insert(nodeGroupCount - 1, treeNode);


            // Starting name for the label column; AddNewCalculatedColumn may change it to make it
            // unique.
            string binFieldName = binField + " (bin)";

            // 0 - name, 1 - size, 2 - list separator, 3 - Number Format
            string binFiledCalculation = "TEXT(INT([{0}]/{1})*{1}{2}\"{3}\")";

            string binFieldNameFormula;
            string binSortFieldNameFormula;
            
            // Example: field "Age", size 10, separator ",", format "0" gives
            // TEXT(INT([Age]/10)*10,"0"). string.Format writes binSize using the current thread
            // culture, so 2.5 may appear as 2,5.
            binFieldNameFormula = string.Format(binFiledCalculation, binField, binSize, listSeparator, numberFormat);

            string binSortFieldName = binField + " Sort (bin)";
            // VALUE turns the formatted label back into a number, so buckets sort numerically (20
            // before 100) and not as text ("100" before "20").
            string binSortFieldCalculation = "VALUE(TEXT(INT(([{0}])/{1})*{1}{2}\"{3}\"))";

            binSortFieldNameFormula = string.Format(binSortFieldCalculation, binField, binSize, listSeparator, numberFormat);

            // Both names are passed by reference and may come back with a numeric suffix. The
            // level below must use the returned names.
            AddNewCalculatedColumn(ref binFieldName, CalculatedColumn.eCalculatedColumnFieldType.Text, binFieldNameFormula);
            AddNewCalculatedColumn(ref binSortFieldName, CalculatedColumn.eCalculatedColumnFieldType.Numeric, binSortFieldNameFormula);

            // The label column serves as both the level's display and key field, and the numeric
            // column is its sort field.
            AddNewLevel2(treeNode, cubeDimension, binFieldName, binFieldName, binSortFieldName, CubeLevel.eLevelType.Regular);

            // Adds a count measure on the original field.
            AddNewCountMeasure(binField);

            ProcessTransformationForQueryDataset();
        }

        /// <summary>
        /// Builds a Time dimension on dateField with one level for each flag set in timeLevels.
        /// Levels are added in a fixed order: year, half year, quarter, month, week, day. Each
        /// level's display formula comes from the project's member-name templates through
        /// GetDateTimeExcelFormula. Month, week and day also get a sort key column so their members
        /// sort in calendar order. A grey "new level" placeholder node is appended at the end.
        /// </summary>
        private void CeateTimeDimension(String dateField, String dimensionName, CreateTimeDimensionForm.eTimeLevels timeLevels)
        {
            CubeDimension cubeDimension = new CubeDimension(dimensionName, dateField, CubeDimension.eDimensionType.Time);
            TreeNodeCollection nodeCollection = treeViewCubeStructure.Nodes[0].Nodes[0].Nodes;
            TreeNode treeNode = new TreeNode();

            // Supplies the list separator and the date patterns for the day level's TEXT formulas.
            System.Globalization.CultureInfo localeInfo = new System.Globalization.CultureInfo(m_cubeProject.CultureName);

            CubeDateTimeInfo dateTimeInfo = m_cubeProject.CubeDateTimeInfo;
            String listSeparator = localeInfo.TextInfo.ListSeparator;

            cubeDimension.HasAllMember = true;

            treeNode.Tag = cubeDimension;
            treeNode.Text = cubeDimension.Name;
            treeNode.ImageKey = "TimeDimension.png";
            treeNode.SelectedImageKey = "TimeDimension.png";
            int nodeGroupCount = nodeCollection.Count;
            // Inserted before the last existing node, as in the bin dimension.
            nodeCollection.Insert(nodeGroupCount - 1, treeNode);

            String yearFormula;
            // The year placeholders are checked in the order {Year}, {YearLong}, {YearShort}. The
            // first two give four digits ("yyyy") and the last gives two ("yy").
            if (dateTimeInfo.YearMemberNameTemplate.Contains("{Year}"))
                yearFormula = GetDateTimeExcelFormula(dateTimeInfo.YearMemberNameTemplate, "{Year}", dateField, listSeparator, "TEXT([{0}]{1}\"yyyy\")");
            else if (dateTimeInfo.YearMemberNameTemplate.Contains("{YearLong}"))
                yearFormula = GetDateTimeExcelFormula(dateTimeInfo.YearMemberNameTemplate, "{YearLong}", dateField, listSeparator, "TEXT([{0}]{1}\"yyyy\")");
            else yearFormula = GetDateTimeExcelFormula(dateTimeInfo.YearMemberNameTemplate, "{YearShort}", dateField, listSeparator, "TEXT([{0}]{1}\"yy\")");

            // Month 7 gives INT(6/6)+1 = 2, and months 1 to 6 give 1. This template has no {1}, so
            // the list separator is not used.
            String halfYearFormula = GetDateTimeExcelFormula(dateTimeInfo.HalfYearMemberNameTemplate, "{HalfYear}", dateField, listSeparator, "INT((MONTH([{0}])-1)/6)+1");

            // Month 5 gives INT(4/3)+1 = 2, so the quarter is a number from 1 to 4.
            String quarterFormula = GetDateTimeExcelFormula(dateTimeInfo.QuarterMemberNameTemplate, "{Quarter}", dateField, listSeparator, "INT((MONTH([{0}])-1)/3)+1");

            String monthFormula;
            // "mmmm" gives the full month name, "mmm" the abbreviated name and "mm" the two-digit
            // number.
            if (dateTimeInfo.MonthMemberNameTemplate.Contains("{Month}"))
                monthFormula = GetDateTimeExcelFormula(dateTimeInfo.MonthMemberNameTemplate, "{Month}", dateField, listSeparator, "TEXT([{0}]{1}\"mmmm\")");
            else if (dateTimeInfo.MonthMemberNameTemplate.Contains("{MonthLong}"))
                monthFormula = GetDateTimeExcelFormula(dateTimeInfo.MonthMemberNameTemplate, "{MonthLong}", dateField, listSeparator, "TEXT([{0}]{1}\"mmmm\")");
            else if (dateTimeInfo.MonthMemberNameTemplate.Contains("{MonthShort}"))
                monthFormula = GetDateTimeExcelFormula(dateTimeInfo.MonthMemberNameTemplate, "{MonthShort}", dateField, listSeparator, "TEXT([{0}]{1}\"mmm\")");
            else monthFormula = GetDateTimeExcelFormula(dateTimeInfo.MonthMemberNameTemplate, "{MonthShort2}", dateField, listSeparator, "TEXT([{0}]{1}\"mm\")");

            // WEEKNUM takes a single argument here, so no separator is inserted.
            String weekFormula = GetDateTimeExcelFormula(dateTimeInfo.WeekMemberNameTemplate, "{Week}", dateField, listSeparator, "WEEKNUM([{0}])");

            String dateFormula = "";
            // The date pattern comes from the project culture. For the long pattern, each
            // apostrophe (.NET's quote for literal text) becomes "", the escaped quote inside an
            // Excel string literal, so TEXT sees that text quoted.
            if (dateTimeInfo.DateMemberNameTemplate.Contains("{Date}"))
                dateFormula = GetDateTimeExcelFormula(dateTimeInfo.DateMemberNameTemplate, "{Date}", dateField, listSeparator, "TEXT([{0}]{1}\"" + localeInfo.DateTimeFormat.ShortDatePattern + "\")");
            else if (dateTimeInfo.DateMemberNameTemplate.Contains("{DateLong}"))
                dateFormula = GetDateTimeExcelFormula(dateTimeInfo.DateMemberNameTemplate, "{DateLong}", dateField, listSeparator, "TEXT([{0}]{1}\"" + localeInfo.DateTimeFormat.LongDatePattern.Replace("'", "\"\"") + "\")");
            else dateFormula = GetDateTimeExcelFormula(dateTimeInfo.DateMemberNameTemplate, "{DateShort}", dateField, listSeparator, "TEXT([{0}]{1}\"" + localeInfo.DateTimeFormat.ShortDatePattern + "\")");

            // Set again before each level. An empty sortName tells AddNewCalculatedColumn to
            // create no sort column.
            string levelFieldName, sortName;

            // Flag test: the level is added only when every bit of the flag is set in timeLevels.
            // The year block is the only level block that calls
            // ProcessTransformationForQueryDataset itself.
            if (((int) timeLevels & (int) CreateTimeDimensionForm.eTimeLevels.tlYear) == (int) CreateTimeDimensionForm.eTimeLevels.tlYear)
            {
                levelFieldName = "YearName"; sortName = "";
                // The names are passed by reference so a clash with m_QueryTable turns "YearName"
                // into "YearName1" or higher, and AddNewLevel then receives the renamed field.
                AddNewCalculatedColumn(ref levelFieldName, ref sortName, CalculatedColumn.eCalculatedColumnFieldType.Text, yearFormula, "");
                AddNewLevel(treeNode, cubeDimension, dateTimeInfo.YearLevelName, levelFieldName, sortName, CubeLevel.eLevelType.YEAR);
                ProcessTransformationForQueryDataset();
            }

            if (((int)timeLevels & (int)CreateTimeDimensionForm.eTimeLevels.tlHalfYearNameNoYear) == (int)CreateTimeDimensionForm.eTimeLevels.tlHalfYearNameNoYear)
            {
                // Half-year number on its own, e.g. "2" or the template's text around it.
                levelFieldName = "HalfYearName"; sortName = "";
                AddNewCalculatedColumn(ref levelFieldName, ref sortName, CalculatedColumn.eCalculatedColumnFieldType.Text, halfYearFormula, "");
                AddNewLevel(treeNode, cubeDimension, dateTimeInfo.HalfYearLevelName, levelFieldName, sortName, CubeLevel.eLevelType.Regular);
            }

            if (((int)timeLevels & (int)CreateTimeDimensionForm.eTimeLevels.tlHalfYearAndYearName) == (int)CreateTimeDimensionForm.eTimeLevels.tlHalfYearAndYearName)
            {
                levelFieldName = "HalfYearName"; sortName = "";
                // Excel & joins the half-year label, a space and the year label, e.g. "H2 2023"
                // for templates "H{HalfYear}" and "{Year}".
                AddNewCalculatedColumn(ref levelFieldName, ref sortName, CalculatedColumn.eCalculatedColumnFieldType.Text, halfYearFormula + "&\" \"&" + yearFormula, "");
                AddNewLevel(treeNode, cubeDimension, dateTimeInfo.HalfYearLevelName, levelFieldName, sortName, CubeLevel.eLevelType.Regular);
            }

            if (((int)timeLevels & (int)CreateTimeDimensionForm.eTimeLevels.tlQuarterNameNoYear) == (int)CreateTimeDimensionForm.eTimeLevels.tlQuarterNameNoYear)
            {
                levelFieldName = "QuarterName"; sortName = "";
                AddNewCalculatedColumn(ref levelFieldName, ref sortName, CalculatedColumn.eCalculatedColumnFieldType.Text, quarterFormula, "");
                // The quarter level is typed QUARTER, which lets CeateTimeCalculations find it for
                // PQ, QoQ, QoQ% and QTD.
                AddNewLevel(treeNode, cubeDimension, dateTimeInfo.QuarterLevelName, levelFieldName, sortName, CubeLevel.eLevelType.QUARTER);
            }

            if (((int)timeLevels & (int)CreateTimeDimensionForm.eTimeLevels.tlQuarterAndYearName) == (int)CreateTimeDimensionForm.eTimeLevels.tlQuarterAndYearName)
            {
                levelFieldName = "QuarterName"; sortName = "";
                // Quarter label followed by a space and the year label.
                AddNewCalculatedColumn(ref levelFieldName, ref sortName, CalculatedColumn.eCalculatedColumnFieldType.Text, quarterFormula + "&\" \"&" + yearFormula, "");
                AddNewLevel(treeNode, cubeDimension, dateTimeInfo.QuarterLevelName, levelFieldName, sortName, CubeLevel.eLevelType.QUARTER);
            }

            if (((int)timeLevels & (int)CreateTimeDimensionForm.eTimeLevels.tlMonthNameNoYear) == (int)CreateTimeDimensionForm.eTimeLevels.tlMonthNameNoYear)
            {
                levelFieldName = "MonthName"; sortName = "MonthKey";
                // The key TEXT(date,"mm") gives "01" to "12", so months sort in calendar order and
                // not alphabetically by name.
                AddNewCalculatedColumn(ref levelFieldName, ref sortName, CalculatedColumn.eCalculatedColumnFieldType.Text, monthFormula, String.Format("TEXT([{0}]{1}\"mm\")", dateField, listSeparator));
                AddNewLevel(treeNode, cubeDimension, dateTimeInfo.MonthLevelName, levelFieldName, sortName, CubeLevel.eLevelType.MONTH);
            }

            if (((int)timeLevels & (int)CreateTimeDimensionForm.eTimeLevels.tlMonthAndYearName) == (int)CreateTimeDimensionForm.eTimeLevels.tlMonthAndYearName)
            {
                levelFieldName = "MonthName"; sortName = "MonthKey";
                // Same key as the month-only level; only the label adds the year.
                AddNewCalculatedColumn(ref levelFieldName, ref sortName, CalculatedColumn.eCalculatedColumnFieldType.Text, monthFormula + "&\" \"&" + yearFormula, String.Format("TEXT([{0}]{1}\"mm\")", dateField, listSeparator));
                AddNewLevel(treeNode, cubeDimension, dateTimeInfo.MonthLevelName, levelFieldName, sortName, CubeLevel.eLevelType.MONTH);
            }

            if (((int)timeLevels & (int)CreateTimeDimensionForm.eTimeLevels.tlWeekNameNoYear) == (int)CreateTimeDimensionForm.eTimeLevels.tlWeekNameNoYear)
            {
                levelFieldName = "WeekName"; sortName = "WeekNameKey";
                // Pads the week number to two digits, so week "05" sorts before "12" as text.
                AddNewCalculatedColumn(ref levelFieldName, ref sortName, CalculatedColumn.eCalculatedColumnFieldType.Text, weekFormula, String.Format("TEXT(WEEKNUM([{0}]){1}\"00\")", dateField, listSeparator));
                AddNewLevel(treeNode, cubeDimension, dateTimeInfo.WeekLevelName, levelFieldName, sortName, CubeLevel.eLevelType.WEEK);
            }

            if (((int)timeLevels & (int)CreateTimeDimensionForm.eTimeLevels.tlWeekAndYearName) == (int)CreateTimeDimensionForm.eTimeLevels.tlWeekAndYearName)
            {
                levelFieldName = "WeekName"; sortName = "WeekNameKey";
                // Week label followed by the year label, with the same two-digit week key.
                AddNewCalculatedColumn(ref levelFieldName, ref sortName, CalculatedColumn.eCalculatedColumnFieldType.Text, weekFormula + "&\" \"&" + yearFormula, String.Format("TEXT(WEEKNUM([{0}]){1}\"00\")", dateField, listSeparator));
                AddNewLevel(treeNode, cubeDimension, dateTimeInfo.WeekLevelName, levelFieldName, sortName, CubeLevel.eLevelType.WEEK);
            }

            if (((int)timeLevels & (int)CreateTimeDimensionForm.eTimeLevels.tlDay) == (int)CreateTimeDimensionForm.eTimeLevels.tlDay)
            {
                levelFieldName = "Date"; sortName = "DateKey";
                // Formatting a date with "0" gives its serial day number as text, which serves as
                // the sort key of the day level.
                AddNewCalculatedColumn(ref levelFieldName, ref sortName, CalculatedColumn.eCalculatedColumnFieldType.Text, dateFormula, string.Format("TEXT([{0}]{1}\"0\")", dateField, listSeparator));
                AddNewLevel(treeNode, cubeDimension, dateTimeInfo.DateLevelName, levelFieldName, sortName, CubeLevel.eLevelType.DAY);
            }

            // Runs once more after all the selected levels have been registered.
            ProcessTransformationForQueryDataset();

            // Placeholder child appended after the level calls; its text is DRAG_NEW_LEVEL_TEXT
            // and it is drawn in silver.
            TreeNode newLevelTreeNode = new System.Windows.Forms.TreeNode();
            newLevelTreeNode.Text = DRAG_NEW_LEVEL_TEXT;
            newLevelTreeNode.ForeColor = Color.Silver;
            newLevelTreeNode.ImageKey = "Level_New.png";
            newLevelTreeNode.SelectedImageKey = "Level_New.png";
            treeNode.Nodes.Add(newLevelTreeNode);
        }

        /// <summary>
        /// Splits the template at variableName into a prefix (piece 0) and a suffix (piece 1) and
        /// joins them with formatString using Excel's &amp; operator. formatString may use {0} for
        /// the date field and {1} for the separator, and the literals go in as {2} and {3}.
        /// Example: "Q{Quarter}" becomes "Q|", then ["Q", ""], giving
        /// "Q"&amp;INT((MONTH([d])-1)/3)+1. The template must contain variableName so that piece 1
        /// exists.
        /// </summary>
        private string GetDateTimeExcelFormula(string dateInfoString, string variableName, string dateField, string listSeperator, string formatString)
        {
            String timeFormulaString = "";
            // A "|" already in the template, or a second use of the placeholder, adds more pieces;
            // only the first two are read.
            String[] dateInfoPieces = dateInfoString.Replace(variableName, "|").Split('|');
            if (String.IsNullOrEmpty(dateInfoPieces[0]) && String.IsNullOrEmpty(dateInfoPieces[1]))
            {
                // No prefix or suffix
                timeFormulaString = string.Format(formatString, dateField, listSeperator);
            }
            else if (!String.IsNullOrEmpty(dateInfoPieces[0]) && String.IsNullOrEmpty(dateInfoPieces[1]))
            {
                // Prefix but no suffix
                timeFormulaString = string.Format("\"{2}\"&" + formatString, dateField, listSeperator, dateInfoPieces[0]);
            }
            else if (String.IsNullOrEmpty(dateInfoPieces[0]) && !String.IsNullOrEmpty(dateInfoPieces[1]))
            {
                // Suffix but no prefix
                timeFormulaString = string.Format(formatString + "&\"{2}\"", dateField, listSeperator, dateInfoPieces[1]);
            }
            else
            {
                // Both a Prefiz and suffix
                timeFormulaString = string.Format("\"{2}\"&" + formatString + "&\"{3}\"", dateField, listSeperator, dateInfoPieces[0], dateInfoPieces[1]);
            }
            // Returns an Excel expression that still needs dateField bound to a real column.
            return timeFormulaString;
        }

        /// <summary>
        /// Registers a display column and, when sortField is not empty, a sort column with the same
        /// field type built from formulaKey. A name already in m_QueryTable.Columns gets the first
        /// free number starting at 1, and the final names are returned by reference. Both columns
        /// are stored in m_cubeProject.CalculatedColumns, keyed by field name.
        /// </summary>
        private void AddNewCalculatedColumn(ref String fieldName, ref String sortField, CalculatedColumn.eCalculatedColumnFieldType eCalculatedColumnFieldType, String formula, String formulaKey)
        {
            // One counter serves both names. The sort-name search starts at the number the display
            // name ended on.
            int i = 0;

            if (m_QueryTable.Columns.Contains(fieldName))
            {
                while (m_QueryTable.Columns.Contains(String.Format("{0}{1}", fieldName, i + 1))) i++;
                fieldName = String.Format("{0}{1}", fieldName, i + 1);
            }

            if (sortField != "")
            {
                if (m_QueryTable.Columns.Contains(sortField))
                {
                    while (m_QueryTable.Columns.Contains(String.Format("{0}{1}", sortField, i + 1))) i++;
                    sortField = String.Format("{0}{1}", sortField, i + 1);
                }
            }

            CalculatedColumn calculatedColumn = new CalculatedColumn(fieldName, eCalculatedColumnFieldType, formula);
            m_cubeProject.CalculatedColumns.Add(calculatedColumn.FieldName, calculatedColumn);

            if (sortField != "")
            {
                // The sort column shares the display column's field type. The callers pass Text,
                // so keys like "01" sort as text.
                CalculatedColumn calculatedColumn2 = new CalculatedColumn(sortField, eCalculatedColumnFieldType, formulaKey);
                m_cubeProject.CalculatedColumns.Add(calculatedColumn2.FieldName, calculatedColumn2);
            }
        }

        /// <summary>
        /// Single-column form used by the bin dimension. It gives a clashing name the first free
        /// numeric suffix, e.g. "Age (bin)" becomes "Age (bin)1", and returns it by reference
        /// before storing the column.
        /// </summary>
        private void AddNewCalculatedColumn(ref String fieldName, CalculatedColumn.eCalculatedColumnFieldType eCalculatedColumnFieldType, String formula)
        {
            int i = 0;

            if (m_QueryTable.Columns.Contains(fieldName))
            {
                while (m_QueryTable.Columns.Contains(String.Format("{0}{1}", fieldName, i + 1))) i++;
                fieldName = String.Format("{0}{1}", fieldName, i + 1);
            }

            CalculatedColumn calculatedColumn = new CalculatedColumn(fieldName, eCalculatedColumnFieldType, formula);
            m_cubeProject.CalculatedColumns.Add(calculatedColumn.FieldName, calculatedColumn);
        }
    }
}
