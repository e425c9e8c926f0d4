using System.Runtime.CompilerServices;

// The designers (001, 002, 005) share the framework's internal helpers in ObroVik.Projects.Common.
[assembly: InternalsVisibleTo("ObroVik.Design.2005")]
[assembly: InternalsVisibleTo("ObroVik.Tests")]
