/*
 * Client for the repository web service, built around one RepositoryService proxy whose Url joins
 * ApplicationPath and ServicePath. EstablishConnection sets that proxy's URL, SOAP auth header and
 * network credentials, then probes CheckConnection and can loop through a credentials dialog until
 * the probe succeeds. FillRepositoryTree must run after that setup, because it reuses the stored
 * soapHeader to fetch the object tree, which LoadNodes then turns into UltraTree nodes. UploadFile
 * sends a workbook and its Excel-mapped data files through the same proxy.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using EldaRex.Designer.WebService;
using Infragistics.Win.UltraWinTree;
using System.Data;
using OlapControls;
using System.Drawing;
using System.IO;
using EldaRex.Designer.Properties;

namespace EldaRex.Designer
{
	public class WebServiceClient
	{
		string _userName = "";
		string _password = "";
		bool _isAdmin = false;
		bool _isConnected = false;

		/// <summary>
		/// Set after a login with a user name or through the dialog, and reapplied to the proxy by
		/// FillRepositoryTree.
		/// </summary>
		public ServiceAuthHeader soapHeader;

		RepositoryService _serviceProxy;

		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}

		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}

		public bool IsAdmin
		{
			get { return _isAdmin; }
		}

		public bool IsConnected
		{
			get { return _isConnected; }
			set { _isConnected = value; }
		}

		/// <summary>
		/// Lazily creates a separate instance from RepositoryService, so the Url, header and
		/// credentials this class sets elsewhere do not apply to it.
		/// </summary>
		public RepositoryService ServiceProxy
		{
			get
			{
				if (_serviceProxy == null)
				{
					_serviceProxy = GetServiceProxy();
				}
				return _serviceProxy;
			}
		}

		public RepositoryService GetServiceProxy()
		{
			return new RepositoryService() { Credentials = CredentialCache.DefaultCredentials };
		}

		internal string Url
		{
			get { return _applicationPath + "/" + _servicePath; }
		}

		internal string ServicePath
		{
			get { return _servicePath; }
			set { _servicePath = value; }
		}

		private class ObjectTypeAndPermission
		{
			ObjectType type;
		}

		string _servicePath = "WebService/Repository.asmx";

		internal string ApplicationPath
		{
			get { return _applicationPath; }
			set
			{
				_applicationPath = value;
				// Changing the path takes effect on the live proxy at once; the constructors do
				// not do this, so SetupService is needed there.
				_repositoryService.Url = Url;
			}
		}

		string _applicationPath = "http://localhost/EldaRex/";

		internal RepositoryService RepositoryService
		{
			get { return _repositoryService; }
		}

		RepositoryService _repositoryService = new RepositoryService();

		internal WebServiceClient(string applicationPath)
		{
			// A null or empty path keeps the default application path.
			if (!string.IsNullOrEmpty(applicationPath))
			{
				this._applicationPath = applicationPath;
			}
		}

		internal WebServiceClient()
		{

		}

		internal void SetupCredentials()
		{
			CredentialCache credentialCache = new CredentialCache();
			NetworkCredential networkCredential = new NetworkCredential();
		}

		public void SetupService()
		{
			_repositoryService.Url = this.Url;
		}

		/// <summary>
		/// Rebuilds the whole tree from the service and tries to keep the user's place: node keys
		/// are repository object Ids, so the previously active node is looked up by its Id after
		/// reloading.
		/// </summary>
		internal void FillRepositoryTree(UltraTree treeView, string id, PermissionType permission, ObjectType objectType, int level, bool adminMode)
		{
			// remember node we are on
			string activeNodeId = "";
			if (treeView.SelectedNodes.Count > 0)
			{
				UltraTreeNode lastSelectedNode = treeView.ActiveNode;
				RepositoryObject container = (RepositoryObject)lastSelectedNode.Tag;
				activeNodeId = container.Id;
			}

			UltraTreeNode actNode = null;
			treeView.Nodes.Clear();
			if (soapHeader != null)
				_repositoryService.ServiceAuthHeaderValue = soapHeader;

			// Get the tree
			// if admin mode, get then whole tree, no matter the permission
			RepositoryContainer container2;

			// Admin mode fetches the full tree and ignores id, permission, objectType and level.
			if (adminMode)
			{
				container2 = RepositoryService.GetObjectTree();
			}
			else
			{
				container2 = RepositoryService.GetObjectTreeEx(id, permission, objectType, level);
			}

			LoadNodes(treeView, container2, null);
			if (treeView.Nodes.Count > 0)
			{
				if (!string.IsNullOrEmpty(activeNodeId))
				{
					actNode = treeView.GetNodeByKey(activeNodeId);

					// The old node may be gone after the reload, so selection falls back to the
					// first root node.
					if (actNode == null)
					{
						treeView.ActiveNode = treeView.Nodes[0];
						treeView.ActiveNode.Selected = true;
					}
					else
					{
						treeView.ActiveNode = actNode;
						treeView.ActiveNode.Selected = true;
					}
				}
				else
				{
					// Select the first node in the cube tree
					treeView.ActiveNode = treeView.Nodes[0];
					treeView.ActiveNode.Selected = true;
				}
			}
		}

		/// <summary>
		/// Returns true only when the CheckConnection probe echoes "A" back; errorMessage carries
		/// the reason for any false result.
		/// </summary>
		public bool EstablishConnection(bool viewCredentialsDialog, ref string errorMessage)
		{
			errorMessage = string.Empty;

			bool returnValue = false;
			_isConnected = false;

			try
			{
				SetupService();
			}
			catch (Exception ex)
			{
				errorMessage = ex.Message;
			}

			// Resetting the header to empty first keeps a header from an earlier login from being
			// sent with default credentials.
			ServiceAuthHeader authHeader = new ServiceAuthHeader();
			authHeader.Username = "";
			authHeader.Password = "";
			_repositoryService.ServiceAuthHeaderValue = authHeader;

			if (!string.IsNullOrEmpty(_userName))
			{
				((System.Web.Services.Protocols.WebClientProtocol)_repositoryService).Credentials = new NetworkCredential(_userName, _password);

				authHeader = new ServiceAuthHeader();
				authHeader.Username = _userName;
				authHeader.Password = _password;
				_repositoryService.ServiceAuthHeaderValue = authHeader;
				soapHeader = authHeader;
			}
			else
			{
				((System.Web.Services.Protocols.WebClientProtocol)_repositoryService).Credentials = CredentialCache.DefaultCredentials;
			}

			// Try to connect to the service to see if also connectivity is allowed
			if (string.IsNullOrEmpty(errorMessage) && !string.IsNullOrEmpty(ApplicationPath))
			{
				try
				{
					int loopCounter = 0;
					bool isConnected = false;
					// The counter only advances after a credentials retry, so at most 200
					// dialog-driven attempts are made.
					while (!isConnected && loopCounter < 200)
					{
						try
						{
							if (_repositoryService.CheckConnection("A") == "A")
							{
								isConnected = true;
							}
						}
						catch (Exception ex)
						{
							// Messages containing "401" or "FX" count as an authentication
							// failure; any other error ends the loop with its own message.
							if (ex.Message.Contains("401") || ex.Message.Contains("FX"))
								errorMessage = "User not authenticated.";
							else
							{
								errorMessage = ex.Message;
								break;
							}

							if (!viewCredentialsDialog) // No use to make the dialog anymore if there is no need for authentication anyway
							{
								break;
							}
							else
							{
								if (ex.Message.Contains("401") || ex.Message.Contains("FX"))
								{
									frmCredentials dialog = new frmCredentials();
									DialogResult dlgResult = dialog.ShowDialog();

									if (dlgResult == DialogResult.Cancel)
									{
										break;
									}
									else
									{
										_userName = dialog.textBox1.Text;
										_password = dialog.textBox2.Text;

										// An "FX" failure gets the new login as a SOAP header; a
										// "401" failure gets it as network credentials.
										if (ex.Message.Contains("FX"))
										{
											ServiceAuthHeader header = new ServiceAuthHeader();
											header.Username = _userName;
											header.Password = _password;
											_repositoryService.ServiceAuthHeaderValue = header;
											this.soapHeader = header;
										}
										else
										{
											((System.Web.Services.Protocols.WebClientProtocol)_repositoryService).Credentials = new NetworkCredential(_userName, _password);
										}

										// Clearing the message means a later success returns no
										// stale error.
										errorMessage = "";
									}
								}
								loopCounter++;
							}
						}
					}

					if (isConnected)
					{
						// Admin rights are read only once a connection is confirmed.
						_isAdmin = _repositoryService.IsAdmin();
						returnValue = true;
						_isConnected = true;
					}
				}
				catch (Exception ex)
				{
					errorMessage = ex.Message;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Adds the object under node, or as a root when node is null, tags it with the object and
		/// picks an icon by type, then recurses through container children depth first.
		/// </summary>
		protected void LoadNodes(UltraTree treeView, RepositoryObject o, UltraTreeNode node)
		{
			if (node == null)
			{
				node = treeView.Nodes.Add(o.Id, o.Name);
			}
			else
			{
				node = node.Nodes.Add(o.Id, o.Name);
			}

			if (node != null)
			{
				node.Tag = o;
				Image image;
				switch (o.Type)
				{
					case ObjectType.Folder:
						image = Resources.Folder4;
						break;
					case ObjectType.Workbook:
						image = Resources.ExcelIcon;
						break;
					case ObjectType.Connection:
						image = Resources.document_connection;
						break;
					case ObjectType.CubeProject:
						image = Resources.CubeSmall2;
						break;
					case ObjectType.Shortcut:
						image = Resources.Folder4;
						break;
					case ObjectType.CubeFile:
						image = Resources.CubeSmall;
						break;
					case ObjectType.DataConnection:
						image = Resources.document_connection;
						break;
					case ObjectType.PlaceHolder:
						image = Resources.Folder4;
						break;
					case ObjectType.All:
						image = Resources.Folder4;
						break;
					default:
						image = Resources.Folder4;
						break;
				}
				// The object with Id "0" gets the data icon whatever its type.
				if (o.Id == "0")
				{
					image = Resources.data;
				}
				node.Override.NodeAppearance.Image = image;
				node.Override.ExpandedNodeAppearance.Image = image;
			}
			if (o is RepositoryContainer)
			{
				RepositoryContainer container = o as RepositoryContainer;
				foreach (RepositoryObject child in container.Children)
				{
					LoadNodes(treeView, child, node);
				}
			}
		}

		internal RepositoryObject UploadFile(string parentId, string filePath, string formatInfo, string name, string idToOverride, List<MDConnection> connections)
		{
			RepositoryObject returnValue = null;
			try
			{
				string fileName = Path.GetFileName(filePath);

				FileInfo fileInfo = new FileInfo(filePath);
				long FileSize = fileInfo.Length;

				// The limit keeps the length within int range for the ReadBytes cast; larger files
				// throw.
				if (FileSize < 55000000L)
				{
					FileStream stream;
					stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
					BinaryReader br = new BinaryReader(stream);
					byte[] fileData = br.ReadBytes((int)FileSize);
					br.Close();

					System.Collections.Generic.List<DataContainer> containers = new System.Collections.Generic.List<DataContainer>();
					if (connections != null)
					{
						foreach (MDConnection connection in connections)
						{
							// Only Excel-mapped connections are sent; each mapped file is read
							// whole and named after its connection.
							if (connection.MappingInfo.Type == OlapControls.MappingInfo.MappingType.Excel)
							{
								DataContainer container = new DataContainer();
								container.Name = connection.Name;
								container.Data = File.ReadAllBytes(connection.MappingInfo.Path);

								containers.Add(container);
							}
						}
					}

					DataContainer[] dataContainers = containers.ToArray();

					// Both the original file path and the given name go to the service along with
					// the file bytes.
					returnValue = _repositoryService.UploadWorkBook(parentId, fileData, formatInfo, filePath, name, idToOverride, dataContainers);
					stream.Close();
					stream.Dispose();
				}
				else
				{
					throw new Exception("File to large!");
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return returnValue;
		}
	}
}
