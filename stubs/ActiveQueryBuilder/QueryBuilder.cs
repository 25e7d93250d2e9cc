// Stand-in for the ActiveQueryBuilder WinForms QueryBuilder control and PlainTextSQLBuilder.
// The control shows the connection's tables (metadata tree), a diagram with one box per data
// source whose checked fields are the output columns (drag a field onto a field of another box
// to join them), and the criteria list (output, expression, alias). Every change of the model
// writes new SQL and raises SQLUpdated; setting SQL reads the text into the model.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ActiveDatabaseSoftware.ActiveQueryBuilder.View;

namespace ActiveDatabaseSoftware.ActiveQueryBuilder
{
    public delegate void FilterTableEventHandler(QueryBuilder sender, string objectName, ref bool visible);

    public delegate void DiagramObjectAddedEventHandler(UnionSubQuery query, DataSource addedObject);

    public delegate void ValidateContextMenuEventHandler(Control control, ControlOwner owner, ContextMenu menu);

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MetadataTreeOptions
    {
        internal MetadataTreeOptions(QueryBuilder owner)
        {
            _owner = owner;
        }

        private readonly QueryBuilder _owner;
        private bool _treeVisible = true;

        public bool TreeVisible
        {
            get { return _treeVisible; }
            set { _treeVisible = value; _owner.UpdatePanes(); }
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CriteriaListOptions
    {
        internal CriteriaListOptions(QueryBuilder owner)
        {
            _owner = owner;
        }

        private readonly QueryBuilder _owner;
        private bool _criteriaListVisible = true;

        public bool CriteriaListVisible
        {
            get { return _criteriaListVisible; }
            set { _criteriaListVisible = value; _owner.UpdatePanes(); }
        }
    }

    public class QueryBuilder : UserControl
    {
        private static readonly BaseSyntaxProvider DefaultSyntax = new SQL92SyntaxProvider();

        private BaseSyntaxProvider _syntaxProvider;
        private BaseMetadataProvider _metadataProvider;
        private readonly MetadataContainer _metadataContainer;
        private readonly SQLContext _sqlContext;
        private readonly MetadataTreeOptions _treeOptions;
        private readonly CriteriaListOptions _criteriaOptions;
        private SubQuery _query;
        private int _updateCount;
        private bool _changedInUpdate;
        private string _lastSql = "";
        private bool _viewDirty;
        private bool _fillingGrid;

        private readonly SplitContainer _outerSplit;
        private readonly SplitContainer _innerSplit;
        private readonly TreeView _tree;
        private readonly Panel _diagram;
        private readonly DataGridView _grid;

        public event EventHandler SQLUpdated;
        public event FilterTableEventHandler FilterTable;
        public event DiagramObjectAddedEventHandler DiagramObjectAdded;
        public event ValidateContextMenuEventHandler ValidateContextMenu;

        public QueryBuilder()
        {
            _metadataContainer = new MetadataContainer(this);
            _sqlContext = new SQLContext(this);
            _treeOptions = new MetadataTreeOptions(this);
            _criteriaOptions = new CriteriaListOptions(this);
            _query = new SubQuery(new UnionSubQuery(this));

            _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            _tree.BeforeExpand += Tree_BeforeExpand;
            _tree.NodeMouseDoubleClick += Tree_NodeMouseDoubleClick;
            _diagram = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.Window };
            _grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                RowHeadersWidth = 24,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                SelectionMode = DataGridViewSelectionMode.CellSelect
            };
            _grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Output", HeaderText = "Output", FillWeight = 20 });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Expression", HeaderText = "Expression", FillWeight = 60 });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Alias", HeaderText = "Alias", FillWeight = 30 });
            _grid.CurrentCellDirtyStateChanged += (s, e) => { if (_grid.IsCurrentCellDirty) _grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            _grid.CellValueChanged += Grid_CellValueChanged;
            _grid.UserDeletingRow += Grid_UserDeletingRow;

            _innerSplit = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            _innerSplit.Panel1.Controls.Add(_diagram);
            _innerSplit.Panel2.Controls.Add(_grid);
            _outerSplit = new SplitContainer { Dock = DockStyle.Fill };
            _outerSplit.Panel1.Controls.Add(_tree);
            _outerSplit.Panel2.Controls.Add(_innerSplit);
            Controls.Add(_outerSplit);
            Size = new Size(600, 400);
        }

        // ------------------------------------------------------------------ properties

        public BaseSyntaxProvider SyntaxProvider
        {
            get { return _syntaxProvider; }
            set { _syntaxProvider = value; ModelChanged(); }
        }

        public BaseMetadataProvider MetadataProvider
        {
            get { return _metadataProvider; }
            set { _metadataProvider = value; }
        }

