using System.Runtime.CompilerServices;

// the tests drive the add-in's internal members (the service client, the publish step)
[assembly: InternalsVisibleTo("EldaRex.Tests")]
