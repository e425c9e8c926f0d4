using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObroVikDesign.Tests")]
