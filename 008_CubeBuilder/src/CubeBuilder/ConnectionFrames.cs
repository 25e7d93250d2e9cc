/*
 * The provider frames that ConnectionEditForm embeds: each shows the settings of one provider,
 * builds its connection string from them and opens a connection of its provider to test it.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace CubeBuilder
{
	/// <summary>
	/// Lays out labelled settings in a three-column table of label, field and browse button, and
	/// keeps the parsed incoming connection string in m_builder. Subclasses add their fields in
	/// their own constructors, which run after this one has built the table, and override
	/// ConnectionString and CreateConnection.
	/// </summary>
	public class ConnectionFrameBase : UserControl
	{
		private TableLayoutPanel m_table;
		protected DbConnectionStringBuilder m_builder = new DbConnectionStringBuilder();

		public ConnectionFrameBase() : this("") { }

		public ConnectionFrameBase(string connectionString)
		{
			try
			{
				// An unparsable string throws ArgumentException, which is dropped so the frame
				// opens with empty fields instead of failing; null is treated as empty.
				m_builder.ConnectionString = connectionString ?? "";
			}
			catch (ArgumentException) { }
			m_table = new TableLayoutPanel();
			m_table.Dock = DockStyle.Fill;
			m_table.ColumnCount = 3;
			// Labels get a fixed 90-pixel column, fields take all remaining width, and the third
			// column sizes itself to the browse buttons.
			m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
			m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			m_table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			Controls.Add(m_table);
		}

		/// <summary>The connection string made from the frame's settings.</summary>
		public virtual string ConnectionString
		{
			// Every frame class here overrides this to build the string from its fields; the base
			// value is just the parsed input.
			get { return m_builder.ConnectionString; }
		}

		/// <summary>The URLs of a CSV stream; empty for the database providers.</summary>
		public virtual string GetUrl()
		{
			return "";
		}

		/// <summary>Opens and closes a connection; shows the error and returns false when it fails.</summary>
		public virtual bool TestConnection()
		{
			try
			{
				// Disposing the connection closes it, so the test leaves nothing open; any
				// failure, including a malformed connection string, lands in the catch.
				using (DbConnection connection = CreateConnection())
				{
					connection.Open();
				}
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Test Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// The frames that do not override this, namely the Jet-based ones, the OLE DB one and the
		/// CSV one, test through OleDbConnection.
		/// </summary>
		protected virtual DbConnection CreateConnection()
		{
			return new System.Data.OleDb.OleDbConnection(ConnectionString);
		}

		protected string Get(string key)
		{
			object value;
			// Keys match without regard to case; a missing key reads as an empty string, so a new
			// connection starts with blank fields.
			return m_builder.TryGetValue(key, out value) ? value.ToString() : "";
		}

		protected TextBox AddField(string label, string value, bool password)
		{
			TextBox textBox = new TextBox();
			textBox.Dock = DockStyle.Fill;
			textBox.Text = value;
			textBox.UseSystemPasswordChar = password;
			// The post-increment yields the new row's index and reserves it, so fields appear in
			// the order they are added.
			int row = m_table.RowCount++;
			m_table.Controls.Add(new Label() { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			m_table.Controls.Add(textBox, 1, row);
			return textBox;
		}

		/// <summary>A field with a browse button; an empty filter browses for a folder.</summary>
		protected TextBox AddPathField(string label, string value, string filter)
		{
			TextBox textBox = AddField(label, value, false);
			Button browse = new Button() { Text = "...", Width = 26, Height = 21 };
			browse.Click += delegate
			{
				if (string.IsNullOrEmpty(filter))
				{
					using (FolderBrowserDialog dialog = new FolderBrowserDialog())
					{
						dialog.SelectedPath = textBox.Text;
						if (dialog.ShowDialog(this) == DialogResult.OK)
							textBox.Text = dialog.SelectedPath;
					}
				}
				else
				{
					using (OpenFileDialog dialog = new OpenFileDialog())
					{
						dialog.Filter = filter;
						dialog.FileName = textBox.Text;
						if (dialog.ShowDialog(this) == DialogResult.OK)
							textBox.Text = dialog.FileName;
					}
				}
			};
			// RowCount - 1 is the row AddField has just added, so the button sits beside its text
			// box.
			m_table.Controls.Add(browse, 2, m_table.RowCount - 1);
			return textBox;
		}

		protected CheckBox AddCheckBox(string text, bool value)
		{
			CheckBox checkBox = new CheckBox() { Text = text, Checked = value, AutoSize = true };
			m_table.Controls.Add(checkBox, 1, m_table.RowCount++);
			return checkBox;
		}
	}

	public class MSSQLConnectionFrame : ConnectionFrameBase
	{
		TextBox m_server, m_database, m_user, m_password;
		CheckBox m_integrated;

		public MSSQLConnectionFrame(string connectionString) : base(connectionString)
		{
			m_server = AddField("&Server:", Get("Data Source"), false);
			// Windows authentication is ticked when the key is missing, or is SSPI or true in any
			// case, so a blank connection string defaults to it.
			m_integrated = AddCheckBox("Use &Windows authentication", Get("Integrated Security").Length == 0 || Get("Integrated Security").ToUpper() == "SSPI" || Get("Integrated Security").ToUpper() == "TRUE");
			m_user = AddField("&User name:", Get("User ID"), false);
			m_password = AddField("&Password:", Get("Password"), true);
			m_database = AddField("&Database:", Get("Initial Catalog"), false);
		}

		public override string ConnectionString
		{
			get
			{
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
				builder["Data Source"] = m_server.Text;
				builder["Initial Catalog"] = m_database.Text;
				// With Windows authentication the user name and password are left out of the
				// string, though the boxes keep their text.
				if (m_integrated.Checked)
				{
					builder["Integrated Security"] = "SSPI";
				}
				else
				{
					builder["User ID"] = m_user.Text;
					builder["Password"] = m_password.Text;
				}
				return builder.ConnectionString;
			}
		}

		protected override DbConnection CreateConnection()
		{
			return new System.Data.SqlClient.SqlConnection(ConnectionString);
		}
	}

	public class OracleConnectionFrame : ConnectionFrameBase
	{
		TextBox m_server, m_user, m_password;

		public OracleConnectionFrame(string connectionString) : base(connectionString)
		{
			m_server = AddField("&Data source:", Get("Data Source"), false);
			m_user = AddField("&User name:", Get("User ID"), false);
			m_password = AddField("&Password:", Get("Password"), true);
		}

		public override string ConnectionString
		{
			get
			{
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
				builder["Data Source"] = m_server.Text;
				builder["User ID"] = m_user.Text;
				builder["Password"] = m_password.Text;
				return builder.ConnectionString;
			}
		}

		protected override DbConnection CreateConnection()
		{
			return new System.Data.OracleClient.OracleConnection(ConnectionString);
		}
	}

	/// <summary>Jet OLE DB on a file or folder: Access, Excel and text files.</summary>
	public class JetConnectionFrame : ConnectionFrameBase
	{
		protected TextBox m_dataSource;
		string m_extendedProperties;

		/// <summary>
		/// Protected, so only subclasses create it; the Access, Excel and text frames supply the
		/// label, file filter and extended properties.
		/// </summary>
		protected JetConnectionFrame(string connectionString, string label, string filter, string extendedProperties) : base(connectionString)
		{
			m_extendedProperties = extendedProperties;
			m_dataSource = AddPathField(label, Get("Data Source"), filter);
		}

		public override string ConnectionString
		{
			get
			{
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
				builder["Provider"] = "Microsoft.Jet.OLEDB.4.0";
				builder["Data Source"] = m_dataSource.Text;
				// Access passes null, so its string has no Extended Properties key.
				if (!string.IsNullOrEmpty(m_extendedProperties))
					builder["Extended Properties"] = m_extendedProperties;
				return builder.ConnectionString;
			}
		}
	}

	public class MSAccessConnectionFrame : JetConnectionFrame
	{
		public MSAccessConnectionFrame(string connectionString)
			: base(connectionString, "&Database file:", "Access Database (*.mdb)|*.mdb|All Files (*.*)|*.*", null) { }
	}

	public class ExcelConnectionFrame : JetConnectionFrame
	{
		public ExcelConnectionFrame(string connectionString)
			: base(connectionString, "&Workbook:", "Excel Workbook (*.xls)|*.xls|All Files (*.*)|*.*", "Excel 8.0;HDR=Yes") { }
	}

	public class TextConnectionFrame : JetConnectionFrame
	{
		/// <summary>
		/// The null filter makes the browse button pick a folder, which is what Data Source holds
		/// for this frame.
		/// </summary>
		public TextConnectionFrame(string connectionString)
			: base(connectionString, "&Folder:", null, "text;HDR=Yes;FMT=Delimited") { }
	}

	/// <summary>Any OLE DB provider, given as a connection string.</summary>
	public class OLEDBConnectionFrame : ConnectionFrameBase
	{
		TextBox m_connectionString;

		public OLEDBConnectionFrame(string connectionString) : base(connectionString)
		{
			// The whole incoming string is shown and returned as typed, not rebuilt from parsed
			// keys.
			m_connectionString = AddField("&Connection string:", connectionString, false);
		}

		public override string ConnectionString
		{
			get { return m_connectionString.Text; }
		}
	}

	/// <summary>An ODBC data source name or a DSN-less driver connection string.</summary>
	public class ODBCConnectionFrame : ConnectionFrameBase
	{
		TextBox m_connectionString;

		public ODBCConnectionFrame(string connectionString) : base(connectionString)
		{
			m_connectionString = AddField("&Connection string:", connectionString, false);
		}

		public override string ConnectionString
		{
			get { return m_connectionString.Text; }
		}

		protected override DbConnection CreateConnection()
		{
			// Unlike the OLE DB frame, this one tests with the ODBC client.
			return new System.Data.Odbc.OdbcConnection(ConnectionString);
		}
	}

	/// <summary>
	/// CSV files fetched from URLs into the temp folder (FileHelpers.DownloadCSVStream), read there
	/// by the Jet text driver; the delimiter is kept in the connection string's FMT setting.
	/// </summary>
	public class CSVStreamConnectionFrame : ConnectionFrameBase
	{
		TextBox m_urls, m_delimiter;

		public CSVStreamConnectionFrame(string connectionString, string url) : base(connectionString)
		{
			m_urls = AddField("&URLs (;):", url, false);
			// The delimiter is recovered from Extended Properties: for
			// text;HDR=Yes;FMT=Delimited(;) the character 14 places after the start of
			// FMT=Delimited( is ';'. The length check covers a string that ends right after the
			// parenthesis. Anything else, including a missing key, gives a comma, and only one
			// character is read.
			string delimiter = ",";
			string extended = Get("Extended Properties");
			// A tab is shown as the two characters backslash and t, which ConnectionString turns
			// back into FMT=TabDelimited.
			if (extended.Contains("FMT=TabDelimited"))
				delimiter = "\\t";
			else if (extended.Contains("FMT=Delimited(") && extended.Length > extended.IndexOf("FMT=Delimited(") + 14)
				delimiter = extended[extended.IndexOf("FMT=Delimited(") + 14].ToString();
			m_delimiter = AddField("&Delimiter:", delimiter, false);
		}

		public override string ConnectionString
		{
			get
			{
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
				builder["Provider"] = "Microsoft.Jet.OLEDB.4.0";
				// The data source is the folder FileHelpers.GetAppTempFolderRooot returns, not the
				// URLs, which reach the caller separately through GetUrl.
				builder["Data Source"] = FileHelpers.GetAppTempFolderRooot();
				// Writes the delimiter in the same forms the constructor parses, so reopening the
				// frame shows the same value.
				builder["Extended Properties"] = "text;HDR=Yes;" + (m_delimiter.Text == "\\t" ? "FMT=TabDelimited" : "FMT=Delimited(" + m_delimiter.Text + ")");
				return builder.ConnectionString;
			}
		}

		public override string GetUrl()
		{
			return m_urls.Text;
		}
	}
}
