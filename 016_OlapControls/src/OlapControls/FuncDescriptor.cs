/*
 * Holds a function's category, name, syntax and description in public fields, all set by its one
 * constructor.
 */
namespace OlapControls
{
	public class FuncDescriptor {
		public string name;
		public string description;
		public string syntax;
		public string category;

		public FuncDescriptor(string category_, string name_, string syntax_, string description_){
			category = category_;
			syntax = syntax_;
			name = name_;
			description = description_;
		}
	}
}
