using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.General.ApplicationInterface;
using Telvovio.SzrRob.Interface;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;

namespace Telvovio.SzrRob.Server
{

	/// <summary>
	/// RobCtiHromadneAifo
	/// Implementace APPLICATION_LOGIC pro RobCtiHromadneAifo podle Aifo.
	/// </summary>
	public class GRobCtiHromadneAifo : GRobCommon, IGRobCtiHromadneAifo
	{
		/// <summary>
		/// RobCtiHromadneAifo
		/// Hromadne cteni udaju osob podle Aifo.
		/// </summary>
		/// <param name="aifo"> seznam Aifo-ů</param>
		/// <param name="paramAsync"> parametry pro přenos do async odpovědí pro robota</param>
		/// <returns>RobCtiHromadneAifoResponseType</returns>
		public Telvovio.Iszr.Interface.RobCtiHromadneAifoResponseType RobCtiHromadneAifo(List<GString> aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			Telvovio.Iszr.Interface.RobCtiHromadneAifoResponseType odpovedIszr = new RobCtiHromadneAifoResponseType();
			Dictionary<ParametryAsyncUlozeni, GString> iAsync;
			if (paramAsync != null)
			{
				iAsync = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
			}
			else
			{
				iAsync = new Dictionary<ParametryAsyncUlozeni, GString>();
			}
			iAsync.Add(ParametryAsyncUlozeni.NazevTransakce, new GString("E08"));
			odpovedIszr = RobCtiHromadneAifoIszr(aifo);
			//uloz errInfoTxt do promene
			if (odpovedIszr.OdpovedInfo != null)
			{
				m_sErrInfoTxt = odpovedIszr.OdpovedInfo.Status.VysledekKod.ToString();
				if (odpovedIszr.OdpovedInfo.Status.VysledekDetail != null)
				{
					if (odpovedIszr.OdpovedInfo.Status.VysledekDetail[0] != null)
					{
						m_sErrInfoTxt += " " + odpovedIszr.OdpovedInfo.Status.VysledekDetail[0].VysledekSubKod;
					}
					if (odpovedIszr.OdpovedInfo.Status.VysledekDetail[0] != null && odpovedIszr.OdpovedInfo.Status.VysledekDetail[0].VysledekPopis != null)
					{
						m_sErrInfoTxt += " " + odpovedIszr.OdpovedInfo.Status.VysledekDetail[0].VysledekPopis;
					}
				}
				if (odpovedIszr.RobOdpoved != null)
				{
					m_sErrInfoTxt += " " + odpovedIszr.OdpovedInfo.Status.VysledekKod;
					m_sErrInfoTxt += " " + odpovedIszr.RobOdpoved.RobCtiHromadneAifoDataResponse.RobAplikacniStatus.VysledekRobKodType;
					if (odpovedIszr.RobOdpoved.RobCtiHromadneAifoDataResponse.RobAplikacniStatus.VysledekDetail != null)
					{
						if (odpovedIszr.RobOdpoved.RobCtiHromadneAifoDataResponse.RobAplikacniStatus.VysledekDetail[0] != null)
						{
							m_sErrInfoTxt += " " + odpovedIszr.RobOdpoved.RobCtiHromadneAifoDataResponse.RobAplikacniStatus.VysledekDetail[0].VysledekSubKod;
						}
						if (odpovedIszr.RobOdpoved.RobCtiHromadneAifoDataResponse.RobAplikacniStatus.VysledekDetail[0] != null && odpovedIszr.RobOdpoved.RobCtiHromadneAifoDataResponse.RobAplikacniStatus.VysledekDetail[0].VysledekPopis != null)
						{
							m_sErrInfoTxt += " " + odpovedIszr.RobOdpoved.RobCtiHromadneAifoDataResponse.RobAplikacniStatus.VysledekDetail[0].VysledekPopis;
						}
					}
				}
			}
			if (odpovedIszr.OdpovedInfo?.Status.VysledekKod == VysledekKodType.OK)
			{
				RobUlozAsyncOdpoved(odpovedIszr.OdpovedInfo.IszrZadostId, odpovedIszr.OdpovedInfo, new GInt16(10), new GInt16(-1), iAsync, true);
			}
			return (odpovedIszr);
		}

