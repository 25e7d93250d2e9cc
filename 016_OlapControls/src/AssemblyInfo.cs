using System;
using System.Reflection;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("OlapControls")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Welberix Ltd")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyCopyright("Copyright © Welberix Ltd, 2004–2021")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]		

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("1.0.0.0")]


[assembly: ComVisible(false)]    

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("5407e727-14ce-44b4-9056-7c0b4d7ddbbc")]
