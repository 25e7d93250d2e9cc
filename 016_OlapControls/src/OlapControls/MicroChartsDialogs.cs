/*
 * Runs the modal dialogs that build and edit a micro-chart function. Each dialog gets the
 * function's current values, and its results are written back only when it returns OK; otherwise
 * the method returns false. AddMicroChartFromMember chains the chart-type and data-source dialogs
 * for a new function and stops at the first one not confirmed. The functions are passed by ref
 * because EditDatasource replaces the caller's function with the one its dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;
using BraneTia;
using BraneTiaUI;

namespace OlapControls
{
    /// <summary>
    /// The micro-chart dialogs of the member browser and the report's context menu: choose the
    /// chart type, the data source (categories) and the format of a micro-chart member.
    /// </summary>
    public static class MicroChartsDialogs
    {
        /// <summary>
        /// This counter is shared by all calls and only numbers new chart names. It grows on every
        /// AddMicroChartFromMember call, cancelled ones included, so a first chart of member
        /// "Sales" is named "MicroChart 1 Sales".
        /// </summary>
        private static int s_count;

        /// <summary>Makes a micro-chart member of a member: chart type, then data source.</summary>
        public static bool AddMicroChartFromMember(MdMember member, out MdMemberFunctionMicroChart microChartFunction, AdomdConnection connection, string cubeName, PivotTableControlSettings settings)
        {
            microChartFunction = new MdMemberFunctionMicroChart();
            // The chart holds its own MdMember made from the given one, not the caller's object.
            microChartFunction.Member = new MdMember(member);
            microChartFunction.MicroChartMemberName = "MicroChart " + (++s_count) + " " + member.Caption;
            // If this dialog is cancelled, the out parameter still holds the new, unfinished
            // function while the method returns false.
            if (!ChangeChartType(ref microChartFunction))
                return false;
            // The true argument marks the function as new for the data-source dialog.
            return EditDatasource(ref microChartFunction, connection, cubeName, settings, true);
        }

        public static bool ChangeChartType(ref MdMemberFunctionMicroChart func)
        {
            using (ChooseChartTypeDialog dlg = new ChooseChartTypeDialog())
            {
                // ChartType is kept as an int on the function and cast to and from the dialog's
                // enum.
                dlg.ChartType = (SparkRenderer.ChartType)func.ChartType;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;
                func.ChartType = (int)dlg.ChartType;
                return true;
            }
        }

        /// <summary>firstCall: the micro chart is new, so the dialog offers its first-use defaults.</summary>
        public static bool EditDatasource(ref MdMemberFunctionMicroChart func, AdomdConnection connection, string cubeName, PivotTableControlSettings settings, bool firstCall = false)
        {
            using (EditMicroChartSourceDataDialog dlg = new EditMicroChartSourceDataDialog())
            {
                dlg.FirstCall = firstCall;
                dlg.Connection = connection;
                dlg.CubeName = cubeName;
                dlg.ChartType = (SparkRenderer.ChartType)func.ChartType;
                dlg.PivotTableControlSettings = settings;
                dlg.MdMemberFunctionMicroChart = func;
                // The settings may be null; the variables are then not passed to the dialog.
                if (settings != null)
                    dlg.PivotTableVariables = settings.PivotTableVariables;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;
                // The dialog's function replaces the caller's through ref.
                func = dlg.MdMemberFunctionMicroChart;
                return true;
            }
        }

        public static bool FormatChart(ref MdMemberFunctionMicroChart func, AdomdConnection connection, string cubeName, PivotTableVariables variables, Dictionary<string, string> excelNames)
        {
            using (FormatChartDialog dlg = new FormatChartDialog())
            {
                dlg.ChartType = (SparkRenderer.ChartType)func.ChartType;
                // The dialog works on a clone of the array, so edits in a cancelled dialog never
                // reach func.Parameters.
                dlg.FormulaParameters = (string[])func.Parameters.Clone();
                dlg.SetExcelDefaultColors();
                // The dialog gets the invariant number format and "," as the list separator, not
                // the user's culture settings.
                dlg.NumberFormat = System.Globalization.CultureInfo.InvariantCulture.NumberFormat;
                dlg.ListSeperator = ",";
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;
                func.Parameters = dlg.FormulaParameters;
                return true;
            }
        }
    }
}