		/// <summary>
		/// RobCtiHromadneAifo2
		/// </summary>
		/// <param name="aifo"> seznam Aifo-ů</param>
		/// <param name="paramAsync"> parametry pro přenos do async odpovědí pro robota</param>
		/// <returns>RobCtiHromadneAifo2ResponseType</returns>
		public Telvovio.Iszr.Interface.RobCtiHromadneAifo2ResponseType RobCtiHromadneAifo2(List<GString> aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
				Telvovio.Iszr.Interface.RobCtiHromadneAifo2ResponseType odpovedIszr = new RobCtiHromadneAifo2ResponseType();
				Dictionary<ParametryAsyncUlozeni, GString> iAsync;
				if (paramAsync != null)
				{
					iAsync = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
				}
				else
				{
					iAsync = new Dictionary<ParametryAsyncUlozeni, GString>();
				}
				iAsync.Add(ParametryAsyncUlozeni.NazevTransakce, new GString("E277"));
				odpovedIszr = RobCtiHromadneAifo2Iszr(aifo);
				//uloz errInfoTxt do promene
				if (odpovedIszr.OdpovedInfo != null)
				{
					m_sErrInfoTxt = odpovedIszr.OdpovedInfo.Status.VysledekKod.ToString();
					if (odpovedIszr.OdpovedInfo.Status.VysledekDetail != null)
					{
						if (odpovedIszr.OdpovedInfo.Status.VysledekDetail[0] != null)
						{
							m_sErrInfoTxt += " " + odpovedIszr.OdpovedInfo.Status.VysledekDetail[0].VysledekSubKod;
						}
						if (odpovedIszr.OdpovedInfo.Status.VysledekDetail[0] != null && odpovedIszr.OdpovedInfo.Status.VysledekDetail[0].VysledekPopis != null)
						{
							m_sErrInfoTxt += " " + odpovedIszr.OdpovedInfo.Status.VysledekDetail[0].VysledekPopis;
						}
					}
					if (odpovedIszr.RobOdpoved != null)
					{
						m_sErrInfoTxt += " " + odpovedIszr.OdpovedInfo.Status.VysledekKod;
						m_sErrInfoTxt += " " + odpovedIszr.RobOdpoved.RobCtiHromadneAifo2DataResponse.RobAplikacniStatus.VysledekRobKodType;
						if (odpovedIszr.RobOdpoved.RobCtiHromadneAifo2DataResponse.RobAplikacniStatus.VysledekDetail != null)
						{
							if (odpovedIszr.RobOdpoved.RobCtiHromadneAifo2DataResponse.RobAplikacniStatus.VysledekDetail[0] != null)
							{
								m_sErrInfoTxt += " " + odpovedIszr.RobOdpoved.RobCtiHromadneAifo2DataResponse.RobAplikacniStatus.VysledekDetail[0].VysledekSubKod;
							}
							if (odpovedIszr.RobOdpoved.RobCtiHromadneAifo2DataResponse.RobAplikacniStatus.VysledekDetail[0] != null && odpovedIszr.RobOdpoved.RobCtiHromadneAifo2DataResponse.RobAplikacniStatus.VysledekDetail[0].VysledekPopis != null)
							{
								m_sErrInfoTxt += " " + odpovedIszr.RobOdpoved.RobCtiHromadneAifo2DataResponse.RobAplikacniStatus.VysledekDetail[0].VysledekPopis;
							}
						}
					}
				}
				if (odpovedIszr.OdpovedInfo?.Status.VysledekKod == VysledekKodType.OK)
				{
					RobUlozAsyncOdpoved(odpovedIszr.OdpovedInfo.IszrZadostId, odpovedIszr.OdpovedInfo, new GInt16(10), new GInt16(-1), iAsync, true);
				}
				return (odpovedIszr);
			}
			catch (GNonFatalException ex)
			{
				throw ex;
			}
			catch (System.Exception ex)
			{
				throw new GException(CHybaSluzby.Hc34200011, CHybaSluzby.Hc34200011, ex);
			}
		}

