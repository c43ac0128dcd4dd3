/*
 * Builds a PDF detail report of USD cash payments or of ACH payments for either a deposit or a
 * cash drawer, and returns the path of the exported file. Each method loads a typed DataSet
 * schema, fills a header row (location, dates, identifier), a single USD amount row and one detail
 * row per payment, then hands the DataSet to AppUtil.reportLoadAndExportToDisk. A positive depId
 * takes precedence over cashDrId when choosing the header and amount source. The two methods
 * differ only in the pay type codes, the report template, the output folder and a few detail
 * columns. Both read class members (the DAO and query services, ElectronicDeliveryType,
 * IsPrintRequired, message, logger, utilSettings) and write IsPrintRequired and, when printing to
 * a named printer, message.
 */
using System;
using String = System.String;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

using GenDataLayer.Standard.Dao;

using GenServiceLayer.Standard.Service;
using GenServiceLayer.Standard.Service.IQuery;

using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service;
using EntServiceLayer.Standard.Service.IQuery;
using static Utility.Standard.Resources.AppResources;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;

namespace EntServiceLayer.Standard.Util
{
	public partial class EntGenerateReport
	{
		#region generateCashDetailsForUSD
		/// <summary>
		/// Produces the cash details PDF and returns its full path. isDataFound is only ever set to
		/// true here, never reset, so the caller's starting value survives when neither the cash
		/// pay type nor any detail rows are found. If both depId and cashDrId are zero or less,
		/// only the detail rows from cashDetailsVoList are written and locId stays empty.
		/// </summary>
		public string generateCashDetailsForUSD(SessionContext context, int depId, int cashDrId, string elecDelType, string PrinterName, List<CheckDetailVO> cashDetailsVoList, ref bool isDataFound, string reportName, bool isdepositPage=false)
		{
			bool isCopied = false;
			DataSet dataSet = new DataSet();
			AppErrors appErrors = new AppErrors();
			string SourceDir = "";
			string desFile = "";
			// The schema is read outside the try block, so a missing or bad schema file throws
			// without the logging and wrapping done in the catch below.
			dataSet.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

			try
			{
				// All tables come from the schema; Deposit_Info receives at most one header row,
				// built here and added only by the branch that fills it.
				DataTable dt_ChequeDetails = dataSet.Tables["Deposit_Info"];
				DataTable dt_CADchequedetails = dataSet.Tables["ChequeDetails_CAD"];
				DataRow drDeposit_Info = dt_ChequeDetails.NewRow();

				DataTable dt_ChequeDetails1 = dataSet.Tables["ChequeDetails_USD"];

				string locId = string.Empty;
				decimal depositAmount = 0;
                SourceDir = ReportFolderPath.Enterprise.CashDetailsReport;


                // Deposit mode: header data comes from the deposit record and its pay type totals,
                // and the USD row holds the deposit total minus the listed payments.
                if (depId > 0)
				{
					List<MvDepositPayTypeDto> mvDepositPayTypelist = null;
					mvDepositPayTypelist=_cashDrawerQueryService.getMvDepositPayTypeDtosByDepId(depId);

                    // Picks the first pay type row with code "UICSH"; when none exists
                    // cashDepositDto is null and no header row is added to Deposit_Info.
                    MvDepositPayTypeDto cashDepositDto = mvDepositPayTypelist.Where(a => a.PayType.Equals("UICSH")).FirstOrDefault();
					MvDepositDto mvDeposit = _mvDepositDao.getMvDepositDto(depId);
					mvDepositPayTypelist.Remove(cashDepositDto);
					CdLocationDto locationDto = null;
					string[] ocationAddressArry = null;
					if (mvDeposit != null)
					{
						locationDto = _CdLocationQueryService.getCdLocationDto(mvDeposit.LocId);
						String locationTitle1 = String.Empty; String locationAddress = String.Empty;
						if (locationDto != null)
						{
							locationTitle1 = locationDto.LocName;
							// Phone numbers of exactly 10 characters after trimming are dashed
							// 3-3-4, e.g. "1234567890" becomes "123-456-7890"; any other length is
							// kept untrimmed as stored.
							locationAddress = locationTitle1 + ", " + locationDto.Address + ", " + locationDto.City + " " + locationDto.Jur + " " + AppUtil.convertZipCode(locationDto.PostCd, locationDto.Jur) + ", " +
								(locationDto.PhoneNo.Trim().Length == 10 ? locationDto.PhoneNo.Trim().Substring(0, 3) + "-" + locationDto.PhoneNo.Trim().Substring(3, 3) + "-" + locationDto.PhoneNo.Trim().Substring(6) : locationDto.PhoneNo);
							// The four pieces are name, street address, "City Jur Zip" and phone;
							// they are picked by comma position below, so a comma inside any piece
							// shifts the later columns.
							ocationAddressArry = locationAddress.Split(',');
						}
					}
					if (cashDepositDto != null)
					{
						isDataFound = true;
						drDeposit_Info["DepositType"] = cashDepositDto.PayTypeDesc;
                        depositAmount += cashDepositDto.TotalDepositAmtUsd;
                        drDeposit_Info["DepositAmount"] = cashDepositDto.TotalDepositAmtUsd.ToString("0.00");

						if (ocationAddressArry != null)
						{
							drDeposit_Info["BankName"] = ocationAddressArry[0].Trim() == null ? null : ocationAddressArry[0].Trim();
							drDeposit_Info["BankAddress1"] = ocationAddressArry[1].Trim() == null ? null : ocationAddressArry[1].Trim();
							drDeposit_Info["BankAddress2"] = ocationAddressArry[2].Trim() == null ? null : ocationAddressArry[2].Trim();
							drDeposit_Info["BankAddress3"] = ocationAddressArry[3].Trim() == null ? null : ocationAddressArry[3].Trim();
						}
						if (mvDeposit != null)
						{
							drDeposit_Info["Deposit_Dt"] = StringUtil.DateToString(mvDeposit.DepositDt);
							drDeposit_Info["BussDate1"] = StringUtil.DateToString(mvDeposit.BusDt);
							drDeposit_Info["DepId"] = mvDeposit.DepId;
                            // The header label switches between lblDepositId here and
                            // lblCashDrawerId in drawer mode, telling the report which kind of
                            // identifier DepId holds.
                            drDeposit_Info["BankInitial"] = drDeposit_Info["BankInitial"] = lblDepositId + ":";
                        }
						string locName = string.Empty;
						CdLocationDto officeLocationDto = null;
						// The location name shown comes from the pay type's OfficeId, not from the
						// deposit's LocId used for the address.
						officeLocationDto = _CdLocationQueryService.getCdLocationDto(cashDepositDto.OfficeId);
						if (officeLocationDto != null)
						{
							locName = officeLocationDto.LocName;
						}
						drDeposit_Info["LocNM1"] = (locName == "" ? "" : locName);
						dt_ChequeDetails.Rows.Add(drDeposit_Info);
					}
					if (mvDeposit != null)
					{
						locId = mvDeposit.LocId;
					}
					else
					{
						locId = "";
					}
					DataRow dr_chequeDetails1 = dt_ChequeDetails1.NewRow();
					// StringUtil.ConvertToDecimal turns each CheckAmt into a decimal before
					// summing; an empty list sums to 0.
					decimal cashDetailaTotal = cashDetailsVoList.Sum(a => StringUtil.ConvertToDecimal(a.CheckAmt));
					decimal totalDepositAmt = 0;
					if (cashDepositDto != null)
						totalDepositAmt = cashDepositDto.TotalDepositAmtUsd;
					// Example: a cash total of 500.00 with listed payments of 120.00 and 80.00
					// stores 300.00; with no cash pay type row the total is 0 and the stored value
					// is the negated payment sum.
					dr_chequeDetails1["ChequeAmt_USD"] = (totalDepositAmt - cashDetailaTotal);
					dt_ChequeDetails1.Rows.Add(dr_chequeDetails1);
				}
				else if (cashDrId > 0)
				{
					// Drawer mode: header data comes from the cash drawer, its location and its
					// latest reconciliation tied to a deposit, and the USD row holds the
					// reconciliation adjustment.
					MvCashDrDto mvCashDrDto = _mvCashDrDao.getByKey(cashDrId);
					CdLocationDto locationDto = _CdLocationQueryService.getCdLocationDto(mvCashDrDto.LocId);
					MvCdReconDto mvCdReconDto = null;

					mvCdReconDto = _mvCdReconDao.getMaxReconDtoForChDrIdForDeposit(cashDrId);
					// Reconciliation pay type rows are limited to code "UICSH" here;
					// getMvCdReconForCashOrCheckForadjustmentAmount then receives them together
					// with the drawer status, and its result supplies the AdjAmt sum used below.
					List<MvCdReconPayTypeDto> mvCdReconPayTypeList = _mvCdReconPayTypeDao.searchByKeyReconId(mvCdReconDto.ReconId, "UICSH");

					mvCdReconPayTypeList = getMvCdReconForCashOrCheckForadjustmentAmount(mvCashDrDto.DrStat, mvCdReconPayTypeList, true);

					MvDepositDto depositDto = null;
					locId = mvCashDrDto.LocId;
					// Deposit_Dt is filled only when the reconciliation points to a deposit (DepId
					// above zero); otherwise an empty string is written.
					if (mvCdReconDto != null && mvCdReconDto.DepId > 0)
					{
						depositDto = _mvDepositDao.getMvDepositDto(StringUtil.ConvertToInt(mvCdReconDto.DepId));
					}

					String locationTitle1 = String.Empty;
					locationTitle1 = locationDto.LocName;
					// Same address layout and 10-character phone rule as deposit mode, but here
					// the location lookup result is used without a null check.
					string locationAddress = locationTitle1 + ", " + locationDto.Address + ", " + locationDto.City + " " + locationDto.Jur + " " + AppUtil.convertZipCode(locationDto.PostCd, locationDto.Jur) + ", " +
									(locationDto.PhoneNo.Trim().Length == 10 ? locationDto.PhoneNo.Trim().Substring(0, 3) + "-" + locationDto.PhoneNo.Trim().Substring(3, 3) + "-" + locationDto.PhoneNo.Trim().Substring(6) : locationDto.PhoneNo);

					string[] ocationAddressArry = locationAddress.Split(',');
					
					CdBanksDto cdBankDto = _CdBanksDao.getCdBanksDto(mvCashDrDto.BankCd);
					string bankDetails = mvCashDrDto.BankCd;
					if (cdBankDto != null)
					{
						bankDetails += " - " + cdBankDto.BankName;
					}

					if (ocationAddressArry != null)
					{
						drDeposit_Info["BankName"] = ocationAddressArry[0].Trim();
						drDeposit_Info["BankAddress1"] = ocationAddressArry[1].Trim();
						drDeposit_Info["BankAddress2"] = ocationAddressArry[2].Trim();
						drDeposit_Info["BankAddress3"] = ocationAddressArry[3].Trim();
					}
					drDeposit_Info["BussDate1"] = StringUtil.DateToString(mvCashDrDto.BusDt);
					drDeposit_Info["Deposit_Dt"] = depositDto!=null ? StringUtil.DateToString(depositDto.DepositDt) : "";
					drDeposit_Info["BankInitial"] = lblCashDrawerId + ":";
					// On the deposit page the cell shows only the drawer id; elsewhere it shows
					// the id plus the upper-cased user, e.g. 42 and "jdoe" give "42 -JDOE".
					drDeposit_Info["DepId"] = isdepositPage ? cashDrId.ToString() : mvCashDrDto.CashDrId + " -" + mvCashDrDto.UserId.ToUpper();
					drDeposit_Info["LocNM1"] = locationDto.LocName;
					dt_ChequeDetails.Rows.Add(drDeposit_Info);

					// Both cash codes are joined into one comma-separated argument so the detail
					// query returns payments of either type.
					string payType1 = StringUtil.getCommaSeparatedStringFromArray(new String[] { "UICSH", "CICSH" });
					// The fetched list replaces only the local reference; the caller's list is not
					// changed because the parameter is not passed by ref.
					if (cashDetailsVoList.Count == 0)
						cashDetailsVoList = _cashDrawerQueryService.getPayTypeDetails(cashDrId, mvCashDrDto.LocId, mvCashDrDto.BusDt, "", payType1, "", -1);
					decimal cashDetailaTotal = cashDetailsVoList.Sum(a => StringUtil.ConvertToDecimal(a.CheckAmt));
					DataRow dr_chequeDetails1 = dt_ChequeDetails1.NewRow();
					decimal adjamt = mvCdReconPayTypeList.Sum(a => a.AdjAmt);
					// The adjustment is written unless StringUtil.equalsIgnoreCaseOr matches the
					// drawer status against "O"; in that case the USD row is still added but its
					// amount cell stays empty.
					if (!StringUtil.equalsIgnoreCaseOr(mvCashDrDto.DrStat, "O"))
					{
						dr_chequeDetails1["ChequeAmt_USD"] = adjamt.ToString();
					}
					dt_ChequeDetails1.Rows.Add(dr_chequeDetails1);					
				}
                // One ChequeDetails_CAD row is written per payment, and any payment at all marks
                // the report as having data.
                if (cashDetailsVoList.Count > 0)
                {
                    isDataFound = true;
					foreach (CheckDetailVO cashDetails in cashDetailsVoList)
					{
						DataRow dr_CADdetails = dt_CADchequedetails.NewRow();
						dr_CADdetails["PaymentType_CAD"] = cashDetails.PayTypeDesc;
						dr_CADdetails["PayerCustName_CAD"] = cashDetails.PayerCustName;
						dr_CADdetails["ChequeAmt_CAD"] = StringUtil.ConvertToDecimal(cashDetails.CheckAmt).ToString();
						dr_CADdetails["PaymentDt_CAD"] = StringUtil.DateToString(cashDetails.PayDt);
                        dr_CADdetails["flag"] = cashDetails.flag;
                        // CurrencyType is filled only for Canadian jurisdictions, as the cash
                        // label followed by the payment's flag in parentheses; otherwise it is an
                        // empty string.
                        dr_CADdetails["CurrencyType"] = Constants.IsCanadianJurisdiction ? lblCashDetail + " (" + cashDetails.flag + "):" : string.Empty; 
                        dt_CADchequedetails.Rows.Add(dr_CADdetails);
					}
				}
				else
				{
					// With no payments an empty row is still added, so the detail table always
					// holds at least one row when the report is exported.
					DataRow dr_CADdetails = dt_CADchequedetails.NewRow();
					dt_CADchequedetails.Rows.Add(dr_CADdetails);
				}


				// The name joins prefix, locId, depId and user id, then a timestamp in
				// dd.MM.yyyy.HH.mm.ss form; depId and user id have no separator between them, e.g.
				// 12 and "jd" give "12jd". In drawer mode depId is usually 0, so the drawer id is
				// not part of the name.
				String srcFileName = "CashDetails_" + locId + "_" + depId.ToString() + context.getUserId() + "_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss") + ".pdf";
                SourceDir = ReportFolderPath.Enterprise.CashDetailsReport;
				// The output folder is created on demand so the export does not fail on a fresh
				// install.
				if (!Directory.Exists(SourceDir))
				{
					Directory.CreateDirectory(SourceDir);
				}                
                
                string currentDateTime = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
                // The print decision reads the class member ElectronicDeliveryType, not the
                // elecDelType argument; only "P" turns printing on.
                IsPrintRequired = (ElectronicDeliveryType == "P") ? true : false;
                // The same call writes the PDF to SourceDir + srcFileName and, when
                // IsPrintRequired is true, sends it to PrinterName; its boolean result drives the
                // message chosen below.
                isCopied = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.CashDetailsReport, dataSet, string.Empty, string.Empty, SourceDir + srcFileName, IsPrintRequired,ExportFormatType.PortableDocFormat, null, PrinterName);
                desFile = SourceDir + srcFileName;
                // When printing with a printer name, message holds GEN1238 on success or GEN1134
                // on failure, both formatted with the cash label; without a printer name IRPPAY67
                // goes into the local appErrors instead.
                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(PrinterName))
                    {
                        if (isCopied)
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), lblcashDetails);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), lblcashDetails);
                        }
                    }
                    else
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    }
                }
			}
			catch (Exception e)
			{
				// Any failure is logged as fatal and rethrown as a plain Exception carrying the
				// original as InnerException, so callers never get a path for a failed run.
				logger.fatal("Exception in EntGenerateReport.generateCashDetailsForUSD():" + e);
				throw new Exception("Exception in EntGenerateReport.generateCashDetailsForUSD():" + e.Message, e);
			}
			logger.debug("Exiting EntGenerateReport.generateCashDetailsForUSD()");
			// The path is returned even when the export reported failure; desFile is set from the
			// same folder and file name passed to the export.
			return desFile;
		}
		#endregion

		#region generateACHDetailsForUSD
		/// <summary>
		/// Produces the ACH details PDF and returns its full path, following the same deposit and
		/// drawer paths as the cash report. isDataFoundForACH is only ever set to true, so the
		/// caller's starting value stays when no ACH data is found.
		/// </summary>
		public string generateACHDetailsForUSD(SessionContext context, int depId, int cashDrId, string elecDelType, string PrinterName, List<CheckDetailVO> achDetailsVoList, ref bool isDataFoundForACH, string reportName, bool isdepositPage=false)
		{
			DataSet dataSet = new DataSet();
			AppErrors appErrors = new AppErrors();
			bool isCopied = false;
			string SourceDir = "";
			string desFile = "";
			// As in the cash report, a schema load failure escapes without the catch block's
			// logging and wrapping.
			dataSet.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
			try
			{
				DataTable dt_ChequeDetails = dataSet.Tables["Deposit_Info"];
				DataTable dt_CADChequeDetails = dataSet.Tables["ChequeDetails_CAD"];
				DataRow drDeposit_Info = dt_ChequeDetails.NewRow();

				DataTable dt_ChequeDetails1 = dataSet.Tables["ChequeDetails_USD"];

				string locId = string.Empty;
				decimal depositAmount = 0;

				SourceDir = ReportFolderPath.Enterprise.ACHDetailsReport;

				if (depId > 0)
				{
					List<MvDepositPayTypeDto> mvDepositPayTypelist = null;
					mvDepositPayTypelist = _cashDrawerQueryService.getMvDepositPayTypeDtosByDepId(depId);
					// Only the first pay type row with code "ACH" is used; without one, no header
					// row is added and the USD amount becomes the negated sum of the listed
					// payments.
					MvDepositPayTypeDto achDepositDto = mvDepositPayTypelist.Where(a => a.PayType.Equals("ACH")).FirstOrDefault();
					MvDepositDto mvDeposit = _mvDepositDao.getMvDepositDto(depId);
					mvDepositPayTypelist.Remove(achDepositDto);
					CdLocationDto locationDto = null;
					string[] ocationAddressArry = null;
					if (mvDeposit != null)
					{
						locationDto = _CdLocationQueryService.getCdLocationDto(mvDeposit.LocId);
						String locationTitle1 = String.Empty; String locationAddress = String.Empty;
						if (locationDto != null)
						{
							locationTitle1 = locationDto.LocName;
							// The same 3-3-4 phone formatting and four-piece comma split as the
							// cash report feed the BankName and BankAddress columns.
							locationAddress = locationTitle1 + ", " + locationDto.Address + ", " + locationDto.City + " " + locationDto.Jur + " " + AppUtil.convertZipCode(locationDto.PostCd, locationDto.Jur) + ", " +
								(locationDto.PhoneNo.Trim().Length == 10 ? locationDto.PhoneNo.Trim().Substring(0, 3) + "-" + locationDto.PhoneNo.Trim().Substring(3, 3) + "-" + locationDto.PhoneNo.Trim().Substring(6) : locationDto.PhoneNo);
							ocationAddressArry = locationAddress.Split(',');
						}
					}
					if (achDepositDto != null)
					{
						isDataFoundForACH = true;
						drDeposit_Info["DepositType"] = achDepositDto.PayTypeDesc;
						depositAmount += achDepositDto.TotalDepositAmtUsd;
						drDeposit_Info["DepositAmount"] = achDepositDto.TotalDepositAmtUsd.ToString("0.00");

						if (ocationAddressArry != null)
						{
							drDeposit_Info["BankName"] = ocationAddressArry[0].Trim()==null?null: ocationAddressArry[0].Trim();
							drDeposit_Info["BankAddress1"] = ocationAddressArry[1].Trim() == null ? null : ocationAddressArry[1].Trim();
							drDeposit_Info["BankAddress2"] = ocationAddressArry[2].Trim() == null ? null : ocationAddressArry[2].Trim();
							drDeposit_Info["BankAddress3"] = ocationAddressArry[3].Trim() == null ? null : ocationAddressArry[3].Trim();
						}
						if (mvDeposit != null)
						{
							drDeposit_Info["Deposit_Dt"] = StringUtil.DateToString(mvDeposit.DepositDt);
							drDeposit_Info["BussDate1"] = StringUtil.DateToString(mvDeposit.BusDt);
							drDeposit_Info["DepId"] = mvDeposit.DepId;
							drDeposit_Info["BankInitial"] = drDeposit_Info["BankInitial"] = lblDepositId + ":";
						}
						string locName = string.Empty;
						CdLocationDto officeLocationDto = null;
						// As in the cash report, the name shown comes from the pay type's OfficeId
						// rather than the deposit's location.
						officeLocationDto = _CdLocationQueryService.getCdLocationDto(achDepositDto.OfficeId);
						if (officeLocationDto != null)
						{
							locName = officeLocationDto.LocName;
						}
						drDeposit_Info["LocNM1"] = (locName == "" ? "" : locName);
						dt_ChequeDetails.Rows.Add(drDeposit_Info);
					}
					if (mvDeposit != null)
					{
						locId = mvDeposit.LocId;
					}
					else
					{
						locId = "";
					}
					DataRow dr_chequeDetails1 = dt_ChequeDetails1.NewRow();
					// Example: an ACH total of 1000.00 with listed ACH payments of 250.00 and
					// 250.00 leaves 500.00 in ChequeAmt_USD.
					decimal achDetailaTotal = achDetailsVoList.Sum(a => StringUtil.ConvertToDecimal(a.CheckAmt));
					decimal totalDepositAmt = 0;
					if (achDepositDto != null)
						totalDepositAmt = achDepositDto.TotalDepositAmtUsd;
					dr_chequeDetails1["ChequeAmt_USD"] = (totalDepositAmt - achDetailaTotal);
					dt_ChequeDetails1.Rows.Add(dr_chequeDetails1);
				}
				else if (cashDrId > 0)
				{
					MvCashDrDto mvCashDrDto = _mvCashDrDao.getByKey(cashDrId);
					CdLocationDto locationDto = _CdLocationQueryService.getCdLocationDto(mvCashDrDto.LocId);
					MvCdReconDto mvCdReconDto = null;

					mvCdReconDto = _mvCdReconDao.getMaxReconDtoForChDrIdForDeposit(cashDrId);
					// Reconciliation pay type rows are limited to "ACH" before being passed, with
					// the drawer status, to the shared adjustment filter.
					List<MvCdReconPayTypeDto> mvCdReconPayTypeList = _mvCdReconPayTypeDao.searchByKeyReconId(mvCdReconDto.ReconId, "ACH");

					mvCdReconPayTypeList = getMvCdReconForCashOrCheckForadjustmentAmount(mvCashDrDto.DrStat, mvCdReconPayTypeList, true);

					MvDepositDto depositDto = null;
					locId = mvCashDrDto.LocId;
					if (mvCdReconDto != null && mvCdReconDto.DepId > 0)
					{
						depositDto = _mvDepositDao.getMvDepositDto(StringUtil.ConvertToInt(mvCdReconDto.DepId));
					}

					String locationTitle1 = String.Empty;
					locationTitle1 = locationDto.LocName;
					string locationAddress = locationTitle1 + ", " + locationDto.Address + ", " + locationDto.City + " " + locationDto.Jur + " " + AppUtil.convertZipCode(locationDto.PostCd, locationDto.Jur) + ", " +
									(locationDto.PhoneNo.Trim().Length == 10 ? locationDto.PhoneNo.Trim().Substring(0, 3) + "-" + locationDto.PhoneNo.Trim().Substring(3, 3) + "-" + locationDto.PhoneNo.Trim().Substring(6) : locationDto.PhoneNo);

					string[] ocationAddressArry = locationAddress.Split(',');


					CdBanksDto cdBankDto = _CdBanksDao.getCdBanksDto(mvCashDrDto.BankCd);
					string bankDetails = mvCashDrDto.BankCd;
					if (cdBankDto != null)
					{
						bankDetails += " - " + cdBankDto.BankName;
					}

					if (ocationAddressArry != null)
					{
						drDeposit_Info["BankName"] = ocationAddressArry[0].Trim();
						drDeposit_Info["BankAddress1"] = ocationAddressArry[1].Trim();
						drDeposit_Info["BankAddress2"] = ocationAddressArry[2].Trim();
						drDeposit_Info["BankAddress3"] = ocationAddressArry[3].Trim();
					}
					drDeposit_Info["BussDate1"] = StringUtil.DateToString(mvCashDrDto.BusDt);
					drDeposit_Info["Deposit_Dt"] = depositDto != null ? StringUtil.DateToString(depositDto.DepositDt) : "";
					drDeposit_Info["BankInitial"] = lblCashDrawerId + ":";
					drDeposit_Info["DepId"] = isdepositPage ? cashDrId.ToString() : mvCashDrDto.CashDrId + " -" + mvCashDrDto.UserId.ToUpper();
					drDeposit_Info["LocNM1"] = locationDto.LocName;
					dt_ChequeDetails.Rows.Add(drDeposit_Info);

					// A single code still goes through the comma-join helper so the detail query
					// receives the same string form as in the cash report.
					string payType1 = StringUtil.getCommaSeparatedStringFromArray(new String[] { "ACH" });
					// Detail rows are fetched from the drawer only when the caller passed an empty
					// list; a non-empty list is used as given.
					if (achDetailsVoList.Count == 0)
						achDetailsVoList = _cashDrawerQueryService.getPayTypeDetails(cashDrId, mvCashDrDto.LocId, mvCashDrDto.BusDt, "", payType1, "", -1);
					decimal achAmtTotal = achDetailsVoList.Sum(a => StringUtil.ConvertToDecimal(a.CheckAmt));

					DataRow dr_chequeDetails1 = dt_ChequeDetails1.NewRow();
					decimal adjamt = mvCdReconPayTypeList.Sum(a => a.AdjAmt);
					// Same status rule as the cash report: the adjustment sum is written unless
					// equalsIgnoreCaseOr matches DrStat with "O".
					if (!StringUtil.equalsIgnoreCaseOr(mvCashDrDto.DrStat, "O"))
					{
						dr_chequeDetails1["ChequeAmt_USD"] = adjamt.ToString();
					}
					dt_ChequeDetails1.Rows.Add(dr_chequeDetails1);
					
				}
				// Each ACH payment becomes one row in the table the cash report also uses, with
				// the check number added and no CurrencyType.
				if (achDetailsVoList.Count > 0)
				{
					isDataFoundForACH = true;
					foreach (CheckDetailVO achDetails in achDetailsVoList)
					{
						DataRow dr_CADdetails = dt_CADChequeDetails.NewRow();
						dr_CADdetails["PaymentType_CAD"] = achDetails.PayTypeDesc;
						dr_CADdetails["PayerCustName_CAD"] = achDetails.PayerCustName;
						dr_CADdetails["ChequeAmt_CAD"] = StringUtil.ConvertToDecimal(achDetails.CheckAmt).ToString();
						dr_CADdetails["PaymentDt_CAD"] = StringUtil.DateToString(achDetails.PayDt);
						dr_CADdetails["ChequeNbr_CAD"] = achDetails.CheckNbr.ToString();
                        // Every ACH row gets the same flag, the ACH label, instead of the
                        // per-payment flag used by the cash report.
                        dr_CADdetails["flag"] = lblACHdetail;
						dt_CADChequeDetails.Rows.Add(dr_CADdetails);
					}
				}
				else
				{
					// An empty placeholder row keeps the detail table non-empty when no ACH
					// payments exist.
					DataRow dr_CADdetails = dt_CADChequeDetails.NewRow();
					dt_CADChequeDetails.Rows.Add(dr_CADdetails);
				}


				// Uses the "ACHDetails_" prefix and the same locId, depId, user id and timestamp
				// layout as the cash file name.
				String srcFileName = "ACHDetails_" + locId + "_" + depId.ToString() +context.getUserId() + "_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss") + ".pdf";
                SourceDir = ReportFolderPath.Enterprise.ACHDetailsReport;

				if (!Directory.Exists(SourceDir))
				{
					Directory.CreateDirectory(SourceDir);

				}

               
                string currentDateTime = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
                IsPrintRequired = (ElectronicDeliveryType == "P") ? true : false;
                // Exports with the ACH template into the ACH folder; printing again depends on the
                // class member ElectronicDeliveryType being "P".
                isCopied = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.ACHDetailsReport, dataSet, string.Empty, string.Empty, SourceDir + srcFileName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, PrinterName);
                desFile = SourceDir + srcFileName;
                // When printing with a printer name, message holds GEN1238 on success or GEN1134
                // on failure, formatted with the ACH label; without a printer name IRPPAY67 is
                // added to the local appErrors.
                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(PrinterName))
                    {
                        if (isCopied)
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), lblACHdetail);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), lblACHdetail);
                        }
                    }
                    else
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    }
                }
			}
			catch (Exception e)
			{
				// Failures are logged and rethrown wrapped, with the original exception kept as
				// the inner exception.
				logger.fatal("Exception in EntGenerateReport.generateACHDetailsForUSD():" + e);
				throw new Exception("Exception in EntGenerateReport.generateACHDetailsForUSD():" + e.Message, e);
			}
			logger.debug("Exiting EntGenerateReport.generateACHDetailsForUSD()");
			return desFile;
		}
		#endregion
	}
}
