/*
 * Holds a single settable name behind the INamedObject contract.
 */
namespace MeldeTra.Documents.Common
{
    public class NamedObject : INamedObject
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
