// Stand-in for Add-in Express (AddinExpress.MSO): the add-in module base class. The host program (ExcelHost)
// plays the Office host: it creates the module, hands it the Excel application and calls OnConnection,
// OnRibbonLoad, OnStartupComplete and OnDisconnection, which raise the module's lifecycle events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void ADXRibbonLoaded_EventHandler(object sender, IRibbonUI ribbon);

    public enum ADXOfficeHostApp { ohaExcel = 1, ohaWord = 2, ohaOutlook = 4, ohaPowerPoint = 8, ohaAccess = 16, ohaProject = 32 }

    /// <summary>The ribbon as the host shows it; Invalidate asks it to read the controls' state again.</summary>
    public interface IRibbonUI
    {
        void Invalidate();
        void InvalidateControl(string ControlID);
    }

    /// <summary>A component that lives on the module and is told when the host connects.</summary>
    public interface IADXHostComponent
    {
        void Connect(ADXAddinModule module);
        void AfterInitialize();
        void Disconnect();
    }

    public class ADXAddinModule : Component
    {
        object hostApplication;

        public string AddinName { get; set; } = "";
        public bool RegisterForAllUsers { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; } = ADXOfficeHostApp.ohaExcel;

        /// <summary>The host's application object (Excel.Application).</summary>
        public object HostApplication { get { return hostApplication; } }
        public object HostApp { get { return hostApplication; } }
        public string HostName { get { return hostApplication == null ? "" : "Excel"; } }

        protected static Keys ModifierKeys { get { return Control.ModifierKeys; } }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;
        public event ADXEvents_EventHandler AddinBeginShutdown;
        public event ADXEvents_EventHandler AddinFinalize;
        public event ADXRibbonLoaded_EventHandler OnRibbonLoaded;

        public virtual IContainer GetContainer() { return null; }

        public virtual void UninstallControls() { }

        /// <summary>COM registration: there is no registry of Office add-ins here; the host loads the assembly.</summary>
        public static void ADXRegister(Type t) { }
        public static void ADXUnregister(Type t) { }

        /// <summary>The module's components (ribbon tabs, command bars, event and task pane components).</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IEnumerable<IComponent> HostComponents
        {
            get
            {
                IContainer c = GetContainer();
                return c == null ? Enumerable.Empty<IComponent>() : c.Components.Cast<IComponent>().ToList();
            }
        }

        /// <summary>The host connects: HostApplication is set, the components are told, AddinInitialize is raised.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnConnection(object application)
        {
            hostApplication = application;
            foreach (IADXHostComponent c in HostComponents.OfType<IADXHostComponent>()) c.Connect(this);
            if (AddinInitialize != null) AddinInitialize(this, EventArgs.Empty);
            foreach (IADXHostComponent c in HostComponents.OfType<IADXHostComponent>()) c.AfterInitialize();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnRibbonLoad(IRibbonUI ribbon)
        {
            if (OnRibbonLoaded != null) OnRibbonLoaded(this, ribbon);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnStartupComplete()
        {
            if (AddinStartupComplete != null) AddinStartupComplete(this, EventArgs.Empty);
        }

        /// <summary>The host closes: AddinBeginShutdown and AddinFinalize, then the components let go of the host.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnDisconnection()
        {
            if (AddinBeginShutdown != null) AddinBeginShutdown(this, EventArgs.Empty);
            if (AddinFinalize != null) AddinFinalize(this, EventArgs.Empty);
            foreach (IADXHostComponent c in HostComponents.OfType<IADXHostComponent>()) c.Disconnect();
            hostApplication = null;
        }
    }
}
