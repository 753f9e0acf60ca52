/*
 * Empty server class deriving GAppLogic and implementing IGAisEopBase, with no members.
 */
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.SzrRob.Interface;

namespace Telvovio.SzrRob.Server {
	public class GAisEopBase : GAppLogic, IGAisEopBase {
	}
}
