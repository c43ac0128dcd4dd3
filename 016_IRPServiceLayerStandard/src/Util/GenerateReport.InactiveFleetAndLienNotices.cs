/*
 * Builds PDF suspension correspondence: a warning or account-locking notice that lists registrant
 * vehicles, an inactive-fleet notice, and two lien letters, one addressed to the carrier and one
 * to a county office. Each method loads the shared report schema into a new DataSet and adds one
 * row to each info table it uses, drawing on fleet, address, vehicle and fee lookups. It then
 * builds a file name from account, fleet, expiry, supplement and a timestamp, creates the dated
 * folder if needed, exports through appUtil.reportLoadAndExportToDisk and returns the full path.
 * Each method stores the fetched fleet in the shared _fleetDto field and reads it back, so
 * overlapping calls on one instance share that field. The county-office lien letter also calls
 * generateStopTitleOrder once its own PDF is written.
 */
using System;
using System.Data;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using GenDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Utility.Standard.Vo;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using System.IO;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using GenServiceLayer.Standard.Interface;
using System.Collections.Generic;
using System.Linq;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        #region NoticeOfAccountLocking From FleetSuspension
        /// <summary>
        /// Returns the path of the exported PDF. SuspensionCd picks the template at the export
        /// call: the warning template when it equals RegSuspTyp.S2290PRO1 ignoring case, and the
        /// locking template for any other value. NeedToAttachFile only picks the sent or not-sent
        /// folder. regIds must hold at least one parseable id for the vehicle list to be filled. On
        /// any failure the method throws and returns no path.
        /// </summary>
        public string generateCorrespodenceForWarningAccountLocking2290(SupplementDto supDto
            , SessionContext context, DateTime runDate, string SuspensionCd, bool NeedToAttachFile, string regIds)
        {
            logger.debug("Entering GenerateReport.generateCorrespodenceForWarningAccountLocking2290()");
            var _ds = new DataSet();
            // Each call gets its own DataSet built from the shared schema file, so rows from one
            // letter never leak into another. The table names used below must exist in that
            // schema, or the lookup yields null and NewRow throws inside the try.
            _ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string fileName = string.Empty;
            string ZipCode = string.Empty;
            try
            {
                DataTable _dt = _ds.Tables["AccountInfo"];
                DataRow drSuspAcctInfo = _dt.NewRow();

                DataTable _dtFleet = _ds.Tables["FleetInfo"];
                DataRow drSuspFleetInfo = _dtFleet.NewRow();

                DataTable _dt1 = _ds.Tables[Constants.DtName.ReportInfo];
                DataRow dr = _dt1.NewRow();
                int can = _accountDao.getCan(supDto.AccountNbr);
                var _entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                SuspensionLetterDto supDtos = _suspensionLetterDao.getSupplementforsuspension(supDto.AccountNbr
                    , supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.SuppNbr, SuspensionCd);
                // This must run before the address lookups, which read FleetNbr and FltExpYear
                // from the shared field. It also supplies the file name's expiry month and the
                // FleetInfo values.
                _fleetDto = _fleetDao.fetchFleet(supDto.AccountNbr, supDto.FltNbr
                   , supDto.FltExpCcYy, supDto.FltExpMm);
                List<RegistrantDto> regansList = new List<RegistrantDto>();

                // Empty entries are dropped, so "'12',,'15'," yields ids 12 and 15 (the batch writes
                // StringUtil.getCommaSeparatedStringFromArray's quoted list). A non-numeric entry
                // makes int.Parse throw, and the catch below wraps that error.
                string[] regIdss = regIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                regansList = _registrantDao.fetchRegistrantDetailsArray(regIdss.Select(a => int.Parse(a.Trim('\''))).ToArray()).ToList();
                // With an empty registrant list, ToDate stays unset and VehicleInfo gets no rows.
                // The report still exports.
                if (regansList.Count > 0)
                {
                    // The registrant with the earliest PurchaseDt sets the deadline. For example,
                    // a purchase on day D with _2290PRO2 set to 30 gives ToDate D+30. OrderBy is
                    // stable, so a tie goes to the entry the DAO returned first.
                    RegistrantDto oldReg = regansList.OrderBy(x => x.PurchaseDt).First();
                    dr["ToDate"] = StringUtil.DateToString(oldReg.PurchaseDt.AddDays(utilSettings._2290PRO2));
                    DataTable _dtVeh = _ds.Tables["VehicleInfo"];
                    // One VehicleInfo row per registrant, pairing the registrant's UnitNo with the
                    // VIN looked up by its VehicleID.
                    foreach (var _reg in regansList)
                    {
                        DataRow _drVeh = _dtVeh.NewRow();
                        VehicleDto _vehDto = _vehicleDao.getAllVehicleDetails(_reg.VehicleID);
                        _drVeh["UnitNo"] = _reg.UnitNo;
                        _drVeh["VIN"] = _vehDto.VIN;
                        _dtVeh.Rows.Add(_drVeh);
                    }
                }

                string wtrmrkTxt = "";
                wtrmrkTxt = irpSettings.WaterMarkTxt;
                dr["watermark"] = wtrmrkTxt;
                // Key2 holds the GVW54999 setting plus one, so a setting of "100" gives "101". A
                // non-numeric setting makes int.Parse throw, and the catch below wraps that error.
                dr["Key2"] = (int.Parse(utilSettings.GVW54999) + 1).ToString();
                // The row joins ReportInfo here, but AddressBarcodeImage is written into the same
                // DataRow further down. That later value still reaches the report because the
                // table holds this same row object.
                _dt1.Rows.Add(dr);
                string line1 = string.Empty; string line2 = string.Empty; string line3 = string.Empty; string strCountry = string.Empty; string strAttn_To = string.Empty;
                // Two lookups are made, with Ind_P and with Ind_M. The second result replaces the
                // first whenever it is non-null, so the Ind_P address is used only as a fallback.
                AddressDto address = _addressDao.getAddress(supDto.AccountNbr, StringRes.Ind_P, StringRes.Ind_I, _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                AddressDto mailingAddress = _addressDao.getAddress(supDto.AccountNbr, StringRes.Ind_M, StringRes.Ind_I, _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                if (mailingAddress != null) address = mailingAddress;
                if (address != null)
                {
                    line1 = address.Line1;
                    // The city/JUR/ZIP line always lands in line2 in this letter. A non-empty
                    // Line2 is instead appended to line1 after a comma, so line3 ends up empty in
                    // both branches.
                    if (address.Line2 == null || address.Line2 == string.Empty)
                    {
                        line2 = address.CityDesc + " " + address.JUR + "  " + appUtil.convertZipCode(address.ZIP, address.JUR);
                        line3 = "";
                    }
                    else
                    {
                        line1 += ", " + address.Line2.Trim();
                        line2 = address.CityDesc + " " + address.JUR + "  " + appUtil.convertZipCode(address.ZIP, address.JUR);
                    }
                    ZipCode = address.ZIP;
                    // The country check is an exact, case-sensitive match on "CA". Only then is
                    // the upper-cased Canada label written to the CVOR column. Any other value
                    // leaves that column empty.
                    strCountry = address.Country == "CA" ? Utility.Standard.Resources.AppResources.lblCanada.ToUpper() : "";
                    // The ATTN line is built only for a non-blank AttnTo and is later placed in
                    // FleetInfo.Name2.
                    if (address.AttnTo != null && StringUtil.isNotBlank(address.AttnTo))
                    {
                        strAttn_To = AppResources.lblAttn + address.AttnTo;
                    }
                }

                string folderPath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath;
                // The barcode image name is stamped to the second. Two calls for the same account,
                // fleet and supplement within one second produce the same image name.
                string name = "Suspension_Warning__AddressBarcode" + _fleetDto.AccountNbr.ToString() + "." + supDto.FltNbr.ToString() + "." + supDto.SuppNbr.ToString() + "." + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg";
                if (address != null)
                {
                    // The barcode is generated only when an address was found. Otherwise the
                    // AddressBarcodeImage column is left unset.
                    dr["AddressBarcodeImage"] = appUtil.generateAddressBarcode(address.JUR, ZipCode, folderPath, name);
                }

                drSuspAcctInfo["PhAddr1"] = line1;
                drSuspAcctInfo["PhAddr2"] = line2;
                drSuspAcctInfo["PhAddr3"] = line3;
                drSuspAcctInfo["CVOR"] = strCountry;
                _dt.Rows.Add(drSuspAcctInfo);

                drSuspFleetInfo["Can"] = _fleetDto.AccountNbr;
                drSuspFleetInfo["RegYear"] = _fleetDto.FltExpYear;
                // The "000" format pads fleet and supplement numbers to three digits, so fleet 5
                // prints as "005".
                drSuspFleetInfo["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                drSuspFleetInfo["Name1"] = _fleetDto.RegistrantName;
                drSuspFleetInfo["Name2"] = strAttn_To;
                drSuspFleetInfo["SuppNo"] = supDto.SuppNbr.ToString("000");
                _dtFleet.Rows.Add(drSuspFleetInfo);

                // For account 1234, fleet 5 and supplement 2, the name reads
                // "NoticeOfAccountLockingWarningLetter_<code>_1234.5.<year>.<month>.2.<timestamp>".
                // The month comes from _fleetDto.getFltExpMonth(), not from supDto.FltExpMm, and
                // the millisecond timestamp keeps successive letters apart.
                string strRptFileName = ("NoticeOfAccountLockingWarningLetter_" + SuspensionCd + "_") + supDto.AccountNbr.ToString() + "." + supDto.FltNbr.ToString() + "." + supDto.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + supDto.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                // The base name, the PDF suffix and the user id go to getReportFileName. Its
                // result is appended to the folder path to form the returned path.
                strRptFileName = appUtil.getReportFileName((strRptFileName), Constants.CredentialFileSuffix.PDF, context.getUserId());
                string foldeName = string.Empty;

                if (NeedToAttachFile)
                {
                    // Folders are split by day (MM-dd-yyyy) under the sent or not-sent root, with
                    // a trailing backslash so the file name can be concatenated directly.
                    foldeName = Constants.ReportFolderPath.IRP.SuspensionSentFile + DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                }
                else
                {
                    foldeName = Constants.ReportFolderPath.IRP.SuspensionNotSentFile + DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                }

                // Directory.CreateDirectory also creates any missing parent folders, so the first
                // letter of a day creates that day's folder.
                if (!Directory.Exists(foldeName))
                {
                    Directory.CreateDirectory(foldeName);
                }
                fileName = foldeName + strRptFileName;


                // Export has to come after every table is filled, because the DataSet is handed
                // over as the report's data source at this point.
                appUtil.reportLoadAndExportToDisk(false, false, StringUtil.equalsIgnoreCase(SuspensionCd, RegSuspTyp.S2290PRO1) ? Constants.Urls.CrystalRepots.NoticePendingDocSusWarng : Constants.Urls.CrystalRepots.NoticePendingDocSusLocking, _ds, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat, null);
                string Message = string.Empty;

                // elecDelType and message are instance fields, not parameters. The print call runs
                // only when the delivery type equals ReportDest.P ignoring case.
                if (StringUtil.equalsIgnoreCase(elecDelType, ReportDest.P))
                {
                    _serviceUtil.ShowOrPrintReport("", "", elecDelType, "", out message, context);
                }
                int noOfPages = XmlFileUtility.getNoOfPagesOfPdfReport(fileName);
            }
            catch (Exception ex)
            {
                // Every failure is logged as fatal and rethrown with the method name prefixed,
                // including parse errors from regIds or the GVW setting. The original exception is
                // kept as InnerException.
                logger.fatal("Exception in GenerateReport.generateCorrespodenceForWarningAccountLocking2290():" + ex);
                throw new Exception("Exception in GenerateReport.generateCorrespodenceForWarningAccountLocking2290():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting GenerateReport.generateCorrespodenceForWarningAccountLocking2290()");
            return fileName;
        }
        #endregion
       

        #region NoticeOfInActiveFleet
        /// <summary>
        /// Produces the inactive-fleet notice from fleet and address data only, with no vehicle or
        /// fee rows, and returns the PDF path. It writes into the same daily Merged/Correspondence
        /// folder as the two lien letters.
        /// </summary>
        public string generateNoticeOfInActiveFleet(SupplementDto supDtos
            , SessionContext context, DateTime runDate, string suspensionCd)
        {
            logger.debug("Entering GenerateReport.generateNoticeOfInActiveFleet()");
            var _ds = new DataSet();
            _ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string fileName = "";
            try
            {
                _fleetDto = _fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr
                         , supDtos.FltExpCcYy, supDtos.FltExpMm);

                DataTable _dt = _ds.Tables["AccountInfo"];
                DataRow drSuspAcctInfo = _dt.NewRow();

                DataTable _dtSuspension = _ds.Tables["TearSuspension"];
                DataRow drSuspension = _dtSuspension.NewRow();

                DataTable _dtFleet = _ds.Tables["FleetInfo"];
                DataRow drSuspFleetInfo = _dtFleet.NewRow();

                DataTable dtReport = _ds.Tables[Constants.DtName.ReportInfo];
                DataRow drReport = dtReport.NewRow();

                // Header1 is empty for a fleet whose CMVFleetType matches RESTRICTED ignoring
                // case, and "Y" for every other type. The report can use this flag to vary its
                // heading.
                if (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED))
                {
                    drReport["Header1"] = string.Empty;
                }
                else
                {
                    drReport["Header1"] = "Y";
                }

                string wtrmrkTxt = "";
                wtrmrkTxt = irpSettings.WaterMarkTxt;
                drReport["watermark"] = wtrmrkTxt;
                dtReport.Rows.Add(drReport);

                string line1 = string.Empty; string line2 = string.Empty; string line3 = string.Empty;
                AddressDto address = _addressDao.getAddress(supDtos.AccountNbr, StringRes.Ind_P, StringRes.Ind_I, _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                AddressDto mailingAddress = _addressDao.getAddress(supDtos.AccountNbr, StringRes.Ind_M, StringRes.Ind_I, _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                // As in the warning letter, a non-null mailing address replaces the Ind_P address.
                if (mailingAddress != null) address = mailingAddress;
                if (address != null)
                {
                    line1 = address.Line1;
                    // Unlike the warning letter, a non-empty Line2 moves the city line to line3
                    // and leaves line2 empty. For example, Line1 "10 Main", Line2 "Ste 4" gives
                    // PhAddr1 "10 Main, Ste 4", PhAddr2 "" and PhAddr3 holding city, JUR and ZIP.
                    if (address.Line2 == null || address.Line2 == "")
                    {
                        line2 = address.CityDesc + "  " + address.JUR + "  " + appUtil.convertZipCode(address.ZIP, address.JUR);
                        line3 = "";
                    }
                    else
                    {
                        line1 += ", " + address.Line2.Trim();
                        line3 = address.CityDesc + "  " + address.JUR + "  " + appUtil.convertZipCode(address.ZIP, address.JUR);
                    }
                }

                drSuspAcctInfo["PhAddr1"] = line1;
                drSuspAcctInfo["PhAddr2"] = line2;
                drSuspAcctInfo["PhAddr3"] = line3;
                _dt.Rows.Add(drSuspAcctInfo);

                drSuspFleetInfo["Can"] = _fleetDto.AccountNbr;
                drSuspFleetInfo["RegYear"] = _fleetDto.FltExpYear;
                drSuspFleetInfo["Name1"] = _fleetDto.RegistrantName;
                drSuspFleetInfo["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                _dtFleet.Rows.Add(drSuspFleetInfo);

                // The folder path is SuspensionFile, then "Merged/", then the date, then
                // "Correspondence". All three methods below this point build the same daily path.
                string foldeName = Constants.ReportFolderPath.IRP.SuspensionFile + "Merged/" + DateTime.Now.ToString("MM-dd-yyyy") + "//Correspondence//";
                if (!Directory.Exists(foldeName))
                {
                    Directory.CreateDirectory(foldeName);
                }
                // The naming pattern matches the warning letter but uses the
                // "NoticeOfFleetInActive_" prefix, so only the prefix and timestamp tell these
                // files apart within the shared folder.
                string strRptFileName = ("NoticeOfFleetInActive_" + suspensionCd + "_") + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                strRptFileName = appUtil.getReportFileName((strRptFileName), Constants.CredentialFileSuffix.PDF, context.getUserId());
                fileName = foldeName + strRptFileName;
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.NoticeOfFleetInActive, _ds, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat, null);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateNoticeOfInActiveFleet():" + ex);
                throw new Exception("Exception in GenerateReport.generateNoticeOfInActiveFleet():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting GenerateReport.generateNoticeOfInActiveFleet()");
            return fileName;
        }
        #endregion

        #region NoticeOfLienCarrierLetter
        /// <summary>
        /// Produces the carrier lien letter. It fills the same address and fleet rows as the
        /// inactive notice, adds a FeesInfoProd row with the supplement's fee totals, and returns
        /// the PDF path.
        /// </summary>
        public string generateNoticeOfLienLetter(SupplementDto supDtos
            , SessionContext context, DateTime runDate, string suspensionCd)
        {
            logger.debug("Entering GenerateReport.generateNoticeOfLienLetter()");
            var _ds = new DataSet();
            _ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string fileName = "";
            try
            {
                _fleetDto = _fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr
                         , supDtos.FltExpCcYy, supDtos.FltExpMm);

                // Vehicle fees and supplement fees are both keyed by account, fleet, expiry year,
                // expiry month and supplement number, so the totals cover only this one
                // supplement.
                VehicleFeeDto[] _vehFees = _vehicleFeeDao.getVehiclesFees(supDtos.AccountNbr, supDtos.FltNbr
                    , supDtos.FltExpCcYy, supDtos.FltExpMm, supDtos.SuppNbr);
                SuppFeeDto[] _suppFees = _suppFeeDao.getSuppFeeFor(supDtos.AccountNbr, supDtos.FltNbr
                        , supDtos.FltExpCcYy, supDtos.FltExpMm, supDtos.SuppNbr).ToArray();
                // iFTATaxTotAmt and iSDinstallments stay 0 in this method. As a result, AmtPaid
                // always prints the formatted zero and TotDue reduces to base, admin and county
                // amounts.
                decimal iFTAadminfee = 0.00M; decimal iFTATaxTotAmt = 0.00M; decimal iSDinstallments = 0.00M; decimal countyTax = 0.00M; decimal irpBaseFee = 0.00M; decimal irpTotalFeeM = 0.0M;
                #region getData
                DataTable _dt = _ds.Tables[Constants.DtName.AccountInfo];
                DataRow drAccountInfo = _dt.NewRow();

                DataTable _dtta = _ds.Tables[Constants.DtName.TearSuspension];
                DataRow drTearSuspension = _dtta.NewRow();

                DataTable _dt1 = _ds.Tables[Constants.DtName.FleetInfo];
                DataRow drFleetInfo = _dt1.NewRow();

                // This letter fills FeesInfoProd, while the county-office letter fills a table
                // named "FeesInfo". The two templates read different tables.
                DataTable _dt2 = _ds.Tables[Constants.DtName.FeesInfoProd];
                DataRow drFeesInfo = _dt2.NewRow();

                DataTable _dt3 = _ds.Tables[Constants.DtName.ReportInfo];
                DataRow dr3 = _dt3.NewRow();
                if (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED))
                {
                    dr3["Header1"] = string.Empty;
                }
                else
                {
                    dr3["Header1"] = "Y";
                }

                string wtrmrkTxt = "";
                wtrmrkTxt = irpSettings.WaterMarkTxt;
                dr3["watermark"] = wtrmrkTxt;
                _dt3.Rows.Add(dr3);

                string line1 = string.Empty; string line2 = string.Empty; string line3 = string.Empty;
                AddressDto address = _addressDao.getAddress(supDtos.AccountNbr, StringRes.Ind_P, StringRes.Ind_I, _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                AddressDto mailingAddress = _addressDao.getAddress(supDtos.AccountNbr, StringRes.Ind_M, StringRes.Ind_I, _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                if (mailingAddress != null) address = mailingAddress;
                if (address != null)
                {
                    line1 = address.Line1;
                    // In this letter a comma follows the city. When Line2 is present, line1 keeps
                    // only Line1, line2 holds ", " plus the trimmed Line2, and line3 holds the
                    // city line.
                    if (address.Line2 == null || address.Line2 == string.Empty)
                    {
                        line2 = address.CityDesc + ",  " + address.JUR + "  " + appUtil.convertZipCode(address.ZIP, address.JUR);
                        line3 = "";
                    }
                    else
                    {
                        line2 = ", " + address.Line2.Trim();
                        line3 = address.CityDesc + ",  " + address.JUR + "  " + appUtil.convertZipCode(address.ZIP, address.JUR);
                    }
                }

                drAccountInfo["PhAddr1"] = line1;
                drAccountInfo["PhAddr2"] = line2;
                drAccountInfo["PhAddr3"] = line3;
                _dt.Rows.Add(drAccountInfo);

                drFleetInfo["Can"] = _fleetDto.AccountNbr;
                drFleetInfo["RegYear"] = _fleetDto.FltExpYear;
                drFleetInfo["Name1"] = _fleetDto.RegistrantName;
                drFleetInfo["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                _dt1.Rows.Add(drFleetInfo);
                #endregion getdata
                #region calcAmounts
                // A vehicle fee whose jurisdiction equals BaseJuris adds IrpFeeM minus CreditM to
                // the base fee. Any other jurisdiction adds to countyTax only when SuppTypeInd is
                // "AJU" ignoring case, and is skipped otherwise. For example, base 100 with credit
                // 20 adds 80. A non-base 50 adds 50 under AJU and nothing otherwise.
                foreach (VehicleFeeDto vehFee in _vehFees)
                {
                    if (vehFee.getJur() == utilSettings.BaseJuris) { irpBaseFee += vehFee.IrpFeeM - vehFee.CreditM; }
                    else if (StringUtil.equalsIgnoreCase(supDtos.SuppTypeInd, "AJU")) { countyTax += vehFee.IrpFeeM - vehFee.CreditM; }
                }
                // Only the five listed admin fee types are summed, compared ignoring case. Any
                // other AdmFeeType is left out of both TotAdminFee and TotDue.
                foreach (SuppFeeDto sfd in _suppFees)
                {
                    if (StringUtil.equalsIgnoreCaseOr(sfd.getAdmFeeType(), "CMVA", "CMVAPL", "ELNENOR", "TRNPL", "REGPTY"))
                    {
                        iFTAadminfee += sfd.AdmFeeM;
                    }
                }

                // With base 80, admin 25 and county 50, TotDue is 155, written through
                // amtToString. NetAmtDue, TotAdminFee and CountyFee are stored as raw decimals.
                irpTotalFeeM = irpBaseFee + iFTAadminfee + iFTATaxTotAmt + countyTax;
                drFeesInfo["NetAmtDue"] = irpBaseFee;
                drFeesInfo["TotAdminFee"] = iFTAadminfee;
                drFeesInfo["CountyFee"] = countyTax;
                drFeesInfo["AmtPaid"] = StringUtil.amtToString(iSDinstallments, true);
                drFeesInfo["TotDue"] = StringUtil.amtToString(irpTotalFeeM, true);
                _dt2.Rows.Add(drFeesInfo);
                #endregion

                string foldeName = Constants.ReportFolderPath.IRP.SuspensionFile + "Merged/" + DateTime.Now.ToString("MM-dd-yyyy") + "//Correspondence//";
                if (!Directory.Exists(foldeName))
                {
                    Directory.CreateDirectory(foldeName);
                }
                string strRptFileName = ("NoticeOfLienLetter_" + suspensionCd + "_") + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                strRptFileName = appUtil.getReportFileName((strRptFileName), Constants.CredentialFileSuffix.PDF, context.getUserId());
                fileName = foldeName + strRptFileName;
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.NoticeOfLienCarrier, _ds, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat, null);

                // The print step runs after the export and under the same delivery-type condition
                // as the warning letter.
                if (StringUtil.equalsIgnoreCase(elecDelType, ReportDest.P))
                {
                    _serviceUtil.ShowOrPrintReport("", "", elecDelType, "", out message, context);
                }
                int noOfPages = XmlFileUtility.getNoOfPagesOfPdfReport(fileName);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateNoticeOfLienLetter():" + ex);
                throw new Exception("Exception in GenerateReport.generateNoticeOfLienLetter():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting GenerateReport.generateNoticeOfLienLetter()");
            return fileName;
        }

        #endregion

        #region NoticeOfLienLetterRegisterOfDeeds
        /// <summary>
        /// Produces the lien letter addressed to the county office named by an AppResources label,
        /// not to the account's address, and returns the PDF path. It then runs
        /// generateStopTitleOrder with the same supplement. If that call throws, the error is
        /// wrapped here and no path is returned, even though the letter file has already been
        /// written.
        /// </summary>
        public string generateNoticeOfLienLetterRegisterOfDeeds(SupplementDto supDtos
             , SessionContext context, DateTime runDate, ref int vehicleCount, string suspensionCd)
        {
            logger.debug("Entering GenerateReport.generateNoticeOfLienLetterRegisterOfDeeds()");
            var _ds = new DataSet();
            _ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string fileName = "";
            try
            {
                _fleetDto = _fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr
                         , supDtos.FltExpCcYy, supDtos.FltExpMm);

                VehicleFeeDto[] _vehFees = _vehicleFeeDao.getVehiclesFees(supDtos.AccountNbr, supDtos.FltNbr
                    , supDtos.FltExpCcYy, supDtos.FltExpMm, supDtos.SuppNbr);
                SuppFeeDto[] _suppFees = _suppFeeDao.getSuppFeeFor(supDtos.AccountNbr, supDtos.FltNbr
                        , supDtos.FltExpCcYy, supDtos.FltExpMm, supDtos.SuppNbr).ToArray();
                decimal iFTAadminfee = 0.00M; decimal iFTATaxTotAmt = 0.00M; decimal iSDinstallments = 0.00M; decimal countyTax = 0.00M; decimal irpBaseFee = 0.00M; decimal irpTotalFeeM = 0.0M;
                #region getdata
                DataTable _dt = _ds.Tables[Constants.DtName.AccountInfo];
                DataRow drAccountInfo = _dt.NewRow();

                DataTable _dtta = _ds.Tables[Constants.DtName.TearSuspension];
                DataRow drTearSuspension = _dtta.NewRow();

                DataTable _dt1 = _ds.Tables[Constants.DtName.FleetInfo];
                DataRow drFleetInfo = _dt1.NewRow();

                DataTable _dt2 = _ds.Tables["FeesInfo"];
                DataRow drFeesInfo = _dt2.NewRow();

                DataTable _dt3 = _ds.Tables[Constants.DtName.ReportInfo];
                DataRow dr3 = _dt3.NewRow();
                if (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED))
                {
                    dr3["Header1"] = string.Empty;
                }
                else
                {
                    dr3["Header1"] = "Y";
                }

                string wtrmrkTxt = "";
                wtrmrkTxt = irpSettings.WaterMarkTxt;
                dr3["watermark"] = wtrmrkTxt;
                _dt3.Rows.Add(dr3);

                string line1 = string.Empty; string line2 = string.Empty; string line3 = string.Empty;
                line1 = string.Empty;
                // The resource text is split on '#', and segments 1 and 2 become PhAddr1 and
                // PhAddr2. For example, "X#A#B" gives "A" and "B", and segment 0 is not used. With
                // fewer than three segments the indexing throws and the catch wraps it. PhAddr3 is
                // never set here.
                line1 = AppResources.lblCountyOfficelSedgwickAddr;
                line2 = line1.Split('#')[1];
                line3 = line1.Split('#')[2];
                drAccountInfo["PhAddr1"] = line2;
                drAccountInfo["PhAddr2"] = line3;

                _dt.Rows.Add(drAccountInfo);

                drFleetInfo["Can"] = _fleetDto.AccountNbr;
                drFleetInfo["RegYear"] = _fleetDto.FltExpYear;
                drFleetInfo["Name1"] = _fleetDto.RegistrantName;
                drFleetInfo["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                _dt1.Rows.Add(drFleetInfo);
                #endregion getdata

                #region calcAmounts
                // The fee rules match the carrier letter: base-jurisdiction net fees go to
                // irpBaseFee, and other jurisdictions' fees go to countyTax only under AJU.
                foreach (VehicleFeeDto vehFee in _vehFees)
                {
                    if (vehFee.getJur() == utilSettings.BaseJuris) { irpBaseFee += vehFee.IrpFeeM - vehFee.CreditM; }
                    else if (StringUtil.equalsIgnoreCase(supDtos.SuppTypeInd, "AJU")) { countyTax += vehFee.IrpFeeM - vehFee.CreditM; }
                }
                foreach (SuppFeeDto sfd in _suppFees)
                {
                    if (StringUtil.equalsIgnoreCaseOr(sfd.getAdmFeeType(), "CMVA", "CMVAPL", "ELNENOR", "TRNPL", "REGPTY"))
                    {
                        iFTAadminfee += sfd.AdmFeeM;
                    }
                }

                // The components match the carrier letter, with iSDinstallments standing where
                // iFTATaxTotAmt was. Both stay 0, so base 80, admin 25 and county 50 again total
                // 155.
                irpTotalFeeM = irpBaseFee + iSDinstallments + countyTax + iFTAadminfee;
                drFeesInfo["NetAmtDue"] = irpBaseFee;
                drFeesInfo["TotAdminFee"] = iFTAadminfee;
                // The county amount goes into OtherAdminFees here, where the carrier letter uses
                // CountyFee.
                drFeesInfo["OtherAdminFees"] = countyTax;
                drFeesInfo["AmtPaid"] = StringUtil.amtToString(iSDinstallments, true);
                drFeesInfo["TotDue"] = StringUtil.amtToString(irpTotalFeeM, true);
                _dt2.Rows.Add(drFeesInfo);

                #endregion calcAmounts

                string foldeName = Constants.ReportFolderPath.IRP.SuspensionFile + "Merged/" + DateTime.Now.ToString("MM-dd-yyyy") + "//Correspondence//";
                if (!Directory.Exists(foldeName))
                {
                    Directory.CreateDirectory(foldeName);
                }
                string strRptFileName = ("NoticeOfLienRegisterOfDeedsLetter_" + suspensionCd + "_") + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                strRptFileName = appUtil.getReportFileName((strRptFileName), Constants.CredentialFileSuffix.PDF, context.getUserId());
                fileName = foldeName + strRptFileName;
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.NoticeOfLienCarrierRegisterOfDeeds, _ds, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat, null);

                if (StringUtil.equalsIgnoreCase(elecDelType, ReportDest.P))
                {
                    _serviceUtil.ShowOrPrintReport("", "", elecDelType, "", out message, context);
                }
                // This runs only after the letter is exported and any print request is made.
                // vehicleCount is passed by reference, so the caller sees whatever value that call
                // leaves in it. The final true argument is passed as given.
                generateStopTitleOrder(supDtos, context, runDate, ref vehicleCount, suspensionCd, true);
                int noOfPages = XmlFileUtility.getNoOfPagesOfPdfReport(fileName);
            }
            catch (Exception ex)
            {
                // Errors from generateStopTitleOrder are caught here too. They are wrapped with
                // this method's name, not the callee's.
                logger.fatal("Exception in GenerateReport.generateNoticeOfLienLetterRegisterOfDeeds():" + ex);
                throw new Exception("Exception in GenerateReport.generateNoticeOfLienLetterRegisterOfDeeds():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting GenerateReport.generateNoticeOfLienLetterRegisterOfDeeds()");
            return fileName;
        }
        #endregion
    }
}
