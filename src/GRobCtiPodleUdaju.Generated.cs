using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.SzrRob.Interface;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Server
{
public partial class GRobCtiPodleUdaju
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482","524.30.0.0")]
    [GTransactionException(25600003, 25600001, typeof(GException))]
    public void RobUlozOsoby(RobCtiPodleUdajuResponseType parametry, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozOsoby(parametry );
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
            throw new GException(25600003, 25600001, ex);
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
    [GTransactionException(34200005, 34200005, typeof(GException))]
    public void RobUlozOsoby2(RobCtiPodleUdaju2ResponseType parametry, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozOsoby2(parametry );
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
            throw new GException(34200005, 34200005, ex);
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
