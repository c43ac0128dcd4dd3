/*
 * Builds the audit uniform transmittal notice PDF for one jurisdiction and returns where it was
 * written. The public print method loads audit rows for the jurisdiction and passes them through
 * the private filter, which drops rows and merges duplicates. It then fills tables from a report
 * schema, one row per remaining entry with the fleet's registrant name looked up by account, fleet
 * and expiry, and exports the data set to a dated folder. Each call builds its own data set, so
 * the only state shared between calls is the injected data access objects and the logger.
 */
using System;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using IRPDataLayer.ErrorCorrection.Dao;
using System.Data;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System.IO;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
 
namespace IRPServiceLayer.Standard.Transmittal.Util
{
    public class AuditUniformTransmittalNoticeReport
    {
        private readonly FleetDao _fleetDao;
        private readonly TransmittalDao _transmittalDao;
        private readonly SupplementDao _supplementDao;
        /// <summary>
        /// Used only for entering, exiting and fatal log lines in the print method.
        /// </summary>
        private AppLogger Applogger = new AppLogger(typeof(AuditUniformTransmittalNoticeReport));
        private readonly McsIrAuditFeeAdjustmentDao _mcsIrAuditFeeAdjustmentDao = null;

        public AuditUniformTransmittalNoticeReport(FleetDao fleetDao,TransmittalDao transmittalDao, McsIrAuditFeeAdjustmentDao mcsIrAuditFeeAdjustmentDao,
         SupplementDao supplementDao)
        {
            this._fleetDao = fleetDao;
            this._transmittalDao = transmittalDao;
            this._mcsIrAuditFeeAdjustmentDao = mcsIrAuditFeeAdjustmentDao;
            this._supplementDao = supplementDao;
        }

