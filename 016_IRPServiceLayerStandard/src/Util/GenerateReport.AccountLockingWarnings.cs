/*
 * Builds account-locking warning letters as PDF files and returns the path of the file written.
 * Each method loads the Crystal report schema into a DataSet and fills its AccountInfo, FleetInfo
 * and ReportInfo tables (plus InvoiceInfo for installments) from the suspension letter, fleet,
 * address and code-table lookups. It then exports the report into a day-named folder chosen by
 * NeedToAttachFile. Both methods set the shared _fleetDto field, and the address lookups depend on
 * it, so the fleet must be fetched first. Printing runs only when the instance field elecDelType
 * is "P".
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Produces the installment warning letter, which adds a reinstatement fee and two
        /// percentage penalties to the amount due; on any failure it throws a wrapped exception
        /// instead of returning a path.
        /// </summary>
        public string generateForAccountLockingWarningForInstallment(SupplementDto supDtos, SessionContext context, DateTime runDate, string SuspensionCd, bool NeedToAttachFile)

        {
            logger.debug("Entering GenerateReport.generateForAccountLockingWarningForInstallment()");
            DataSet dsReport = new DataSet();
            // The schema supplies empty tables whose names and columns must match the indexers
            // used below and the fields of the Crystal report; a missing table name gives a null
            // DataTable.
            dsReport.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string reportPath = "";
            string jurForBarCode = string.Empty;
            decimal totalamountdue = 0.00M;
            decimal flatsrfee = 0.00M;
            decimal penamt = 0.00M;
            decimal penamt2 = 0.00M;
            decimal totalamtdue = 0.00M;

            try
            {

                // The suspension letter is found by account, fleet, expiry year and month,
                // supplement and suspension code; its FlNbr, SupNbr, TotalAmtDue and InvoiceNbr
                // feed the report.
                SuspensionLetterDto suspensionLetterDto = _suspensionLetterDao.getSupplementforsuspension(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy,
                    supDtos.FltExpMm, supDtos.SuppNbr, SuspensionCd);
                // _fleetDto must be set before the address lookups, which use its FleetNbr and
                // FltExpYear.
                _fleetDto = _fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm);

                DataTable dtAddressInfo = dsReport.Tables["AccountInfo"];
                DataRow drAddressInfo = dtAddressInfo.NewRow();
                DataTable dtTearSuspension = dsReport.Tables["TearSuspension"];
                DataRow drTearSuspension = dtTearSuspension.NewRow();
                DataTable dtFltInfo = dsReport.Tables["FleetInfo"];
                DataRow drFltInfo = dtFltInfo.NewRow();
                DataTable dtInvoiceInfo = dsReport.Tables["InvoiceInfo"];
                DataRow drInvoiceInfo = dtInvoiceInfo.NewRow();
                DataTable dtReportInfo = dsReport.Tables["ReportInfo"];
                DataRow drReportInfo = dtReportInfo.NewRow();
                // The ReportInfo row is added now and AddressBarcodeImage is written later; since
                // the row object is already in the table, that later assignment still reaches the
                // report.
                dtReportInfo.Rows.Add(drReportInfo);

                string addr1 = string.Empty;
                string addr2 = string.Empty;
                string addr3 = string.Empty;
                string cvor = string.Empty;
                string phbAddr = string.Empty;

                AddressDto address = this._addressDao.getAddress(supDtos.AccountNbr, "P", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                AddressDto addressMail = this._addressDao.getAddress(supDtos.AccountNbr, "M", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);

                // If Mailing address is present, Use it
                if (addressMail != null)
                    address = addressMail;

                // With no address at all, the address columns stay empty strings and no barcode
                // image is made.
                if (address != null)
                {
                    addr1 = address.Line1;
                    // A null or empty Line2 leaves Line1 alone; otherwise Line2 is trimmed and
                    // joined with a comma, so "12 Main St" and " Unit 4 " give "12 Main St, Unit
                    // 4". PhAddr3 ends up empty in both branches.
                    if (address.Line2 == null || address.Line2 == String.Empty)
                    {
                        addr2 = address.CityDesc + "  " + address.JUR + "  " +
                                appUtil.convertZipCode(address.ZIP, address.JUR);
                        addr3 = "";
                    }
                    else
                    {
                        addr1 += ", " + address.Line2.Trim();
                        addr2 = address.CityDesc + "  " + address.JUR + "  " +
                                appUtil.convertZipCode(address.ZIP, address.JUR);
                    }

                    // The barcode uses the raw ZIP, while the printed line uses the value from
                    // convertZipCode.
                    jurForBarCode = address.ZIP;

                    cvor = address.Country == "CA" ? AppResources.lblCanada.ToUpper() : "";

                    if (address.AttnTo != null && StringUtil.isNotBlank(address.AttnTo))
                    {
                        phbAddr = AppResources.lblAttn + address.AttnTo;
                    }
                }

                drAddressInfo["PhAddr1"] = addr1;
                drAddressInfo["PhAddr2"] = addr2;
                drAddressInfo["PhAddr3"] = addr3;
                drAddressInfo["CVOR"] = cvor;


                dtAddressInfo.Rows.Add(drAddressInfo);


                string urlBarCode = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath;
                // The barcode image name carries account, fleet and supplement numbers with a
                // seconds-precision timestamp, so two runs in the same second produce the same
                // name.
                string fileNameBarCode = "Suspension_Locking__AddressBarcode" + _fleetDto.AccountNbr + "." + suspensionLetterDto.FlNbr + "."
                        + suspensionLetterDto.SupNbr + "."
                        + System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg";

                if (address != null)
                    drReportInfo["AddressBarcodeImage"] = appUtil.generateAddressBarcode(address.JUR, jurForBarCode,
                             urlBarCode, fileNameBarCode);


                drFltInfo["Can"] = _fleetDto.AccountNbr;
                drFltInfo["RegYear"] = _fleetDto.FltEffDate.Year;
                // Three-digit zero padding, so fleet 7 prints as "007"; the supplement number at
                // CellNo is padded the same way.
                drFltInfo["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                drFltInfo["Name1"] = _fleetDto.RegistrantName;
                drFltInfo["DBAName"] = _fleetDto.DBA;
                drFltInfo["Name2"] = phbAddr;
                drFltInfo["CellNo"] = supDtos.SuppNbr.ToString("000");
                drFltInfo["SuppType"] = _codeTableDao.getCodeTableDtoByCode("SUPPTYPE",
                    (supDtos.SuppTypeInd)).TableE;
                drFltInfo["CMVFleetType"] = _fleetDto.CMVFleetType == Constants.CMV_FLEET_TYPES.IRP ? "IRP" : Constants.CMVFleetTypesDesc.INTRASTATE;

                // Takes the reinstatement fee entry whose ApplicationType contains "M", with the
                // lowest FeeGlCd first; its SrvcFeeAmt is the flat fee stored under ExchangeRate
                // and added to the total below.
                CdSrvcFeeTypeDto exhangeRateAmount = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList()
                    .Where(a => StringUtil.contains(a.ApplicationType, "M")  && a.SrvcFeeType == Constants.MISCELLANEOUSFEE.Reinstatement_Fee).OrderBy(a => a.FeeGlCd).FirstOrDefault();


                drFltInfo["ExchangeRate"] = exhangeRateAmount.SrvcFeeAmt;

                drFltInfo["InstallmentAmtDue"] = suspensionLetterDto.TotalAmtDue;

                // Only fee entries whose ApplicationType contains the fleet's CMV type are kept;
                // IRP fleets then take the INSPNLTY1/2 entries and other fleets the INSPNLTY1I/2I
                // entries, and First() throws if either is absent.
                List<CdSrvcFeeTypeDto> penaltyAmt = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList().Where(a => StringUtil.contains(a.ApplicationType, _fleetDto.CMVFleetType)).OrderBy(a => a.FeeGlCd).ToList();
                CdSrvcFeeTypeDto penaltyAmt1 = null, penaltyAmt2 = null;
                if (_fleetDto.CMVFleetType == Constants.CMV_FLEET_TYPES.IRP)
                {
                    penaltyAmt1 = penaltyAmt.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "INSPNLTY1")).First();
                    penaltyAmt2 = penaltyAmt.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "INSPNLTY2")).First();
                }
                else
                {
                    penaltyAmt1 = penaltyAmt.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "INSPNLTY1I")).First();
                    penaltyAmt2 = penaltyAmt.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "INSPNLTY2I")).First();
                }

                totalamountdue = suspensionLetterDto.TotalAmtDue;
                flatsrfee = exhangeRateAmount.SrvcFeeAmt;
                // Both penalty amounts are treated as percentages of the amount due. With 1000.00
                // due, rates 5 and 2.5 and a flat fee of 50, the penalties are 50.00 and 25.00 and
                // the total is 1125.00.
                penamt = (totalamountdue * penaltyAmt1.SrvcFeeAmt) / 100;
                penamt2 = (totalamountdue * penaltyAmt2.SrvcFeeAmt) / 100;

                // Math.Round with two digits uses round-half-to-even, so 12.345 becomes 12.34, not
                // 12.35.
                penamt = Math.Round(penamt, 2);
                penamt2 = Math.Round(penamt2, 2);

                totalamtdue = totalamountdue + flatsrfee + penamt + penamt2;

                drFltInfo["TotalamtDue"] = totalamtdue;
                drFltInfo["Penaltyamt"] = penamt + penamt2;



                dtFltInfo.Rows.Add(drFltInfo);
                drInvoiceInfo["InvoiceNo"] = suspensionLetterDto.InvoiceNbr;
                dtInvoiceInfo.Rows.Add(drInvoiceInfo);

                // The letter name holds suspension code, account, fleet, expiry year and month,
                // supplement and a millisecond timestamp.
                string AdjustmentNoticereportFileName =
                        "NoticeOfAccountLockingWarningLetter_" + SuspensionCd + "_" + supDtos.AccountNbr + "." + supDtos.FltNbr + "." + supDtos.FltExpCcYy + "." + _fleetDto.getFltExpMonth()
                        + "." + supDtos.SuppNbr + "." + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");

                // The final file name is whatever getReportFileName returns for the base name, the
                // PDF suffix constant and the current user id.
                AdjustmentNoticereportFileName = appUtil.getReportFileName(AdjustmentNoticereportFileName, Constants.CredentialFileSuffix.PDF, context.getUserId());

                string reportFileDirPath = string.Empty;
                // Letters that are to be attached go to SuspensionSentPdfFile for a "REPRINT
                // SUSPENSION" function and to SuspensionSentFile otherwise; letters not attached
                // go to SuspensionNotSentFile. Each gets a subfolder named for today in MM-dd-yyyy
                // form.
                if (NeedToAttachFile)
                {
                    if (context.IrpFunction == "REPRINT SUSPENSION")
                    {
                        reportFileDirPath = Constants.ReportFolderPath.IRP.SuspensionSentPdfFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                    }
                    else
                    {
                        if (context.IrpFunction == "REPRINT SUSPENSION")
                        {
                            reportFileDirPath = Constants.ReportFolderPath.IRP.SuspensionNotSentPdfFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                        }
                        else
                        {
                            reportFileDirPath = Constants.ReportFolderPath.IRP.SuspensionSentFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                        }
                    }
                }
                else
                {
                    reportFileDirPath = Constants.ReportFolderPath.IRP.SuspensionNotSentFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                }
                // reportPath is the value returned to the caller, and it is the same full path the
                // export writes to.
                reportPath = reportFileDirPath + AdjustmentNoticereportFileName;

                // CreateDirectory also creates any missing parent folders, so the dated subfolder
                // appears on first use each day.
                if (!Directory.Exists(reportFileDirPath))
                {
                    Directory.CreateDirectory(reportFileDirPath);
                }
                reportFileDirPath += AdjustmentNoticereportFileName;
                // The export uses the installment warning template with the filled DataSet and
                // writes a PDF to the full path built just above.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.NoticeOfInstallmentplanwarning,
                dsReport, string.Empty, string.Empty, reportFileDirPath, false, ExportFormatType.PortableDocFormat, null, null);



                string createdDate = String.Empty;

                // elecDelType is an instance field, so whether printing happens depends on state
                // set outside this method; the comparison ignores case.
                if (StringUtil.equalsIgnoreCase(elecDelType, "P"))
                {
                    _serviceUtil.ShowOrPrintReport("", "", elecDelType, "", out createdDate, context, null);

                }

                // Reads the page count from the exported PDF, so the export must have finished
                // writing the file at reportPath.
                int pageCount = XmlFileUtility.getNoOfPagesOfPdfReport(reportPath);

            }
            catch (Exception ex)
            {
                // Every failure, including the First() lookups above, is logged and rethrown with
                // the method name and the original exception kept as the inner exception.
                logger.fatal("Exception in GenerateReport.generateForAccountLockingWarningForInstallment():" + ex);
                throw new Exception("Exception in GenerateReport.generateForAccountLockingWarningForInstallment():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.generateForAccountLockingWarningForInstallment()");
            return reportPath;
        }
        /// <summary>
        /// Produces the general warning letter for a suspension code, with the amount due shown as
        /// text and a TEAR value taken from settings rather than fee calculations; failures are
        /// rethrown as in the installment method.
        /// </summary>
        public string generateCorrespodenceForWarningAccountLocking(SupplementDto supDtos, SessionContext context, DateTime runDate, string SuspensionCd, bool NeedToAttachFile)
        {
            logger.debug("Entering GenerateReport.generateCorrespodenceForWarningAccountLocking()");
            DataSet dsReport = new DataSet();
            dsReport.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string reportPath = "";
            string jurForBarCode = string.Empty;
            try
            {
                int can = _accountDao.getCan(supDtos.AccountNbr);
                EntClientDto entClient = _iCustomerQueryService.getEntClientDtoByCan(can);

                SuspensionLetterDto suspensionLetterDto = _suspensionLetterDao.getSupplementforsuspension(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy,
                    supDtos.FltExpMm, supDtos.SuppNbr, SuspensionCd);
                _fleetDto = _fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm);

                DataTable dtAddressInfo = dsReport.Tables["AccountInfo"];
                DataRow drAddressInfo = dtAddressInfo.NewRow();
                DataTable dtTearSuspension = dsReport.Tables["TearSuspension"];
                DataRow drTearSuspension = dtTearSuspension.NewRow();
                DataTable dtFltInfo = dsReport.Tables["FleetInfo"];
                DataRow drFltInfo = dtFltInfo.NewRow();
                DataTable dtReportInfo = dsReport.Tables["ReportInfo"];
                DataRow drReportInfo = dtReportInfo.NewRow();

                // Header1 is blank for restricted fleets, compared without regard to case, and "Y"
                // for every other fleet type.
                if (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED))
                {
                    drReportInfo["Header1"] = string.Empty;
                }
                else
                {
                    drReportInfo["Header1"] = "Y";
                }

                string watermark = "";
                // The watermark text and the trimmed application URL come from settings and go
                // into ReportInfo before the row is added.
                watermark = irpSettings.WaterMarkTxt;
                drReportInfo["watermark"] = watermark;
                drReportInfo["Key1"] = utilSettings.AppUrlPathForEmailNotification.Trim();
                dtReportInfo.Rows.Add(drReportInfo);

                string addr1 = string.Empty;
                string addr2 = string.Empty;
                string addr3 = string.Empty;
                string cvor = string.Empty;
                string phbAddr = string.Empty;

                AddressDto address = this._addressDao.getAddress(supDtos.AccountNbr, "P", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                AddressDto addressMail = this._addressDao.getAddress(supDtos.AccountNbr, "M", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);

                // If Mailing address is present, Use it
                if (addressMail != null)
                    address = addressMail;

                if (address != null)
                {
                    addr1 = address.Line1;
                    if (address.Line2 == null || address.Line2 == String.Empty)
                    {
                        // Unlike the installment letter, the city is followed by one space here,
                        // not two; the rest of the address handling is the same.
                        addr2 = address.CityDesc + " " + address.JUR + "  " +
                                appUtil.convertZipCode(address.ZIP, address.JUR);
                        addr3 = "";
                    }
                    else
                    {
                        addr1 += ", " + address.Line2.Trim();
                        addr2 = address.CityDesc + " " + address.JUR + "  " +
                                appUtil.convertZipCode(address.ZIP, address.JUR);
                    }

                    jurForBarCode = address.ZIP;

                    cvor = address.Country == "CA" ? AppResources.lblCanada.ToUpper() : "";

                    if (address.AttnTo != null && StringUtil.isNotBlank(address.AttnTo))
                    {
                        phbAddr = AppResources.lblAttn + address.AttnTo;
                    }
                }

                drAddressInfo["PhAddr1"] = addr1;
                drAddressInfo["PhAddr2"] = addr2;
                drAddressInfo["PhAddr3"] = addr3;
                drAddressInfo["CVOR"] = cvor;
                dtAddressInfo.Rows.Add(drAddressInfo);



                string urlBarCode = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath;
                string fileNameBarCode = "Suspension_Locking__AddressBarcode" + _fleetDto.AccountNbr + "." + suspensionLetterDto.FlNbr + "."
                        + suspensionLetterDto.SupNbr + "."
                        + System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg";
                // AddressBarcodeImage is set after the ReportInfo row was added at 266; the row is
                // edited in place, so the value still reaches the report.
                if (address != null)
                    drReportInfo["AddressBarcodeImage"] = appUtil.generateAddressBarcode(address.JUR, jurForBarCode,
                             urlBarCode, fileNameBarCode);

                drFltInfo["Can"] = _fleetDto.AccountNbr;
                // RegYear here is the fleet expiry year, while the installment letter uses the
                // year of FltEffDate.
                drFltInfo["RegYear"] = _fleetDto.FltExpYear;
                drFltInfo["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                drFltInfo["Name1"] = _fleetDto.RegistrantName;
                drFltInfo["Name2"] = phbAddr;
                drFltInfo["CellNo"] = supDtos.SuppNbr.ToString("000");
                drFltInfo["SuppType"] = _codeTableDao.getCodeTableDtoByCode("SUPPTYPE", (supDtos.SuppTypeInd)).TableE;
                // Acc_Status carries the amount due as text formatted by StringUtil.amtToString.
                drFltInfo["Acc_Status"] = StringUtil.amtToString(suspensionLetterDto.TotalAmtDue, true);

                // TEAR is set after the row is added, which works because the same DataRow object
                // is updated in place.
                dtFltInfo.Rows.Add(drFltInfo);

                // Only SUSPRO1, AUDPRO1 and 2290PRO1 set TEAR, from the matching settings value;
                // for example "AUDPRO1" uses utilSettings.AUDPROC2. Any other code leaves TEAR
                // unset in the row.
                switch (SuspensionCd)
                {
                    case "SUSPRO1":
                        drFltInfo["TEAR"] = Convert.ToString(utilSettings.SUSPROC2);
                        break;
                    case "AUDPRO1":
                        drFltInfo["TEAR"] = Convert.ToString(utilSettings.AUDPROC2);
                        break;
                    case "2290PRO1":
                        drFltInfo["TEAR"] = Convert.ToString(utilSettings._2290PRO2);
                        break;
                }


                string AdjustmentNoticereportFileName =
                        "NoticeOfAccountLockingWarningLetter_" + SuspensionCd + "_" + supDtos.AccountNbr + "." + supDtos.FltNbr + "." + supDtos.FltExpCcYy + "." + _fleetDto.getFltExpMonth()
                        + "." + supDtos.SuppNbr + "." + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");

                AdjustmentNoticereportFileName = appUtil.getReportFileName(AdjustmentNoticereportFileName, Constants.CredentialFileSuffix.PDF, context.getUserId());

                string reportFileDirPath = string.Empty;
                // Here only two folders are possible: SuspensionSentFile when the letter is to be
                // attached, SuspensionNotSentFile otherwise, each with a dated subfolder.
                if (NeedToAttachFile)
                {
                    reportFileDirPath = Constants.ReportFolderPath.IRP.SuspensionSentFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                }
                else
                {
                    reportFileDirPath = Constants.ReportFolderPath.IRP.SuspensionNotSentFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                }

                if (!Directory.Exists(reportFileDirPath))
                {
                    Directory.CreateDirectory(reportFileDirPath);
                }
                reportPath = reportFileDirPath + AdjustmentNoticereportFileName;

                // The export uses the suspension-warning template, writing straight to reportPath,
                // which is also the value returned.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.NoticeOfSuspWarningForQurtSupp,
                dsReport, string.Empty, string.Empty, reportPath, false, ExportFormatType.PortableDocFormat, null, null);

                string createdDate = String.Empty;

                if (StringUtil.equalsIgnoreCase(elecDelType, "P"))
                {
                    _serviceUtil.ShowOrPrintReport("", "", elecDelType, "", out createdDate, context, null);

                }

                int pageCount = XmlFileUtility.getNoOfPagesOfPdfReport(reportPath);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateCorrespodenceForWarningAccountLocking():" + ex);
                throw new Exception("Exception in GenerateReport.generateCorrespodenceForWarningAccountLocking():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.generateCorrespodenceForWarningAccountLocking()");
            return reportPath;
        }
    }
}
