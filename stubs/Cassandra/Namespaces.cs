// Stand-in for the Cassandra driver: the program names these namespaces in using directives only.
namespace Cassandra.Compression { internal static class Anchor { } }
namespace Cassandra.Data.Linq { internal static class Anchor { } }
namespace Cassandra.Mapping { internal static class Anchor { } }
