/*
 * Lets the user pick a small chart type from a MozBar category list and a style preset from a tab
 * of picture check boxes, then returns the type and the preset's parameters. Each preset's Tag
 * holds comma-separated parameter fields, then '#' and hint text, and optionally '#Default'. Load
 * syncs the category and tab to ChartType, removes categories whose bit is clear in ShowChartType,
 * checks the default preset, shows its hint and blanks Parameters. Picking a category switches the
 * tab and the chart type, and clicking a preset refreshes the hint. OK, the wizard buttons and
 * double clicks copy the checked preset's fields into Parameters. Callers set DialogType,
 * ChartType and ShowChartType before showing the dialog, and read ChartType, Parameters and
 * WizarzButtonPressed afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Pabo.MozBar;
using OlapControls;
using OfficePickers;
using BraneTia;

namespace BraneTiaUI
{
	public class ChooseChartTypeDialog : System.Windows.Forms.Form
	{
		//*** Constructor ***


		public ChooseChartTypeDialog()
		{
			InitializeComponent();
		}


        //*** Enums ***
        public enum ShowChartTypeFlags { 
			/// <summary>
			/// Each value is a distinct bit so several can be OR-ed into ShowChartType, and Load
			/// removes a category whose bit is clear. Example: Columns|Line|WinLose|Area = 1+2+4+64
			/// = 71 keeps only those four categories.
			/// </summary>
			SparkColumns		=	1,
			SparkLine			=	2,
			SparkWinLose		=	4,
			SparkBar			=	8,
			SparkPie			=	16,
			BulletGraph			=	32,
			SparkArea			=	64,
			SparkIcon			=	128,
			/// <summary>
			/// Sum of all eight bits, 255.
			/// </summary>
			All					=	(SparkColumns|SparkLine|SparkWinLose|SparkBar|SparkPie|BulletGraph|SparkArea|SparkIcon)
		};


		/// <summary>
		/// Chooses which button row is visible and which buttons answer Enter and Esc.
		/// </summary>
		public enum DialogTypeType {
			StandardDialog,
			Wizard
		}

		/// <summary>
		/// Back, Next and Finish all end with DialogResult.OK, so callers must read
		/// WizarzButtonPressed to tell them apart.
		/// </summary>
		public enum WizardButtonType {
			Finish,
			Cancel,
			Previous,
			Next
		}


		//*** Member variables and properties ***
        
		public bool ShowOnlyTimeSeriesCharts
		{
			// Reads true only when the mask equals exactly 71, so a superset such as All reads
			// false. Setting it to false restores All and discards any custom mask.
			get				{return showChartType_==(int)(ShowChartTypeFlags.SparkColumns|ShowChartTypeFlags.SparkLine|ShowChartTypeFlags.SparkWinLose|ShowChartTypeFlags.SparkArea);}
			set				{
								if (value)	showChartType_=(int)(ShowChartTypeFlags.SparkColumns|ShowChartTypeFlags.SparkLine|ShowChartTypeFlags.SparkWinLose|ShowChartTypeFlags.SparkArea);
								else		showChartType_=(int)(ShowChartTypeFlags.All);
							}
		}

		private WizardButtonType wizarzdButtonPressed;
		public WizardButtonType WizarzButtonPressed
		{
			get				{return wizarzdButtonPressed;}
			set				{wizarzdButtonPressed = value;}
		}

		private DialogTypeType dialogType_;
		public DialogTypeType DialogType
		{
			get				{return dialogType_;}
			set				{dialogType_ = value;}
		}

		/// <summary>
		/// Line is preselected when the caller sets nothing.
		/// </summary>
		private SparkRenderer.ChartType chartType_=SparkRenderer.ChartType.Line;
		public SparkRenderer.ChartType ChartType
		{
			get				{return chartType_;}
			set				{chartType_ = value;}
		}

		private SparkRenderer sparkChartRenderer;
		public SparkRenderer SparkChartRenderer
		{
			get				{return sparkChartRenderer;}			
		}


		/// <summary>
		/// Load resets every slot to an empty string. SetParameters then overwrites slots 0..n-1
		/// with the n fields of the chosen preset, and later slots stay empty.
		/// </summary>
		private string[] parameters= new String[30];
		public string[] Parameters
		{
			get				{return parameters;}
			set				{parameters=value;}
		}


		/// <summary>
		/// Starts with every category enabled.
		/// </summary>
		private int showChartType_=(int)(ShowChartTypeFlags.All);
		public int ShowChartType
		{
			get				{return showChartType_;}
			set				{showChartType_=value;}
		}


		//*** Event handler ***

		private void ChooseChartTypeDialog_Load(object sender, System.EventArgs e)
		{
			// Wizard is started in a different way...
			if (DialogType==DialogTypeType.StandardDialog)
			{
				// panelWizard lies inside panelStandardButtons and covers OK/Cancel, so hiding it
				// reveals the standard buttons.
				this.AcceptButton = buttonOK;
				this.CancelButton = buttonCancel;
				panelWizard.Visible=false;
			}

			else
			{
				// The visible wizard panel covers the OK/Cancel buttons.
				this.AcceptButton = buttonWizardFinish;
				this.CancelButton = buttonWizardCancel;
				panelWizard.Visible=true;
			}


			// SHow correct chart selection according to sparkChartType...
			if (chartType_==SparkRenderer.ChartType.Columns)
			{
				mozPaneCategory.SelectItem(2);
				tabControlGallery.SelectedTab=tabPageColumns;
			}
			else
			if (chartType_==SparkRenderer.ChartType.Line)
			{
				mozPaneCategory.SelectItem(0);
				tabControlGallery.SelectedTab=tabPageLine;
			}

			else
			if (chartType_==SparkRenderer.ChartType.WinLose)
			{
				mozPaneCategory.SelectItem(3);
				tabControlGallery.SelectedTab=tabPageWinLose;
			}
			else
			if (chartType_==SparkRenderer.ChartType.Bar)
			{
				mozPaneCategory.SelectItem(4);
				tabControlGallery.SelectedTab=tabPageBar;
			}
			else
			if (chartType_==SparkRenderer.ChartType.Pie)
			{
				mozPaneCategory.SelectItem(6);
				tabControlGallery.SelectedTab=tabPagePie;
			}
			else
			if (chartType_==SparkRenderer.ChartType.BulletGraph)
			{
				mozPaneCategory.SelectItem(5);
				tabControlGallery.SelectedTab=tabPageBulletGraph;
			}
			else
			if (chartType_==SparkRenderer.ChartType.Area)
			{
				mozPaneCategory.SelectItem(1);
				tabControlGallery.SelectedTab=tabPageArea;
			}
			else
			if (chartType_==SparkRenderer.ChartType.Icon)
			{
				mozPaneCategory.SelectItem(7);
				tabControlGallery.SelectedTab=tabPageIcon;
			}


			// Remove charts in Mozbar that shall not be available 
			if ((showChartType_ & (int)ShowChartTypeFlags.BulletGraph)==0)	mozPaneCategory.Items.Remove(mozItemBulletGraph);
			// Removing a category does not change chartType_ or the selected tab set above, even
			// when it is the current type's category.
			if ((showChartType_ & (int)ShowChartTypeFlags.SparkPie)==0)		mozPaneCategory.Items.Remove(mozItemPie);
			if ((showChartType_ & (int)ShowChartTypeFlags.SparkIcon)==0)	mozPaneCategory.Items.Remove(mozItemIcon);
			if ((showChartType_ & (int)ShowChartTypeFlags.SparkBar)==0)		mozPaneCategory.Items.Remove(mozItemBar);
			if ((showChartType_ & (int)ShowChartTypeFlags.SparkArea)==0)	mozPaneCategory.Items.Remove(mozItemArea);
			if ((showChartType_ & (int)ShowChartTypeFlags.SparkColumns)==0)	mozPaneCategory.Items.Remove(mozItemColumns);
			if ((showChartType_ & (int)ShowChartTypeFlags.SparkLine)==0)	mozPaneCategory.Items.Remove(mozItemLine);
			if ((showChartType_ & (int)ShowChartTypeFlags.SparkWinLose)==0)	mozPaneCategory.Items.Remove(mozItemWinLose);
	

			//Show default button...
			SelectDefaultButton();


			//Show hint...
			SetHintText();



			// Blanking runs on every Load, so a reused dialog instance does not return the
			// previous result; fields arrive only through SetParameters.
			if (parameters!=null)
			{
				for (int i=0;i!=parameters.Length;i++)
					parameters[i]=""; //default empty string
			}

		}


		/// <summary>
		/// Each MozItem's Tag is one of the strings SelectChart switches on, such as "SparkLine".
		/// </summary>
		private void mozPaneCategory_ItemSelected(object sender, Pabo.MozBar.MozItemEventArgs e)
		{
			//Activate the item in Mozbar and...
			SelectChart(((System.Windows.Forms.Control)e.MozItem).Tag.ToString());
		
		}


		/// <summary>
		/// An unknown tag leaves chartType_ and the tab unchanged, but the hint and default are
		/// still refreshed. Switching category re-checks the tab's Default preset, discarding an
		/// earlier pick on that tab.
		/// </summary>
		void SelectChart(string tagChartType)
		{
			switch(tagChartType)
			{
				case "SparkColumns":
					chartType_ = SparkRenderer.ChartType.Columns;
					tabControlGallery.SelectedTab=tabPageColumns;
					break;
				case "SparkLine":
					chartType_ = SparkRenderer.ChartType.Line;
					tabControlGallery.SelectedTab=tabPageLine;
					break;
				case "SparkArea":
					chartType_ = SparkRenderer.ChartType.Area;
					tabControlGallery.SelectedTab=tabPageArea;
					break;
				case "SparkWinLose":
					chartType_ = SparkRenderer.ChartType.WinLose;
					tabControlGallery.SelectedTab=tabPageWinLose;
					break;
				case "SparkPie":
					chartType_ = SparkRenderer.ChartType.Pie;
					tabControlGallery.SelectedTab=tabPagePie;
					break;
				case "SparkBar":
					chartType_ = SparkRenderer.ChartType.Bar;
					tabControlGallery.SelectedTab=tabPageBar;
					break;
				case "BulletGraph":
					chartType_ = SparkRenderer.ChartType.BulletGraph;
					tabControlGallery.SelectedTab=tabPageBulletGraph;
					break;
				case "SparkIcon":
					chartType_ = SparkRenderer.ChartType.Icon;
					tabControlGallery.SelectedTab=tabPageIcon;
					break;
			}


			//Show hint...
			SetHintText();

			//Show default button...
			SelectDefaultButton();
		}


		/// <summary>
		/// SetParameters runs after Close. For a modal dialog, Close only takes effect once the
		/// handler returns, so the gallery controls can still be read. Next is recorded even in
		/// standard mode.
		/// </summary>
		private void mozPaneCategory_ItemDoubleClick(object sender, Pabo.MozBar.MozItemClickEventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			wizarzdButtonPressed = WizardButtonType.Next;
			this.Close();

			SetParameters();
		}

		/// <summary>
		/// The button's designer DialogResult of OK closes the form after this handler has filled
		/// Parameters.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			SetParameters();
		}


		private void SetParameters()
		{
			if (GetTag()!="") 
			{
				string[] sWholeTag;
				string[] sTag=null;

				string sTagString=GetTag();
				sWholeTag = sTagString.Split('#');
				// String.Split returns at least one element, so this test always passes.
				if (sWholeTag.GetUpperBound(0)>=0)
				{
					string smtag= sWholeTag[0];
					sTag =smtag.Split(',');
				}


				if (sTag!=null)
				{
					for (int i=0; i!=sTag.Length;i++)
					{
						parameters[i]=sTag[i];
					}
				}

			}

		}

		/// <summary>
		/// The hint is the second '#' segment. A tag without '#', such as "1,,16,48,...", leaves
		/// the label's current text in place.
		/// </summary>
		private void SetHintText()
		{
			if (GetTag()!="") 
			{
				string sTagString=GetTag();
				string[] sWholeTag= sTagString.Split('#');
				if (sWholeTag.GetUpperBound(0)>=1)
				{
					labelHint.Text= sWholeTag[1];
				}
			}
		}


		/// <summary>
		/// Returns the Tag of the first PictureCheckBox in the selected tab's Controls order that
		/// is checked and has a non-empty tag, or "" when none qualifies.
		/// </summary>
		private string GetTag()
		{
			foreach (Control c in tabControlGallery.SelectedTab.Controls)
			{
				if (c is PictureCheckBox && c.Tag != null && ((PictureCheckBox)c).Value == true && c.Tag.ToString()!="")
					return c.Tag.ToString();
			}
			
			return "";
		}

		/// <summary>
		/// Only a tag with exactly three '#' segments and "Default" last qualifies. Example:
		/// "#Line. Displays trends over time.#Default" splits into "", the hint and "Default", so
		/// its upper bound is 2. Tabs without such a tag, like Win Lose, keep their designer check
		/// states.
		/// </summary>
		private void SelectDefaultButton()
		{
			foreach (Control c in tabControlGallery.SelectedTab.Controls)
			{
				if (c is PictureCheckBox && c.Tag != null)
				{
					string s= ((PictureCheckBox)c).Tag.ToString();
					string[] hints=s.Split('#');
					if (hints.GetUpperBound(0)==2 && hints[2]=="Default")
					{
						((PictureCheckBox)c).Value=true;
						((PictureCheckBox)c).ResetSiblingControls();
						// Stops at the first default so only one preset is checked.
						break;
					}
				}
			}
		}


		/// <summary>
		/// Every preset Click only refreshes the hint. Several handlers are wired to more than one
		/// box in InitializeComponent, so renaming one means updating that wiring.
		/// </summary>
		private void pictureCheckBoxColumnsColumns_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox3_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox22_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox2_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox5_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox19_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox18_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox13_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox12_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox15_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox20_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox21_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox14_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox17_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox16_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBoxLineLine_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBoxLinePointsAndLine_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBoxLineStatistics_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBoxLineReference_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBoxLineNormalBand_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBoxLinePeriodic_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		/// <summary>
		/// Also wired to the DoubleClick of the Area and Icon tab pages, not just to preset boxes.
		/// </summary>
		private void pictureCheckBox_DoubleClick(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			wizarzdButtonPressed = WizardButtonType.Next;
			this.Close();

			SetParameters();
		}


		/// <summary>
		/// Parameters are not touched, so after Cancel they hold the blanks written in Load.
		/// </summary>
		private void buttonWizardCancel_Click(object sender, System.EventArgs e)
		{
			this.WizarzButtonPressed=WizardButtonType.Cancel;
			this.DialogResult=DialogResult.Cancel;
		}

		/// <summary>
		/// Button.OnClick assigns the button's own DialogResult (Ignore here) to the form before
		/// raising Click. This assignment therefore wins, and the form closes with OK.
		/// </summary>
		private void buttonWizardBack_Click(object sender, System.EventArgs e)
		{
			SetParameters();

			this.WizarzButtonPressed=WizardButtonType.Previous;
			this.DialogResult=DialogResult.OK;
		}

		/// <summary>
		/// Overrides the designer's Retry on this button with OK, for the same reason as Back.
		/// </summary>
		private void buttonWizardNext_Click(object sender, System.EventArgs e)
		{
			SetParameters();

			// Parameters are filled before the button is recorded, so the caller sees both when
			// ShowDialog returns.
			this.WizarzButtonPressed=WizardButtonType.Next;
			this.DialogResult=DialogResult.OK;
		}

		private void buttonWizardFinish_Click(object sender, System.EventArgs e)
		{
			SetParameters();

			this.WizarzButtonPressed=WizardButtonType.Finish;
			this.DialogResult=DialogResult.OK;
		}

		private void pictureCheckBoxAreaAndPoints_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		
		}

		private void pictureCheckBoxArea_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBoxAreaAndPoints_Click_1(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBoxAreaStats_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBoxAreaReferenceLine_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBoxAreaPeriods_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox30_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox31_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox32_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox33_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox35_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

		private void pictureCheckBox34_Click(object sender, System.EventArgs e)
		{
			SetHintText();
		}

	
        #region Using the Windows Form Designer

        #region Initialize / Dispose
  
		/// <summary>
		/// components owns the ImageList and ToolTip created in InitializeComponent.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Windows.Forms Designer generated code

		private System.Windows.Forms.ImageList imageListCategories;
		private Pabo.MozBar.MozItem mozItemColumns;
		private Pabo.MozBar.MozItem mozItemLine;
		private Pabo.MozBar.MozItem mozItemWinLose;
		private Pabo.MozBar.MozItem mozItemPie;
		private Pabo.MozBar.MozItem mozItemBar;
		private Pabo.MozBar.MozPane mozPaneCategory;

		/// <summary>
		/// Container that Dispose releases.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;
		private Pabo.MozBar.MozItem mozItemBulletGraph;
		private System.Windows.Forms.TabControl tabControlGallery;
		private System.Windows.Forms.TabPage tabPageLine;
		private PictureCheckBox pictureCheckBoxLineLine;
		
		private System.Windows.Forms.TabPage tabPageColumns;
		private PictureCheckBox pictureCheckBoxLinePeriodic;
		private PictureCheckBox pictureCheckBoxLineReference;
		private PictureCheckBox pictureCheckBoxLinePointsAndLine;
		private PictureCheckBox pictureCheckBoxLineStatistics;
		private PictureCheckBox pictureCheckBox2;
		private PictureCheckBox pictureCheckBox3;
		private PictureCheckBox pictureCheckBox5;
		private PictureCheckBox pictureCheckBoxColumnsColumns;
		/// <summary>
		/// Shows the hint segment of the checked preset's Tag.
		/// </summary>
		private System.Windows.Forms.Label labelHint;
		private System.Windows.Forms.TabPage tabPageWinLose;
		private PictureCheckBox pictureCheckBox13;
		private System.Windows.Forms.TabPage tabPageBar;
		private System.Windows.Forms.TabPage tabPagePie;
		private System.Windows.Forms.TabPage tabPageBulletGraph;
		private PictureCheckBox pictureCheckBox1;
		private PictureCheckBox pictureCheckBox4;
		private PictureCheckBox pictureCheckBox6;
		private PictureCheckBox pictureCheckBox7;
		private PictureCheckBox pictureCheckBox8;
		private PictureCheckBox pictureCheckBox9;
		private PictureCheckBox pictureCheckBox10;
		private PictureCheckBox pictureCheckBox11;
		private PictureCheckBox pictureCheckBox14;
		private PictureCheckBox pictureCheckBox15;
		private PictureCheckBox pictureCheckBox19;
		private PictureCheckBox pictureCheckBox16;
		private PictureCheckBox pictureCheckBox17;
		private PictureCheckBox pictureCheckBox12;
		private PictureCheckBox pictureCheckBox18;
		private PictureCheckBox pictureCheckBox21;
		private PictureCheckBox pictureCheckBox20;
		private PictureCheckBox pictureCheckBox22;
		private PictureCheckBox pictureCheckBox23;
		private PictureCheckBox pictureCheckBox25;
		private PictureCheckBox pictureCheckBox24;
		private PictureCheckBox pictureCheckBox28;
		private PictureCheckBox pictureCheckBox27;
		private PictureCheckBox pictureCheckBox26;
		private PictureCheckBox pictureCheckBox29;

		private System.Windows.Forms.Panel panelStandardButtons;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Panel panelWizard;
		private System.Windows.Forms.Button buttonWizardFinish;
		private System.Windows.Forms.Button buttonWizardNext;
		private System.Windows.Forms.Button buttonWizardBack;
		private System.Windows.Forms.Button buttonWizardCancel;
		private Pabo.MozBar.MozItem mozItemArea;
		private System.Windows.Forms.TabPage tabPageArea;
		private PictureCheckBox pictureCheckBoxAreaReferenceLine;
		private PictureCheckBox pictureCheckBoxAreaAndPoints;
		private PictureCheckBox pictureCheckBoxAreaStats;
		private PictureCheckBox pictureCheckBoxArea;
		private PictureCheckBox pictureCheckBoxLineNormalBand;
		private PictureCheckBox pictureCheckBoxAreaBlue;
		private Pabo.MozBar.MozItem mozItemIcon;
		private System.Windows.Forms.TabPage tabPageIcon;
		private PictureCheckBox pictureCheckBox30;
		private PictureCheckBox pictureCheckBox35;
		private PictureCheckBox pictureCheckBox34;
		private PictureCheckBox pictureCheckBox33;
		private PictureCheckBox pictureCheckBox32;
		private PictureCheckBox pictureCheckBox31;
		

		/// <summary>
		/// The order of mozPaneCategory.Items fixes the indices used by Load, and each item's Tag
		/// feeds SelectChart. Each preset's Tag string is the only source of its parameters, hint
		/// and Default mark.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseChartTypeDialog));
			this.imageListCategories = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tabControlGallery = new System.Windows.Forms.TabControl();
			this.tabPageLine = new System.Windows.Forms.TabPage();
			this.tabPageColumns = new System.Windows.Forms.TabPage();
			this.tabPageWinLose = new System.Windows.Forms.TabPage();
			this.tabPageBar = new System.Windows.Forms.TabPage();
			this.tabPagePie = new System.Windows.Forms.TabPage();
			this.tabPageBulletGraph = new System.Windows.Forms.TabPage();
			this.tabPageArea = new System.Windows.Forms.TabPage();
			this.tabPageIcon = new System.Windows.Forms.TabPage();
			this.labelHint = new System.Windows.Forms.Label();
			this.panelStandardButtons = new System.Windows.Forms.Panel();
			this.panelWizard = new System.Windows.Forms.Panel();
			this.buttonWizardFinish = new System.Windows.Forms.Button();
			this.buttonWizardNext = new System.Windows.Forms.Button();
			this.buttonWizardBack = new System.Windows.Forms.Button();
			this.buttonWizardCancel = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.mozPaneCategory = new Pabo.MozBar.MozPane();
			this.mozItemLine = new Pabo.MozBar.MozItem();
			this.mozItemArea = new Pabo.MozBar.MozItem();
			this.mozItemColumns = new Pabo.MozBar.MozItem();
			this.mozItemWinLose = new Pabo.MozBar.MozItem();
			this.mozItemBar = new Pabo.MozBar.MozItem();
			this.mozItemBulletGraph = new Pabo.MozBar.MozItem();
			this.mozItemPie = new Pabo.MozBar.MozItem();
			this.mozItemIcon = new Pabo.MozBar.MozItem();
			this.pictureCheckBoxLinePeriodic = new PictureCheckBox();
			this.pictureCheckBoxLineReference = new PictureCheckBox();
			this.pictureCheckBoxLinePointsAndLine = new PictureCheckBox();
			this.pictureCheckBoxLineNormalBand = new PictureCheckBox();
			this.pictureCheckBoxLineStatistics = new PictureCheckBox();
			this.pictureCheckBoxLineLine = new PictureCheckBox();
			this.pictureCheckBox2 = new PictureCheckBox();
			this.pictureCheckBox3 = new PictureCheckBox();
			this.pictureCheckBox22 = new PictureCheckBox();
			this.pictureCheckBox5 = new PictureCheckBox();
			this.pictureCheckBoxColumnsColumns = new PictureCheckBox();
			this.pictureCheckBox29 = new PictureCheckBox();
			this.pictureCheckBox12 = new PictureCheckBox();
			this.pictureCheckBox13 = new PictureCheckBox();
			this.pictureCheckBox21 = new PictureCheckBox();
			this.pictureCheckBox14 = new PictureCheckBox();
			this.pictureCheckBox20 = new PictureCheckBox();
			this.pictureCheckBox25 = new PictureCheckBox();
			this.pictureCheckBox24 = new PictureCheckBox();
			this.pictureCheckBox15 = new PictureCheckBox();
			this.pictureCheckBox23 = new PictureCheckBox();
			this.pictureCheckBox18 = new PictureCheckBox();
			this.pictureCheckBox19 = new PictureCheckBox();
			this.pictureCheckBox28 = new PictureCheckBox();
			this.pictureCheckBox27 = new PictureCheckBox();
			this.pictureCheckBox26 = new PictureCheckBox();
			this.pictureCheckBox16 = new PictureCheckBox();
			this.pictureCheckBox17 = new PictureCheckBox();
			this.pictureCheckBoxAreaReferenceLine = new PictureCheckBox();
			this.pictureCheckBoxAreaAndPoints = new PictureCheckBox();
			this.pictureCheckBoxAreaStats = new PictureCheckBox();
			this.pictureCheckBoxAreaBlue = new PictureCheckBox();
			this.pictureCheckBoxArea = new PictureCheckBox();
			this.pictureCheckBox35 = new PictureCheckBox();
			this.pictureCheckBox34 = new PictureCheckBox();
			this.pictureCheckBox33 = new PictureCheckBox();
			this.pictureCheckBox32 = new PictureCheckBox();
			this.pictureCheckBox31 = new PictureCheckBox();
			this.pictureCheckBox30 = new PictureCheckBox();
			this.pictureCheckBox1 = new PictureCheckBox();
			this.pictureCheckBox4 = new PictureCheckBox();
			this.pictureCheckBox6 = new PictureCheckBox();
			this.pictureCheckBox7 = new PictureCheckBox();
			this.pictureCheckBox8 = new PictureCheckBox();
			this.pictureCheckBox9 = new PictureCheckBox();
			this.pictureCheckBox10 = new PictureCheckBox();
			this.pictureCheckBox11 = new PictureCheckBox();
			this.tabControlGallery.SuspendLayout();
			this.tabPageLine.SuspendLayout();
			this.tabPageColumns.SuspendLayout();
			this.tabPageWinLose.SuspendLayout();
			this.tabPageBar.SuspendLayout();
			this.tabPagePie.SuspendLayout();
			this.tabPageBulletGraph.SuspendLayout();
			this.tabPageArea.SuspendLayout();
			this.tabPageIcon.SuspendLayout();
			this.panelStandardButtons.SuspendLayout();
			this.panelWizard.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mozPaneCategory)).BeginInit();
			this.mozPaneCategory.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLinePeriodic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLineReference)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLinePointsAndLine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLineNormalBand)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLineStatistics)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLineLine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxColumnsColumns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox29)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox25)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox24)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox28)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox27)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox26)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxAreaReferenceLine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxAreaAndPoints)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxAreaStats)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxAreaBlue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxArea)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox35)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox34)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox33)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox32)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox31)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox30)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox11)).BeginInit();
			this.SuspendLayout();
			// 
			// imageListCategories
			// 
			this.imageListCategories.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCategories.ImageStream")));
			this.imageListCategories.TransparentColor = System.Drawing.Color.White;
			this.imageListCategories.Images.SetKeyName(0, "Category Colored Pies.bmp");
			this.imageListCategories.Images.SetKeyName(1, "Category Line.PNG");
			this.imageListCategories.Images.SetKeyName(2, "Category Monochrome Columns.bmp");
			this.imageListCategories.Images.SetKeyName(3, "Category Colored Win Lose.PNG");
			this.imageListCategories.Images.SetKeyName(4, "Category Bars.bmp");
			this.imageListCategories.Images.SetKeyName(5, "Category Bullet Graph.bmp");
			this.imageListCategories.Images.SetKeyName(6, "Category Area.PNG");
			this.imageListCategories.Images.SetKeyName(7, "Category Colored Icons.PNG");
			// 
			// tabControlGallery
			// 
			this.tabControlGallery.Appearance = System.Windows.Forms.TabAppearance.Buttons;
			this.tabControlGallery.Controls.Add(this.tabPageLine);
			this.tabControlGallery.Controls.Add(this.tabPageColumns);
			this.tabControlGallery.Controls.Add(this.tabPageWinLose);
			this.tabControlGallery.Controls.Add(this.tabPageBar);
			this.tabControlGallery.Controls.Add(this.tabPagePie);
			this.tabControlGallery.Controls.Add(this.tabPageBulletGraph);
			this.tabControlGallery.Controls.Add(this.tabPageArea);
			this.tabControlGallery.Controls.Add(this.tabPageIcon);
			this.tabControlGallery.Location = new System.Drawing.Point(124, -22);
			this.tabControlGallery.Name = "tabControlGallery";
			this.tabControlGallery.SelectedIndex = 0;
			this.tabControlGallery.Size = new System.Drawing.Size(202, 161);
			this.tabControlGallery.TabIndex = 1;
			// 
			// tabPageLine
			// 
			this.tabPageLine.Controls.Add(this.pictureCheckBoxLinePeriodic);
			this.tabPageLine.Controls.Add(this.pictureCheckBoxLineReference);
			this.tabPageLine.Controls.Add(this.pictureCheckBoxLinePointsAndLine);
			this.tabPageLine.Controls.Add(this.pictureCheckBoxLineNormalBand);
			this.tabPageLine.Controls.Add(this.pictureCheckBoxLineStatistics);
			this.tabPageLine.Controls.Add(this.pictureCheckBoxLineLine);
			this.tabPageLine.Location = new System.Drawing.Point(4, 25);
			this.tabPageLine.Name = "tabPageLine";
			this.tabPageLine.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageLine.Size = new System.Drawing.Size(194, 132);
			this.tabPageLine.TabIndex = 0;
			this.tabPageLine.Text = "tabPageLine";
			this.tabPageLine.UseVisualStyleBackColor = true;
			// 
			// tabPageColumns
			// 
			this.tabPageColumns.Controls.Add(this.pictureCheckBox2);
			this.tabPageColumns.Controls.Add(this.pictureCheckBox3);
			this.tabPageColumns.Controls.Add(this.pictureCheckBox22);
			this.tabPageColumns.Controls.Add(this.pictureCheckBox5);
			this.tabPageColumns.Controls.Add(this.pictureCheckBoxColumnsColumns);
			this.tabPageColumns.Location = new System.Drawing.Point(4, 25);
			this.tabPageColumns.Name = "tabPageColumns";
			this.tabPageColumns.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageColumns.Size = new System.Drawing.Size(194, 132);
			this.tabPageColumns.TabIndex = 1;
			this.tabPageColumns.Text = "tabPageColumns";
			this.tabPageColumns.UseVisualStyleBackColor = true;
			// 
			// tabPageWinLose
			// 
			this.tabPageWinLose.Controls.Add(this.pictureCheckBox29);
			this.tabPageWinLose.Controls.Add(this.pictureCheckBox12);
			this.tabPageWinLose.Controls.Add(this.pictureCheckBox13);
			this.tabPageWinLose.Location = new System.Drawing.Point(4, 25);
			this.tabPageWinLose.Name = "tabPageWinLose";
			this.tabPageWinLose.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageWinLose.Size = new System.Drawing.Size(194, 132);
			this.tabPageWinLose.TabIndex = 2;
			this.tabPageWinLose.Text = "tabPageWinLose";
			this.tabPageWinLose.UseVisualStyleBackColor = true;
			// 
			// tabPageBar
			// 
			this.tabPageBar.Controls.Add(this.pictureCheckBox21);
			this.tabPageBar.Controls.Add(this.pictureCheckBox14);
			this.tabPageBar.Controls.Add(this.pictureCheckBox20);
			this.tabPageBar.Controls.Add(this.pictureCheckBox25);
			this.tabPageBar.Controls.Add(this.pictureCheckBox24);
			this.tabPageBar.Controls.Add(this.pictureCheckBox15);
			this.tabPageBar.Location = new System.Drawing.Point(4, 25);
			this.tabPageBar.Name = "tabPageBar";
			this.tabPageBar.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageBar.Size = new System.Drawing.Size(194, 132);
			this.tabPageBar.TabIndex = 3;
			this.tabPageBar.Text = "tabPageBar";
			this.tabPageBar.UseVisualStyleBackColor = true;
			// 
			// tabPagePie
			// 
			this.tabPagePie.Controls.Add(this.pictureCheckBox23);
			this.tabPagePie.Controls.Add(this.pictureCheckBox18);
			this.tabPagePie.Controls.Add(this.pictureCheckBox19);
			this.tabPagePie.Location = new System.Drawing.Point(4, 25);
			this.tabPagePie.Name = "tabPagePie";
			this.tabPagePie.Padding = new System.Windows.Forms.Padding(3);
			this.tabPagePie.Size = new System.Drawing.Size(194, 132);
			this.tabPagePie.TabIndex = 4;
			this.tabPagePie.Text = "tabPagePie";
			this.tabPagePie.UseVisualStyleBackColor = true;
			// 
			// tabPageBulletGraph
			// 
			this.tabPageBulletGraph.Controls.Add(this.pictureCheckBox28);
			this.tabPageBulletGraph.Controls.Add(this.pictureCheckBox27);
			this.tabPageBulletGraph.Controls.Add(this.pictureCheckBox26);
			this.tabPageBulletGraph.Controls.Add(this.pictureCheckBox16);
			this.tabPageBulletGraph.Controls.Add(this.pictureCheckBox17);
			this.tabPageBulletGraph.Location = new System.Drawing.Point(4, 25);
			this.tabPageBulletGraph.Name = "tabPageBulletGraph";
			this.tabPageBulletGraph.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageBulletGraph.Size = new System.Drawing.Size(194, 132);
			this.tabPageBulletGraph.TabIndex = 5;
			this.tabPageBulletGraph.Text = "tabPageBulletGraph";
			this.tabPageBulletGraph.UseVisualStyleBackColor = true;
			// 
			// tabPageArea
			// 
			this.tabPageArea.Controls.Add(this.pictureCheckBoxAreaReferenceLine);
			this.tabPageArea.Controls.Add(this.pictureCheckBoxAreaAndPoints);
			this.tabPageArea.Controls.Add(this.pictureCheckBoxAreaStats);
			this.tabPageArea.Controls.Add(this.pictureCheckBoxAreaBlue);
			this.tabPageArea.Controls.Add(this.pictureCheckBoxArea);
			this.tabPageArea.Location = new System.Drawing.Point(4, 25);
			this.tabPageArea.Name = "tabPageArea";
			this.tabPageArea.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageArea.Size = new System.Drawing.Size(194, 132);
			this.tabPageArea.TabIndex = 6;
			this.tabPageArea.Text = "Area";
			this.tabPageArea.UseVisualStyleBackColor = true;
			this.tabPageArea.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			// 
			// tabPageIcon
			// 
			this.tabPageIcon.Controls.Add(this.pictureCheckBox35);
			this.tabPageIcon.Controls.Add(this.pictureCheckBox34);
			this.tabPageIcon.Controls.Add(this.pictureCheckBox33);
			this.tabPageIcon.Controls.Add(this.pictureCheckBox32);
			this.tabPageIcon.Controls.Add(this.pictureCheckBox31);
			this.tabPageIcon.Controls.Add(this.pictureCheckBox30);
			this.tabPageIcon.Location = new System.Drawing.Point(4, 25);
			this.tabPageIcon.Name = "tabPageIcon";
			this.tabPageIcon.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIcon.Size = new System.Drawing.Size(194, 132);
			this.tabPageIcon.TabIndex = 7;
			this.tabPageIcon.Text = "tabPage1";
			this.tabPageIcon.UseVisualStyleBackColor = true;
			this.tabPageIcon.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			// 
			// labelHint
			// 
			this.labelHint.BackColor = System.Drawing.SystemColors.Control;
			this.labelHint.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.labelHint.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelHint.Location = new System.Drawing.Point(128, 142);
			this.labelHint.Name = "labelHint";
			this.labelHint.Size = new System.Drawing.Size(184, 52);
			this.labelHint.TabIndex = 9;
			this.labelHint.Text = "#Bullet Graph. Displays key performance indicators.";
			// 
			// panelStandardButtons
			// 
			this.panelStandardButtons.Controls.Add(this.panelWizard);
			this.panelStandardButtons.Controls.Add(this.buttonCancel);
			this.panelStandardButtons.Controls.Add(this.buttonOK);
			this.panelStandardButtons.Location = new System.Drawing.Point(11, 197);
			this.panelStandardButtons.Name = "panelStandardButtons";
			this.panelStandardButtons.Size = new System.Drawing.Size(310, 40);
			this.panelStandardButtons.TabIndex = 10;
			// 
			// panelWizard
			// 
			this.panelWizard.Controls.Add(this.buttonWizardFinish);
			this.panelWizard.Controls.Add(this.buttonWizardNext);
			this.panelWizard.Controls.Add(this.buttonWizardBack);
			this.panelWizard.Controls.Add(this.buttonWizardCancel);
			this.panelWizard.Location = new System.Drawing.Point(-1, 0);
			this.panelWizard.Name = "panelWizard";
			this.panelWizard.Size = new System.Drawing.Size(311, 40);
			this.panelWizard.TabIndex = 15;
			// 
			// buttonWizardFinish
			// 
			this.buttonWizardFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonWizardFinish.Enabled = false;
			this.buttonWizardFinish.Location = new System.Drawing.Point(235, 10);
			this.buttonWizardFinish.Name = "buttonWizardFinish";
			this.buttonWizardFinish.Size = new System.Drawing.Size(70, 22);
			this.buttonWizardFinish.TabIndex = 8;
			this.buttonWizardFinish.Text = "Finish";
			this.buttonWizardFinish.UseVisualStyleBackColor = true;
			this.buttonWizardFinish.Click += new System.EventHandler(this.buttonWizardFinish_Click);
			// 
			// buttonWizardNext
			// 
			this.buttonWizardNext.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.buttonWizardNext.Location = new System.Drawing.Point(153, 10);
			this.buttonWizardNext.Name = "buttonWizardNext";
			this.buttonWizardNext.Size = new System.Drawing.Size(70, 22);
			this.buttonWizardNext.TabIndex = 11;
			this.buttonWizardNext.Text = "&Next>";
			this.buttonWizardNext.UseVisualStyleBackColor = true;
			this.buttonWizardNext.Click += new System.EventHandler(this.buttonWizardNext_Click);
			// 
			// buttonWizardBack
			// 
			this.buttonWizardBack.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.buttonWizardBack.Enabled = false;
			this.buttonWizardBack.Location = new System.Drawing.Point(82, 10);
			this.buttonWizardBack.Name = "buttonWizardBack";
			this.buttonWizardBack.Size = new System.Drawing.Size(70, 22);
			this.buttonWizardBack.TabIndex = 10;
			this.buttonWizardBack.Text = "<&Back";
			this.buttonWizardBack.UseVisualStyleBackColor = true;
			this.buttonWizardBack.Click += new System.EventHandler(this.buttonWizardBack_Click);
			// 
			// buttonWizardCancel
			// 
			this.buttonWizardCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonWizardCancel.Location = new System.Drawing.Point(1, 10);
			this.buttonWizardCancel.Name = "buttonWizardCancel";
			this.buttonWizardCancel.Size = new System.Drawing.Size(70, 22);
			this.buttonWizardCancel.TabIndex = 9;
			this.buttonWizardCancel.Text = "Cancel";
			this.buttonWizardCancel.UseVisualStyleBackColor = true;
			this.buttonWizardCancel.Click += new System.EventHandler(this.buttonWizardCancel_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(220, 10);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(85, 22);
			this.buttonCancel.TabIndex = 14;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(126, 10);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(85, 22);
			this.buttonOK.TabIndex = 13;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// mozPaneCategory
			// 
			this.mozPaneCategory.BorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
			this.mozPaneCategory.ImageList = this.imageListCategories;
			this.mozPaneCategory.ItemColors.FocusBackground = System.Drawing.Color.White;
			this.mozPaneCategory.ItemColors.FocusBorder = System.Drawing.SystemColors.Control;
			this.mozPaneCategory.ItemColors.SelectedBackground = System.Drawing.Color.WhiteSmoke;
			this.mozPaneCategory.ItemColors.SelectedBorder = System.Drawing.Color.Black;
			this.mozPaneCategory.Items.AddRange(new Pabo.MozBar.MozItem[] {
            this.mozItemLine,
            this.mozItemArea,
            this.mozItemColumns,
            this.mozItemWinLose,
            this.mozItemBar,
            this.mozItemBulletGraph,
            this.mozItemPie,
            this.mozItemIcon});
			this.mozPaneCategory.Location = new System.Drawing.Point(10, 9);
			this.mozPaneCategory.Name = "mozPaneCategory";
			this.mozPaneCategory.Size = new System.Drawing.Size(114, 185);
			this.mozPaneCategory.TabIndex = 6;
			this.mozPaneCategory.ItemSelected += new Pabo.MozBar.MozItemEventHandler(this.mozPaneCategory_ItemSelected);
			this.mozPaneCategory.ItemDoubleClick += new Pabo.MozBar.MozItemClickEventHandler(this.mozPaneCategory_ItemDoubleClick);
			// 
			// mozItemLine
			// 
			this.mozItemLine.Images.Focus = 1;
			this.mozItemLine.Images.FocusImage = ((System.Drawing.Image)(resources.GetObject("resource.FocusImage")));
			this.mozItemLine.Images.Normal = 1;
			this.mozItemLine.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage")));
			this.mozItemLine.Images.Selected = 1;
			this.mozItemLine.Images.SelectedImage = ((System.Drawing.Image)(resources.GetObject("resource.SelectedImage")));
			this.mozItemLine.Location = new System.Drawing.Point(2, 2);
			this.mozItemLine.Name = "mozItemLine";
			this.mozItemLine.Size = new System.Drawing.Size(93, 24);
			this.mozItemLine.TabIndex = 3;
			this.mozItemLine.Tag = "SparkLine";
			this.mozItemLine.Text = "Line";
			this.mozItemLine.TextAlign = Pabo.MozBar.MozTextAlign.Right;
			// 
			// mozItemArea
			// 
			this.mozItemArea.Images.Focus = 6;
			this.mozItemArea.Images.FocusImage = ((System.Drawing.Image)(resources.GetObject("resource.FocusImage1")));
			this.mozItemArea.Images.Normal = 6;
			this.mozItemArea.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage1")));
			this.mozItemArea.Images.Selected = 6;
			this.mozItemArea.Images.SelectedImage = ((System.Drawing.Image)(resources.GetObject("resource.SelectedImage1")));
			this.mozItemArea.Location = new System.Drawing.Point(2, 28);
			this.mozItemArea.Name = "mozItemArea";
			this.mozItemArea.Size = new System.Drawing.Size(93, 24);
			this.mozItemArea.TabIndex = 9;
			this.mozItemArea.Tag = "SparkArea";
			this.mozItemArea.Text = "Area";
			this.mozItemArea.TextAlign = Pabo.MozBar.MozTextAlign.Right;
			// 
			// mozItemColumns
			// 
			this.mozItemColumns.Images.Focus = 2;
			this.mozItemColumns.Images.FocusImage = ((System.Drawing.Image)(resources.GetObject("resource.FocusImage2")));
			this.mozItemColumns.Images.Normal = 2;
			this.mozItemColumns.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage2")));
			this.mozItemColumns.Images.Selected = 2;
			this.mozItemColumns.Images.SelectedImage = ((System.Drawing.Image)(resources.GetObject("resource.SelectedImage2")));
			this.mozItemColumns.Location = new System.Drawing.Point(2, 54);
			this.mozItemColumns.Name = "mozItemColumns";
			this.mozItemColumns.Size = new System.Drawing.Size(93, 24);
			this.mozItemColumns.TabIndex = 1;
			this.mozItemColumns.Tag = "SparkColumns";
			this.mozItemColumns.Text = "Columns";
			this.mozItemColumns.TextAlign = Pabo.MozBar.MozTextAlign.Right;
			// 
			// mozItemWinLose
			// 
			this.mozItemWinLose.Images.Focus = 3;
			this.mozItemWinLose.Images.FocusImage = ((System.Drawing.Image)(resources.GetObject("resource.FocusImage3")));
			this.mozItemWinLose.Images.Normal = 3;
			this.mozItemWinLose.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage3")));
			this.mozItemWinLose.Images.Selected = 3;
			this.mozItemWinLose.Images.SelectedImage = ((System.Drawing.Image)(resources.GetObject("resource.SelectedImage3")));
			this.mozItemWinLose.Location = new System.Drawing.Point(2, 80);
			this.mozItemWinLose.Name = "mozItemWinLose";
			this.mozItemWinLose.Size = new System.Drawing.Size(93, 24);
			this.mozItemWinLose.TabIndex = 5;
			this.mozItemWinLose.Tag = "SparkWinLose";
			this.mozItemWinLose.Text = "Win Lose";
			this.mozItemWinLose.TextAlign = Pabo.MozBar.MozTextAlign.Right;
			// 
			// mozItemBar
			// 
			this.mozItemBar.Images.Focus = 4;
			this.mozItemBar.Images.FocusImage = ((System.Drawing.Image)(resources.GetObject("resource.FocusImage4")));
			this.mozItemBar.Images.Normal = 4;
			this.mozItemBar.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage4")));
			this.mozItemBar.Images.Selected = 4;
			this.mozItemBar.Images.SelectedImage = ((System.Drawing.Image)(resources.GetObject("resource.SelectedImage4")));
			this.mozItemBar.Location = new System.Drawing.Point(2, 106);
			this.mozItemBar.Name = "mozItemBar";
			this.mozItemBar.Size = new System.Drawing.Size(93, 24);
			this.mozItemBar.TabIndex = 7;
			this.mozItemBar.Tag = "SparkBar";
			this.mozItemBar.Text = "Bar";
			this.mozItemBar.TextAlign = Pabo.MozBar.MozTextAlign.Right;
			// 
			// mozItemBulletGraph
			// 
			this.mozItemBulletGraph.Images.Focus = 5;
			this.mozItemBulletGraph.Images.FocusImage = ((System.Drawing.Image)(resources.GetObject("resource.FocusImage5")));
			this.mozItemBulletGraph.Images.Normal = 5;
			this.mozItemBulletGraph.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage5")));
			this.mozItemBulletGraph.Images.Selected = 5;
			this.mozItemBulletGraph.Images.SelectedImage = ((System.Drawing.Image)(resources.GetObject("resource.SelectedImage5")));
			this.mozItemBulletGraph.Location = new System.Drawing.Point(2, 132);
			this.mozItemBulletGraph.Name = "mozItemBulletGraph";
			this.mozItemBulletGraph.Size = new System.Drawing.Size(93, 24);
			this.mozItemBulletGraph.TabIndex = 8;
			this.mozItemBulletGraph.Tag = "BulletGraph";
			this.mozItemBulletGraph.Text = "Bullet";
			this.mozItemBulletGraph.TextAlign = Pabo.MozBar.MozTextAlign.Right;
			// 
			// mozItemPie
			// 
			this.mozItemPie.Images.Focus = 0;
			this.mozItemPie.Images.FocusImage = ((System.Drawing.Image)(resources.GetObject("resource.FocusImage6")));
			this.mozItemPie.Images.Normal = 0;
			this.mozItemPie.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage6")));
			this.mozItemPie.Images.Selected = 0;
			this.mozItemPie.Images.SelectedImage = ((System.Drawing.Image)(resources.GetObject("resource.SelectedImage6")));
			this.mozItemPie.Location = new System.Drawing.Point(2, 158);
			this.mozItemPie.Name = "mozItemPie";
			this.mozItemPie.Size = new System.Drawing.Size(93, 24);
			this.mozItemPie.TabIndex = 6;
			this.mozItemPie.Tag = "SparkPie";
			this.mozItemPie.Text = "Pie";
			this.mozItemPie.TextAlign = Pabo.MozBar.MozTextAlign.Right;
			// 
			// mozItemIcon
			// 
			this.mozItemIcon.Images.Focus = 7;
			this.mozItemIcon.Images.FocusImage = ((System.Drawing.Image)(resources.GetObject("resource.FocusImage7")));
			this.mozItemIcon.Images.Normal = 7;
			this.mozItemIcon.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage7")));
			this.mozItemIcon.Images.Selected = 7;
			this.mozItemIcon.Images.SelectedImage = ((System.Drawing.Image)(resources.GetObject("resource.SelectedImage7")));
			this.mozItemIcon.Location = new System.Drawing.Point(2, 184);
			this.mozItemIcon.Name = "mozItemIcon";
			this.mozItemIcon.Size = new System.Drawing.Size(93, 24);
			this.mozItemIcon.TabIndex = 10;
			this.mozItemIcon.Tag = "SparkIcon";
			this.mozItemIcon.Text = "Icon";
			this.mozItemIcon.TextAlign = Pabo.MozBar.MozTextAlign.Right;
			// 
			// pictureCheckBoxLinePeriodic
			// 
			this.pictureCheckBoxLinePeriodic.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxLinePeriodic.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryLines_Periods;
			this.pictureCheckBoxLinePeriodic.Location = new System.Drawing.Point(98, 90);
			this.pictureCheckBoxLinePeriodic.Name = "pictureCheckBoxLinePeriodic";
			this.pictureCheckBoxLinePeriodic.RadioButton = true;
			this.pictureCheckBoxLinePeriodic.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBoxLinePeriodic.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBoxLinePeriodic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBoxLinePeriodic.TabIndex = 0;
			this.pictureCheckBoxLinePeriodic.TabStop = false;
			this.pictureCheckBoxLinePeriodic.Tag = "-1,-1,13224493,3,1,1,-1,-1,-1,-1,-1,,,-1,,,#Line with Periods. Bars highlight ti" +
    "me periods.";
			this.pictureCheckBoxLinePeriodic.Value = false;
			this.pictureCheckBoxLinePeriodic.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBoxLinePeriodic.Click += new System.EventHandler(this.pictureCheckBoxLinePeriodic_Click);
			// 
			// pictureCheckBoxLineReference
			// 
			this.pictureCheckBoxLineReference.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxLineReference.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryLines_Reference;
			this.pictureCheckBoxLineReference.Location = new System.Drawing.Point(98, 48);
			this.pictureCheckBoxLineReference.Name = "pictureCheckBoxLineReference";
			this.pictureCheckBoxLineReference.RadioButton = true;
			this.pictureCheckBoxLineReference.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBoxLineReference.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBoxLineReference.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBoxLineReference.TabIndex = 0;
			this.pictureCheckBoxLineReference.TabStop = false;
			this.pictureCheckBoxLineReference.Tag = "-1,-1,-1,3,1,1,-1,-1,-1,-1,-1,,,228,\"@AVG\",,#Line with Reference. A reference " +
    "line allows comparing with a target.";
			this.pictureCheckBoxLineReference.Value = false;
			this.pictureCheckBoxLineReference.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBoxLineReference.Click += new System.EventHandler(this.pictureCheckBoxLineReference_Click);
			// 
			// pictureCheckBoxLinePointsAndLine
			// 
			this.pictureCheckBoxLinePointsAndLine.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxLinePointsAndLine.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryLines_LineAndPoints;
			this.pictureCheckBoxLinePointsAndLine.Location = new System.Drawing.Point(98, 6);
			this.pictureCheckBoxLinePointsAndLine.Name = "pictureCheckBoxLinePointsAndLine";
			this.pictureCheckBoxLinePointsAndLine.RadioButton = true;
			this.pictureCheckBoxLinePointsAndLine.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBoxLinePointsAndLine.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBoxLinePointsAndLine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBoxLinePointsAndLine.TabIndex = 0;
			this.pictureCheckBoxLinePointsAndLine.TabStop = false;
			this.pictureCheckBoxLinePointsAndLine.Tag = "-1,-1,-1,1,2,1,-1,-1,-1,-1,-1,,,-1,,,#Line with Points. Displays trends over time" +
    ".";
			this.pictureCheckBoxLinePointsAndLine.Value = false;
			this.pictureCheckBoxLinePointsAndLine.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBoxLinePointsAndLine.Click += new System.EventHandler(this.pictureCheckBoxLinePointsAndLine_Click);
			// 
			// pictureCheckBoxLineNormalBand
			// 
			this.pictureCheckBoxLineNormalBand.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxLineNormalBand.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryLines_NormalBand;
			this.pictureCheckBoxLineNormalBand.Location = new System.Drawing.Point(4, 90);
			this.pictureCheckBoxLineNormalBand.Name = "pictureCheckBoxLineNormalBand";
			this.pictureCheckBoxLineNormalBand.RadioButton = true;
			this.pictureCheckBoxLineNormalBand.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBoxLineNormalBand.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBoxLineNormalBand.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBoxLineNormalBand.TabIndex = 0;
			this.pictureCheckBoxLineNormalBand.TabStop = false;
			this.pictureCheckBoxLineNormalBand.Tag = "-1,-1,-1,1,1,1,-1,325,-1,-1,13224493,\"@AVG-1\",\"@AVG+1\",-1,,,#Line with Normal Ba" +
    "nd. A normal band indicates the range of normal values.";
			this.pictureCheckBoxLineNormalBand.Value = false;
			this.pictureCheckBoxLineNormalBand.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBoxLineNormalBand.Click += new System.EventHandler(this.pictureCheckBoxLineNormalBand_Click);
			// 
			// pictureCheckBoxLineStatistics
			// 
			this.pictureCheckBoxLineStatistics.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxLineStatistics.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryLines_Statistics;
			this.pictureCheckBoxLineStatistics.Location = new System.Drawing.Point(4, 48);
			this.pictureCheckBoxLineStatistics.Name = "pictureCheckBoxLineStatistics";
			this.pictureCheckBoxLineStatistics.RadioButton = true;
			this.pictureCheckBoxLineStatistics.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBoxLineStatistics.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBoxLineStatistics.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBoxLineStatistics.TabIndex = 0;
			this.pictureCheckBoxLineStatistics.TabStop = false;
			this.pictureCheckBoxLineStatistics.Tag = "-1,-1,-1,3,1,1,16711780,16711780,325,325,-1,,,-1#Line with Statistics. Dots " +
    "highlight the open, close, low and high values.";
			this.pictureCheckBoxLineStatistics.Value = false;
			this.pictureCheckBoxLineStatistics.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBoxLineStatistics.Click += new System.EventHandler(this.pictureCheckBoxLineStatistics_Click);
			// 
			// pictureCheckBoxLineLine
			// 
			this.pictureCheckBoxLineLine.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxLineLine.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryLines_Standard;
			this.pictureCheckBoxLineLine.Location = new System.Drawing.Point(4, 6);
			this.pictureCheckBoxLineLine.Name = "pictureCheckBoxLineLine";
			this.pictureCheckBoxLineLine.RadioButton = true;
			this.pictureCheckBoxLineLine.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBoxLineLine.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBoxLineLine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBoxLineLine.TabIndex = 0;
			this.pictureCheckBoxLineLine.TabStop = false;
			this.pictureCheckBoxLineLine.Tag = "#Line. Displays trends over time.#Default";
			this.pictureCheckBoxLineLine.Value = true;
			this.pictureCheckBoxLineLine.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBoxLineLine.Click += new System.EventHandler(this.pictureCheckBoxLineLine_Click);
			// 
			// pictureCheckBox2
			// 
			this.pictureCheckBox2.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox2.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Reference;
			this.pictureCheckBox2.Location = new System.Drawing.Point(98, 48);
			this.pictureCheckBox2.Name = "pictureCheckBox2";
			this.pictureCheckBox2.RadioButton = true;
			this.pictureCheckBox2.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox2.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox2.TabIndex = 5;
			this.pictureCheckBox2.TabStop = false;
			this.pictureCheckBox2.Tag = "-1,-1,-1,-1,1,-1,-1,-1,-1,228,\"@AVG\",,,\"\",1#Columns with Reference. A reference" +
    " line allows comparing with a target.";
			this.pictureCheckBox2.Value = false;
			this.pictureCheckBox2.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox2.Click += new System.EventHandler(this.pictureCheckBox2_Click);
			// 
			// pictureCheckBox3
			// 
			this.pictureCheckBox3.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox3.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_PosAndNeg;
			this.pictureCheckBox3.Location = new System.Drawing.Point(98, 6);
			this.pictureCheckBox3.Name = "pictureCheckBox3";
			this.pictureCheckBox3.RadioButton = true;
			this.pictureCheckBox3.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox3.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox3.TabIndex = 6;
			this.pictureCheckBox3.TabStop = false;
			this.pictureCheckBox3.Tag = "10040215,228,-1,-1,1,-1,-1,-1,-1,-1,,,,\"\",1#Columns. Shows negative values as r" +
    "ed columns.";
			this.pictureCheckBox3.Value = false;
			this.pictureCheckBox3.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox3.Click += new System.EventHandler(this.pictureCheckBox3_Click);
			// 
			// pictureCheckBox22
			// 
			this.pictureCheckBox22.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox22.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Statistics;
			this.pictureCheckBox22.Location = new System.Drawing.Point(4, 48);
			this.pictureCheckBox22.Name = "pictureCheckBox22";
			this.pictureCheckBox22.RadioButton = true;
			this.pictureCheckBox22.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox22.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox22.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox22.TabIndex = 2;
			this.pictureCheckBox22.TabStop = false;
			this.pictureCheckBox22.Tag = "-1,-1,-1,-1,3,-1,-1,325,16711780,-1,,,,\"\",1#Columns with Statistics. Open, cl" +
    "ose, low and high values are highligted.";
			this.pictureCheckBox22.Value = false;
			this.pictureCheckBox22.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox22.Click += new System.EventHandler(this.pictureCheckBox22_Click);
			// 
			// pictureCheckBox5
			// 
			this.pictureCheckBox5.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox5.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Periods;
			this.pictureCheckBox5.Location = new System.Drawing.Point(4, 90);
			this.pictureCheckBox5.Name = "pictureCheckBox5";
			this.pictureCheckBox5.RadioButton = true;
			this.pictureCheckBox5.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox5.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox5.TabIndex = 2;
			this.pictureCheckBox5.TabStop = false;
			this.pictureCheckBox5.Tag = "-1,-1,9869050,-1,3,-1,-1,-1,-1,-1,,,,\"\",1#Columns with Periods. A second co" +
    "lor highlights periods.";
			this.pictureCheckBox5.Value = false;
			this.pictureCheckBox5.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox5.Click += new System.EventHandler(this.pictureCheckBox5_Click);
			// 
			// pictureCheckBoxColumnsColumns
			// 
			this.pictureCheckBoxColumnsColumns.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxColumnsColumns.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Standard;
			this.pictureCheckBoxColumnsColumns.Location = new System.Drawing.Point(4, 6);
			this.pictureCheckBoxColumnsColumns.Name = "pictureCheckBoxColumnsColumns";
			this.pictureCheckBoxColumnsColumns.RadioButton = true;
			this.pictureCheckBoxColumnsColumns.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBoxColumnsColumns.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBoxColumnsColumns.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBoxColumnsColumns.TabIndex = 3;
			this.pictureCheckBoxColumnsColumns.TabStop = false;
			this.pictureCheckBoxColumnsColumns.Tag = "-1,-1,-1,-1,1,-1,-1,-1,-1,-1,,,,\"\",1#Columns. Displays trends over time.#De" +
    "fault";
			this.pictureCheckBoxColumnsColumns.Value = true;
			this.pictureCheckBoxColumnsColumns.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBoxColumnsColumns.Click += new System.EventHandler(this.pictureCheckBoxColumnsColumns_Click);
			// 
			// pictureCheckBox29
			// 
			this.pictureCheckBox29.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox29.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryWinLose_Colored;
			this.pictureCheckBox29.Location = new System.Drawing.Point(4, 48);
			this.pictureCheckBox29.Name = "pictureCheckBox29";
			this.pictureCheckBox29.RadioButton = true;
			this.pictureCheckBox29.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox29.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox29.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox29.TabIndex = 7;
			this.pictureCheckBox29.TabStop = false;
			this.pictureCheckBox29.Tag = "10040215,228,-1#Win Lose. Colored.";
			this.pictureCheckBox29.Value = false;
			this.pictureCheckBox29.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox29.Click += new System.EventHandler(this.pictureCheckBox12_Click);
			// 
			// pictureCheckBox12
			// 
			this.pictureCheckBox12.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox12.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryWinLose_BlackAndWhite;
			this.pictureCheckBox12.Location = new System.Drawing.Point(100, 6);
			this.pictureCheckBox12.Name = "pictureCheckBox12";
			this.pictureCheckBox12.RadioButton = true;
			this.pictureCheckBox12.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox12.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox12.TabIndex = 7;
			this.pictureCheckBox12.TabStop = false;
			this.pictureCheckBox12.Tag = "100,7895260,-1#Win Lose. Gray.";
			this.pictureCheckBox12.Value = false;
			this.pictureCheckBox12.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox12.Click += new System.EventHandler(this.pictureCheckBox12_Click);
			// 
			// pictureCheckBox13
			// 
			this.pictureCheckBox13.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox13.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryWinLose_Standard;
			this.pictureCheckBox13.Location = new System.Drawing.Point(4, 6);
			this.pictureCheckBox13.Name = "pictureCheckBox13";
			this.pictureCheckBox13.RadioButton = true;
			this.pictureCheckBox13.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox13.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox13.TabIndex = 7;
			this.pictureCheckBox13.TabStop = false;
			this.pictureCheckBox13.Tag = "#Win Lose. Displays a time series of win / lose events.";
			this.pictureCheckBox13.Value = true;
			this.pictureCheckBox13.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox13.Click += new System.EventHandler(this.pictureCheckBox13_Click);
			// 
			// pictureCheckBox21
			// 
			this.pictureCheckBox21.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox21.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryBar_WithLabelsLeft;
			this.pictureCheckBox21.Location = new System.Drawing.Point(98, 6);
			this.pictureCheckBox21.Name = "pictureCheckBox21";
			this.pictureCheckBox21.RadioButton = true;
			this.pictureCheckBox21.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox21.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox21.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox21.TabIndex = 8;
			this.pictureCheckBox21.TabStop = false;
			this.pictureCheckBox21.Tag = "0,15,8388708,16711780,16737943,16764157,12632356,9869050,8421604,3355543,2,-1," +
    "\"0.00\",\"Arial\",10,0,0,,,,0,\"0.0\"#Bar with Left Aligned Data Label.";
			this.pictureCheckBox21.Value = false;
			this.pictureCheckBox21.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox21.Click += new System.EventHandler(this.pictureCheckBox21_Click);
			// 
			// pictureCheckBox14
			// 
			this.pictureCheckBox14.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox14.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryBar_WithLabels;
			this.pictureCheckBox14.Location = new System.Drawing.Point(4, 6);
			this.pictureCheckBox14.Name = "pictureCheckBox14";
			this.pictureCheckBox14.RadioButton = true;
			this.pictureCheckBox14.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox14.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox14.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox14.TabIndex = 8;
			this.pictureCheckBox14.TabStop = false;
			this.pictureCheckBox14.Tag = "0,15,8388708,16711780,16737943,16764157,12632356,9869050,8421604,3355543,1,-1," +
    "\"0.00\",\"Arial\",10,0,0,,,,0,\"0.0\"#Bar. Compares values across categories.#" +
    "Default";
			this.pictureCheckBox14.Value = true;
			this.pictureCheckBox14.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox14.Click += new System.EventHandler(this.pictureCheckBox14_Click);
			// 
			// pictureCheckBox20
			// 
			this.pictureCheckBox20.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox20.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryBar_100Percent;
			this.pictureCheckBox20.Location = new System.Drawing.Point(98, 48);
			this.pictureCheckBox20.Name = "pictureCheckBox20";
			this.pictureCheckBox20.RadioButton = true;
			this.pictureCheckBox20.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox20.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox20.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox20.TabIndex = 7;
			this.pictureCheckBox20.TabStop = false;
			this.pictureCheckBox20.Tag = "0,15,1,39523,52,16764004,3,6723991,26467,8388836,0,-1,\"0.00\",\"Arial\",10,1,4,-1,1" +
    ",,0,\"0%\",\"\"#100% Deviation Bar with Value Axis.";
			this.pictureCheckBox20.Value = false;
			this.pictureCheckBox20.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox20.Click += new System.EventHandler(this.pictureCheckBox20_Click);
			// 
			// pictureCheckBox25
			// 
			this.pictureCheckBox25.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox25.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryBar_Gray;
			this.pictureCheckBox25.Location = new System.Drawing.Point(98, 91);
			this.pictureCheckBox25.Name = "pictureCheckBox25";
			this.pictureCheckBox25.RadioButton = true;
			this.pictureCheckBox25.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox25.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox25.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox25.TabIndex = 7;
			this.pictureCheckBox25.TabStop = false;
			this.pictureCheckBox25.Tag = "0,15,3355543,13224493,10724359,3355543,13224493,10724359,3355543,13224493,0,-1" +
    ",\"0.00\",\"Arial\",10,0,4,,,,0,\"0.0\",\"\"#Gray Bars.";
			this.pictureCheckBox25.Value = false;
			this.pictureCheckBox25.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox25.Click += new System.EventHandler(this.pictureCheckBox15_Click);
			// 
			// pictureCheckBox24
			// 
			this.pictureCheckBox24.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox24.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryBar_Colored;
			this.pictureCheckBox24.Location = new System.Drawing.Point(4, 91);
			this.pictureCheckBox24.Name = "pictureCheckBox24";
			this.pictureCheckBox24.RadioButton = true;
			this.pictureCheckBox24.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox24.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox24.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox24.TabIndex = 7;
			this.pictureCheckBox24.TabStop = false;
			this.pictureCheckBox24.Tag = "0,15,16711780,39523,13207,16764004,355,6723991,26467,8388836,0,-1,\"0.00\",\"Ari" +
    "al\",10,0,4,,,,0,\"0.0\",\"\"#Colored Bars. Uses a distinct set of colors.";
			this.pictureCheckBox24.Value = false;
			this.pictureCheckBox24.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox24.Click += new System.EventHandler(this.pictureCheckBox15_Click);
			// 
			// pictureCheckBox15
			// 
			this.pictureCheckBox15.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox15.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryBar_Standard;
			this.pictureCheckBox15.Location = new System.Drawing.Point(4, 48);
			this.pictureCheckBox15.Name = "pictureCheckBox15";
			this.pictureCheckBox15.RadioButton = true;
			this.pictureCheckBox15.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox15.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox15.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox15.TabIndex = 7;
			this.pictureCheckBox15.TabStop = false;
			this.pictureCheckBox15.Tag = "0,15,8388708,16711780,16737943,16764157,12632356,9869050,8421604,3355543,0,-1," +
    "\"0.00\",\"Arial\",10,0,4,,,,0,\"0.0\",\"\"#Bar with Value Axis.";
			this.pictureCheckBox15.Value = false;
			this.pictureCheckBox15.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox15.Click += new System.EventHandler(this.pictureCheckBox15_Click);
			// 
			// pictureCheckBox23
			// 
			this.pictureCheckBox23.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox23.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryPie_Colored;
			this.pictureCheckBox23.Location = new System.Drawing.Point(4, 48);
			this.pictureCheckBox23.Name = "pictureCheckBox23";
			this.pictureCheckBox23.RadioButton = true;
			this.pictureCheckBox23.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox23.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox23.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox23.TabIndex = 7;
			this.pictureCheckBox23.TabStop = false;
			this.pictureCheckBox23.Tag = "16711780,39523,13207,16764004,355,6723991,26467,8388836#Colored Pie. Uses a dist" +
    "inct set of colors.";
			this.pictureCheckBox23.Value = false;
			this.pictureCheckBox23.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox23.Click += new System.EventHandler(this.pictureCheckBox18_Click);
			// 
			// pictureCheckBox18
			// 
			this.pictureCheckBox18.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox18.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryPie_BlackAndWhite;
			this.pictureCheckBox18.Location = new System.Drawing.Point(100, 6);
			this.pictureCheckBox18.Name = "pictureCheckBox18";
			this.pictureCheckBox18.RadioButton = true;
			this.pictureCheckBox18.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox18.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox18.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox18.TabIndex = 7;
			this.pictureCheckBox18.TabStop = false;
			this.pictureCheckBox18.Tag = "3355543,13224493,10724359,3355543,13224493,10724359,3355543,13224493#Gray Pie.";
			this.pictureCheckBox18.Value = false;
			this.pictureCheckBox18.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox18.Click += new System.EventHandler(this.pictureCheckBox18_Click);
			// 
			// pictureCheckBox19
			// 
			this.pictureCheckBox19.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox19.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryPie_Standard;
			this.pictureCheckBox19.Location = new System.Drawing.Point(4, 6);
			this.pictureCheckBox19.Name = "pictureCheckBox19";
			this.pictureCheckBox19.RadioButton = true;
			this.pictureCheckBox19.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox19.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox19.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox19.TabIndex = 7;
			this.pictureCheckBox19.TabStop = false;
			this.pictureCheckBox19.Tag = "8388708,16711780,16737943,16764157,12632356,9869050,8421604,3355543#Pie. Displa" +
    "ys the contribution of values to a total.#Default";
			this.pictureCheckBox19.Value = true;
			this.pictureCheckBox19.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox19.Click += new System.EventHandler(this.pictureCheckBox19_Click);
			// 
			// pictureCheckBox28
			// 
			this.pictureCheckBox28.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox28.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryBulletGraph_Dot_Colored;
			this.pictureCheckBox28.Location = new System.Drawing.Point(99, 48);
			this.pictureCheckBox28.Name = "pictureCheckBox28";
			this.pictureCheckBox28.RadioButton = true;
			this.pictureCheckBox28.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox28.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox28.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox28.TabIndex = 8;
			this.pictureCheckBox28.TabStop = false;
			this.pictureCheckBox28.Tag = "100,,11235462,14469633,15526468,1,1,1,15,100,100%,-1,0,-1,1,,4,,0,\"0%\"#Colored" +
    " Bullet Graph with Dot.";
			this.pictureCheckBox28.Value = false;
			this.pictureCheckBox28.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox28.Click += new System.EventHandler(this.pictureCheckBox16_Click);
			// 
			// pictureCheckBox27
			// 
			this.pictureCheckBox27.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox27.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryBulletGraph_Colored;
			this.pictureCheckBox27.Location = new System.Drawing.Point(99, 6);
			this.pictureCheckBox27.Name = "pictureCheckBox27";
			this.pictureCheckBox27.RadioButton = true;
			this.pictureCheckBox27.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox27.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox27.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox27.TabIndex = 8;
			this.pictureCheckBox27.TabStop = false;
			this.pictureCheckBox27.Tag = "100,,11235462,14469633,15526468,1,1,0,15,100,100%,-1,0,-1,1,,4,,0,\"0%\",\"\"#Co" +
    "lored Bullet Graph. Displays key performance indicators.";
			this.pictureCheckBox27.Value = false;
			this.pictureCheckBox27.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox27.Click += new System.EventHandler(this.pictureCheckBox16_Click);
			// 
			// pictureCheckBox26
			// 
			this.pictureCheckBox26.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox26.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryBulletGraph_Dot;
			this.pictureCheckBox26.Location = new System.Drawing.Point(99, 6);
			this.pictureCheckBox26.Name = "pictureCheckBox26";
			this.pictureCheckBox26.RadioButton = true;
			this.pictureCheckBox26.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox26.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox26.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox26.TabIndex = 8;
			this.pictureCheckBox26.TabStop = false;
			this.pictureCheckBox26.Tag = "1,,16,48,15,20,21,1,10,-1,0,-1,0";
			this.pictureCheckBox26.Value = false;
			this.pictureCheckBox26.Click += new System.EventHandler(this.pictureCheckBox16_Click);
			// 
			// pictureCheckBox16
			// 
			this.pictureCheckBox16.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox16.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryBulletGraph_Dot;
			this.pictureCheckBox16.Location = new System.Drawing.Point(4, 48);
			this.pictureCheckBox16.Name = "pictureCheckBox16";
			this.pictureCheckBox16.RadioButton = true;
			this.pictureCheckBox16.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox16.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox16.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox16.TabIndex = 8;
			this.pictureCheckBox16.TabStop = false;
			this.pictureCheckBox16.Tag = "100,,7895260,10724359,13224493,1,1,1,15,100,100%,-1,0,-1,1,,4,,0,\"0%\"#Bullet " +
    "Graph with Dot.";
			this.pictureCheckBox16.Value = false;
			this.pictureCheckBox16.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox16.Click += new System.EventHandler(this.pictureCheckBox16_Click);
			// 
			// pictureCheckBox17
			// 
			this.pictureCheckBox17.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox17.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryBulletGraph_Standard;
			this.pictureCheckBox17.Location = new System.Drawing.Point(4, 6);
			this.pictureCheckBox17.Name = "pictureCheckBox17";
			this.pictureCheckBox17.RadioButton = true;
			this.pictureCheckBox17.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox17.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox17.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox17.TabIndex = 7;
			this.pictureCheckBox17.TabStop = false;
			this.pictureCheckBox17.Tag = "100,,7895260,10724359,13224493,1,1,0,15,100,100%,-1,0,-1,1,,4,,0,\"0%\",\"\"#Bu" +
    "llet Graph. Displays key performance indicators.#Default";
			this.pictureCheckBox17.Value = true;
			this.pictureCheckBox17.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox17.Click += new System.EventHandler(this.pictureCheckBox17_Click);
			// 
			// pictureCheckBoxAreaReferenceLine
			// 
			this.pictureCheckBoxAreaReferenceLine.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxAreaReferenceLine.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryArea_Reference;
			this.pictureCheckBoxAreaReferenceLine.Location = new System.Drawing.Point(4, 90);
			this.pictureCheckBoxAreaReferenceLine.Name = "pictureCheckBoxAreaReferenceLine";
			this.pictureCheckBoxAreaReferenceLine.RadioButton = true;
			this.pictureCheckBoxAreaReferenceLine.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBoxAreaReferenceLine.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBoxAreaReferenceLine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBoxAreaReferenceLine.TabIndex = 5;
			this.pictureCheckBoxAreaReferenceLine.TabStop = false;
			this.pictureCheckBoxAreaReferenceLine.Tag = "-1,-1,-1,3,1,1,-1,-1,-1,-1,-1,,,228,\"@AVG\",0,,13224493,1,\"\",1#Area with " +
    "Reference. A reference line allows comparing with a target.";
			this.pictureCheckBoxAreaReferenceLine.Value = false;
			this.pictureCheckBoxAreaReferenceLine.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBoxAreaReferenceLine.Click += new System.EventHandler(this.pictureCheckBoxAreaReferenceLine_Click);
			// 
			// pictureCheckBoxAreaAndPoints
			// 
			this.pictureCheckBoxAreaAndPoints.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxAreaAndPoints.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryAlea_LineAndPoints;
			this.pictureCheckBoxAreaAndPoints.Location = new System.Drawing.Point(4, 48);
			this.pictureCheckBoxAreaAndPoints.Name = "pictureCheckBoxAreaAndPoints";
			this.pictureCheckBoxAreaAndPoints.RadioButton = true;
			this.pictureCheckBoxAreaAndPoints.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBoxAreaAndPoints.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBoxAreaAndPoints.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBoxAreaAndPoints.TabIndex = 6;
			this.pictureCheckBoxAreaAndPoints.TabStop = false;
			this.pictureCheckBoxAreaAndPoints.Tag = "1,-1,-1,1,2,1,-1,-1,-1,-1,-1,,,-1,,0,,13224493,1,\"\",1#Area with Points. Displ" +
    "ays trends over time.";
			this.pictureCheckBoxAreaAndPoints.Value = false;
			this.pictureCheckBoxAreaAndPoints.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBoxAreaAndPoints.Click += new System.EventHandler(this.pictureCheckBoxAreaAndPoints_Click_1);
			// 
			// pictureCheckBoxAreaStats
			// 
			this.pictureCheckBoxAreaStats.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxAreaStats.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryArea_Statistics;
			this.pictureCheckBoxAreaStats.Location = new System.Drawing.Point(98, 48);
			this.pictureCheckBoxAreaStats.Name = "pictureCheckBoxAreaStats";
			this.pictureCheckBoxAreaStats.RadioButton = true;
			this.pictureCheckBoxAreaStats.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBoxAreaStats.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBoxAreaStats.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBoxAreaStats.TabIndex = 2;
			this.pictureCheckBoxAreaStats.TabStop = false;
			this.pictureCheckBoxAreaStats.Tag = "-1,-1,-1,3,1,1,16711780,16711780,325,325,-1,,,-1,,0,,13224493,1,\"\",1#Area w" +
    "ith Statistics. Dots highlight the open, close, low and high values.";
			this.pictureCheckBoxAreaStats.Value = false;
			this.pictureCheckBoxAreaStats.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBoxAreaStats.Click += new System.EventHandler(this.pictureCheckBoxAreaStats_Click);
			// 
			// pictureCheckBoxAreaBlue
			// 
			this.pictureCheckBoxAreaBlue.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxAreaBlue.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryArea_Blue;
			this.pictureCheckBoxAreaBlue.Location = new System.Drawing.Point(98, 6);
			this.pictureCheckBoxAreaBlue.Name = "pictureCheckBoxAreaBlue";
			this.pictureCheckBoxAreaBlue.RadioButton = true;
			this.pictureCheckBoxAreaBlue.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBoxAreaBlue.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBoxAreaBlue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBoxAreaBlue.TabIndex = 3;
			this.pictureCheckBoxAreaBlue.TabStop = false;
			this.pictureCheckBoxAreaBlue.Tag = "8388708,-1,-1,1,1,1,-1,-1,-1,-1,-1,,,-1,,0,,16764157,1,\"\",1#Area. Displays" +
    " trends over time.";
			this.pictureCheckBoxAreaBlue.Value = true;
			this.pictureCheckBoxAreaBlue.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBoxAreaBlue.Click += new System.EventHandler(this.pictureCheckBoxArea_Click);
			// 
			// pictureCheckBoxArea
			// 
			this.pictureCheckBoxArea.BackColor = System.Drawing.Color.White;
			this.pictureCheckBoxArea.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryArea_Standard;
			this.pictureCheckBoxArea.Location = new System.Drawing.Point(4, 6);
			this.pictureCheckBoxArea.Name = "pictureCheckBoxArea";
			this.pictureCheckBoxArea.RadioButton = true;
			this.pictureCheckBoxArea.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBoxArea.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBoxArea.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBoxArea.TabIndex = 3;
			this.pictureCheckBoxArea.TabStop = false;
			this.pictureCheckBoxArea.Tag = "-1,-1,-1,1,1,1,-1,-1,-1,-1,-1,,,-1,,0,,13224493,1,\"\",1#Area. Displays trend" +
    "s over time.#Default";
			this.pictureCheckBoxArea.Value = true;
			this.pictureCheckBoxArea.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBoxArea.Click += new System.EventHandler(this.pictureCheckBoxArea_Click);
			// 
			// pictureCheckBox35
			// 
			this.pictureCheckBox35.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox35.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryIcons_RedGreenArrows;
			this.pictureCheckBox35.Location = new System.Drawing.Point(4, 46);
			this.pictureCheckBox35.Name = "pictureCheckBox35";
			this.pictureCheckBox35.RadioButton = true;
			this.pictureCheckBox35.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox35.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox35.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox35.TabIndex = 8;
			this.pictureCheckBox35.TabStop = false;
			this.pictureCheckBox35.Tag = "\"ArrowUp|ArrowDown\",\">\",2,0,0,9869050,8421604,10,3,3,1,1,#Up / Down Icons (Gre" +
    "en / Red)";
			this.pictureCheckBox35.Value = false;
			this.pictureCheckBox35.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox35.Click += new System.EventHandler(this.pictureCheckBox35_Click);
			// 
			// pictureCheckBox34
			// 
			this.pictureCheckBox34.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox34.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryIcons_BlueSquares;
			this.pictureCheckBox34.Location = new System.Drawing.Point(97, 88);
			this.pictureCheckBox34.Name = "pictureCheckBox34";
			this.pictureCheckBox34.RadioButton = true;
			this.pictureCheckBox34.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox34.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox34.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox34.TabIndex = 8;
			this.pictureCheckBox34.TabStop = false;
			this.pictureCheckBox34.Tag = "\"Square100|Square80|Square60|Square40|Square20\",\">|>|>|>\",5,80%,60%,40%,20%,56" +
    ",56,56,56,56,#5-State Icons (increasing size)";
			this.pictureCheckBox34.Value = false;
			this.pictureCheckBox34.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox34.Click += new System.EventHandler(this.pictureCheckBox34_Click);
			// 
			// pictureCheckBox33
			// 
			this.pictureCheckBox33.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox33.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryIcons_OnOff;
			this.pictureCheckBox33.Location = new System.Drawing.Point(97, 46);
			this.pictureCheckBox33.Name = "pictureCheckBox33";
			this.pictureCheckBox33.RadioButton = true;
			this.pictureCheckBox33.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox33.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox33.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox33.TabIndex = 8;
			this.pictureCheckBox33.TabStop = false;
			this.pictureCheckBox33.Tag = "\"X|Checkmark\",\">\",2,0,0,9869050,8421604,1,1,3,1,1,#On / Off State Icons";
			this.pictureCheckBox33.Value = false;
			this.pictureCheckBox33.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox33.Click += new System.EventHandler(this.pictureCheckBox33_Click);
			// 
			// pictureCheckBox32
			// 
			this.pictureCheckBox32.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox32.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryIcons_TrafficLights;
			this.pictureCheckBox32.Location = new System.Drawing.Point(4, 6);
			this.pictureCheckBox32.Name = "pictureCheckBox32";
			this.pictureCheckBox32.RadioButton = true;
			this.pictureCheckBox32.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox32.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox32.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox32.TabIndex = 8;
			this.pictureCheckBox32.TabStop = false;
			this.pictureCheckBox32.Tag = "\"Triangle|Rhomb|Circle\",\">|>=\",3,0,0,9869050,8421604,50,45,3,1,1,#3-State Aler" +
    "t Icons (Traffic Light Colors)#Default";
			this.pictureCheckBox32.Value = true;
			this.pictureCheckBox32.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox32.Click += new System.EventHandler(this.pictureCheckBox32_Click);
			// 
			// pictureCheckBox31
			// 
			this.pictureCheckBox31.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox31.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryIcons_BlueCicles;
			this.pictureCheckBox31.Location = new System.Drawing.Point(4, 88);
			this.pictureCheckBox31.Name = "pictureCheckBox31";
			this.pictureCheckBox31.RadioButton = true;
			this.pictureCheckBox31.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox31.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox31.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox31.TabIndex = 8;
			this.pictureCheckBox31.TabStop = false;
			this.pictureCheckBox31.Tag = "\"Circle100|Circle80|Circle60|Circle40|Circle20\",\">|>|>|>\",5,80%,60%,40%,20%,5" +
    "6,56,56,56,56,#5-State Icons (increasing size)";
			this.pictureCheckBox31.Value = false;
			this.pictureCheckBox31.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox31.Click += new System.EventHandler(this.pictureCheckBox31_Click);
			// 
			// pictureCheckBox30
			// 
			this.pictureCheckBox30.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox30.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryIcons_RedShade;
			this.pictureCheckBox30.Location = new System.Drawing.Point(97, 6);
			this.pictureCheckBox30.Name = "pictureCheckBox30";
			this.pictureCheckBox30.RadioButton = true;
			this.pictureCheckBox30.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox30.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox30.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox30.TabIndex = 8;
			this.pictureCheckBox30.TabStop = false;
			this.pictureCheckBox30.Tag = "\"Circle|Circle|Circle\",\">|>=\",3,0,0,9869050,8421604,2,22,3,1,1,#3-State Alert " +
    "Icons (Red Shade)";
			this.pictureCheckBox30.Value = false;
			this.pictureCheckBox30.DoubleClick += new System.EventHandler(this.pictureCheckBox_DoubleClick);
			this.pictureCheckBox30.Click += new System.EventHandler(this.pictureCheckBox30_Click);
			// 
			// pictureCheckBox1
			// 
			this.pictureCheckBox1.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox1.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_PosAndNeg;
			this.pictureCheckBox1.Location = new System.Drawing.Point(100, 6);
			this.pictureCheckBox1.Name = "pictureCheckBox1";
			this.pictureCheckBox1.RadioButton = true;
			this.pictureCheckBox1.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox1.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox1.TabIndex = 6;
			this.pictureCheckBox1.TabStop = false;
			this.pictureCheckBox1.Value = false;
			// 
			// pictureCheckBox4
			// 
			this.pictureCheckBox4.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox4.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Reference;
			this.pictureCheckBox4.Location = new System.Drawing.Point(100, 48);
			this.pictureCheckBox4.Name = "pictureCheckBox4";
			this.pictureCheckBox4.RadioButton = true;
			this.pictureCheckBox4.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox4.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox4.TabIndex = 5;
			this.pictureCheckBox4.TabStop = false;
			this.pictureCheckBox4.Value = false;
			// 
			// pictureCheckBox6
			// 
			this.pictureCheckBox6.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox6.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Periods;
			this.pictureCheckBox6.Location = new System.Drawing.Point(6, 48);
			this.pictureCheckBox6.Name = "pictureCheckBox6";
			this.pictureCheckBox6.RadioButton = true;
			this.pictureCheckBox6.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox6.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox6.TabIndex = 2;
			this.pictureCheckBox6.TabStop = false;
			this.pictureCheckBox6.Value = false;
			// 
			// pictureCheckBox7
			// 
			this.pictureCheckBox7.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox7.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Standard;
			this.pictureCheckBox7.Location = new System.Drawing.Point(6, 6);
			this.pictureCheckBox7.Name = "pictureCheckBox7";
			this.pictureCheckBox7.RadioButton = true;
			this.pictureCheckBox7.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox7.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox7.TabIndex = 3;
			this.pictureCheckBox7.TabStop = false;
			this.pictureCheckBox7.Value = true;
			// 
			// pictureCheckBox8
			// 
			this.pictureCheckBox8.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox8.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_PosAndNeg;
			this.pictureCheckBox8.Location = new System.Drawing.Point(100, 6);
			this.pictureCheckBox8.Name = "pictureCheckBox8";
			this.pictureCheckBox8.RadioButton = true;
			this.pictureCheckBox8.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox8.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox8.TabIndex = 6;
			this.pictureCheckBox8.TabStop = false;
			this.pictureCheckBox8.Value = false;
			// 
			// pictureCheckBox9
			// 
			this.pictureCheckBox9.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox9.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Reference;
			this.pictureCheckBox9.Location = new System.Drawing.Point(100, 48);
			this.pictureCheckBox9.Name = "pictureCheckBox9";
			this.pictureCheckBox9.RadioButton = true;
			this.pictureCheckBox9.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox9.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox9.TabIndex = 5;
			this.pictureCheckBox9.TabStop = false;
			this.pictureCheckBox9.Value = false;
			// 
			// pictureCheckBox10
			// 
			this.pictureCheckBox10.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox10.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Periods;
			this.pictureCheckBox10.Location = new System.Drawing.Point(6, 48);
			this.pictureCheckBox10.Name = "pictureCheckBox10";
			this.pictureCheckBox10.RadioButton = true;
			this.pictureCheckBox10.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox10.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox10.TabIndex = 2;
			this.pictureCheckBox10.TabStop = false;
			this.pictureCheckBox10.Value = false;
			// 
			// pictureCheckBox11
			// 
			this.pictureCheckBox11.BackColor = System.Drawing.Color.White;
			this.pictureCheckBox11.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Standard;
			this.pictureCheckBox11.Location = new System.Drawing.Point(6, 6);
			this.pictureCheckBox11.Name = "pictureCheckBox11";
			this.pictureCheckBox11.RadioButton = true;
			this.pictureCheckBox11.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
			this.pictureCheckBox11.Size = new System.Drawing.Size(90, 36);
			this.pictureCheckBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureCheckBox11.TabIndex = 3;
			this.pictureCheckBox11.TabStop = false;
			this.pictureCheckBox11.Value = true;
			// 
			// ChooseChartTypeDialog
			// 
			this.AcceptButton = this.buttonWizardFinish;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(333, 239);
			this.Controls.Add(this.panelStandardButtons);
			this.Controls.Add(this.labelHint);
			this.Controls.Add(this.tabControlGallery);
			this.Controls.Add(this.mozPaneCategory);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChooseChartTypeDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Chart Type";
			this.Load += new System.EventHandler(this.ChooseChartTypeDialog_Load);
			this.tabControlGallery.ResumeLayout(false);
			this.tabPageLine.ResumeLayout(false);
			this.tabPageColumns.ResumeLayout(false);
			this.tabPageWinLose.ResumeLayout(false);
			this.tabPageBar.ResumeLayout(false);
			this.tabPagePie.ResumeLayout(false);
			this.tabPageBulletGraph.ResumeLayout(false);
			this.tabPageArea.ResumeLayout(false);
			this.tabPageIcon.ResumeLayout(false);
			this.panelStandardButtons.ResumeLayout(false);
			this.panelWizard.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mozPaneCategory)).EndInit();
			this.mozPaneCategory.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLinePeriodic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLineReference)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLinePointsAndLine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLineNormalBand)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLineStatistics)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLineLine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxColumnsColumns)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox29)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox25)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox24)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox23)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox28)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox27)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox26)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxAreaReferenceLine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxAreaAndPoints)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxAreaStats)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxAreaBlue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxArea)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox35)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox34)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox33)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox32)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox31)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox30)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox11)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}
}
