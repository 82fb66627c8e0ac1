using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyVersion("4.1.852.1")]
