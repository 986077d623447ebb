// Stand-in for DevExpress WPF (not served by a registry): the members this project calls.
// (namespaces the project names that hold nothing it calls yet)
namespace DevExpress.Charts.Native { internal static class NamespaceMarker1 { } }
namespace DevExpress.Data.Filtering { internal static class NamespaceMarker2 { } }
namespace DevExpress.Data.Mask { internal static class NamespaceMarker3 { } }
namespace DevExpress.Diagram.Core { internal static class NamespaceMarker4 { } }
namespace DevExpress.Diagram.Core.Layout { internal static class NamespaceMarker5 { } }
namespace DevExpress.Diagram.Core.Native { internal static class NamespaceMarker6 { } }
namespace DevExpress.Diagram.Core.Native.Editors { internal static class NamespaceMarker7 { } }
namespace DevExpress.Diagram.Core.Native.Extensions { internal static class NamespaceMarker8 { } }
namespace DevExpress.Xpf.Bars { internal static class NamespaceMarker9 { } }
namespace DevExpress.Xpf.ChunkList { internal static class NamespaceMarker10 { } }
namespace DevExpress.Xpf.Core.ServerMode { internal static class NamespaceMarker11 { } }
namespace DevExpress.Xpf.Diagram { internal static class NamespaceMarker12 { } }
namespace DevExpress.Xpf.Diagram.Native { internal static class NamespaceMarker13 { } }
namespace DevExpress.Xpf.Diagram.Themes { internal static class NamespaceMarker14 { } }
namespace DevExpress.Xpf.Printing { internal static class NamespaceMarker15 { } }
namespace DevExpress.Xpf.TreeList { internal static class NamespaceMarker16 { } }
namespace DevExpress.Xpf.TreeMap { internal static class NamespaceMarker17 { } }
namespace DevExpress.XtraPrinting.Export { internal static class NamespaceMarker18 { } }
