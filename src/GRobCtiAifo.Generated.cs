using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.SzrRob.Interface;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Server
{
public partial class GRobCtiAifo
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482","524.30.0.0")]
    [GTransactionException(25600007, 25600001, typeof(GException))]
    public void RobUlozOsobuAifo(RobCtiAifoResponseType parametry, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozOsobuAifo(parametry );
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
            throw new GException(25600007, 25600001, ex);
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
    [GTransactionException(34200008, 34200008, typeof(GException))]
    public void RobUlozOsobuAifo2(RobCtiAifo2ResponseType parametry, bool newTransaction=false)
    {
        try
        {
            if (newTransaction)
            {
                ReinitServerContext();
            }
            Trans_Commit_RobUlozOsobuAifo2(parametry );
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
            throw new GException(34200008, 34200008, ex);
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
