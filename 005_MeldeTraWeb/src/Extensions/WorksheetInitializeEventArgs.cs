using System;
using System.Collections.Generic;
using MeldeTra.Documents.Publisher;
using MeldeTra.Web.Spreadsheet;

namespace MeldeTra.Web.Extensions
{
    /// <summary>
    /// Raised when a sheet has set up its controls: the sheet and its published pivot table settings.
    /// </summary>
    public class WorksheetInitializeEventArgs : EventArgs
    {
        private readonly Websheet _sheet;
        private readonly object _state;

        public WorksheetInitializeEventArgs(Websheet sheet, object state)
        {
            _sheet = sheet;
            _state = state;
        }

        public Websheet Sheet { get { return _sheet; } }

        public object State { get { return _state; } }

        public List<PivotTableSettings> PivotTableSettings { get; set; }
    }
}