		private Telvovio.Iszr.Interface.RobCtiHromadneAifoResponseType RobCtiHromadneAifoIszr(List<GString> aifo)
		{
			Telvovio.Iszr.Interface.RobCtiHromadneAifoType iszrVstupniData = new RobCtiHromadneAifoType();
			GIszrRobCtiHromadneAifo iszr = new GIszrRobCtiHromadneAifo();
			iszr.SetConfig(m_iszrConfig);
			iszr.SetCallLogConfig(m_iszrCallLogConfig);
			GString seznamUdaju = NactiAZkontrolujSeznamUdaju();

			string seznamUdaju2 = seznamUdaju;
			// Bez Aifo nejde (Smi) => pokud tam nebylo (pokud vubec byli zadany)
			if (seznamUdaju.ToString().ToLower().IndexOf("aifo") == -1)
			{
				seznamUdaju2 = seznamUdaju2.Trim() + " Aifo";
			}
			List<PrevodAifoType> list_prevodAifo = new List<PrevodAifoType>();
			int nLokalniAifo = 0;
			foreach (GString aifoGstr in aifo)
			{
				string aifoStr = aifoGstr;
				nLokalniAifo++;
				Telvovio.Iszr.Interface.PrevodAifoType prevodAifo = new PrevodAifoType();
				prevodAifo.GlobalniAifo = System.Convert.FromBase64String(aifoStr.ToString());
				prevodAifo.LokalniAifo = new LokalniAifoType();
				prevodAifo.LokalniAifo.Value = nLokalniAifo;
				list_prevodAifo.Add(prevodAifo);
			}

			iszrVstupniData.AutorizaceInfo = new AutorizaceType1
			{
				SeznamUdaju = seznamUdaju2
			};
			iszrVstupniData.MapaAifo = new MapaAifoType();
			iszrVstupniData.MapaAifo.Items = list_prevodAifo.ToArray();
			iszrVstupniData.MapaAifo.nacistData = true;
			iszrVstupniData.MapaAifo.nacistDataSpecified = true;
			iszrVstupniData.Zadost = new RobCtiHromadneAifoTypeZadost();
			iszrVstupniData.Zadost.RobCtiHromadneAifoData = new RobCtiHromadneAifoDataType();
			return (iszr.IszrRobCtiHromadneAifo(iszrVstupniData));
		}

		[GTransactionException(CHybaSluzby.Hc25600038, CHybaSluzby.Hc25600001)]
		private void Trans_Commit_RobUlozOsobyHromadneAifo(Telvovio.Iszr.Interface.RobCtiHromadneAifoResponseType parametry)
		{
			Telvovio.Iszr.Interface.RobCtiPodleUdajuDataResponseType osoby = VratRobCtiPodleUdajuOsoby(parametry.RobOdpoved.RobCtiHromadneAifoDataResponse);
			GInt16 stavAifo = new GInt16(10);
			Dictionary<int, string> aifoMap = new Dictionary<int, string>();
			for (int i = 0; i < parametry.MapaAifo.Items.Length; i++)
			{
				aifoMap.Add(parametry.MapaAifo.Items[i].LokalniAifo.Value, System.Convert.ToBase64String(parametry.MapaAifo.Items[i].GlobalniAifo));
			}
			foreach (RobCtiPodleUdajuDataResponseTypeOsoba o in osoby.Osoba)
			{
				if (parametry.MapaAifo != null)
				{
					RobUlozOsobu(new GString(aifoMap[o.Aifo.Value]), o, parametry.OdpovedInfo, new GString("szrsrob"), stavAifo.Value, false);
					RobUlozOsobu(new GString(aifoMap[o.Aifo.Value]), o, parametry.OdpovedInfo, new GString("szrlrob"), stavAifo.Value, false);
				}
			}
		}

		private Telvovio.Iszr.Interface.RobCtiHromadneAifo2ResponseType RobCtiHromadneAifo2Iszr(List<GString> aifo)
		{
			try
			{
				Telvovio.Iszr.Interface.RobCtiHromadneAifo2Type iszrVstupniData = new RobCtiHromadneAifo2Type();
				GIszrRobCtiHromadneAifo2 iszr = new GIszrRobCtiHromadneAifo2();
				iszr.SetConfig(m_iszrConfig);
				iszr.SetCallLogConfig(m_iszrCallLogConfig);
				GString seznamUdaju = NactiAZkontrolujSeznamUdaju();

				string seznamUdaju2 = seznamUdaju;
				// Bez Aifo nejde (Smi) => pokud tam nebylo (pokud vubec byli zadany)
				if (seznamUdaju.ToString().ToLower().IndexOf("aifo") == -1)
				{
					seznamUdaju2 = seznamUdaju2.Trim() + " Aifo";
				}
				List<PrevodAifoType> list_prevodAifo = new List<PrevodAifoType>();
				int nLokalniAifo = 0;
				foreach (GString aifoGstr in aifo)
				{
					string aifoStr = aifoGstr;
					nLokalniAifo++;
					Telvovio.Iszr.Interface.PrevodAifoType prevodAifo = new PrevodAifoType();
					prevodAifo.GlobalniAifo = System.Convert.FromBase64String(aifoStr.ToString());
					prevodAifo.LokalniAifo = new LokalniAifoType();
					prevodAifo.LokalniAifo.Value = nLokalniAifo;
					list_prevodAifo.Add(prevodAifo);
				}

				iszrVstupniData.AutorizaceInfo = new AutorizaceType1
				{
					SeznamUdaju = seznamUdaju2
				};
				iszrVstupniData.MapaAifo = new MapaAifoType();
				iszrVstupniData.MapaAifo.Items = list_prevodAifo.ToArray();
				iszrVstupniData.MapaAifo.nacistData = true;
				iszrVstupniData.MapaAifo.nacistDataSpecified = true;
				iszrVstupniData.Zadost = new RobCtiHromadneAifo2TypeZadost();
				iszrVstupniData.Zadost.RobCtiHromadneAifo2Data = new RobCtiHromadneAifoDataType();
				return (iszr.IszrRobCtiHromadneAifo2(iszrVstupniData));
			}
			catch (GNonFatalException ex)
			{
				throw ex;
			}
			catch (System.Exception ex)
			{
				throw new GException(CHybaSluzby.Hc34200031, CHybaSluzby.Hc34200031, ex);
			}
		}

