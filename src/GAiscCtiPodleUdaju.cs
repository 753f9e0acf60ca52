/*
 * Looks up persons in a remote register by birth number, first name, surname, birth surname and
 * birth date, in two parallel variants that differ only in request and response types and error
 * codes. Each public lookup clears the shared data set field, calls a private method that builds
 * and sends the request, gathers status codes and descriptions into m_sErrInfoTxt, and stores the
 * found persons in a fresh transaction when the application status is Nalezen. The Data methods
 * wrap a lookup and hand back that field together with the status parts as out parameters. The
 * field is per instance, so each lookup replaces what the previous one left.
 */
using System;
using System.Collections.Generic;
using Telvovio.General.ApplicationServer;

using Telvovio.General;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRob.Server;

using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.GeneratedBy;

namespace Telvovio.SzrRob.Server
{
	public class GAiscCtiPodleUdaju : GAiscCommon, IGAiscCtiPodleUdaju, IGAiscCommon, IGSzrCommon, IGAppLogic, IGObject, GALServerGenerator482
	{
		#region IGAiscCtiPodleUdaju Members

		/// <summary>
		/// Holds the persons stored by the latest lookup on this instance; both lookups replace it
		/// with an empty set first, and the save methods replace it again with the filled set.
		/// </summary>
		private GSzrAiscDataSet m_oSzrAiscDataSet = new GSzrAiscDataSet();
		
		public GAiscCtiPodleUdaju()
		{
		}

		/// <summary>
		/// Runs the first-variant lookup and returns the raw response; persons found are saved as a
		/// side effect and left in m_oSzrAiscDataSet.
		/// </summary>
		public AiscCtiPodleUdajuResponseType AiscCtiPodleUdaju(GString rodneCislo, GString jmeno,
			GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
				AiscCtiPodleUdajuResponseType odpoved = new AiscCtiPodleUdajuResponseType();
				// The caller's dictionary is copied, so adding Pageid does not change it; if the
				// caller already supplies a Pageid key, Dictionary.Add throws ArgumentException,
				// which the catch below wraps in a GException.
				Dictionary<ParametryAsyncUlozeni, GString> paramAsyncPom = (paramAsync == null ? new Dictionary<ParametryAsyncUlozeni, GString>() : new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync));
				paramAsyncPom.Add(ParametryAsyncUlozeni.Pageid, "E163");

				// The persons of an earlier call are dropped, so the data set holds only this call's.
				m_oSzrAiscDataSet = new GSzrAiscDataSet();
				odpoved = this.AiscCtiPodleUdajuIszr(rodneCislo, jmeno, prijmeni, rodnePrijmeni, datumNarozeni);
				
				if (odpoved.OdpovedInfo != null)
				{
					// The text is rebuilt from the result code, then each non-null detail adds its
					// subcode and, if present, its description, all space-separated: code K with
					// one detail (S, "d") gives "K S d". With no OdpovedInfo the text keeps its
					// earlier value.
					m_sErrInfoTxt = odpoved.OdpovedInfo.Status.VysledekKod.ToString();
					if (odpoved.OdpovedInfo.Status.VysledekDetail != null)
					{
						for (int i = 0; i < odpoved.OdpovedInfo.Status.VysledekDetail.Length; i++)
						{
							if (odpoved.OdpovedInfo.Status.VysledekDetail[i] != null)
							{
								m_sErrInfoTxt += " " + odpoved.OdpovedInfo.Status.VysledekDetail[i].VysledekSubKod;
							}
							if (odpoved.OdpovedInfo.Status.VysledekDetail[i] != null && odpoved.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis != null)
							{
								m_sErrInfoTxt += " " + odpoved.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis;
							}
						}

					}
				
					if (odpoved.AiscOdpoved != null)
					{
						// The application status and its details are appended after the transport
						// status in the same way, so the text holds both levels in order.
						m_sErrInfoTxt += " " + odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekAiscKodType;
						if (odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail != null)
						{
							for (int i = 0; i < odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail.Length; i++)
							{
								if (odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail[i] != null)
								{
									m_sErrInfoTxt += " " + odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail[i].VysledekSubKod;
								}
								if (odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail[i] != null && odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail[i].VysledekPopis != null)
								{
									m_sErrInfoTxt += " " + odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail[i].VysledekPopis;
								}
							}

						}
					}
				}

