/*
 * Serializable container for all that is read from a workbook: its data connections and one
 * settings entry per worksheet, saved and loaded as the XML cache by GenericXmlSerializer.
 */
namespace MeldeTra.Documents.Publisher
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class WorkbookSettings
    {
        private List<ConnectionSetting> _connections = new List<ConnectionSetting>();
        public List<ConnectionSetting> Connections
        {
            get { return _connections; }
            set { _connections = value; }
        }

        private List<WorksheetSettings> _sheetSettings = new List<WorksheetSettings>();
        public List<WorksheetSettings> SheetSettings
        {
            get { return _sheetSettings; }
            set { _sheetSettings = value; }
        }
    }
}
