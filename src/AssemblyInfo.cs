using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SView5.Tests")]
