/*
 * The list of errors, warnings and hints that validations hand to an error list view. Each entry is
 * "description|location|id" plus the action that corrects it.
 */
using System.Collections.Generic;

namespace OlapControls
{
    /// <summary>
    /// One entry of an ErrorList: its severity, the error text and the action text, all fixed when
    /// the entry is made.
    /// </summary>
    public class ErrorItem
    {
        public enum eErrorType
        {
            Error = 0,
            /// <summary>
            /// Critical is another name for Error, since both are 0. Critical items therefore count
            /// in ErrorCount, and a Critical ErrorType compares equal to Error.
            /// </summary>
            Critical = Error,
            Warning = 1,
            Information = 2
        }

        private eErrorType m_errorType;
        private string m_errorString;
        private string m_actionString;

        public ErrorItem(eErrorType errorType, string errorString, string actionString)
        {
            m_errorType = errorType;
            m_errorString = errorString;
            m_actionString = actionString;
        }

        public eErrorType ErrorType
        {
            get { return m_errorType; }
        }

        /// <summary>"description|location|id"</summary>
        public string ErrorString
        {
            get { return m_errorString; }
        }

        public string ActionString
        {
            get { return m_actionString; }
        }
    }

    public class ErrorList
    {
        /// <summary>
        /// Errors returns this list itself, so callers can add entries of any type. That includes
        /// Information, which has no Add method here.
        /// </summary>
        private List<ErrorItem> m_errors = new List<ErrorItem>();

        public List<ErrorItem> Errors
        {
            get { return m_errors; }
        }

        public void AddError(string errorString, string actionString)
        {
            m_errors.Add(new ErrorItem(ErrorItem.eErrorType.Error, errorString, actionString));
        }

        public void AddWarning(string errorString, string actionString)
        {
            m_errors.Add(new ErrorItem(ErrorItem.eErrorType.Warning, errorString, actionString));
        }

        /// <summary>
        /// Each count rescans the whole list on every read, so it always matches the list's current
        /// contents.
        /// </summary>
        public int ErrorCount
        {
            get { return Count(ErrorItem.eErrorType.Error); }
        }

        public int WarningCount
        {
            get { return Count(ErrorItem.eErrorType.Warning); }
        }

        public int InformationCount
        {
            get { return Count(ErrorItem.eErrorType.Information); }
        }

        /// <summary>
        /// Counts the entries of the given type in one linear pass; an empty list gives 0.
        /// </summary>
        private int Count(ErrorItem.eErrorType type)
        {
            int count = 0;
            foreach (ErrorItem item in m_errors)
                if (item.ErrorType == type) count++;
            return count;
        }
    }
}
