using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Resources;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.

[assembly: AssemblyTitle("TelsaNex.OSSkin")]
[assembly: AssemblyDescription("C# skinning library for .NET applications")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("TelsaNex Consulting Inc.")]
[assembly: AssemblyProduct("TelsaNex OSSkin")]
[assembly: AssemblyCopyright("Copyright 2008-2010, TelsaNex Consulting Inc.")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
