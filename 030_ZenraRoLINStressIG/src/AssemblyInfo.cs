using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("StressIG")]
[assembly: AssemblyDescription("Provides a way to stress IG messages on LIN")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Company")]
[assembly: AssemblyProduct("StressIG")]
[assembly: AssemblyCopyright("Copyright © Example Company 2009")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The unit tests reach the module's internal model and grids.
[assembly: InternalsVisibleTo("ZenraRo.LIN.StressIG.Tests")]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("0e3abaf6-87bb-4fef-ac01-4f44048c4bbe")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("11.0.55.0")]
