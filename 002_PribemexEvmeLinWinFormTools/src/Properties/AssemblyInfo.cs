using System.Runtime.CompilerServices;

// The tests drive the importer through its internal classes, as the dialog joins them.
[assembly: InternalsVisibleTo("WinFormTools.Tests")]
