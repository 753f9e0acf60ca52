using Telvovio;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.SzrRob.Interface;
using System;
using System.Collections.Generic;
using System.Reflection;
using _Common = Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Server
{
	public class GOrgPrihlasAifo : GRobCommon, SzrRob.Interface.IGOrgPrihlasAifo
	{
        private Gin.Server.GGinhesu Ginhesu = new Gin.Server.GGinhesu();
		public GOrgPrihlasAifo()
        {
        }

		//================================== IGOrgPrihlasAifo =========================================

		/// <summary>
		/// Provede přihlášení se k odběru změn.
		/// Při OK statusu volá funkce pro ukládání k odběrům do robotického serveru
		/// </summary>
		/// <param name="aifo"></param>
		/// <remarks>
		///V chybě vrací výjimku
		/// </remarks>
		public _Common.OrgPrihlasAifoResponseType OrgPrihlasZmeny(GString aifo, Dictionary<SzrRob.Interface.ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
                _Common.OrgPrihlasAifoResponseType result = OrgPrihlasZmenyIszr(aifo);
		
				//-------------------------
				GInt16 provozovatel = new GInt16(502);
				// History, state and agenda activity are written only for an OK result; any other
				// result is returned to the caller with nothing stored.
				if (result.OdpovedInfo.Status.VysledekKod == _Common.VysledekKodType.OK)
				{
					#region 1) Uloží se afektovaná informace do historie změn, a tedy i do vyřízených z moci úřední
					if (paramAsync != null)
					{
                        foreach (KeyValuePair<ParametryAsyncUlozeni, GString> param in paramAsync)
                        {
                            // Only a non-empty Ic entry is written to the change history; every
                            // other key in the dictionary is ignored here.
                            if (param.Key == ParametryAsyncUlozeni.Ic && !param.Value.IsNullOrEmpty)
                            {
                                // 502 is the operator code recorded for a subscription change;
                                // unsubscribing records 504 instead.
                                Ginhesu.PridejZmenuDoHistorieSzr(param.Value, provozovatel);
                            }
                        }
                    }
					#endregion

					#region 2) uloz odpoved jako stav
					// State 1 marks the identifier as subscribed; unsubscribing writes 0 for the
					// same identifier.
					RobUlozStavPrihlas(aifo, new GInt16(1), false, true);
					#endregion

					#region 3) ulozi IZSR zadost Info
					// The second argument opens a separate transaction that is committed or rolled
					// back here, apart from the surrounding work.
					RobUlozAktualizace(m_iszrConfig.ISZR_ZadostInfoIszr, true);
					#endregion
				}
				



				return result;
			}
			catch (Exception e)
			{
				// Any failure, including one already wrapped by the ISZR call, is wrapped again
				// under the subscribe codes.
				throw new GException(25600029, 25600008, e);
			}
		}

		
		/// <summary>
		/// Provede odhlášení se z odběru změn.
		/// Při OK statusu volá funkce pro ukládání k odběrům do robotického serveru a uloží async odpověď
		/// </summary>
		/// <param name="aifo"></param>
		/// <remarks>
		///V chybě vrací výjimku
		/// </remarks>
		public _Common.OrgOdhlasAifoResponseType OrgOdhlasZmeny(GString aifo, Dictionary<SzrRob.Interface.ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
                _Common.OrgOdhlasAifoResponseType result = new _Common.OrgOdhlasAifoResponseType();
				GInt16 provozovatel = new GInt16(504);

				Dictionary<SzrRob.Interface.ParametryAsyncUlozeni, GString> prodlouzeniParamAsync;
				if (paramAsync != null)
				{
					prodlouzeniParamAsync = new Dictionary<SzrRob.Interface.ParametryAsyncUlozeni, GString>(paramAsync);
				}
				else
				{
					prodlouzeniParamAsync = new Dictionary<SzrRob.Interface.ParametryAsyncUlozeni, GString>();
				}
				// Location is added to a copy, so the caller's dictionary is never modified; Add
				// throws if paramAsync already holds a Location key.
				prodlouzeniParamAsync.Add(SzrRob.Interface.ParametryAsyncUlozeni.Location, new GString("E46"));

                // Nejprve zjistí aktivitu agendy a pokud je [100] = AKTIVNI, 
                // pak teprve volá odhlášení z odběru změn a zápis o aktualizaci do SZRSTAV, RA.
                // V opačném případě se odhlášení neprovede a uloží se pouze chybová informace
				GInt16 aktivitaAgendy = VratAktivituAgendy(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, false);
				// Unsubscribing runs only when the agenda activity is 100; otherwise result stays
				// the empty response created above and only an error text is set, so callers must
				// not assume OdpovedInfo is filled.
				if (aktivitaAgendy == new GInt16(100))
				{
					result = OrgOdhlasZmenyIszr(aifo);

                    if (result.OdpovedInfo.Status.VysledekKod == _Common.VysledekKodType.OK)
                    {
                        #region 1) Uloží se afektovaná informace do historie změn, a tedy i do vyřízených z moci úřední
                        if (paramAsync != null)
                        {
                            foreach (KeyValuePair<ParametryAsyncUlozeni, GString> param in paramAsync)
                            {
                                if (param.Key == ParametryAsyncUlozeni.Ic && !param.Value.IsNullOrEmpty)
                                {
                                    Ginhesu.PridejZmenuDoHistorieSzr(param.Value, provozovatel);
                                }
                            }
                        }
                        #endregion

                        #region 2) uloz odpoved jako atav
                        RobUlozStavPrihlas(aifo, new GInt16(0), false, true);
                        #endregion

                        #region 3) Uloží se asyncRegister
                        //Třetí záznam AsyncRegistru. Téměř pro všechny ostatní moduly dotazů jde o maximálně druhý záznam na kterej se odpovídá.
                        //Nicméně pro evidenci odhlášení, je třeba, aby se LOCATION (v nově vznikající položce F_LOCATION_PARAM) mohl vkládat do
                        //druhého záznamu AsyncRegistru
                        RobUlozAsyncOdpoved(result.OdpovedInfo.IszrZadostId, result.OdpovedInfo, new GInt16(10), new GInt16(-1), prodlouzeniParamAsync, newTransaction: true);
                        #endregion
                    }

				}
				else
				{
					m_sErrInfoTxt = GResources.GetResourceText(25600056, m_iszrConfig.ISZR_ZadostInfoIszr.Agenda);
				}
				return result;
			}
			catch (Exception e)
			{
				throw new GException(25600041, 25600009, e);
			}       
		}




		//================================== POMOCNÉ METODY =========================================
		/// <summary>
		/// Funkce provádějící samotné přihlášení se k odběru změn na IZSR
		/// </summary>
		/// <param name="aifo"></param>
		/// <returns></returns>
		/// <remarks>
		/// V chybě vrací vrací výjimku. Při výjimkovém zakončení se nevolají async. dotazy.
		/// 
		/// </remarks>
		private _Common.OrgPrihlasAifoResponseType OrgPrihlasZmenyIszr(GString aifo)
        {
			try
			{
				_Common.OrgPrihlasAifoResponseType result = new _Common.OrgPrihlasAifoResponseType();    
				_Common.OrgPrihlasAifoType request = new _Common.OrgPrihlasAifoType();
				Iszr.Server.GIszrOrgPrihlasAifo sluzba = new Iszr.Server.GIszrOrgPrihlasAifo();
                sluzba.SetConfig(m_iszrConfig);

				request.AutorizaceInfo = new _Common.AutorizaceType1();
				request.AutorizaceInfo.SeznamUdaju = "";
				request.AutorizaceInfo.MaximalniPocetZaznamu = 10;
				request.AutorizaceInfo.MaximalniPocetZaznamuSpecified = true;
				request.MapaAifo = new _Common.MapaAifoType();
				request.MapaAifo.Items = new _Common.PrevodAifoType[1];
				request.MapaAifo.Items[0] = new _Common.PrevodAifoType();
				request.MapaAifo.Items[0].LokalniAifo = new _Common.LokalniAifoType();
				// The request maps exactly one identifier, with local number 1 paired to the
				// global one.
				request.MapaAifo.Items[0].LokalniAifo.Value = 1;
				// The identifier must be a valid Base64 string; otherwise FromBase64String throws
				// and the call fails before anything is sent.
				request.MapaAifo.Items[0].GlobalniAifo = Convert.FromBase64String(aifo);

				result = sluzba.IszrOrgPrihlasAifo(request);
				return result;
			}
			catch (Exception e)
			{
				throw new GException(25600030, 25600008, e);
			}
		}

		/// <summary>
		/// Funkce provádějící samotné odhlášení se z odběru změn na IZSR
		/// </summary>
		/// <param name="aifo"></param>
		/// <returns></returns>
		/// <remarks>
		/// V chybě vrací výjimku. Při výjimkovém zakončení se nevolají async. dotazy.
		/// 
		/// </remarks>
		private _Common.OrgOdhlasAifoResponseType OrgOdhlasZmenyIszr(GString aifo)
        {
			try
			{
				_Common.OrgOdhlasAifoResponseType result = new _Common.OrgOdhlasAifoResponseType();
				_Common.OrgOdhlasAifoType request = new _Common.OrgOdhlasAifoType();
				Iszr.Server.GIszrOrgOdhlasAifo sluzba = new Iszr.Server.GIszrOrgOdhlasAifo();
                sluzba.SetConfig(m_iszrConfig);

				request.AutorizaceInfo = new _Common.AutorizaceType1();
				request.AutorizaceInfo.SeznamUdaju = "";
				request.AutorizaceInfo.MaximalniPocetZaznamu = 10;
				request.AutorizaceInfo.MaximalniPocetZaznamuSpecified = true;
				request.MapaAifo = new _Common.MapaAifoType();
				request.MapaAifo.Items = new _Common.PrevodAifoType[1];
				request.MapaAifo.Items[0] = new _Common.PrevodAifoType();
				request.MapaAifo.Items[0].LokalniAifo = new _Common.LokalniAifoType();
				request.MapaAifo.Items[0].LokalniAifo.Value = 1;
				// Uses the same single-item mapping as the subscribe request; the identifier must
				// be valid Base64.
				request.MapaAifo.Items[0].GlobalniAifo = Convert.FromBase64String(aifo);

				result = sluzba.IszrOrgOdhlasAifo(request);
				return result;
			}
			catch (Exception e)
			{
				throw new GException(25600040, 25600012, e);
			}
		}



		//================================== INTERNÍ METODY =========================================

		
        /// <summary>
        /// Nastaví agendu v SZRSAKT jako aktivní, pokud dosud aktivní není
        /// </summary>
        /// <param name="zadostInfo"></param>
		[GTransactionException(25600033, 25600011, typeof(GException))]
        private void Trans_Commit_RobUlozAktualizace(_Common.ZadostInfoIszrType zadostInfo)
        {
            if (zadostInfo == null)
            {
				// Reports the name of the first parameter, taken by reflection, so renaming it
				// changes the error text.
				throw new GArgumentNullException(25600036, MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            GString agenda      = new GString(zadostInfo.Agenda);
            GInt16  typ_registr = new GInt16(10);
            GInt32  ais         = new GInt32(zadostInfo.Ais);
            GString ovm         = new GString(zadostInfo.Ovm);
            GInt16  aktivita    = new GInt16(900);
            
            // Posuzuje se aktivita agendy v rámci systému ISZR (GIN), ne individuální pro OVM
            // Stav 100 = AKTIVNÍ, jakýkoliv jiný stav se nastaví na AKTIVNÍ
            Database.SQL.SelectImmediate("SELECT szrsakt.aktivita " +
                                         " FROM vas.szrsakt szrsakt " +
                                         " WHERE szrsakt.typ_registr = ? and szrsakt.ais = ? and szrsakt.agenda = ? ",
                                         new IGDbType[] { typ_registr, ais, agenda },
                                         new IGDbType[] { aktivita });

            // Only state 100 counts as active; any other stored value, or no row at all, is
            // overwritten with 100, so repeated subscriptions write nothing once the agenda is
            // active.
            if (aktivita != new GInt16(100))
            {
                    GInsertUpdateBuilder insertUpdate = new GInsertUpdateBuilder();
                    insertUpdate.AddKey("typ_registr", typ_registr);
                    insertUpdate.AddKey("ovm", ovm);
                    insertUpdate.AddKey("ais", ais);
                    insertUpdate.AddKey("agenda", agenda);
                    insertUpdate.AddDirect("dat_akt", Database.DBConst.Sysdate);
                    insertUpdate.Add("s_trans", new GInt16(0));
                    insertUpdate.AddDirect("dat_zmena", Database.DBConst.Sysdate);
                    insertUpdate.Add("aktivita", new GInt16(100));
                    insertUpdate.Add("zmenu_prov", SessionInfo.IxsZmp);
                    // The key is typ_registr, ovm, ais and agenda, while the select above filters
                    // without ovm, so the activity check covers the agenda across every OVM.
                    insertUpdate.RunInsertOrUpdate(Database, "szrsakt", true);
            }
        }

        [GTransactionException(25600033, 25600011, typeof(GException))]
        public void RobUlozAktualizace(_Common.ZadostInfoIszrType zadostInfo, bool newTransaction = false)
        {
            try
            {
                // Without newTransaction, the caller's context and transaction are used and
                // nothing is committed, rolled back or disconnected here.
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                Trans_Commit_RobUlozAktualizace(zadostInfo);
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
            catch (Exception e)
            {
                if (newTransaction)
                {
                    Rollback();
                }
                throw new GException(25600033, 25600011, e);
            }
            finally
            {
                if (newTransaction)
                {
                    // The connection is released only when this method opened its own context.
                    CondDbDisconnect();
                }
            }
        }

    }
}
