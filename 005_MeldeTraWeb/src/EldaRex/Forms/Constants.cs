using System;


namespace EldaRex.Forms
{
    /// <summary>
    /// Provides information about the constants used in the module.
    /// </summary>
    public static class Constants
    {

        #region public static string RequestDocumentId = "d";
        /// <summary>
        /// Gets the request string parameter for a Publisher document identifier.
        /// </summary>
        public static string RequestDocumentId = "d";
        #endregion
        #region public static string RequestRepositoryId = "rid";
        /// <summary>
        /// Gets the request string parameter for a Publisher repository identifier.
        /// </summary>
        public static string RequestRepositoryId = "rid";
        #endregion
       
        #region public static string RequestSheetNumber = "s";
        /// <summary>
        /// Gets the request string parameter for a worksheet number.
        /// </summary>
        public static string RequestSheetNumber = "s";
        #endregion
        #region public static string RequestSheetNumberLong = "SheetNumber";
        /// <summary>
        /// Gets the request string parameter for a worksheet number.
        /// </summary>
        public static string RequestSheetNumberLong = "SheetNumber";
        #endregion
        #region public static string RequestSheetName = "sn";
        /// <summary>
        /// Gets the request string parameter for a worksheet name.
        /// </summary>
        public static string RequestSheetName = "sn";
        #endregion
        #region public static string RequestSheetNameLong = "Sheet";
        /// <summary>
        /// Gets the request string parameter for a worksheet name.
        /// </summary>
        public static string RequestSheetNameLong = "Sheet";
        #endregion
        #region public static string RequestRange = "r";
        /// <summary>
        /// Gets the request string parameter for a range to display.
        /// </summary>
        public static string RequestRange = "r";
        #endregion
        #region public static string RequestRangeLong = "Range";
        /// <summary>
        /// Gets the request string parameter for a range to display.
        /// </summary>
        public static string RequestRangeLong = "Range";
        #endregion
        #region public static string RequestShowHeader = "sh";
        /// <summary>
        /// Gets the request string parameter to display headings.
        /// </summary>
        public static string RequestShowHeader = "sh";
        #endregion
        #region public static string RequestShowHeaderLong = "ShowHeader";
        /// <summary>
        /// Gets the request string parameter to display headings.
        /// </summary>
        public static string RequestShowHeaderLong = "ShowHeader";
        #endregion
        #region public static string RequestGridLines = "sg";
        /// <summary>
        /// Gets the request string parameter to display gridlines.
        /// </summary>
        public static string RequestGridLines = "sg";
        #endregion
        #region public static string RequestGridLinesLong = "ShowGridLines";
        /// <summary>
        /// Gets the request string parameter to display gridlines.
        /// </summary>
        public static string RequestGridLinesLong = "ShowGridLines";
        #endregion
        #region public static string RequestShowScrollBars = "ss";
        /// <summary>
        /// Gets the request string parameter to display scroll bars.
        /// </summary>
        public static string RequestShowScrollBars = "ss";
        #endregion
        #region public static string RequestShowScrollBarsLong = "ShowScrollBars";
        /// <summary>
        /// Gets the request string parameter to display scroll bars.
        /// </summary>
        public static string RequestShowScrollBarsLong = "ShowScrollBars";
        #endregion
        #region public static string RequestWorkbookPath = "b";
        /// <summary>
        /// Gets the request string parameter for a file name / path.
        /// </summary>
        public static string RequestWorkbookPath = "b";
        #endregion
        #region public static string RequestWorkbookPathLong = "WorkBook";
        /// <summary>
        /// Gets the request string parameter for a file name / path.
        /// </summary>
        public static string RequestWorkbookPathLong = "WorkBook";
        #endregion
        #region public static string RequestIsCamera = "ca";
        /// <summary>
        /// Gets the request string parameter for a camera object.
        /// </summary>
        public static string RequestIsCamera = "ca";
        #endregion
        #region public static string RequestCameraWidth = "cw";
        /// <summary>
        /// Gets the request string parameter for a camera width.
        /// </summary>
        public static string RequestCameraWidth = "cw";
        #endregion
        #region public static string RequestShowTabs = "ShowTabs";
        /// <summary>
        /// Gets the request string parameter to display sheet tabs.
        /// </summary>
        public static string RequestShowTabs = "ShowTabs";
        #endregion


        #region user and password request strings
        /// <summary>
        /// Gets the request string parameter for the user name.
        /// </summary>
        public static string RequestUser = "UID";
        /// <summary>
        /// Gets the request string parameter for the password.
        /// </summary>
        public static string RequestPassword = "PWD";
        #endregion

        public static string RequestSetValue = "Value";

        #region Session Document
        /// <summary>
        /// string based key for Session.
        /// </summary>
        public static string SessionDocument = "Documents";
        public static string ExtensionEvents = "ExtensionEvents";
        #endregion

        #region TmpPath
        /// <summary>
        /// string based key for Session.
        /// </summary>
        public static string TmpPath = "TmpPath";
        #endregion
        #region RepositoryManager Repository Manager
        /// <summary>
        /// string based key for Session.
        /// </summary>
        public static string RepositoryManager = "RX";
        #endregion
        #region DataPath
        /// <summary>
        /// string based key for Session.
        /// </summary>
        public static string DataPath = "DataPath";

        public static string SchedulerAccountString = "SchedulerAcount";

        public static string BaseConfig = "BaseConfig";
        #endregion

        #region Microcharts
        public static string MicroChartsRenderer = "MCR";
        #endregion
    }
}
