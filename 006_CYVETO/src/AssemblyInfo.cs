using System.Reflection;

[assembly: AssemblyProduct("CYVETO Framework 3.2")]
[assembly: AssemblyTitle("CYVETO Framework 3.2")]
