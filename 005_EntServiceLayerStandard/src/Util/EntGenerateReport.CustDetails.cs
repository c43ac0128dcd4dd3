/*
 * Builds a customer-detail activity report for one account over a date range. It loads the
 * report's DataSet schema, queries the account's activity rows, and works out application-type
 * flag strings from those rows. It then fills one ReportInfo header row, plus either one
 * Summary_Int_Ext_user row per activity record or a single placeholder row when the query returns
 * nothing. The filled DataSet is exported to PDF (delivery types D, E or P) and optionally
 * printed, or it is handed to generateExcelDetailUserReport (type X). The method returns the
 * generated file name, and isDataFound reports whether any activity rows came back.
 */
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Data;
using System.IO;
using static Utility.Standard.Util.Constants.Urls;

using static Utility.Standard.Util.Constants.Database;
using System.Linq;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Standard.Interface;
using Utility.Standard.Vo;


namespace EntServiceLayer.Standard.Util
{
	public partial class EntGenerateReport
	{
		/// <summary>
		/// Method to create a report for a date range
		/// </summary>
		/// <param name="accountNo"></param>
		/// <param name="fromDate"></param>
		/// <param name="toDate"></param>
		/// <param name="location"></param>
		/// <param name="printer"></param>
		/// <returns></returns>
		public string generateCustDetails(int accountNo, DateTime fromDate, DateTime toDate, string location, string appType, string delType, string printer, ref bool isDataFound, SessionContext context)
		{

			DataSet dataSet = new DataSet();
			bool status = false;
			isDataFound = false;

            // The schema must be loaded first, because the Tables["ReportInfo"] and
            // Tables["Summary_Int_Ext_user"] lookups below depend on the table names it defines.
            dataSet.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
			string dataSetPath = "";
			string reportFileName = "";
			DataSet attachmentDs = new DataSet();
			AppErrors appErrors = new AppErrors();

			try
			{

				DateTime fromDt = fromDate.AddDays(-1);
				// toDt is one day later than toDate and is the end bound passed to the query,
				// while fromDate is passed unchanged.
				DateTime toDt = toDate.AddDays(1);
				//Query base dataset
				DataTable dtResults = dataSet.Tables["Summary_Int_Ext_user"];
				// Each flag stays empty or holds a marker string. They are computed once from the
				// whole result set and copied unchanged onto every detail row. In this path the
				// intrastate, enterprise-permit and fuel-tax flags are never set.
				string isIrpFound = string.Empty;
				string isIntrastateFound = string.Empty;
				string isEntPermitFound = string.Empty;
				string isIftaFound = string.Empty;
				string isEntFound = string.Empty;
				string isPermitFound = string.Empty;
				string isFtaxFound = string.Empty;

				// Only Tables[0] of the returned DataSet is read, so the query result must contain
				// at least one table.
				DataSet ds = _ActivityLogQueryService.getAccountDetailsForPaging(accountNo, fromDate, toDt, appType, location);

				if (ds.Tables[0].AsEnumerable().Select(a => a.Field<string>("APPLICATION_TYPE")).Any(a => a == "I") ||
				 ds.Tables[0].AsEnumerable().Select(a => a.Field<string>("APPLICATION_TYPE")).Any(a => a == "C"))
				{
					isIrpFound = "IRPFOUND";
				}

				//Is IFTA Found
				if (ds.Tables[0].AsEnumerable().Select(a => a.Field<string>("APPLICATION_TYPE")).Any(a => a == "F"))
				{
					isIftaFound = "IFTAFOUND";
				}

				//Is Permits Found
				if (ds.Tables[0].AsEnumerable().Select(a => a.Field<string>("APPLICATION_TYPE")).Any(a => a == "P"))
				{
					isPermitFound = "PERMITFOUND";
				}

				// Types P and O both set the same permit flag.
				if (ds.Tables[0].AsEnumerable().Select(a => a.Field<string>("APPLICATION_TYPE")).Any(a => a == "O"))
				{
					isPermitFound = "PERMITFOUND";
				}

				//Is ENT Found
				if (ds.Tables[0].AsEnumerable().Select(a => a.Field<string>("APPLICATION_TYPE")).Any(a => a == "E")
				 || ds.Tables[0].AsEnumerable().Select(a => a.Field<string>("APPLICATION_TYPE")).Any(a => a == "T")
				 || ds.Tables[0].AsEnumerable().Select(a => a.Field<string>("APPLICATION_TYPE")).Any(a => a == "H"))
				{ isEntFound = "ENTFOUND"; }

				// Exactly one ReportInfo row is added, whether or not any data was found.
				DataTable reportInfoTbl = dataSet.Tables["ReportInfo"];
				DataRow reportInfoRow = reportInfoTbl.NewRow();
				reportInfoRow["Header1"] = Constants.UtilSettings.CMVReportHeader;

				// The header shows the caller's fromDate and toDate as date-only strings, not the
				// widened query bound.
				reportInfoRow["FromDate"] = StringUtil.DateToString(
					 StringUtil.ConvertToDateTime(fromDate.Date));
				reportInfoRow["ToDate"] = StringUtil.DateToString(
					 StringUtil.ConvertToDateTime(toDate.Date));

				String watermarkTxt = "";
				watermarkTxt = Constants.IrpSettings.WaterMarkTxt;
				reportInfoRow["watermark"] = watermarkTxt;
				reportInfoTbl.Rows.Add(reportInfoRow);

				if (ds.Tables[0].Rows.Count > 0)
				{ 

					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{


						// This is set inside the loop, so it becomes true only when at least one
						// activity row exists.
						isDataFound = true;

						DataRow dsRow = dtResults.NewRow();
						// A blank FL_NBR later forces both FL_NBR and SUP_NBR to empty.
						string FL_Nbr = ds.Tables[0].Rows[i]["FL_NBR"].ToString();

						dsRow["FrmDate"] = StringUtil.DateToString(
							StringUtil.ConvertToDateTime(fromDate.Date));
						dsRow["ToDt"] = StringUtil.DateToString(
							StringUtil.ConvertToDateTime(toDate.Date));
						dsRow["USER_ID"] = Convert.ToString(ds.Tables[0].Rows[i]["USER_ID"]);

						dsRow["ACCOUNT_NBR"] =
							ds.Tables[0].Rows[i]["ACCOUNT_NBR"];

						dsRow["OFFICE_ID"] =
							ds.Tables[0].Rows[i]["OFFICE_ID"];

						dsRow["USER_TS"] =
							StringUtil.DateTimeToString(
								StringUtil.ConvertToDateTime(ds.Tables[0].Rows[i]["USER_TS"]));


						dsRow["ACTIVITY_CODE"] =
							ds.Tables[0].Rows[i]["ACTIVITY_CODE"];

						String AppType = ds.Tables[0].Rows[i]["APPLICATION_TYPE"].ToString();
						// A null or "0" expiry month becomes empty. Any other month is left-padded
						// to two digits, so "3" becomes "03" and "12" stays "12".
						var flExpMm = (ds.Tables[0].Rows[i]["FL_EXP_MM"] == DBNull.Value) ? String.Empty
								: ds.Tables[0].Rows[i]["FL_EXP_MM"].ToString().Trim();
						flExpMm = (flExpMm == String.Empty || flExpMm == "0") ? String.Empty : flExpMm.PadLeft(2, '0');

						// E is compared ignoring case, but every other code is compared exactly. A
						// code matching no branch leaves AppType unassigned on the row.
						if (AppType.equalsIgnoreCase("E") || AppType.Equals("H")
					   || AppType.Equals("T"))
						{
							dsRow["AppType"] = AppResources.lblEnterprise.ToUpper();
						}
						else if (AppType.Equals("I") || AppType.Equals("R"))
						{
							dsRow["AppType"] = "IRP";
						}
						else if (AppType.Equals("C") || AppType.Equals("R"))
						{
							dsRow["AppType"] = Constants.CMVFleetTypesDesc.IRP;
						}
						else if (AppType.Equals("F"))
						{
							dsRow["AppType"] = "IFTA";
						}
						else if (AppType == "P" || AppType == "O")
						{
							dsRow["AppType"] = AppResources.lblAppTypeOO.ToUpper();
						}

						// A year of "0" becomes empty. A DBNull year already converts to an empty
						// string.
						var flExpCcyy = (ds.Tables[0].Rows[i]["FL_EXP_CCYY"].ToString().Trim() == "0") ? ""
									: ds.Tables[0].Rows[i]["FL_EXP_CCYY"].ToString().Trim();

						dsRow["FL_EXP_MM"] = flExpMm;

						// The fleet number is reformatted as three digits, so "7" becomes "007".
						dsRow["FL_NBR"] = (StringUtil.isBlank(FL_Nbr))
											  ? string.Empty
											  : StringUtil.ConvertToInt(FL_Nbr).ToString("000");

						dsRow["FL_EXP_CCYY"] = flExpCcyy;

						dsRow["FL_EXP_CCYY"] = flExpCcyy;
						// When a month is present, the year column is overwritten with month/year,
						// so month "03" and year "YYYY" give "03/YYYY". Otherwise it keeps the
						// year alone.
						if (StringUtil.isNotBlank(flExpMm) && StringUtil.ConvertToInt(flExpMm) > 0)
						{
							dsRow["FL_EXP_CCYY"] = (StringUtil.ConvertToInt(flExpMm) > 0) ? flExpMm + "/" + flExpCcyy : flExpCcyy;
						}

						// The supplement number is padded to three digits, so "5" becomes "005",
						// but only when a fleet number exists.
						dsRow["SUP_NBR"] = StringUtil.isBlank(
							 FL_Nbr) ? string.Empty : ds.Tables[0].Rows[i]["SUP_NBR"].ToString().Trim().PadLeft(3, '0');

						dsRow["FUEL_TYPE"] = ds.Tables[0].Rows[i]["FUEL_TYPE"];
						dsRow["IP_ADDR"] =
							ds.Tables[0].Rows[i]["IP_ADDR"];

						dsRow["WORKSTATION_ID"] =
							ds.Tables[0].Rows[i]["WORKSTATION_ID"];
						String AUTH_CD = String.Empty;
						String WebPayId = String.Empty;
						String PAY_REF_ID = String.Empty;

						// A value of "0" is replaced by a single space. Any other value is copied
						// as text, and DBNull becomes an empty string.
						AUTH_CD = ds.Tables[0].Rows[i]["PERMIT_CD"].ToString() == "0" ? " "
													: ds.Tables[0].Rows[i]["PERMIT_CD"].ToString() == null ? " "
													: ds.Tables[0].Rows[i]["PERMIT_CD"].ToString();

						WebPayId = ds.Tables[0].Rows[i]["PERMIT_CCYY"].ToString() == "0" ? " "
													: ds.Tables[0].Rows[i]["PERMIT_CCYY"].ToString() == null ? " "
													: ds.Tables[0].Rows[i]["PERMIT_CCYY"].ToString();

						// Type H rows take the payment reference from PERMIT_NBR, and all other
						// types take it from APPLICATION_NBR, with the same "0"-to-space rule.
						if(AppType.Equals("H"))
                        {
							PAY_REF_ID = ds.Tables[0].Rows[i]["PERMIT_NBR"].ToString() == "0" ? " "
													: ds.Tables[0].Rows[i]["PERMIT_NBR"].ToString() == null ? " "
													: ds.Tables[0].Rows[i]["PERMIT_NBR"].ToString();
						}
                        else
                        {
							PAY_REF_ID = ds.Tables[0].Rows[i]["APPLICATION_NBR"].ToString() == "0" ? " "
													: ds.Tables[0].Rows[i]["APPLICATION_NBR"].ToString() == null ? " "
													: ds.Tables[0].Rows[i]["APPLICATION_NBR"].ToString();
						}
						

						dsRow["AUTH_CD"] = AUTH_CD;
						dsRow["WebPayId"] = WebPayId;
						dsRow["PAY_REF_ID"] = PAY_REF_ID;

						// Every detail row carries the same result-wide flag values computed
						// before the loop.
						dsRow["IsIrpFound"] = isIrpFound;
						dsRow["IsIntrastateFound"] = isIntrastateFound;
						dsRow["IsEntPermitFound"] = isEntPermitFound;
						dsRow["IsIftaFound"] = isIftaFound;
						dsRow["isEntFound"] = isEntFound;
						dsRow["isPermitFound"] = isPermitFound;
						dsRow["isFtaxFound"] = isFtaxFound;
						dtResults.Rows.Add(dsRow);
					}
				}
				else
				{
						// With no activity, one row is built from the input parameters alone, so
						// the report still shows the account and date range. isDataFound stays
						// false.
						DataRow summaryIntExtUserRow =
						dtResults.NewRow();
						summaryIntExtUserRow["ACCOUNT_NBR"] =
							 accountNo.ToString();
						summaryIntExtUserRow["FrmDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date));
						summaryIntExtUserRow["ToDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate.Date));

						string AppTypeone = appType;

						// In this branch the requested appType, not the data, chooses both the
						// display label and the single flag set on the row. An unrecognised code
						// is shown as the raw code.
						if (AppTypeone.equalsIgnoreCase("E") || AppTypeone.Equals("H")
					   || AppTypeone.Equals("T"))
						{
							isEntFound = "ENTFOUND";
							AppTypeone = AppResources.lblEnterprise.ToUpper();
							summaryIntExtUserRow["isEntFound"] = isEntFound;
						}
						else if (AppTypeone.Equals("I"))
						{
							isIrpFound = "IRPFOUND";
							summaryIntExtUserRow["IsIrpFound"] = isIrpFound;
							AppTypeone = "IRP";
						}
						else if (AppTypeone.Equals("C") || appType.Equals("R"))
						{
							isIntrastateFound = "INTRAFOUND";
							summaryIntExtUserRow["IsIntrastateFound"] = isIntrastateFound;
							AppTypeone = Constants.CMV_FLEET_TYPES.CMV;
						}
						else if (AppTypeone.Equals("F"))
						{
							isIftaFound = "IFTAFOUND";
							summaryIntExtUserRow["IsIftaFound"] = isIftaFound;
							AppTypeone = "IFTA";
						}
						else if (AppTypeone.Equals("P"))
						{
							isPermitFound = "PERMITFOUND";
							summaryIntExtUserRow["isPermitFound"] = isPermitFound;
							AppTypeone = AppResources.lblPermits.ToUpper();
						}
						else if (AppTypeone.Equals("O"))
						{
							isPermitFound = "PERMITFOUND";
							summaryIntExtUserRow["isPermitFound"] = isPermitFound;
							AppTypeone = AppResources.lblAppTypeOO.ToUpper();
						}
						summaryIntExtUserRow["AppType"] = AppTypeone;
						// Header keeps the raw requested code, unlike AppType, which holds the
						// display label.
						summaryIntExtUserRow["Header"] = appType;
						dtResults.Rows.Add(summaryIntExtUserRow);

				}

				string fileName = "";
				if (delType == "D"
					 || delType == "E"
					 || delType == "P")
				{
					dataSetPath = ReportFolderPath.Enterprise.SummaryIntExtUserpdf;

					DateTime dateVal = DateTime.Now;
					// A millisecond timestamp makes the base name unique per call.
					// getReportFileName then combines it with the PDF suffix and the current user
					// id.
					string dateFormat = dateVal.ToString("dd.MM.yyyy.HH.mm.ss.fff");

					fileName = dataSetPath + @"DetailCustomerReport_" + dateFormat;
					reportFileName = Constants.AppUtil.
						 getReportFileName(fileName,
												 CredentialFileSuffix.PDF,
												 context.getUserId());

					// The output folder is created if needed before the export writes the file
					// into it.
					if (!Directory.Exists(dataSetPath))
					{
						Directory.CreateDirectory(dataSetPath);
					}
					// Printing depends on the ElectronicDeliveryType member being "P", not on the
					// delType parameter.
					IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;
					// The filled DataSet is passed twice to the export call. The returned status
					// records whether the load and export succeeded and is used only for the print
					// message.
					status = Constants.AppUtil.
						 reportLoadAndExportToDisk(false, false,
																 Urls.CrystalRepots.CustomerDetail,
																 dataSet,
																 string.Empty, string.Empty,
																 reportFileName, IsPrintRequired,
																 ExportFormatType.PortableDocFormat, dataSet, printer);

					// With a printer given, message is set to a success text (GEN1238) or a
					// failure text (GEN1134), formatted with the report title. Without a printer,
					// error IRPPAY67 is added to the local appErrors.
					if (IsPrintRequired)
					{
						if (StringUtil.IsNotNull(printer))
						{
							if(status)
							{
								message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblDetailByCust + " " + AppResources.hdrReports);
							}
							else
							{
								message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblDetailByCust + " " + AppResources.hdrReports);
							}
						}
						else
						{
							appErrors.addAppError(
								 Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
						}
					}
				}
				else if (delType == "X")
				{
					// The Excel path builds its own file from the same filled DataSet, and its
					// returned name becomes the method's result. isDataFound is passed by value
					// here.
					reportFileName = generateExcelDetailUserReport(dataSet, accountNo,
																				  fromDate, toDate, appType, location, isDataFound, context);
				}
			}
			catch (Exception ex)
			{
				// The failure is logged, then rethrown wrapped in a new exception that keeps the
				// original as its inner exception.
				logger.fatal("Exception in EntGenerateReport.generateCustDetails():" + ex);
				throw (new Exception("Exception in EntGenerateReport.generateCustDetails():" + ex.Message, ex));
			}
			logger.debug("Exiting EntGenerateReport.generateCustDetails()");

			// The result stays empty when delType is none of D, E, P or X.
			return reportFileName;
		}
	}
}
