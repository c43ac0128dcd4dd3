/*
 * Builds three PDF reports, each by filling the tables of a DataSet and passing it with a report
 * template and a timestamped file name to AppUtil.reportLoadAndExportToDisk. The cheque details
 * report puts cheque rows from two lists into one table. It then adds one deposit header row and
 * one cheque amount row, taken from a deposit when depId is positive, or else from a cash drawer.
 * The payment receipt takes a header row from the cart's location and the payment date, then adds
 * one row per payment type from a query DataSet. The transaction enquiry gathers cash drawer query
 * results into one detail object and has CreateDynamicTable build the DataSet. The cheque report
 * alone reads and sets the shared fields IsPrintRequired, ElectronicDeliveryType,
 * ElectronicDeliveryDetails and message. Each method logs any exception and rethrows it wrapped,
 * with the original as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Util
{
	public partial class EntGenerateReport
	{
		/// <summary>
		/// Returns the built report path even when the export reports an error; the outcome text is
		/// left in the message field. recordFound is only ever set to true, and only by a non-empty
		/// CAD list, so otherwise the caller's value stands.
		/// </summary>
		public string generateChequeDetailsReport(List<CheckDetailVO> checkDetailVoCad, List<CheckDetailVO> checkDetailVoUsd, List<CheckDetailVO> eftDetailVoCad, List<CheckDetailVO> eftDetailVoUsd, int depId, int cashDrId, ref Boolean recordFound, String reportName, SessionContext context,bool isdepositpage = false)
		{
			logger.debug("Entering EntGenerateReport.generateChequeDetailsReport()");
			// The timestamp with milliseconds (day.month.year.hour.minute.second.millisecond)
			// forms the variable part of the file name.
			string appUser = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff");
			String path = ReportFolderPath.Enterprise.ChequeDetailsPdfFilePath;
			String fileName = path + "ENT" + appUser;
			fileName = AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, context.getUserId());
			Boolean isError = false;
			AppErrors appErrors = new AppErrors();

			try
			{
				// The folder must exist before the export writes the PDF into it.
				if (!System.IO.Directory.Exists(path))
				{
					System.IO.Directory.CreateDirectory(path);
				}

				DataSet dataSetChequeDetails = new DataSet();
				// The schema defines the named tables; if a name is missing, the lookup gives null
				// and the first NewRow call throws inside the try.
				dataSetChequeDetails.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
				DataTable dtUniqueChequeCAD = dataSetChequeDetails.Tables["ChequeDetails_CAD"];
				DataTable dtDeposit = dataSetChequeDetails.Tables["Deposit_Info"];
				DataTable dtUniqueCheckUSD = dataSetChequeDetails.Tables["ChequeDetails_USD"];
				DataTable dtCashDrawerSummary_User = dataSetChequeDetails.Tables["Summary_Int_Ext_user"];

				if (checkDetailVoCad.Count > 0)
				{
					recordFound = true;
					// Each CAD cheque becomes one row; the amount goes through ConvertToDecimal
					// and is stored as text.
					foreach (CheckDetailVO envCad in checkDetailVoCad)              //CAD Cheque Details
					{
						DataRow dr = dtUniqueChequeCAD.NewRow();
						dr["PaymentType_CAD"] = envCad.PayTypeDesc;
						dr["PayerCustName_CAD"] = envCad.PayerCustName;
						dr["ChequeNbr_CAD"] = envCad.CheckNbr.ToString();
						dr["ChequeAmt_CAD"] = StringUtil.ConvertToDecimal(envCad.CheckAmt).ToString();
						dr["PaymentDt_CAD"] = StringUtil.DateToString(envCad.PayDt);
						dr["flag"] = "CAD Cheque Details";
						// The currency label is shown only under Canadian jurisdiction, built from
						// the resource label and the cheque's flag.
						if (Constants.IsCanadianJurisdiction == true)
						{
							dr["CurrencyType"] = AppResources.lblChequeDetail + " (" + envCad.flag + "):";  //"CurrencyType"
						}
						else
						{
							dr["CurrencyType"] = "";
						}
						dtUniqueChequeCAD.Rows.Add(dr);
					}
				}
				else
				{
					// An empty CAD list still yields one placeholder row with blank text and a
					// zero amount, so the CAD section has a row to show.
					DataRow dr = dtUniqueChequeCAD.NewRow();
					dr["PaymentType_CAD"] = string.Empty;
					dr["PayerCustName_CAD"] = string.Empty;
					dr["ChequeNbr_CAD"] = string.Empty;
					dr["ChequeAmt_CAD"] = 0.0;
					dr["PaymentDt_CAD"] = string.Empty;
					dr["flag"] = "CAD Cheque Details";
					dr["CurrencyType"] = string.Empty;
					dtUniqueChequeCAD.Rows.Add(dr);
				}

				if (checkDetailVoUsd.Count > 0)
				{
					// USD cheques go into the same table and columns as CAD cheques; only the flag
					// value "USD Cheque Details" tells the two groups apart.
					foreach (CheckDetailVO envUsd in checkDetailVoUsd)            //USD Cheque Details
					{
						DataRow dr = dtUniqueChequeCAD.NewRow();
						dr["PaymentType_CAD"] = envUsd.PayTypeDesc;
						dr["PayerCustName_CAD"] = envUsd.PayerCustName;
						dr["ChequeNbr_CAD"] = envUsd.CheckNbr.ToString();
						dr["ChequeAmt_CAD"] = StringUtil.ConvertToDecimal(envUsd.CheckAmt).ToString();
						dr["PaymentDt_CAD"] = StringUtil.DateToString(envUsd.PayDt);
						dr["flag"] = "USD Cheque Details";
						if (Constants.IsCanadianJurisdiction == true)
						{
							dr["CurrencyType"] = AppResources.lblChequeDetail + " (" + envUsd.flag + "):";  //"CurrencyType"
						}
						else
						{
							dr["CurrencyType"] = "";
						}
						dtUniqueChequeCAD.Rows.Add(dr);
					}
				}
				else
				{
					DataRow dr = dtUniqueChequeCAD.NewRow();
					dr["PaymentType_CAD"] = string.Empty;
					dr["PayerCustName_CAD"] = string.Empty;
					dr["ChequeNbr_CAD"] = string.Empty;
					dr["ChequeAmt_CAD"] = 0.0;
					dr["PaymentDt_CAD"] = string.Empty;
					dr["flag"] = "USD Cheque Details";
					dr["CurrencyType"] = string.Empty;
					dtUniqueChequeCAD.Rows.Add(dr);
				}

				// The USD cheque total is used only in the deposit branch, where it is subtracted
				// from the deposited cheque amount.
				decimal chequeSumAmt = checkDetailVoUsd.Sum(a => StringUtil.ConvertToDecimal(a.CheckAmt));
				// depId wins when both ids are positive; when neither is positive, no deposit row
				// and no amount row are added.
				if (depId > 0)
				{
					MvDepositDto mvDepositDto = null;
					mvDepositDto = _mvDepositDao.getMvDepositDto(depId);
					if (mvDepositDto != null)
					{
						List<MvDepositPayTypeDto> mvDepPayTypeDtos = null;
						mvDepPayTypeDtos = _cashDrawerQueryService.getMvDepositPayTypeDtosByDepId(depId);
						// Keeps only deposit pay types that match any entry of CheckDetails,
						// ignoring case.
						List<MvDepositPayTypeDto> MvDepositDtolis = mvDepPayTypeDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, CheckDetails.ToArray())).ToList();
						CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(mvDepositDto.LocId);
						string branchName = string.Empty;
						string address = string.Empty;
						string[] arryAddress = null;
						if (cdLocationDto != null)
						{
							branchName = cdLocationDto.LocName;
							// Fields are joined with commas so that the split below gives four
							// parts. With name A, address B, city C, jurisdiction D, zip E and
							// phone F, the result is "A, B, C D E, F". The four parts are then A,
							// B, "C D E" and F. A trimmed 10-character phone is reformatted; any
							// other phone is used untrimmed.
							address = branchName + ", " + cdLocationDto.Address + ", " + cdLocationDto.City + " " + cdLocationDto.Jur + " " + AppUtil.convertZipCode(cdLocationDto.PostCd, cdLocationDto.Jur) + ", " + (cdLocationDto.PhoneNo.Trim().Length == 10 ? AppUtil.convertPhoneNo2(cdLocationDto.PhoneNo.Trim()) : cdLocationDto.PhoneNo);
							arryAddress = address.Split(',');
						}

						DataRow dataRowForDeposit = dtDeposit.NewRow();
						// When the location is not found, the four bank columns stay unset in the
						// deposit row.
						if (arryAddress != null)
						{
							dataRowForDeposit["BankName"] = arryAddress[0].Trim();
							dataRowForDeposit["BankAddress1"] = arryAddress[1].Trim();
							dataRowForDeposit["BankAddress2"] = arryAddress[2].Trim();
							dataRowForDeposit["BankAddress3"] = arryAddress[3].Trim();
						}
						string LOC_NAME = string.Empty;
						CdLocationDto cdLocationDto1 = null;
						// The branch name comes from the office of the first matching pay type; it
						// stays empty when there is none or its location is not found.
						if (MvDepositDtolis.Count > 0)
						{
							cdLocationDto1 = _CdLocationQueryService.getCdLocationDto(MvDepositDtolis[0].OfficeId);
						}
						if (cdLocationDto1 != null)
						{
							LOC_NAME = cdLocationDto1.LocName;
						}
						dataRowForDeposit["LocNM1"] = LOC_NAME == "" ? "" : LOC_NAME;       //"Branch Name"
						dataRowForDeposit["BussDate1"] = StringUtil.DateToString(mvDepositDto.BusDt);
						dataRowForDeposit["Deposit_Dt"] = StringUtil.DateToString(mvDepositDto.DepositDt);
						dataRowForDeposit["BankInitial"] = AppResources.lblDepositId + ":";  //Deposit ID
						dataRowForDeposit["DepId"] = depId.ToString();

						dtDeposit.Rows.Add(dataRowForDeposit);

						DataRow dataRowForChequeAmt = dtUniqueCheckUSD.NewRow();

						decimal totalPayTypeDep = 0;
						if (MvDepositDtolis != null)
							totalPayTypeDep = MvDepositDtolis.Sum(a => a.TotalDepositAmtUsd);

						// The cheque amount row shows the deposited cheque total less the USD
						// cheque total. For example, deposits of 500 and USD cheques of 120 give
						// 380.
						dataRowForChequeAmt["ChequeAmt_USD"] = totalPayTypeDep - chequeSumAmt;
						dtUniqueCheckUSD.Rows.Add(dataRowForChequeAmt);
					}
				}
				else if (cashDrId > 0)
				{
					// The cash drawer branch loads the drawer, its location and its latest
					// reconciliation for deposit. It then loads the reconciliation pay type rows,
					// limited to the cheque pay types passed as one comma-separated string.
					MvCashDrDto mvCashDr = _mvCashDrDao.getByKey(cashDrId);
					CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(mvCashDr.LocId);     //Cash Drawer CashDrId
					MvCdReconDto mvCashReconDto = _mvCdReconDao.getMaxReconDtoForChDrIdForDeposit(cashDrId);
					string payTypes = StringUtil.getCommaSeparatedStringFromArray(CheckDetails.ToArray());
					List<MvCdReconPayTypeDto> mvCashRePayConCheckType = _mvCdReconPayTypeDao.searchByKeyReconIdWthPayType(
							mvCashReconDto.ReconId, payTypes);
					// The list is replaced by the result of this call, made with the drawer
					// status; the AdjAmt values of that result make the cheque total below.
					mvCashRePayConCheckType = getMvCdReconForCashOrCheckForadjustmentAmount(mvCashDr.DrStat,
							mvCashRePayConCheckType, false);

					#region Pending
					MvDepositDto depositDto = null;
					// A deposit date can only be shown when the reconciliation is linked to a
					// deposit; otherwise Deposit_Dt is written empty.
					if (mvCashReconDto.DepId > 0)
					{
						depositDto = _mvDepositDao.getMvDepositDto(StringUtil.ConvertToInt(mvCashReconDto.DepId));
					}
					#endregion

					string branchName = string.Empty;
					branchName = cdLocationDto.LocName;
					// Uses the same comma layout as the deposit branch, so the same four indexes
					// apply. Here the location is used without a null check.
					string address = branchName + ", " + cdLocationDto.Address + ", " + cdLocationDto.City + " " + cdLocationDto.Jur + " " + AppUtil.convertZipCode(cdLocationDto.PostCd, cdLocationDto.Jur) + ", " + (cdLocationDto.PhoneNo.Trim().Length == 10 ? AppUtil.convertPhoneNo2(cdLocationDto.PhoneNo.Trim()) : cdLocationDto.PhoneNo);
					string[] arryAddress = address.Split(',');

					CdBanksDto cdBanksDto = _CdBanksDao.getCdBanksDto(mvCashDr.BankCd);
					string bankCdName = mvCashDr.BankCd;

					if (cdBanksDto != null)
					{
						bankCdName = bankCdName + " - " + cdBanksDto.BankName;
					}
					DataRow dataRowForCashDeposit = dtDeposit.NewRow();
					if (arryAddress != null)
					{
						dataRowForCashDeposit["BankName"] = arryAddress[0].Trim();
						dataRowForCashDeposit["BankAddress1"] = arryAddress[1].Trim();
						dataRowForCashDeposit["BankAddress2"] = arryAddress[2].Trim();
						dataRowForCashDeposit["BankAddress3"] = arryAddress[3].Trim();
					}
					dataRowForCashDeposit["BussDate1"] = StringUtil.DateToString(mvCashDr.BusDt);
					dataRowForCashDeposit["Deposit_Dt"] = (depositDto != null) ? StringUtil.DateToString(depositDto.DepositDt) : "";
					dataRowForCashDeposit["BankInitial"] = AppResources.lblCashDrawerId + ":";     //"Cash Drawer Id"
					// On the deposit page the column holds the bare drawer id; elsewhere it holds
					// the id with the uppercased user, so drawer 42 and user "abc" give "42 -ABC".
					dataRowForCashDeposit["DepId"] = isdepositpage ? cashDrId.ToString() : mvCashDr.CashDrId + " -" + mvCashDr.UserId.ToUpper();
					dataRowForCashDeposit["LocNM1"] = cdLocationDto.LocName;
					dtDeposit.Rows.Add(dataRowForCashDeposit);
					decimal totalCheckAmt = mvCashRePayConCheckType.Sum(a => a.AdjAmt);
					DataRow dataRowForChequeAmt = dtUniqueCheckUSD.NewRow();
					// A drawer whose status is not "O" shows the adjusted total. An "O" drawer
					// with USD cheques shows 0. An "O" drawer without them leaves the column
					// unset, but the row is still added.
					if (!StringUtil.equalsIgnoreCaseOr(mvCashDr.DrStat, "O"))
					{
						dataRowForChequeAmt["ChequeAmt_USD"] = totalCheckAmt;//"ChequeAmt_USD"
					}
					else if (checkDetailVoUsd.Count() > 0)
					{
						dataRowForChequeAmt["ChequeAmt_USD"] = 0;//"ChequeAmt_USD";
					}
					dtUniqueCheckUSD.Rows.Add(dataRowForChequeAmt);
				}

				// Printing is requested only when the delivery type is "P".
				IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;
				// The returned flag marks an export error; it affects only the message, and only
				// when printing with delivery details.
				isError = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.ChequeDetailsReport, dataSetChequeDetails, string.Empty, string.Empty, fileName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);
				if (IsPrintRequired)
				{
					// With delivery details the message reports failure (GEN1238) or success
					// (GEN1134); without them it carries the IRPPAY67 text.
					if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
					{
						if (isError==true)
						{
							message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblcheckdetail);
						}
						else
						{
							message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblcheckdetail);
						}
					}
					else
					{
						// This error is collected in a local list, and its text is set as the
						// message the caller reads.
						appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
						message = UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67).Message;
					}
				}
			}
			catch (Exception e)
			{
				// The rethrown exception keeps the original as its inner exception, so callers
				// still see the root cause.
				logger.fatal("Exception in EntGenerateReport.generateChequeDetailsReport():" + e);
				throw new Exception("Exception in EntGenerateReport.generateChequeDetailsReport():" + e.Message, e);
			}
			logger.debug("Exiting EntGenerateReport.generateChequeDetailsReport()");
			return fileName;
		}

		/// <summary>
		/// Header values such as officeId and accountNo are copied into the receipt as given. When
		/// the cart or its location is not found, the address fields stay empty.
		/// </summary>
		public string generatePaymentReceiptOO(string officeId, int accountNo, string invoiceNo, int finTranId, int cartID, SessionContext context)
		{
			logger.debug("Entering EntGenerateReport.generatePaymentReceiptOO()");
			int browse = -1;
			String path = IrpSettings.PaymentReceiptOOPdfPath;
			String fileName = path + "OO_Payment_Reciept_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
			fileName = AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, context.getUserId());
			try
			{
				if (!System.IO.Directory.Exists(path))
				{
					System.IO.Directory.CreateDirectory(path);
				}
				DataSet dsPaymentRep = new DataSet();
				dsPaymentRep.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
				List<string> InvoiceNolist = new List<string>();

				CdLocationDto cdLocationDto = null;
				MvCartDto mvCartDto = _CartQueryService.getMvCartDto(cartID);
				if (mvCartDto != null)
					cdLocationDto = _CdLocationQueryService.getCdLocationDto(mvCartDto.LocId);

				MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(finTranId);

				DataTable dtPaymentRep = dsPaymentRep.Tables["Payment_Receipt"];

				string address1 = "";
				string address2 = "";
				// hst is never assigned, so the Jurisdiction and Hst columns are always written
				// empty.
				string hst = "";
				string zip = "";

				if (cdLocationDto != null)
				{
					address1 = cdLocationDto.Address;
					address2 = cdLocationDto.City + " , " + cdLocationDto.Jur;
					zip = cdLocationDto.PostCd;
				}


				// The header row and the detail rows share the Payment_Receipt table. The header
				// fills the office, account, address, cart and date columns, and the detail rows
				// fill only PAY_TYPE_DESC and CAD.
				DataRow dataRow2 = dtPaymentRep.NewRow();
				dataRow2["OfficeNo"] = officeId;
				dataRow2["AccountNo"] = accountNo;
				dataRow2["Address1"] = address1;
				dataRow2["Address2"] = address2;
				dataRow2["Zip"] = zip;
				dataRow2["Jurisdiction"] = hst;
				dataRow2["Hst"] = "";
				dataRow2["CartID"] = cartID;
				// In a custom format the "/" is the current culture's date separator, so the
				// printed date follows the server culture.
				dataRow2["PaymentDateTime"] = mvFinPayDto.FinPayDt.ToString("yyyy/MM/dd");
				dataRow2["PaymentTime"] = mvFinPayDto.FinPayDt.ToString("HH:mm:ss");
				dtPaymentRep.Rows.Add(dataRow2);
				DataSet ds1 = null;
				// The browse count is passed by reference, but its returned value is not read
				// afterwards.
				ds1 = _paymentQueryService.getDatasetForPaymentReport(finTranId, 1, "FINANCIAL_TRANS ", SortDirection.NONE, ref browse);
				if (ds1 != null)
				{


					// This is the same table object as dtPaymentRep, so detail rows follow the
					// header row.
					DataTable dtPaymentRep3 = dsPaymentRep.Tables["Payment_Receipt"];
					for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
					{
						DataRow dataRow3 = dtPaymentRep.NewRow();

						// The two descriptions are joined with " / ", so "A" and "B" give "A / B";
						// a database null turns into empty text.
						dataRow3["PAY_TYPE_DESC"] = ds1.Tables[0].Rows[i]["PAY_TYPE_DESC"]?.ToString() + " / " + ds1.Tables[0].Rows[i]["PAY_TYPE_DESC_F"]?.ToString();
						dataRow3["CAD"] = ds1.Tables[0].Rows[i]["CAD"].ToString();
						dtPaymentRep3.Rows.Add(dataRow3);

					}
					// With no payment rows, one row with CAD "0.00" is added so the receipt still
					// shows an amount.
					if (ds1.Tables[0].Rows.Count == 0)
					{
						DataRow dataRow3 = dtPaymentRep.NewRow();
						dataRow3["CAD"] = "0.00";
						dtPaymentRep3.Rows.Add(dataRow3);
					}
				}
				// The export result is ignored here and printing is never requested, so the path
				// is returned whatever the outcome.
				AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.PaymentReceiptOOReport, dsPaymentRep, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat, null, null);

			}
			catch (Exception e)
			{
				logger.fatal("Exception in EntGenerateReport.generatePaymentReceiptOO():" + e);
				throw new Exception("Exception in EntGenerateReport.generatePaymentReceiptOO():" + e.Message, e);
			}

			logger.debug("Exiting EntGenerateReport.generatePaymentReceiptOO()");

			return fileName;
		}
		/// <summary>
		/// The folder is created outside the try, so a failure there is not wrapped or logged. With
		/// a zero cashDrawerId no schema or tables are loaded, and the empty DataSet is exported.
		/// </summary>
		public string generateTransactionEnquiry(int cashDrawerId, SessionContext sessionContext, string applicationType)
		{
			DataSet transactionCheckInquiryDs = new DataSet();
			string path = ReportFolderPath.Enterprise.TransacationEnquiryPdfPath;
			String fileName = path + "ENT_TransactionEnuiry_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
			fileName = AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, sessionContext.getUserId());
			if (!System.IO.Directory.Exists(path))
			{
				System.IO.Directory.CreateDirectory(path);
			}
			try
			{
				Dictionary<int, string> dicNameFastSlot = new Dictionary<int, string>();
				List<TransactionInquiryDetailVO> vos = new List<TransactionInquiryDetailVO>();
				if (cashDrawerId != 0)
				{
					TransactionInquiryDetailVO transactionInquiryDetailVO = new TransactionInquiryDetailVO();
					MvCashDrDto mvCashDrDto = _cashDrawerQueryService.getCasgDrDtoByCashDrId(cashDrawerId);
					transactionInquiryDetailVO.CashdrDto = mvCashDrDto;
					// The two lists come from the returned map by key; a value of another type
					// fails the cast, and the failure is wrapped by the catch below.
					CelticMap value = _cashDrawerQueryService.getCashDrTransReportVOsByDate(cashDrawerId,0,sessionContext, applicationType);
					List<CashDrawerTransVOsByDt> cashDrawerTransVOsByDts = (List<CashDrawerTransVOsByDt>)value.@get("CASH_DRAWER_TRANS_VOS_BY_DATE");
					List<DepositCashDrawerVO> grandTotalCashDrawerVOs = (List<DepositCashDrawerVO>)value.@get("CASH_DRAWER_TRANS_GRAND_TOTAL");
					transactionInquiryDetailVO.CashDrawerTransVOsByDt = cashDrawerTransVOsByDts;
					transactionInquiryDetailVO.GrandTotalCashDrawerVOs = grandTotalCashDrawerVOs;
					vos.Add(transactionInquiryDetailVO);
					// The single detail object is turned into the DataSet's tables, which the
					// export below then reads.
					CreateDynamicTable(vos, transactionCheckInquiryDs, sessionContext);
				}
				AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.TransacationEnquiry, transactionCheckInquiryDs, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat, null, null);

			}
			catch (Exception e)
			{
				logger.fatal("Exception in EntGenerateReport.generateTransactionEnquiry():" + e);
				throw new Exception("Exception in EntGenerateReport.generateTransactionEnquiry():" + e.Message, e);
			}
			logger.debug("Exiting EntGenerateReport.generateTransactionEnquiry()");
			return fileName;
		}
	}
}
