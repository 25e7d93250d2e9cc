/*
 * Hosts a pivot layout control beside a two-column picker of chart-type pictures and keeps the two
 * in step with each other. The public properties pass the connection, cube name and settings
 * straight through to the pivot control, so the caller sets them before showing the dialog. On
 * load the picker grid is built, and the cell for the current chart type is checked. Picking a
 * cell writes the chart type into the pivot control. When the pivot control or the chart type
 * dialog changes the type, the matching cell is checked again. Closing with OK is refused until at
 * least one category dimension is placed.
 */
#region Using directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Microsoft.AnalysisServices.AdomdClient;
using Panels;
#endregion

namespace OlapControls
{
    public partial class EditChartTableDialog : Form
    {
        #region Properties

        /// <summary>
        /// Hidden from the designer's property grid; reads and writes go directly to the pivot
        /// control, and this form keeps no copy.
        /// </summary>
        [Browsable(false)]
        public AdomdConnection Connection
        {
            get { return pivotTableControl.Connection; }
            set { pivotTableControl.Connection = value; }
        }

        [Browsable(false)]
        public string CubeName
        {
            get { return pivotTableControl.CubeName; }
            set { pivotTableControl.CubeName = value; }
        }

        [Browsable(false)]
        public string SettingsString
        {
            get
            {
                return pivotTableControl.SettingsString;
            }
            set
            {
                pivotTableControl.SettingsString = value;
            }
        }

        [Browsable(false)]
        public PivotTableControlSettings Settings
        {
            get
            {
                return pivotTableControl.Settings;
            }
            set
            {
                pivotTableControl.Settings = value;
            }
        }

        #endregion

        /// <summary>
        /// Cached horizontal DPI. Zero means it has not been read yet, and the Dpi property fills
        /// it on first use.
        /// </summary>
        int _dpi = 0; /* Dots per inch (DPI) */

        /************************************************************************/
        /* Methods                                                              */
        /************************************************************************/

        #region Constructor

        public EditChartTableDialog()
        {
            InitializeComponent();
        }

        #endregion
        /// <summary>
        /// Refreshes the pivot control first, then lays out the picker grid and checks the cell
        /// that matches the saved chart type.
        /// </summary>
        private void EditChartTableDialog_Load(object sender, EventArgs e)
        {
            pivotTableControl.RefreshUI();

            GraphicalPicker picker = chartPicker;

            // The grid has two columns and five rows, and cells are indexed as Cells[column, row].
            // Row 0 is a text header, and rows 1 to 4 hold the eight chart pictures.
            picker.Dimensions = new Point(2, 5);
            picker.SetContentType(PictureCheckBoxContentsType.Image);

            // Header cells become disabled text, so they can never be checked as a chart type.
            for (int i = 0; i < picker.Columns.Count; i++)
            {
                picker.Cells[i, 0].ContentsType = PictureCheckBoxContentsType.Text;
                picker.Cells[i, 0].TextAlign = ContentAlignment.TopCenter;
                picker.Cells[i, 0].Enabled = false;
            }


            // Cell size is scaled from 96-DPI design values; at 144 DPI the sizes 50 and 53 become
            // 75 and 80.
            picker.SetDefaultHeightAndWidth((ushort)ToDpiInt(50), (ushort)ToDpiInt(53), 0, 0);

            using (Graphics g = CreateGraphics()) { var dpiX = (int)g.DpiX; }

            picker.CellMouseHoverColor = Color.Empty;
            picker.SetInterColour(Color.White);
            picker.CellMouseHoverColor = Color.Empty;
            System.Drawing.Imaging.ColorMap cmap = new System.Drawing.Imaging.ColorMap();
            cmap.OldColor = Color.White;
            cmap.NewColor = Color.WhiteSmoke;

            System.Drawing.Imaging.ColorMap cmap2 = new System.Drawing.Imaging.ColorMap();
            cmap2.OldColor = Color.Black;
            cmap2.NewColor = Color.Black;
            picker.CellMouseHoverMap = new System.Drawing.Imaging.ColorMap[] { cmap, cmap2 };

            // Collapses the header row so that only the picture rows take up space.
            picker.Rows[0].Height = 0;
            int i2 = 1;
            picker.Cells[0, i2].Image = global::OlapControls.Properties.Resources.Columns;
            picker.Cells[0, i2].DiabledImage = global::OlapControls.Properties.Resources.Columns_Disabled;
            picker.Cells[0, i2].SizeMode = PictureBoxSizeMode.CenterImage;
            // Each cell's Name is the integer value of its ChartType. The CellCheckedChanged
            // handler parses that value back, and the string indexer uses it to find the cell for
            // a chart type.
            picker.Cells[0, i2].Name = ((int)ChartType.Column).ToString();
            picker.Cells[1, i2].Image = global::OlapControls.Properties.Resources.Columns_Stacked;
            picker.Cells[1, i2].DiabledImage = global::OlapControls.Properties.Resources.Columns_Stacked_Disabled;
            picker.Cells[1, i2].SizeMode = PictureBoxSizeMode.CenterImage;
            picker.Cells[1, i2].Name = ((int)ChartType.ColumnStacked).ToString();
            i2++;
            picker.Cells[0, i2].Image = global::OlapControls.Properties.Resources.Bars;
            picker.Cells[0, i2].DiabledImage = global::OlapControls.Properties.Resources.Bars_Disabled;
            picker.Cells[0, i2].SizeMode = PictureBoxSizeMode.CenterImage;
            picker.Cells[0, i2].Name = ((int)ChartType.Bar).ToString();
            picker.Cells[1, i2].Image = global::OlapControls.Properties.Resources.Bars_Stacked;
            picker.Cells[1, i2].DiabledImage = global::OlapControls.Properties.Resources.Bars_Stacked_Disabled;
            picker.Cells[1, i2].SizeMode = PictureBoxSizeMode.CenterImage;
            picker.Cells[1, i2].Name = ((int)ChartType.BarStacked).ToString();
            i2++;
            picker.Cells[0, i2].Image = global::OlapControls.Properties.Resources.Lines;
            picker.Cells[0, i2].DiabledImage = global::OlapControls.Properties.Resources.Lines_Disabled;
            picker.Cells[0, i2].SizeMode = PictureBoxSizeMode.CenterImage;
            picker.Cells[0, i2].Name = ((int)ChartType.Line).ToString();
            picker.Cells[1, i2].Image = global::OlapControls.Properties.Resources.LinesAndDots;
            picker.Cells[1, i2].DiabledImage = global::OlapControls.Properties.Resources.LinesAndDots_Disabled;
            picker.Cells[1, i2].SizeMode = PictureBoxSizeMode.CenterImage;
            picker.Cells[1, i2].Name = ((int)ChartType.LinePoints).ToString();
            i2++;
            picker.Cells[0, i2].Image = global::OlapControls.Properties.Resources.ScatterPlot;
            picker.Cells[0, i2].DiabledImage = global::OlapControls.Properties.Resources.ScatterPlot_Disabled;
            picker.Cells[0, i2].SizeMode = PictureBoxSizeMode.CenterImage;
            picker.Cells[0, i2].Name = ((int)ChartType.Scatter).ToString();
            picker.Cells[1, i2].Image = global::OlapControls.Properties.Resources.Bubble;
            picker.Cells[1, i2].DiabledImage = global::OlapControls.Properties.Resources.Bubble_Disabled;
            picker.Cells[1, i2].SizeMode = PictureBoxSizeMode.CenterImage;
            picker.Cells[1, i2].Name = ((int)ChartType.Bubble).ToString();

            // Sets the header font and colour, and puts a gap of 3 between the columns.
            for (int i1 = 0; i1 < picker.Columns.Count; i1++)
            {
                picker.Cells[i1, 0].Font = new System.Drawing.Font("Tahoma", 8.25F);
                picker.Cells[i1, 0].ForeColor = ColorDefaults.Label;
                picker.SetInterColWidth((ushort)i1, 3);
            }

            // Finds the cell by the saved chart type's numeric name, so the type stored in the
            // settings must have a cell in the grid.
            PictureRadioCheckBox p = chartPicker.Cells[((int)pivotTableControl.Settings.ChartType).ToString()];
            p.Checked = true;

        }

