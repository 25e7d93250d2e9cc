/*
 * Declares runtime-callable wrappers for ten COM collection classes. Each class is bound to a
 * fixed class GUID and implements its own collection interface together with the shared AllObjects
 * interface. Creating one with new makes the runtime activate the COM class by that GUID, and none
 * of the classes keep managed state of their own. A foreach over any of them, or over an
 * AllObjects reference, calls GetEnumerator. The runtime supplies that method's body, and the
 * custom marshaler turns the COM enumerator it returns into a managed IEnumerator.
 */
namespace Access
{
	using System;
	
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	///A class that exposes a collection of all Data Access Pages (objects of type AccessObject) in a project.
	///</summary>
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("08F6C818-3CFD-11D1-98BC-006008197D41")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComImportAttribute()]
	public class AllDataAccessPagesClass : AllDataAccessPages, AllObjects
	{
		
		/// <summary>
		/// GetEnumerator has no managed body: extern with InternalCall tells the runtime to route
		/// the call to the underlying COM object. DispId -4 is the standard dispatch id for the
		/// new-enum member, which late-bound callers request when they iterate. FRestricted hides
		/// the member from type-library browsers and macro languages.
		/// EnumeratorToEnumVariantMarshaler wraps the returned IEnumVARIANT as an IEnumerator.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
	
	/// <summary>
	/// Wraps the database-diagram collection class. ComImport plus ClassInterfaceType.None means no
	/// managed class interface is produced, so callers reach the object through AllDatabaseDiagrams
	/// or AllObjects. The Guid is the class id used when the object is created with new, so
	/// changing it binds the wrapper to a different COM class or makes activation fail.
	/// </summary>
	[System.Runtime.InteropServices.Guid("08F6C821-3CFD-11D1-98BC-006008197D41")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.ComImportAttribute()]
	public class AllDatabaseDiagramsClass : AllDatabaseDiagrams, AllObjects
	{
		
		/// <summary>
		/// Because this method is public and virtual and matches by signature, it implements both
		/// AllObjects.GetEnumerator and IEnumerable.GetEnumerator. A foreach over the class, or
		/// over either interface, therefore reaches the same COM member.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
	
	/// <summary>
	///A class that exposes a collection of all Forms (objects of type AccessObject) in a project.
	///</summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("08F6C813-3CFD-11D1-98BC-006008197D41")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.ComImportAttribute()]
	public class AllFormsClass : AllForms, AllObjects
	{
		
		/// <summary>
		/// The marshaler is named by its full assembly-qualified type name, including version and
		/// public key token. That name must resolve when the call is marshaled, or the call fails
		/// before reaching the COM object.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
	
	/// <summary>
	///A class that exposes a collection of all macros (objects of type AccessObject) in a project.
	///</summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("08F6C815-3CFD-11D1-98BC-006008197D41")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.ComImportAttribute()]
	public class AllMacrosClass : AllMacros, AllObjects
	{
		
		/// <summary>
		/// The enumerator yields items typed as object, so callers cast each item to the element
		/// type they expect. Each enumeration asks the COM object for a new enumerator rather than
		/// reusing an earlier one.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
	
	/// <summary>
	///A class that exposes a collection of all modules (objects of type AccessObject) in a project.
	///</summary>
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("08F6C816-3CFD-11D1-98BC-006008197D41")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComImportAttribute()]
	public class AllModulesClass : AllModules, AllObjects
	{
		
		/// <summary>
		/// The method must stay extern with InternalCall. A ComImport class gets its member
		/// implementations from the runtime, so this declaration cannot be given a managed body.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
	
	/// <summary>
	///Makes the object a collection enumerable with For Each... Next.
	///</summary>
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.Guid("DDBD4001-44D5-11D1-98C0-006008197D41")]
	[System.Runtime.InteropServices.ComImportAttribute()]
	public interface AllObjects : System.Collections.IEnumerable
	{
		
		/// <summary>
		/// The new modifier hides IEnumerable.GetEnumerator, so COM sees this declaration with
		/// dispatch id -4 and the custom marshaler. Inheriting IEnumerable keeps foreach usable on
		/// a reference typed as AllObjects. Since the interface is marked FDual and FDispatchable,
		/// the member is callable through both the vtable and IDispatch, and the DispId is what
		/// late-bound callers use.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		new System.Collections.IEnumerator GetEnumerator();
	}
	
	/// <summary>
	///A class that exposes a collection of all Queries (objects of type AccessObject) in a project.
	///</summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("08F6C81C-3CFD-11D1-98BC-006008197D41")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.ComImportAttribute()]
	public class AllQueriesClass : AllQueries, AllObjects
	{
		
		/// <summary>
		/// Same enumeration contract as the other collections. The return attribute, the DispId and
		/// the restricted flag are kept identical across all ten classes and AllObjects, so every
		/// collection enumerates the same way.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
	
	/// <summary>
	///A class that exposes a collection of all reports (objects of type AccessObject) in a project.
	///</summary>
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("08F6C814-3CFD-11D1-98BC-006008197D41")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComImportAttribute()]
	public class AllReportsClass : AllReports, AllObjects
	{
		
		/// <summary>
		/// The marshaled IEnumerator forwards MoveNext and Current to the COM enumerator. A foreach
		/// over this class therefore steps through whatever the COM collection reports.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
	
	/// <summary>
	/// Wraps the stored-procedure collection class and is creatable with new because of FCanCreate
	/// and ComImport. It is reached through AllStoredProcedures or AllObjects, because
	/// ClassInterfaceType.None exposes no class interface.
	/// </summary>
	[System.Runtime.InteropServices.Guid("08F6C820-3CFD-11D1-98BC-006008197D41")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.ComImportAttribute()]
	public class AllStoredProceduresClass : AllStoredProcedures, AllObjects
	{
		
		/// <summary>
		/// Virtual lets a derived managed class override enumeration, while calls through
		/// AllObjects still dispatch to whichever override the object's type supplies.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
	
	/// <summary>
	///A class that exposes a collection of all tables (objects of type AccessObject) in a project.
	///</summary>
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("08F6C81B-3CFD-11D1-98BC-006008197D41")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComImportAttribute()]
	public class AllTablesClass : AllTables, AllObjects
	{
		
		/// <summary>
		/// Like the other wrappers, GetEnumerator is the class's only member declared here. Any
		/// other collection members come through the AllTables interface it implements.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
	
	/// <summary>
	/// Wraps the view collection class with the same activation and interface rules as the other
	/// wrappers. Its Guid identifies the COM class to create and must match the registered class
	/// for new to succeed.
	/// </summary>
	[System.Runtime.InteropServices.Guid("08F6C81E-3CFD-11D1-98BC-006008197D41")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.ComImportAttribute()]
	public class AllViewsClass : AllViews, AllObjects
	{
		
		/// <summary>
		/// Enumerating a view collection goes through dispatch id -4 and the enumerator marshaler,
		/// exactly as for the other nine collection classes in this namespace.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
}