        [Browsable(false)]
        public MetadataContainer MetadataContainer { get { return _metadataContainer; } }

        [Browsable(false)]
        public SubQuery Query { get { return _query; } }

        [Browsable(false)]
        public SQLContext SQLContext { get { return _sqlContext; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MetadataTreeOptions MetadataTreeOptions { get { return _treeOptions; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CriteriaListOptions CriteriaListOptions { get { return _criteriaOptions; } }

        internal BaseSyntaxProvider Syntax { get { return _syntaxProvider ?? DefaultSyntax; } }

        private UnionSubQuery Union { get { return _query.ActiveUnionSubquery; } }

        /// <summary>The query as SQL; setting it reads the text into the model (FormatException or NotSupportedException if it can't).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SQL
        {
            get { return SqlText.Write(Union); }
            set
            {
                _query = new SubQuery(SqlText.Parse(value, this));
                ModelChanged();
            }
        }

        /// <summary>The query with its layout; this stand-in keeps no layout beside the SQL.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LayoutSQL
        {
            get { return SQL; }
            set
            {
                if (!string.IsNullOrEmpty(value) && value != SQL)
                    SQL = value;
            }
        }

        // ------------------------------------------------------------------ commands

        /// <summary>Reads the objects of the metadata provider's connection and reads the current SQL against them.</summary>
        public void RefreshMetadata()
        {
            string sql = SQL;
            _metadataContainer.Objects.Clear();
            if (_metadataProvider != null)
            {
                foreach (string[] o in _metadataProvider.ReadObjects())
                    _metadataContainer.Objects.Add(new MetadataObject(this, o[0], o[1]));
            }
            _query = new SubQuery(SqlText.Parse(sql, this));
            MetadataChanged();
            ModelChanged();
        }

        /// <summary>Empties the query.</summary>
        public void Clear()
        {
            _query = new SubQuery(new UnionSubQuery(this));
            ModelChanged();
        }

        public void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount == 0 && _changedInUpdate)
            {
                _changedInUpdate = false;
                ModelChanged();
            }
        }

        /// <summary>Lets the user pick tables and views to add to the query.</summary>
        public void ShowAddObjectForm()
        {
            using (Form form = new Form())
            {
                form.Text = "Add Object";
                form.StartPosition = FormStartPosition.CenterParent;
                form.Size = new Size(320, 400);
                form.MinimizeBox = form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                ListBox list = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, IntegralHeight = false };
                foreach (MetadataObject o in VisibleObjects())
                    list.Items.Add(new ObjectEntry(o));
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
                Button add = new Button { Text = "Add" };
                EventHandler addSelected = (s, e) =>
                {
                    foreach (ObjectEntry entry in list.SelectedItems)
                        AddObjectToQuery(entry.Object);
                };
                add.Click += addSelected;
                list.DoubleClick += addSelected;
                buttons.Controls.Add(close);
                buttons.Controls.Add(add);
                form.Controls.Add(list);
                form.Controls.Add(buttons);
                form.CancelButton = close;
                form.ShowDialog(FindForm());
            }
        }

        private class ObjectEntry
        {
            public ObjectEntry(MetadataObject o) { Object = o; }
            public readonly MetadataObject Object;
            public override string ToString() { return Object.FullName.QualifiedNameWithoutQuotes; }
        }

        private List<MetadataObject> VisibleObjects()
        {
            List<MetadataObject> result = new List<MetadataObject>();
            foreach (MetadataObject o in _metadataContainer.Objects)
            {
                bool visible = true;
                if (FilterTable != null)
                    FilterTable(this, o.FullName.QualifiedName, ref visible);
                if (visible)
                    result.Add(o);
            }
            return result;
        }

        /// <summary>Adds a data source for the object (aliased if the object is there already) and raises DiagramObjectAdded.</summary>
        internal DataSource AddObjectToQuery(MetadataObject o)
        {
            UnionSubQuery union = Union;
            string alias = "";
            if (union.FromClause.Items.Exists(d => d.MetadataObject.Matches(new[] { o.Schema, o.Name }) || d.MetadataObject.Matches(new[] { o.Name })))
            {
                for (int n = 1; alias == ""; n++)
                {
                    string candidate = o.Name + "_" + n;
                    if (!union.FromClause.Items.Exists(d => d.Matches(new[] { candidate })))
                        alias = candidate;
                }
            }
            DataSource ds = new DataSource(union, o, alias);
            BeginUpdate();
            try
            {
                union.FromClause.Items.Add(ds);
                union.Changed();
                if (DiagramObjectAdded != null)
                    DiagramObjectAdded(union, ds);
            }
            finally
            {
                EndUpdate();
            }
            return ds;
        }

        /// <summary>Takes a data source out of the query with its output lines and the joins naming it.</summary>
        internal void RemoveDataSource(DataSource ds)
        {
            UnionSubQuery union = ds.Query;
            string prefix = ds.NameInQuery + ".";
            union.CriteriaList.Items.RemoveAll(i => i.ExpressionDatasource == ds);
            int index = union.FromClause.Items.IndexOf(ds);
            union.FromClause.Items.Remove(ds);
            for (int i = 0; i < union.FromClause.Items.Count; i++)
            {
                DataSource other = union.FromClause.Items[i];
                if (i == 0 || (other.JoinCondition != null && other.JoinCondition.IndexOf(prefix, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    other.JoinType = null;
                    other.JoinCondition = null;
                }
            }
            union.Changed();
        }

        /// <summary>Joins two data sources on a pair of fields; the later source in FROM carries the join.</summary>
        internal void AddLink(DataSource a, MetadataField fa, DataSource b, MetadataField fb)
        {
            if (a == b)
                return;
            List<DataSource> items = a.Query.FromClause.Items;
            if (items.IndexOf(a) > items.IndexOf(b))
            {
                DataSource t = a; a = b; b = t;
                MetadataField tf = fa; fa = fb; fb = tf;
            }
            string condition = a.NameInQuery + "." + fa.Name.QualifiedName + " = " + b.NameInQuery + "." + fb.Name.QualifiedName;
            if (b.JoinType == null || b.JoinType == "CROSS JOIN")
                b.JoinType = "INNER JOIN";
            b.JoinCondition = string.IsNullOrEmpty(b.JoinCondition) ? condition : b.JoinCondition + " AND " + condition;
            a.Query.Changed();
        }

        // ------------------------------------------------------------------ change notification

        internal void ModelChanged()
        {
            if (_updateCount > 0)
            {
                _changedInUpdate = true;
                return;
            }
            InvalidateView();
            string sql = SQL;
            if (sql != _lastSql)
            {
                _lastSql = sql;
                if (SQLUpdated != null)
                    SQLUpdated(this, EventArgs.Empty);
            }
        }

        internal void MetadataChanged()
        {
            FillTree();
        }

        // ------------------------------------------------------------------ view

        internal void UpdatePanes()
        {
            _outerSplit.Panel1Collapsed = !_treeOptions.TreeVisible;
            _innerSplit.Panel2Collapsed = !_criteriaOptions.CriteriaListVisible;
        }

        private void InvalidateView()
        {
            // the view is rebuilt after the event that changed the model has run its course
            if (_viewDirty)
                return;
            _viewDirty = true;
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(RefreshView));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _outerSplit.FixedPanel = FixedPanel.Panel1;
            if (_outerSplit.Width > 400)
                _outerSplit.SplitterDistance = 180;
            if (_viewDirty)
                BeginInvoke(new MethodInvoker(RefreshView));
        }

        private void FillTree()
        {
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            foreach (MetadataObject o in VisibleObjects())
            {
                TreeNode node = new TreeNode(o.FullName.QualifiedNameWithoutQuotes) { Tag = o };
                node.Nodes.Add(new TreeNode(""));
                _tree.Nodes.Add(node);
            }
            _tree.EndUpdate();
        }

        private void Tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            MetadataObject o = e.Node.Tag as MetadataObject;
            if (o == null || e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
                return;
            e.Node.Nodes.Clear();
            try
            {
                foreach (MetadataField f in o.Fields)
                    e.Node.Nodes.Add(new TreeNode(f.Name.QualifiedNameWithoutQuotes) { Tag = f });
            }
            catch (Exception ex)
            {
                e.Node.Nodes.Add(new TreeNode(ex.Message) { Tag = ex });
            }
        }

        private void Tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            MetadataObject o = e.Node.Tag as MetadataObject;
            if (o != null)
                AddObjectToQuery(o);
        }

        private void RefreshView()
        {
            if (!_viewDirty)
                return;
            _viewDirty = false;
            UnionSubQuery union = Union;

            _diagram.SuspendLayout();
            foreach (Control c in _diagram.Controls)
                c.Dispose();
            _diagram.Controls.Clear();
            int x = 8;
            foreach (DataSource ds in union.FromClause.Items)
            {
                Control box = CreateBox(ds);
                box.Location = new Point(x + _diagram.AutoScrollPosition.X, 8 + _diagram.AutoScrollPosition.Y);
                _diagram.Controls.Add(box);
                x += box.Width + 24;
            }
            _diagram.ResumeLayout();

            _fillingGrid = true;
            _grid.Rows.Clear();
            foreach (CriteriaItem item in union.CriteriaList.Items)
            {
                int row = _grid.Rows.Add(item.Select, item.ExpressionString, item.AliasString);
                _grid.Rows[row].Tag = item;
            }
            _fillingGrid = false;
        }

        private class FieldRef
        {
            public DataSource DataSource;
            public MetadataField Field;
        }

        private Control CreateBox(DataSource ds)
        {
            DataSourceObject owner = new DataSourceObject(ds);
            Panel box = new Panel { Size = new Size(170, 190), BorderStyle = BorderStyle.FixedSingle, BackColor = SystemColors.Control };
            Label header = new Label
            {
                Dock = DockStyle.Top,
                Height = 20,
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = SystemColors.ActiveCaption,
                ForeColor = SystemColors.ActiveCaptionText,
                Text = ds.Alias == "" ? ds.Caption : ds.Caption + " (" + ds.Alias + ")"
            };
            CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false, AllowDrop = true };
            List<MetadataField> fields;
            try
            {
                fields = ds.MetadataObject.Fields;
            }
            catch (Exception ex)
            {
                fields = new List<MetadataField>();
                header.Text += " - " + ex.Message;
            }
            foreach (MetadataField f in fields)
            {
                CriteriaItem item = ds.Query.CriteriaList.FindField(ds, f.Name);
                list.Items.Add(f.Name.QualifiedNameWithoutQuotes, item != null && item.Select);
            }
            list.ItemCheck += (s, e) =>
            {
                MetadataField f = fields[e.Index];
                CriteriaItem item = ds.Query.CriteriaList.FindField(ds, f.Name);
                if (e.NewValue == CheckState.Checked)
                {
                    if (item == null)
                        ds.Query.CriteriaList.AddField(ds, f.Name).Select = true;
                    else
                        item.Select = true;
                }
                else if (item != null)
                    ds.Query.CriteriaList.Remove(item);
            };

            // drag a field onto a field of another box to join the two sources
            Point down = Point.Empty;
            list.MouseDown += (s, e) => down = e.Location;
            list.MouseMove += (s, e) =>
            {
                if (e.Button != MouseButtons.Left)
                    return;
                Size drag = SystemInformation.DragSize;
                if (Math.Abs(e.X - down.X) < drag.Width && Math.Abs(e.Y - down.Y) < drag.Height)
                    return;
                int index = list.IndexFromPoint(down);
                if (index >= 0)
                    list.DoDragDrop(new FieldRef { DataSource = ds, Field = fields[index] }, DragDropEffects.Link);
            };
            list.DragOver += (s, e) =>
            {
                FieldRef source = e.Data.GetData(typeof(FieldRef)) as FieldRef;
                e.Effect = source != null && source.DataSource != ds ? DragDropEffects.Link : DragDropEffects.None;
            };
            list.DragDrop += (s, e) =>
            {
                FieldRef source = e.Data.GetData(typeof(FieldRef)) as FieldRef;
                int index = list.IndexFromPoint(list.PointToClient(new Point(e.X, e.Y)));
                if (source != null && index >= 0)
                    AddLink(source.DataSource, source.Field, ds, fields[index]);
            };

            MouseEventHandler menu = (s, e) =>
            {
                if (e.Button != MouseButtons.Right)
                    return;
                ContextMenu contextMenu = new ContextMenu();
                contextMenu.MenuItems.Add("Remove from query", (ms, me) => RemoveDataSource(ds));
                if (ValidateContextMenu != null)
                    ValidateContextMenu((Control)s, owner, contextMenu);
                contextMenu.Show((Control)s, e.Location);
            };
            header.MouseUp += menu;
            list.MouseUp += menu;

            box.Controls.Add(list);
            box.Controls.Add(header);
            return box;
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_fillingGrid || e.RowIndex < 0)
                return;
            CriteriaItem item = _grid.Rows[e.RowIndex].Tag as CriteriaItem;
            if (item == null)
                return;
            object value = _grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            switch (_grid.Columns[e.ColumnIndex].Name)
            {
                case "Output":
                    item.Select = value is bool && (bool)value;
                    break;
                case "Expression":
                    item.ExpressionString = Convert.ToString(value);
                    break;
                case "Alias":
                    item.AliasString = Convert.ToString(value);
                    break;
            }
        }

        private void Grid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            CriteriaItem item = e.Row.Tag as CriteriaItem;
            if (item != null)
                item.Owner.Remove(item);
        }
    }

    /// <summary>Gives the query builder's SQL as plain text.</summary>
    public class PlainTextSQLBuilder : Component
    {
        public QueryBuilder QueryBuilder { get; set; }

        [Browsable(false)]
        public string SQL
        {
            // The builder's SQL is passed through here exactly as the builder writes it, whereas
            // the library's PlainTextSQLBuilder writes the query out again under its own
            // formatting options.
            get { return QueryBuilder == null ? "" : QueryBuilder.SQL; }
        }
    }
}
