using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Information about this assembly is defined by the following attributes.
// Change them to the values specific to your project.

[assembly: AssemblyTitle("Contoso Studio NormeZo.AtInternet.Android")]
[assembly: AssemblyDescription("This plugin offers a native wrapper around native AT Internet SDKs.")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Contoso Studio")]
[assembly: AssemblyProduct("NormeZo.AtInternet.Android")]
[assembly: AssemblyCopyright("Copyright ©  2016")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]


// Setting ComVisible to false makes the types in this assembly not visible
// to COM components.  If you need to access a type in this assembly from
// COM, set the ComVisible attribute to true on that type.

[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM

[assembly: Guid("8f774d6f-316b-4dfd-9288-9095d874a2ed")]
