/*
 * Produces a transmittal notice PDF for one jurisdiction by totalling three summary amounts from
 * the transmittal DAO. It writes that total, the headings, the date range and the jurisdiction
 * names into a single ReportInfo row of a schema-defined DataSet, then exports it to a dated
 * folder. The written file path is returned. Failures are logged and rethrown wrapped, and the
 * DataSet is disposed either way.
 */
using System;
using System.Data;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Transmittal.Util
{
    public class IRPNotice
    {
        private AppLogger Applogger = new AppLogger(typeof(IRPNotice));

        private readonly TransmittalDao _transmittalDao;

        private readonly CdJurDao _cdJurDao;

        public IRPNotice(TransmittalDao transmittalDao, CdJurDao cdJurDao)
        {
            _cdJurDao = cdJurDao;
            _transmittalDao = transmittalDao;
        }

        public string generateNotice(Query query, ref string tempData, string baseJurisName, string jurisdictionName)
        {
            Applogger.debug("Entering IRPNotice.generateNotice()");

            String dateval = System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");

            String localPath = "";

            // The folder scheme matches the recap report but uses an "IRP Notice" subfolder. The
            // file name is completed by AppUtil.getReportFileName with the PDF suffix.
            localPath = ReportFolderPath.IRP.TransmittalsPath + System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/IRP Notice/" + query.Juris + "/";

            String fileName1 = query.Juris + "_IRP_Transmittal_Notice_" + dateval;
            fileName1 = AppUtil.getReportFileName(fileName1, CredentialFileSuffix.PDF, "Batch");

            String filepath = "";
            DataSet firstDs = new DataSet();

            try
            {
                // The notice total is the plain sum of the 'I', 'E' and 'A' summary amounts for
                // the jurisdiction, so a negative amount reduces it. For example, 1000.00 +
                // (-50.00) + 20.00 gives 970.00, which is written to TotalCredit.
                decimal vehicleAmount = _transmittalDao.getDetailsForSummaryReport('I', query.Juris);
                decimal errorCorrectionAmount = _transmittalDao.getDetailsForSummaryReport('E', query.Juris);
                decimal audit = _transmittalDao.getDetailsForSummaryReport('A', query.Juris);
                decimal totalTransmittalAmount = vehicleAmount + errorCorrectionAmount + audit;

                firstDs.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

                DataTable dtReportInfo = firstDs.Tables["ReportInfo"];
                DataRow rowReportInfo = dtReportInfo.NewRow();

                rowReportInfo["Header1"] = "Ministry of Transportation";
                rowReportInfo["Header2"] = "Motor Carrier Services";
                rowReportInfo["FromDate"] = StringUtil.DateToString(query.FromDate);
                rowReportInfo["ToDate"] = StringUtil.DateToString(query.ToDate);
                rowReportInfo["TotalCredit"] = StringUtil.amtToString(totalTransmittalAmount, true);
                rowReportInfo["IsBaseJur"] = baseJurisName.Trim();
                // The jurisdiction name is stored in the TermsAndConditons column and the
                // jurisdiction code in CabCardID.
                rowReportInfo["TermsAndConditons"] = jurisdictionName.Trim();
                rowReportInfo["CabCardID"] = query.Juris;
                dtReportInfo.Rows.Add(rowReportInfo);

                // The target folder is created on first use; it must exist before the export
                // writes the file.
                if (!System.IO.Directory.Exists(localPath))
                {
                    System.IO.Directory.CreateDirectory(localPath);
                }

                filepath = localPath + fileName1;
                AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.TransmittalNotice, firstDs, "", "", filepath, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, firstDs, null);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in IRPNotice.generateNotice()" + ex.Message, ex);
                throw new Exception("Exception in IRPNotice.generateNotice()" + ex.Message, ex);
            }
            finally
            {
                // Disposal happens in finally, so the DataSet is released whether the export
                // succeeds or throws.
                firstDs?.Dispose();
            }

            Applogger.debug("Exiting from IRPNotice.generateNotice()");

            return filepath;
        }


    }
}
