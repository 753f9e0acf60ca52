/*
 * Reads a person from an external service by the agenda identifier aifo, in two variants that
 * differ only in request and response types and error codes. Each public read method resets the
 * shared data set field and calls its Iszr method, which checks the licence, builds the request
 * and calls the service. It then turns the returned statuses into the m_sErrInfoTxt text and, on
 * an OK application status, hands the response to the store step. The commit methods fill
 * m_oSzrAiscDataSet and save it to "szrlisc" and then "szrsisc". The Data wrappers return that
 * field right after the read, so they rely on the read having just reset and filled it.
 */
using Telvovio.General.ApplicationServer;
using Telvovio.General.ApplicationInterface;
using Telvovio.General;
using System;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.SzrRob.Interface;
using Telvovio.Gin.Server;
using System.Collections.Generic;

namespace Telvovio.SzrRob.Server
{
	/// <summary>
	/// Třída implementující metody rozhraní IGAiscCtiAifo pro aplikační logiku v serverové části aplikace.
	/// </summary>
	public partial class GAiscCtiAifo : GAiscCommon, IGAiscCtiAifo
	{
		/// <summary>
		/// One instance field shared by every call. It holds the person of the latest successful
		/// read, and only the two commit methods fill it.
		/// </summary>
		private GSzrAiscDataSet m_oSzrAiscDataSet = new GSzrAiscDataSet();


		/// <param name="aifo">Agendový identifikátor fyzické osoby získaný z informačního systému veřejné správy.</param>
		public AiscCtiAifoResponseType AiscCtiAifo(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
				AiscCtiAifoResponseType vysledek = new AiscCtiAifoResponseType();
				Dictionary<ParametryAsyncUlozeni, GString> _param;

				if (paramAsync != null)
					_param = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
				else
					_param = new Dictionary<ParametryAsyncUlozeni, GString>();

				// Copying first keeps the caller's dictionary unchanged. Dictionary.Add throws
				// ArgumentException when the caller already supplied _KodAppData_, and the catch
				// below wraps that.
				_param.Add(ParametryAsyncUlozeni._KodAppData_, new GString("E162"));

				// The person of an earlier call is dropped, so the data set holds only this call's.
				m_oSzrAiscDataSet = new GSzrAiscDataSet();
				vysledek = AiscCtiAifoIszr(aifo);

				if (vysledek.OdpovedInfo != null)
				{
					// The text is built only when OdpovedInfo is present; otherwise m_sErrInfoTxt
					// keeps its earlier value. Parts are joined by spaces: top-level code, each
					// detail's subcode and description, then the application code and its details.
					// Example: top code K, one detail with subcode S and no description,
					// application code A gives "K S A".
					m_sErrInfoTxt = vysledek.OdpovedInfo.Status.VysledekKod.ToString();
					if (vysledek.OdpovedInfo.Status.VysledekDetail != null)
					{
						for (int i = 0; i < vysledek.OdpovedInfo.Status.VysledekDetail.Length; i++)
						{
							// Null detail entries add nothing, and a description is added only
							// when it is present.
							if (vysledek.OdpovedInfo.Status.VysledekDetail[i] != null)
								m_sErrInfoTxt += " " + vysledek.OdpovedInfo.Status.VysledekDetail[i].VysledekSubKod.ToString();
							if (vysledek.OdpovedInfo.Status.VysledekDetail[i] != null && vysledek.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis != null)
								m_sErrInfoTxt += " " + vysledek.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis.ToString();
						}
					}
				
					if(vysledek.AiscOdpoved != null)
					{
						// A non-null AiscOdpoved is taken to carry AiscCtiAifoDataResponse and
						// AiscAplikacniStatus. A null there throws NullReferenceException, which
						// the catch wraps.
						m_sErrInfoTxt += " " + vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekAiscKodType.ToString();

						if (vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail != null)
						{
							for (int i = 0; i < vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail.Length; i++)
							{
								if (vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail[i] != null)
									m_sErrInfoTxt += " " + vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail[i].VysledekSubKod.ToString();
								if (vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail[i] != null && vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail[i].VysledekPopis != null)
									m_sErrInfoTxt += " " + vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail[i].VysledekPopis.ToString();
							}
						}
					}
				}

				// Person data is stored only when the application status is OK. Any other status
				// returns the response unchanged, writes nothing and leaves the data set empty.
				if (vysledek.AiscOdpoved != null)
				{
					if (vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekAiscKodType == VysledekKodType.OK)
					{
						AiscUlozOsobuAifo(aifo, vysledek, true);
					}
				}
				else if (!m_iszrConfig.WS_SyncMode)
				{
					VysledekKodType status = vysledek.OdpovedInfo.Status.VysledekKod;
				}

				return vysledek;
			}
			catch (Exception eEx)
			{
				// Every failure comes out under this code pair, including the licence errors of
				// AiscCtiAifoIszr and errors from the store step.
				throw new GException(25600064, 25600025, eEx);
			}
		}

