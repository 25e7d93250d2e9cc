/*
 * Models one node of a document repository: id, name, description, type, two free references,
 * optional text or binary content, and a parent link for walking up the tree. Setting the type
 * recomputes the set of valid permissions, and every constructor also computes it from the current
 * type. The per-user current permission is excluded from binary serialization. The parent link is
 * hidden from the JSON and XML serializers, which keeps the parent-child cycle out of that output.
 */
namespace MeldeTra.Documents.Repository
{
  
    using System.Collections.Generic;
    using System;
    
    [Serializable]
    public class RepositoryObject
    {
     
        private string _id;
        private string _name;
        private string _description;
        private ObjectType _type;
        private string _reference1;
        private string _reference2;

        private PermissionType _validPermissions;
        [NonSerialized]
        private PermissionType _currentPermission;
        private RepositoryObject _parent;


        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public ObjectType Type
        {
            get { return _type; }
            // Valid permissions follow the type, so assigning Type overwrites any value set
            // earlier through ValidPermissions.
            set { _type = value; _validPermissions = GetValidPermissions(); }
        }

        public string Reference1
        {
            get { return _reference1; }
            set { _reference1 = value; }
        }


        public string Reference2
        {
            get { return _reference2; }
            set { _reference2 = value; }
        }


        public PermissionType ValidPermissions
        {
            get { return _validPermissions; }
            set { _validPermissions = value; }
        }

        public PermissionType CurrentPermission
        {
            get { return _currentPermission; }
            set { _currentPermission = value; }
        }

        /// <summary>
        /// Every type starts with read, write, edit, delete and change-security, and only folder
        /// and workbook add more flags. Any other type keeps that base set. Example: a folder gets
        /// the base five plus add, list and build-cube.
        /// </summary>
        private PermissionType GetValidPermissions()
        {
            PermissionType pt = PermissionType.Read | PermissionType.Write | PermissionType.Edit | PermissionType.Delete | PermissionType.ChangeSecurity;
            switch (_type)
            {
                case ObjectType.Folder: pt = pt | PermissionType.Add | PermissionType.List | PermissionType.BuildCube; break;
                case ObjectType.Workbook: pt = pt | PermissionType.Delete | PermissionType.EditFull | PermissionType.ChangeSecurity | PermissionType.BuildCube; break;
                case ObjectType.Folder | ObjectType.Workbook: break;
                case ObjectType.Connection: break;
                case ObjectType.Shortcut: break;
            }
            return pt;

        }

        
        [System.Web.Script.Serialization.ScriptIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public RepositoryObject Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// The id is a new GUID string and the name stays unset; the type is still its default, so
        /// valid permissions are computed for that default.
        /// </summary>
        public RepositoryObject()
        {
            _id = Guid.NewGuid().ToString();
            _validPermissions = GetValidPermissions();
        }

        public RepositoryObject(string id,string name)
        {
            // A null or empty id or name throws before any field is assigned.
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(name))
            {
                throw new InvalidOperationException();
            }
            _id = id;
            Name = name;
            _validPermissions = GetValidPermissions();
        }

        public RepositoryObject(string id,string name,RepositoryObject parent)
        {
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(name))
            {
                throw new InvalidOperationException();
            }
            _id = id;
            Name = name;
            _parent = parent;
            _validPermissions = GetValidPermissions();
        }

        /// <summary>
        /// Follows Parent links upward and returns ancestors nearest first; an object without a
        /// parent yields an empty list. Example: for A under B under C, the list is B, C.
        /// </summary>
        public List<RepositoryObject> GetParentList()
        {
            List<RepositoryObject> list = new List<RepositoryObject>();
            RepositoryObject repObj = this.Parent;
            while (repObj != null)
            {
                list.Add(repObj);
                repObj = repObj.Parent;
            }

            return list;
        }

        /// <summary>
        /// Same walk as GetParentList, collecting only the ids in the same nearest-first order.
        /// </summary>
        public List<string> GetParentIdList()
        {
            List<string> list = new List<string>();
            RepositoryObject repObj = this.Parent;
            
            while (repObj != null)
            {
                list.Add(repObj.Id);
                repObj = repObj.Parent;
            }
            return list;
        }

        private string _textContent = "";
        public string TextContent
        {
            get { return _textContent; }
            set { _textContent = value; }
        }

        private byte[] _binaryContent;
        public byte[] BinaryContent
        {
            get { return _binaryContent; }
            set { _binaryContent = value; }
        }


        /// <summary>
        /// Joins the id and the numeric type value with a pipe; id x with a type whose value is 2
        /// gives x|2.
        /// </summary>
        public string ToIdTypeString()
        {
            return this.Id + "|" + ((int)this.Type).ToString();
        }

        public virtual List<PermissionType> SupportedAccessType()
        {
            return null;
        }

    }
}
