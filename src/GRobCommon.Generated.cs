using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.SzrRob.Interface;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Server
{
public partial class GRobCommon
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482","524.30.0.0")]
    [GTransactionException(25600002, 25600001, typeof(GException))]
    public void RobUlozOsobu(GString aifo, RobCtiPodleUdajuDataResponseTypeOsoba osoba, OdpovedInfoType odpovedInfo, GString table, int stavAifo = 10, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozOsobu(aifo, osoba, odpovedInfo, table, stavAifo );
            if (newTransaction)
            {
                Commit();
            }
        }
        catch (GException)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw;
        }
        catch (System.Exception ex)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw new GException(25600002, 25600001, ex);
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
    [GTransactionException(25600004, 25600001, typeof(GException))]
    public void RobUlozDokladyDb(GString aifo, OdpovedInfoType odpovedInfo, DokladStavType[] parametry, GString table, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozDokladyDb(aifo, odpovedInfo, parametry, table );
            if (newTransaction)
            {
                Commit();
            }
        }
        catch (GException)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw;
        }
        catch (System.Exception ex)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw new GException(25600004, 25600001, ex);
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
    [GTransactionException(25600005, 25600001, typeof(GException))]
    public void RobUlozOncanstviDb(GString aifo, OdpovedInfoType odpovedInfo, ObcanstviStavType[] parametry, GString table, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozOncanstviDb(aifo, odpovedInfo, parametry, table );
            if (newTransaction)
            {
                Commit();
            }
        }
        catch (GException)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw;
        }
        catch (System.Exception ex)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw new GException(25600005, 25600001, ex);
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
    [GTransactionException(34200037, 34200037, typeof(GException))]
    public void RobUlozCertifikatyDb(GString aifo, OdpovedInfoType odpovedInfo, CertifikatStavType[] parametry, GString table, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozCertifikatyDb(aifo, odpovedInfo, parametry, table );
            if (newTransaction)
            {
                Commit();
            }
        }
        catch (GException)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw;
        }
        catch (System.Exception ex)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw new GException(34200037, 34200037, ex);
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
    [GTransactionException(25600013, 25600001, typeof(GException))]
    public void RobUlozAsyncOdpoved(GString iszrZadostId, OdpovedInfoType odpovedInfo, GInt16 stavAsync, Dictionary<ParametryAsyncUlozeni, GString> paramAsync, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozAsyncOdpoved(iszrZadostId, odpovedInfo, stavAsync, paramAsync );
            if (newTransaction)
            {
                Commit();
            }
        }
        catch (GException)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw;
        }
        catch (System.Exception ex)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw new GException(25600013, 25600001, ex);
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
    [GTransactionException(25600012, 25600001, typeof(GException))]
    public void RobUlozAsyncOdpoved(GString iszrZadostId, OdpovedInfoType odpovedInfo, GInt16 stavAsync, GInt16 pocetDotazu, Dictionary<ParametryAsyncUlozeni, GString> paramAsync, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozAsyncOdpoved(iszrZadostId, odpovedInfo, stavAsync, pocetDotazu, paramAsync );
            if (newTransaction)
            {
                Commit();
            }
        }
        catch (GException)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw;
        }
        catch (System.Exception ex)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw new GException(25600012, 25600001, ex);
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
    [GTransactionException(25600014, 25600001, typeof(GException))]
    public void RobUlozAsyncOdpovedDb(GString iszrZadostId, OdpovedInfoType odpovedInfo, GInt16 stavAsync, GInt16 pocetDotazu, Dictionary<ParametryAsyncUlozeni, GString> paramAsync, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_RobUlozAsyncOdpovedDb(iszrZadostId, odpovedInfo, stavAsync, pocetDotazu, paramAsync );
        }
        catch (GException) { throw; } // specifická GDO výjimka ; předání do vyšší vrstvy
        catch (System.Exception ex)
        {
            throw new GException(25600014, 25600001, ex);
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
    [GTransactionException(25600006, 25600001, typeof(GException))]
    public void RobUlozStavPrihlas(GString aifo, GInt16 prihlaseniZmen, GBoolean aisv, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozStavPrihlas(aifo, prihlaseniZmen, aisv );
            if (newTransaction)
            {
                Commit();
            }
        }
        catch (GException)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw;
        }
        catch (System.Exception ex)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw new GException(25600006, 25600001, ex);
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
    [GTransactionException(25600048, 25600017, typeof(GException))]
    public void RobUlozVypisVyuzitiRequest(GString aifo, GDateTime casOd, GDateTime casDo, OdpovedInfoType odpovedInfo, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozVypisVyuzitiRequest(aifo, casOd, casDo, odpovedInfo );
            if (newTransaction)
            {
                Commit();
            }
        }
        catch (GException)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw;
        }
        catch (System.Exception ex)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw new GException(25600048, 25600017, ex);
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
    [GTransactionException(25600058, 25600021, typeof(GException))]
    public void RobUlozVypisVyuzitiResponse(GString agendaZadostId, GString aifo, RobVypisVyuzitiPoskytnutiDataResponseType vypisVyuziti, OdpovedInfoType odpovedInfo, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozVypisVyuzitiResponse(agendaZadostId, aifo, vypisVyuziti, odpovedInfo );
            if (newTransaction)
            {
                Commit();
            }
        }
        catch (GException)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw;
        }
        catch (System.Exception ex)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw new GException(25600058, 25600021, ex);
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
    [GTransactionException(25600059, 25600022, typeof(GException))]
    public void RobUlozReklamaceUdajuRequest(GString aifo, GString popisReklamace, GString zduvodneni, IszrReklamujUdajeRobDataTypeNavrhovaneHodnoty navrhovaneHodnoty, OdpovedInfoType odpovedInfo, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozReklamaceUdajuRequest(aifo, popisReklamace, zduvodneni, navrhovaneHodnoty, odpovedInfo );
            if (newTransaction)
            {
                Commit();
            }
        }
        catch (GException)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw;
        }
        catch (System.Exception ex)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw new GException(25600059, 25600022, ex);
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
    [GTransactionException(25600060, 25600023, typeof(GException))]
    public void RobUlozReklamaceUdajuHodnotyRequest(GString agendaZadostId, GString aifo, IszrReklamujUdajeRobDataTypeNavrhovaneHodnoty navrhovaneHodnoty, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozReklamaceUdajuHodnotyRequest(agendaZadostId, aifo, navrhovaneHodnoty );
            if (newTransaction)
            {
                Commit();
            }
        }
        catch (GException)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw;
        }
        catch (System.Exception ex)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw new GException(25600060, 25600023, ex);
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
    [GTransactionException(25600062, 25600024, typeof(GException))]
    public void RobUlozReklamaceUdajuDoklObanRequest(GString agendaZadostId, IszrReklamujUdajeRobDataTypeNavrhovaneHodnoty navrhovaneHodnoty, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozReklamaceUdajuDoklObanRequest(agendaZadostId, navrhovaneHodnoty );
            if (newTransaction)
            {
                Commit();
            }
        }
        catch (GException)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw;
        }
        catch (System.Exception ex)
        {
            if (newTransaction)
            {
                Rollback();
            }
            throw new GException(25600062, 25600024, ex);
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
