/*
 * Runs a SQL query against one of several ADO.NET providers and turns its result, block by block,
 * into a DataTable. Along the way it can evaluate calculated columns in a SpreadsheetGear
 * worksheet and append the rows to a semicolon-delimited text fact table with a Schema.ini, ready
 * for a cube build. All state lives in static fields, so runs share one set of fields and must not
 * overlap; the Transform entry points reset that state through InitBackgroundWorker. Those entry
 * points set the shared fields, then run the DoWork handler either directly on the caller's thread
 * or on a BackgroundWorker while pumping Windows messages. DoWork opens the connection, builds the
 * adapter, counts rows, loops over blocks and finally builds the cube. Progress flows through
 * ReportProgress into a handler that either drives a progress form or raises the two static
 * events.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace CubeBuilder
{
    /// <summary>
    /// Transfoms the Records from any Database into an in Memory Cube for usage with Excel and OLAPCONTROLS
    /// </summary>
    public static class DatasetTransformation
    {

        #region Events and Delegates 
        /// <summary>
        /// Receives a percentage from 0 to 100 while records are transformed, or -1 when a run ends
        /// and the display should reset.
        /// </summary>
        public delegate void ProgressUpdateDelegate(int progress);

        /// <summary>
        /// Raised from the progress handler only when the progress form is not shown; the
        /// completion handler also raises it with -1 after an asynchronous run, whatever the UI
        /// mode.
        /// </summary>
        public static event ProgressUpdateDelegate ProgressUpdateEvent;

        /// <summary>
        /// Receives the current status line, such as the record count message, or an empty string
        /// when the run ends.
        /// </summary>
        public delegate void StatusUpdateDelegate(string statusText);

        public static event StatusUpdateDelegate StatusUpdateEvent;
        #endregion

        #region Members 
        /// <summary>
        /// When true, every block read in DoWork is also appended to the text fact table; the
        /// cube-building Transform methods set it and the plain TransformSync overloads clear it.
        /// </summary>
        private static bool m_createTempDb = false;
        /// <summary>
        /// Folder holding Schema.ini and the fact table; it is created on the first block and
        /// passed by reference so later blocks append into the same folder.
        /// </summary>
        private static string m_tempFolderPath;
        private static string m_commandString;
        private static System.Data.Common.DbDataAdapter m_adapter;
        private static CubeProject m_cubeProject;
        /// <summary>
        /// Upper limit of rows to read, or -1 for no limit; with a limit the last block is
        /// shortened so the total read never exceeds it.
        /// </summary>
        private static int m_toRecord;
        /// <summary>
        /// Rows between progress reports in the spreadsheet path, and the step used to round the
        /// displayed record number down: 1234 rows with an interval of 100 shows 1,200.
        /// </summary>
        private static int m_updateInterval = 100;
        /// <summary>
        /// Rows transformed so far; -1 is the value the progress handler reads as the end of a run
        /// and uses to hide or reset the display.
        /// </summary>
        private static int m_performanceCounter;
        /// <summary>
        /// Divisor for the progress percentage; DoWork sets it to at least 1 before any report that
        /// divides by it.
        /// </summary>
        private static int m_performanceCounterTotalCount;
        private static string m_statusMessage;
        /// <summary>
        /// Result of the count query, or Int32.MaxValue when counting failed.
        /// </summary>
        private static int m_totalCountOfRecords;
        /// <summary>
        /// Success flag returned by the Transform methods; set to true at the start of a run and
        /// cleared by any recorded failure or by cancellation.
        /// </summary>
        private static bool m_result;
        /// <summary>
        /// Command timeout in seconds given to each ADO.NET command; 0 lets a command wait without
        /// a time limit.
        /// </summary>
        private static int m_queryTimeout = 0;
        /// <summary>
        /// Table of the current block; after a transform run it holds only the rows of the last
        /// block read, plus any calculated columns.
        /// </summary>
        private static System.Data.DataTable m_dataTable;
        private static System.Data.Common.DbConnection m_conn;
        /// <summary>
        /// Rows fetched per adapter Fill call; 131072 is 2^17.
        /// </summary>
        private static int m_blockSize = 131072;
        private static SpreadsheetGear.IWorksheet m_worksheet;
        private static SpreadsheetGear.IWorkbook m_workbook;
        /// <summary>
        /// Source columns whose names occur in some calculated column formula; only these are
        /// copied into the worksheet.
        /// </summary>
        private static System.Collections.Generic.List<string> m_usedFields = new List<string>();
        /// <summary>
        /// Calculated columns whose formula the worksheet rejected; each later row writes #Name?
        /// text for them instead of trying the formula again.
        /// </summary>
        private static System.Collections.Generic.List<string> m_errorFields = new List<string>();
        private static System.ComponentModel.BackgroundWorker m_backgroundWorker = new BackgroundWorker();
        /// <summary>
        /// When true, DoWork ends by calling BuildCubeFromDataSet on the fact table folder; the
        /// completion handler clears it again.
        /// </summary>
        private static bool m_TransformAndBuildCube = false;
        /// <summary>
        /// Chooses between the modal progress form and the two static events as the target of
        /// progress output.
        /// </summary>
        private static bool m_showProgressUI = true;
        /// <summary>
        /// Created once for the life of the class and reused across runs; the progress and
        /// completion handlers show and hide it.
        /// </summary>
        private static BuildProgressForm m_buildProgressForm = new BuildProgressForm();
        private static string m_tempCubeFile;
        private static string m_errorMessage;
        /// <summary>
        /// Culture built from the project's culture name; its day and month names are title-cased
        /// before the workbook is created with it, and its list separator joins the arguments of
        /// date formulas.
        /// </summary>
        private static System.Globalization.CultureInfo m_cultureInfo;
        #endregion

        #region Properties

        /// <summary>
        /// Message of the last exception caught during a run, or empty when none was recorded;
        /// reset at the start of each Transform call.
        /// </summary>
        public static string ErrorMessage
        {
            get { return m_errorMessage; }
        }

        public static int UpdateInterval
        {
            get { return m_updateInterval; }
            set { m_updateInterval = value; }
        }

        /// <summary>
        /// Reads false once a Transform call has returned, because each of them disposes the worker
        /// and sets the field to null.
        /// </summary>
        public static bool IsBusy
        {
            get
            {
                if (m_backgroundWorker == null)
                    return false;
                else
                    return m_backgroundWorker.IsBusy;
            }
        }

        /// <summary>
        /// InitBackgroundWorker replaces this with Sheet1 of a new workbook at the start of every
        /// Transform call, so a value set here lasts only until then.
        /// </summary>
        public static SpreadsheetGear.IWorksheet Worksheet
        {
            get { return DatasetTransformation.m_worksheet; }
            set { DatasetTransformation.m_worksheet = value; }
        }

        /// <summary>
        /// Rows per block in DoWork; a smaller value means more Fill calls, each running the query
        /// again and skipping the rows of earlier blocks.
        /// </summary>
        public static int BlockSize
        {
            get { return DatasetTransformation.m_blockSize; }
            set { DatasetTransformation.m_blockSize = value; }
        }
        /// <summary>
        /// After ExecuteSQLQueryAdFillDataSet this is the full result; after a transform run it is
        /// the last block.
        /// </summary>
        public static System.Data.DataTable DataTable
        {
            get { return DatasetTransformation.m_dataTable; }
            set { DatasetTransformation.m_dataTable = value; }
        }
        #endregion

        /// <summary>
        /// Initializes the background worker.
        /// </summary>
        private static void InitBackgroundWorker()
        {
            // Clears the per-run outputs so a value left from an earlier run cannot be returned;
            // -1 puts the progress handler in its idle state.
            m_errorMessage = "";
            m_tempFolderPath = null;
            m_tempCubeFile = null;
            m_performanceCounter = -1;
            m_statusMessage = "";
            m_result = true;
            // A fresh worker per run, because the Transform methods dispose and null the previous
            // one when they finish.
            m_backgroundWorker = new BackgroundWorker();
            m_backgroundWorker.DoWork += new DoWorkEventHandler(m_backgroundWorker_DoWork);
            m_backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_backgroundWorker_RunWorkerCompleted);
            m_backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(m_backgroundWorker_ProgressChanged);
            // Both flags are required: ReportProgress throws without the first and CancelAsync
            // throws without the second.
            m_backgroundWorker.WorkerReportsProgress = true;
            m_backgroundWorker.WorkerSupportsCancellation = true;
            // The workbook takes the project culture so that formula text built with that
            // culture's list separator is parsed by a workbook of the same culture.
            if (m_cultureInfo != null)
                m_workbook = SpreadsheetGear.Factory.GetWorkbook(m_cultureInfo);
            else
                m_workbook = SpreadsheetGear.Factory.GetWorkbook();
            // The cells of this sheet hold one block of rows at a time while calculated columns
            // are evaluated.
            m_worksheet = m_workbook.Worksheets["Sheet1"];
            // Background calculation is switched on for the workbook set, but DoWork still
            // requests a full calculation itself after filling each block.
            m_workbook.WorkbookSet.BackgroundCalculation = true;
        }

        /// <summary>
        /// Executes the SQL query ad fill data set.
        /// </summary>
        /// <param name="cubeProject">The cube project.</param>
        /// <param name="commandString">The command string.</param>
        public static void ExecuteSQLQueryAdFillDataSet(CubeProject cubeProject, string commandString)
        {
            // Loads the entire result in a single Fill, outside the block loop and without
            // resetting the worker state; commandString is used instead of the project's own SQL.
            m_cubeProject = cubeProject;
            m_commandString = commandString;
            // Opened before the try, so a failure to open reaches the caller and the finally below
            // does not run.
            OpenConnection();
            System.Data.DataSet ds = new System.Data.DataSet();
            try
            {
                SetCommandAndSetAdapter();
                // Rows land in a table named CubeQuery, the same name DoWork fills.
                m_adapter.Fill(ds, "CubeQuery");
            }
            finally
            {
                CloseConnection();
            }

            // m_dataTable keeps its previous value if the query returned no table.
            if (ds.Tables.Count > 0)
                m_dataTable = ds.Tables[0];
        }

        /// <summary>
        /// Creates the command and adapter.
        /// </summary>
        private static void SetCommandAndSetAdapter()
        {
            // An empty command leaves m_adapter as it was.
            if (m_commandString == "")
                return;

            // Each branch casts the command created by the open connection to its own provider
            // type, so the connection class chosen in OpenConnection must match; a connection type
            // not listed here leaves m_adapter unchanged.
            if (m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.MSSQL)
            {
                System.Data.SqlClient.SqlCommand cmd = (System.Data.SqlClient.SqlCommand)m_conn.CreateCommand();
                cmd.CommandTimeout = m_queryTimeout;
                cmd.CommandText = m_commandString;
                m_adapter = new System.Data.SqlClient.SqlDataAdapter(cmd);
            }
            else if (m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.Oracle)
            {
                System.Data.OracleClient.OracleCommand cmd = (System.Data.OracleClient.OracleCommand)m_conn.CreateCommand();
                cmd.CommandTimeout = m_queryTimeout;
                cmd.CommandText = m_commandString;
                m_adapter = new System.Data.OracleClient.OracleDataAdapter(cmd);
            }
            else if (
                m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.OLEDB
                || m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.MSAccess
                || m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.Excel
                || m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.Text
                )
            {
                System.Data.OleDb.OleDbCommand cmd = (System.Data.OleDb.OleDbCommand)m_conn.CreateCommand();
                cmd.CommandTimeout = m_queryTimeout;
                cmd.CommandText = m_commandString;
                m_adapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
            }
            else if (m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.ODBC)
            {
                System.Data.Odbc.OdbcCommand cmd = (System.Data.Odbc.OdbcCommand)m_conn.CreateCommand();
                cmd.CommandTimeout = m_queryTimeout;
                cmd.CommandText = m_commandString;
                m_adapter = new System.Data.Odbc.OdbcDataAdapter(cmd);
            }
            else if (m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.CSVStream)
            {
                System.Data.OleDb.OleDbCommand cmd = (System.Data.OleDb.OleDbCommand)m_conn.CreateCommand();
                cmd.CommandTimeout = m_queryTimeout;
                cmd.CommandText = m_commandString;
                m_adapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
            }
        }
        /// <summary>
        /// Opens the connection.
        /// </summary>
        public static void OpenConnection()
        {
            // Nothing is opened when there is no command, so m_conn stays as it was.
            if (m_commandString == "")
                return;
            // A CSV stream is downloaded before the OLE DB connection opens; the second argument
            // is true only when the row limit is exactly 100.
            if (m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.CSVStream)
            {
                m_statusMessage = "Read CSV Steam...";
                // Progress is reported only while a worker exists; ExecuteSQLQueryAdFillDataSet
                // may call this after a Transform method has set the worker to null.
                if (m_backgroundWorker != null)
                    m_backgroundWorker.ReportProgress(0);
                FileHelpers.DownloadCSVStream(m_cubeProject.ConnectionInfo, m_toRecord == 100);
            }
            m_statusMessage = "Execute Query...";
            if (m_backgroundWorker != null)
                m_backgroundWorker.ReportProgress(0);

            if (m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.MSSQL)
            {
                m_conn = new System.Data.SqlClient.SqlConnection(m_cubeProject.ConnectionInfo.ConnectionString);
            }
            else if (m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.Oracle)
            {
                m_conn = new System.Data.OracleClient.OracleConnection(m_cubeProject.ConnectionInfo.ConnectionString);
            }
            else if (
                m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.OLEDB
                || m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.MSAccess
                || m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.Excel
                || m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.Text
                || m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.CSVStream
                )
            {
                m_conn = new System.Data.OleDb.OleDbConnection(m_cubeProject.ConnectionInfo.ConnectionString);
            }
            else if (m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.ODBC)
            {
                m_conn = new System.Data.Odbc.OdbcConnection(m_cubeProject.ConnectionInfo.ConnectionString);
            }
            // In DoWork the surrounding try turns an open failure into m_errorMessage and a false
            // result.
            m_conn.Open();
        }

        /// <summary>
        /// Closes the connection opened by OpenConnection.
        /// </summary>
        private static void CloseConnection()
        {
            // Setting the field to null makes a second call do nothing, as happens when the
            // finally in DoWork runs after a block has already closed the connection.
            if (m_conn != null)
            {
                m_conn.Close();
                m_conn = null;
            }
        }

        /// <summary>
        /// Gets the count of records.
        /// </summary>
        public static void GetRecordCount()
        {
            if (m_commandString == "")
                return;

            // Preset so that a failed count leaves a huge total, which keeps the progress
            // percentage near zero instead of dividing by zero.
            m_totalCountOfRecords = Int32.MaxValue;
            try
            {
                if (m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.MSSQL)
                {
                    System.Data.SqlClient.SqlCommand cmd = (System.Data.SqlClient.SqlCommand)m_conn.CreateCommand();
                    cmd.CommandTimeout = m_queryTimeout;
                    // Wraps the query as a derived table and counts its rows; the scalar is
                    // unboxed as int, so a count returned as another numeric type ends in the
                    // empty catch and the preset total stays.
                    cmd.CommandText = String.Format("select count(*) from ({0}) as count__", m_commandString);
                    m_totalCountOfRecords = (int)cmd.ExecuteScalar();
                }
                else if (m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.Oracle)
                {
                    System.Data.OracleClient.OracleCommand cmd = (System.Data.OracleClient.OracleCommand)m_conn.CreateCommand();
                    cmd.CommandTimeout = m_queryTimeout;
                    cmd.CommandText = String.Format("select count(*) from ({0}) as count__", m_commandString);
                    m_totalCountOfRecords = (int)cmd.ExecuteScalar();
                }
                else if (
                    m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.OLEDB
                    || m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.MSAccess
                    || m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.Excel
                    || m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.Text
                    || m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.CSVStream)
                {
                    System.Data.OleDb.OleDbCommand cmd = (System.Data.OleDb.OleDbCommand)m_conn.CreateCommand();
                    cmd.CommandTimeout = m_queryTimeout;
                    cmd.CommandText = String.Format("select count(*) from ({0}) as count__", m_commandString);
                    m_totalCountOfRecords = (int)cmd.ExecuteScalar();
                }
                else if (m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.ODBC)
                {
                    System.Data.Odbc.OdbcCommand cmd = (System.Data.Odbc.OdbcCommand)m_conn.CreateCommand();
                    cmd.CommandTimeout = m_queryTimeout;
                    cmd.CommandText = String.Format("select count(*) from ({0}) as count__", m_commandString);
                    m_totalCountOfRecords = (int)cmd.ExecuteScalar();
                }
            }
            catch { }
        }

        /// <summary>
        /// Creates the temp db from data set.
        /// </summary>
        /// <param name="tempFolderPath">The temp folder path.</param>
        /// <param name="createSchemaFile">if set to <c>true</c> [create schema file].</param>
        /// <returns></returns>
        public static bool CreateTempDbFromDataSet(ref string tempFolderPath, bool createSchemaFile)
        {
            // The fact table file name is also the section name in Schema.ini, which is how the
            // text driver links the schema to the file.
            string tempFactTableName = "cubefactdata.txt";
            // Only the first block creates a new temp folder and the schema; later blocks reuse
            // tempFolderPath as it was passed back by reference.
            if (createSchemaFile)
            {
                tempFolderPath = FileHelpers.GetNewTempFolder();
                System.IO.Directory.CreateDirectory(tempFolderPath);

                System.IO.FileStream fs = null;
                System.IO.StreamWriter sw = null;
                try
                {
                    // CreateNew throws if the file already exists; that error is stored in
                    // m_errorMessage and false is returned.
                    fs = new System.IO.FileStream(System.IO.Path.Combine(tempFolderPath, "Schema.ini"), System.IO.FileMode.CreateNew);
                    sw = new System.IO.StreamWriter(fs);


                    sw.WriteLine("[" + tempFactTableName + "]");
                    // No header row, so column names come from the ColN entries below; fields are
                    // separated by semicolons and stored as UTF-16, matching the writer used for
                    // the fact rows.
                    sw.WriteLine("ColNameHeader=False");
                    sw.WriteLine("Format=Delimited(;)");
                    sw.WriteLine("CharacterSet=UNICODE");
                    int j = 1;

                    foreach (System.Data.DataColumn dc in m_dataTable.Columns)
                    {
                        // Each column becomes a ColN entry numbered from 1, with its name reduced
                        // to ASCII; a decimal column named Menü in the second position gives
                        // Col2="Menu" Decimal.
                        sw.WriteLine("Col" + j.ToString() + "=\"" + GetOLEDBName(dc.ColumnName) + "\" " + GetFieldTypeString(dc));
                        j++;
                    }
                }
                catch (Exception ex)
                {
                    m_errorMessage = ex.Message;
                    return false;
                }
                finally
                {
                    // Closing the writer also closes the file stream under it.
                    if (sw != null)
                        sw.Close();
                }
            }

            System.IO.FileStream fsfact = null;
            System.IO.StreamWriter sdwfact = null;
            System.Text.StringBuilder recordLine = new StringBuilder("");
            try
            {
                // Append keeps the rows of earlier blocks; the first call creates the file.
                fsfact = new System.IO.FileStream(System.IO.Path.Combine(tempFolderPath, tempFactTableName), System.IO.FileMode.Append);
                sdwfact = new System.IO.StreamWriter(fsfact, System.Text.Encoding.Unicode);
                foreach (System.Data.DataRow dr in m_dataTable.Rows)
                {
                    // The builder is reused across rows and emptied here instead of being
                    // reallocated.
                    recordLine.Length = 0;

                    foreach (System.Data.DataColumn dc in m_dataTable.Columns)
                    {
                        // Every value is followed by a semicolon: an int 5, a string Bob and a
                        // null int build 5;"Bob";; and the trim below leaves 5;"Bob"; with three
                        // fields.
                        string textInsertValue = GetFieldValueString(dc, dr);
                        if (textInsertValue != null)
                            recordLine.AppendFormat("{0};", textInsertValue);
                        else
                            recordLine.AppendFormat(";");
                    }
                    // Drops the final semicolon so the field count equals the column count.
                    recordLine.Length -= 1;
                    sdwfact.WriteLine(recordLine);
                }
            }
            catch (Exception ex)
            {
                m_errorMessage = ex.Message;
                return false;
            }
            finally
            {
                if (sdwfact != null)
                    sdwfact.Close();
            }
            return true;
        }

        /// <summary>
        /// Decomposes accented letters with FormKD, then encodes to ASCII with an empty
        /// replacement, so the base letter survives and every other non-ASCII code point is
        /// dropped: Café becomes Cafe.
        /// </summary>
        public static string GetOLEDBName(string s)
        {
            string AEs = s.Normalize(NormalizationForm.FormKD);

            System.Text.Encoding ae = System.Text.Encoding.GetEncoding(
                "us-ascii",
                new System.Text.EncoderReplacementFallback(string.Empty),
                new System.Text.DecoderReplacementFallback(string.Empty));
            // The byte count comes from the same encoding, so characters dropped by the fallback
            // take no room in the buffer.
            byte[] bytes = new byte[ae.GetByteCount(AEs)];

            ae.GetBytes(AEs, 0, AEs.Length, bytes, 0);
            return ae.GetString(bytes);

        }

        /// <summary>
        /// Gets the type of the field.
        /// </summary>
        /// <param name="dataColumn">The data column.</param>
        /// <returns></returns>
        private static string GetFieldTypeString(System.Data.DataColumn dataColumn)
        {
            // Maps the .NET type name to a Schema.ini type; dates, time spans, byte arrays and
            // unknown types are declared Text, and both 64-bit integer types share Integer.
            switch (dataColumn.DataType.Name.ToLower())
            {
                case "guid":
                    return "Char Width 36";
                case "boolean":
                    return "Bit";
                case "bool":
                    return "Bit";
                case "byte":
                    return "Byte";
                case "char":
                    return "Byte";
                case "datetime":
                    return "Text";
                case "decimal":
                    return "Decimal";
                case "double":
                    return "Double";
                case "int16":
                    return "Short";
                case "int32":
                    return "Integer";
                case "int64":
                    return "Integer";
                case "sbyte":
                    return "Byte";
                case "single":
                    return "Single";
                case "string":
                    return "Text";
                case "uint16":
                    return "Short";
                case "uint32":
                    return "Integer";
                case "uint64":
                    return "Integer";
                case "byte[]":
                    return "Text";
                case "timespan":
                    return "Text";
                default:
                    return "Text";
            }
        }

        /// <summary>
        /// Gets the field value string.
        /// </summary>
        /// <param name="dataColumn">The data column.</param>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        private static string GetFieldValueString(System.Data.DataColumn dataColumn, System.Data.DataRow dataRow)
        {
            // DBNull becomes NA in string columns and an empty field in all other columns.
            if (dataRow[dataColumn] == System.DBNull.Value)
            {
                if (dataColumn.DataType.Name.ToLower() == "string")
                    return "NA";
                else
                    return "";
            }

            // Numbers and dates use ToString without a format provider, so their text follows the
            // current thread's culture.
            switch (dataColumn.DataType.Name.ToLower())
            {
                case "guid":
                    return ((System.Guid)dataRow[dataColumn]).ToString();
                // Booleans are written as 1 and 0, matching the Bit type declared in the schema.
                case "boolean":
                    if (((bool)dataRow[dataColumn]))
                    {
                        return "1";
                    }
                    else
                    {
                        return "0";
                    }
                case "bool":
                    if (((bool)dataRow[dataColumn]))
                    {
                        return "1";
                    }
                    else
                    {
                        return "0";
                    }
                case "byte":
                    return ((byte)dataRow[dataColumn]).ToString();
                case "char":
                    return ((char)dataRow[dataColumn]).ToString();
                case "datetime":
                    return ((DateTime)dataRow[dataColumn]).ToString();
                case "decimal":
                    return ((decimal)dataRow[dataColumn]).ToString();
                case "double":
                    return ((double)dataRow[dataColumn]).ToString();
                case "int16":
                    return ((short)dataRow[dataColumn]).ToString();
                case "int32":
                    return ((int)dataRow[dataColumn]).ToString();
                case "int64":
                    return ((long)dataRow[dataColumn]).ToString();
                case "sbyte":
                    return ((sbyte)dataRow[dataColumn]).ToString();
                case "single":
                    return ((float)dataRow[dataColumn]).ToString();
                case "string":
                    // Strings are quoted with inner quotes doubled: He said "hi" is written as "He
                    // said ""hi""".
                    return "\"" + ((string)dataRow[dataColumn]).Replace("\"", "\"\"") + "\"";
                case "uint16":
                    return ((ushort)dataRow[dataColumn]).ToString();
                case "uint32":
                    return ((uint)dataRow[dataColumn]).ToString();
                case "uint64":
                    return ((ulong)dataRow[dataColumn]).ToString();
                case "byte[]":
                    // Only the first byte of the array is written, as its decimal value.
                    return ((byte[])dataRow[dataColumn])[0].ToString();
                case "timespan":
                    return ((TimeSpan)dataRow[dataColumn]).ToString();
            }
            // Types without a case fall back to their own ToString.
            return dataRow[dataColumn].ToString();
        }
        /// <summary>
        /// Cancels the process.
        /// </summary>
        public static void CancelProcess()
        {
            // CancelAsync only sets a flag; DoWork notices it at its next checkpoint, sets
            // e.Cancel and returns, and the completion handler then clears m_result. Exceptions
            // raised here are ignored.
            try
            {
                if (m_backgroundWorker != null)
                {
                    m_backgroundWorker.CancelAsync();
                    m_buildProgressForm.Hide();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Handles the ProgressChanged event of the m_backgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.ProgressChangedEventArgs"/> instance containing the event data.</param>
        static void m_backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The form path and the event path both treat m_performanceCounter -1 as the end of a
            // run and otherwise show counter * 100 / total, so 250 of 1000 rows gives 25.
            if (m_showProgressUI)
            {
                // ShowDialog2 is called whenever a report arrives while the form is hidden.
                if (!m_buildProgressForm.Visible)
                    m_buildProgressForm.ShowDialog2();

                if (m_performanceCounter == -1)
                {
                    m_buildProgressForm.HideForm();
                    m_buildProgressForm.SetMessage("");
                    m_buildProgressForm.SetProgress(0);
                }
                else
                {
                    m_buildProgressForm.SetMessage(m_statusMessage);

                    m_buildProgressForm.SetProgress(((m_performanceCounter * 100) / m_performanceCounterTotalCount));
                }
            }
            else
            {
                // Without the form, progress goes only to subscribers, with -1 and an empty status
                // marking the end of a run.
                if (m_performanceCounter == -1)
                {
                    if (ProgressUpdateEvent != null)
                        ProgressUpdateEvent(-1);
                    if (StatusUpdateEvent != null)
                        StatusUpdateEvent("");
                }
                else
                {
                    if (ProgressUpdateEvent != null)
                        ProgressUpdateEvent(((m_performanceCounter * 100) / m_performanceCounterTotalCount));
                    if (StatusUpdateEvent != null)
                        StatusUpdateEvent(m_statusMessage);
                }
            }
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the m_backgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        static void m_backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancellation is turned into a false result here; failures inside DoWork already set
            // m_result themselves.
            if (e.Cancelled)
                m_result = false;

            // Any error from hiding the form is ignored so the resets below still run.
            try
            {
                m_buildProgressForm.HideForm();
            }
            catch
            { }
            // The status reset is nested, so it is raised only when the progress event has
            // subscribers.
            if (ProgressUpdateEvent != null)
            {
                ProgressUpdateEvent(-1);
                if (StatusUpdateEvent != null)
                    StatusUpdateEvent("");
            }
            // Cleared so that the next run decides again whether to build a cube.
            m_TransformAndBuildCube = false;
        }

        /// <summary>
        /// Handles the DoWork event of the m_backgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private static void m_backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The advanced IValues view writes raw values and formulas by row and column index;
            // every cell written below goes through it.
            SpreadsheetGear.Advanced.Cells.IValues values = (SpreadsheetGear.Advanced.Cells.IValues)m_worksheet;
            try
            {
                // The workbook set lock is held for the whole run because the worksheet is used
                // from the worker thread; the finally releases it on every path out.
                m_workbook.WorkbookSet.GetLock();
                // A total of 1 and a counter of 0 keep the first percentage at 0 instead of
                // dividing by zero before the count query has run.
                m_performanceCounterTotalCount = 1;
                m_performanceCounter = 0;
                m_statusMessage = "Execute Query...";
                m_backgroundWorker.ReportProgress(0);
                if (m_backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // Open, adapter and count run inside the try, so any failure records its message
                // and the finally still closes the connection.
                OpenConnection();

                SetCommandAndSetAdapter();

                GetRecordCount();
                // Without a limit the total is the counted rows, kept at least 1; with a limit it
                // is the limit itself.
                if (m_toRecord == -1)
                    m_performanceCounterTotalCount = Math.Max(m_totalCountOfRecords, 1);
                else
                    m_performanceCounterTotalCount = m_toRecord;

                // drop is true only for the first block; it triggers calculated-column setup and
                // the creation of the temp folder and schema.
                bool drop = true;
                int readBlockSize = -1;
                int resultReadBlock = -1;
                bool exit = false;
                bool useSpreadSheetGear = false;

                // One DataSet is reused for every block, so each Fill writes into the same
                // CubeQuery table and its columns, including added calculated ones, stay in place.
                System.Data.DataSet m_ds = new System.Data.DataSet();
                int i = 0;
                m_errorFields.Clear();

                int blockcounter = 0;
                while (!exit)
                {
                    // Stops once the limit has been passed or the previous block came back short,
                    // which marks the end of the data. With a limit of 200000, block 0 reads
                    // 131072 rows, block 1 reads 68928 and block 2 stops here.
                    if (((m_toRecord != -1) && ((blockcounter * BlockSize) > m_toRecord)) || ((resultReadBlock != -1) && (resultReadBlock < BlockSize)))
                        break;

                    // Rows of the previous block are removed so the table only ever holds the
                    // current block, with row indexes matching worksheet rows.
                    if (m_dataTable != null)
                        m_dataTable.Rows.Clear();

                    // Under a limit, the last block is shortened to the rows still allowed.
                    if ((m_toRecord != -1) && (((blockcounter + 1) * BlockSize) > m_toRecord))
                    {
                        readBlockSize = m_toRecord - (blockcounter * BlockSize);
                    }
                    else
                    {
                        readBlockSize = m_blockSize;
                    }

                    m_statusMessage = "Read Records from Database...";
                    m_backgroundWorker.ReportProgress(m_performanceCounter);
                    if (m_backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // Fill with a start record runs the query, skips blockcounter * m_blockSize
                    // rows and then reads up to readBlockSize rows; the return value is the number
                    // of rows added.
                    resultReadBlock = m_adapter.Fill(m_ds, blockcounter * m_blockSize, readBlockSize, "CubeQuery");
                    // A return of zero ends the loop, so a result of exactly BlockSize rows ends
                    // after one extra, empty Fill.
                    if (resultReadBlock <= 0)
                        break;
                    if (resultReadBlock < readBlockSize)
                        readBlockSize = resultReadBlock;
                    m_dataTable = m_ds.Tables[0];

                    // On the first block only, calculated columns are added to the table, the
                    // source fields they use are found, and every column gets a workbook name
                    // ColumnN for its worksheet column.
                    if ((drop) && (m_cubeProject.CalculatedColumns.Count != 0))
                    {
                        useSpreadSheetGear = true;
                        UpdateCalculatedColumns();
                        m_usedFields.Clear();
                        foreach (System.Data.DataColumn dc in m_dataTable.Columns)
                        {
                            bool b = false;
                            foreach (CalculatedColumn cc in m_cubeProject.CalculatedColumns.Values)
                            {
                                // A plain substring test against the formula text; being listed
                                // only means the field's values are copied into the worksheet.
                                if (cc.Formula.Contains(dc.ColumnName))
                                {
                                    b = true;
                                    break;
                                }
                            }
                            if (b)
                                m_usedFields.Add(dc.ColumnName);
                        }

                        i = 0;
                        foreach (System.Data.DataColumn dc in m_dataTable.Columns)
                        {
                            try
                            {
                                // Each name refers to row 0 of column i with the column absolute
                                // and the row relative, and rewritten formulas use ColumnN where
                                // they had [Field]; a name that cannot be added is skipped.
                                m_workbook.Names.Add("Column" + i.ToString(),
                                    "="
                                    + m_worksheet.Cells[0, i].GetAddress(false, true, SpreadsheetGear.ReferenceStyle.R1C1, false, null)
                                    );
                            }
                            catch
                            { }
                            i++;
                        }
                    }

                    // Without calculated columns no worksheet is used: the whole block is counted
                    // at once and progress is reported once per block.
                    if (!useSpreadSheetGear)
                    {
                        m_performanceCounter += readBlockSize;
                        m_statusMessage = String.Format("Transform Record {0:#,##0} of {1:#,##0}", (m_performanceCounter / m_updateInterval) * m_updateInterval, m_totalCountOfRecords);
                        m_backgroundWorker.ReportProgress(m_performanceCounter);
                        if (m_backgroundWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        //fill Rows
                        for (int rws = 0; rws < readBlockSize; rws++)
                        {
                            // Row rws of the block goes to worksheet row rws and column i to
                            // column i, so each block overwrites the cells of the one before.
                            System.Data.DataRow dr = m_dataTable.Rows[rws];
                            i = 0;
                            foreach (System.Data.DataColumn dc in m_dataTable.Columns)
                            {
                                CopyDataRowToCellValues(dr, dc, values, rws, i);
                                i++;
                            }
                            m_performanceCounter++;
                            // With the default interval of 100, a report goes out at rows 100, 200
                            // and so on, while cancellation is checked after every row.
                            if ((m_performanceCounter % m_updateInterval) == 0)
                            {
                                m_statusMessage = String.Format("Transform Record {0:#,##0} of {1:#,##0}", (m_performanceCounter / m_updateInterval) * m_updateInterval, m_totalCountOfRecords);
                                m_backgroundWorker.ReportProgress(m_performanceCounter);
                            }
                            if (m_backgroundWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                        // A full recalculation evaluates every ColumnN formula of the block before
                        // the values are read back.
                        m_workbook.WorkbookSet.CalculateFull();
                        m_statusMessage = "Read Transformed Records...";
                        m_backgroundWorker.ReportProgress(m_performanceCounter);
                        if (m_backgroundWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        //Fill Back Rows
                        for (int rws = 0; rws < readBlockSize; rws++)
                        {
                            System.Data.DataRow dr = m_dataTable.Rows[rws];
                            i = 0;
                            foreach (System.Data.DataColumn dc in m_dataTable.Columns)
                            {
                                // Only calculated columns are read back; source values in the
                                // DataRow stay as the database returned them.
                                if (m_cubeProject.CalculatedColumns.ContainsKey(dc.ColumnName))
                                {
                                    CopyCellValueToDataRow(dr, dc, rws, i);
                                }
                                i++;
                            }
                        }
                    }


                    // The fact table receives the block after its calculated columns have been
                    // filled, so they are written like ordinary columns.
                    if (m_createTempDb)
                    {
                        m_statusMessage = "Write Records to Fact Table...";
                        m_backgroundWorker.ReportProgress(m_performanceCounter);
                        if (m_backgroundWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // drop is true only for the first block, so the folder and schema are
                        // created once and later blocks append. On failure the run ends with
                        // m_result false and the message CreateTempDbFromDataSet stored.
                        if (!CreateTempDbFromDataSet(ref m_tempFolderPath, drop))
                        {
                            m_result = false;
                            return;
                        }



                    }

                    drop = false;
                    blockcounter++;
                }
                // The cube is built once, after all blocks, from the last block's column set and
                // the folder of fact data; its file path comes back in m_tempCubeFile.
                if (m_TransformAndBuildCube)
                {
                    try
                    {
                        m_statusMessage = "Process Cube...";
                        m_backgroundWorker.ReportProgress(m_performanceCounter);
                        if (m_backgroundWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        m_cubeProject.BuildCubeFromDataSet(m_dataTable.Columns, m_tempFolderPath, out m_tempCubeFile);

                    }
                    catch (System.Exception ex)
                    {
                        m_errorMessage = ex.Message;
                        m_result = false;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception ends the run with its message stored and a false result.
                m_errorMessage = ex.Message;
                m_result = false;
            }
            finally
            {
                CloseConnection();
                // The -1 report makes the handler hide the form or send -1 and an empty status, on
                // success as well as after a failure or cancellation.
                m_performanceCounter = -1;
                m_backgroundWorker.ReportProgress(-1);
                m_workbook.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Copies a field of the data row into the worksheet cell values.
        /// </summary>
        /// <param name="dataRow">The data row.</param>
        /// <param name="dataColumn">The data column.</param>
        /// <param name="values">The cell values.</param>
        /// <param name="row">The row.</param>
        /// <param name="col">The column.</param>
        private static void CopyDataRowToCellValues(System.Data.DataRow dataRow, System.Data.DataColumn dataColumn, SpreadsheetGear.Advanced.Cells.IValues values, int row, int col)
        {
            // A column whose formula failed once is marked #Name? in every later row without
            // trying the formula again.
            if (m_errorFields.Contains(dataColumn.ColumnName))
            {
                values.SetText(row, col, "#Name?");
                return;
            }
            if (m_cubeProject.CalculatedColumns.ContainsKey(dataColumn.ColumnName))
            {
                // CalculatedColumns is looked up by column name, so its key must equal the
                // FieldName the column was added under.
                CalculatedColumn cc = m_cubeProject.CalculatedColumns[dataColumn.ColumnName];
                string formula = cc.Formula;
                int i = 0;
                foreach (System.Data.DataColumn dc in m_dataTable.Columns)
                {
                    // Field references in brackets are replaced by workbook names by column
                    // position: with Price at index 2 and Qty at 3, [Price]*[Qty] becomes
                    // =Column2*Column3.
                    formula = formula.Replace("[" + dc.ColumnName + "]", "Column" + i.ToString());
                    i++;
                }
                // An empty formula leaves the cell unwritten, so the column reads back as DBNull.
                if (formula != "")
                {
                    bool error = false;
                    try
                    {
                        values.SetFormula(row, col, "=" + formula);
                    }
                    catch
                    {
                        error = true;
                    }
                    if (error)
                    {
                        values.SetText(row, col, "#Name?");
                        m_errorFields.Add(dataColumn.ColumnName);
                        return;
                    }
                }
            }
            else
            {
                // Source columns that no formula uses are not copied at all.
                if (m_usedFields.Contains(dataColumn.ColumnName))
                {
                    // Numbers, booleans and dates arrive as double and text as string; anything
                    // else is written as an error value.
                    object val = GetExcelValueFromRecord(dataColumn, dataRow);
                    if (val == null)
                        values.SetError(row, col, (SpreadsheetGear.ValueError)7);
                    if (val is double)
                    {
                        values.SetNumber(row, col, (double)val);
                    }
                    else if (val is string)
                    {
                        values.SetText(row, col, (string)val);
                    }
                    else
                    {
                        values.SetError(row, col, (SpreadsheetGear.ValueError)3);
                    }
                }
            }
        }

        /// <summary>
        /// Converts a field into what a worksheet cell can hold: null for DBNull and for types
        /// without a case such as TimeSpan or byte arrays, a string for text and GUIDs, and a
        /// double for every numeric type, with booleans as 1 or 0.
        /// </summary>
        private static object GetExcelValueFromRecord(System.Data.DataColumn dataColumn, System.Data.DataRow dataRow)
        {
            object val = null;
            if (dataRow[dataColumn] == System.DBNull.Value)
                return val;
            switch (dataColumn.DataType.Name.ToLower())
            {
                case "guid":
                    return ((System.Guid)dataRow[dataColumn]).ToString();
                case "boolean":
                    if (((bool)dataRow[dataColumn]))
                    {
                        return 1d;
                    }
                    else
                    {
                        return 0d;
                    }
                case "bool":
                    if (((bool)dataRow[dataColumn]))
                    {
                        return 1d;
                    }
                    else
                    {
                        return 0d;
                    }
                case "byte":
                    return (double)(byte)dataRow[dataColumn];
                case "char":
                    return (double)(char)dataRow[dataColumn];
                case "datetime":
                    {
                        DateTime dt = (DateTime)dataRow[dataColumn];
                        // A date becomes the worksheet's own serial number by evaluating DATE plus
                        // TIME with the culture's list separator; with ';' the text reads
                        // Date(Y;M;D)+Time(h;m;s), and milliseconds are dropped.
                        double readDateFromDataTableAsExcelDate = (double)m_worksheet.EvaluateValue(string.Format("Date({0}{6}{1}{6}{2})+Time({3}{6}{4}{6}{5})", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, m_cultureInfo.TextInfo.ListSeparator));
                        return readDateFromDataTableAsExcelDate;
                    }
                case "decimal":
                    // Converting decimal to double can lose digits beyond what double holds.
                    return (double)(decimal)dataRow[dataColumn];
                case "double":
                    return (double)dataRow[dataColumn];
                case "int16":
                    return (double)(short)dataRow[dataColumn];
                case "int32":
                    return (double)(int)dataRow[dataColumn];
                case "int64":
                    return (double)(long)dataRow[dataColumn];
                case "sbyte":
                    return (double)(sbyte)dataRow[dataColumn];
                case "single":
                    return (double)(float)dataRow[dataColumn];
                case "string":
                    return (string)dataRow[dataColumn];
                case "uint16":
                    return (double)(ushort)dataRow[dataColumn];
                case "uint32":
                    return (double)(uint)dataRow[dataColumn];
                case "uint64":
                    return (double)(ulong)dataRow[dataColumn];
                default:
                    return val;
            }
        }

        /// <summary>
        /// Writes a calculated cell back into its DataRow according to the column type set by
        /// UpdateCalculatedColumns; empty cells and error values become DBNull, and columns of
        /// other types are left unchanged.
        /// </summary>
        private static void CopyCellValueToDataRow(System.Data.DataRow dataRow, System.Data.DataColumn dataColumn, int row, int col)
        {
            if (m_worksheet.Cells[row, col].Value == null)
                dataRow[dataColumn] = System.DBNull.Value;

            // The error check compares the value's type name text with SpreadsheetGear.ValueError.
            if ((m_worksheet.Cells[row, col].Value == null) || (m_worksheet.Cells[row, col].Value.GetType().ToString() == "SpreadsheetGear.ValueError"))
            {
                dataRow[dataColumn] = System.DBNull.Value;
                return;
            }
            // A date cell holds a serial number, which the worksheet's YEAR, MONTH, DAY, HOUR,
            // MINUTE and SECOND functions split, mirroring how GetExcelValueFromRecord built it;
            // any failure, including parts DateTime rejects, stores DBNull.
            if (dataColumn.DataType.Name.ToLower() == "datetime")
            {
                if (m_worksheet.Cells[row, col].Value is double)
                {
                    try
                    {
                        double v = (double)m_worksheet.Cells[row, col].Value;
                        int year = (int)(double)m_worksheet.EvaluateValue(string.Format("Year({0})", v));
                        int month = (int)(double)m_worksheet.EvaluateValue(string.Format("Month({0})", v));
                        int day = (int)(double)m_worksheet.EvaluateValue(string.Format("Day({0})", v));
                        int hour = (int)(double)m_worksheet.EvaluateValue(string.Format("Hour({0})", v));
                        int minute = (int)(double)m_worksheet.EvaluateValue(string.Format("Minute({0})", v));
                        int second = (int)(double)m_worksheet.EvaluateValue(string.Format("Second({0})", v));
                        DateTime dt = new DateTime(year, month, day, hour, minute, second);
                        dataRow[dataColumn] = dt;
                    }
                    catch
                    {
                        dataRow[dataColumn] = System.DBNull.Value;
                    }
                }
                else
                {
                    // A non-numeric result in a date column is stored as DBNull.
                    dataRow[dataColumn] = System.DBNull.Value;
                    return;
                }
            }
            else if (dataColumn.DataType.Name.ToLower() == "double")
            {
                // Numeric columns accept only a double result; text or boolean results give
                // DBNull.
                if (m_worksheet.Cells[row, col].Value is double)
                    dataRow[dataColumn] = (double)m_worksheet.Cells[row, col].Value;
                else
                {
                    dataRow[dataColumn] = System.DBNull.Value;
                    return;
                }
            }
            else if (dataColumn.DataType.Name.ToLower() == "string")
            {
                // Text columns take any result as its ToString text, so a numeric result of 3 is
                // stored as "3".
                dataRow[dataColumn] = m_worksheet.Cells[row, col].Value.ToString();
            }
        }


        /// <summary>
        /// Updates the calculated columns.
        /// </summary>
        public static void UpdateCalculatedColumns()
        {
            // Columns tagged iscalculated by an earlier call are collected first and removed in a
            // second pass, because a collection cannot be changed while it is being enumerated.
            System.Collections.Generic.List<System.Data.DataColumn> removeColumns = new List<System.Data.DataColumn>();
            foreach (System.Data.DataColumn dc in m_dataTable.Columns)
            {
                if (dc.ExtendedProperties.ContainsKey("iscalculated"))
                    removeColumns.Add(dc);
            }
            foreach (System.Data.DataColumn dc in removeColumns)
            {
                m_dataTable.Columns.Remove(dc);
            }
            // Each calculated column not already present by name is appended after the source
            // columns, typed string for Text, double for Numeric and DateTime for any other field
            // type, and tagged so the next call can remove it.
            foreach (KeyValuePair<string, CalculatedColumn> pair in m_cubeProject.CalculatedColumns)
            {
                CalculatedColumn cc = pair.Value;
                // A source column with the same name as a calculated column is kept as it is and
                // no new column is added for it.
                if (!m_dataTable.Columns.Contains(cc.FieldName))
                {
                    System.Data.DataColumn dc;
                    if (cc.FieldType == CalculatedColumn.eCalculatedColumnFieldType.Text)
                        dc = new System.Data.DataColumn(cc.FieldName, typeof(string));
                    else if (cc.FieldType == CalculatedColumn.eCalculatedColumnFieldType.Numeric)
                        dc = new System.Data.DataColumn(cc.FieldName, typeof(double));
                    else
                        dc = new System.Data.DataColumn(cc.FieldName, typeof(System.DateTime));
                    dc.ExtendedProperties.Add("iscalculated", true);
                    m_dataTable.Columns.Add(dc);
                }
            }
        }

        /// <summary>
        /// Transforms the synchronous.
        /// </summary>
        /// <param name="cubeProject">The cube project.</param>
        /// <param name="toRecord">To record.</param>
        /// <param name="queryTimeout">The query timeout.</param>
        /// <returns></returns>
        public static bool TransformSync(CubeProject cubeProject, int toRecord, int queryTimeout)
        {
            // A missing project folder is ignored and the current directory left as it was; other
            // exceptions reach the caller.
            try
            {
                if (!string.IsNullOrEmpty(cubeProject.CurrentPath))
                    System.IO.Directory.SetCurrentDirectory(cubeProject.CurrentPath);
            }
            catch (System.IO.DirectoryNotFoundException)
            { }
            m_cubeProject = cubeProject;
            m_commandString = cubeProject.SQL;
            // toRecord limits the rows read; with no fact table and no cube build, the only result
            // is the DataTable property, which holds the last block.
            m_toRecord = toRecord;
            m_createTempDb = false;
            // new CultureInfo gives a writable instance, which the setters in
            // SetDateTimeFormatNames need; that call must come before InitBackgroundWorker, which
            // creates the workbook from this culture.
            m_cultureInfo = new CultureInfo(cubeProject.CultureName);
            m_queryTimeout = queryTimeout;
            SetDateTimeFormatNames();
            m_TransformAndBuildCube = false;
            m_showProgressUI = false;
            InitBackgroundWorker();
            // DoWork runs on the caller's thread; the worker is still created because DoWork
            // reports progress and checks cancellation through it, and it is disposed and nulled
            // afterwards so IsBusy reads false.
            m_backgroundWorker_DoWork(null, new DoWorkEventArgs(null));
            m_backgroundWorker.Dispose();
            m_backgroundWorker = null;
            // The completion handler does not run on this path, so m_result reflects only what
            // DoWork recorded.
            return m_result;
        }

        /// <summary>
        /// Transforms the synchronous.
        /// </summary>
        /// <param name="cubeProject">The cube project.</param>
        /// <param name="queryTimeout">The query timeout.</param>
        /// <returns></returns>
        public static bool TransformSync(CubeProject cubeProject, int queryTimeout)
        {
            try
            {
                if (!string.IsNullOrEmpty(cubeProject.CurrentPath))
                    System.IO.Directory.SetCurrentDirectory(cubeProject.CurrentPath);
            }
            catch (System.IO.DirectoryNotFoundException)
            { }

            m_cubeProject = cubeProject;
            m_commandString = cubeProject.SQL;
            // Same as the other overload but reads every row, -1 meaning no limit.
            m_toRecord = -1;
            m_createTempDb = false;
            m_cultureInfo = new CultureInfo(cubeProject.CultureName);
            m_queryTimeout = queryTimeout;

            SetDateTimeFormatNames();
            m_TransformAndBuildCube = false;
            m_showProgressUI = false;
            InitBackgroundWorker();
            m_backgroundWorker_DoWork(null, new DoWorkEventArgs(null));
            m_backgroundWorker.Dispose();
            m_backgroundWorker = null;
            return m_result;
        }

        /// <summary>
        /// Transforms an BUilds the cube asynchronous.
        /// </summary>
        /// <param name="cubeProject">The cube project.</param>
        /// <param name="tempFolderPath">The temp folder path.</param>
        /// <param name="tempCubeFile">The temp cube file.</param>
        /// <param name="queryTimeout">The query timeout.</param>
        /// <returns></returns>
        public static bool TransformAnBuildCubeAsync(CubeProject cubeProject, out string tempFolderPath, out string tempCubeFile, int queryTimeout)
        {
            try
            {
                if (!string.IsNullOrEmpty(cubeProject.CurrentPath))
                    System.IO.Directory.SetCurrentDirectory(cubeProject.CurrentPath);
            }
            catch (System.IO.DirectoryNotFoundException)
            { }

            m_cubeProject = cubeProject;
            m_commandString = cubeProject.SQL;
            m_toRecord = -1;
            // Writes the fact table, builds the cube and shows the progress form.
            m_createTempDb = true;
            m_cultureInfo = new CultureInfo(cubeProject.CultureName);
            m_queryTimeout = queryTimeout;
            SetDateTimeFormatNames();
            m_TransformAndBuildCube = true;
            m_showProgressUI = true;
            InitBackgroundWorker();
            // The loop pumps Windows messages so progress and completion callbacks posted to this
            // thread can run while the call waits for the worker to finish.
            m_backgroundWorker.RunWorkerAsync();
            while (m_backgroundWorker.IsBusy)
                System.Windows.Forms.Application.DoEvents();
            m_backgroundWorker.Dispose();
            m_backgroundWorker = null;
            // Outputs are copied after the wait and are null when the run stopped before creating
            // them.
            tempFolderPath = m_tempFolderPath;
            tempCubeFile = m_tempCubeFile;
            return m_result;
        }

        /// <summary>
        /// Transforms an BUilds the cube asynchronous.
        /// </summary>
        /// <param name="cubeProject">The cube project.</param>
        /// <param name="tempFolderPath">The temp folder path.</param>
        /// <param name="tempCubeFile">The temp cube file.</param>
        /// <param name="dataColumns">The data columns.</param>
        /// <param name="queryTimeout">The query timeout.</param>
        /// <returns></returns>
        public static bool TransformAnBuildCubeAsync(CubeProject cubeProject, ref string tempFolderPath, ref string tempCubeFile, ref System.Data.DataColumnCollection dataColumns, int queryTimeout)
        {
            try
            {
                if (!string.IsNullOrEmpty(cubeProject.CurrentPath))
                    System.IO.Directory.SetCurrentDirectory(cubeProject.CurrentPath);
            }
            catch (System.IO.DirectoryNotFoundException)
            { }

            m_cubeProject = cubeProject;
            m_commandString = cubeProject.SQL;
            m_toRecord = -1;
            m_createTempDb = true;
            m_cultureInfo = new CultureInfo(cubeProject.CultureName);
            m_queryTimeout = queryTimeout;

            SetDateTimeFormatNames();
            m_TransformAndBuildCube = true;
            m_showProgressUI = true;
            InitBackgroundWorker();
            m_backgroundWorker.RunWorkerAsync();
            while (m_backgroundWorker.IsBusy)
                System.Windows.Forms.Application.DoEvents();
            m_backgroundWorker.Dispose();
            m_backgroundWorker = null;
            tempFolderPath = m_tempFolderPath;
            tempCubeFile = m_tempCubeFile;
            // The column collection of the last block, or null when no table was ever filled.
            dataColumns = m_dataTable != null ? m_dataTable.Columns : null;
            return m_result;
        }

        /// <summary>
        /// Transforms an BUilds the cube synchronous.
        /// </summary>
        /// <param name="cubeProject">The cube project.</param>
        /// <param name="tempFolderPath">The temp folder path.</param>
        /// <param name="tempCubeFile">The temp cube file.</param>
        /// <param name="queryTimeout">The query timeout.</param>
        /// <returns></returns>
        public static bool TransformAnBuildCubeSync(CubeProject cubeProject, out string tempFolderPath, out string tempCubeFile, int queryTimeout)
        {
            try
            {
                if (!string.IsNullOrEmpty(cubeProject.CurrentPath))
                    System.IO.Directory.SetCurrentDirectory(cubeProject.CurrentPath);
            }
            catch (System.IO.DirectoryNotFoundException)
            { }

            m_cubeProject = cubeProject;
            m_commandString = cubeProject.SQL;
            m_toRecord = -1;
            m_createTempDb = true;
            m_cultureInfo = new CultureInfo(cubeProject.CultureName);
            m_queryTimeout = queryTimeout;
            SetDateTimeFormatNames();
            m_TransformAndBuildCube = true;
            // Same work as the asynchronous version but on the caller's thread, with progress
            // going to the static events instead of the form.
            m_showProgressUI = false;
            InitBackgroundWorker();
            m_backgroundWorker_DoWork(null, new DoWorkEventArgs(null));
            m_backgroundWorker.Dispose();
            m_backgroundWorker = null;
            tempFolderPath = m_tempFolderPath;
            tempCubeFile = m_tempCubeFile;
            return m_result;
        }

        /// <summary>
        /// Sets the date time format names.
        /// </summary>
        private static void SetDateTimeFormatNames()
        {
            // Title-cases every day and month name list of the project culture, so a culture with
            // lowercase names such as janvier shows Janvier.
            m_cultureInfo.DateTimeFormat.AbbreviatedDayNames = ConvertoToTitleCase(m_cultureInfo.DateTimeFormat.AbbreviatedDayNames);
            m_cultureInfo.DateTimeFormat.AbbreviatedMonthGenitiveNames = ConvertoToTitleCase(m_cultureInfo.DateTimeFormat.AbbreviatedMonthGenitiveNames);
            m_cultureInfo.DateTimeFormat.AbbreviatedMonthNames = ConvertoToTitleCase(m_cultureInfo.DateTimeFormat.AbbreviatedMonthNames);
            m_cultureInfo.DateTimeFormat.DayNames = ConvertoToTitleCase(m_cultureInfo.DateTimeFormat.DayNames);
            m_cultureInfo.DateTimeFormat.MonthGenitiveNames = ConvertoToTitleCase(m_cultureInfo.DateTimeFormat.MonthGenitiveNames);
            m_cultureInfo.DateTimeFormat.MonthNames = ConvertoToTitleCase(m_cultureInfo.DateTimeFormat.MonthNames);
            m_cultureInfo.DateTimeFormat.ShortestDayNames = ConvertoToTitleCase(m_cultureInfo.DateTimeFormat.ShortestDayNames);
        }

        /// <summary>
        /// Converts a string array to TitleCase
        /// </summary>
        /// <param name="arrayToConvert">The array to convert.</param>
        /// <returns></returns>
        private static string[] ConvertoToTitleCase(string[] arrayToConvert)
        {
            // The array is changed in place and returned so the caller can assign it back through
            // the matching setter; title casing uses the same culture's TextInfo.
            for (int i = 0; i < arrayToConvert.Length; i++)
            {
                arrayToConvert[i] = m_cultureInfo.TextInfo.ToTitleCase(arrayToConvert[i]);
            }
            return arrayToConvert;
        }
    }
}