		[GTransactionException(CHybaSluzby.Hc34200091, CHybaSluzby.Hc34200091)]
		private void Trans_Commit_RobUlozOsobyHromadneAifo2(Telvovio.Iszr.Interface.RobCtiHromadneAifo2ResponseType parametry)
		{
			Telvovio.Iszr.Interface.RobCtiPodleUdajuDataResponseType osoby = VratRobCtiPodleUdajuOsoby(parametry.RobOdpoved.RobCtiHromadneAifo2DataResponse);
			GInt16 stavAifo = new GInt16(10);
			Dictionary<int, string> aifoMap = new Dictionary<int, string>();
			for (int i = 0; i < parametry.MapaAifo.Items.Length; i++)
			{
				aifoMap.Add(parametry.MapaAifo.Items[i].LokalniAifo.Value, System.Convert.ToBase64String(parametry.MapaAifo.Items[i].GlobalniAifo));
			}
			foreach (RobCtiPodleUdajuDataResponseTypeOsoba o in osoby.Osoba)
			{
				if (parametry.MapaAifo != null)
				{
					RobUlozOsobu(new GString(aifoMap[o.Aifo.Value]), o, parametry.OdpovedInfo, new GString("szrsrob"), stavAifo.Value, false);
					RobUlozOsobu(new GString(aifoMap[o.Aifo.Value]), o, parametry.OdpovedInfo, new GString("szrlrob"), stavAifo.Value, false);
				}
			}
		}

		/// <summary>
		/// RobUlozOsobyHromadneAifo - ULOZ O
		/// Tady ulozi do DB
		/// </summary>
		/// <param name="parametry">Parametry ulozeni</param>
		/// <param name="newTransaction">zda se ma ulozeni provest v nove transakci</param>
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[DebuggerNonUserCode]
		[GTransactionException(CHybaSluzby.Hc25600038, CHybaSluzby.Hc25600001)]
		public void RobUlozOsobyHromadneAifo(Telvovio.Iszr.Interface.RobCtiHromadneAifoResponseType parametry, bool newTransaction = false)
		{
			try
			{
				// Transakce je rozložena ? Pokud ano, je treba zajistit novy kontext
				if (newTransaction)
				{
					ReinitServerContext();
				}
				Trans_Commit_RobUlozOsobyHromadneAifo(parametry);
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
				throw new GException(CHybaSluzby.Hc25600038, CHybaSluzby.Hc25600001, ex);
			}
			finally
			{
				// Transakce je rozložena ? Pokud ano, je treba uvolnit aktualni spojeni do DB
				if (newTransaction)
				{
					CondDbDisconnect();
				}
			}
		}

		/// <summary>
		/// RobUlozOsobyHromadneAifo2 - ULOZ O
		/// Tady ulozi do DB
		/// </summary>
		/// <param name="parametry">Parametry ulozeni</param>
		/// <param name="newTransaction">zda se ma ulozeni provest v nove transakci</param>
		[GeneratedCode("GALServerGenerator482", "524.30.0.0")]
		[DebuggerNonUserCode]
		[GTransactionException(CHybaSluzby.Hc34200091, CHybaSluzby.Hc34200091)]
		public void RobUlozOsobyHromadneAifo2(Telvovio.Iszr.Interface.RobCtiHromadneAifo2ResponseType parametry, bool newTransaction = false)
		{
			try
			{
				// Transakce je rozložena ? Pokud ano, je treba zajistit novy kontext
				if (newTransaction)
				{
					ReinitServerContext();
				}
				Trans_Commit_RobUlozOsobyHromadneAifo2(parametry);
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
				throw new GException(CHybaSluzby.Hc34200091, CHybaSluzby.Hc34200091, ex);
			}
			finally
			{
				// Transakce je rozložena ? Pokud ano, je treba uvolnit aktualni spojeni do DB
				if (newTransaction)
				{
					CondDbDisconnect();
				}
			}
		}

	}
}