        /*To print the Audit Uniform Transmittal Notice Report*/
        public String printAuditUniformTransmittalNoticeReport(Query query, ref String tempData, String baseJurisName, String jurisdictionName)
        {
            Applogger.debug("Entering AuditUniformTransmittalNoticeReport.printAuditUniformTransmittalNoticeReport()");
            UniformTransmittalNoticeDto[] uniformTransmittalNoticeDtos = null;
            // The seconds-resolution timestamp goes into the file name, so two runs for the same
            // jurisdiction in different seconds write different files.
            String currentTimeStamp = System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss"); ;
            String strpath = "";
            // The folder takes today's date, then the month abbreviation of the query's to-date,
            // then the jurisdiction. For example, a to-date in March and jurisdiction code J gives
            // TransmittalsPath, today's dd-MM-yyyy, "/Mar/AuditUniformTransmittalNotice/J/".
            strpath = Constants.ReportFolderPath.IRP.TransmittalsPath + System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/AuditUniformTransmittalNotice/" + query.Juris + "/";
            String filename = query.Juris + "_Audit_Transmittal_Report_" + currentTimeStamp;
            filename = Constants.AppUtil.getReportFileName(filename, Constants.CredentialFileSuffix.PDF, "Batch");
            // The ref argument is cleared here and not set again anywhere in this method.
            tempData = "";
            // The fetch sits outside the try, so an exception here reaches the caller unwrapped. A
            // null result instead fails inside the filter's foreach and is rethrown wrapped by the
            // catch below.
            uniformTransmittalNoticeDtos = _transmittalDao.getAuditUniformTransmittalNoticeDetailsByJur(query.Juris);
            String ReportWithPath = "";
            try
            {
                uniformTransmittalNoticeDtos = filterUniformTransmittalNoticeDtos(uniformTransmittalNoticeDtos);
                // When no rows survive the filter, no data set is built, no file is written, and
                // the method returns an empty string.
                if (uniformTransmittalNoticeDtos.Length > 0)
                {
                    DataSet ds = new DataSet();
                    // Table and column names used below must exist in this schema file, or the
                    // indexers fail and the catch rethrows.
                    ds.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                    DataTable fleetDataTable = ds.Tables["FleetInfo"];
                    DataTable jurInfoTable = ds.Tables["JurInfo"];
                    DataTable totJurInfo = ds.Tables["TotalInfo"];
                    DataRow rowForJurisTotal = totJurInfo.NewRow();
                    DataTable reportInfo = ds.Tables["ReportInfo"];
                    DataRow infoRow = reportInfo.NewRow();
                    infoRow["Header1"] = "Ministry of Transportation";
                    infoRow["Header2"] = "Motor Carrier Services";
                    infoRow["IsBaseJur"] = baseJurisName.Trim();
                    infoRow["JurName"] = jurisdictionName.Trim();
                    infoRow["ToDate"] = StringUtil.DateToString(query.ToDate);
                    infoRow["FromDate"] = StringUtil.DateToString(query.FromDate);
                    reportInfo.Rows.Add(infoRow);

                    decimal feeTotal = 0;
                    decimal feeISTotal = 0;
                    decimal ISFeeTotal = 0;
                    for (int index = 0; uniformTransmittalNoticeDtos != null && index < uniformTransmittalNoticeDtos.Length; index++)
                    {
                        FleetDto fleetDto = _fleetDao.fetchFleet(uniformTransmittalNoticeDtos[index].AccountNo, uniformTransmittalNoticeDtos[index].FleetNo, uniformTransmittalNoticeDtos[index].FleetExpYear, uniformTransmittalNoticeDtos[index].FleetExpMonth);
                        SupplementDto suppDto = _supplementDao.getSupplement(uniformTransmittalNoticeDtos[index].AccountNo, uniformTransmittalNoticeDtos[index].FleetNo, uniformTransmittalNoticeDtos[index].FleetExpYear, uniformTransmittalNoticeDtos[index].FleetExpMonth, uniformTransmittalNoticeDtos[index].SupNo);
                        decimal feeT = uniformTransmittalNoticeDtos[index].OriginalFees;
                        feeTotal = feeTotal + feeT;                        
                        decimal feeIST = uniformTransmittalNoticeDtos[index].IrpFeeM + uniformTransmittalNoticeDtos[index].OriginalFees;
                        feeISTotal = feeISTotal + feeIST;
                        // ISFee reduces to IrpFeeM, since OriginalFees is added and then
                        // subtracted. For example, OriginalFees 100.00 and IrpFeeM 120.50 give
                        // feeIST 220.50 and ISFee 120.50.
                        decimal ISFee = feeIST - uniformTransmittalNoticeDtos[index].OriginalFees;
                        ISFeeTotal = ISFeeTotal + ISFee;

                        DataRow jurInfoRow = jurInfoTable.NewRow();
                        jurInfoRow["JurCan"] = uniformTransmittalNoticeDtos[index].AccountNo.ToString();
                        jurInfoRow["Distance"] = StringUtil.numberToString(uniformTransmittalNoticeDtos[index].OriginalMileage);
                        // Percentages are written with five decimals, so 0.123456 appears as
                        // 0.12346.
                        jurInfoRow["DistPer"] = uniformTransmittalNoticeDtos[index].OriginalPercent.ToString("0.00000");
                        jurInfoRow["Fee"] = StringUtil.amtToString(uniformTransmittalNoticeDtos[index].OriginalFees,true);
                        jurInfoRow["AuditDist"] = StringUtil.numberToString(StringUtil.ConvertToInt(uniformTransmittalNoticeDtos[index].DetailMileage));
                        jurInfoRow["AuditDistPer"] = uniformTransmittalNoticeDtos[index].AuditPercent.ToString("0.00000");
                        jurInfoRow["AuditFees"] = StringUtil.amtToString(uniformTransmittalNoticeDtos[index].IrpFeeM,true);
                        // The difference is audit fee minus original fee, so 120.50 against 100.00
                        // shows 20.50, and a lower audit fee shows a negative amount.
                        jurInfoRow["Difference"] = StringUtil.amtToString(uniformTransmittalNoticeDtos[index].IrpFeeM - uniformTransmittalNoticeDtos[index].OriginalFees, true);
                        // Despite the column name, this holds the fleet expiry as month/year, with
                        // the month padded to two digits, so month 3 shows as 03/ followed by the
                        // year.
                        jurInfoRow["SuppNo"] = uniformTransmittalNoticeDtos[index].FleetExpMonth.ToString("00") + "/" + uniformTransmittalNoticeDtos[index].FleetExpYear.ToString();
                        // Fleet numbers are zero-padded to three digits, so 7 shows as 007.
                        jurInfoRow["FleetNo"] = uniformTransmittalNoticeDtos[index].FleetNo.ToString("000");
                        // The registrant name column stays empty when no fleet matches the row's
                        // account, fleet and expiry.
                        if (fleetDto != null)
                        {
                            jurInfoRow["JurName"] = fleetDto.RegistrantName;
                        }
                        jurInfoTable.Rows.Add(jurInfoRow);
                    }

                    // The single total row carries the sum of the audit fees (IrpFeeM) across all
                    // merged rows.
                    rowForJurisTotal["Total"] = StringUtil.amtToString(ISFeeTotal, true);
                    rowForJurisTotal["Key1"] = "";
                    totJurInfo.Rows.Add(rowForJurisTotal);

                    //Exporting the report to Disk
                    ReportWithPath = strpath + filename;
                    // CreateDirectory also builds any missing parent folders.
                    if (!Directory.Exists(strpath))
                    {
                        Directory.CreateDirectory(strpath);
                    }

                    AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.AuditUniformTrnsmitttal, ds, "", "", ReportWithPath, false, ExportFormatType.PortableDocFormat, ds);
                    // Disposal happens only on the success path; when an exception is thrown the
                    // data set is left to the garbage collector.
                    if (ds != null) ds.Dispose();
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in AuditUniformTransmittalNoticeReport.printAuditUniformTransmittalNoticeReport()");
                // The original exception is kept as the inner exception, and its message is
                // appended directly after the fixed text with no separator.
                throw new Exception("Exception in AuditUniformTransmittalNoticeReport.printAuditUniformTransmittalNoticeReport()" + e.Message, e);
            }
            Applogger.debug("Exiting AuditUniformTransmittalNoticeReport.printAuditUniformTransmittalNoticeReport()");
            return ReportWithPath;
        }

