/*
 * Builds suspension and tax-warrant correspondence PDFs for one supplement. Each method loads a
 * fresh DataSet from the CrystalReport.xsd schema, fills its report, account, fleet and sometimes
 * fee rows, and exports it through a Crystal report template to a dated Correspondence folder.
 * Every method first fetches the fleet into the shared _fleetDto field, prefers the mailing
 * address over the physical one, and calls ShowOrPrintReport when the elecDelType field is "P".
 * The three letters that carry vehicle lists then build the suspended vehicle list (plus a
 * register-of-deeds document for the county letter) and merge the pieces, in that order, into one
 * file under a Merged folder. Failures are logged and rethrown wrapped, and on success the single
 * letter's path is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Hosting;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using Fees;
using IRPDataLayer.Standard.Dao;
using NPOI.SS.Formula.Functions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Constants = Utility.Standard.Util.Constants;
using System.Data;
using System.Web;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Writes the notice-of-suspension warning letter for one supplement and returns its full
        /// path. The supplement's suspension data is looked up with suspensionCd, and its
        /// LetterVariable4 is parsed as the date printed as SuppEffDate. Unlike the other methods
        /// here there is no merge step: the letter itself is written under the Merged dated
        /// Correspondence folder.
        /// </summary>
        public string generateCorrespodenceSuspensionWithoutQurtrSupp(SupplementDto supplementDto, SessionContext context, DateTime runDate, string suspensionCd)
        {
            logger.debug("Entering GenerateReport.generateCorrespodenceSuspensionWithoutQurtrSupp()");
            // A new DataSet per call keeps rows from earlier letters out of this export. The
            // schema supplies the named tables used below; a name missing from the .xsd makes
            // Tables[...] return null, so the NewRow call on it would throw.
            DataSet inpoutDataSet = new DataSet();
            inpoutDataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
           
            // Assigned only once the export path is built; because every exception is rethrown, a
            // caller that gets a return value always gets a filled path.
            string appendFileVar = "";

            try
            {
                //get supplement Information
                SuspensionLetterDto suspensionLetterDto = _suspensionLetterDao.getSupplementforsuspension(supplementDto.AccountNbr, supplementDto.FltNbr,
                    supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr, suspensionCd);
                // _fleetDto is a shared field, so each call overwrites it. From here on it holds
                // this supplement's fleet, and FleetNbr, FltExpYear, RegistrantName and
                // getFltExpMonth below all read it.
                _fleetDto = _fleetDao.fetchFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);

                DateTime dtSuspension67Day = StringUtil.ConvertToDateTime(suspensionLetterDto.LetterVariable4).AddDays(67);
                DateTime dtSuspensionName30Day = StringUtil.ConvertToDateTime(suspensionLetterDto.LetterVariable4).AddDays(30);

                DataTable reportInfoTable = inpoutDataSet.Tables["ReportInfo"];
                // NewRow only creates a detached row with the table's columns. The row reaches the
                // table, and therefore the report, only after Rows.Add.
                DataRow reportInfoRow = reportInfoTable.NewRow();
                DataTable accountInfoTable = inpoutDataSet.Tables["AccountInfo"];
                DataRow accountInfoRow = accountInfoTable.NewRow();
                DataTable fleetInfoTable = inpoutDataSet.Tables["FleetInfo"];
                DataRow fleetInfoRow = fleetInfoTable.NewRow();
                DataTable tearSuspensionTable = inpoutDataSet.Tables["TearSuspension"];
                DataRow tearSuspensionRow = tearSuspensionTable.NewRow();

                // Restricted CMV fleets (compared case-insensitively) get an empty Header1, and
                // every other fleet type gets "Y". The value reaches the report through the
                // ReportInfo row.
                if(StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED))
                {
                    reportInfoRow["Header1"] = string.Empty;
                }
                else
                {
                    reportInfoRow["Header1"] = "Y";
                }
                string waterMarkText = "";
                // The watermark text comes from settings and is copied into every letter
                // unchanged.
                waterMarkText = irpSettings.WaterMarkTxt;

                
                reportInfoRow["watermark"] = waterMarkText;
                reportInfoTable.Rows.Add(reportInfoRow);
               

                string physAddressLine1 = string.Empty;
                string physAddressLine2 = string.Empty;
                string physAddressLine3 = string.Empty;

                // Both the physical ("P") and mailing ("M") addresses are fetched, and the mailing
                // one replaces the physical one whenever it exists. If neither exists, all three
                // lines stay empty strings rather than null.
                AddressDto addressDto = _addressDao.getAddress(supplementDto.AccountNbr, "P", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                AddressDto mailingAddress = _addressDao.getAddress(supplementDto.AccountNbr, "M", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                if (mailingAddress != null)
                    addressDto = mailingAddress;
                if (addressDto != null)
                {
                    physAddressLine1 = addressDto.Line1;
                    if ((addressDto.Line2 == null) || (addressDto.Line2 == ""))
                    {
                        physAddressLine2 = addressDto.CityDesc + ",  " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                        physAddressLine3 = "";
                    }
                    else
                    {
                        physAddressLine2 = addressDto.Line2.Trim();
                        physAddressLine3 = addressDto.CityDesc + ",  " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                    }
                }

                accountInfoRow["PhAddr1"] = physAddressLine1;
                accountInfoRow["PhAddr2"] = physAddressLine2;
                accountInfoRow["PhAddr3"] = physAddressLine3;
                accountInfoTable.Rows.Add(accountInfoRow);

                fleetInfoRow["Can"] = _fleetDto.AccountNbr;
                fleetInfoRow["RegYear"] = _fleetDto.FltExpYear;
                // The "000" format pads to at least three digits: fleet 7 prints as "007", while
                // 1234 stays "1234".
                fleetInfoRow["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                fleetInfoRow["Name1"] = _fleetDto.RegistrantName;
                fleetInfoRow["SuppNo"] = supplementDto.SuppNbr;
                // LetterVariable4 is parsed again, and only its date part is printed, in
                // Constants.DateFormat.
                fleetInfoRow["SuppEffDate"] = (StringUtil.ConvertToDateTime(suspensionLetterDto.LetterVariable4).Date).ToString(Constants.DateFormat);
              
                fleetInfoTable.Rows.Add(fleetInfoRow);

                // Define and fill the out/put File path.
                string filePathNameVar =
                    Constants.ReportFolderPath.IRP.SuspensionFile + "Merged/" + DateTime.Now.ToString("MM-dd-yyyy") + "//Correspondence//";
                // The folder name carries today's date as MM-dd-yyyy, so each day's letters land
                // in their own folder. The folder is created when absent because the export writes
                // straight to a file inside it.
                if (!System.IO.Directory.Exists(filePathNameVar))
                {
                    System.IO.Directory.CreateDirectory(filePathNameVar);
                }


                // Example: code X, account 12345, fleet 2, fleet expiry month 6 and supplement 3
                // give "NoticeOfSuspensionWarningLetter_X_12345.2.<year>.6.3." followed by the
                // current time as MM.dd.yyyy.HH.mm.ss.fff. The millisecond stamp separates
                // repeated letters for the same supplement.
                string fileNameVar = "NoticeOfSuspensionWarningLetter_" + suspensionCd + "_" + supplementDto.AccountNbr.ToString() + "." +
                    supplementDto.FltNbr.ToString() + "." + supplementDto.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." +
                    supplementDto.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");

                // The base name, the PDF suffix and the current user's id go through
                // getReportFileName, and its result is the file name actually written.
                fileNameVar = appUtil.getReportFileName(fileNameVar, Constants.CredentialFileSuffix.PDF, context.getUserId());
                
                appendFileVar = filePathNameVar + fileNameVar;
                // All rows must be added before this call, because the template is filled from the
                // DataSet as it stands at export time.
                appUtil.reportLoadAndExportToDisk(false, false,
                                                 Constants.Urls.CrystalRepots.NoticeSuspWarningWithOutQuarterly,
                                                 inpoutDataSet, string.Empty, string.Empty,
                                                 appendFileVar, false, ExportFormatType.NoFormat, null);
                
                var externalMessage = string.Empty;
                // Only elecDelType "P" (case-insensitive) triggers ShowOrPrintReport; every other
                // value skips it. The message from the out parameter is not inspected.
                if (StringUtil.equalsIgnoreCase(elecDelType, "P"))
                {
                    _serviceUtil.ShowOrPrintReport("", "", elecDelType, "", out externalMessage, context, null);
                }

             }
            catch (Exception ep)
            {
                // The full exception is logged, then rethrown inside a new Exception that keeps
                // the original as InnerException. Any PDF already written to disk before the
                // failure stays there.
                logger.fatal("Exception in GenerateReport.generateCorrespodenceSuspensionWithoutQurtrSupp():" + ep);
                throw new Exception("Exception in GenerateReport.generateCorrespodenceSuspensionWithoutQurtrSupp():" + ep.Message, ep);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.generateCorrespodenceSuspensionWithoutQurtrSupp()");
            // Reached only when the try block completes, so the returned path points at an
            // exported file.
            return appendFileVar;
        }

        /// <summary>
        /// Writes a notice-of-suspension letter with the invoice amount due and a status label,
        /// then merges it with the suspended vehicle list. An isOutStandOrNotPaid of "Y" prints the
        /// document-pending label; any other value prints payment past due. vehicleCount is passed
        /// by ref to generateSuspendedVehicleList, so whatever that method assigns reaches this
        /// method's caller. The letter's path is returned, not the merged file's.
        /// </summary>
        public string generateNoticeOfSuspensionWithListOfVeh(SupplementDto supDtos, string isOutStandOrNotPaid, SessionContext context, DateTime runDate, ref int vehicleCount, string suspensionCd)
        {
            logger.debug("Entering GenerateReport.generateNoticeOfSuspensionWithListOfVeh()");
            DataSet inpoutDataSet = new DataSet();
            inpoutDataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                    
            string appendFileVar = "";

            try
            {
                //get fleet information
                _fleetDto = _fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm);
                // The invoice is looked up by the supplement's getInvoiceNbrInd(), and its
                // InvoiceAmtDueUsd becomes TotDue below. A missing invoice would fail at that
                // property access and go through the catch.
                var invoicePriceDto = _entInvoiceDao.fetchInvDtls(supDtos.getInvoiceNbrInd(), "");

                // Collects PDF paths in the order they are merged: the letter first, then the
                // vehicle list.
                var pdfList = new List<string>();

                // The name for the merged file is built here, with the same timestamp format as
                // the letter. It goes through getReportFileName only just before the merge.
                string fileName = "SuspensionLetterWithListOfVeh_" + suspensionCd + "_" + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." +
                         supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");

                DataTable accountInfoTable = inpoutDataSet.Tables["AccountInfo"];
                DataRow accountInfoRow = accountInfoTable.NewRow();
                DataTable tearSuspensionTable = inpoutDataSet.Tables["TearSuspension"];
                DataRow tearSuspensionRow = tearSuspensionTable.NewRow();
                DataTable fleetInfoTable = inpoutDataSet.Tables["FleetInfo"];
                DataRow fleetInfoRow = fleetInfoTable.NewRow();
                DataTable feeInfoTable = inpoutDataSet.Tables["FeesInfoProd"];
                DataRow feeInfoRow = feeInfoTable.NewRow();
                DataTable vehicleInfoTable = inpoutDataSet.Tables["VehicleInfo"];
                DataRow vehicleInfoRow = vehicleInfoTable.NewRow();
                DataTable reportInfoTable = inpoutDataSet.Tables["ReportInfo"];
                DataRow reportInfoRow = reportInfoTable.NewRow();

                if (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED))
                {
                    reportInfoRow["Header1"] = string.Empty;
                }
                else
                {
                    reportInfoRow["Header1"] = "Y";
                }
                string waterMarkText = "";
                waterMarkText = irpSettings.WaterMarkTxt;
                
                reportInfoRow["watermark"] = waterMarkText;
                reportInfoTable.Rows.Add(reportInfoRow);
                

                string physAddressLine1 = string.Empty;
                string physAddressLine2 = string.Empty;
                string physAddressLine3 = string.Empty;

                AddressDto addressDto = _addressDao.getAddress(supDtos.AccountNbr, "P", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                AddressDto mailingAddress = _addressDao.getAddress(supDtos.AccountNbr, "M", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                if (mailingAddress != null)
                    addressDto = mailingAddress;
                if (addressDto != null)
                {
                    physAddressLine1 = addressDto.Line1;
                    if ((addressDto.Line2 == null) || (addressDto.Line2 == string.Empty))
                    {
                        physAddressLine2 = addressDto.CityDesc + ",  " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                        physAddressLine3 = "";
                    }
                    else
                    {
                        physAddressLine1 = physAddressLine1 + ", " + addressDto.Line2.Trim();
                        physAddressLine2 = addressDto.CityDesc + ",  " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                    }
                }

                accountInfoRow["PhAddr1"] = physAddressLine1;
                accountInfoRow["PhAddr2"] = physAddressLine2;
                accountInfoRow["PhAddr3"] = physAddressLine3;
                accountInfoTable.Rows.Add(accountInfoRow);

                // The amount due is formatted by amtToString with its flag set to true. It is the
                // only fee field this letter fills.
                feeInfoRow["TotDue"] = StringUtil.amtToString(invoicePriceDto.InvoiceAmtDueUsd, true);
                feeInfoTable.Rows.Add(feeInfoRow);

                fleetInfoRow["Can"] = _fleetDto.AccountNbr;
                fleetInfoRow["RegYear"] = _fleetDto.FltExpYear;
                fleetInfoRow["Name1"] = _fleetDto.RegistrantName;
                fleetInfoRow["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                fleetInfoRow["SuppNo"] = supDtos.SuppNbr;
                // The comparison ignores case, so "y" also selects the document-pending label.
                if (StringUtil.equalsIgnoreCase(isOutStandOrNotPaid, "Y"))
                    fleetInfoRow["SuppStatus"] = AppResources.lblDocumentPending;
                else
                    fleetInfoRow["SuppStatus"] = AppResources.lblPaymentPastDue;
                fleetInfoTable.Rows.Add(fleetInfoRow);

                // Define and fill the out/put File path.
                string filePathNameVar =
                    Constants.ReportFolderPath.IRP.SuspensionFile + DateTime.Now.ToString("MM-dd-yyyy") + "//Correspondence//";
                // Unlike the warning letter, this letter goes under SuspensionFile plus the date,
                // outside the Merged folder. The dated folder is created before export for the
                // same reason.
                if (!System.IO.Directory.Exists(filePathNameVar))
                {
                    System.IO.Directory.CreateDirectory(filePathNameVar);
                }
                string fileNameNoticeSuspWarningWithListOfVeh = "NoticeOfSuspensionLetter_" + suspensionCd + "_" + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." +
                        supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
               
                fileNameNoticeSuspWarningWithListOfVeh = appUtil.getReportFileName(fileNameNoticeSuspWarningWithListOfVeh, Constants.CredentialFileSuffix.PDF, context.getUserId());
                appendFileVar = filePathNameVar + fileNameNoticeSuspWarningWithListOfVeh;
                appUtil.reportLoadAndExportToDisk(false, false,
                                                 Constants.Urls.CrystalRepots.NoticeOfSuspWarningWithListOfVeh,
                                                 inpoutDataSet, string.Empty, string.Empty,
                                                 appendFileVar, false, ExportFormatType.NoFormat,null);
                
                var externalMessage = string.Empty;
                // Same rule as in the warning letter: only "P" calls ShowOrPrintReport, and it
                // runs right after the letter export, before the vehicle list is built.
                if (StringUtil.equalsIgnoreCase(elecDelType, "P"))
                {
                    _serviceUtil.ShowOrPrintReport("", "", elecDelType, "", out externalMessage, context, null);
                }
                pdfList.Add(appendFileVar);


                //suspended vehicle list

                string vehicletList = generateSuspendedVehicleList(supDtos, context, runDate, ref vehicleCount, suspensionCd);
                // The vehicle-list path is added after the letter, so the merged PDF starts with
                // the letter. An exception inside generateSuspendedVehicleList leaves the letter
                // already on disk.
                pdfList.Add(vehicletList);

                // Define and fill the out/put File path.
                filePathNameVar =
                    Constants.ReportFolderPath.IRP.SuspensionFile + DateTime.Now.ToString("MM-dd-yyyy") + "//Correspondence//";
    
                // The merged file's base name gets the same PDF suffix and user id treatment as
                // the letter's name.
                fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                // Merges the list in order into Merged/<date>//Correspondence// under the
                // suspension folder. The merge result goes to appendFileStr, and the method still
                // returns appendFileVar, the letter path.
                string appendFileStr = appUtil.mergePdfFiles(pdfList, Constants.ReportFolderPath.IRP.SuspensionFile + "Merged/" + DateTime.Now.ToString("MM-dd-yyyy") + 
                    "//Correspondence//", fileName, false);

                
            }
            catch (Exception ep)
            {
                logger.fatal("Exception in GenerateReport.generateNoticeOfSuspensionWithListOfVeh():" + ep);
                throw new Exception("Exception in GenerateReport.generateNoticeOfSuspensionWithListOfVeh():" + ep.Message, ep);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.generateNoticeOfSuspensionWithListOfVeh()");
            // The caller gets the standalone letter's path; the merged file is found only through
            // the Merged folder naming.
            return appendFileVar;
        }

        /// <summary>
        /// Writes the tax-warrant carrier letter with the invoice amount due, then merges it with
        /// the suspended vehicle list. The flow matches the notice with vehicle list, except that
        /// there is no status label and the template is TaxWarrantCarrier. vehicleCount is passed
        /// by ref to generateSuspendedVehicleList, and the letter's path, not the merged one, is
        /// returned.
        /// </summary>
        public string generateTaxWarrentCarrierLetter(SupplementDto supDtos, SessionContext context, DateTime runDate, ref int vehicleCount, string suspensionCd)
        {
            logger.debug("Entering GenerateReport.generateTaxWarrentCarrierLetter()");
            DataSet inpoutDataSet = new DataSet();
            inpoutDataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
       
            string appendFileVar = "";

            try
            {
                //get fleet information
                _fleetDto = _fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm);
                // The invoice is fetched before any row is built; its InvoiceAmtDueUsd feeds
                // TotDue.
                var invoicePriceDto = _entInvoiceDao.fetchInvDtls(supDtos.getInvoiceNbrInd(), "");

                var pdfList = new List<string>();


                // Base name for the merged file. generateTaxWarrentLetterOfCounty builds the same
                // "TaxWarrantLetter_" prefix, so only the code, the keys and the millisecond
                // timestamp separate their merged files.
                string fileName = "TaxWarrantLetter_" + suspensionCd + "_" + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." +
                         supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");


                DataTable accountInfoTable = inpoutDataSet.Tables["AccountInfo"];
                DataRow accountInfoRow = accountInfoTable.NewRow();
                DataTable tearSuspensionTable = inpoutDataSet.Tables["TearSuspension"];
                DataRow tearSuspensionRow = tearSuspensionTable.NewRow();
                DataTable fleetInfoTable = inpoutDataSet.Tables["FleetInfo"];
                DataRow fleetInfoRow = fleetInfoTable.NewRow();
                DataTable feeInfoTable = inpoutDataSet.Tables["FeesInfoProd"];
                DataRow feeInfoRow = feeInfoTable.NewRow();
                DataTable vehicleInfoTable = inpoutDataSet.Tables["VehicleInfo"];
                DataRow vehicleInfoRow = vehicleInfoTable.NewRow();
                DataTable reportInfoTable = inpoutDataSet.Tables["ReportInfo"];
                DataRow reportInfoRow = reportInfoTable.NewRow();

                // Same Header1 rule as the other letters: empty for restricted CMV fleets and "Y"
                // for all other types.
                if (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED))
                {
                    reportInfoRow["Header1"] = string.Empty;
                }
                else
                {
                    reportInfoRow["Header1"] = "Y";
                }
                string waterMarkText = "";
                waterMarkText = irpSettings.WaterMarkTxt;
                
                reportInfoRow["watermark"] = waterMarkText;
                reportInfoTable.Rows.Add(reportInfoRow);

              

                string physAddressLine1 = string.Empty;
                string physAddressLine2 = string.Empty;
                string physAddressLine3 = string.Empty;

                // Mailing address first, physical address as fallback; with neither, every address
                // line stays empty.
                AddressDto addressDto = _addressDao.getAddress(supDtos.AccountNbr, "P", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                AddressDto mailingAddress = _addressDao.getAddress(supDtos.AccountNbr, "M", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                if (mailingAddress != null)
                    addressDto = mailingAddress;

                if (addressDto != null)
                {
                    physAddressLine1 = addressDto.Line1;
                    if ((addressDto.Line2 == null) || (addressDto.Line2 == string.Empty))
                    {
                        physAddressLine2 = addressDto.CityDesc + ",  " + addressDto.JUR + ",  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                        physAddressLine3 = ""; 
                    }
                    else
                    {
                        physAddressLine1 = physAddressLine1 + ", " + addressDto.Line2.Trim();
                        physAddressLine2 = addressDto.CityDesc + ",  " + addressDto.JUR + ",  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                    }
                }

                accountInfoRow["PhAddr1"] = physAddressLine1;
                accountInfoRow["PhAddr2"] = physAddressLine2;
                accountInfoRow["PhAddr3"] = physAddressLine3;
                accountInfoTable.Rows.Add(accountInfoRow);

                // The amount due is formatted the same way as in the notice with vehicle list.
                feeInfoRow["TotDue"] = StringUtil.amtToString(invoicePriceDto.InvoiceAmtDueUsd, true);
                feeInfoTable.Rows.Add(feeInfoRow);

                fleetInfoRow["Can"] = _fleetDto.AccountNbr;
                fleetInfoRow["RegYear"] = _fleetDto.FltExpYear;
                fleetInfoRow["Name1"] = _fleetDto.RegistrantName;
                fleetInfoRow["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                fleetInfoRow["SuppNo"] = supDtos.SuppNbr;
                fleetInfoTable.Rows.Add(fleetInfoRow);

                // Define and fill the out/put File path.
                string filePathNameVar =
                    Constants.ReportFolderPath.IRP.SuspensionFile + DateTime.Now.ToString("MM-dd-yyyy") + "//Correspondence//";
                // The letter goes to the dated Correspondence folder outside Merged; the folder is
                // created first so the export can write to it.
                if (!System.IO.Directory.Exists(filePathNameVar))
                {
                    System.IO.Directory.CreateDirectory(filePathNameVar);
                }

                // The letter's own file name uses the "TaxWarrantCarrierLetter_" prefix and the
                // same key and timestamp pattern as the others.
                string fileNameTaxWarrenCarrierLetter = "TaxWarrantCarrierLetter_" + suspensionCd + "_" + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." +
                        supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                fileNameTaxWarrenCarrierLetter = appUtil.getReportFileName(fileNameTaxWarrenCarrierLetter, Constants.CredentialFileSuffix.PDF, context.getUserId());
                appendFileVar = filePathNameVar + fileNameTaxWarrenCarrierLetter;
                appUtil.reportLoadAndExportToDisk(false, false,
                                                 Constants.Urls.CrystalRepots.TaxWarrantCarrier,
                                                 inpoutDataSet, string.Empty, string.Empty,
                                                 appendFileVar, false, ExportFormatType.NoFormat,null);

                var externalMessage = string.Empty;
                // ShowOrPrintReport runs only for elecDelType "P", after the letter has been
                // exported.
                if (StringUtil.equalsIgnoreCase(elecDelType, "P"))
                {
                    _serviceUtil.ShowOrPrintReport("", "", elecDelType, "", out externalMessage, context, null);
                }
                // Letter first and vehicle list second: this list order is the page order of the
                // merged PDF.
                pdfList.Add(appendFileVar);

                //suspended vehicle list

                string vehicletList = generateSuspendedVehicleList(supDtos, context, runDate, ref vehicleCount, suspensionCd);
                pdfList.Add(vehicletList);

                // Define and fill the out/put File path.
                filePathNameVar =
                    Constants.ReportFolderPath.IRP.SuspensionFile + DateTime.Now.ToString("MM-dd-yyyy") + "//Correspondence//";

                fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                // The merged output goes to Merged/<date>//Correspondence//, the same place as the
                // notice with vehicle list. appendFileStr receives the merge result, and the
                // method returns the letter path.
                string appendFileStr = appUtil.mergePdfFiles(pdfList, Constants.ReportFolderPath.IRP.SuspensionFile + "Merged/" + DateTime.Now.ToString("MM-dd-yyyy") +
                    "//Correspondence//", fileName, false);

            }
            catch (Exception ep)
            {
                logger.fatal("Exception in GenerateReport.generateTaxWarrentCarrierLetter():" + ep);
                // The original exception is kept as InnerException, and its message is appended
                // after the method name.
                throw new Exception("Exception in GenerateReport.generateTaxWarrentCarrierLetter():" + ep.Message, ep);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.generateTaxWarrentCarrierLetter()");
            return appendFileVar;
        }

        /// <summary>
        /// Writes the county tax-warrant letter, then merges it with the suspended vehicle list and
        /// a register-of-deeds document built by generateTaxWarrentRegisterDeeds. The suspension
        /// code arrives as SuspensionCd and is passed to both helpers. vehicleCount flows by ref to
        /// generateSuspendedVehicleList, and the single letter's path is returned.
        /// </summary>
        public string generateTaxWarrentLetterOfCounty(SupplementDto supDtos, SessionContext context, DateTime runDate, ref int vehicleCount, string SuspensionCd)
        {
            logger.debug("Entering GenerateReport.generateTaxWarrentLetterOfCounty()");
            DataSet inpoutDataSet = new DataSet();
            inpoutDataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
          
            string appendFileVar = "";

            try
            {

                //get fleet information
                _fleetDto = _fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm);
                var mcsPaymentPlanDtos = new List<McsPaymentPlanDto>();
                var pdfList = new List<string>();



                // Base name for the merged file, built with the same "TaxWarrantLetter_" prefix as
                // the carrier letter's merged file.
                string fileName = "TaxWarrantLetter_" + SuspensionCd + "_" + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." +
                         supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");


                DataTable accountInfoTable = inpoutDataSet.Tables["AccountInfo"];
                DataRow accountInfoRow = accountInfoTable.NewRow();
                DataTable tearSuspensionTable = inpoutDataSet.Tables["TearSuspension"];
                DataRow tearSuspensionRow = tearSuspensionTable.NewRow();
                DataTable fleetInfoTable = inpoutDataSet.Tables["FleetInfo"];
                DataRow fleetInfoRow = fleetInfoTable.NewRow();
                DataTable feeInfoTable = inpoutDataSet.Tables["FeesInfoProd"];
                DataRow feeInfoRow = feeInfoTable.NewRow();
                DataTable vehicleInfoTable = inpoutDataSet.Tables["VehicleInfo"];
                DataRow vehicleInfoRow = vehicleInfoTable.NewRow();
                DataTable reportInfoTable = inpoutDataSet.Tables["ReportInfo"];
                DataRow reportInfoRow = reportInfoTable.NewRow();

                // Header1 follows the same restricted-fleet rule as the other letters.
                if (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED))
                {
                    reportInfoRow["Header1"] = string.Empty;
                }
                else
                {
                    reportInfoRow["Header1"] = "Y";
                }
                string waterMarkText = "";
                waterMarkText = irpSettings.WaterMarkTxt;
                
                reportInfoRow["watermark"] = waterMarkText;
                reportInfoTable.Rows.Add(reportInfoRow);
                

                string physAddressLine1 = string.Empty;
                string physAddressLine2 = string.Empty;
                string physAddressLine3 = string.Empty;

                AddressDto addressDto = _addressDao.getAddress(supDtos.AccountNbr, "P", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                AddressDto mailingAddress = _addressDao.getAddress(supDtos.AccountNbr, "M", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                if (mailingAddress != null)
                    addressDto = mailingAddress;
                if (addressDto != null)
                {
                    physAddressLine1 = addressDto.Line1;
                    if ((addressDto.Line2 == null) || (addressDto.Line2 == string.Empty))
                    {
                        physAddressLine2 = addressDto.CityDesc + ",  " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR); 
                        physAddressLine3 = "";
                    }
                    else
                    {
                        physAddressLine1 = ", " + addressDto.Line2.Trim();
                        physAddressLine2 = addressDto.CityDesc + ",  " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                    }
                }

                // Get County Info
                CdCountyTreasurerDto cdCountyTreasure = new CdCountyTreasurerDto();
                string address1 = AppResources.lblCountyOfficeMarshallAddr;
                accountInfoRow["PhAddr1"] = cdCountyTreasure.AddrLine1;
                accountInfoRow["PhAddr2"] = cdCountyTreasure.City + "  " + cdCountyTreasure.State + "  " + cdCountyTreasure.Zip;
                accountInfoRow["PhAddr3"] = string.Empty;
                accountInfoTable.Rows.Add(accountInfoRow);

                // Here the invoice is fetched after the address rows, but each table gets its own
                // row, so the order has no effect on the report.
                var invoicePriceDto = _entInvoiceDao.fetchInvDtls(supDtos.getInvoiceNbrInd(), "");
                feeInfoRow["TotDue"] = StringUtil.amtToString(invoicePriceDto.InvoiceAmtDueUsd, true);
                feeInfoTable.Rows.Add(feeInfoRow);

                fleetInfoRow["Can"] = _fleetDto.AccountNbr;
                fleetInfoRow["RegYear"] = _fleetDto.FltExpYear;
                // Name1 holds the treasurer DTO's County value rather than the fleet registrant
                // name.
                fleetInfoRow["Name1"] = cdCountyTreasure.County;
                fleetInfoRow["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                fleetInfoRow["SuppNo"] = supDtos.SuppNbr;
                fleetInfoTable.Rows.Add(fleetInfoRow);

                // Define and fill the out/put File path.
                string filePathNameVar =
                    Constants.ReportFolderPath.IRP.SuspensionFile + DateTime.Now.ToString("MM-dd-yyyy") + "//Correspondence//";
                // The letter goes to the dated Correspondence folder outside Merged, which is
                // created first when absent.
                if (!System.IO.Directory.Exists(filePathNameVar))
                {
                    System.IO.Directory.CreateDirectory(filePathNameVar);
                }

                // The file name prefix here is "TaxWarrentLetterCounty_". Its key and timestamp
                // pattern match the other letters.
                string fileNameTaxWarrent = "TaxWarrentLetterCounty_" + SuspensionCd + "_" + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." +
                        supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                fileNameTaxWarrent = appUtil.getReportFileName(fileNameTaxWarrent, Constants.CredentialFileSuffix.PDF, context.getUserId());
                appendFileVar = filePathNameVar + fileNameTaxWarrent;
                appUtil.reportLoadAndExportToDisk(false, false,
                                                 Constants.Urls.CrystalRepots.TaxWarrantVehLetterOfCounty,
                                                 inpoutDataSet, string.Empty, string.Empty,
                                                 appendFileVar, false, ExportFormatType.NoFormat,null);


                var externalMessage = string.Empty;
                // As in the other letters, only elecDelType "P" triggers ShowOrPrintReport.
                if (StringUtil.equalsIgnoreCase(elecDelType, "P"))
                {
                    _serviceUtil.ShowOrPrintReport("", "", elecDelType, "", out externalMessage, context, null);
                }
                pdfList.Add(appendFileVar);

                //suspended vehicle list

                string vehicletList = generateSuspendedVehicleList(supDtos, context, runDate, ref vehicleCount, SuspensionCd);
                // The vehicle list is the second entry, so it follows the county letter in the
                // merged PDF.
                pdfList.Add(vehicletList);

                // The register-of-deeds document is built from the same supplement and code and
                // merged third.
                string registeredDeeds = generateTaxWarrentRegisterDeeds(supDtos, context, runDate, SuspensionCd);
                pdfList.Add(registeredDeeds);


                // Define and fill the out/put File path.
                filePathNameVar =
                    Constants.ReportFolderPath.IRP.SuspensionFile + DateTime.Now.ToString("MM-dd-yyyy") + "//Correspondence//";
                fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                // Unlike the other two merges, this one writes to Merged/<date>/ with no
                // Correspondence subfolder. The merge result is stored in appendFileStr.
                string appendFileStr = appUtil.mergePdfFiles(pdfList, Constants.ReportFolderPath.IRP.SuspensionFile + "Merged/" + DateTime.Now.ToString("MM-dd-yyyy") + "/", fileName, false);

            }
            catch (Exception e)
            {
                // Logged at fatal level with the full exception, then rethrown wrapped so the
                // caller sees which letter failed.
                logger.fatal("Exception in GenerateReport.generateTaxWarrentLetterOfCounty():" + e);
                throw new Exception("Exception in GenerateReport.generateTaxWarrentLetterOfCounty():" + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.generateTaxWarrentLetterOfCounty()");
            // Only the county letter's own path is returned; the merged three-part file keeps its
            // separate name in the Merged folder.
            return appendFileVar;
        }
    }
}