        /// <summary>
        /// Reads the screen DPI through a Graphics object once, then returns the cached value.
        /// </summary>
        private int Dpi
        {
            get
            {
                if (_dpi == 0)
                {
                    using (Graphics g = CreateGraphics()) { _dpi = (int)g.DpiX; }
                }
                return _dpi;
            }
        }

        /// <summary>
        /// Scales a 96-DPI pixel value to the screen's DPI and rounds it; at 120 DPI, 53 gives
        /// 66.25, which rounds to 66.
        /// </summary>
        private int ToDpiInt(int i)
        {
            return (int)Math.Round(i * (double)Dpi / 96);
        }

        /// <summary>
        /// Reacts only when a cell becomes checked, so the uncheck of the previous cell in
        /// single-check mode does nothing. Member browser errors are cleared before the new chart
        /// type is applied, and the signposts are then rebuilt and the control repainted.
        /// </summary>
        private void chartPicker_CellCheckedChanged(object sender, GraphicalPickerCellCheckedChangedEventArgs e)
        {
            if (e.Cell.Checked)
            {
                pivotTableControl.Settings.ResetMemberBrowerSettingsErrors();
                pivotTableControl.SetChartType((ChartType)int.Parse(e.Cell.Name));
                pivotTableControl.UpdateButtonSignposts();
                pivotTableControl.Invalidate();
            }
        }

        /// <summary>
        /// Invalidate followed by Refresh repaints the rounded panel at once, so its corners redraw
        /// at the new size.
        /// </summary>
        private void EditChartTableDialog_Resize(object sender, EventArgs e)
        {
            panelWithRoundCorners1.Invalidate();
            panelWithRoundCorners1.Refresh();
        }

        /// <summary>
        /// The pivot control may have changed the chart type itself, so the picker is re-synced to
        /// the settings and the signposts are redrawn.
        /// </summary>
        private void pivotTableControl1_QueryUpdateButtonPressedEvent()
        {
            PictureRadioCheckBox p = chartPicker.Cells[((int)pivotTableControl.Settings.ChartType).ToString()];
            p.Checked = true;
            pivotTableControl.UpdateButtonSignposts();
            pivotTableControl.Invalidate();
        }

        /// <summary>
        /// The picker is moved only when the dialog returns true; otherwise the current selection
        /// stays.
        /// </summary>
        private void buttonSelectChartType_Click(object sender, EventArgs e)
        {
            if (pivotTableControl.ChartTypeDialog())
            {
                PictureRadioCheckBox p = chartPicker.Cells[((int)pivotTableControl.Settings.ChartType).ToString()];
                p.Checked = true;
            }
        }

        /// <summary>
        /// Only an OK close is checked. If no category dimension is placed, an error is shown on
        /// the pivot control and the close is cancelled, so the dialog stays open. Cancel always
        /// closes.
        /// </summary>
        private void EditChartTableDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                if (pivotTableControl.Settings.CategoriesSettings.Count == 0)
                {
                    errorProvider1.SetError(pivotTableControl, "Drag a dimension into the categories report area!");
                    e.Cancel = true;
                }
            }
        }

    }
}
