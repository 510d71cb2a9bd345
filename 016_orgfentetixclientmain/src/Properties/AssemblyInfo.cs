using System.Reflection;

[assembly: AssemblyTitle("FenteTix")]
[assembly: AssemblyProduct("FenteTix")]
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: AssemblyFileVersion("2.0.0.0")]
