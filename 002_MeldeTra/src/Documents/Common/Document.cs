/*
 * Holds a document's path, a GUID identity made once in the public constructor, and load and dirty
 * flags that only derived types can change. Save and SaveAs are empty virtual methods here.
 */
using System;
using System.IO;
using MeldeTra.Documents.Common;

namespace MeldeTra.Documents.Common
{
    public class Document : NamedObject, IDocument
    {
        protected string _id;
        public string Id
        {
            get { return _id; }
        }

        protected string _path = null;
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        protected bool _isLoaded = false;
        public bool IsLoaded
        {
            get { return _isLoaded; }
        }

        protected bool _isDirty = false;
        public bool IsDirty
        {
            get { return _isDirty; }
        }

        public Document(string path)
        {
            _path = path;
            // The id stays fixed for the object's life, so changing Path later does not change Id.
            _id = this.GetID();
        }

        /// <summary>
        /// Id stays null unless a derived type assigns _id.
        /// </summary>
        protected Document()
        {}

        protected string GetID()
        {
            return Guid.NewGuid().ToString();
        }

        public virtual void Save()
        {
        }

        public virtual void SaveAs(string path)
        {
        }
    }
}
