// Stand-in for DevExpress WPF (not served by a registry): the members this project calls.
// (namespaces the project names that hold nothing it calls yet)
namespace DevExpress.Charts.Native { internal static class NamespaceMarker1 { } }
namespace DevExpress.Data.Mask { internal static class NamespaceMarker2 { } }
namespace DevExpress.Diagram.Core.Native { internal static class NamespaceMarker3 { } }
namespace DevExpress.Diagram.Core.Native.Editors { internal static class NamespaceMarker4 { } }
namespace DevExpress.Diagram.Core.Native.Extensions { internal static class NamespaceMarker5 { } }
namespace DevExpress.Xpf.Bars { internal static class NamespaceMarker6 { } }
namespace DevExpress.Xpf.Core.ServerMode { internal static class NamespaceMarker7 { } }
namespace DevExpress.Xpf.TreeList { internal static class NamespaceMarker8 { } }
namespace DevExpress.XtraPrinting.Export { internal static class NamespaceMarker9 { } }
