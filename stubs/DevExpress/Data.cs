// Stand-in for the DevExpress.Data namespaces that this project names (only a using directive refers to them).
namespace DevExpress.Data.Filtering { internal static class NamespaceAnchor { } }
