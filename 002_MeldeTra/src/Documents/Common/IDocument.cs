using System.Linq;

namespace MeldeTra.Documents.Common 
{
	/// <summary>
	/// interface for documents
	/// </summary>
	public interface IDocument
	{
		/// <summary>
		/// the id of the document ("" if not published)
		/// </summary>
		string Id { get;}

		/// <summary>
		/// the file path of the document
		/// </summary>
		string Path { get;}
		/// <summary>
		/// is dirty (has not been saved since the last change)
		/// </summary>
		bool IsDirty { get;}
		/// <summary>
		/// is the document loaded from disc
		/// </summary>
		bool IsLoaded { get;}
	}
}
