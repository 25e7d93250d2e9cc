/*
 * Each On* method copies its event's delegate into a local and invokes it only when it is not
 * null, so raising an event with no handlers attached does nothing; handlers attached to one event
 * run in the order they were attached, all with the same arguments.
 */
using System;
using MeldeTra.Web.Spreadsheet;

namespace MeldeTra.Web.Extensions
{
    /// <summary>
    /// The workbook events an extension attaches its handlers to (IEventHandlerFactory.AttachHandler);
    /// Webbook and Websheet raise them through the On* methods.
    /// </summary>
    public class Events
    {
        public event Action<Webbook> WorkbookOpen;
        public event Action<Webbook, object> WorkbookBeforeCalculate;
        public event Action<Webbook, object> WorkbookAfterCalculate;
        public event Action<WorksheetInitializeEventArgs> WorksheetInitialize;

        public void OnWorkbookOpen(Webbook book)
        {
            // Reading the delegate once means a handler removed between the null check and the
            // call cannot cause a null reference; the other On* methods keep the same pattern.
            Action<Webbook> handler = WorkbookOpen;
            if (handler != null)
                handler(book);
        }

        public void OnWorkbookBeforeCalculate(Webbook book, object state)
        {
            Action<Webbook, object> handler = WorkbookBeforeCalculate;
            if (handler != null)
                handler(book, state);
        }

        public void OnWorkbookAfterCalculate(Webbook book, object state)
        {
            Action<Webbook, object> handler = WorkbookAfterCalculate;
            if (handler != null)
                handler(book, state);
        }

        public void OnWorksheetInitialize(WorksheetInitializeEventArgs args)
        {
            Action<WorksheetInitializeEventArgs> handler = WorksheetInitialize;
            if (handler != null)
                handler(args);
        }
    }
}
