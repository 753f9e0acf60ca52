using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.General;
using Telvovio.General.ApplicationInterface.ObjTable;
using Telvovio.General.ApplicationServer;
using Telvovio.General.ApplicationInterface;
using Telvovio.SzrRob.Interface;
using Telvovio.General.GeneratedBy;
using Database = Telvovio.Support.Database;

namespace Telvovio.SzrRob.Server
{
	public class GAisvPrihlasId
		: GRobCommon
		, IGAisvPrihlasId
		, GALServerGenerator482
	{

		public GAisvPrihlasId() : base()
		{
		}
		
		[GTransactionException(34200090, 34200090)]
		public void Trans_Commit_MigrujNaAisv()
		{
			GServiceListRequest<GAisvFilter> listRequest = new GServiceListRequest<GAisvFilter>();
			IList<GSzrsaktDto> listTypRegistr10 = new GSelectBuilder<GSzrsaktDto>()
				.AddAll()
				.FromDtoTable("szrsakt")
				.Where("szrsakt.dat_akt", OperatorEnum.OP_GTE, new GDateTime(DateTime.Now.AddMonths(-12)))
				.Where("szrsakt.aktivita", OperatorEnum.OP_EQUAL, new GInt16(100))
				.Where("szrsakt.typ_registr", OperatorEnum.OP_EQUAL, new GInt16(10))
				.ExecuteRequest(this, listRequest).Data;

			if (listTypRegistr10.Count == 0)
			{
				return;
			}

			GString agenda = string.Join(", ", listTypRegistr10.Select(item => string.Format("'{0}'", item.agenda)));

			IList<GSzrsrobDto> listSzrsrob = new GSelectBuilder<GSzrsrobDto>()
				.Add("aifo", null, null, false, null)
				.Add("agenda", null, null, false, null)
				.Add("aktivita", null, null, false, null)
				.Add("prihlaseni_zmen", null, null, false, null)
				.From("vas.szrsrob", null)
				.Where("szrsrob.agenda", OperatorEnum.OP_IN, agenda)
				.Where("szrsrob.aktivita", OperatorEnum.OP_EQUAL, new GInt16(100))
				.Where("szrsrob.prihlaseni_zmen", OperatorEnum.OP_EQUAL, new GInt16(1))
				.ExecuteRequest(this, listRequest).Data;

			foreach (GSzrsrobDto szrsrob in listSzrsrob)
			{
				m_iszrConfig.ISZR_ZadostInfoIszr.AgendaZadostId = null;
				this.AisvPrihlasId(szrsrob.aifo, false);
			}

			foreach (GSzrsaktDto szrsakt in listTypRegistr10)
			{
				if (Database.SQL.SelectCount(
					"SELECT Count(typ_registr) FROM vas.szrsakt WHERE (szrsakt.typ_registr = ?) AND (szrsakt.ovm = ?) AND (szrsakt.ais = ?) AND (szrsakt.agenda = ?)",
					new IGDbType[] {
						new GInt16(60),
						szrsakt.ovm,
						szrsakt.ais,
						szrsakt.agenda
					}
					) == 0)
					{
					new GInsertUpdateBuilder()
						.AddKey("typ_registr", new GInt16(60))
						.AddKey("ovm", szrsakt.ovm)
						.AddKey("ais", szrsakt.ais)
						.AddKey("agenda", szrsakt.agenda)
						.AddDirect("dat_akt", Database.DBConst.Sysdate)
						.Add("s_trans", szrsakt.s_trans)
						.AddDirect("dat_zmena", Database.DBConst.Sysdate)
						.Add("aktivita", new GInt16(100))
						.Add("zmenu_prov", SessionInfo.IxsZmp)
						.Add("ixs_lpc", szrsakt.ixs_lpc)
						.Add("zmena_id", new GInt64(0))
						.RunInsert(this.Database, "szrsakt", true);
				}

				if (
                    Database.SQL.SelectCount(
                        "SELECT Count(typ_registr) FROM vas.szrsakt WHERE (szrsakt.typ_registr = ?) AND (szrsakt.ovm = ?) AND (szrsakt.ais = ?) AND (szrsakt.agenda = ?)",
                        new IGDbType[]
                            {
                                szrsakt.typ_registr,
                                szrsakt.ovm,
                                szrsakt.ais,
                                szrsakt.agenda
                            }
                        ) > 0)
				{
					new GInsertUpdateBuilder()
						.AddKey("typ_registr", szrsakt.typ_registr)
						.AddKey("ovm", szrsakt.ovm)
						.AddKey("ais", szrsakt.ais)
						.AddKey("agenda", szrsakt.agenda)
						.AddDirect("dat_zmena", Database.DBConst.Sysdate)
						.Add("aktivita", new GInt16(900))
						.Add("zmenu_prov", SessionInfo.IxsZmp)
						.RunUpdate(this.Database, "szrsakt", true, false);
				}
			}
		}

		[GTransactionException(34200081, 34200082)]
		public AisvPrihlasIdResponseType Trans_AisvPrihlasId(GString aifo)
		{
			if (aifo.IsNullOrEmpty)
			{
				throw new GArgumentNullException(34200084, MethodBase.GetCurrentMethod().GetParameters()[0].Name);
			}

			AisvPrihlasIdResponseType response = AisvPrihlasIdIszr(aifo, false);
			
			if (response.OdpovedInfo.Status.VysledekKod == VysledekKodType.Item0 && ServerContext.TestMinDbVersion(525, 2, 29, 525, 3, 3))
			{
				RobUlozStavPrihlas(aifo, new GInt16(1), true, true);
				RobUlozAktualizace(m_iszrConfig.ISZR_ZadostInfoIszr, true);
			}

			return response;
		}

		public AisvOdhlasIdResponseType Trans_AisvOdhlasId(GString aifo)
		{
			AisvOdhlasIdResponseType response = new AisvOdhlasIdResponseType();
			if (this.VratAktivituAgendy(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, false) == new GInt16(100))
			{
				response = AisvOdhlasIdIszr(aifo, false);

				if (response.OdpovedInfo.Status.VysledekKod == VysledekKodType.Item0 && ServerContext.TestMinDbVersion(525, 2, 29, 525, 3, 3))
				{
					RobUlozStavPrihlas(aifo, new GInt16(0), true, true);
				}
			}
			else
			{
				m_sErrInfoTxt = GResources.GetResourceText(34200088, m_iszrConfig.ISZR_ZadostInfoIszr.Agenda);
			}

			return response;
		}
		
		[GTransactionException(34200092, 34200092)]
		public GString Trans_PrevedSeznamUdajuStrNaRPP(GString seznamUdaju)
		{
			Dictionary<string,string> map = new Dictionary<string, string>()
			{
				{ "101-1-1", "Prijmeni" },
				{ "101-1-2", "Jmeno" },
				{ "101-1-3", "AdresaPobytu" },
				{ "101-1-4", "DorucovaciAdresa" },
				{ "101-1-5", "DatumNarozeni" },
				{ "101-1-6", "MistoNarozeni" },
				{ "101-1-7", "DatumUmrti" },
				{ "101-1-8", "DatumPravniMociUmrti" },
				{ "101-1-9", "MistoUmrti" },
				{ "101-1-10", "Obcanstvi" },
				{ "101-1-11", "Doklad" },
				{ "101-1-12", "DatovaSchrankaROB" },
				{ "101-1-13", "RodnePrijmeni" },
				{ "101-1-14", "Pohlavi" },
				{ "101-1-15", "RodinnyStavPartnerstvi" },
				{ "101-1-16", "OmezeniSvepravnosti" },
				{ "101-1-17", "Telefon" },
				{ "101-1-18", "Email" },
				{ "101-1-19", "Certifikat" }
			};
			
			var parts = seznamUdaju.ToString()
				.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(t => t.Trim())
				.Where(t => t.Length > 0);

			var result = new List<string>();

			foreach (var nazev in parts)
			{
				string kod = map
					.FirstOrDefault(p => string.Equals(p.Value, nazev, StringComparison.OrdinalIgnoreCase))
					.Key;

				if (!string.IsNullOrEmpty(kod))
				{
					result.Add(kod);
				}
			}

			return GString.ReadOnly(string.Join(" ", result), 65535);
		}
		
		[GTransactionException(34200082, 34200083)]
		private AisvPrihlasIdResponseType Trans_AisvPrihlasIdIszr(GString aifo)
		{
			if (aifo.IsNullOrEmpty)
			{
				throw new GArgumentNullException(34200088, MethodBase.GetCurrentMethod().GetParameters()[0].Name);
			}

			AisvPrihlasIdType request = new AisvPrihlasIdType();

			var server = new GIszrAisvPrihlasId();
			server.SetConfig(m_iszrConfig);

			request.AutorizaceInfo = new AutorizaceType1
			{
				SeznamUdaju = "",
				MaximalniPocetZaznamu = 10,
				MaximalniPocetZaznamuSpecified = true
			};

			request.MapaAifo = new MapaAifoType
			{
				Items = new PrevodAifoType[]
				{
					new PrevodAifoType()
					{
						LokalniAifo = new LokalniAifoType
						{
							Value = 1
						},
						GlobalniAifo = Convert.FromBase64String(aifo)
					}
				}
			};

			request.Zadost = new AisvPrihlasIdTypeZadost
			{
				AisvPrihlasIdData = new AisvPrihlasIdDataType
				{
					PaisId = new PaisIdType[]
					{
						new PaisIdType
						{
							Item = new LokalniAifoType{Value = 1}
						}
					}
				}
			};

			return server.IszrAisvPrihlasId(request);
		}

		[GTransactionException(34200087, 34200085)]
		private AisvOdhlasIdResponseType Trans_AisvOdhlasIdIszr(GString aifo)
		{
			if (aifo.IsNullOrEmpty)
			{
				throw new GArgumentNullException(34200089, MethodBase.GetCurrentMethod().GetParameters()[0].Name);
			}

			AisvOdhlasIdType odhlasRequest = new AisvOdhlasIdType();

			var server = new GIszrAisvOdhlasId();
			server.SetConfig(m_iszrConfig);

			odhlasRequest.AutorizaceInfo = new AutorizaceType1
			{
				SeznamUdaju = "",
				MaximalniPocetZaznamu = 10,
				MaximalniPocetZaznamuSpecified = true
			};

			odhlasRequest.MapaAifo = new MapaAifoType
			{
				Items = new PrevodAifoType[]
				{
					new PrevodAifoType()
					{
						LokalniAifo = new LokalniAifoType
						{
							Value = 1
						},
						GlobalniAifo = Convert.FromBase64String(aifo)
					}
				}
			};

			odhlasRequest.Zadost = new AisvOdhlasIdTypeZadost
			{
				AisvOdhlasIdData = new AisvOdhlasIdDataType
				{
					PaisId = new PaisIdType[]
					{
						new PaisIdType
						{
							Item = new LokalniAifoType{Value = 1}
						}
					}
				}
			};
			
			return server.IszrAisvOdhlasId(odhlasRequest);
		}

		[GTransactionException(34200085, 34200084)]
		private void Trans_Commit_RobUlozAktualizace(ZadostInfoIszrType zadostInfo)
		{
			if (zadostInfo == null)
			{
				throw new GArgumentNullException(34200086, MethodBase.GetCurrentMethod().GetParameters()[0].Name);
			}

			GString agenda = new GString(zadostInfo.Agenda);
			GInt16 typ_registr = new GInt16(60);
			GInt32 ais = new GInt32(zadostInfo.Ais);
			GString ovm = new GString(zadostInfo.Ovm);

			GInt16 aktivita = new GInt16(900);
			this.Database.SQL.SelectImmediate(
				"SELECT szrsakt.aktivita " +
				" FROM vas.szrsakt szrsakt " +
				" WHERE szrsakt.typ_registr = ? and szrsakt.ais = ? and szrsakt.agenda = ? ",
				new IGDbType[]
					{
						typ_registr,
						ais,
						agenda
					},
				new IGDbType[]
					{
						aktivita
					});

			if (aktivita != new GInt16(100))
			{
				new GInsertUpdateBuilder()
					.AddKey("typ_registr", typ_registr)
					.AddKey("ovm", ovm)
					.AddKey("ais", ais)
					.AddKey("agenda", agenda)
					.AddDirect("dat_akt", Database.DBConst.Sysdate)
					.Add("s_trans", new GInt16(0))
					.AddDirect("dat_zmena", Database.DBConst.Sysdate)
					.Add("aktivita", new GInt16(100))
					.Add("zmenu_prov", SessionInfo.IxsZmp)
					.RunInsertOrUpdate(this.Database, "szrsakt", true);
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(34200090, 34200090)]
		void IGAisvPrihlasId.MigrujNaAisv()
		{
			MigrujNaAisv(true);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(34200090, 34200090)]
		public void MigrujNaAisv(bool newTransaction = false)
		{
			try
			{
				if (newTransaction)
				{
					base.ReinitServerContext();
				}

				Trans_Commit_MigrujNaAisv();

				if (newTransaction)
				{
					base.Commit();
				}
			}
			catch (GException)
			{
				if (newTransaction)
				{
					base.Rollback();
				}
				throw;
			}
			catch (Exception ex)
			{
				if (newTransaction)
				{
					base.Rollback();
				}
				throw new GException(34200090, 34200090, ex);
			}
			finally
			{
				if (newTransaction)
				{
					CondDbDisconnect();
				}
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(34200081, 34200082)]
		AisvPrihlasIdResponseType IGAisvPrihlasId.AisvPrihlasId(GString aifo)
		{
			return AisvPrihlasId(aifo, true);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(34200081, 34200082)]
		public AisvPrihlasIdResponseType AisvPrihlasId(GString aifo, bool newTransaction = false)
		{
			try
			{
				if (newTransaction)
				{
					base.ReinitServerContext();
				}

				return Trans_AisvPrihlasId(aifo);
			}
			catch (GException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new GException(34200081, 34200082, ex);
			}
			finally
			{
				if (newTransaction)
				{
					CondDbDisconnect();
				}
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		AisvOdhlasIdResponseType IGAisvPrihlasId.AisvOdhlasId(GString aifo)
		{
			return AisvOdhlasId(aifo, true);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		public AisvOdhlasIdResponseType AisvOdhlasId(GString aifo, bool newTransaction = false)
		{
			try
			{
				if (newTransaction)
				{
					base.ReinitServerContext();
				}

				return Trans_AisvOdhlasId(aifo);
			}
			catch (GException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw base.GetUnexpectedException(ex);
			}
			finally
			{
				if (newTransaction)
				{
					CondDbDisconnect();
				}
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(34200092, 34200092)]
		GString IGAisvPrihlasId.PrevedSeznamUdajuStrNaRPP(GString seznamUdaju)
		{
			return PrevedSeznamUdajuStrNaRPP(seznamUdaju, true);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(34200092, 34200092)]
		public GString PrevedSeznamUdajuStrNaRPP(GString seznamUdaju, bool newTransaction = false)
		{
			try
			{
				if (newTransaction)
				{
					base.ReinitServerContext();
				}

				return Trans_PrevedSeznamUdajuStrNaRPP(seznamUdaju);
			}
			catch (GException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new GException(34200092, 34200092, ex);
			}
			finally
			{
				if (newTransaction)
				{
					CondDbDisconnect();
				}
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(34200082, 34200083)]
		public AisvPrihlasIdResponseType AisvPrihlasIdIszr(GString aifo, bool newTransaction = false)
		{
			try
			{
				if (newTransaction)
				{
					base.ReinitServerContext();
				}

				return Trans_AisvPrihlasIdIszr(aifo);
			}
			catch (GException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new GException(34200082, 34200083, ex);
			}
			finally
			{
				if (newTransaction)
				{
					CondDbDisconnect();
				}
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(34200087, 34200085)]
		public AisvOdhlasIdResponseType AisvOdhlasIdIszr(GString aifo, bool newTransaction = false)
		{
			try
			{
				if (newTransaction)
				{
					base.ReinitServerContext();
				}

				return Trans_AisvOdhlasIdIszr(aifo);
			}
			catch (GException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new GException(34200087, 34200085, ex);
			}
			finally
			{
				if (newTransaction)
				{
					CondDbDisconnect();
				}
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[GTransactionException(34200085, 34200084)]
		public void RobUlozAktualizace(ZadostInfoIszrType zadostInfo, bool newTransaction = false)
		{
			try
			{
				if (newTransaction)
				{
					base.ReinitServerContext();
				}

				Trans_Commit_RobUlozAktualizace(zadostInfo);

				if (newTransaction)
				{
					base.Commit();
				}
			}
			catch (GException)
			{
				if (newTransaction)
				{
					base.Rollback();
				}
				throw;
			}
			catch (Exception ex)
			{
				if (newTransaction)
				{
					base.Rollback();
				}
				throw new GException(34200085, 34200084, ex);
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
