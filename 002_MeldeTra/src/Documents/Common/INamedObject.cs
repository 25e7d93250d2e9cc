/*
 * Declares the single-member contract of exposing a string Name.
 */
namespace MeldeTra.Documents.Common
{
    #region INamedObject
    public interface INamedObject
    {
        string Name { get; }
    }
    #endregion
}
