/*
 * Builds the per-jurisdiction transmittal PDF from the transmittal detail rows stored for that
 * jurisdiction. generateTransmittalReport loads the rows through TransmittalDao and a DataSet
 * schema from the report XSD. For each row it adds one linked record to the account, fleet,
 * supplement, vehicle and jurisdiction tables, summing fees and credits. A single ReportInfo row
 * carries the headers, the query period and the totals. AppUtil then exports the DataSet under a
 * folder named from today's date, the month of the query's end date and the jurisdiction; with no
 * rows nothing is written.
 */
using System;
using System.Data;
using System.IO;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using static Utility.Standard.Util.Constants;
using IRPDataLayer.Standard.Dao;


namespace IRPServiceLayer.Standard.Transmittal.Util
{
	/// <summary>
	/// Needs FleetDao for the registration name and TransmittalDao for detail rows and mileage
	/// totals; both come from the constructor.
	/// </summary>
	public class TransmittalReport
	{
		readonly FleetDao _fleetDao;
		readonly TransmittalDao _transmittalDao;
		AppLogger Applogger = new AppLogger(typeof(TransmittalReport));
		public TransmittalReport(FleetDao fleetDao, TransmittalDao transmittalDao)
		{
			this._fleetDao = fleetDao;
			this._transmittalDao = transmittalDao;
		}