				if (odpoved.AiscOdpoved != null)
				{
					// Persons are stored only when the application status is Nalezen and a person
					// list is present. Any other status leaves the data set empty.
					if (odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse != null && odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekAiscKodType == VysledekKodType.Nalezen)
					{
						if (odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse != null &&
							odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.SeznamOsob != null)
						{
							// Passing true makes the save open, commit and close its own
							// transaction; a failed save rolls back and the whole lookup fails.
							AiscUlozOsobuPodleUdaju(odpoved, true);
						}
					}
				}

				return odpoved;
			}
			catch (Exception ex)
			{
				// Every exception is wrapped here, including a GException already raised by the
				// request or the save.
				throw new GException(25600119, 25600054, ex);
			}
		}

		/// <summary>
		/// Callers that need only the stored persons use this; the two out values are the transport
		/// and application status of the same call.
		/// </summary>
		public GSzrAiscDataSet AiscCtiPodleUdajuData(GString rodneCislo, GString jmeno,
			GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni, out OdpovedInfoType odpovedInfo, out AiscAplikacniStatusType aiscAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
				AiscCtiPodleUdajuResponseType odpoved = AiscCtiPodleUdaju(rodneCislo, jmeno, prijmeni, rodnePrijmeni, datumNarozeni, paramAsync);
				odpovedInfo = odpoved.OdpovedInfo;

				// Out parameters must be assigned on every path, so the application status is null
				// when the response has no application part.
				aiscAplikacniStatus = null;

				if (odpoved.AiscOdpoved != null)
				{
					aiscAplikacniStatus = odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus;
				}

				// This returns the instance field. It holds persons only if this call stored some;
				// otherwise it is empty.
				return m_oSzrAiscDataSet;
			}
			catch (Exception ex)
			{
				throw new GException(25600120, 25600054, ex);
			}
		}

		/// <summary>
		/// Second variant of the lookup, with its own response types and error codes, and the same
		/// reset, status text and save flow as the first.
		/// </summary>
		public AiscCtiPodleUdaju2ResponseType AiscCtiPodleUdaju2(GString rodneCislo, GString jmeno,
			GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
				AiscCtiPodleUdaju2ResponseType odpoved = new AiscCtiPodleUdaju2ResponseType();
				Dictionary<ParametryAsyncUlozeni, GString> paramAsyncPom = (paramAsync == null ? new Dictionary<ParametryAsyncUlozeni, GString>() : new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync));
				// As in the first variant, a Pageid key already in the caller's dictionary makes
				// Add throw, and the lookup fails with a wrapped GException.
				paramAsyncPom.Add(ParametryAsyncUlozeni.Pageid, "E174");

				// The persons of an earlier call are dropped, so the data set holds only this call's.
				m_oSzrAiscDataSet = new GSzrAiscDataSet();
				odpoved = this.AiscCtiPodleUdaju2Iszr(rodneCislo, jmeno, prijmeni, rodnePrijmeni, datumNarozeni);

				if (odpoved.OdpovedInfo != null)
				{
					// Builds the status text exactly as the first variant does: result code, then
					// detail subcodes and descriptions, then the application status and its
					// details.
					m_sErrInfoTxt = odpoved.OdpovedInfo.Status.VysledekKod.ToString();
					if (odpoved.OdpovedInfo.Status.VysledekDetail != null)
					{
						for (int i = 0; i < odpoved.OdpovedInfo.Status.VysledekDetail.Length; i++)
						{
							if (odpoved.OdpovedInfo.Status.VysledekDetail[i] != null)
							{
								m_sErrInfoTxt += " " + odpoved.OdpovedInfo.Status.VysledekDetail[i].VysledekSubKod;
							}
							if (odpoved.OdpovedInfo.Status.VysledekDetail[i] != null && odpoved.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis != null)
							{
								m_sErrInfoTxt += " " + odpoved.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis;
							}
						}

					}

					if (odpoved.AiscOdpoved != null)
					{
						m_sErrInfoTxt += " " + odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekAiscKodType;
						if (odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail != null)
						{
							for (int i = 0; i < odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail.Length; i++)
							{
								if (odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail[i] != null)
								{
									m_sErrInfoTxt += " " + odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail[i].VysledekSubKod;
								}
								if (odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail[i] != null && odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail[i].VysledekPopis != null)
								{
									m_sErrInfoTxt += " " + odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekDetail[i].VysledekPopis;
								}
							}

						}
					}
				}

				if (odpoved.AiscOdpoved != null)
				{
					// Persons are stored only for the Nalezen status with a non-null person list.
					// Otherwise the data set held by this instance stays empty.
					if (odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse != null && odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekAiscKodType == VysledekKodType.Nalezen)
					{
						if (odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse != null &&
							odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.SeznamOsob != null)
						{
							AiscUlozOsobuPodleUdaju2(odpoved, true);
						}
					}
				}

				return odpoved;
			}
			catch (Exception ex)
			{
				// Any failure, even a GException from the request or the save, becomes a new
				// GException with this variant's codes.
				throw new GException(34200029, 34200029, ex);
			}
		}

		public GSzrAiscDataSet AiscCtiPodleUdaju2Data(GString rodneCislo, GString jmeno,
			GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni, out OdpovedInfoType odpovedInfo, out AiscAplikacniStatusType2 aiscAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
				// The call below resets m_oSzrAiscDataSet and fills it only on a Nalezen result,
				// so the returned set reflects this call alone.
				AiscCtiPodleUdaju2ResponseType odpoved = AiscCtiPodleUdaju2(rodneCislo, jmeno, prijmeni, rodnePrijmeni, datumNarozeni, paramAsync);
				odpovedInfo = odpoved.OdpovedInfo;

				aiscAplikacniStatus = null;

				if (odpoved.AiscOdpoved != null)
				{
					aiscAplikacniStatus = odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus;
				}

				// This returns the field: the persons found and saved by this call, or none.
				return m_oSzrAiscDataSet;
			}
			catch (Exception ex)
			{
				throw new GException(34200028, 34200028, ex);
			}
		}

		/// <summary>
		/// Builds and sends the first-variant request; the client gets this instance's register and
		/// call-log configuration before use, and the authorization carries the data list returned
		/// by NactiAZkontrolujSeznamUdaju.
		/// </summary>
		private AiscCtiPodleUdajuResponseType AiscCtiPodleUdajuIszr(GString rodneCislo, GString jmeno,
			GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni)
		{
			try
			{
				AiscCtiPodleUdajuResponseType odpoved = new AiscCtiPodleUdajuResponseType();

				AiscCtiPodleUdajuType vstup = new AiscCtiPodleUdajuType();

				GIszrAiscCtiPodleUdaju oInter = new GIszrAiscCtiPodleUdaju();
				oInter.SetConfig(m_iszrConfig);
				oInter.SetCallLogConfig(m_iszrCallLogConfig);

				GString sSeznamUdaju = this.NactiAZkontrolujSeznamUdaju();
				vstup.AutorizaceInfo = new AutorizaceType
				{
					SeznamUdaju = new AutorizaceTypeSeznamUdaju { RobSeznamUdaju = sSeznamUdaju }
				};

				// Caps the answer at 10 records; the Specified flag must be set, otherwise the
				// serialized request leaves the limit out.
				vstup.AutorizaceInfo.MaximalniPocetZaznamu = 10;
				vstup.AutorizaceInfo.MaximalniPocetZaznamuSpecified = true;

				vstup.Zadost = new AiscCtiPodleUdajuTypeZadost();
				vstup.Zadost.AiscCtiPodleUdajuData = new AiscCtiPodleUdajuDataType();

				// Gender is not sent, and names are compared ignoring diacritics, so the search
				// uses only the fields filled below.
				vstup.Zadost.AiscCtiPodleUdajuData.PohlaviSpecified = false;
				vstup.Zadost.AiscCtiPodleUdajuData.typPorovnani = TypPorovnaniType.PorovnaniBezDiakritiky;
				vstup.Zadost.AiscCtiPodleUdajuData.TypOvm = ServerContext.GetSharedLogic().IszrTypOvmAisc;

				#region Vyplneni dat
				
				// Each criterion is set only when given, so empty inputs do not narrow the search.
				if (!rodneCislo.IsNullOrEmpty)
				{
					// A birth number longer than six characters without a slash gets one after the
					// sixth: "1234567890" becomes "123456/7890". Six characters or fewer, or a
					// value already containing a slash, pass unchanged.
					if(rodneCislo.BaseValue.Length > 6 && !rodneCislo.BaseValue.Contains("/"))
					{
						rodneCislo = rodneCislo.BaseValue.Substring(0, 6) + "/" + rodneCislo.BaseValue.Substring(6);
					}
					vstup.Zadost.AiscCtiPodleUdajuData.RodneCislo = rodneCislo;
				}
				if (!jmeno.IsNullOrEmpty)
				{
					vstup.Zadost.AiscCtiPodleUdajuData.Jmeno = jmeno;
				}
				if (!prijmeni.IsNullOrEmpty)
				{
					vstup.Zadost.AiscCtiPodleUdajuData.Prijmeni = prijmeni;
				}
				if (!rodnePrijmeni.IsNullOrEmpty)
				{
					vstup.Zadost.AiscCtiPodleUdajuData.RodnePrijmeni = rodnePrijmeni;
				}
				if (!datumNarozeni.IsNull)
				{
					// The date goes out as day.month.year text in the datum choice element; 5
					// March 2001 is sent as "05.03.2001".
					GString sDatum = datumNarozeni.ToString("dd.MM.yyyy");
					vstup.Zadost.AiscCtiPodleUdajuData.DatumNarozeni = new DatumNarozeni()
					{
						ItemsElementName = new ItemsChoiceType2[] { ItemsChoiceType2.datum },
						Items = new object[] { sDatum.ToString() }
					};
				}

				#endregion

				odpoved = oInter.IszrAiscCtiPodleUdaju(vstup);
				return odpoved;
			}
			catch (Exception ex)
			{
				// Failures while building or sending the request surface with these codes; the
				// public lookup wraps them once more.
				throw new GException(25600121, 25600055, ex);
			}
		}


		#region AiscUlozOsobuPodleUdaju

		/// <summary>
		/// Fills the data set from the response, keeps it in the field, then saves it twice, first
		/// with "szrlisc" and then with "szrsisc", in that order, inside the caller's transaction.
		/// </summary>
		[GTransactionException(25600122, 25600026, typeof(GException))]
		private void Trans_Commit_AiscUlozOsobuPodleUdaju(AiscCtiPodleUdajuResponseType parametry)
		{
			m_oSzrAiscDataSet = this.NaplnDataSetAiscCtiPodleUdaju(parametry);
			this.AiscUlozOsobu(m_oSzrAiscDataSet, new GString("szrlisc"), false);
			this.AiscUlozOsobu(m_oSzrAiscDataSet, new GString("szrsisc"), false);
		}

		/// <summary>
		/// With newTransaction true the method owns the transaction: it reinitializes the server
		/// context, commits on success, rolls back on any exception and always disconnects. With
		/// false, the caller decides about commit and rollback.
		/// </summary>
		[GTransactionException(25600122, 25600026, typeof(GException))]
		public void AiscUlozOsobuPodleUdaju(AiscCtiPodleUdajuResponseType parametry, bool newTransaction = false)
		{
			try
			{
				if (newTransaction)
					ReinitServerContext();

				Trans_Commit_AiscUlozOsobuPodleUdaju(parametry);

				if (newTransaction)
					Commit();
			}
			catch (GException)
			{
				if (newTransaction)
					Rollback();
				// A GException is rethrown unchanged so its codes survive; other exceptions are
				// wrapped below.
				throw;
			}
			catch (Exception ex)
			{
				if (newTransaction)
					Rollback();
				throw new GException(25600122, 25600026, ex);
			}
			finally
			{
				if (newTransaction)
					CondDbDisconnect();
			}
		}

		#endregion

		/// <summary>
		/// Mirrors the first-variant request builder with the second-variant types: same record cap
		/// of 10, omitted gender, diacritics-insensitive comparison, birth-number slash rule and
		/// date format.
		/// </summary>
		private AiscCtiPodleUdaju2ResponseType AiscCtiPodleUdaju2Iszr(GString rodneCislo, GString jmeno,
			GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni)
		{
			try
			{
				AiscCtiPodleUdaju2ResponseType odpoved = new AiscCtiPodleUdaju2ResponseType();

				AiscCtiPodleUdaju2Type vstup = new AiscCtiPodleUdaju2Type();

				GIszrAiscCtiPodleUdaju2 oInter = new GIszrAiscCtiPodleUdaju2();
				oInter.SetConfig(m_iszrConfig);
				oInter.SetCallLogConfig(m_iszrCallLogConfig);

				GString sSeznamUdaju = this.NactiAZkontrolujSeznamUdaju();
				vstup.AutorizaceInfo = new AutorizaceType
				{
					SeznamUdaju = new AutorizaceTypeSeznamUdaju { RobSeznamUdaju = sSeznamUdaju }
				};

				vstup.AutorizaceInfo.MaximalniPocetZaznamu = 10;
				vstup.AutorizaceInfo.MaximalniPocetZaznamuSpecified = true;

				vstup.Zadost = new AiscCtiPodleUdaju2TypeZadost();
				vstup.Zadost.AiscCtiPodleUdajuData = new AiscCtiPodleUdajuDataType1();

				vstup.Zadost.AiscCtiPodleUdajuData.PohlaviSpecified = false;
				vstup.Zadost.AiscCtiPodleUdajuData.typPorovnani = TypPorovnaniType2.PorovnaniBezDiakritiky;
				vstup.Zadost.AiscCtiPodleUdajuData.TypOvm = ServerContext.GetSharedLogic().IszrTypOvmAisc;

				#region Vyplneni dat

				if (!rodneCislo.IsNullOrEmpty)
				{
					if (rodneCislo.BaseValue.Length > 6 && !rodneCislo.BaseValue.Contains("/"))
					{
						// Same normalization as the first variant: a slash is inserted after the
						// sixth character when the value is longer and has none.
						rodneCislo = rodneCislo.BaseValue.Substring(0, 6) + "/" + rodneCislo.BaseValue.Substring(6);
					}
					vstup.Zadost.AiscCtiPodleUdajuData.RodneCislo = rodneCislo;
				}
				if (!jmeno.IsNullOrEmpty)
				{
					vstup.Zadost.AiscCtiPodleUdajuData.Jmeno = jmeno;
				}
				if (!prijmeni.IsNullOrEmpty)
				{
					vstup.Zadost.AiscCtiPodleUdajuData.Prijmeni = prijmeni;
				}
				if (!rodnePrijmeni.IsNullOrEmpty)
				{
					vstup.Zadost.AiscCtiPodleUdajuData.RodnePrijmeni = rodnePrijmeni;
				}
				if (!datumNarozeni.IsNull)
				{
					GString sDatum = datumNarozeni.ToString("dd.MM.yyyy");
                    vstup.Zadost.AiscCtiPodleUdajuData.DatumNarozeni = new DatumNarozeni2()
					{
                        ItemsElementName = new ItemsChoiceType4[] { ItemsChoiceType4.datum },
						Items = new object[] { sDatum.ToString() }
					};
				}

				#endregion

				// The response goes back unchanged; status handling and saving happen in
				// AiscCtiPodleUdaju2.
				odpoved = oInter.IszrAiscCtiPodleUdaju2(vstup);
				return odpoved;
			}
			catch (Exception ex)
			{
                throw new GException(34200030, 34200030, ex);
			}
		}


		#region AiscUlozOsobuPodleUdaju2

		/// <summary>
		/// Second-variant save body: fills the field from the response, then saves it with
		/// "szrlisc" and then "szrsisc" through AiscUlozOsobu2.
		/// </summary>
		[GTransactionException(34200010, 34200010, typeof(GException))]
		private void Trans_Commit_AiscUlozOsobuPodleUdaju2(AiscCtiPodleUdaju2ResponseType parametry)
		{
			m_oSzrAiscDataSet = this.NaplnDataSetAiscCtiPodleUdaju2(parametry);
			this.AiscUlozOsobu2(m_oSzrAiscDataSet, new GString("szrlisc"), false);
			this.AiscUlozOsobu2(m_oSzrAiscDataSet, new GString("szrsisc"), false);
		}

		/// <summary>
		/// Transaction handling matches the first variant: it owns context, commit, rollback and
		/// disconnect only when newTransaction is true.
		/// </summary>
		[GTransactionException(34200010, 34200010, typeof(GException))]
		public void AiscUlozOsobuPodleUdaju2(AiscCtiPodleUdaju2ResponseType parametry, bool newTransaction = false)
		{
			try
			{
				if (newTransaction)
					ReinitServerContext();

				Trans_Commit_AiscUlozOsobuPodleUdaju2(parametry);

				if (newTransaction)
					Commit();
			}
			catch (GException)
			{
				if (newTransaction)
					Rollback();
				throw;
			}
			catch (Exception ex)
			{
				if (newTransaction)
					Rollback();
                // Non-GException failures are wrapped with this variant's save code, and the
                // rollback above has already run.
                throw new GException(34200010, 34200010, ex);
			}
			finally
			{
				if (newTransaction)
					CondDbDisconnect();
			}
		}

		#endregion

		#endregion
	}
}
