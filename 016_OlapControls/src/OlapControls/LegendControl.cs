/*
 * A legend panel with a title, a multi-select owner-drawn list and a small menu button. The
 * button, or a right-click on the panel or list, opens one shared context menu. Most menu items
 * raise an event for the host to handle. Keep Members instead narrows the member list itself
 * before raising its event. The list box items and m_legendMembers are read by the same index, and
 * the title comes from the hierarchy in MemberBrowserSettings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Panels;

namespace OlapControls
{
    public class LegendControl : UserControl
    {
        private IContainer components = null;
        private PanelWithRoundCorners panelWithRoundCorners1;
        private Button buttonMenu;

        /// <summary>
        /// KeepMembers treats each selected index of this list as an index into m_legendMembers, so
        /// both must hold the same members in the same order.
        /// </summary>
        public LegendListBox LegendListBox;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem editColorsToolStripMenuItem;
        private ToolStripMenuItem keepMembersToolStripMenuItem;
        private ToolStripMenuItem selectMembersToolStripMenuItem;
        private Label labelTitle;
        private ToolStripMenuItem sortMembersToolStripMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both the rounded panel and the control itself send MouseClick to
        /// LegendControl_MouseClick, so a right-click on either one opens the same menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegendControl));
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editColorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keepMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelWithRoundCorners1 = new Panels.PanelWithRoundCorners();
            this.labelTitle = new System.Windows.Forms.Label();
            this.LegendListBox = new OlapControls.LegendListBox();
            this.buttonMenu = new System.Windows.Forms.Button();
            this.contextMenuStrip.SuspendLayout();
            this.panelWithRoundCorners1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editColorsToolStripMenuItem,
            this.selectMembersToolStripMenuItem,
            this.sortMembersToolStripMenuItem,
            this.keepMembersToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(162, 114);
            // 
            // editColorsToolStripMenuItem
            // 
            this.editColorsToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editColorsToolStripMenuItem.Name = "editColorsToolStripMenuItem";
            this.editColorsToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.editColorsToolStripMenuItem.Text = "&Edit Colors...";
            this.editColorsToolStripMenuItem.Click += new System.EventHandler(this.editColorsToolStripMenuItem_Click);
            // 
            // selectMembersToolStripMenuItem
            // 
            this.selectMembersToolStripMenuItem.Name = "selectMembersToolStripMenuItem";
            this.selectMembersToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.selectMembersToolStripMenuItem.Text = "Select &Members...";
            this.selectMembersToolStripMenuItem.Click += new System.EventHandler(this.selectMembersToolStripMenuItem_Click);
            // 
            // sortMembersToolStripMenuItem
            // 
            this.sortMembersToolStripMenuItem.Name = "sortMembersToolStripMenuItem";
            this.sortMembersToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.sortMembersToolStripMenuItem.Text = "&Series Order...";
            this.sortMembersToolStripMenuItem.Click += new System.EventHandler(this.sortMembersToolStripMenuItem_Click);
            // 
            // keepMembersToolStripMenuItem
            // 
            this.keepMembersToolStripMenuItem.Name = "keepMembersToolStripMenuItem";
            this.keepMembersToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.keepMembersToolStripMenuItem.Text = "&Keep Members";
            this.keepMembersToolStripMenuItem.Click += new System.EventHandler(this.keepMembersToolStripMenuItem_Click);
            // 
            // panelWithRoundCorners1
            // 
            this.panelWithRoundCorners1.BackColor = Color.White;
            this.panelWithRoundCorners1.Controls.Add(this.labelTitle);
            this.panelWithRoundCorners1.Controls.Add(this.LegendListBox);
            this.panelWithRoundCorners1.Controls.Add(this.buttonMenu);
            this.panelWithRoundCorners1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWithRoundCorners1.Location = new System.Drawing.Point(0, 0);
            this.panelWithRoundCorners1.Name = "panelWithRoundCorners1";
            this.panelWithRoundCorners1.Size = new System.Drawing.Size(405, 150);
            this.panelWithRoundCorners1.TabIndex = 0;
            this.panelWithRoundCorners1.DoubleClick += new System.EventHandler(this.panelWithRoundCorners1_DoubleClick);
            this.panelWithRoundCorners1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LegendControl_MouseClick);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Location = new System.Drawing.Point(3, 3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(51, 13);
            this.labelTitle.TabIndex = 5;
            this.labelTitle.Text = "Revenue";
            // 
            // LegendListBox
            // 
            this.LegendListBox.AllowDrop = true;
            this.LegendListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LegendListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LegendListBox.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty};
            this.LegendListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.LegendListBox.FormattingEnabled = true;
            this.LegendListBox.ItemHeight = 20;
            this.LegendListBox.Location = new System.Drawing.Point(2, 20);
            this.LegendListBox.Name = "LegendListBox";
            this.LegendListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.LegendListBox.Size = new System.Drawing.Size(400, 123);
            this.LegendListBox.TabIndex = 4;
            this.LegendListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LegendListBox_MouseDown);
            // 
            // buttonMenu
            // 
            this.buttonMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMenu.BackColor = System.Drawing.Color.Transparent;
            this.buttonMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonMenu.BackgroundImage")));
            this.buttonMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonMenu.FlatAppearance.BorderSize = 0;
            this.buttonMenu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMenu.Location = new System.Drawing.Point(389, 5);
            this.buttonMenu.Name = "buttonMenu";
            this.buttonMenu.Size = new System.Drawing.Size(11, 10);
            this.buttonMenu.TabIndex = 3;
            this.buttonMenu.Text = "button1";
            this.buttonMenu.UseVisualStyleBackColor = false;
            this.buttonMenu.Click += new System.EventHandler(this.buttonMenu_Click);
            // 
            // LegendControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelWithRoundCorners1);
            this.Name = "LegendControl";
            this.Size = new System.Drawing.Size(405, 150);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LegendControl_MouseClick);
            this.contextMenuStrip.ResumeLayout(false);
            this.panelWithRoundCorners1.ResumeLayout(false);
            this.panelWithRoundCorners1.PerformLayout();
            this.ResumeLayout(false);

        }

        public delegate void ColorsChangedDelegate();
        public event ColorsChangedDelegate ColorsChangedEvent;

        public delegate void MembersChangedDelegate();
        public event MembersChangedDelegate MembersChangedEvent;

        public delegate void SelectMembersDelegate();
        public event SelectMembersDelegate SelectMembersEvent;

        public delegate void SortMembersDelegate();
        public event SortMembersDelegate SortMembersEvent;

        public delegate void FormatSeriesDelegate();
        public event FormatSeriesDelegate FormatSeriesEvent;

        /// <summary>
        /// Members shown in the legend, in list box order; KeepMembers replaces this list with a
        /// new one.
        /// </summary>
        private List<MdMember> m_legendMembers = new List<MdMember>();

        private MemberBrowserSettings m_memberBrowserSettings = new MemberBrowserSettings();

        public LegendControl()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public MemberBrowserSettings MemberBrowserSettings
        {
            get
            {
                return m_memberBrowserSettings;
            }
            set
            {
                m_memberBrowserSettings = value;
                // The assigned settings must be non-null and have a Hierarchy, because its caption
                // is read here at once to set the title.
                this.labelTitle.Text = m_memberBrowserSettings.Hierarchy.Caption;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<MdMember> LegendMembers
        {
            get { return m_legendMembers; }
            set { m_legendMembers = value; }
        }

        private void buttonMenu_Click(object sender, EventArgs e)
        {
            Point ptMenu = buttonMenu.Location;
            // With the button at (389,5), its size 11x10 and a menu width of 162, the offset is
            // (-151,10), giving (238,15): the menu's right edge lines up with the button's and its
            // top sits at the button's bottom.
            ptMenu.Offset(-contextMenuStrip.Width + buttonMenu.Width, buttonMenu.Height);
            this.contextMenuStrip.Show(this.PointToScreen(ptMenu));
        }

        private void keepMembersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            KeepMembers();
        }

        public void KeepMembers()
        {
            // Clearing first means SelectedMembers ends up holding only the kept members; with
            // nothing selected, both lists end empty.
            m_memberBrowserSettings.Clear();
            List<MdMember> members = new List<MdMember>();
            foreach (int i in this.LegendListBox.SelectedIndices)
            {
                members.Add(m_legendMembers[i]);
            }
            m_legendMembers = members;
            foreach (MdMember member in m_legendMembers)
            {
                m_memberBrowserSettings.SelectedMembers.Add(member);
            }
            if (MembersChangedEvent != null)
            {
                MembersChangedEvent();
            }
        }

        private void LegendControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Cursor.Position is already in screen coordinates, so no PointToScreen conversion
                // is needed here, unlike buttonMenu_Click.
                contextMenuStrip.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// The list box covers most of the panel, so it needs its own right-click handler to open
        /// the menu.
        /// </summary>
        private void LegendListBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip.Show(Cursor.Position);
            }
        }

        private void selectMembersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectMembersEvent != null)
            {
                SelectMembersEvent();
            }
        }

        private void editColorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FormatSeriesEvent != null)
            {
                FormatSeriesEvent();
            }
        }

        /// <summary>
        /// Double-clicking the panel raises FormatSeriesEvent, the same event as the Edit Colors
        /// menu item.
        /// </summary>
        private void panelWithRoundCorners1_DoubleClick(object sender, EventArgs e)
        {
            if (FormatSeriesEvent != null)
            {
                FormatSeriesEvent();
            }
        }

        private void sortMembersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SortMembersEvent != null)
            {
                SortMembersEvent();
            }
        }
    }
}
