/*
 * Declares an empty server logic class that combines the application logic base with the
 * IGMediaBase interface.
 */
using Telvovio.General.GeneratedBy;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.SzrRob.Interface;
using System.CodeDom.Compiler;
using Telvovio.Gin.ApplicationInterface;


namespace Telvovio.SzrRob.Server
{
	public class GMediaBase : GAppLogic, IGMediaBase, GeneratedBy.GALServerGenerator482
	{
	}
}