		public GSzrAiscDataSet AiscCtiAifoData(GString aifo, out OdpovedInfoType odpovedInfo, out AiscAplikacniStatusType aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
				// The read resets and possibly fills m_oSzrAiscDataSet, and both out values come
				// from this same response.
				AiscCtiAifoResponseType vysledek = AiscCtiAifo(aifo, paramAsync);
				odpovedInfo = vysledek.OdpovedInfo;
				if (vysledek.AiscOdpoved != null)
				{
					// aisAplikacniStatus is null whenever the response has no application part.
					aisAplikacniStatus = vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus;
				}
				else
				{
					aisAplikacniStatus = null;
				}
				// This returns the field filled by the commit step. When nothing was stored in
				// this call, it is empty.
				return m_oSzrAiscDataSet;
			}
			catch (Exception eEx)
			{
				// On failure the method exits by throwing, so callers get no usable out values.
				throw new GException(25600081, 25600006, eEx);
			}
		}



		/// <param name="aifo">Agendový identifikátor fyzické osoby získaný z informačního systému veřejné správy.</param>
		public AiscCtiAifo2ResponseType1 AiscCtiAifo2(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
				AiscCtiAifo2ResponseType1 vysledek = new AiscCtiAifo2ResponseType1();
				Dictionary<ParametryAsyncUlozeni, GString> _param;

				if (paramAsync != null)
					_param = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
				else
					_param = new Dictionary<ParametryAsyncUlozeni, GString>();

				// Same as the first version, with E173 as the added value; a duplicate key throws
				// here too.
				_param.Add(ParametryAsyncUlozeni._KodAppData_, new GString("E173"));

				// As in the first version, the data set starts empty on every call.
				m_oSzrAiscDataSet = new GSzrAiscDataSet();
				vysledek = AiscCtiAifo2Iszr(aifo);

				if (vysledek.OdpovedInfo != null)
				{
					m_sErrInfoTxt = vysledek.OdpovedInfo.Status.VysledekKod.ToString();
					if (vysledek.OdpovedInfo.Status.VysledekDetail != null)
					{
						for (int i = 0; i < vysledek.OdpovedInfo.Status.VysledekDetail.Length; i++)
						{
							if (vysledek.OdpovedInfo.Status.VysledekDetail[i] != null)
								m_sErrInfoTxt += " " + vysledek.OdpovedInfo.Status.VysledekDetail[i].VysledekSubKod.ToString();
							if (vysledek.OdpovedInfo.Status.VysledekDetail[i] != null && vysledek.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis != null)
								m_sErrInfoTxt += " " + vysledek.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis.ToString();
						}
					}

					if (vysledek.AiscOdpoved != null)
					{
						m_sErrInfoTxt += " " + vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekAiscKodType.ToString();

						if (vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail != null)
						{
							for (int i = 0; i < vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail.Length; i++)
							{
								if (vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail[i] != null)
									m_sErrInfoTxt += " " + vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail[i].VysledekSubKod.ToString();
								if (vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail[i] != null && vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail[i].VysledekPopis != null)
									m_sErrInfoTxt += " " + vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekDetail[i].VysledekPopis.ToString();
							}
						}
					}
				}


				if (vysledek.AiscOdpoved != null)
				{
					if (vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus.VysledekAiscKodType == VysledekKodType.OK)
					{
						AiscUlozOsobuAifo2(aifo, vysledek, true);
					}
				}
				return vysledek;
			}
			catch (Exception eEx)
			{
				// Unlike the first version, both slots of the exception carry the same code.
				throw new GException(34200012, 34200012, eEx);
			}
		}

		public GSzrAiscDataSet AiscCtiAifo2Data(GString aifo, out OdpovedInfoType odpovedInfo, out AiscAplikacniStatusType2 aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
				AiscCtiAifo2ResponseType1 vysledek = AiscCtiAifo2(aifo, paramAsync);
				odpovedInfo = vysledek.OdpovedInfo;
				if (vysledek.AiscOdpoved != null)
				{
					aisAplikacniStatus = vysledek.AiscOdpoved.AiscCtiAifoDataResponse.AiscAplikacniStatus;
				}
				else
				{
					aisAplikacniStatus = null;
				}
				// Same rule as the first version: without a successful store, the returned data
				// set is empty.
				return m_oSzrAiscDataSet;
			}
			catch (Exception eEx)
			{
				throw new GException(34200013, 34200013, eEx);
			}
		}




		private AiscCtiAifoResponseType AiscCtiAifoIszr(GString aifo)
		{
			// The licence check sits outside the try, so its errors are not wrapped as 25600063
			// here, though the caller still wraps them. Under "DEMO" both checks are skipped.
			// Otherwise "303" is tested first, so when both certificates are missing 25600076 is
			// raised.
			if (SessionInfo.LicAdr != (GString)"DEMO")
			{
				if (!SharedLogic.LicencniCertifikatExists((GString)"1100", (GString)"303"))
				{
					throw new GException(25600076, 25600034);
				}
				else if (!SharedLogic.LicencniCertifikatExists((GString)"1100", (GString)"308"))
				{
					throw new GException(25600077, 25600035);
				}
			}
			try
			{
				AiscCtiAifoType vstupniParametr = new AiscCtiAifoType();
				GIszrAiscCtiAifo oIszrAiscCtiAifo = new GIszrAiscCtiAifo();
				oIszrAiscCtiAifo.SetConfig(m_iszrConfig);
				oIszrAiscCtiAifo.SetCallLogConfig(m_iszrCallLogConfig);

				// A failure in reading or checking the data-item list is wrapped as 25600063.
				GString pomSeznamUdaju = this.NactiAZkontrolujSeznamUdaju();

				// Limits the answer to 10 records; the Specified flag makes the XML serializer
				// send that optional value.
				vstupniParametr.AutorizaceInfo = new AutorizaceType()
				{
					SeznamUdaju = new AutorizaceTypeSeznamUdaju()
					{
						RobSeznamUdaju = pomSeznamUdaju
					},
					MaximalniPocetZaznamu = 10,
					MaximalniPocetZaznamuSpecified = true
				};
				vstupniParametr.Zadost = new AiscCtiAifoTypeZadost();
				vstupniParametr.Zadost.AiscCtiAifoData = new AiscCtiAifoDataType();
				// The request names the person by local identifier 1, and the map entry below
				// links local 1 to the global identifier, so both numbers must match.
				vstupniParametr.Zadost.AiscCtiAifoData.Aifo = new LokalniAifoType() { Value = 1 };
				vstupniParametr.Zadost.AiscCtiAifoData.TypOvm = ServerContext.GetSharedLogic().IszrTypOvmAisc;

				vstupniParametr.MapaAifo = new MapaAifoType();
				// aifo must be valid Base64 text. Otherwise Convert.FromBase64String throws
				// FormatException, which is wrapped below.
				vstupniParametr.MapaAifo.Items = new PrevodAifoType[1] { new PrevodAifoType() { LokalniAifo = new LokalniAifoType() { Value = 1 }, GlobalniAifo = Convert.FromBase64String(aifo) } };
				// Asks for data together with the map; without the Specified flag the serializer
				// would leave nacistData out.
				vstupniParametr.MapaAifo.nacistData = true;
				vstupniParametr.MapaAifo.nacistDataSpecified = true;

				// The response comes back as it is; the caller reads its statuses.
				return oIszrAiscCtiAifo.IszrAiscCtiAifo(vstupniParametr);
			}
			catch (Exception eEx)
            {
                throw new GException(25600063, 25600025, eEx);
            }
		}


		[GTransactionException(25600065, 25600026, typeof(GException))]
		private void Trans_Commit_AiscUlozOsobuAifo(GString aifo, AiscCtiAifoResponseType parametry)
		{
			// Osoba is read with no check, because the caller reaches this step only after an OK
			// application status. The field is set before both saves, so a failing save leaves it
			// filled even though the read then throws.
			m_oSzrAiscDataSet = this.NaplnDataSetAisc(aifo, parametry.AiscOdpoved.AiscCtiAifoDataResponse.Osoba, parametry.OdpovedInfo);
			// The same data set is saved twice with false, first to "szrlisc" and then to
			// "szrsisc".
			this.AiscUlozOsobu(m_oSzrAiscDataSet, new GString("szrlisc"), false);
			this.AiscUlozOsobu(m_oSzrAiscDataSet, new GString("szrsisc"), false);
		}


		private AiscCtiAifo2ResponseType1 AiscCtiAifo2Iszr(GString aifo)
		{
			// Same licence rule as the first version; with both certificates missing, 34200014 is
			// raised.
			if (SessionInfo.LicAdr != (GString)"DEMO")
			{
				if (!SharedLogic.LicencniCertifikatExists((GString)"1100", (GString)"303"))
				{
					throw new GException(34200014, 34200014);
				}
				else if (!SharedLogic.LicencniCertifikatExists((GString)"1100", (GString)"308"))
				{
					throw new GException(34200015, 34200015);
				}
			}
			try
			{
				AiscCtiAifo2Type1 vstupniParametr = new AiscCtiAifo2Type1();
				GIszrAiscCtiAifo2 oIszrAiscCtiAifo = new GIszrAiscCtiAifo2();
				oIszrAiscCtiAifo.SetConfig(m_iszrConfig);
                oIszrAiscCtiAifo.SetCallLogConfig(m_iszrCallLogConfig);

                GString pomSeznamUdaju = this.NactiAZkontrolujSeznamUdaju();

				// Unlike the first version, the data-item list goes straight into SeznamUdaju with
				// no wrapper object.
				vstupniParametr.AutorizaceInfo = new AutorizaceType1()
				{
					SeznamUdaju = pomSeznamUdaju,
					MaximalniPocetZaznamu = 10,
					MaximalniPocetZaznamuSpecified = true
				};
				vstupniParametr.Zadost = new AiscCtiAifo2TypeZadost1();
				vstupniParametr.Zadost.AiscCtiAifoData = new AiscCtiAifoDataType1();
				vstupniParametr.Zadost.AiscCtiAifoData.Aifo = new LokalniAifoType() { Value = 1 };
				vstupniParametr.Zadost.AiscCtiAifoData.TypOvm = ServerContext.GetSharedLogic().IszrTypOvmAisc;

				vstupniParametr.MapaAifo = new MapaAifoType();
				// Same Base64 requirement on aifo as in the first version.
				vstupniParametr.MapaAifo.Items = new PrevodAifoType[1] { new PrevodAifoType() { LokalniAifo = new LokalniAifoType() { Value = 1 }, GlobalniAifo = Convert.FromBase64String(aifo) } };
				vstupniParametr.MapaAifo.nacistData = true;
				vstupniParametr.MapaAifo.nacistDataSpecified = true;

				return oIszrAiscCtiAifo.IszrAiscCtiAifo2(vstupniParametr);
			}
			catch (Exception eEx)
			{
				throw new GException(34200016, 34200016, eEx);
			}
		}


		[GTransactionException(34200017, 34200018, typeof(GException))]
		private void Trans_Commit_AiscUlozOsobuAifo2(GString aifo, AiscCtiAifo2ResponseType1 parametry)
		{
			// Maps each local identifier in the response to its global identifier, encoded back to
			// Base64 text like aifo. Example: one entry with local 1 and bytes B gives {1: Base64
			// of B}. A repeated local value makes Add throw ArgumentException.
			Dictionary<int, string> mapaAifo = new Dictionary<int, string>();
			for (int i = 0; i < parametry.MapaAifo.Items.Length; i++)
			{
				mapaAifo.Add(parametry.MapaAifo.Items[i].LokalniAifo.Value, Convert.ToBase64String(parametry.MapaAifo.Items[i].GlobalniAifo));
			}

			// Unlike the first version, the local-to-global map is passed along with the person
			// and the status.
			m_oSzrAiscDataSet = this.NaplnDataSetAisc2(aifo, parametry.AiscOdpoved.AiscCtiAifoDataResponse.Osoba, parametry.OdpovedInfo, mapaAifo);
			this.AiscUlozOsobu2(m_oSzrAiscDataSet, new GString("szrlisc"), false);
			this.AiscUlozOsobu2(m_oSzrAiscDataSet, new GString("szrsisc"), false);
		}
	}
}
