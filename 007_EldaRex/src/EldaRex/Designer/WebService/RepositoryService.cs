// The web reference of the add-in: the SOAP client of the repository web service WebService/Repository.asmx
// (005, namespace http://www.meldetrasystems.com/), with the types it exchanges. The enums are in
// RepositoryServiceTypes.cs.
using System;
using System.ComponentModel;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace EldaRex.Designer.WebService
{
    /// <summary>
    /// Each public operation sends one SOAP call named after the method to Url, with
    /// ServiceAuthHeaderValue attached as a header. It casts element 0 of the returned array to the
    /// declared type. XmlInclude lets a RepositoryContainer be sent or received where a
    /// RepositoryObject is declared.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "RepositoryServiceSoap", Namespace = Ns)]
    [XmlInclude(typeof(RepositoryContainer))]
    public class RepositoryService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Used for the SOAP actions, the request and response elements, and every exchanged type.
        /// It must match the service's namespace exactly, or the calls and their deserialization
        /// fail.
        /// </summary>
        internal const string Ns = "http://www.meldetrasystems.com/";

        /// <summary>
        /// Sent with every call marked SoapHeader, so set it before the first call for the
        /// credentials to go along.
        /// </summary>
        private ServiceAuthHeader serviceAuthHeaderValueField;
        /// <summary>
        /// Created once on the first BuildCubeAsync and reused by later calls.
        /// </summary>
        private SendOrPostCallback BuildCubeOperationCompleted;

        public RepositoryService()
        {
            // Url is fixed when the client is built, so a later change to the setting needs a new
            // instance. The path is joined by plain concatenation, so the setting is expected
            // without a trailing slash.
            this.Url = EldaRex.Designer.Properties.Settings.Default.WebServiceApplicationURL + "/WebService/Repository.asmx";
        }

        public ServiceAuthHeader ServiceAuthHeaderValue
        {
            get { return this.serviceAuthHeaderValueField; }
            set { this.serviceAuthHeaderValueField = value; }
        }

        /// <summary>
        /// Raised once per BuildCubeAsync call when it finishes, whether by success, error or
        /// cancellation.
        /// </summary>
        public event BuildCubeCompletedEventHandler BuildCubeCompleted;

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "CheckConnection", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string CheckConnection(string value)
        {
            // Invoke returns the return value first, followed by any out values, hence index 0.
            return (string)this.Invoke("CheckConnection", new object[] { value })[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "IsAdmin", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsAdmin()
        {
            // An empty argument array sends the operation with no parameters.
            return (bool)this.Invoke("IsAdmin", new object[0])[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "GetObjectTree", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RepositoryContainer GetObjectTree()
        {
            return (RepositoryContainer)this.Invoke("GetObjectTree", new object[0])[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "GetObjectTreeEx", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RepositoryContainer GetObjectTreeEx(string id, PermissionType permission, ObjectType objectType, int level)
        {
            // All four arguments are passed through unchanged; how permission, objectType and
            // level narrow the tree is decided by the service.
            return (RepositoryContainer)this.Invoke("GetObjectTreeEx", new object[] { id, permission, objectType, level })[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "GetObject", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RepositoryObject GetObject(string id)
        {
            return (RepositoryObject)this.Invoke("GetObject", new object[] { id })[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "LoadObjectWithContent", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RepositoryObject LoadObjectWithContent(string id)
        {
            return (RepositoryObject)this.Invoke("LoadObjectWithContent", new object[] { id })[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "AddFolder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RepositoryContainer AddFolder(string name, string parentId)
        {
            return (RepositoryContainer)this.Invoke("AddFolder", new object[] { name, parentId })[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "DelteItem", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RespositoryServiceReturnType DelteItem(string id)
        {
            // The method name is the operation name on the wire, so it must stay spelled exactly
            // as the service declares it.
            return (RespositoryServiceReturnType)this.Invoke("DelteItem", new object[] { id })[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "MoveObject", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RespositoryServiceReturnType MoveObject(string parentId, string id)
        {
            // The parent id comes first and the moved object second, unlike most calls here, which
            // take the object id first.
            return (RespositoryServiceReturnType)this.Invoke("MoveObject", new object[] { parentId, id })[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "ChildNameExists", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ChildNameExists(string parentId, string name)
        {
            return (bool)this.Invoke("ChildNameExists", new object[] { parentId, name })[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "RenameObject", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RenameObject(string id, string name)
        {
            // Void operations still go through Invoke, so a fault returned by the service surfaces
            // as a SoapException.
            this.Invoke("RenameObject", new object[] { id, name });
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "UploadWorkBook", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RepositoryObject UploadWorkBook(string parentId, [XmlElement(DataType = "base64Binary")] byte[] content, string formatInfo, string filePath, string name, string idToOverride, DataContainer[] dataFiles)
        {
            // Content and each DataContainer's Data are sent as base64 text, which grows them by
            // about a third; for example, a 3 MB workbook goes out as about 4 MB of XML.
            return (RepositoryObject)this.Invoke("UploadWorkBook", new object[] { parentId, content, formatInfo, filePath, name, idToOverride, dataFiles })[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "UpdateScheduleTask", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateScheduleTask(string id, string taskDefinition)
        {
            this.Invoke("UpdateScheduleTask", new object[] { id, taskDefinition });
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "BuildCube", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RespositoryServiceReturnType BuildCube(string id)
        {
            // Blocks until the build call returns. BuildCubeAsync sends the same operation without
            // blocking.
            return (RespositoryServiceReturnType)this.Invoke("BuildCube", new object[] { id })[0];
        }

        public void BuildCubeAsync(string id)
        {
            // Passes a null user state. InvokeAsync refuses a second call with the same state
            // while one is still pending, so only one such call can be outstanding at a time.
            this.BuildCubeAsync(id, null);
        }

        public void BuildCubeAsync(string id, object userState)
        {
            if (this.BuildCubeOperationCompleted == null)
                this.BuildCubeOperationCompleted = new SendOrPostCallback(this.OnBuildCubeOperationCompleted);
            // The completion is posted through this callback to the synchronization context
            // captured when the call started, so a call made on a UI thread raises
            // BuildCubeCompleted on that thread.
            this.InvokeAsync("BuildCube", new object[] { id }, this.BuildCubeOperationCompleted, userState);
        }

        private void OnBuildCubeOperationCompleted(object arg)
        {
            // With no subscriber, the result is dropped.
            if (this.BuildCubeCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // Copies the raw results, error, cancel flag and state into typed args, so Result
                // can check them before casting.
                this.BuildCubeCompleted(this, new BuildCubeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        // ---- the dialogs' calls: connections, permissions, users and groups, server settings ----

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "UpdateObjectContent", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateObjectContent(string id, string textContent)
        {
            this.Invoke("UpdateObjectContent", new object[] { id, textContent });
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "TestConnection", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string TestConnection(string id, string textContent)
        {
            return (string)this.Invoke("TestConnection", new object[] { id, textContent })[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "GetPermissions", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Permission[] GetPermissions(string id)
        {
            return (Permission[])this.Invoke("GetPermissions", new object[] { id })[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "SetPermissions", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SetPermissions(string id, Permission[] permissions)
        {
            this.Invoke("SetPermissions", new object[] { id, permissions });
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "GetGroups", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetGroups()
        {
            return (string[])this.Invoke("GetGroups", new object[0])[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "GetUsersOfGroup", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetUsersOfGroup(string group)
        {
            return (string[])this.Invoke("GetUsersOfGroup", new object[] { group })[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "GetUsers", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetUsers()
        {
            return (string[])this.Invoke("GetUsers", new object[0])[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "GetServerSettings", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetServerSettings()
        {
            return (string)this.Invoke("GetServerSettings", new object[0])[0];
        }

        [SoapHeader("ServiceAuthHeaderValue")]
        [SoapDocumentMethod(Ns + "SetServerSettings", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SetServerSettings(string settings)
        {
            this.Invoke("SetServerSettings", new object[] { settings });
        }

        public new void CancelAsync(object userState)
        {
            // The base method is protected; new exposes it publicly. It cancels the pending call
            // started with the same userState.
            base.CancelAsync(userState);
        }
    }

    [XmlType(Namespace = RepositoryService.Ns)]
    [XmlRoot(Namespace = RepositoryService.Ns, IsNullable = false)]
    public class ServiceAuthHeader : SoapHeader
    {
        /// <summary>
        /// The field names become the header's XML element names, so renaming them changes what the
        /// service receives.
        /// </summary>
        public string Username;
        public string Password;
    }

    [Serializable]
    [XmlType(Namespace = RepositoryService.Ns)]
    [XmlInclude(typeof(RepositoryContainer))]
    public class RepositoryObject
    {
        /// <summary>
        /// Each public field maps to an XML element of the same name. Fields the service omits keep
        /// null or their default value.
        /// </summary>
        public string Id;
        public string Name;
        public string Description;
        public ObjectType Type;
        public string Reference1;
        public string Reference2;
        public PermissionType ValidPermissions;
        public PermissionType CurrentPermission;
        public string TextContent;
        [XmlElement(DataType = "base64Binary")]
        public byte[] BinaryContent;
    }

    [Serializable]
    [XmlType(Namespace = RepositoryService.Ns)]
    public class RepositoryContainer : RepositoryObject
    {
        /// <summary>
        /// An absent Children element leaves the empty array, so a leaf container can be iterated
        /// without a null check. IsNullable false means null items are not written as nil elements.
        /// </summary>
        [XmlArrayItem(IsNullable = false)]
        public RepositoryObject[] Children = new RepositoryObject[0];
    }

    [Serializable]
    [XmlType(Namespace = RepositoryService.Ns)]
    public class DataContainer
    {
        public string Name;
        [XmlElement(DataType = "base64Binary")]
        public byte[] Data;
    }

    [Serializable]
    [XmlType(Namespace = RepositoryService.Ns)]
    public class Permission
    {
        /// <summary>
        /// User and Role are plain strings passed to and from the service unchanged; Rights holds
        /// the granted PermissionType.
        /// </summary>
        public string User;
        public string Role;
        public PermissionType Rights;
    }

    public delegate void BuildCubeCompletedEventHandler(object sender, BuildCubeCompletedEventArgs e);

    public class BuildCubeCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Kept raw until Result is read, so an error can be checked first.
        /// </summary>
        private object[] results;

        internal BuildCubeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public RespositoryServiceReturnType Result
        {
            get
            {
                // Throws InvalidOperationException if the call was cancelled, or
                // TargetInvocationException wrapping the call's error if one occurred, before any
                // cast.
                this.RaiseExceptionIfNecessary();
                // Element 0 is the service's return value, present only after a successful call.
                return (RespositoryServiceReturnType)this.results[0];
            }
        }
    }
}
