// Stand-in for framework namespaces that src/GAgendaMediaDataCtiPodleUdaju.cs (and its generated
// part) import but use nothing from: an assembly shows a namespace only through a type in it, so
// each holds one empty internal marker.
namespace Telvovio.Util { internal static class GNamespaceMarker { } }
namespace Telvovio.Sec.Util { internal static class GNamespaceMarker { } }
namespace Telvovio.Gin.Util { internal static class GNamespaceMarker { } }
namespace Telvovio.Support.Util { internal static class GNamespaceMarker { } }
namespace Telvovio.General.Support.Database { internal static class GNamespaceMarker { } }
namespace Telvovio.Szr.Util { internal static class GNamespaceMarker { } }
namespace Telvovio.Szr.Common { internal static class GNamespaceMarker { } }
namespace Telvovio.Iszr.Common { internal static class GNamespaceMarker { } }
