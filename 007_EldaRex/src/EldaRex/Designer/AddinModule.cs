/*
 * Adds an Excel add-in with a ribbon tab and a command bar. Each has a publish button and a
 * repository button, and both buttons of a pair call the same method. Both dialogs receive the
 * cached user name and password before opening. After they close, the module reads the values
 * back, so credentials entered once carry into later dialogs in the session. COM registration and
 * unregistration are passed to Add-in Express.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;
using AddinExpress.XL;
using AddinExpress.MSO;
using MeldeTra.Tools.ExcelHooks;

using System.Xml.Serialization;

namespace EldaRex.Designer
{
    [ProgId("EldaRex.Designer.AddinModule")]
    [Guid("CE542383-23FF-4221-92C6-C43244718E9E")]
    public class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Shared by both dialogs for the module's lifetime. Null until a dialog returns a value,
        /// then overwritten by whichever dialog closed last.
        /// </summary>
        private string _userName; 
        private System.Windows.Forms.ImageList imageListWebDesignerLarge;
        private System.Windows.Forms.ImageList imageListWebDesignerSmall;
        private ADXCommandBarButton adxCommandBarButtonRepoitory;
        private string _password;
        private ADXRibbonTab adxRibbonWebDesigner;
        private ADXRibbonGroup adxRibbonGroupWebDesigner;
        private ADXRibbonButton adxRibbonButtonPublishWorkbook;
        private ADXRibbonButton adxRibbonButtonAdministrateRepository;
        private ADXCommandBar adxCommandBarWebDesigner;
        private ADXCommandBarButton adxCommandBarButtonPublishWOrkbook;
        private IContainer components;

        private GetMessageHook _gm;


        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string strclassName, string strWindowName);

        public AddinModule()
        {
            // Please, don't delete the line below - it is required for the ActiveX registration
            Application.SetCompatibleTextRenderingDefault(false);
            Application.EnableVisualStyles();
            
            InitializeComponent();
        }

        #region Add-in Express automatic code

        // Required by Add-in Express - do not modify
        // the methods within this region
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.adxRibbonWebDesigner = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroupWebDesigner = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonButtonPublishWorkbook = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageListWebDesignerLarge = new System.Windows.Forms.ImageList(this.components);
            this.adxRibbonButtonAdministrateRepository = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxCommandBarWebDesigner = new AddinExpress.MSO.ADXCommandBar(this.components);
            this.adxCommandBarButtonPublishWOrkbook = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.imageListWebDesignerSmall = new System.Windows.Forms.ImageList(this.components);
            this.adxCommandBarButtonRepoitory = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            // 
            // adxRibbonWebDesigner
            // 
            this.adxRibbonWebDesigner.Caption = "MeldeTra Web";
            this.adxRibbonWebDesigner.Controls.Add(this.adxRibbonGroupWebDesigner);
            this.adxRibbonWebDesigner.Id = "adxRibbonTab_5fc4c80cf2534467b9e7b96d2fdb43a3";
            this.adxRibbonWebDesigner.Ribbons = AddinExpress.MSO.ADXRibbons.XL;
            // 
            // adxRibbonGroupWebDesigner
            // 
            this.adxRibbonGroupWebDesigner.Caption = "MeldeTra Web";
            this.adxRibbonGroupWebDesigner.Controls.Add(this.adxRibbonButtonPublishWorkbook);
            this.adxRibbonGroupWebDesigner.Controls.Add(this.adxRibbonButtonAdministrateRepository);
            this.adxRibbonGroupWebDesigner.Id = "adxRibbonGroup_391d59e5564b4aa8baff25960a15fac6";
            this.adxRibbonGroupWebDesigner.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroupWebDesigner.Ribbons = AddinExpress.MSO.ADXRibbons.XL;
            // 
            // adxRibbonButtonPublishWorkbook
            // 
            this.adxRibbonButtonPublishWorkbook.Caption = "Publish Workbook";
            this.adxRibbonButtonPublishWorkbook.Id = "adxRibbonButton_49664b89210b4ae1a551ab1a8993d454";
            this.adxRibbonButtonPublishWorkbook.Image = 1;
            this.adxRibbonButtonPublishWorkbook.ImageList = this.imageListWebDesignerLarge;
            this.adxRibbonButtonPublishWorkbook.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonPublishWorkbook.Ribbons = AddinExpress.MSO.ADXRibbons.XL;
            this.adxRibbonButtonPublishWorkbook.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonXControlSizeLarge;
            this.adxRibbonButtonPublishWorkbook.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonPublishWorkbook_OnClick);
            // 
            // imageListWebDesignerLarge
            // 
            this.imageListWebDesignerLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListWebDesignerLarge.ImageStream")));
            // blank placeholders: the .resx holds no image stream (Mono cannot read one)
            this.imageListWebDesignerLarge.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
            this.imageListWebDesignerLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListWebDesignerLarge.Images.SetKeyName(0, "data_gear.png");
            this.imageListWebDesignerLarge.Images.SetKeyName(1, "environment_view.png");
            // 
            // adxRibbonButtonAdministrateRepository
            // 
            this.adxRibbonButtonAdministrateRepository.Caption = "Administrate Repository";
            this.adxRibbonButtonAdministrateRepository.Id = "adxRibbonButton_99664b89210b4ae1a551ab1a8993d454";
            this.adxRibbonButtonAdministrateRepository.Image = 0;
            this.adxRibbonButtonAdministrateRepository.ImageList = this.imageListWebDesignerLarge;
            this.adxRibbonButtonAdministrateRepository.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonAdministrateRepository.Ribbons = AddinExpress.MSO.ADXRibbons.XL;
            this.adxRibbonButtonAdministrateRepository.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonXControlSizeLarge;
            this.adxRibbonButtonAdministrateRepository.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonAdministrateRepository_OnClick);
            // 
            // adxCommandBarWebDesigner
            // 
            this.adxCommandBarWebDesigner.CommandBarName = "MeldeTra Web";
            this.adxCommandBarWebDesigner.CommandBarTag = "be2587c0-07e0-4fed-a3ae-7164abec4c22";
            this.adxCommandBarWebDesigner.Controls.Add(this.adxCommandBarButtonPublishWOrkbook);
            this.adxCommandBarWebDesigner.Controls.Add(this.adxCommandBarButtonRepoitory);
            this.adxCommandBarWebDesigner.UpdateCounter = 5;
            // 
            // adxCommandBarButtonPublishWOrkbook
            // 
            this.adxCommandBarButtonPublishWOrkbook.Caption = "Publish Workbook";
            this.adxCommandBarButtonPublishWOrkbook.ControlTag = "d37fdbc3-5332-40bf-997b-5bfc98a7a185";
            this.adxCommandBarButtonPublishWOrkbook.Image = 0;
            this.adxCommandBarButtonPublishWOrkbook.ImageList = this.imageListWebDesignerSmall;
            this.adxCommandBarButtonPublishWOrkbook.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCommandBarButtonPublishWOrkbook.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.adxCommandBarButtonPublishWOrkbook.UpdateCounter = 20;
            this.adxCommandBarButtonPublishWOrkbook.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButtonPublishWOrkbook_Click);
            // 
            // imageListWebDesignerSmall
            // 
            this.imageListWebDesignerSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListWebDesignerSmall.ImageStream")));
            // blank placeholders: the .resx holds no image stream (Mono cannot read one)
            this.imageListWebDesignerSmall.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
            this.imageListWebDesignerSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListWebDesignerSmall.Images.SetKeyName(0, "environment_view.png");
            this.imageListWebDesignerSmall.Images.SetKeyName(1, "data_gear.png");
            // 
            // adxCommandBarButtonRepoitory
            // 
            this.adxCommandBarButtonRepoitory.Caption = "Repository";
            this.adxCommandBarButtonRepoitory.ControlTag = "6f83b601-ef08-4348-9dd4-6868a4997b2f";
            this.adxCommandBarButtonRepoitory.Image = 1;
            this.adxCommandBarButtonRepoitory.ImageList = this.imageListWebDesignerSmall;
            this.adxCommandBarButtonRepoitory.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCommandBarButtonRepoitory.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.adxCommandBarButtonRepoitory.UpdateCounter = 8;
            this.adxCommandBarButtonRepoitory.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButtonRepoitory_Click);
            // 
            // AddinModule
            // 
            this.AddinName = "EldaRex.Designer";
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaExcel;
            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);

        }

        // Required by Add-in Express - do not modify
        // the methods within this region
        public override System.ComponentModel.IContainer GetContainer()
        {
            // Creates the container on demand, so callers get a non-null container even before
            // InitializeComponent has run.
            if (components == null)
                components = new System.ComponentModel.Container();
            return components;
        }

        /// <summary>
        /// Runs during COM registration of the assembly and leaves the add-in registration work to
        /// Add-in Express.
        /// </summary>
        [ComRegisterFunctionAttribute]
        public static void AddinRegister(Type t)
        {
            ADXAddinModule.ADXRegister(t);
        }

        [ComUnregisterFunctionAttribute]
        public static void AddinUnregister(Type t)
        {
            ADXAddinModule.ADXUnregister(t);
        }

        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        #endregion

        /// <summary>
        /// Uses an 'as' cast, so this yields null when the host object is not an Excel
        /// _Application.
        /// </summary>
        public Excel._Application ExcelApp
        {
            get
            {
                return base.HostApplication as Excel._Application;
            }
        }

        private void adxRibbonButtonPublishWorkbook_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            PublishWorkbook();
        }

        private void adxRibbonAdministrateRepository_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            ShowRepositoryAdmin();
        }

        /// <summary>
        /// Shows the dialog modally, which blocks until it closes. The credentials are read back
        /// whatever the dialog result, and this happens before Dispose, while the form's properties
        /// are still reachable.
        /// </summary>
        public void ShowRepositoryAdmin()
        {
            frmRepositoryAdmin oFrmRepositoryAdmin = new frmRepositoryAdmin();
            oFrmRepositoryAdmin.UserName = _userName;
            oFrmRepositoryAdmin.Password = _password;
            oFrmRepositoryAdmin.ShowDialog();
            _password = oFrmRepositoryAdmin.Password;
            _userName = oFrmRepositoryAdmin.UserName;
            oFrmRepositoryAdmin.Dispose();

        }

        private void adxCommandBarButtonPublishWOrkbook_Click(object sender)
        {
            PublishWorkbook();
        }

        /// <summary>
        /// Does nothing when Excel has no active workbook. Otherwise the dialog gets the
        /// credentials and the Excel application, from which it can reach the workbook.
        /// </summary>
        private void PublishWorkbook()
        {

            if (ExcelApp.ActiveWorkbook != null)
            {

                // Open the Publish Dialog
                frmPublish frmPublish = new frmPublish();
                frmPublish.UserName = _userName;
                frmPublish.Password = _password;
                frmPublish.ExcelApp = ExcelApp;
                frmPublish.ShowDialog();
                // Copies the credentials back after the modal dialog returns, so a later publish
                // or repository dialog starts with what the user last entered.
                _password = frmPublish.Password;
                _userName = frmPublish.UserName;


            }

        }

        /// <summary>
        /// Enables visual styles again when the add-in initializes. This is on top of the call in
        /// the constructor.
        /// </summary>
        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            Application.EnableVisualStyles();
        }

        private void adxCommandBarButtonRepoitory_Click(object sender)
        {
            ShowRepositoryAdmin();
        }
    }
}
