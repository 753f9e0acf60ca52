using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.SzrRob.Interface;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Server
{
public partial class GAiscCtiAifo
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482","524.30.0.0")]
    [GTransactionException(25600065, 25600026, typeof(GException))]
    public void AiscUlozOsobuAifo(GString aifo, AiscCtiAifoResponseType parametry, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_AiscUlozOsobuAifo(aifo, parametry );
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
            throw new GException(25600065, 25600026, ex);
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
    [GTransactionException(34200017, 34200018, typeof(GException))]
    public void AiscUlozOsobuAifo2(GString aifo, AiscCtiAifo2ResponseType1 parametry, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_AiscUlozOsobuAifo2(aifo, parametry );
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
            throw new GException(34200017, 34200018, ex);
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
