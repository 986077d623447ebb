// Stand-in for DevExpress WPF (not served by a registry): the members this project calls.
// (namespaces the project names that hold nothing it calls)
namespace DevExpress.Charts.Native { internal static class NamespaceMarker { } }
namespace DevExpress.Data.Mask { internal static class NamespaceMarker { } }
namespace DevExpress.Diagram.Core.Native { internal static class NamespaceMarker { } }
namespace DevExpress.Diagram.Core.Native.Editors { internal static class NamespaceMarker { } }
namespace DevExpress.Diagram.Core.Native.Extensions { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Bars { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Core.ServerMode { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.TreeList { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Export { internal static class NamespaceMarker { } }
