using System.Runtime.CompilerServices;

// The tests reach the incidents' filter and work items, which are internal.
[assembly: InternalsVisibleTo("FenteTix.Tests")]
