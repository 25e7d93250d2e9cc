/*
 * A connection to a relational data source (the source data of a cube project), kept as XML in a
 * repository object's ConnectionContainer.
 */
using System;

namespace MeldeTra.Repository.Data
{
    [Serializable]
    public class RelationalConnection
    {
        public string Name = "";
        public string ConnectionString = "";
    }
}
