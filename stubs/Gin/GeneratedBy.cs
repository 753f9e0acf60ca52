// Stand-in for the maker's framework (Telvovio.Gin.ApplicationInterface): the GeneratedBy holder of the generator marker.
namespace Telvovio.Gin.ApplicationInterface { public static class GeneratedBy { public interface GALServerGenerator482 : Telvovio.General.GeneratedBy.GALServerGenerator482 { } } }
