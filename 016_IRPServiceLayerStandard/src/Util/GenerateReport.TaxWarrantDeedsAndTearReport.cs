/*
 * Builds PDF reports by filling a DataSet and passing it to appUtil.reportLoadAndExportToDisk with
 * a Crystal report template, then returns the full path of the written file. The two
 * suspension-letter methods load table definitions from CrystalReport.xsd and fetch the fleet into
 * the shared _fleetDto field, which they overwrite on each call. They then add rows to the
 * schema's tables and write into a per-day Correspondence folder. The TEAR and account-list
 * methods hand the DataSet filling to separate builder methods and write into fixed report
 * folders. Where a method catches exceptions, it logs them as fatal and rethrows a new Exception
 * that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;

using Utility.Standard.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo;

using StringUtil = Utility.Standard.Util.StringUtil;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Writes the tax warrant register-of-deeds PDF for one fleet supplement and returns its
        /// full path. It fills ReportInfo, AccountInfo, FeesInfoProd and FleetInfo with one row
        /// each. Because it assigns the shared _fleetDto field, a later call on the same instance
        /// replaces that value.
        /// </summary>
        public string generateTaxWarrentRegisterDeeds(Utility.Standard.Dto.IRP.SupplementDto supDtos, Utility.Standard.Util.SessionContext context, DateTime runDate, string SuspensionCd)
        {
            logger.debug("Entering GenerateReport.generateTaxWarrentRegisterDeeds()");
            System.Data.DataSet dataSet = new System.Data.DataSet();

            // The schema defines every named table used below. DataTableCollection's indexer
            // returns null for a missing name, so a table absent from the xsd fails at NewRow and
            // surfaces through the catch block.
            dataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string strFullFileNmPath = "";
            try
            {
                // The fleet is looked up by the supplement's account, fleet number and expiry year
                // and month. Later steps dereference _fleetDto without a null check.
                _fleetDto = _fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm);

                List<Utility.Standard.Dto.Enterprise.McsPaymentPlanDto> mcsPaymentPlanDtos = new List<Utility.Standard.Dto.Enterprise.McsPaymentPlanDto>();
                //Getting Account information
                System.Data.DataTable dataTableAcc = dataSet.Tables["AccountInfo"];
                System.Data.DataRow dr = dataTableAcc.NewRow();

                //Getting Suspension information
                System.Data.DataTable dataTableTS = dataSet.Tables["TearSuspension"];
                System.Data.DataRow drTS = dataTableTS.NewRow();

                //Getting Fleet information
                System.Data.DataTable dataTableFleet = dataSet.Tables["FleetInfo"];
                System.Data.DataRow drFleet = dataTableFleet.NewRow();

                System.Data.DataTable dataTableFeesInfoProd = dataSet.Tables["FeesInfoProd"];
                System.Data.DataRow drFeesInfoProd = dataTableFeesInfoProd.NewRow();

                //Getting Vehicle information
                System.Data.DataTable dataTableVeh = dataSet.Tables["VehicleInfo"];
                System.Data.DataRow drVeh = dataTableVeh.NewRow();

                System.Data.DataTable dataTableReportInfo = dataSet.Tables["ReportInfo"];
                System.Data.DataRow drReportInfo = dataTableReportInfo.NewRow();

                // A RESTRICTED fleet type (compared ignoring case) leaves Header1 empty, and any
                // other type sets it to "Y". The report template reads this flag.
                if (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.RESTRICTED))
                {
                    drReportInfo["Header1"] = string.Empty;
                }
                else
                {
                    drReportInfo["Header1"] = "Y";
                }
                string waterMark = StringUtil.EMPTY;
                waterMark = irpSettings.WaterMarkTxt;
                drReportInfo["watermark"] = waterMark;
                // The row has to be added to its table, or the report will not see it when the
                // DataSet is exported.
                dataTableReportInfo.Rows.Add(drReportInfo);

                string strPhone = string.Empty;

                #region Address Info
                string strAdd1 = string.Empty;
                string strAdd2 = string.Empty;
                string strAdd3 = string.Empty;
                string strAdd4 = string.Empty;

                // The address is looked up twice with different type codes. The second result,
                // held as the mail address, wins whenever it is non-null.
                Utility.Standard.Dto.IRP.AddressDto _addrDto = _addressDao.getAddress(supDtos.AccountNbr, "P", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                Utility.Standard.Dto.IRP.AddressDto _mailAddrDto = _addressDao.getAddress(supDtos.AccountNbr, "M", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                if (_mailAddrDto != null)
                    _addrDto = _mailAddrDto;
                if (_addrDto != null)
                {
                    strAdd1 = _addrDto.Line1;
                    // The address lines are packed upward. With no Line2, city, jurisdiction and
                    // ZIP move to strAdd2 and strAdd3 stays empty. With a Line2, that text is
                    // trimmed into strAdd2 and city/jurisdiction/ZIP go to strAdd3.
                    if (_addrDto.Line2 == null || _addrDto.Line2 == string.Empty)
                    {
                        strAdd2 = string.Concat(_addrDto.CityDesc, "  ", _addrDto.JUR, "  ", appUtil.convertZipCode(_addrDto.ZIP, _addrDto.JUR));
                        strAdd3 = "";
                        strAdd4 = "";
                    }
                    else
                    {
                        strAdd2 = _addrDto.Line2.Trim();
                        strAdd3 = string.Concat(_addrDto.CityDesc, "  ", _addrDto.JUR, "  ", appUtil.convertZipCode(_addrDto.ZIP, _addrDto.JUR));
                        strAdd4 = "";
                    }
                }
                #endregion

                #region County Marshal Address
                Utility.Standard.Dto.Enterprise.CdCountyTreasurerDto countyTreasurerDto = new Utility.Standard.Dto.Enterprise.CdCountyTreasurerDto();
                String lblcountyMarshallAddress = Utility.Standard.Resources.AppResources.lblCountyOfficeMarshallAddr;

                dr["PhAddr1"] = countyTreasurerDto.AddrLine1 + " County";
                dr["PhAddr2"] = countyTreasurerDto.City + "  " + countyTreasurerDto.State + "  " + countyTreasurerDto.Zip;
                dr["PhAddr3"] = string.Empty;
                dataTableAcc.Rows.Add(dr);

                drFeesInfoProd["TotDue"] = (object)mcsPaymentPlanDtos.FirstOrDefault()?.AmountDue ?? DBNull.Value;
                dataTableFeesInfoProd.Rows.Add(drFeesInfoProd);


                drFleet["Can"] = _fleetDto.AccountNbr;
                drFleet["RegYear"] = _fleetDto.FltExpYear;
                drFleet["Name1"] = countyTreasurerDto.County;
                // The "000" format pads the fleet number to three digits, so fleet 7 prints as
                // "007".
                drFleet["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                drFleet["SuppNo"] = supDtos.SuppNbr;

                dataTableFleet.Rows.Add(drFleet);

                // Reports are grouped under the suspension folder in a subfolder named for today's
                // date in MM-dd-yyyy form, then Correspondence. The folder is created on first
                // use, and CreateDirectory also builds any missing parent folders.
                string strFullFileNpath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.SuspensionFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "//Correspondence//";
                if (!Directory.Exists(strFullFileNpath))
                {
                    Directory.CreateDirectory(strFullFileNpath);
                }
                #endregion

                // The name joins the suspension code, account, fleet, expiry year, expiry month
                // and supplement number, separated by dots. A millisecond timestamp follows, so
                // repeated runs for the same supplement don't collide.
                string fileName = "TaxWarrantRegisterCounty_" + SuspensionCd + "_" + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + supDtos.SuppNbr.ToString() + "." + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                // getReportFileName receives the base name, the PDF suffix constant and the
                // current user id. It returns the final file name that is appended to the folder
                // path.
                fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                strFullFileNmPath = strFullFileNpath + fileName;

                // The path to be returned is set before the export call. If the export throws, the
                // catch block rethrows, so the method never returns a path whose file wasn't
                // written.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.TaxWarrantVehRegisterDeeds, dataSet, string.Empty, string.Empty, strFullFileNmPath, false, ExportFormatType.PortableDocFormat);
            }
            catch (Exception ex)
            {
                // The full exception text is logged. The rethrown exception carries only the
                // message but keeps the original as its inner exception for the stack trace.
                logger.fatal("Exception in GenerateReport.generateTaxWarrentRegisterDeeds():" + ex);
                throw new Exception("Exception in GenerateReport.generateTaxWarrentRegisterDeeds():" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateReport.generateTaxWarrentRegisterDeeds()");
            return strFullFileNmPath;
        }

        /// <summary>
        /// Writes the suspended-vehicle list PDF for one fleet supplement and returns its path. It
        /// adds one VehicleInfo row for each supplement vehicle whose details are found.
        /// vehicleCount is increased by the number of rows added and is not reset first, so a
        /// caller can sum counts over several calls.
        /// </summary>
        public string generateSuspendedVehicleList(Utility.Standard.Dto.IRP.SupplementDto supDtos, Utility.Standard.Util.SessionContext context, DateTime runDate, ref int vehicleCount, string SuspensionCd)
        {
            logger.debug("Entering GenerateReport.generateSuspendedVehicleList()");
            System.Data.DataSet dataSet = new System.Data.DataSet();

            dataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string strFullFileNmPath = "";

            try
            {
                _fleetDto = _fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm);

                List<string> totalDue = new List<string>();
                List<Utility.Standard.Dto.IRP.VehicleSupplementDto> supVehicleDto = null;

                //Getting Account information
                System.Data.DataTable dataTableAcc = dataSet.Tables["AccountInfo"];
                System.Data.DataRow dr = dataTableAcc.NewRow();

                //Getting Suspension information
                System.Data.DataTable dataTableTS = dataSet.Tables["TearSuspension"];
                System.Data.DataRow drTS = dataTableTS.NewRow();

                //Getting Fleet information
                System.Data.DataTable dataTableFleet = dataSet.Tables["FleetInfo"];
                System.Data.DataRow drFleet = dataTableFleet.NewRow();

                System.Data.DataTable dataTableFeesInfoProd = dataSet.Tables["FeesInfoProd"];
                System.Data.DataRow drFeesInfoProd = dataTableFeesInfoProd.NewRow();

                //Getting Vehicle information
                System.Data.DataTable dataTableVeh = dataSet.Tables["VehicleInfo"];
                System.Data.DataRow drVeh = dataTableVeh.NewRow();

                System.Data.DataTable dataTableReportInfo = dataSet.Tables["ReportInfo"];
                System.Data.DataRow drReportInfo = dataTableReportInfo.NewRow();

                if (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.RESTRICTED))
                {
                    drReportInfo["Header1"] = string.Empty;
                }
                else
                {
                    drReportInfo["Header1"] = "Y";
                }
                string waterMark = StringUtil.EMPTY;
                waterMark = irpSettings.WaterMarkTxt;
                drReportInfo["watermark"] = waterMark;
                dataTableReportInfo.Rows.Add(drReportInfo);

                string strPhone = string.Empty;

                // Unlike the register-of-deeds report, Name1 holds the fleet's registrant name.
                drFleet["Can"] = _fleetDto.AccountNbr;
                drFleet["Name1"] = _fleetDto.RegistrantName;
                drFleet["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                dataTableFleet.Rows.Add(drFleet);

                // The list covers every vehicle supplement record for the fleet and expiry period.
                // It is not limited to supDtos.SuppNbr, which appears only in the file name.
                supVehicleDto = _vehicleSupplementDao.getVehicleSupplementAccordingToFleet(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm).ToList();

                foreach (var item in supVehicleDto)
                {
                    Utility.Standard.Dto.IRP.VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(item.VehID, item.SeqNo);
                    Utility.Standard.Dto.IRP.RegistrantDto registrantDto = _registrantDao.getAllRegDetails(item.AccountNo, item.FleetNo, item.FltExpYr
                    , item.FltExpM, item.SuppNo, item.VehID);

                    // A supplement vehicle with no vehicle details is skipped entirely. It adds no
                    // row and is not counted.
                    if (vehicleDto != null)
                    {
                        System.Data.DataRow drVehicle = dataTableVeh.NewRow();
                        vehicleCount += 1;
                        drVehicle["VIN"] = vehicleDto.VIN;

                        // The make and body-style codes are translated through the VEHMAKE and
                        // BDYSTYL code tables, and TableE is shown. A code that isn't found prints
                        // as an empty string rather than failing the report.
                        Utility.Standard.Dto.Enterprise.CodeTableDto codeTableModelMakeDto = _codeTableDao.getCodeTableCd("VEHMAKE", vehicleDto.ModelMakeInd);
                        drVehicle["VehMake"] = codeTableModelMakeDto != null ? codeTableModelMakeDto.TableE : "";

                        // The registrant lookup can return null, in which case the plate column is
                        // left empty.
                        drVehicle["PlateNo"] = registrantDto != null ? registrantDto.PlateNbr : string.Empty;

                        Utility.Standard.Dto.Enterprise.CodeTableDto codeTableBodyStyleIndDto = _codeTableDao.getCodeTableCd("BDYSTYL", vehicleDto.BodyStyleInd);
                        drVehicle["VehType"] = codeTableBodyStyleIndDto != null ? codeTableBodyStyleIndDto.TableE : "";

                        drVehicle["ModelYear"] = vehicleDto.ModelCCYY;
                        dataTableVeh.Rows.Add(drVehicle);

                    }
                }

                string strFullFileNpath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.SuspensionFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "//Correspondence//";
                if (!Directory.Exists(strFullFileNpath))
                {
                    Directory.CreateDirectory(strFullFileNpath);
                }

                // The naming scheme matches the register-of-deeds file except for the
                // SuspendedVehList_ prefix. Both files land in the same dated Correspondence
                // folder.
                string fileName = "SuspendedVehList_" + SuspensionCd + "_" + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + supDtos.SuppNbr.ToString() + "." + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                strFullFileNmPath = strFullFileNpath + fileName;
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.TaxWarrantVehList, dataSet, string.Empty, string.Empty, strFullFileNmPath, false, ExportFormatType.PortableDocFormat);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateSuspendedVehicleList():" + ex);
                throw new Exception("Exception in GenerateReport.generateSuspendedVehicleList():" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateReport.generateSuspendedVehicleList()");
            return strFullFileNmPath;
        }

        /// <summary>
        /// Writes the TEAR report chosen by context.IrpFunction, sends it to printReport and
        /// returns the file name. isDataFound is set by the DataSet builder, so the caller can tell
        /// whether any rows matched the date range and filters.
        /// </summary>
        public string generateTearReportPaidNotBoth(DateTime fromDate, DateTime toDate, string reportType, string fleetType, string Fleettype, ref bool isDataFound, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateTearReportPaidNotBoth()");
            string folderPath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.TEARReportPath;
            string fileName = string.Empty;
            // Only "NON BILLED TA" and "TA REPORT", compared ignoring case, choose a file prefix.
            // The timestamp combines yyyyMMdd and HHmmssfff, so a run at 14:05:09.123 ends in
            // "_140509123".
            if (StringUtil.equalsIgnoreCase(context.IrpFunction, "NON BILLED TA"))
            {
                fileName = folderPath + "IRP_INCOMPLETE_TEAR_REPORT_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            }
            else if (StringUtil.equalsIgnoreCase(context.IrpFunction, "TA REPORT"))
            {
                fileName = folderPath + "IRP_TEAR_REPORT_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            }
            // A null UserId is replaced by an empty string before it is passed to
            // getReportFileName.
            fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                DataSet finalDataSet = new DataSet();
                // The builder fills finalDataSet in place and reports through the ref flag whether
                // data was found. The export below runs either way.
                getTearReportPaidNotBothDataSet(finalDataSet, fromDate, toDate, reportType, fleetType, Fleettype, ref isDataFound);
                // The same IrpFunction test is repeated here so that the template always matches
                // the prefix chosen for the file name.
                if (StringUtil.equalsIgnoreCase(context.IrpFunction, "NON BILLED TA"))
                {
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.NonBilledTearRep, finalDataSet, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat);

                }
                else if (StringUtil.equalsIgnoreCase(context.IrpFunction, "TA REPORT"))
                {
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.TearRep, finalDataSet, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat);
                }
                // Printing happens inside the try block, so a print failure is logged and wrapped
                // like an export failure.
                printReport(fileName, AppResources.hdrTearReport, context);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateTearReportPaidNotBoth():" + ex);
                throw new Exception("Exception in GenerateReport.generateTearReportPaidNotBoth():" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateReport.generateTearReportPaidNotBoth()");
            return fileName;
        }

        /// <summary>
        /// Builds the total caption for a TEAR report. For example, PAID with count 3 gives "TOTAL
        /// PAID " + lblTearInquiry + "s: 3". Any report type other than PAID and NOT_PAID gets the
        /// plain "TOTAL " form.
        /// </summary>
        public string getTotalNameforTearReport(string reportType, int count)
        {
            if (StringUtil.equals(reportType, Constants.TearReportTypes.PAID))
            {
                return "TOTAL PAID " + AppResources.lblTearInquiry + "s" + ": " + count.ToString();
            }
            else if (StringUtil.equals(reportType, Constants.TearReportTypes.NOT_PAID))
            {
                return "TOTAL NOT PAID " + AppResources.lblTearInquiry + "s" + ": " + count.ToString();
            }
            else
            {
                return "TOTAL " + AppResources.lblTearInquiry + "s" + ": " + count.ToString();
            }

        }


        public string generateWebSummaryReports(DateTime fromDate, DateTime toDate, string officeId, DateTime paymentDate, string printerName, ref int totalCount, string reportByOption)
        {
            logger.debug("Entering GenerateReport.generateWebSummaryReports()");
            string fileName = "";

            logger.debug("Exiting GenerateReport.generateWebSummaryReports()");
            return fileName;
        }

        /// <summary>
        /// Writes the account list PDF for one fleet expiry year and month, filtered by county
        /// distribution and fleet type, and returns its path. isDataFound comes from
        /// getAccountListReportDataSet.
        /// </summary>
        public string GenerateAccountListReport(short fltexpYear, short fltexpMonth, string countyDistribution, string fltype, ref bool isDataFound, string userId)
        {
            logger.debug("Entering GenerateReport.GenerateAccountListReport()");
            string folderPath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.AccountListReportPath;
            // No separator is placed between the prefix and the date, giving names like
            // ACCOUNT_LIST_REPORT followed directly by yyyyMMdd, then "_" and HHmmssfff.
            string fileName = folderPath + "ACCOUNT_LIST_REPORT" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, userId == null ? "" : userId);

            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                DataSet finalForAccountListReportDataSet = new DataSet();
                // The builder fills the DataSet before export. The export runs even when
                // isDataFound comes back false.
                getAccountListReportDataSet(finalForAccountListReportDataSet, fltexpYear, fltexpMonth, countyDistribution, fltype, ref isDataFound);
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AccountListReport, finalForAccountListReportDataSet, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat);
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.GenerateAccountListReport():" + ex);
                throw new Exception("Exception in GenerateReport.GenerateAccountListReport():" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateReport.GenerateAccountListReport()");
            return fileName;
        }

    }
}
