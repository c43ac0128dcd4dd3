/*
 * Builds report files by filling an in-memory DataSet, whose tables come from the shared
 * CrystalReport.xsd schema, with rows taken from DAOs and query services, then handing it to
 * appUtil.reportLoadAndExportToDisk with a Crystal template and an output path. The installment
 * agreement and the coversheet read their account, fleet and supplement keys from the
 * SessionContext; the coversheet also renders a barcode image from an asterisk-joined field list
 * and adds its PDF page count to the caller's running total. The audit carrier report loops over
 * the fleets in a year range and ties rows across tables with Key1 (per fleet) and Key2 (per
 * vehicle supplement). These methods overwrite shared instance fields such as _fleetDto and
 * _supplementDto, and the per-jurisdiction row helper reads _fleetDto, so that field must be set
 * before the helper is called.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using System.Text;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Looks up the fleet for the session keys, then its supplement, writes one row each into
        /// AccountInfo, FleetInfo and ReportInfo, exports the InstallmentAgreement template to a
        /// PDF in the invoice folder, sends it to printReport and returns the full path of the
        /// file.
        /// </summary>
        public string generateInstallmentAgrementReport(SessionContext context, ref int totalNoOfPages, bool isOnlyFirstPage = false)
        {
            // These reads sit outside the try block, so a failure while reading the session keys
            // escapes without the fatal log and without the wrapping done in the catch.
            int accountNo = Convert.ToInt32(context.getAccountNumber());
            short fleetNo = context.getFleetNumber();
            short supplementNo = context.getSupplementNbr();
            short fltExpYear = context.getFleetExpCcYy();
            short fltExpMonth = context.getFleetExpMm();
            short SupNbr = context.getSupplementNbr();
            try
            {
                logger.debug("Entering GenerateReport.generateInstallmentAgrementReport()");
                // The invoice PDF folder is created on demand so the export below has somewhere to
                // write.
                if (!Directory.Exists(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath))
                {
                    Directory.CreateDirectory(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath);
                }
                FleetDto fleetDto = null;
                DataSet crystalReportds = new DataSet();
                // Reading the XSD gives the typed, empty tables that are looked up by name below;
                // NewRow only shapes a row to a table's columns, and the row joins the table only
                // when Rows.Add is called.
                crystalReportds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable fltDtbl = crystalReportds.Tables["FleetInfo"];
                DataRow fltdr = fltDtbl.NewRow();
                DataTable accdtBl = crystalReportds.Tables["AccountInfo"];
                DataRow accdr = accdtBl.NewRow();
                DataTable reportInfodtBl = crystalReportds.Tables["ReportInfo"];
                DataRow reportInfodr = reportInfodtBl.NewRow();
                fleetDto = _fleetDao.fetchFleet(accountNo, fleetNo, fltExpYear, fltExpMonth);
                if (fleetDto != null)
                {
                    // The supplement lookup uses the expiry month stored on the fetched fleet
                    // rather than the month taken from the session.
                    _supplementDto = _iSupplementQueryService.getSupplement(accountNo, fleetNo, fltExpYear, fleetDto.getFltExpMonth(), supplementNo);
                }
                accdr["AccountInfoCan"] = fleetDto.getAccountNbr();
                accdr["OwnerName"] = fleetDto.RegistrantName;
                accdtBl.Rows.Add(accdr);
                // The fleet number is zero-padded to three digits, so fleet 7 prints as "007".
                // FleetEffDt is filled with the current date in Constants.DateFormat, not with a
                // stored fleet date.
                fltdr["FleetNo"] = fleetDto.getFleetNbr().ToString("000");
                fltdr["SuppNo"] = _supplementDto.getSuppNbr();
                fltdr["FleetExpDt"] = fleetDto.FltExpYear;
                fltdr["FleetEffDt"] = DateTime.Now.ToString(Constants.DateFormat);
                fltdr["RegName"] = fleetDto.RegistrantName;
                fltDtbl.Rows.Add(fltdr);
                string environmentLabel = "";
                // The watermark text from settings goes into ReportInfo so the template can print
                // it on the page.
                environmentLabel = irpSettings.WaterMarkTxt;
                reportInfodr["watermark"] = environmentLabel;
                reportInfodtBl.Rows.Add(reportInfodr);

                string now = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                now = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                // The name is built from unpadded key values plus a timestamp down to
                // milliseconds; for example, account 1234, fleet 1 and supplement 3 give
                // "Installment_Agreement_1234.1.<year>.<month>.3.<timestamp>", which keeps
                // repeated runs from overwriting one another.
                string PDFfileName = "Installment_Agreement_" + accountNo.ToString() + "." + fleetNo.ToString() + "." + fltExpYear.ToString() + "." + fleetDto.getFltExpMonth().ToString() + "." + supplementNo.ToString() + "." + now;
                PDFfileName = appUtil.getReportFileName(PDFfileName, Constants.CredentialFileSuffix.PDF, ((BaseSessionContext)context).getUserId());
                // Plain string concatenation is used, so the folder constant must end with a path
                // separator for the file to land inside that folder.
                string outputPath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath + PDFfileName;
                // The dataset is bound to the InstallmentAgreement template and written to
                // outputPath as a PDF; printReport then receives that same path, the
                // invoice-details header text and the session.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.InstallmentAgreement, crystalReportds, string.Empty, string.Empty, outputPath, false, ExportFormatType.PortableDocFormat, null);
                printReport(outputPath, AppResources.hdrInvoiceDetails, context);

                return outputPath;
            }
            catch (Exception ex)
            {
                // The error is logged as fatal and rethrown as a plain Exception that carries the
                // original as InnerException, so callers see one exception type whose message
                // names this method.
                logger.fatal("Exception in GenerateReport.generateInstallmentAgrementReport()." + ex.Message, ex);
                throw new Exception("Exception at GenerateReport.generateInstallmentAgrementReport() : " + ex.Message, ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds the coversheet PDF. It fetches the fleet, the supplement, the invoice details and
        /// the vehicle supplements, renders a barcode, fills PackageInfo, AccountInfo and
        /// ReportInfo, picks the English or French template by the fleet's credential language,
        /// adds the PDF's page count to totalNoOfPages and returns the file path.
        /// </summary>
        public string generateCoversheet(SessionContext context, ref int totalNoOfPages)
        {
            int accountNo = Convert.ToInt32(context.getAccountNumber());
            short fleetNo = context.getFleetNumber();
            short supplementNo = context.getSupplementNbr();
            short fltExpYear = context.getFleetExpCcYy();
            short fltExpMonth = context.getSupplementNbr();
            // These shared fields are cleared first so that, if this call fails partway, no value
            // left by an earlier call on this instance remains in them.
            _fleetDto = null;
            _supplementDto = null;
            _entInvoiceDto = null;
            VehicleSupplementDto[] VehAdd = null;
            try
            {
                logger.debug("Entering GenerateReport.generateCoversheet()");

                DataSet crystalReportds = new DataSet();
                string outputPath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath;
                string registrantName = "";
                crystalReportds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable pkgDtbl = crystalReportds.Tables["PackageInfo"];
                DataRow pkgdr = pkgDtbl.NewRow();
                DataTable accdtBl = crystalReportds.Tables["AccountInfo"];
                DataRow accdr = accdtBl.NewRow();
                DataTable reportInfodtBl = crystalReportds.Tables["ReportInfo"];
                _fleetDto = _fleetDao.fetchFleet(accountNo, fleetNo, fltExpYear, context.getFleetExpMm());
                if (!Directory.Exists(outputPath))
                {
                    Directory.CreateDirectory(outputPath);
                }
                if (_fleetDto != null)
                {
                    // When no fleet is found, the registrant name stays an empty string. It is
                    // stored on the session and read back when the barcode fields are built.
                    registrantName =  _fleetDto.getRegistrationName();
                }

                context.setRegistrantName(registrantName);
                // Without a fleet, the supplement is looked up with the session's expiry month
                // instead of the fleet's.
                if (_fleetDto != null)
                {
                    _supplementDto = _iSupplementQueryService.getSupplement(accountNo, fleetNo, fltExpYear, _fleetDto.getFltExpMonth(), supplementNo);
                }
                else
                {
                    _supplementDto = _iSupplementQueryService.getSupplement(accountNo, fleetNo, fltExpYear, context.getFleetExpMm(), supplementNo);
                }
                // The invoice and vehicle-supplement lookups are keyed from the supplement just
                // fetched: its invoice indicator, and its own account, fleet, expiry and
                // supplement numbers.
                _entInvoiceDto = _entInvoiceDao.fetchInvDtls(_supplementDto.getInvoiceNbrInd(), "");
                VehAdd = _vehicleSupplementDao.fetchVehicleSuppDetails(_supplementDto.getAccountNbr(), _supplementDto.getFltNbr(), _supplementDto.getFltExpCcYy(), _supplementDto.getFltExpMm(), _supplementDto.getSuppNbr());
                string filePath = Constants.ReportFolderPath.IRP.CabcardBarcodePath;
                // The barcode image name combines account, fleet, supplement, a millisecond
                // timestamp and the user id with a .jpg extension, and it is joined to
                // CabcardBarcodePath by plain concatenation.
                string barcodeFileName = "Invoice_Cover_Barcode" + accountNo.ToString() + "." + fleetNo.ToString() + "." + supplementNo.ToString() + "."
                + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-fff") + "." + ((BaseSessionContext)context).UserId + ".jpg";

                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                // The supplement type code is turned into its SUPPTYPE description in the user's
                // language, and that description prefixes both the package name and the document
                // type.
                string docType = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", _supplementDto.SuppTypeInd, context.UserLanguagePref);
                // The list holds eleven fields in a fixed order (indexes 0 to 10). The PackageInfo
                // and AccountInfo mapping below reads them by index, so inserting or reordering
                // entries shifts those columns as well as the barcode content.
                List<string> ls = new List<string>();

                #region Add Cabcard data

                ls.Add("IRP " + docType);
                ls.Add("IRP " + docType);
                ls.Add(DateTime.Now.ToString("dd-MM-yyyy"));
                ls.Add("");
                ls.Add(context.getAccountNumber().ToString());
                ls.Add((context.getRegistrantName() == null ? "" : context.getRegistrantName()));
                ls.Add("");
                ls.Add("");
                ls.Add("");
                ls.Add("");
                ls.Add("999");

                #endregion Add Cabcard data

                // The entries are joined with "*", so empty entries show as adjacent asterisks:
                // for example, "IRP X", "IRP X", a date, "" and "1234" begin the string as "IRP
                // X*IRP X*<date>**1234".
                string barcodeData = getBarCodeString(ls);

                int height = 350;
                // The value returned by generateBarcode, not the requested path, is what goes into
                // the BarCodeImage column.
                string barcodeFile = Constants.AppUtil.generateBarcode(barcodeData, (filePath + barcodeFileName), height, -1, -1, -1);
                // In this report a single ReportInfo row carries both the barcode image and the
                // watermark.
                DataRow barcodedr = reportInfodtBl.NewRow();
                barcodedr["BarCodeImage"] = barcodeFile;
                string environmentLabel = "";
                environmentLabel = irpSettings.WaterMarkTxt;
                barcodedr["watermark"] = environmentLabel;
                reportInfodtBl.Rows.Add(barcodedr);

                // PackageInfo columns take the list entries by index; NumericDocType is written as
                // the literal "999", the same value as the last list entry.
                pkgdr["PackageName"] = ls[0];
                pkgdr["DocumentType"] = ls[1];
                pkgdr["DateOfRecord"] = ls[2];
                pkgdr["DrLinseDealerNo"] = ls[3];
                pkgdr["LastNameDealerName"] = ls[5];
                pkgdr["TagNo"] = ls[6];
                pkgdr["TitleNo"] = ls[7];
                pkgdr["TypeCodeDealerType"] = ls[9];
                pkgdr["Vin"] = ls[9];
                pkgdr["NumericDocType"] = "999";
                pkgDtbl.Rows.Add(pkgdr);
                // Entry 4 is the session account number, and it fills AccountInfoCan.
                accdr["AccountInfoCan"] = ls[4];
                accdtBl.Rows.Add(accdr);
                string now = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                string PDFfileName = "Coversheet_" + accountNo.ToString() + "." + fleetNo.ToString() + "."
                                     + fltExpYear.ToString() + "." +
                                     (_fleetDto != null ? _fleetDto.getFltExpMonth() : context.getFleetExpMm()).ToString() + "." + supplementNo.ToString() + "." + now;
                PDFfileName = appUtil.getReportFileName(PDFfileName, Constants.CredentialFileSuffix.PDF, (context == null ? "" : ((BaseSessionContext)context).getUserId()));
                string outputPath1 = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath + PDFfileName;
                // The English template is used only when a fleet exists and its credential
                // language matches English, ignoring case; in every other case, including a
                // missing fleet, the French template is used.
                if (_fleetDto != null && _fleetDto.CredLangPref.equalsIgnoreCase(Constants.LanguagePreferences.ENGLISH))
                {
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.CoverSheet, crystalReportds, string.Empty, string.Empty, outputPath1, false, ExportFormatType.PortableDocFormat, null);
                }
                else
                {
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.CoverSheet_fr, crystalReportds, string.Empty, string.Empty, outputPath1, false, ExportFormatType.PortableDocFormat, null);
                }
                // A page count of -1 is treated as unavailable and leaves the running total
                // unchanged; otherwise the total grows, so a total of 4 plus a 2-page coversheet
                // gives 6.
                int noOfPages = XmlFileUtility.getNoOfPagesOfPdfReport(outputPath1);
                if (noOfPages != -1)
                {
                    totalNoOfPages = totalNoOfPages + noOfPages;
                }
                return outputPath1;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateCoversheet()." + ex.Message, ex);
                throw new Exception("Exception at GenerateReport.generateCoversheet() : " + ex.Message, ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Joins the items with "*" between them and none after the last, so ["A","","B"] gives
        /// "A**B", a single item gives that item unchanged, and an empty list gives an empty
        /// string.
        /// </summary>
        private string getBarCodeString(List<string> data)
        {
            string deliImt = "*";
            StringBuilder bld = new StringBuilder();
            for (int i = 0; i < data.Count; i++)
            {
                if (i == data.Count - 1)
                    bld.Append(data[i]);
                else
                    bld.Append(data[i] + deliImt);
            }
            return bld.ToString();
        }

        /// <summary>
        /// Writes one JurInfo row for each jurisdiction in result whose mileage is found and whose
        /// mileage type is not "N". Each entry's Key is the jurisdiction code, Value[0] its fee and
        /// Value[1] its credit, and every kept row adds to the running totals the caller passes by
        /// ref. A null result writes nothing, and index i selects the vehicle supplement for all of
        /// the rows.
        /// </summary>
        private void setDataRowGenerateByUnitJurisReport(ref string MOYR, ref string basejuris, ref decimal basecharges, decimal tax, ref decimal totalBasecharges, ref decimal baseccredit, ref decimal totalBaseccredit, ref decimal apppercent, ref decimal totalApppercent, ref decimal netdue, string weightGroupNo, ref decimal totalDue, int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, ref decimal totApppercent, ref MileageDto mileageDto, List<VehicleSupplementDto> vehicleSupplementDtos, DataTable dtJurInfo, List<KeyValuePair<string, decimal[]>> result, int i)
        {
            DataRow drJurInfo;

            for (int k = 0; result != null && k < result.Count; k++)
            {
                // Mileage is fetched with _fleetDto's expiry month, not the fltExpMonth parameter,
                // so _fleetDto must already hold the fleet for this report.
                mileageDto = _iMileageQueryService.fetchMileage(accountNo, fleetNo, fltExpYear, _fleetDto.getFltExpMonth(), result[k].Key);
                VehicleDto vehicleTypes = _vehicleDao.fetchVehicleDetails(vehicleSupplementDtos[i].VehID, vehicleSupplementDtos[i].SeqNo);

                // A jurisdiction with no mileage record, or with mileage type "N", sets apppercent
                // to zero, which the caller can see, and is skipped: it gets no row and adds
                // nothing to any total.
                if (mileageDto != null && !mileageDto.getMileageType().equalsIgnoreCase("N"))
                {
                    MOYR = mileageDto.getMileageEffMonth() + "/" + mileageDto.getMileageEffYear();
                    #region VehDev
                    if (vehicleSupplementDtos[i].getSrvcTypeInd() == "DEV")
                    {
                        baseccredit = 0.00M;
                    }
                    #endregion
                    apppercent = mileageDto.getMileagePercentage();
                    // For each kept jurisdiction, totApppercent here and totalApppercent further
                    // down both grow by the same mileage percentage.
                    totApppercent = totApppercent + mileageDto.getMileagePercentage();


                }

                else
                {
                    apppercent = 0.0M;
                    continue;

                }
                basejuris = result[k].Key;
                basecharges = result[k].Value[0];
                // Service type "DEV" always gets zero credit. Net due is fee minus credit, so a
                // fee of 500.00 with a credit of 120.00 gives 380.00, or 500.00 for a DEV vehicle.
                baseccredit = vehicleSupplementDtos[i].getSrvcTypeInd() == "DEV" ? 0.00M : result[k].Value[1];
                netdue = basecharges - baseccredit;
                totalBasecharges = totalBasecharges + basecharges;
                totalBaseccredit = totalBaseccredit + baseccredit;
                totalApppercent = totalApppercent + apppercent;
                totalDue = totalDue + netdue;
                // The weight group is parsed with Convert.ToInt32, so a non-numeric weightGroupNo
                // throws a FormatException here.
                int gvw = _iVehicleSupplementCommandSevice.getGVW(accountNo, fleetNo, fltExpYear, fltExpMonth, vehicleSupplementDtos[i].getSupNo(), Convert.ToInt32(weightGroupNo), result[k].Key);
                drJurInfo = dtJurInfo.NewRow();

                drJurInfo["JurName"] = basejuris;
                string weightUnitLabel = "";
                // The weight unit is " kg" when the jurisdiction's country code is CA and " lb"
                // otherwise. For QC the column shows the combined axle count instead, such as "5
                // axles".
                if (appUtil.getCountryCode(basejuris).equalsIgnoreCase("CA"))
                {
                    weightUnitLabel = " kg";
                }
                else
                {
                    weightUnitLabel = " lb";
                }
                if (result[k].Key.equalsIgnoreCase("QC"))
                {
                    drJurInfo["GrossWgt"] = vehicleTypes.CombinedAxles.ToString() + " axles";
                }
                else
                {
                    drJurInfo["GrossWgt"] = gvw.ToString() + weightUnitLabel;

                }
                // The apportion factor prints with three decimals, so 12.5 becomes "12.500". Tax
                // is filled only on the base-jurisdiction row and stays unset on the others.
                drJurInfo["ApportionFactor"] = apppercent.ToString("0.000");
                drJurInfo["Fee"] = StringUtil.amtToString(basecharges, true);
                if (basejuris == Constants.UtilSettings.BaseJuris)
                {
                    drJurInfo["Tax"] = StringUtil.amtToString(tax, true);
                }
                drJurInfo["Credit"] = StringUtil.amtToString(baseccredit, true);
                drJurInfo["FeesDue"] = StringUtil.amtToString(netdue, true);
                // CountGroup holds the vehicle index i, which groups the rows written for the same
                // vehicle.
                drJurInfo["CountGroup"] = i.ToString();
                dtJurInfo.Rows.Add(drJurInfo);
            }
        }

        #region  IRP Summary Reports

        /// <summary>
        /// For every fleet of the account within the year range, adds account, fleet,
        /// mileage-period, vehicle, supplement and per-fleet total rows, then a grand total. It
        /// exports a PDF for delivery types D, E and P, or an Excel file for X, and returns the
        /// file name. isDataFound is only ever set to true, when a fleet has vehicle-supplement
        /// rows, so otherwise it keeps the caller's value.
        /// </summary>
        public string generateAuditCarrierReport(int accountNbr, short fleetNbr, short fromYear, short toYear, ref bool isDataFound, string deliveryType, string userLanguagePref, string userId)
        {
            string strPath = Constants.ReportFolderPath.IRP.AuditCarrierReportPath;
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }
            DataSet crystalApplicationds = new DataSet();
            string now = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
            // The account is padded to ten digits and the fleet to five, so account 1234 with
            // fleet 7 gives "AuditCarrier_0000001234.00007.<timestamp>.pdf" inside the audit
            // carrier folder.
            string fileName = strPath + "AuditCarrier_" + accountNbr.ToString("0000000000") + "." + fleetNbr.ToString("00000") +
            "." + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss-fff") + ".pdf";
            EntClientDto entClientDto = null;
            try
            {
                string physicalAddr1 = "Not Available";
                string city = "";
                string mailingAddr1 = "Not Available";
                crystalApplicationds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                DataTable reportInfodtBl = crystalApplicationds.Tables["ReportInfo"];
                DataRow reportInfodr = reportInfodtBl.NewRow();
                DataTable accdtBl = crystalApplicationds.Tables["AccountInfo"];
                DataTable fltDtbl = crystalApplicationds.Tables["FleetInfo"];
                DataTable jurdtBl = crystalApplicationds.Tables["JurInfo"];
                DataTable invdtBl = crystalApplicationds.Tables["InvoiceInfo"];
                DataTable grTotaldtBl = crystalApplicationds.Tables["GrandInfo"];
                DataTable totaldtBl = crystalApplicationds.Tables["TotalInfo"];
                DataTable vehdtBl = crystalApplicationds.Tables["VehicleInfo"];
                DataTable supdtBl = crystalApplicationds.Tables["SuppInfo"];
                FleetDto fleetDto = null;
                // A zero year is replaced by -1 before the range query; what -1 selects is decided
                // by getFleetDtosInYearRange.
                fromYear = fromYear == 0 ? Convert.ToInt16(-1) : fromYear;
                toYear = toYear == 0 ? Convert.ToInt16(-1) : toYear;
                List<FleetDto> fleetList = _fleetDao.getFleetDtosInYearRange(accountNbr, fleetNbr, fromYear, toYear);
                _accountDto = _iAccountQueryService.fetchAccount(accountNbr);
                // The client is searched by the account's Can, or by 0 when no account is found;
                // the other two search values come from converting an empty string.
                entClientDto = _iCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot(_accountDto?.Can ?? 0, StringUtil.ConvertToInt(string.Empty), StringUtil.ConvertToInt(string.Empty));
                if (fleetList.Count != 0)
                {
                    fleetDto = fleetList[fleetList.Count - 1];
                }
                // kkey is the Key1 written into every row belonging to one fleet. It starts at 0
                // and goes up by one after each fleet, while grTot sums the per-fleet vehicle
                // counts.
                int grTot = 0; int kkey = 0;
                foreach (FleetDto objFD in fleetList)
                {
                    // Physical ("P") and mailing ("M") addresses are looked up separately for each
                    // fleet's number and expiry year.
                    AddressDto physicalAddress = _addressDao.getAddress(accountNbr, "P", AppType.IRP, objFD.FleetNbr, objFD.getFltExpYear());
                    AddressDto mailingAddress = _addressDao.getAddress(accountNbr, "M", AppType.IRP, objFD.FleetNbr, objFD.getFltExpYear());

                    if (physicalAddress != null)
                    {
                        physicalAddr1 = physicalAddress.Line1;
                        city = physicalAddress.CityDesc.Trim();
                    }
                    if (mailingAddress != null)
                    {
                        mailingAddr1 = mailingAddress.Line1;
                    }

                    DataRow drAccInfo = accdtBl.NewRow();

                    drAccInfo["PhAddr1"] = physicalAddr1;
                    drAccInfo["MailingAddr1"] = mailingAddr1;
                    if (physicalAddress != null)
                    {
                        drAccInfo["PhAddr1"] = physicalAddr1;
                        // The second address line is the city, the jurisdiction and the ZIP
                        // formatted by convertZipCode for that jurisdiction, separated by single
                        // spaces.
                        drAccInfo["PhAddr2"] = physicalAddress.CityDesc + " " + physicalAddress.JUR + " " + appUtil.convertZipCode(physicalAddress.ZIP, physicalAddress.JUR);
                    }
                    if (mailingAddress != null)
                    {
                        drAccInfo["MailingAddr1"] = mailingAddr1;
                        drAccInfo["MailingAddr2"] = mailingAddress.CityDesc + " " + mailingAddress.JUR + " " + appUtil.convertZipCode(mailingAddress.ZIP, mailingAddress.JUR);
                    }
                    drAccInfo["AccountInfoCan"] = accountNbr;
                    drAccInfo["AccCreatedDate"] = StringUtil.DateToString(_accountDto.LastUpdTs);
                    // When the business name is blank after trimming, the personal name parts are
                    // joined with spaces; otherwise the business name is used.
                    drAccInfo["Name1"] = entClientDto.bussClient.BussName.Trim() == string.Empty ? entClientDto.bussClient.FirstName + " " + entClientDto.bussClient.MiddleName + " " +
                    entClientDto.bussClient.LastName + " " + entClientDto.bussClient.NameSuffix : entClientDto.bussClient.BussName;
                    drAccInfo["Key1"] = kkey;
                    accdtBl.Rows.Add(drAccInfo);

                    DataRow drFleetInfo = fltDtbl.NewRow();
                    drFleetInfo["FleetNo"] = objFD.FleetNbr.ToString("000");
                    drFleetInfo["RegYear"] = objFD.FltExpYear.ToString();
                    drFleetInfo["FleetType"] = objFD.FltType;
                    drFleetInfo["FleetEffDt"] = StringUtil.DateToString(objFD.FltEffDate);
                    // Building the expiry date from its year, month and day parts throws
                    // ArgumentOutOfRangeException for an invalid combination, and that exception
                    // goes through the catch below.
                    drFleetInfo["FleetExpDt"] = StringUtil.DateToString(new DateTime(objFD.getFltExpYear(), objFD.getFltExpMonth(), objFD.getFltExpDay()));
                    DateTime mileageStartDate = DateTime.MinValue;
                    DateTime mileageEndDate = DateTime.MinValue;
                    DateTime ExpiryDate = new DateTime(objFD.FltExpYear, objFD.FltExpMonth, objFD.FltExpDay);
                    // The mileage period is derived from the fleet's expiry date, and each fleet
                    // gets one JurInfo row that holds the start and end of that period.
                    _iMileageQueryService.setMileagePeriod(ExpiryDate, ref mileageStartDate, ref mileageEndDate);
                    DataRow drJurInfo = jurdtBl.NewRow();
                    drJurInfo["MileageStartDate"] = StringUtil.DateToString(mileageStartDate);
                    drJurInfo["MileageEndDate"] = StringUtil.DateToString(mileageEndDate);
                    drJurInfo["Key1"] = kkey;
                    jurdtBl.Rows.Add(drJurInfo);

                    drFleetInfo["FleetStatus"] = _iCodeTableQueryService.getCodeTableDesc("FLTSTS", objFD.getFltStatus(), userLanguagePref);
                    drFleetInfo["CommodityClass"] = _iCodeTableQueryService.getCodeTableDesc("COMMCLS", objFD.getCommodityClass(), userLanguagePref).ToUpper();
                    drFleetInfo["Name1"] = objFD.RegistrantName.Trim();
                    drFleetInfo["contactName"] = objFD.ContactName.Trim();
                    // A ten-digit phone number such as "5551234567" becomes "(555) 123-4567 "
                    // followed by the extension, if there is one. A non-blank number shorter than
                    // ten characters makes Substring throw.
                    var number = StringUtil.isNotBlank(objFD.PhoneNumber) ? "(" + objFD.PhoneNumber.Substring(0, 3) + ") " + objFD.PhoneNumber.Substring(3, 3) + "-" + objFD.PhoneNumber.Substring(6, 4) + " " + (StringUtil.isNotBlank(objFD.ExtensionNumber) ? objFD.ExtensionNumber : string.Empty) : string.Empty;
                    drFleetInfo["PhoneNumber"] = number;
                    drFleetInfo["Key1"] = kkey;
                    drFleetInfo["DBAName"] = objFD.DBA;
                    fltDtbl.Rows.Add(drFleetInfo);
                    List<VehicleSupplementDto> vehicleSupphDtos = new List<VehicleSupplementDto>();

                    // With the setting at "Y", only supplement 0 rows are read. Otherwise
                    // supplements in status P, C or R are searched, ordered by unit number and
                    // then supplement number.
                    if (irpSettings.AuditZeroSupplementOnly.equalsIgnoreCase("Y"))
                    {
                        vehicleSupphDtos.AddRange(_vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, fleetNbr, objFD.getFltExpYear(), objFD.getFltExpMonth(), 0));
                    }
                    else
                    {
                        DaoMethodSearch.VehSuppDaoSearch vsDaoSearch = new DaoMethodSearch.VehSuppDaoSearch(accountNbr, fleetNbr, objFD.getFltExpYear(), objFD.getFltExpMonth());
                        vsDaoSearch.SuppStatuses = new string[] { "P", "C", "R" };
                        vsDaoSearch.OrderBy = "R.UNIT_NBR, VS.SUP_NBR";
                        vehicleSupphDtos = _vehicleSupplementDao.searchVehSuppDtos(vsDaoSearch);
                    }
                    int tot = 0;
                    int iKey2 = 0;
                    if (vehicleSupphDtos.Count > 0)
                    {
                        isDataFound = true;
                    }
                    // Only a row with service type DEV on supplement 0 is left out. iKey2 still
                    // advances for every row, so Key2 values can have gaps, and they pair each
                    // vehicle row with its supplement row within a fleet.
                    foreach (VehicleSupplementDto vehicleSupplementDto in vehicleSupphDtos)
                    {
                        if (!vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCase("DEV") || vehicleSupplementDto.SuppNo != 0)
                        {
                            string type = "";
                            string act = "";
                            tot++;
                            // This lookup finds the supplement in which the vehicle was added.
                            // When none is found, the effective date stays empty and OrgFillDate
                            // stays DateTime.MinValue, and that value is what gets formatted.
                            VehicleSupplementDto vehicleSuppDto = _iVehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, vehicleSupplementDto.VehID);
                            VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehicleSupplementDto.VehID, vehicleSupplementDto.SeqNo);
                            RegistrantDto registrant = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.RegId);
                            FleetVehicleDto fleetVehicleDto = _fleetVehicleDao.get(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.VehID);
                            DataRow drVehicle = vehdtBl.NewRow();
                            drVehicle["UnitNo"] = registrant.UnitNo.ToString();
                            drVehicle["VehMake"] = vehicleDto.ModelMakeInd.ToString();
                            drVehicle["PurchasePrice"] = registrant.PurchaseMUsd;
                            drVehicle["GrossVehWeight"] = registrant.GrossWgtQ;
                            drVehicle["ModelYear"] = vehicleDto.ModelCCYY.ToString();
                            drVehicle["PurchaseDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(registrant.PurchaseDt));
                            drVehicle["BodyStyle"] = vehicleDto.BodyStyleInd.ToString();
                            drVehicle["VIN"] = vehicleDto.VIN.ToString();
                            drVehicle["Key1"] = kkey;
                            drVehicle["Key2"] = iKey2;
                            string suppEffectiveDate = "";
                            if (vehicleSuppDto != null)
                            {
                                suppEffectiveDate = StringUtil.DateToString(vehicleSuppDto.VehSupEffDt);
                            }
                            type = vehicleSupplementDto.getSrvcTypeInd();
                            // _supplementDto is overwritten for each vehicle. Its supplement type
                            // fills Act, while SuppType gets the vehicle's service type.
                            _supplementDto = _supplementDao.getSupplement(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo);
                            act = _supplementDto.SuppTypeInd;
                            drVehicle["PlateNo"] = registrant.PlateNbr.ToString();
                            DateTime OrgFillDate = DateTime.MinValue;

                            if (vehicleSuppDto != null)
                            {
                                OrgFillDate = _supplementDao.getSuppEffDate(accountNbr, objFD.getFleetNbr(), objFD.getFltExpYear(), objFD.getFltExpMonth(), vehicleSuppDto.SuppNo);
                            }

                            string vehicleStatus = "";
                            // Status "A" gives ACTIVE, or SUSPENDED when the registrant's
                            // registration is suspended; "D" gives DELETED; any other or missing
                            // status leaves the column empty.
                            if (fleetVehicleDto != null && StringUtil.isNotBlank(fleetVehicleDto.VehStsInd))
                            {
                                if (fleetVehicleDto.VehStsInd == "A")
                                {
                                    if (registrant.getRegSttsCd() == (RegistrantDto.RegistrationStatus.SUSPENDED))
                                    {
                                        vehicleStatus = "SUSPENDED";
                                    }
                                    else
                                    {
                                        vehicleStatus = "ACTIVE";
                                    }
                                }
                                else if (fleetVehicleDto.VehStsInd == "D")
                                {
                                    vehicleStatus = "DELETED";
                                }
                            }
                            drVehicle["VehicleStatus"] = vehicleStatus;
                            vehdtBl.Rows.Add(drVehicle);

                            DataRow drSupp = supdtBl.NewRow();
                            drSupp["Act"] = act;
                            drSupp["SuppType"] = type;
                            drSupp["SuppNo"] = vehicleSupplementDto.SuppNo.ToString("000");
                            drSupp["OrgFillDate"] = StringUtil.DateToString(OrgFillDate.Date);
                            drSupp["Key1"] = kkey;
                            drSupp["Key2"] = iKey2;
                            supdtBl.Rows.Add(drSupp);
                        }
                        iKey2++;
                    }
                    DataRow drTotalInfo = totaldtBl.NewRow();

                    // The count format adds group separators, so 1234 prints as "1,234" and 0
                    // prints as "0".
                    drTotalInfo["TotalYear"] = tot.ToString("###,###,###,###0");
                    drTotalInfo["Key1"] = kkey;
                    totaldtBl.Rows.Add(drTotalInfo);

                    grTot = grTot + tot;
                    kkey++;
                }
                DataRow dr = grTotaldtBl.NewRow();

                dr["GrandTotalNet"] = grTot.ToString("###,###,###,###0");
                grTotaldtBl.Rows.Add(dr);

                string environmentLabel = "";
                environmentLabel = irpSettings.WaterMarkTxt;
                reportInfodr["watermark"] = environmentLabel;
                reportInfodtBl.Rows.Add(reportInfodr);
                // "D" and "X" are compared ignoring case, while "E" and "P" must match exactly.
                // For any other delivery type nothing is exported and the prebuilt path is still
                // returned.
                if (deliveryType.equalsIgnoreCase("D") || deliveryType.Equals("E") || deliveryType.Equals("P"))
                {
                    fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, (userId == null ? "" : userId));
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.CarrierReport, crystalApplicationds, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat, null);
                }
                else if (deliveryType.equalsIgnoreCase("X"))
                {
                    // The Excel writer receives the filled dataset, the planned name, the grand
                    // total and the user, and the name it returns replaces fileName.
                    fileName = generateExcelAuditCarrierReport(crystalApplicationds, fileName, grTot, userId);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged as fatal and rethrown wrapped, with the original exception
                // kept as InnerException.
                logger.fatal("Exception in GenerateReport.generateAuditCarrierReport()." + ex.Message, ex);
                throw new Exception("Exception at GenerateReport.generateAuditCarrierReport(): " + ex.Message, ex);
            }
            finally
            {
            }
            return fileName;
        }

        #endregion  IRP Summary Reports
    }
}
