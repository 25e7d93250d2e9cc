/*
 * Extends the chart formatting dialog so that numeric chart parameters can be written as cube
 * query expressions. These include bounds, reference values, range borders and value scale limits.
 * Each button beside a field opens an MdxEditor seeded with the field's current text and the
 * dialog's connection, cube name, pivot table variables and Excel names. The edited expression is
 * written back only when the editor closes with OK. Qualitative ranges use their own range editor,
 * which receives only the connection and cube name. Callers should assign these four properties
 * before showing the dialog, because the editors read them when each button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Microsoft.AnalysisServices.AdomdClient;
using OlapControls;
using BraneTiaUI;


namespace BraneTia.Dialogs
{
    public class FormatChartDialogWithMdxExpressions : FormatChartDialog
    {

        /// <summary>
        /// Handed to every expression editor opened from this dialog. It starts empty, so an editor
        /// never receives null unless a caller assigns null.
        /// </summary>
        private Dictionary<string, string> m_excelNames = new Dictionary<string, string>();
        public Dictionary<string, string> ExcelNames { get { return m_excelNames; } set { m_excelNames = value; } }

        private PivotTableVariables m_PivotTableVariables = new PivotTableVariables();
        public PivotTableVariables PivotTableVariables { get { return m_PivotTableVariables; } set { m_PivotTableVariables = value; } }

        /// <summary>
        /// Defaults to a new AdomdConnection with no connection string, so editors can only query a
        /// cube after a caller supplies a configured connection.
        /// </summary>
        private AdomdConnection m_connection = new AdomdConnection();
        public AdomdConnection Connection { get { return m_connection; } set { m_connection = value; } }

        private string m_cubeName = "";
        public string CubeName { get { return m_cubeName; } set { m_cubeName = value; } }

        /// <summary>
        /// Runs after the base constructor. The handlers attach to buttons inherited from
        /// FormatChartDialog, so those buttons must exist once that constructor has finished.
        /// </summary>
        public FormatChartDialogWithMdxExpressions()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each += adds another subscription, so calling this a second time would make one click
        /// open the editor twice.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonBoxMaximalSparkLine.Click += new EventHandler(this.buttonBoxMaximalSparkLine_Click);
            this.buttonBoxMinimalSparkLine.Click += new EventHandler(this.buttonBoxMinimalSparkLine_Click);
            this.buttonUpperBound.Click += new EventHandler(this.buttonUpperBound_Click);
            this.buttonLowerBound.Click += new EventHandler(this.buttonLowerBound_Click);
            this.buttonBoxMinimalSparkColumns.Click += new EventHandler(this.buttonBoxMinimalSparkColumns_Click);
            this.buttonBoxMaximalSparkColumns.Click += new EventHandler(this.buttonBoxMaximalSparkColumns_Click);
            this.buttonProjectionValue.Click += new EventHandler(this.buttonProjectionValue_Click);
            this.buttonReferenceValueBulletGraph.Click += new EventHandler(this.buttonReferenceValueBulletGraph_Click);
            this.buttonReferenceValue.Click += new EventHandler(this.buttonReferenceValue_Click);
            this.buttonReferenceValueBulletGraph2.Click += new EventHandler(this.buttonReferenceValueBulletGraph2_Click);
            this.buttonQualitativeRanges.Click += new EventHandler(this.buttonQualitativeRanges_Click);
            this.buttonReverseRangeOrder.Click += new EventHandler(this.buttonReverseRangeOrder_Click);
            this.buttonReverseIconOrder.Click += new EventHandler(this.buttonReverseIconOrder_Click);
            this.buttonRangeValue1.Click += new EventHandler(this.buttonRangeValue1_Click);
            this.buttonRangeValue2.Click += new EventHandler(this.buttonRangeValue2_Click);
            this.buttonRangeValue3.Click += new EventHandler(this.buttonRangeValue3_Click);
            this.buttonRangeValue4.Click += new EventHandler(this.buttonRangeValue4_Click);
            this.buttonValueScaleMin.Click += new EventHandler(this.buttonValueScaleMin_Click);
            this.buttonValueScaleMax.Click += new EventHandler(this.buttonValueScaleMax_Click);
            this.buttonValueScaleUnits.Click += new EventHandler(this.buttonValueScaleUnits_Click);
        }


        private void buttonLowerBound_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxLowerBound, "Lower bound");
        }

        private void buttonUpperBound_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxUpperBound, "Upper bound");
        }


        private void buttonBoxMinimalSparkLine_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxMinimalSparkLine, "Minimal");
        }

        private void buttonBoxMaximalSparkLine_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxMaximalSparkLine, "Maximal");
        }

        /// <summary>
        /// Goes through the NumericUpDown overload, which edits the control's Text rather than its
        /// Value.
        /// </summary>
        private void buttonBoxAxisPeriodeSparkLine_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.numericUpDownAxisPeriodeSparkLine, "Period length");
        }

        private void buttonBoxAxisPeriodeSparkColumns_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.numericUpDownAxisPeriodSparkColumns, "Period length");
        }

        private void buttonBoxMinimalSparkColumns_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxMinimalSparkColumns, "Minimal");
        }


        private void buttonWidth_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.numericUpDownBarLength, "Bar length");
        }

        private void buttonBoxMaximalSparkColumns_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxMaximalSparkColumns, "Maximal");
        }


        private void buttonReferenceValue_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxReferenceValue, "Reference value");
        }


        private void buttonReferenceValueBulletGraph_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxReferenceValueBulletGraph, "Reference value");
        }


        private void buttonReferenceValueBulletGraph2_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxReferenceValueBulletGraph2, "Reference value");
        }


        private void buttonProjectionValue_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxProjectionValue, "Projection value");
        }


        private void buttonQualitativeRanges_Click(object sender, EventArgs e)
        {
            EditMdxQualitativeRanges diag = new EditMdxQualitativeRanges();
            diag.QualitatiVeRangesMdxExpression = this.textBoxQualitativeRangesRange.Text;
            diag.Connection = this.Connection;
            diag.CubeName = this.CubeName;
            // Cancel or closing the window leaves the text box as it was. On OK the whole range
            // expression is replaced.
            if (diag.ShowDialog() == DialogResult.OK)
            {
                this.textBoxQualitativeRangesRange.Text = diag.QualitatiVeRangesMdxExpression;
            }
            diag.Dispose();
        }


        private void buttonReverseRangeOrder_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxReverseRangeOrder, "Reverse Range Order");
        }


        private void buttonReverseIconOrder_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxReverseIconOrder, "Reverse Icon Order");
        }



        private void buttonRangeValue1_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxRangeValue1, "Border 1");
        }


        private void buttonRangeValue2_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxRangeValue2, "Border 2");
        }


        private void buttonRangeValue3_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxRangeValue3, "Border 3");
        }


        private void buttonRangeValue4_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxRangeValue4, "Border 4");
        }


        private void buttonValueScaleMin_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxValueScaleMin, "Min");
        }


        private void buttonValueScaleMax_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxValueScaleMax, "Max");
        }


        private void buttonValueScaleUnits_Click(object sender, EventArgs e)
        {
            this.ShowMdxExpressionEditor(this.textBoxValueScaleUnits, "Units");
        }




        /// <summary>
        /// Same steps as the TextBox overload. NumericUpDown needs its own overload because it does
        /// not derive from TextBox, and both controls expose the expression through Text.
        /// </summary>
        private void ShowMdxExpressionEditor(
            NumericUpDown control,
            string title)
        {
            OlapControls.MdxEditor diag = new OlapControls.MdxEditor();
            // Appends the field title to the editor's own caption, so a caption of Editor becomes
            // Editor - Lower bound.
            diag.Text = diag.Text + " - " + title;
            // Seeds the editor with whatever is already in the field, so an existing expression is
            // edited rather than retyped.
            diag.Expression = control.Text;
            // The same connection instance goes to each editor, so the editor works with whatever
            // state the caller left that connection in.
            diag.Connection = this.m_connection;
            diag.CubeName = this.m_cubeName;
            diag.PivotTableVariables = this.m_PivotTableVariables;
            diag.ExcelNames = this.m_excelNames;
            // Only OK writes back; any other result discards the editor's changes and leaves the
            // field unchanged.
            if (diag.ShowDialog() == DialogResult.OK)
            {
                control.Text = diag.Expression;
            }
            diag.Dispose();
        }

        private void ShowMdxExpressionEditor(
            TextBox control,
            string title)
        {
            OlapControls.MdxEditor diag = new OlapControls.MdxEditor();
            diag.Text = diag.Text + " - " + title;
            diag.Expression = control.Text;
            diag.Connection = this.m_connection;
            diag.CubeName = this.m_cubeName;
            diag.ExcelNames = this.m_excelNames;
            diag.PivotTableVariables = this.m_PivotTableVariables;
            if (diag.ShowDialog() == DialogResult.OK)
            {
                control.Text = diag.Expression;
            }
            diag.Dispose();
        }
    }
}
