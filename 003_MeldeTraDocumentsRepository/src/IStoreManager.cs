/*
 * The repository store: the object tree, objects with their content, moves and deletes.
 */
using System.Collections.Generic;

namespace MeldeTra.Documents.Repository
{
    /// <summary>
    /// SecurityManager calls LoadAccessRights and LoadParent on the concrete StoreManager; neither
    /// is declared here, so code holding only this interface cannot work out rights.
    /// </summary>
    public interface IStoreManager
    {
        RepositoryContainer LoadObjectTree();
        RepositoryObject GetObject(string id);
        RepositoryObject LoadObject(string Id);
        List<RepositoryObject> LoadObjects(RepositoryContainer Root);
        RepositoryObject LoadContent(RepositoryObject repObject);
        void StoreObjectWithContent(RepositoryObject repObject);
        void UpdateObjectWithContent(RepositoryObject repObject);
        void AddObject(RepositoryContainer Root, RepositoryObject repObject);
        /// <summary>
        /// Takes ids in the order parent, then object.
        /// </summary>
        void MoveObject(string parentId, string objectId);
        void DeleteObject(RepositoryObject repObject);
    }
}
