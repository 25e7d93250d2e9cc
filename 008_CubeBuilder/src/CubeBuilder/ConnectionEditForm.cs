/*
 * Edits a ConnectionInfo in place as a modal dialog. The provider chosen in the combo box is
 * stored in ConnectionInfo.ConnectionType, and a matching settings frame is rebuilt inside
 * pnlFrames. On OK, FormClosing checks the frame's connection and copies the name, connection
 * string and URL back, or keeps the dialog open. The frame is built in the constructor and again
 * on Load, and an Application.Idle handler keeps the OK button in step with the name box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CubeBuilder
{
	public class ConnectionEditForm : Form
	{
		private IContainer components;

		private Button btnOk;

		private Button btnCancel;

		private Panel pnlFrames;

		private Label label2;

		private Infragistics.Win.UltraWinEditors.UltraTextEditor tbConnectionName;

		private OlapControls.LabelWithDivider labelWithDivider1;

		private Infragistics.Win.Misc.UltraPanel ultraPanel1;

		private PictureBox pictureBox1;

		private Label label3;

		private Label labelTitle;

		private OlapControls.LabelWithDivider labelWithDivider2;

		private Label label1;

		private ComboBox comboBoxConnectionType;

		private ErrorProvider errorProvider1;

		private ConnectionInfo _connectionInfo;

		private ConnectionFrameBase _currentConnectionFrame;

		/// <summary>
		/// Set only through ConnectionType; the combo box writes _connectionInfo.ConnectionType.
		/// </summary>
		private ConnectionTypes _connectionType;

		/// <summary>
		/// Applied when the frame is rebuilt, so setting it between construction and Load still
		/// disables the provider combo.
		/// </summary>
		private bool m_IsPersonalEdition;

		public bool IsPersonalEdition
		{
			get
			{
				return this.m_IsPersonalEdition;
			}
			set
			{
				this.m_IsPersonalEdition = value;
			}
		}

		public ConnectionTypes ConnectionType
		{
			get
			{
				return this._connectionType;
			}
			set
			{
				this._connectionType = value;
			}
		}

		/// <summary>
		/// The caller's ConnectionInfo is kept and changed directly, so a cancelled dialog leaves
		/// it unchanged only if the provider was never switched.
		/// </summary>
		public ConnectionEditForm(ConnectionInfo connectionInfo)
		{
			this.InitializeComponent();
			this._connectionInfo = connectionInfo;
			this.tbConnectionName.Text = connectionInfo.ConnectionName;
			if (!string.IsNullOrEmpty(connectionInfo.ConnectionString))
			{
				this.Text = "Edit Connection";
			}
			this.SetActiveConnectionTypeFrame();
			// Application.Idle is a static event, so Dispose must unsubscribe or the application
			// keeps this form reachable.
			Application.Idle += new EventHandler(this.Application_Idle);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Application.Idle -= new EventHandler(this.Application_Idle);
			}
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ConnectionEditForm));
			this.btnOk = new Button();
			this.btnCancel = new Button();
			this.pnlFrames = new Panel();
			this.label2 = new Label();
			this.tbConnectionName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
			this.pictureBox1 = new PictureBox();
			this.label3 = new Label();
			this.labelTitle = new Label();
			this.label1 = new Label();
			this.comboBoxConnectionType = new ComboBox();
			this.errorProvider1 = new ErrorProvider(this.components);
			this.labelWithDivider2 = new OlapControls.LabelWithDivider();
			this.labelWithDivider1 = new OlapControls.LabelWithDivider();
			((System.ComponentModel.ISupportInitialize)this.tbConnectionName).BeginInit();
			this.ultraPanel1.ClientArea.SuspendLayout();
			this.ultraPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.errorProvider1).BeginInit();
			base.SuspendLayout();
			this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOk.DialogResult = DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(226, 330);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(307, 330);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.pnlFrames.Location = new System.Drawing.Point(15, 132);
			this.pnlFrames.Name = "pnlFrames";
			this.pnlFrames.Padding = new Padding(6);
			this.pnlFrames.Size = new System.Drawing.Size(367, 180);
			this.pnlFrames.TabIndex = 7;
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.label2.Location = new System.Drawing.Point(25, 115);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "&Name:";
			this.tbConnectionName.AlwaysInEditMode = true;
			this.tbConnectionName.Location = new System.Drawing.Point(108, 107);
			this.tbConnectionName.Name = "tbConnectionName";
			this.tbConnectionName.Size = new System.Drawing.Size(263, 21);
			this.tbConnectionName.TabIndex = 5;
			appearance.BackColor = System.Drawing.Color.White;
			this.ultraPanel1.Appearance = appearance;
			this.ultraPanel1.ClientArea.Controls.Add(this.pictureBox1);
			this.ultraPanel1.ClientArea.Controls.Add(this.label3);
			this.ultraPanel1.ClientArea.Controls.Add(this.labelTitle);
			this.ultraPanel1.Dock = DockStyle.Top;
			this.ultraPanel1.Location = new System.Drawing.Point(0, 0);
			this.ultraPanel1.Name = "ultraPanel1";
			this.ultraPanel1.Size = new System.Drawing.Size(394, 57);
			this.ultraPanel1.TabIndex = 17;
			this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.pictureBox1.BackgroundImageLayout = ImageLayout.Center;
			this.pictureBox1.Image = Properties.Resources.NewTableFromSQL;
			this.pictureBox1.Location = new System.Drawing.Point(339, 9);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(43, 39);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label3.Location = new System.Drawing.Point(13, 33);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(299, 15);
			this.label3.TabIndex = 0;
			this.label3.Text = "Enter the information required to connect to database.";
			this.labelTitle.AutoSize = true;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelTitle.Location = new System.Drawing.Point(12, 9);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(144, 24);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Edit Connection";
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.label1.Location = new System.Drawing.Point(25, 69);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(51, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "&Provider:";
			this.comboBoxConnectionType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxConnectionType.FormattingEnabled = true;
			this.comboBoxConnectionType.Items.AddRange(new object[]
			{
				"Microsoft SQL Server",
				"Microsoft Access",
				"Text",
				"Excel",
				"Oracle",
				"OLE DB",
				"ODBC",
				"CSV Stream"
			});
			this.comboBoxConnectionType.Location = new System.Drawing.Point(108, 66);
			this.comboBoxConnectionType.Name = "comboBoxConnectionType";
			this.comboBoxConnectionType.Size = new System.Drawing.Size(263, 21);
			this.comboBoxConnectionType.TabIndex = 18;
			this.comboBoxConnectionType.SelectedIndexChanged += new EventHandler(this.comboBoxConnectionType_SelectedIndexChanged);
			this.errorProvider1.ContainerControl = this;
			this.errorProvider1.Icon = (Icon)componentResourceManager.GetObject("errorProvider1.Icon");
			this.labelWithDivider2.Location = new System.Drawing.Point(-10, 95);
			this.labelWithDivider2.Name = "labelWithDivider2";
			this.labelWithDivider2.Size = new System.Drawing.Size(548, 10);
			this.labelWithDivider2.TabIndex = 8;
			this.labelWithDivider1.Location = new System.Drawing.Point(-10, 314);
			this.labelWithDivider1.Name = "labelWithDivider1";
			this.labelWithDivider1.Size = new System.Drawing.Size(548, 10);
			this.labelWithDivider1.TabIndex = 8;
			base.AcceptButton = this.btnOk;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.btnCancel;
			base.ClientSize = new System.Drawing.Size(394, 361);
			base.Controls.Add(this.comboBoxConnectionType);
			base.Controls.Add(this.ultraPanel1);
			base.Controls.Add(this.labelWithDivider2);
			base.Controls.Add(this.labelWithDivider1);
			base.Controls.Add(this.pnlFrames);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.tbConnectionName);
			base.Controls.Add(this.btnOk);
			base.Controls.Add(this.btnCancel);
			base.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.MinimumSize = new System.Drawing.Size(400, 295);
			base.Name = "ConnectionEditForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Edit Connection";
			base.Load += new EventHandler(this.ConnectionEditForm_Load);
			base.FormClosing += new FormClosingEventHandler(this.ConnectionEditForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)this.tbConnectionName).EndInit();
			this.ultraPanel1.ClientArea.ResumeLayout(false);
			this.ultraPanel1.ClientArea.PerformLayout();
			this.ultraPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.errorProvider1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Disposes any previous frame before creating the one for the current type. An unlisted
		/// type leaves no frame, and OK then always cancels the close.
		/// </summary>
		private void SetActiveConnectionTypeFrame()
		{
			if (this._currentConnectionFrame != null)
			{
				this._currentConnectionFrame.Dispose();
				this._currentConnectionFrame = null;
			}
			switch (this._connectionInfo.ConnectionType)
			{
			case ConnectionTypes.MSSQL:
				this._currentConnectionFrame = new MSSQLConnectionFrame(this._connectionInfo.ConnectionString);
				this.labelTitle.Text = "Microsoft SQL Server Connection";
				break;
			case ConnectionTypes.MSAccess:
				this._currentConnectionFrame = new MSAccessConnectionFrame(this._connectionInfo.ConnectionString);
				this.labelTitle.Text = "Microsoft Access Connection";
				break;
			case ConnectionTypes.Text:
				this._currentConnectionFrame = new TextConnectionFrame(this._connectionInfo.ConnectionString);
				this.labelTitle.Text = "Text Connection";
				break;
			case ConnectionTypes.Excel:
				this._currentConnectionFrame = new ExcelConnectionFrame(this._connectionInfo.ConnectionString);
				this.labelTitle.Text = "Excel Connection";
				break;
			case ConnectionTypes.Oracle:
				this._currentConnectionFrame = new OracleConnectionFrame(this._connectionInfo.ConnectionString);
				this.labelTitle.Text = "Oracle Connection";
				break;
			case ConnectionTypes.CSVStream:
				this._currentConnectionFrame = new CSVStreamConnectionFrame(this._connectionInfo.ConnectionString, this._connectionInfo.CSVUrl);
				this.labelTitle.Text = "CSV Stream";
				break;
			case ConnectionTypes.OLEDB:
				this._currentConnectionFrame = new OLEDBConnectionFrame(this._connectionInfo.ConnectionString);
				this.labelTitle.Text = "OLE DB Connection";
				break;
			case ConnectionTypes.ODBC:
				this._currentConnectionFrame = new ODBCConnectionFrame(this._connectionInfo.ConnectionString);
				this.labelTitle.Text = "ODBC Connection";
				break;
			}
			// The combo index and the enum value are cast both ways, so the Items order must match
			// the ConnectionTypes numbering. On the first call the index changes from -1, which
			// raises SelectedIndexChanged and runs this method once more before continuing. That
			// nested call finds the index already set, so it raises no further event.
			this.comboBoxConnectionType.SelectedIndex = (int)this._connectionInfo.ConnectionType;
			if (this.m_IsPersonalEdition)
			{
				this.comboBoxConnectionType.Enabled = false;
			}
			if (this._currentConnectionFrame != null)
			{
				this._currentConnectionFrame.Dock = DockStyle.Fill;
				this._currentConnectionFrame.Parent = this.pnlFrames;
			}
		}

		/// <summary>
		/// Acts only for the radio button that became checked, and always selects MSSQL.
		/// Invalidate(true) repaints the child controls as well.
		/// </summary>
		private void ConnectionTypeChanged(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked)
			{
				return;
			}
			ConnectionTypes connectionType = ConnectionTypes.MSSQL;
			if (connectionType != this._connectionInfo.ConnectionType)
			{
				this._connectionInfo.ConnectionType = connectionType;
				this.SetActiveConnectionTypeFrame();
				base.Invalidate(true);
			}
		}

		private void Application_Idle(object sender, EventArgs e)
		{
			// Re-evaluated whenever the message loop goes idle, so OK is disabled while the name
			// is empty.
			this.btnOk.Enabled = (this.tbConnectionName.Text.Length > 0);
		}

		private void ConnectionEditForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Setting e.Cancel keeps the dialog open, so a failed test or an empty name returns
			// the user to the form.
			if (this.DialogResult == DialogResult.OK)
			{
				// CSV Stream feeds skip TestConnection. GetUrl is copied for every provider.
				if (this._currentConnectionFrame != null && (this._connectionInfo.ConnectionType == ConnectionTypes.CSVStream || this._currentConnectionFrame.TestConnection()))
				{
					this._connectionInfo.ConnectionName = this.tbConnectionName.Text;
					this._connectionInfo.ConnectionString = this._currentConnectionFrame.ConnectionString;
					this._connectionInfo.CSVUrl = this._currentConnectionFrame.GetUrl();
					e.Cancel = false;
				}
				else
				{
					e.Cancel = true;
				}
				// Checked even after the values above were saved, so an empty name still blocks
				// closing.
				if (this.tbConnectionName.Text == "")
				{
					this.errorProvider1.SetError(this.tbConnectionName, "The connection name must not be empty!");
					e.Cancel = true;
				}
			}
		}

		private void ConnectionEditForm_Load(object sender, EventArgs e)
		{
			// Rebuilding here applies IsPersonalEdition if it was set after the constructor ran.
			this.SetActiveConnectionTypeFrame();
		}

		private void comboBoxConnectionType_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._connectionInfo.ConnectionType = (ConnectionTypes)this.comboBoxConnectionType.SelectedIndex;
			this.SetActiveConnectionTypeFrame();
		}
	}
}
