/*
 * Internal exception type with only a parameterless constructor, so it carries no message.
 */
using System;

namespace MeldeTra.Documents.Repository
{
    internal class RepositoryException: Exception
    {
        public RepositoryException()
            : base()
        {
        }
    }
}
