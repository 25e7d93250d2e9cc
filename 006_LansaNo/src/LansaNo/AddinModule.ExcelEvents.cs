/*
 * Reacts to Excel workbook and sheet events, checks the license, and supplies two small helper
 * classes. Each event handler returns at once when Excel is not available or m_disableExcelEvents
 * is set. The selection and calculate handlers raise that flag around their own work, so the Excel
 * events that work triggers are ignored instead of re-entering. Real work happens only on Excel
 * version 12 or later, with a valid license, and for an active workbook that carries the
 * "Connections" stored name. WorkbookBeforeClose only sets m_isWorkbookClosing, and the next
 * WorkbookDeactivate consumes it to drop clipboard settings and hide panes.
 */
using System;
using AddinExpress.MSO;
using AddinExpress.XL;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using AdomdClient = Microsoft.AnalysisServices.AdomdClient;
using System.Threading;
using System.Globalization;
using System.IO.Packaging;
using Excel = Microsoft.Office.Interop.Excel;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using CubeBuilder;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using MeldeTra.Tools;
using JaldeRix;
using OlapControls;
using System.Xml.XPath;

namespace LansaNo
{
	/// <summary>
	/// The Excel add-in AddinModule class.
	/// </summary>
    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
		static private CultureInfo m_cultureInfo = null;

        /// <summary>
        /// Compares workbook palette entries 1 to 55 with the shared ColorPalette, skipping indices
        /// 47, 13, 54 and 39. At the first mismatch, only those four skipped indices are set to
        /// fixed colors. When everything matches, the workbook colors at all other indices are
        /// copied into ColorPalette. For example, if index 5 differs, the loop stops there and
        /// ColorPalette entries other than the four fixed ones stay as they were.
        /// </summary>
        private void LoadWorkbookColors(Excel.Workbook workbook)
        {
            // check first if we need to add the colors to the workbook
            bool bColorsAreTheSame = true;
            for (int i = 1; i < 56; i++)
            {
                if (i != 47 && i != 13 && i != 54 && i != 39)
                {
                    // The interop indexer returns an object holding a double, so it must be
                    // unboxed as double before narrowing; a direct int cast of the boxed value
                    // would throw InvalidCastException.
                    int color = (int)(double)workbook.Colors[i];
                    int palette = ColorTranslator.ToWin32(ColorPalette.Instance.GetColorAtIndex(i));
                    if (color != palette)
                    {
                        bColorsAreTheSame = false;
                        break;
                    }
                }
            }

            if (!bColorsAreTheSame)
            {
                ColorPalette.Instance.SetColorAtIndex(47, Color.FromArgb(255, 243, 228, 0));
                ColorPalette.Instance.SetColorAtIndex(13, Color.FromArgb(255, 255, 248, 147));
                ColorPalette.Instance.SetColorAtIndex(54, Color.FromArgb(255, 255, 253, 198));
                ColorPalette.Instance.SetColorAtIndex(39, Color.FromArgb(255, 255, 255, 230));
            }
            else
            {
                for (int i = 1; i < 56; i++)
                {
                    if (i != 47 && i != 13 && i != 54 && i != 39)
                    {
                        int color = (int)(double)workbook.Colors[i];
                        System.Drawing.Color currentColor = ColorTranslator.FromWin32(color);
                        ColorPalette.Instance.SetColorAtIndex(i, currentColor);
                    }
                }

            }
        }

        #region ExcelEvents

        /// <summary>
        /// A workbook counts as one of the add-in's own when ExcelStorage reports the stored long
        /// name "Connections"; the handlers below use this as their gate.
        /// </summary>
        private bool IsJaldeRixWorkbook(Excel.Workbook workbook)
        {
            return ExcelStorage.LongNameExits(workbook, "Connections");
        }

        private void adxExcelEvents_WorkbookDeactivate(System.Object sender, System.Object hostObj)
        {
            if (ExcelApp == null)
                return;
            if (m_disableExcelEvents)
                return;

            using (ExcelUILanguageHelper fixUILanguage = new ExcelUILanguageHelper())
            {
                if (GetExcelVersion() < 12 || !m_hasValidLicense)
                {
                    return;
                }
                bool updatePaneControls = false;
                UpdateRibbonCommands();

                // Set by WorkbookBeforeClose and cleared here, so a later deactivation of another
                // workbook does not repeat the close handling.
                if (m_isWorkbookClosing)
                {
                    m_clipboardPivotTableSettings = null;
                    updatePaneControls = true;
                    m_isWorkbookClosing = false;
                }

                if (updatePaneControls)
                {
                    HideAllPanes();
                    UpdateRibbonCommands(true);
                }

                // ActiveWorkbook is now the workbook that took over. The mouse hook is removed
                // only when a close happened and that workbook is also one of the add-in's own.
                Excel.Workbook workbook = ExcelApp.ActiveWorkbook;
                if (workbook == null || !IsJaldeRixWorkbook(workbook))
                {
                    return;
                }

                if (updatePaneControls)
                {
                    UninstallMouseHook();
                }
            }
        }