        /// <summary>
        /// Keeps only entries whose DetailMileage is not the empty string and folds entries sharing
        /// account, fleet, expiry year, expiry month and CorUid into the first one seen. The first
        /// one's fees grow by each later duplicate's OriginalFees and IrpFeeM. For example, two
        /// matching rows with original fees 100 and 50 become one row with 150. SupNo is not part
        /// of the key, so the kept row's supplement number wins. Output keeps first-appearance
        /// order.
        /// </summary>
        private UniformTransmittalNoticeDto[] filterUniformTransmittalNoticeDtos(UniformTransmittalNoticeDto[] uniformTransmittalNoticeDtos)
        {
            System.Collections.Generic.List<UniformTransmittalNoticeDto> uniformTransmittalNoticeDtoArrayList = new System.Collections.Generic.List<UniformTransmittalNoticeDto>();
            foreach (UniformTransmittalNoticeDto uniformTransmittalNoticeDto in uniformTransmittalNoticeDtos)
            {
                if (uniformTransmittalNoticeDto.DetailMileage != "")
                {
                    var data = uniformTransmittalNoticeDtoArrayList.Where
                     (p => p.AccountNo == uniformTransmittalNoticeDto.AccountNo && p.FleetNo == uniformTransmittalNoticeDto.FleetNo
                    && p.FleetExpYear == uniformTransmittalNoticeDto.FleetExpYear && p.FleetExpMonth == uniformTransmittalNoticeDto.FleetExpMonth && p.CorUid == uniformTransmittalNoticeDto.CorUid);
                    if (data.Count() > 0)
                    {
                       
                        // This updates the caller's object in place, because the list holds the
                        // same instances as the input array.
                        UniformTransmittalNoticeDto doDto =  data.ElementAt(0);
                        doDto.OriginalFees = doDto.OriginalFees + uniformTransmittalNoticeDto.OriginalFees;
                        doDto.IrpFeeM = doDto.IrpFeeM + uniformTransmittalNoticeDto.IrpFeeM;
                    }
                    else
                    {
                        uniformTransmittalNoticeDtoArrayList.Add(uniformTransmittalNoticeDto);
                    }
                }      
            }            
            return uniformTransmittalNoticeDtoArrayList.ToArray();
        }
    }
}
