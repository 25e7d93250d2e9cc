/*
 * Runs an MDX query against an ADOMD connection and reports through events for start, error, the
 * cell set to render, status text, after-execution and finish. RunAndDisplay does this on the
 * calling thread, and a BackgroundWorker wired in the constructor offers the same flow with
 * completion events. Every run goes through ExecuteCellsetWithReconnect, which tries once more
 * after reopening the connection when the server reports that the session no longer exists.
 * Connection and MDX must be set before running.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.AnalysisServices.AdomdClient;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace OlapControls
{
  public class QueryExecutor
  {
    #region Events

    public delegate void StatusBarUpdateDelegate(String statusText);
    public event StatusBarUpdateDelegate StatusBarUpdateEvent;

    public delegate void RenderCellsetDelegate(CellSet cellset);
    public event RenderCellsetDelegate RenderCellsetEvent;

    public delegate void AfterQueryExecutedDelegate();
    public event AfterQueryExecutedDelegate AfterQueryExecutedEvent;

    public delegate void QueryErrorDelegate(Exception ex);
    public event QueryErrorDelegate QueryErrorEvent;

    public enum eQueryCommand { QueryStarted, QueryFinished };
    public delegate void QueryCommandUpdateDelegate(eQueryCommand command);
    public event QueryCommandUpdateDelegate QueryCommandUpdateEvent;

    #endregion Events

    private AdomdConnection m_connection = null;
    private MdSchemaBuilder.eServerVersion m_ServerVersion;

    public AdomdConnection Connection
    {
      get { return m_connection; }
      // Reads the server's major version through MdSchemaBuilder, mapping 8, 9 and 10 to AS2000,
      // AS2005 and AS2008; any other major version leaves the stored value unchanged. No version
      // query is made for null.
      set 
      { 
        MdSchemaBuilder schemaBuilder = new MdSchemaBuilder();
        schemaBuilder.Connection = value;

        if (value != null)
        {
          switch(schemaBuilder.GetOlapServerVersion().Major)
          {
            case 8:
              {
                m_ServerVersion = MdSchemaBuilder.eServerVersion.AS2000;
                break;
              }
            case 9:
              {
                m_ServerVersion = MdSchemaBuilder.eServerVersion.AS2005;
                break;
              }
            case 10:
              {
                m_ServerVersion = MdSchemaBuilder.eServerVersion.AS2008;
                break;
              }
          }          
        }

        m_connection = value;
      }
    }
    private AdomdCommand m_cmd = null;

    private string m_mdx = null;
    public string MDX
    {
      set { m_mdx = value; }
      get { return m_mdx; }
    }

    #region Query Helper Methods

    /// <summary>
    /// Doubles single quotes for use inside a quoted string literal, so it's becomes it''s.
    /// </summary>
    public static string QExp(String expression)
    {
      return expression.Replace("'", "''");
    }

    public CellSet ExecuteCellsetWithReconnect(AdomdCommand cmd)
    {
      return ExecuteCellsetWithReconnect(cmd, false);
    }

    /// <summary>
    /// With multipleTries, a local cube connection whose first cell comes back null is queried
    /// again, up to five times in all, and after the fifth try the last result is returned as it
    /// is. Any error other than a lost session propagates.
    /// </summary>
    public CellSet ExecuteCellsetWithReconnect(AdomdCommand cmd, bool multipleTries)
    {
      CellSet cst = null;
      bool restart = false;
      try
      {
        if (multipleTries)
        {
          for (int i = 0; i < 5; i++)
          {
            cst = cmd.ExecuteCellSet();
            if (cst[0].Value == null && MDConnection.IsLocalCubeConnetionString(cmd.Connection.ConnectionString))
            {
              // could get this with a refreshed local cube repeating queries once (local cube bypasses server)
              continue;
            }
            else
            {
              if (i > 0)
                System.Diagnostics.Debug.Print("ExecuteCellsetWithReconnect try#" + i.ToString());
              break;
            }
          }
        }
        else
        {
          cst = cmd.ExecuteCellSet();
        }


      }
      catch (Exception ex)
      {
        // If the session is not found, reconnect and run the query again
        if (ex.Message.StartsWith("The session, '") && ex.Message.EndsWith("', does not exist."))
          restart = true;
        else
          throw ex;
      }

      // The lost-session error is recognized only by its message text. The connection is closed
      // and reopened and the query runs once more, and a failure on that run is not caught.
      if (restart)
      {
        cmd.Connection.Close();
        cmd.Connection.Open();
        cst = cmd.ExecuteCellSet();
      }

      return cst;
    }
    
    #endregion Query Helper Methods

    public QueryExecutor()
    {
      m_worker = new System.ComponentModel.BackgroundWorker();
      m_worker.WorkerReportsProgress = false;
      m_worker.WorkerSupportsCancellation = true;
      m_worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(OnWorkCompleted);
      m_worker.DoWork += new System.ComponentModel.DoWorkEventHandler(OnDoWork);
    }

    /// <summary>
    /// Failures of the command's own Cancel are swallowed, including when no command exists yet;
    /// the worker is always asked to stop.
    /// </summary>
    public void Cancel()
    {
      try
      {
        m_cmd.Cancel();
      }
      catch (Exception )
      {
      }
      finally
      {
        m_worker.CancelAsync();
      }
    }

    /// <summary>
    /// Runs on a thread-pool thread with the AdomdCommand as its argument, so QueryErrorEvent
    /// handlers are called off the UI thread. Only AdomdException is caught here, so other
    /// exceptions reach OnWorkCompleted as e.Error. On cancellation no result is passed on.
    /// </summary>
    private void OnDoWork(object sender, DoWorkEventArgs e)
    {
      BackgroundWorker worker = sender as BackgroundWorker;
      CellSet cst = null;

      try
      {
        AdomdCommand cmd = e.Argument as AdomdCommand;
        QueryExecutor qe = new QueryExecutor();
        cst = qe.ExecuteCellsetWithReconnect(cmd);
      }
      catch (AdomdException ex)
      {
        if (QueryErrorEvent != null)
          QueryErrorEvent(ex);
      }

      if (worker.CancellationPending)
      {
        e.Cancel = true;
      }
      else
      {
        e.Result = cst;
      }
    }

    private void OnWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Clears the busy flag first so WaitForCompletion returns whatever the outcome. An error
      // produces no status text, but QueryFinished is still raised.
      m_Busy = false;
      if (e.Error != null)
      {
      }
      else if (e.Cancelled)
      {
        if (StatusBarUpdateEvent != null)
          StatusBarUpdateEvent("Operation was cancelled.");
      }
      else
      {
        if (StatusBarUpdateEvent != null)
          StatusBarUpdateEvent("Execution complete.");

        if (AfterQueryExecutedEvent != null)
          AfterQueryExecutedEvent();

        CellSet cst = e.Result as CellSet;
        if (RenderCellsetEvent != null && cst != null)
        {
          RenderCellsetEvent(cst);
        }
      }

      if (QueryCommandUpdateEvent != null)
        QueryCommandUpdateEvent(eQueryCommand.QueryFinished);
    }

    /// <summary>
    /// A synchronous run that raises no events; the command is kept in m_cmd so Cancel can reach
    /// it.
    /// </summary>
    public CellSet ExecuteCellset()
    {
      m_cmd = m_connection.CreateCommand();
      m_cmd.CommandText = m_mdx;
      QueryExecutor qe = new QueryExecutor();
      return qe.ExecuteCellsetWithReconnect(m_cmd);
    }

    /// <summary>
    /// Raises QueryStarted, runs the query, then hands a non-null cell set to RenderCellsetEvent.
    /// The status, after-executed and finished events fire even when the query failed, and errors
    /// from rendering are reported through QueryErrorEvent instead of being thrown.
    /// </summary>
    public void RunAndDisplay()
    {
      CellSet cst = null;

      if (QueryCommandUpdateEvent != null)
        QueryCommandUpdateEvent(eQueryCommand.QueryStarted);

      try
      {
        m_cmd = m_connection.CreateCommand();
        m_cmd.CommandText = m_mdx;
        QueryExecutor qe = new QueryExecutor();
        cst = qe.ExecuteCellsetWithReconnect(m_cmd);
      }
      catch (AdomdException ex)
      {
        if (QueryErrorEvent != null)
          QueryErrorEvent(ex);
      }

      if (RenderCellsetEvent != null && cst != null)
      {
        try
        {
          RenderCellsetEvent(cst);
        }
        catch (Exception ex)
        {
          if (QueryErrorEvent != null)
            QueryErrorEvent(ex);
        }
      }

      if (StatusBarUpdateEvent != null)
        StatusBarUpdateEvent("Execution complete.");

      if (AfterQueryExecutedEvent != null)
        AfterQueryExecutedEvent();

      if (QueryCommandUpdateEvent != null)
        QueryCommandUpdateEvent(eQueryCommand.QueryFinished);
    }

    private bool m_Busy = false;
    private BackgroundWorker m_worker = null;

    /// <summary>
    /// Pumps Windows messages while busy so that completion handlers on the UI thread can run and
    /// clear the flag.
    /// </summary>
    public void WaitForCompletion()
    {
      while (IsBusy)
      {
        Application.DoEvents();
      }
    }

    public bool IsBusy
    {
      get { return m_Busy ; }
    }


  }

}
