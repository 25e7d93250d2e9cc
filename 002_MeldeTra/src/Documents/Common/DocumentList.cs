/*
 * Keeps documents in a SortedList ordered by string key and adds lookups over the stored values: a
 * case-insensitive path search and a filter for documents flagged dirty. Each instance gets a
 * fresh GUID string as its id.
 */
using System;
using System.Collections.Generic;

namespace MeldeTra.Documents.Common
{
    public class DocumentList : SortedList<string, IDocument>
    {
        public string _id;
        public DocumentList()
        {
            _id = Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Passes straight to SortedList, so adding a key that is already present throws
        /// ArgumentException.
        /// </summary>
        public void Add(string key, IDocument document)
        {
            base.Add(key, document);
        }

        public IDocument GetDocumentByPath(string path)
        {
            foreach (IDocument document in Values)
            {
                if (string.Compare(document.Path, path, true) == 0)
                {
                    return document;
                }
            }
            return null;
        }

        public List<IDocument> GetDirtyDocuments(string path)
        {
            List<IDocument> documents = new List<IDocument>();
            foreach (IDocument document in Values)
            {
                if (document.IsDirty)
                {
                    documents.Add(document);
                }
            }
            return documents;
        }

    }
}
