using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Resources;

[assembly: AssemblyInformationalVersion("InterReg")]
[assembly: AssemblyTrademark("")]
[assembly: ComVisible(false)]
[assembly: AssemblyDelaySign(false)]
[assembly: CLSCompliant(true)]
[assembly: NeutralResourcesLanguage("EN", UltimateResourceFallbackLocation.MainAssembly)]
[assembly: AssemblyCompany("Kent Software")]
[assembly: AssemblyConfiguration("Release")]
[assembly: AssemblyCopyright("Kent State University")]
[assembly: AssemblyDescription("InterReg provides Interactive Regression capabilities for the Minitab statistical software.")]
[assembly: AssemblyFileVersion("3.2.2.0")]
[assembly: AssemblyProduct("InterReg")]
[assembly: AssemblyTitle("InterReg")]
[assembly: AssemblyVersion("3.2.2.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("InterReg.Tests")]
