using System.Reflection;
using GrapeCity.Forguncy.ServerApi;

[assembly: AssemblyVersion(ForguncyVersion.VersionString)]
[assembly: AssemblyFileVersion(ForguncyVersion.VersionString)]
[assembly: AssemblyProduct(ForguncyVersion.ProductName)]
[assembly: AssemblyCopyright(ForguncyVersion.AssemblyCopyright)]
