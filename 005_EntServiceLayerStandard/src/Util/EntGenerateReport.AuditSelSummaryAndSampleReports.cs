/*
 * Builds four PDF audit-selection reports from in-memory audit data. Each method loads the shared
 * EntCrystal.xsd schema into a fresh DataSet and adds one watermark row to ReportInfo. Three of
 * the methods also add an AuditDetail header row. Every method then adds one row per account,
 * criterion or vehicle to a data table and hands the DataSet, a report template and a timestamped
 * path to AppUtil.reportLoadAndExportToDisk. All four write to the same folder, create it when it
 * is missing and return the path they built. They share instance state: ElectronicDeliveryType
 * decides IsPrintRequired, and the print outcome lands in elecDelDetails, message or appErrors.
 */
using System;

using Utility.Standard.Dto.IRP;
using System.Data;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Utility.Standard.Vo;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;

namespace EntServiceLayer.Standard.Util;
public partial class EntGenerateReport
{

		/// <summary>
		/// Writes the detail report, with one CriteriaSelection row for each criterion of each
		/// account. Each key must be a McsAuditSelectionIrpDtlsDto for the formula text to be
		/// built, because the switch casts it to that type. Returns the path, or throws a wrapped
		/// exception on any failure.
		/// </summary>
		public string getAuditSelDetailReportFileIFTA(List<KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>>>
	 accountwiseDtos, McsAuditSamplingDto mcsAuditSamplingDto, string userid, string pdforPrint, string printername, AppErrors appErrors)
		{
			logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelDetailReportFileIFTA()");
			string fileName = string.Empty;
			string filepath = string.Empty;

			bool status = true;

			try
			{

				filepath = ReportFolderPath.IRP.AuditSelectionReportFilepath;
				// The name holds three timestamps: a formatted date-time, the date again as
				// yyyyMMdd, and a 24-hour time to the millisecond. That keeps names distinct for
				// reports made in the same second. getReportFileName then adds the PDF suffix and
				// the user id.
				fileName = filepath + "AUDIT_SEL_DETAIL_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
				fileName = AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, userid);

				if (!Directory.Exists(filepath))
				{
					Directory.CreateDirectory(filepath);
				}

				// The table and column names used below must exist in the XSD schema. The DataSet
				// starts with empty tables shaped by that schema.
				DataSet dsVinWtReport = new DataSet();
				dsVinWtReport.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
				DataTable wtRepDt = dsVinWtReport.Tables["ReportInfo"];
				// ReportInfo gets exactly one row, carrying the configured watermark text.
				DataRow dr1 = default;
				dr1 = wtRepDt.NewRow();
				string watermarkTxt = "";
				watermarkTxt = IrpSettings.WaterMarkTxt;
				dr1["watermark"] = watermarkTxt;
				wtRepDt.Rows.Add(dr1);

				DataTable dtAuditdetails = dsVinWtReport.Tables["AuditDetail"];

				DataRow drAuditdetails = dtAuditdetails.NewRow();
				drAuditdetails["APPLICATION_TYPE"] = mcsAuditSamplingDto.Application;
				drAuditdetails["FromYear"] = mcsAuditSamplingDto.FromCcyy;
				drAuditdetails["ToYear"] = mcsAuditSamplingDto.ToCcyy;
				// This comparison is case-sensitive. For any value other than exactly "IFTA", the
				// quarter and fuel columns stay unset in the header row.
				if(mcsAuditSamplingDto.Application == "IFTA")
				{
					drAuditdetails["FromQtr"] = mcsAuditSamplingDto.FromReturnQtr;
					drAuditdetails["ToQtr"] = mcsAuditSamplingDto.ToReturnQtr;
					drAuditdetails["FuelType"] = mcsAuditSamplingDto.FuelType;
				}
				dtAuditdetails.Rows.Add(drAuditdetails);

				DataTable dtVinWt = dsVinWtReport.Tables["CriteriaSelection"];
				DataRow drvinWt = null;

				// Rows are emitted per account, then per criterion. For example, two accounts with
				// 3 and 2 criteria give 5 rows. Year range and vehicle count repeat on every row
				// of an account, and "Unweight" is always the text "1".
				foreach (KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>> keyValuePair in accountwiseDtos)
				{
					foreach (AuditselectionCriteriadetaildto auditNumberDTOEntry in keyValuePair.Value)
					{
						drvinWt = dtVinWt.NewRow();
						drvinWt["Account Number"] = keyValuePair.Key.AccountNbr;
						// The numeric "000" format left-pads the fleet number to three digits, so
						// 7 becomes "007".
						drvinWt["Fleet Number"] = keyValuePair.Key.FlNbr.ToString("000");
						drvinWt["To dt"] = mcsAuditSamplingDto.ToCcyy;
						drvinWt["weight"] = auditNumberDTOEntry.TotalWgtPoint;
						drvinWt["From dt"] = mcsAuditSamplingDto.FromCcyy;
						drvinWt["county"] = keyValuePair.Key.TotalVehiclesCnt;
						drvinWt["Unweight"] = "1";
						string criteriadescription = "";
						// The description spells out the formula with the account's counts. The
						// final figure is the stored TotalWgtPoint and is not recomputed here. For
						// example, "Mil div by 5" with counts 3 and 12 and weight 10 reads "... =
						// (3/12) * 10 = " followed by the stored total. A criterion name not
						// listed leaves the description empty.
						switch (auditNumberDTOEntry.CriteriaName)
						{
							case "Mil div by 5":
								criteriadescription = auditNumberDTOEntry.CriteriaDescription + " = (mileage divide by 5 jurisdictions/ total jurisdictions) * Weight = (" + ((McsAuditSelectionIrpDtlsDto)keyValuePair.Key).TotalMd5JurCnt.ToString() + "/" + ((McsAuditSelectionIrpDtlsDto)keyValuePair.Key).TotalJurCnt.ToString() + ") * " + auditNumberDTOEntry.Criteriaweightage.ToString() + " = " + auditNumberDTOEntry.TotalWgtPoint.ToString();

								break;
							case "Select based on high mpg":
								criteriadescription = auditNumberDTOEntry.CriteriaDescription + " = (high MPG quarters / total quarters) * Weight = (" + ((McsAuditSelectionIrpDtlsDto)keyValuePair.Key).TotalHighMpgCnt.ToString() + "/" + ((McsAuditSelectionIrpDtlsDto)keyValuePair.Key).TotalQtrCnt.ToString() + ") * " + auditNumberDTOEntry.Criteriaweightage.ToString() + " = " + auditNumberDTOEntry.TotalWgtPoint.ToString();
								break;
							case "Select based on low mpg":
								criteriadescription = auditNumberDTOEntry.CriteriaDescription + " = (low MPG quarters / total quarters) * Weight = (" + ((McsAuditSelectionIrpDtlsDto)keyValuePair.Key).TotalLowMpgCnt.ToString() + "/" + ((McsAuditSelectionIrpDtlsDto)keyValuePair.Key).TotalQtrCnt.ToString() + ") * " + auditNumberDTOEntry.Criteriaweightage.ToString() + " = " + auditNumberDTOEntry.TotalWgtPoint.ToString();
								break;
							case "Static mpg":
								criteriadescription = auditNumberDTOEntry.CriteriaDescription + " = (static quarters / total quarters) * Weight = (" + ((McsAuditSelectionIrpDtlsDto)keyValuePair.Key).TotalStaticMpgCnt.ToString() + "/" + ((McsAuditSelectionIrpDtlsDto)keyValuePair.Key).TotalQtrCnt.ToString() + ") * " + auditNumberDTOEntry.Criteriaweightage.ToString() + " = " + auditNumberDTOEntry.TotalWgtPoint.ToString();
								break;
							case "Zero fuel":
								// For the zero-fuel criterion, the denominator shown is TotalMlgQ
								// rather than the quarter count used by the MPG criteria.
								criteriadescription = auditNumberDTOEntry.CriteriaDescription + " = (sum of(zero fuel jurisdiction/total jurisdiction) / total quarters) * Weight = (" + ((McsAuditSelectionIrpDtlsDto)keyValuePair.Key).TotalZeroFuelCnt.ToString() + "/" + ((McsAuditSelectionIrpDtlsDto)keyValuePair.Key).TotalMlgQ.ToString() + ") * " + auditNumberDTOEntry.Criteriaweightage.ToString() + " = " + auditNumberDTOEntry.TotalWgtPoint.ToString();
								break;
							case "Rep mil each qurtr":
								// Repeated mileage shows only one count in the parentheses, with
								// no denominator.
								criteriadescription = auditNumberDTOEntry.CriteriaDescription + " = (Is total mileage repeated in all quarter?) * Weight = (" + ((McsAuditSelectionIrpDtlsDto)keyValuePair.Key).TotalRepMilCnt.ToString() + ") * " + auditNumberDTOEntry.Criteriaweightage.ToString() + " = " + auditNumberDTOEntry.TotalWgtPoint.ToString();
								break;
						}

						drvinWt["Criteria desc"] = criteriadescription;

						dtVinWt.Rows.Add(drvinWt);
					}
				}
				// With no accounts, one blank CriteriaSelection row is added so the table is not
				// empty when the report is exported.
				if(accountwiseDtos.Count==0){
					drvinWt = dtVinWt.NewRow();
					dtVinWt.Rows.Add(drvinWt);

				}

           
				// Printing is decided only from the ElectronicDeliveryType field, where "P" means
				// print.
				IsPrintRequired = ElectronicDeliveryType == "P" ;

				// The export writes the PDF to fileName and, when printing is required, sends it
				// to printername. The returned flag only chooses which message is set below.
				status = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.AuditSelection_Detail, dsVinWtReport,
					"", "", fileName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, printername);

