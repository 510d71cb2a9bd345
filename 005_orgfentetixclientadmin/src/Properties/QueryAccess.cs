using System.Runtime.CompilerServices;

// The query part (015) fills a GroupLocalProfile with the agency's "Hit Notifications Group".
[assembly: InternalsVisibleTo("org.fentetix.client.query")]
