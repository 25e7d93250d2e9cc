/*
 * Sets up application state once at start and tracks sessions. Application_Start stores the base
 * configuration, the renderer choice, the temp and data folders and the initialised repository
 * manager, then initialises the connection manager with the machine name. Application_BeginRequest
 * sends requests for the site root to View.ashx with their query string. Session_Start registers
 * the user and host with the connection manager and keeps both in session state, and Session_End
 * reads them back to remove the same connection.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Web;
using EldaRex.Forms;
using MeldeTra.Documents.Repository;

namespace MeldeTra.Web.Site
{
    /// <summary>
    /// The site's start: fills the application state the viewer and the repository read, and counts
    /// the users of each session against the licence (EldaRex.ConnectionManager).
    /// </summary>
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            string root = Server.MapPath("~");
            Application[Constants.BaseConfig] = new BaseConfig(root);
            // Without a MicroChartsRenderer app setting, the value "Images" is stored.
            Application[Constants.MicroChartsRenderer] = ConfigurationManager.AppSettings["MicroChartsRenderer"] ?? "Images";

            // The path ends with a separator, so a file name can be appended directly; for
            // example, root C:\site gives C:\site\Tmp\. CreateDirectory does nothing when the
            // folder already exists.
            string tmp = Path.Combine(root, "Tmp") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(tmp);
            Application["tmpPath"] = tmp;
            Application[Constants.TmpPath] = tmp;

            // A relative DataPath is placed under the site root. Path.Combine returns the setting
            // alone when it is rooted.
            string data = Path.Combine(root, ConfigurationManager.AppSettings["DataPath"] ?? "App_Data/Data");
            Directory.CreateDirectory(data);
            Application[Constants.DataPath] = data;

            RepositoryManager rx = RepositoryManager.GetInstance();
            // Reads BaseConfig back from application state, so it must be stored before this line.
            rx.Init(RepositoryConnectionString(root, ((BaseConfig)Application[Constants.BaseConfig]).RepositoryConnectionString));
            Application[Constants.RepositoryManager] = rx;

            EldaRex.ConnectionManager.Instance.Init(Environment.MachineName);
        }

        /// <summary>The site's default document is the view: the add-in links a workbook as "/?Workbook=&lt;repository path&gt;".</summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            if (Request.AppRelativeCurrentExecutionFilePath == "~/")
                Context.RewritePath("~/View.ashx", "", Request.QueryString.ToString());
        }

        /// <summary>A relative "Data Source" of the repository database is taken from the site folder.</summary>
        public static string RepositoryConnectionString(string root, string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = string.IsNullOrEmpty(connectionString) ? "Data Source=App_Data/Repository.db" : connectionString;
            object source;
            // For example, "Data Source=App_Data/Repository.db" with root C:\site becomes a Data
            // Source of C:\site\App_Data/Repository.db. A rooted source, or a string with no Data
            // Source key, is only re-serialized. Keys are matched ignoring case.
            if (builder.TryGetValue("Data Source", out source) && !Path.IsPathRooted(source.ToString()))
                builder["Data Source"] = Path.Combine(root, source.ToString());
            return builder.ConnectionString;
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            // User and host are also kept in session because Session_End runs without a request to
            // read them from.
            EldaRex.ConnectionManager.Instance.AddConnection(UserName(Context), Context.Request.UserHostAddress);
            Session["User"] = UserName(Context);
            Session["Host"] = Context.Request.UserHostAddress;
        }

        protected void Session_End(object sender, EventArgs e)
        {
            EldaRex.ConnectionManager.Instance.RemoveConnection(Session["User"] as string, Session["Host"] as string);
        }

        public static string UserName(HttpContext context)
        {
            // Without a user or an identity, the name is an empty string, not null.
            return context.User != null && context.User.Identity != null ? context.User.Identity.Name : "";
        }
    }
}
