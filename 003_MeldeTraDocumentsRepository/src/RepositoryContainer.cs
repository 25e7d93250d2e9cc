/*
 * Extends the repository object with a list of child objects so container nodes can hold a tree.
 * The constructors only forward to the base. The list starts empty and has no setter, so callers
 * change it in place.
 */
namespace MeldeTra.Documents.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Web.Script.Serialization;
    using System.Xml.Serialization;

    [Serializable]
    public class RepositoryContainer : RepositoryObject
    {
        private List<RepositoryObject> _children = new List<RepositoryObject>();
        
        public List<RepositoryObject> Children
        {
            get { return _children; }
        }

        public RepositoryContainer() : base() { }
        public RepositoryContainer(string id, string name) : base(id,name) { }
        public RepositoryContainer(string id,string name,RepositoryObject parent) : base(id,name,parent) {}

    }
}