				// There are three outcomes. Print requested with a printer named sets a success or
				// failure message. Print requested without a printer adds an error to appErrors.
				// No print request leaves message untouched.
				elecDelDetails = printername;
				if (IsPrintRequired == true)
				{
					if (StringUtil.IsNotNull(printername))
					{
						if (status)
						{
							message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblAuditSelectionReport);
						}
						else
						{
							message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblAuditSelectionReport);
						}
					}
					else
					{
						appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, including the schema read, directory creation or the cast above, is
				// logged and rethrown with the method name prefixed.
				logger.fatal("Exception in AuditSchedulingProcessServiceImpl : getAuditSelDetailReportFileIFTA()" + ex.Message, ex);

				throw new Exception("Error in AuditSchedulingProcessServiceImpl:getAuditSelDetailReportFileIFTA() " + ex.Message, ex);
			}

			// The path is returned even when the export flag was false.
			return fileName;
		}

		/// <summary>
		/// Writes the per-year summary report, with one CriteriaSelection row per account and
		/// fleet. Each row shows the raw weight and that weight as a percentage of the highest
		/// weight in the list. Fleet details are looked up per row according to the application
		/// type.
		/// </summary>
		public string getAuditSelSummaryReportFileyear(List<AuditSchedulingFinalDataVO> AuditSchedulingFinalDataDtos, string userid, string pdforPrint,
	 string printername, AppErrors appErrors, McsAuditSamplingDto mcsAuditSamplingDto)
		{
			logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelSummaryReportFileyear()");
			string fileName = string.Empty;
			string filepath = string.Empty;
			bool status =false;


			try
			{
				filepath = ReportFolderPath.IRP.AuditSelectionReportFilepath;
				fileName = filepath + "AUDIT_SEL_SUMMARY_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
				fileName = AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, userid);

				if (!Directory.Exists(filepath))
				{
					Directory.CreateDirectory(filepath);
				}

				DataSet dsVinWtReport = new DataSet();
				dsVinWtReport.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
				DataTable wtRepDt = dsVinWtReport.Tables["ReportInfo"];
				DataRow dr1 = default;
				dr1 = wtRepDt.NewRow();
				string watermarkTxt = "";
				watermarkTxt = IrpSettings.WaterMarkTxt;
				dr1["watermark"] = watermarkTxt;
				wtRepDt.Rows.Add(dr1);

				DataTable dtAuditdetails = dsVinWtReport.Tables["AuditDetail"];

				DataRow drAuditdetails = dtAuditdetails.NewRow();
				drAuditdetails["APPLICATION_TYPE"] = mcsAuditSamplingDto.Application;
				drAuditdetails["FromYear"] = mcsAuditSamplingDto.FromCcyy;
				drAuditdetails["ToYear"] = mcsAuditSamplingDto.ToCcyy;
				if (mcsAuditSamplingDto.Application == "IFTA")
				{
					drAuditdetails["FromQtr"] = mcsAuditSamplingDto.FromReturnQtr;
					drAuditdetails["ToQtr"] = mcsAuditSamplingDto.ToReturnQtr;
					drAuditdetails["FuelType"] = mcsAuditSamplingDto.FuelType;
				}
				dtAuditdetails.Rows.Add(drAuditdetails);

				DataTable dtVinWt = dsVinWtReport.Tables["CriteriaSelection"];
				DataRow drvinWt = null;
				// Max is computed over every entry before the loop. An empty list makes Max throw,
				// and that surfaces as the wrapped exception. A non-numeric TotalWgtPoint also
				// fails in Convert.ToDecimal.
				decimal maxWt = AuditSchedulingFinalDataDtos.Select(a=>Convert.ToDecimal( a.TotalWgtPoint)).Max();

				if (!Directory.Exists(filepath))
				{
					Directory.CreateDirectory(filepath);
				}
				foreach (AuditSchedulingFinalDataVO auditSchedulingdto in AuditSchedulingFinalDataDtos)
				
				{
					// The percentage is rounded to two places. For example, a weight of 40 against
					// a maximum of 160 gives 40 / 160 * 100 = 25.00. Weights of zero or below keep
					// 0, and because a positive weight means maxWt is positive, the division never
					// sees zero.
					decimal Avedata = 0;
					if (Convert.ToDecimal(auditSchedulingdto.TotalWgtPoint) > 0)
						Avedata = Math.Round(Convert.ToDecimal(auditSchedulingdto.TotalWgtPoint) / maxWt * 100, 2);
					drvinWt = dtVinWt.NewRow();
					drvinWt["Account Number"] = auditSchedulingdto.AccountNbr;
					// FlNbr is a string here, so PadLeft turns "7" into "007" and leaves strings
					// of three or more characters unchanged.
					drvinWt["Fleet Number"] = auditSchedulingdto.FlNbr.PadLeft(3, '0');
					drvinWt["Audit yr"] = auditSchedulingdto.Fromyear;
					drvinWt["weight"] = auditSchedulingdto.TotalWgtPoint;
					drvinWt["Unweight"] = Avedata;
					drvinWt["Stratification"] = auditSchedulingdto.SizeF;
					// IRP rows look up the fleet by account, fleet number, from-year and expiry
					// month. County is the name for the fleet's service location code, and "From
					// dt" is the fleet's effective date. If no fleet is found, county is empty and
					// "From dt" stays unset.
					if(StringUtil.equalsIgnoreCase(mcsAuditSamplingDto.Application, "IRP"))
					{
						FleetDto fleetDto = _auditSelectionMiscellaneousDao.fetchFleetDto(auditSchedulingdto.AccountNbr,
						(short)StringUtil.ConvertToInt(auditSchedulingdto.FlNbr), (short)StringUtil.ConvertToInt(auditSchedulingdto.Fromyear), (short)StringUtil.ConvertToInt(auditSchedulingdto.FltExpMonth));
						string srvLoc = string.Empty;
						if (fleetDto != null)
						{
							srvLoc = _cdCountyQueryService.getCntyNameByCntyCd(StringUtil.ConvertToInt(fleetDto.SrvcLocation));
							drvinWt["From dt"] = StringUtil.DateToString(fleetDto.FltEffDate);
						}
						drvinWt["county"] = srvLoc;
					}
					// IFTA rows use the city of the fleet's physical address as county and the
					// liability date as "From dt". Both checks ignore case, and any other
					// application leaves these columns unset.
					if (StringUtil.equalsIgnoreCase(mcsAuditSamplingDto.Application, "IFTA"))
					{
						AddressDto add = _addressQueryService.getAddress(auditSchedulingdto.AccountNbr, IFTAConstants.PhoenixAddressType.Physical,
							"F", (short)StringUtil.ConvertToInt(auditSchedulingdto.FlNbr), (short)StringUtil.ConvertToInt(auditSchedulingdto.FlExpCcyy));
						drvinWt["county"] =add != null ? add.CityDesc : string.Empty;
						IfFleetDto fleetDto = _auditSelectionMiscellaneousDao.fetchIFTAFleetDto(auditSchedulingdto.AccountNbr, (short)StringUtil.ConvertToInt(auditSchedulingdto.FlNbr), (short)StringUtil.ConvertToInt(auditSchedulingdto.Fromyear));
						if(fleetDto!=null)
						{
							drvinWt["From dt"] = StringUtil.DateToString(fleetDto.LiabilityDate);
						}
					}
					dtVinWt.Rows.Add(drvinWt);
				}
				IsPrintRequired = ElectronicDeliveryType == "P" ;
				status = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.AuditSelection_summary_year, dsVinWtReport,
					"", "", fileName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, printername);

				elecDelDetails = printername;
				if (IsPrintRequired == true)
				{
					if (StringUtil.IsNotNull(printername))
					{
						if (status)
						{
							message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblAuditSelectionReport);
						}
						else
						{
							message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblAuditSelectionReport);
						}
					}
					else
					{
						appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
					}
				}

					
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in AuditSchedulingProcessServiceImpl : getAuditSelSummaryReportFileyear()" + ex.Message, ex);

				throw new Exception("Error in AuditSchedulingProcessServiceImpl:getAuditSelSummaryReportFileyear() " + ex.Message, ex);
			}

			return fileName;
		}


		/// <summary>
		/// Writes the sampled-vehicle report, with one Auditselection row per vehicle. The
		/// AuditDetail header carries only application and year range, with no quarter or fuel
		/// fields. A null array fails in the loop and is rethrown wrapped.
		/// </summary>
		public string getAuditSelSampleVehReportFile(AuditReportVO[] auditReportVOs, string userid, string pdforPrint,
 string printername, AppErrors appErrors, McsAuditSamplingDto mcsAuditSamplingDto)
		{
			logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelSampleVehReportFile()");

			string fileName = string.Empty;
			string filepath = string.Empty;
			bool status =false;

			try
			{
				filepath = ReportFolderPath.IRP.AuditSelectionReportFilepath;
				fileName = filepath + "AUDIT_SEL_SAMPLE_VEH_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
				fileName = AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, userid);

				if (!Directory.Exists(filepath))
				{
					Directory.CreateDirectory(filepath);
				}

				DataSet dsVinWtReport = new DataSet();
				dsVinWtReport.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
				DataTable dtVinWt = dsVinWtReport.Tables["AuditDetail"];


				DataRow drAuditdetails = dtVinWt.NewRow();
				drAuditdetails["APPLICATION_TYPE"] = mcsAuditSamplingDto.Application;
				drAuditdetails["FromYear"] = mcsAuditSamplingDto.FromCcyy;
				drAuditdetails["ToYear"] = mcsAuditSamplingDto.ToCcyy;
				dtVinWt.Rows.Add(drAuditdetails);

				DataTable wtRepDt = dsVinWtReport.Tables["ReportInfo"];
				DataRow dr1 = default;
				dr1 = wtRepDt.NewRow();
				string watermarkTxt = "";
				watermarkTxt = IrpSettings.WaterMarkTxt;
				dr1["watermark"] = watermarkTxt;
				wtRepDt.Rows.Add(dr1);

				DataTable dtAuditselection = dsVinWtReport.Tables["Auditselection"];

				DataRow drvtAuditselection = null;
				foreach (AuditReportVO auditReportVO in auditReportVOs)
				{
					drvtAuditselection = dtAuditselection.NewRow();
					drvtAuditselection["Acc No"] = auditReportVO.getAccountNo();
					// Fleet number is padded to three digits and expiry month to two, so 3 becomes
					// "03".
					drvtAuditselection["Fleet No"] = auditReportVO.getFleetNo().ToString("000");
					drvtAuditselection["FL exp yr"] = auditReportVO.getFleetExpYr();
					drvtAuditselection["FL exp mn"] = auditReportVO.getFleetExpMm().ToString("00");
					drvtAuditselection["Unit No"] = auditReportVO.getUnitNo();
					// Added and deleted dates stay empty when null or "". Any other text is parsed
					// and re-formatted through StringUtil, so text that cannot be parsed raises
					// the wrapped exception.
					if (auditReportVO.getAddedDate() != null && auditReportVO.getAddedDate() != "")
					{
						drvtAuditselection["Added date"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(auditReportVO.getAddedDate()));

					}
					else
					{
						drvtAuditselection["Added date"] = string.Empty;
					}
					if (auditReportVO.getDeletedDate() != null && auditReportVO.getDeletedDate() != "")
					{
						drvtAuditselection["Delete date"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(auditReportVO.getDeletedDate()));

					}
					else
					{
						drvtAuditselection["Delete date"] = string.Empty;
					}
					
				
					drvtAuditselection["VIN"] = auditReportVO.getVin();

					drvtAuditselection["Weight"] = auditReportVO.getWeight();
					drvtAuditselection["USDOT"] = auditReportVO.getUsDotNbr();
					drvtAuditselection["Model yr"] = auditReportVO.getModelYr();
					drvtAuditselection["Type"] = auditReportVO.getType();
					drvtAuditselection["Make"] = auditReportVO.getMake();
					drvtAuditselection["Fuel"] = auditReportVO.getFuelTypeInd();

					dtAuditselection.Rows.Add(drvtAuditselection);
				}
					
				IsPrintRequired = ElectronicDeliveryType == "P" ;
				status = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.AuditSelection_schedulingVeh,
					dsVinWtReport, "", "", fileName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, printername);

				elecDelDetails = printername;
				if (IsPrintRequired == true)
				{
					if (StringUtil.IsNotNull(printername))
					{
						if (status)
						{
							message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblAuditSelectionReport);
						}
						else
						{
							message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblAuditSelectionReport);
						}
					}
					else
					{
						appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
					}
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in AuditSchedulingProcessServiceImpl.getAuditSelSampleVehReportFile()" + ex.Message, ex);

				throw new Exception("Error in AuditSchedulingProcessServiceImpl.getAuditSelSampleVehReportFile() " + ex.Message, ex);
			}
			return fileName;
		}

		/// <summary>
		/// Writes the accounts-by-weight report, with one CriteriaSelection row per account,
		/// heaviest first. Unlike the other three methods, it adds no AuditDetail row. Instead,
		/// each row carries the application type and, for IFTA, the period and fuel fields itself.
		/// </summary>
		public string getAuditSelAccByWeightReportFile(List<AuditSchedulingFinalDataVO> AuditSchedulingFinalDataDtos, McsAuditSamplingDto mcsAuditSamplingDto, string userid, string pdforPrint,
	 string printername, AppErrors appErrors)
		{
			logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelAccByWeightReportFile()");
			string fileName = string.Empty;
			string filepath = string.Empty;

			bool status = true;

			try
			{

				List<AuditSchedulingFinalDataVO> Orderedlst = new List<AuditSchedulingFinalDataVO>();

				// Sorts by numeric weight descending, with ties ordered by account number
				// ascending. For example, weights 12 (C), 30 (B) and 30 (A) come out as A, B, C.
				// The input list itself is not reordered.
				Orderedlst = AuditSchedulingFinalDataDtos.OrderByDescending(a => Convert.ToDecimal(a.TotalWgtPoint)).ThenBy(a => a.AccountNbr).ToList();


				filepath = ReportFolderPath.IRP.AuditSelectionReportFilepath;
				fileName = filepath + "AUDIT_SEL_ACC_BY_WEIGHT_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
				fileName = AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, userid);

				if (!Directory.Exists(filepath))
				{
					Directory.CreateDirectory(filepath);
				}

				DataSet dsReport = new DataSet();
				dsReport.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
				DataTable wtRepDt = dsReport.Tables["ReportInfo"];
				DataRow dr1 = default;
				dr1 = wtRepDt.NewRow();
				string watermarkTxt = "";
				watermarkTxt = IrpSettings.WaterMarkTxt;
				dr1["watermark"] = watermarkTxt;
				wtRepDt.Rows.Add(dr1);

				DataTable dtAccByWeight = dsReport.Tables["CriteriaSelection"];

				DataRow drAccByWeight = null;
				
				foreach (AuditSchedulingFinalDataVO auditSchedulingdto in Orderedlst)
				{
					drAccByWeight = dtAccByWeight.NewRow();
					drAccByWeight["Account Number"] = auditSchedulingdto.AccountNbr;
					drAccByWeight["Fleet Number"] = auditSchedulingdto.FlNbr.PadLeft(3, '0');
					drAccByWeight["FleetExpYear"] = auditSchedulingdto.Fromyear;
					drAccByWeight["weight"] = auditSchedulingdto.TotalWgtPoint;
					drAccByWeight["county"] = auditSchedulingdto.Cntycd;
					drAccByWeight["APPLICATION_TYPE"] = mcsAuditSamplingDto.Application;
					// Equals is case-sensitive, so anything other than exactly "IFTA" takes the
					// IRP-style branch. A null Application throws here and is rethrown wrapped.
					if (mcsAuditSamplingDto.Application.Equals("IFTA"))
					{
						// County is replaced by the physical-address city, or is empty when no
						// address is found.
						AddressDto add = _addressQueryService.getAddress(auditSchedulingdto.AccountNbr, IFTAConstants.PhoenixAddressType.Physical,
		"F", (short)StringUtil.ConvertToInt(auditSchedulingdto.FlNbr), (short)StringUtil.ConvertToInt(auditSchedulingdto.FlExpCcyy));
						drAccByWeight["FuelType"] = mcsAuditSamplingDto.FuelType;
						drAccByWeight["FromQtr"] = mcsAuditSamplingDto.FromReturnQtr;
						drAccByWeight["ToQtr"] = mcsAuditSamplingDto.ToReturnQtr;
						drAccByWeight["FromYear"] = mcsAuditSamplingDto.FromCcyy;
						drAccByWeight["ToYear"] = mcsAuditSamplingDto.ToCcyy;
						drAccByWeight["county"] = add != null ? add.CityDesc : string.Empty;
						IfFleetDto fleetDto = _auditSelectionMiscellaneousDao.fetchIFTAFleetDto(auditSchedulingdto.AccountNbr, (short)StringUtil.ConvertToInt(auditSchedulingdto.FlNbr), (short)StringUtil.ConvertToInt(auditSchedulingdto.Fromyear));
						if (fleetDto != null)
						{
							// The liability date goes into the schema's LowMpg column. The IRP
							// branch uses that column for the fleet effective date.
							drAccByWeight["LowMpg"] = StringUtil.DateToString(fleetDto.LiabilityDate);
						}
					}
					else
					{
						// Non-IFTA rows look up the fleet using the same keys as the IRP branch of
						// the summary report. County becomes the service-location name, or stays
						// empty when no fleet is found.
						FleetDto fleetDto = _auditSelectionMiscellaneousDao.fetchFleetDto(auditSchedulingdto.AccountNbr,
						(short)StringUtil.ConvertToInt(auditSchedulingdto.FlNbr), (short)StringUtil.ConvertToInt(auditSchedulingdto.Fromyear), (short)StringUtil.ConvertToInt(auditSchedulingdto.FltExpMonth));
						string srvLoc = string.Empty;
						if (fleetDto != null)
						{
							srvLoc = _cdCountyQueryService.getCntyNameByCntyCd(StringUtil.ConvertToInt(fleetDto.SrvcLocation));
							drAccByWeight["LowMpg"] = StringUtil.DateToString(fleetDto.FltEffDate);
						}
						// Only non-IFTA rows carry From, To and Audit years in these columns. IFTA
						// rows instead use FromYear and ToYear.
						drAccByWeight["From dt"] = mcsAuditSamplingDto.FromCcyy;
						drAccByWeight["To dt"] = mcsAuditSamplingDto.ToCcyy;
						drAccByWeight["Audit yr"] = mcsAuditSamplingDto.AuditCcyy;
						drAccByWeight["county"] = srvLoc;
					}
					dtAccByWeight.Rows.Add(drAccByWeight);
				}

				// As in the other reports, the decision to print comes from ElectronicDeliveryType
				// alone.
				IsPrintRequired = ElectronicDeliveryType == "P"; 

				status = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.AuditSelection_AcByWeight, dsReport,
					"", "", fileName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, printername);

				elecDelDetails = printername;
				if (IsPrintRequired == true)
				{
					if (StringUtil.IsNotNull(printername))
					{
						if (status)
						{
							message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblAuditSelectionReport);
						}
						else
						{
							message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblAuditSelectionReport);
						}
					}
					else
					{
						appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
					}
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in AuditSchedulingProcessServiceImpl.getAuditSelAccByWeightReportFile()" + ex.Message, ex);

				throw new Exception("Error in AuditSchedulingProcessServiceImpl.getAuditSelAccByWeightReportFile() " + ex.Message, ex);
			}
			// The path is returned regardless of the export result. Failures appear only through
			// message, appErrors or the wrapped exception.
			return fileName;
		}


	}