        private void adxExcelEvents_SheetChange(System.Object sender, System.Object sheet, System.Object range)
        {
            if (m_disableExcelEvents)
                return;
            if (ExcelApp == null)
                return;
        }

        private void adxExcelEvents_SheetSelectionChange(System.Object sender, System.Object sheet, System.Object range)
        {
            if (m_disableExcelEvents)
                return;
            if (ExcelApp == null)
                return;

            using (ExcelUILanguageHelper fixUILanguage = new ExcelUILanguageHelper())
            {
                Excel.Workbook workbook = ExcelApp.ActiveWorkbook;
                if (GetExcelVersion() < 12 || !m_hasValidLicense || workbook == null || !IsJaldeRixWorkbook(workbook))
                {
                    return;
                }

                // Raised for the duration of SetActivePivotTable so any selection or sheet events
                // it causes return early; the finally block lowers it even if the call throws.
                m_disableExcelEvents = true;
                try
                {
                    SetActivePivotTable();
                }
                finally
                {
                    m_disableExcelEvents = false;
                }
            }
        }

        private void adxExcelEvents_SheetCalculate(System.Object sender, System.Object hostObj)
        {
            if (m_disableExcelEvents)
                return;
            if (ExcelApp == null)
                return;

            using (ExcelUILanguageHelper fixUILanguage = new ExcelUILanguageHelper())
            {
                if (ExcelApp == null)
                {
                    return;
                }

                Excel.Workbook workbook = ExcelApp.ActiveWorkbook;
                if (GetExcelVersion() < 12 || !m_hasValidLicense || workbook == null || !IsJaldeRixWorkbook(workbook))
                {
                    return;
                }

                m_disableExcelEvents = true;
                try
                {
                    // While dependent tables update, any SheetCalculate raised by that work
                    // returns immediately because the flag is set, which keeps this handler from
                    // recursing into itself.
                    UpdateDependentPivotTables(workbook);
                }
                finally
                {
                    m_disableExcelEvents = false;
                }
            }
        }

        private void adxExcelEvents_WorkbookBeforeClose(System.Object sender, AddinExpress.MSO.ADXHostBeforeActionEventArgs e)
        {
            // Only records the pending close; the cleanup is done in WorkbookDeactivate, which
            // reads this flag.
            m_isWorkbookClosing = true;
        }

		#endregion

        #region Licensing

        /// <summary>
        /// Verifies the license and caches the outcome in m_hasValidLicense and m_licenseType,
        /// which the event and startup handlers read. Five listed license types count as valid. Any
        /// other result shows an expiry message and returns false. Any exception returns false
        /// without a message.
        /// </summary>
        private bool CheckLicense()
        {
            try
            {
                Licensing.License lansaNoLicense = new Licensing.License(Licensing.LicenseProductType.LansaNo);
                m_licenseType = lansaNoLicense.verifyLicense(0, true);

                if (m_licenseType == Licensing.LicenceType.TrialPeriodRunningOut ||
                    m_licenseType == Licensing.LicenceType.Global ||
                    m_licenseType == Licensing.LicenceType.Development ||
                    m_licenseType == Licensing.LicenceType.MeldeTra ||
                    m_licenseType == Licensing.LicenceType.Valid)
                {
                    m_hasValidLicense = true;
                    return true;
                }

                UnhandledExceptionManager.HandledExceptionManager.MessageBox("The MeldeTra Dimensions trial period expired!", "MeldeTra Dimensions will not work anymore.", "Buy a license on http://www.vendor.example and enter the license key in the license dialog under Start > MeldeTra Dimensions  > MeldeTra Dimensions  Licensing.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, UnhandledExceptionManager.HandledExceptionManager.UserErrorDefaultButton.Button1);
                m_hasValidLicense = false;
                return false;
            }
            catch { m_hasValidLicense = false; return false; }
        }

		#endregion
	}

    #region WindowWrapper

    /// <summary>
    /// Presents a raw window handle as an IWin32Window, so it can be passed where WinForms expects
    /// an owner window.
    /// </summary>
    internal class WindowWrapper : IWin32Window
    {
        private readonly IntPtr _hwnd;
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    }

    #endregion

    #region "ExcelUILanguageHelper Class"

    /// <summary>
    /// Switches the current thread's culture to en-US for the lifetime of the object and restores
    /// the previous culture on Dispose. Used in using blocks around Excel interop calls so the
    /// culture is put back even on an early return or an exception. Nesting works because each
    /// instance saves whatever culture was current when it was created.
    /// </summary>
    internal class ExcelUILanguageHelper : IDisposable
    {
        private System.Globalization.CultureInfo m_CurrentCulture = null;

        public ExcelUILanguageHelper()
        {
            m_CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
        }

        public void Dispose()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = m_CurrentCulture;
        }
    }

    #endregion
}