		/*	
           * Method Name 	:	generateTransmittalReport
           * Purpose		:	To Generate Transmittal Report
       */
		public String generateTransmittalReport(Query query, ref String tempData, String baseJurisName, String jurisdictionName)
		{

			// Returns the full path of the exported file, or an empty string when the jurisdiction
			// has no detail rows; tempData comes back empty.
			Applogger.debug("Entering TransmittalReport.generateTransmittalReport()");
			// Timestamp down to the second, used in the file name.
			String dt = System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
			String filepath = "";
			// Folder layout: base path, today's date as dd-MM-yyyy, the abbreviated month name of
			// query.ToDate, a fixed IRPTransmittal segment and the jurisdiction code, each
			// followed by a slash.
			filepath = ReportFolderPath.IRP.TransmittalsPath + System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/IRPTransmittal/" + query.Juris + "/";
			String fileName = query.Juris + "_Transmittal_" + dt;
			// AppUtil adds the PDF suffix and a Batch marker to the base name.
			fileName = AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, "Batch");
			String fileCompletePath = string.Empty;
			tempData = "";
			DataSet ds = new DataSet();
            try
            {
                System.Collections.Generic.Dictionary<string, string> paramDictionary = new System.Collections.Generic.Dictionary<string, string>();
                TransmittalDao _transmittalDao = this._transmittalDao;
                paramDictionary.Add("R_Jurisdiction", "FOR THE JURISDICTION OF : " + jurisdictionName);
                paramDictionary.Add("R_CurrentDate", (System.DateTime.Now).ToString("MMM dd, yyyy"));
                paramDictionary.Add("R_FromDate", query.FromDate.ToString("dd/MM/yyyy") + " TO " + query.ToDate.ToString("dd/MM/yyyy"));
                TransmittalDetailDto[] transmittalDetailDtos = _transmittalDao.getTransmittalDetailsByJur(query.Juris);
                decimal totFeeM;
                decimal totCreditM;
                totFeeM = 0;
                totCreditM = 0;
                // With no rows the schema is not loaded, no file is created and fileCompletePath
                // stays empty.
                if (transmittalDetailDtos.Length != 0)
                {
                    // The XSD defines every table named below; DataSet.Tables returns null for a
                    // name it does not hold.
                    ds.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                    DataTable dtReportInfo = ds.Tables["ReportInfo"];
                    DataRow drReportInfo = dtReportInfo.NewRow();
                    DataTable dtAccountInfo = ds.Tables["AccountInfo"];
                    DataTable dtFleetInfo = ds.Tables["FleetInfo"];
                    DataTable dtVehicleInfo = ds.Tables["VehicleInfo"];
                    DataTable dtJurInfo = ds.Tables["JurInfo"];
                    DataTable dtSuppInfo = ds.Tables["SuppInfo"];
                    // Key1 takes the row index from 0 upward and is written into each table,
                    // linking the five rows that describe one detail record.
                    int i = 0;
                    for (; i < transmittalDetailDtos.Length; i++)
                    {
                        // Two lookups per detail row: the jurisdiction's mileage total for that
                        // supplement, and the fleet record that supplies the registration name.
                        decimal totMilgCurrSupp = _transmittalDao.getTotMileageForCurrSupp(transmittalDetailDtos[i].AccountNo, transmittalDetailDtos[i].FleetNo, transmittalDetailDtos[i].FleetExpYear, transmittalDetailDtos[i].FleetExpMonth, transmittalDetailDtos[i].SupNo, query.Juris);
                        FleetDto fleetDto = _fleetDao.fetchFleet(transmittalDetailDtos[i].AccountNo, transmittalDetailDtos[i].FleetNo, transmittalDetailDtos[i].FleetExpYear, transmittalDetailDtos[i].FleetExpMonth);
                        DataRow drAccountInfo = dtAccountInfo.NewRow();
                        drAccountInfo["AccountInfoCan"] = transmittalDetailDtos[i].AccountNo.ToString();
                        drAccountInfo["Key1"] = i;
                        dtAccountInfo.Rows.Add(drAccountInfo);
                        DataRow drFleetInfo = dtFleetInfo.NewRow();
                        drFleetInfo["FleetExpDt"] = transmittalDetailDtos[i].FleetExpYear.ToString();
                        drFleetInfo["FleetNo"] = transmittalDetailDtos[i].FleetNo.ToString("000");
                        drFleetInfo["MCarrierName"] = transmittalDetailDtos[i].FlDbaName.Trim();
                        drFleetInfo["RegName"] = fleetDto.getRegistrationName().Trim();
                        drFleetInfo["VehicleCount"] = transmittalDetailDtos[i].NoOfVeh;
                        // RegMonths is read as an integer and padded to two digits, so 6 becomes
                        // 06.
                        drFleetInfo["RegMTH"] = System.Convert.ToInt32(transmittalDetailDtos[i].RegMonths).ToString("0#");
                        // Zero is handled separately because the # pattern prints nothing for
                        // zero; 1234567 becomes 1,234,567.
                        drFleetInfo["TotalDistance"] = totMilgCurrSupp == 0 ? "0" : totMilgCurrSupp.ToString("#,###,###");
                        drFleetInfo["Key1"] = i;
                        dtFleetInfo.Rows.Add(drFleetInfo);
                        DataRow drSuppInfo = dtSuppInfo.NewRow();
                        // Three-digit padding: supplement 7 prints as 007, as the fleet number
                        // does above.
                        drSuppInfo["SuppNo"] = transmittalDetailDtos[i].SupNo.ToString("000");
                        drSuppInfo["Act"] = transmittalDetailDtos[i].ActivityType;
                        drSuppInfo["Key1"] = i;
                        dtSuppInfo.Rows.Add(drSuppInfo);
                        DataRow drVehicleInfo = dtVehicleInfo.NewRow();
                        drVehicleInfo["BodyStyle"] = transmittalDetailDtos[i].VehType;
                        drVehicleInfo["RegWet"] = transmittalDetailDtos[i].RegWgt.ToString();
                        drVehicleInfo["Key1"] = i;
                        dtVehicleInfo.Rows.Add(drVehicleInfo);
                        DataRow drJurInfo = dtJurInfo.NewRow();
                        drJurInfo["Distance"] = StringUtil.numberToString(System.Convert.ToInt32(transmittalDetailDtos[i].JurisMiles));
                        // Percent to five decimals with at least one integer digit, so 0.25 prints
                        // as 0.25000.
                        drJurInfo["MlgPer"] = transmittalDetailDtos[i].MileagePercent.ToString("##0.00000");
                        drJurInfo["FeeM"] = StringUtil.amtToString(transmittalDetailDtos[i].AmountDue, true);
                        drJurInfo["CreditM"] = StringUtil.amtToString(transmittalDetailDtos[i].CreditM, true);
                        drJurInfo["Key1"] = i;
                        dtJurInfo.Rows.Add(drJurInfo);
                        
                        // Totals use AmountDue, the same value shown in the FeeM column.
                        totFeeM += transmittalDetailDtos[i].AmountDue;
                        totCreditM += transmittalDetailDtos[i].CreditM;
                    }
                    drReportInfo["Header1"] = "Ministry of Transportation";
                    drReportInfo["Header2"] = "Motor Carrier Services";
                    drReportInfo["ToDate"] = StringUtil.DateToString(query.ToDate);
                    drReportInfo["FromDate"] = StringUtil.DateToString(query.FromDate);
                    drReportInfo["IsBaseJur"] = baseJurisName.Trim();
                    drReportInfo["JurName"] = jurisdictionName;
                    drReportInfo["TotalDue"] = StringUtil.amtToString(totFeeM, true);
                    drReportInfo["TotalCredit"] = StringUtil.amtToString(totCreditM, true);
                    // ReportInfo gets exactly one row, added after the loop so the totals are
                    // complete.
                    dtReportInfo.Rows.Add(drReportInfo);
                    
                    fileCompletePath = filepath + fileName;
                    // The folder is created on first use; CreateDirectory also builds any missing
                    // parent folders.
                    if (!Directory.Exists(filepath))
                    {
                        Directory.CreateDirectory(filepath);
                    }
                    AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.IrpReportTransmittal, ds, "", "", fileCompletePath, false, ExportFormatType.NoFormat, ds, null);

                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in TransmittalReport.generateTransmittalReport():" + e.Message, e);
                // Logged as fatal, then rethrown with the message prefixed and the original kept
                // as inner exception.
                throw new Exception("Exception in TransmittalReport.generateTransmittalReport():" + e.Message, e);
            }
			if (ds != null) ds.Dispose();
			Applogger.debug("Exiting TransmittalReport.generateTransmittalReport()");
			return fileCompletePath;
		}
	}


}
