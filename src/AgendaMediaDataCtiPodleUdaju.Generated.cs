using System;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.General.GeneratedBy;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.Support.Database;

using System.Collections.Generic;
using Telvovio.SzrRob.Interface;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Server
{
public partial class GAgendaMediaDataCtiPodleUdaju : GMediaCommon, IGAgendaMediaDataCtiPodleUdaju, GALServerGenerator482
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482","524.30.0.0")]
    [GTransactionException(34200043, 34200043, typeof(GException))]
    Telvovio.Iszr.Interface.AgendaMediaDataCtiPodleUdajuResponseType IGAgendaMediaDataCtiPodleUdaju.AgendaMediaDataCtiPodleUdaju(Telvovio.Iszr.Interface.AgendaZdrojMediaDataType1 zdrojDat, Telvovio.SzrRob.Interface.AgendaMediaParametryHledaniDto hledaniDto, System.String certHash, Dictionary<ParametryAsyncUlozeni,GString> paramAsync) { return AgendaMediaDataCtiPodleUdaju(zdrojDat, hledaniDto, certHash, paramAsync, true); }
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482","524.30.0.0")]
    [GTransactionException(34200043, 34200043, typeof(GException))]
    public Telvovio.Iszr.Interface.AgendaMediaDataCtiPodleUdajuResponseType AgendaMediaDataCtiPodleUdaju(Telvovio.Iszr.Interface.AgendaZdrojMediaDataType1 zdrojDat, Telvovio.SzrRob.Interface.AgendaMediaParametryHledaniDto hledaniDto, System.String certHash, Dictionary<ParametryAsyncUlozeni,GString> paramAsync = null, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            return (Trans_AgendaMediaDataCtiPodleUdaju(zdrojDat, hledaniDto, certHash, paramAsync ));
        }
        catch (GException) { throw; } // specifická GDO výjimka ; předání do vyšší vrstvy
        catch (System.Exception ex)
        {
            throw new GException(34200043, 34200043, ex);
        }
        finally
        {
            if (newTransaction)
            {
                CondDbDisconnect();
            }
        }
    }
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482","524.30.0.0")]
    [GTransactionException(34200057, 34200057, typeof(GException))]
    System.Collections.Generic.List<Telvovio.SzrRob.Interface.MediaDataDto> IGAgendaMediaDataCtiPodleUdaju.AgendaMediaDataCtiPodleUdajuData(Telvovio.Iszr.Interface.AgendaZdrojMediaDataType1 zdrojDat, out Telvovio.Iszr.Interface.OdpovedInfoType odpovedInfo, out Telvovio.Iszr.Interface.AisAplikacniStatusType1 aisAplikacniStatus, Telvovio.SzrRob.Interface.AgendaMediaParametryHledaniDto hledaniDto, System.String certHash, Dictionary<ParametryAsyncUlozeni,GString> paramAsync) { return AgendaMediaDataCtiPodleUdajuData(zdrojDat, out odpovedInfo, out aisAplikacniStatus, hledaniDto, certHash, paramAsync, true); }
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482","524.30.0.0")]
    [GTransactionException(34200057, 34200057, typeof(GException))]
    public System.Collections.Generic.List<Telvovio.SzrRob.Interface.MediaDataDto> AgendaMediaDataCtiPodleUdajuData(Telvovio.Iszr.Interface.AgendaZdrojMediaDataType1 zdrojDat, out Telvovio.Iszr.Interface.OdpovedInfoType odpovedInfo, out Telvovio.Iszr.Interface.AisAplikacniStatusType1 aisAplikacniStatus, Telvovio.SzrRob.Interface.AgendaMediaParametryHledaniDto hledaniDto, System.String certHash, Dictionary<ParametryAsyncUlozeni,GString> paramAsync = null, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            return (Trans_AgendaMediaDataCtiPodleUdajuData(zdrojDat, out odpovedInfo, out aisAplikacniStatus, hledaniDto, certHash, paramAsync ));
        }
        catch (GException) { throw; } // specifická GDO výjimka ; předání do vyšší vrstvy
        catch (System.Exception ex)
        {
            throw new GException(34200057, 34200057, ex);
        }
        finally
        {
            if (newTransaction)
            {
                CondDbDisconnect();
            }
        }
    }
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482","524.30.0.0")]
    [GTransactionException(34200044, 34200044, typeof(GException))]
    Telvovio.Iszr.Interface.AgendaMediaDataCtiPodleUdajuResponseType IGAgendaMediaDataCtiPodleUdaju.AgendaMediaDataCtiPodleUdajuIszr(Telvovio.Iszr.Interface.AgendaZdrojMediaDataType1 zdrojDat, Telvovio.SzrRob.Interface.AgendaMediaParametryHledaniDto hledaniDto, System.String certHash) { return AgendaMediaDataCtiPodleUdajuIszr(zdrojDat, hledaniDto, certHash, true); }
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482","524.30.0.0")]
    [GTransactionException(34200044, 34200044, typeof(GException))]
    public Telvovio.Iszr.Interface.AgendaMediaDataCtiPodleUdajuResponseType AgendaMediaDataCtiPodleUdajuIszr(Telvovio.Iszr.Interface.AgendaZdrojMediaDataType1 zdrojDat, Telvovio.SzrRob.Interface.AgendaMediaParametryHledaniDto hledaniDto, System.String certHash, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            return (Trans_AgendaMediaDataCtiPodleUdajuIszr(zdrojDat, hledaniDto, certHash ));
        }
        catch (GException) { throw; } // specifická GDO výjimka ; předání do vyšší vrstvy
        catch (System.Exception ex)
        {
            throw new GException(34200044, 34200044, ex);
        }
        finally
        {
            if (newTransaction)
            {
                CondDbDisconnect();
            }
        }
    }
}
}
