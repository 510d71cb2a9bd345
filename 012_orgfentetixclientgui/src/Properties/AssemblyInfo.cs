using System.Runtime.CompilerServices;

// The tests queue the colour-theme work items, which are internal, themselves.
[assembly: InternalsVisibleTo("FenteTix.Tests")]
