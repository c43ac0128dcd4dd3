/*
 * Builds the audit selection stratification report for one audit sample. Candidate rows are loaded
 * and sorted, then each row gets its fleet type, county and fleet effective date, with the lookups
 * chosen by whether the sample is IFTA or IRP. Only a quota of Large, Medium and Small rows is
 * kept. When the output flag is "X", the kept rows go to an Excel file through getExcel. Otherwise
 * they fill a DataSet shaped by a Crystal schema, which is exported to PDF and can also be sent to
 * a printer. The method uses shared members of the partial class: logger, the DAOs and query
 * services, ElectronicDeliveryType, IsPrintRequired and message.
 */
#region Namespace Declarations

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Resources;

#endregion


namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// The three size arguments are used as row counts, not percentages: each size keeps rows
        /// while its list is shorter than the argument, and zero means keep every row of that size.
        /// The method returns the Excel path when pdforPrint is "X" and the PDF path otherwise. Any
        /// exception is logged and rethrown wrapped, so the caller gets no file name.
        /// </summary>
        public string getAuditSelStratificationReportFile(McsAuditSamplingDto mcsAuditSamplingDto, int largeAccPer,
            int mediumAccPer, int smallAccPer, string userid, string pdforPrint, string printername, AppErrors appErrors)
        {
            logger.debug(
                "Entering in AuditSchedulingProcessServiceImpl.getAuditSelStratificationReportFile()");
            var fileName = string.Empty;
            var folderPath = string.Empty;
            var irpExcelFileName = string.Empty;
            var tuplelist = new List<Tuple<int, string>>();
            bool print = false;
            try
            {
                #region Report for Exce/PDF

                folderPath = Constants.ReportFolderPath.IRP.AuditSelectionReportFilepath;

                // The name joins the prefix, two renderings of the current time and a millisecond
                // suffix. getReportFileName then adds the PDF suffix and the user id. In the Excel
                // branch this name is later replaced by the path that getExcel returns.
                fileName = folderPath + "AUDIT_SEL_STRATIFICATION_" +
                     DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" +
                     DateTime.Now.ToString("HHmmssfff");
                fileName = Constants.AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, userid);
                var auditselectionsmall = new List<AuditSchedulingFinalDataVO>();
                var auditselectionmedium = new List<AuditSchedulingFinalDataVO>();
                var auditselectionlarge = new List<AuditSchedulingFinalDataVO>();
                var auditselection = _auditSelectionCalcDtlsDao.getAuditSelectionVOforStratificationExcelReport(
                    mcsAuditSamplingDto.SampleId);
                // Rows are ordered by SizeF descending, then by weighted points descending, then
                // by account number. The quotas below keep the first rows of each size in this
                // order, so within a size the highest scores are taken first.
                auditselection =
                    auditselection.OrderByDescending(a => a.SizeF)
                        .ThenByDescending(a => StringUtil.ConvertToDecimal(a.TotalWgtPoint))
                        .ThenBy(a => a.AccountNbr)
                        .ToList();

                #region :: IFTA Fleet and IRP Fleet available->Condition

                // Only IFTA samples query fleet types. Each account is sent once because of
                // Distinct, and the results come back as (account, fleet type) pairs. For IRP the
                // list stays empty, so isIrpFleet keeps whatever value it was loaded with.
                if (mcsAuditSamplingDto.Application == "IFTA")
                {
                    var accountList = auditselection.Select(a => Convert.ToInt32(a.AccountNbr)).Distinct().ToList();
                    tuplelist = _irpQueryService.chkFleetExistForAuditStartification(accountList, mcsAuditSamplingDto.FromCcyy);
                }

                #endregion

                // Rows whose SizeF is not L, M or S, ignoring case, are counted nowhere and are
                // never selected below.
                var largetotal = 0;
                var mediumtotal = 0;
                var smalltotal = 0;

                //Getting total count of Large, Medium and Small from Auditlist
                foreach (var total in auditselection)
                {
                    if (StringUtil.equalsIgnoreCase(total.SizeF, "L"))
                        largetotal = largetotal + 1;
                    else if (StringUtil.equalsIgnoreCase(total.SizeF, "M"))
                        mediumtotal = mediumtotal + 1;
                    else if (StringUtil.equalsIgnoreCase(total.SizeF, "S"))
                        smalltotal = smalltotal + 1;
                }

                //Manipulating precentage for selecting the record based on the configured precentage
                var largetotal1 = largeAccPer.Equals(0) ? largetotal : largeAccPer;
                var mediumtotal1 = mediumAccPer.Equals(0) ? mediumtotal : mediumAccPer;
                var smalltotal1 = smallAccPer.Equals(0) ? smalltotal : smallAccPer;

                for (var i = 0; i < auditselection.Count; i++)
                {
                    var auditSelectionIrpDtlsDto = auditselection[i];

                    #region :: IFTA Fleet and IRP Fleet available

                    // If several pairs match one account, the loop overwrites isIrpFleet each
                    // time, so the last pair wins.
                    var filteredTuppleForFleetType = tuplelist.Where(a => a.Item1 == auditSelectionIrpDtlsDto.AccountNbr);

                    foreach(var irpFleetAvailableCheck in filteredTuppleForFleetType)
                    {
                        auditSelectionIrpDtlsDto.isIrpFleet = irpFleetAvailableCheck.Item2.ToString();
                    }

                    #endregion

                    #region :: County fetching based on applications

                    // Every row is looked up here, including rows that the quota below will drop,
                    // so each database call runs once per candidate row.
                    if (mcsAuditSamplingDto.Application == "IFTA")
                    {
                        // For IFTA, the county column is filled from the CityDesc of the physical
                        // address found by account, fleet number and expiration year. It is left
                        // empty when no address is found.
                        var addressDto = _addressQueryService.getAddress(Convert.ToInt32(auditSelectionIrpDtlsDto.AccountNbr),
                            IFTAConstants.PhoenixAddressType.Physical, "F",
                            (short)StringUtil.ConvertToInt(auditSelectionIrpDtlsDto.FlNbr),
                            (short)StringUtil.ConvertToInt(auditSelectionIrpDtlsDto.FlExpCcyy));
                        auditSelectionIrpDtlsDto.Cntycd = addressDto != null ? addressDto.CityDesc : string.Empty;

                        // When no IFTA fleet is found, FleetEffDt keeps its loaded value. When a
                        // fleet is found, the liability date is used.
                        IfFleetDto fleetDto = _auditSelectionMiscellaneousDao.fetchIFTAFleetDto(
                                auditSelectionIrpDtlsDto.AccountNbr,
                                (short)StringUtil.ConvertToInt(auditSelectionIrpDtlsDto.FlNbr),
                                (short)StringUtil.ConvertToInt(auditSelectionIrpDtlsDto.Fromyear));

                        if (fleetDto != null)
                        {
                            auditSelectionIrpDtlsDto.FleetEffDt =
                                StringUtil.DateToString(fleetDto.LiabilityDate);
                        }
                    }
                    else if (mcsAuditSamplingDto.Application == "IRP")
                    {
                        // The IRP fleet lookup also needs the fleet expiration month. When the
                        // fleet is found, its service location code is turned into a county name
                        // and its effective date is stored.
                        FleetDto fleetDto = _auditSelectionMiscellaneousDao.fetchFleetDto(
                            auditSelectionIrpDtlsDto.AccountNbr,
                            (short)StringUtil.ConvertToInt(auditSelectionIrpDtlsDto.FlNbr),
                            (short)StringUtil.ConvertToInt(auditSelectionIrpDtlsDto.Fromyear),
                            (short)StringUtil.ConvertToInt(auditSelectionIrpDtlsDto.FltExpMonth));

                        if (fleetDto != null)
                        {
                            auditSelectionIrpDtlsDto.Cntycd =
                                _cdCountyQueryService.getCntyNameByCntyCd(StringUtil.ConvertToInt(fleetDto.SrvcLocation));
                            auditSelectionIrpDtlsDto.FleetEffDt =
                                StringUtil.DateToString(fleetDto.FltEffDate);
                        }
                        else
                        {
                            auditSelectionIrpDtlsDto.Cntycd = string.Empty;
                        }
                    }

                    #endregion

                    #region :: Record getting Selected based on the percentage

                    // The quota check runs after the rows are sorted, so each size keeps its
                    // highest-scoring rows. Example: sorted rows L,L,L,M,S with arguments 2,0,0
                    // give quotas 2,1,1. Large keeps the first two L rows, the third L is skipped,
                    // and the M and S rows are kept.
                    if (StringUtil.equalsIgnoreCase(auditSelectionIrpDtlsDto.SizeF, "L") &&
                        auditselectionlarge.Count < largetotal1)
                    {
                        auditselectionlarge.Add(auditSelectionIrpDtlsDto);
                    }
                    else if (StringUtil.equalsIgnoreCase(auditSelectionIrpDtlsDto.SizeF, "M") &&
                        auditselectionmedium.Count < mediumtotal1)
                    {
                        auditselectionmedium.Add(auditSelectionIrpDtlsDto);
                    }
                    else if (StringUtil.equalsIgnoreCase(auditSelectionIrpDtlsDto.SizeF, "S") &&
                        auditselectionsmall.Count < smalltotal1)
                    {
                        auditselectionsmall.Add(auditSelectionIrpDtlsDto);
                    }

                    #endregion
                }

                // The folder is created before either export writes into it.
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                // The comparison is exact, so only an uppercase "X" chooses Excel and any other
                // value goes to the PDF branch. A null flag throws here, and the catch block wraps
                // the error.
                if (pdforPrint.Equals("X"))
                {
                    irpExcelFileName = getExcel(mcsAuditSamplingDto, auditselectionsmall, auditselectionmedium,
                        auditselectionlarge, userid);
                    fileName = irpExcelFileName;
                }
                else
                {
                    #region ::  Crystal Export to PDF and print only PDF required

                    var ds = new DataSet();
                    // The schema defines the ReportInfo, AuditDetail and Auditselection tables.
                    // The column names used below must match it, or the row indexers throw.
                    ds.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

                    var reportInfo = ds.Tables["ReportInfo"];
                    DataRow reportInfoRow = null;
                    reportInfoRow = reportInfo.NewRow();
                    var WaterMarkValue = "";
                    WaterMarkValue = Constants.IrpSettings.WaterMarkTxt;
                    // A single ReportInfo row carries the watermark text from the IRP settings.
                    reportInfoRow["watermark"] = WaterMarkValue;
                    reportInfo.Rows.Add(reportInfoRow);

                    var data = ds.Tables["AuditDetail"];
                    var f3drownew = data.NewRow();

                    // A single header row holds the application and the year range. The quarters
                    // and fuel type are set only for IFTA, so they stay null for IRP.
                    f3drownew["APPLICATION_TYPE"] = mcsAuditSamplingDto.Application;
                    f3drownew["FromYear"] = mcsAuditSamplingDto.FromCcyy;
                    f3drownew["ToYear"] = mcsAuditSamplingDto.ToCcyy;
                    if (mcsAuditSamplingDto.Application == "IFTA")
                    {
                        f3drownew["FromQtr"] = mcsAuditSamplingDto.FromReturnQtr;
                        f3drownew["ToQtr"] = mcsAuditSamplingDto.ToReturnQtr;
                        f3drownew["FuelType"] = mcsAuditSamplingDto.FuelType;
                    }

                    data.Rows.Add(f3drownew);

                    var f3inforesult = ds.Tables["Auditselection"];

                    DataRow result3;

                    // Rows are added in the order large, then medium, then small, and the score
                    // order is kept within each group. The "VIN" column receives the county, and
                    // "Weight Percentage" receives the unweighted points. "Fleet No" is padded to
                    // three digits, so 7 becomes "007". A fleet number that is not numeric throws.
                    foreach (var audit in auditselectionlarge)
                    {
                        result3 = f3inforesult.NewRow();

                        result3["Acc No"] = audit.AccountNbr;
                        result3["Fleet No"] = Convert.ToInt32(audit.FlNbr).ToString("000");
                        result3["size"] = audit.SizeF;
                        result3["Type"] = audit.isIrpFleet;
                        result3["VIN"] = audit.Cntycd;
                        result3["Added date"] = audit.FleetEffDt;
                        result3["Weight Percentage"] = audit.TotalUnWgtPoint;
                        result3["Weight"] = audit.TotalWgtPoint;

                        f3inforesult.Rows.Add(result3);
                    }

                    foreach (var audit in auditselectionmedium)
                    {
                        result3 = f3inforesult.NewRow();
                        result3["Acc No"] = audit.AccountNbr;
                        result3["Fleet No"] = Convert.ToInt32(audit.FlNbr).ToString("000");
                        result3["size"] = audit.SizeF;
                        result3["Type"] = audit.isIrpFleet;
                        result3["VIN"] = audit.Cntycd;
                        result3["Added date"] = audit.FleetEffDt;
                        result3["Weight Percentage"] = audit.TotalUnWgtPoint;
                        result3["Weight"] = audit.TotalWgtPoint;

                        f3inforesult.Rows.Add(result3);
                    }

                    foreach (var audit in auditselectionsmall)
                    {
                        result3 = f3inforesult.NewRow();

                        result3["Acc No"] = audit.AccountNbr;
                        result3["Fleet No"] = Convert.ToInt32(audit.FlNbr).ToString("000");
                        result3["size"] = audit.SizeF;
                        result3["Type"] = audit.isIrpFleet;
                        result3["VIN"] = audit.Cntycd;
                        result3["Added date"] = audit.FleetEffDt;
                        result3["Weight Percentage"] = audit.TotalUnWgtPoint;
                        result3["Weight"] = audit.TotalWgtPoint;

                        f3inforesult.Rows.Add(result3);
                    }

                    // Printing is requested only when ElectronicDeliveryType is "P", and the flag
                    // is passed to the export as well.
                    IsPrintRequired = ElectronicDeliveryType == "P";

                    // The export writes the PDF to fileName and returns whether it succeeded. The
                    // code checks that result only when printing was requested.
                    print = Constants.AppUtil.reportLoadAndExportToDisk(false, false,
                        Constants.Urls.CrystalRepots.AuditSelection_stratification, ds, string.Empty,
                        string.Empty, fileName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, printername);
                    // When printing was requested, message is set to a success or failure text
                    // that names the report. A missing printer name adds an application error
                    // instead, but the PDF path is still returned.
                    if (IsPrintRequired)
                    {
                        if (StringUtil.IsNotNull(printername))
                        {
                            if (print)
                            {
                                message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238),
                                    AppResources.lblAuditSelectionReport);
                            }
                            else
                            {
                                message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134),
                                    AppResources.lblAuditSelectionReport);
                            }
                        }
                        else
                        {
                            appErrors.addAppError(
                                 Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                        }
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception so its stack trace
                // survives the rethrow.
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl : getAuditSelStratificationReportFile()" +
                            e.Message, e);
                throw new Exception("Error in AuditSchedulingProcessServiceImpl:getAuditSelStratificationReportFile() " + e.Message, e);
            }

            // This is the path of the file that was written: the Excel file from getExcel, or the
            // PDF built above.
            return fileName;
        }
    }
}
