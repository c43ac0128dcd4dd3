/*
 * Builds and exports PDF notices telling a registrant that an account has been locked, one variant
 * for a suspension and one for an installment plan. Each method fetches the suspension letter
 * data, the fleet and the account's address through the class's data-access members. It fills rows
 * of a DataSet shaped by the CrystalReport.xsd schema, renders the Crystal report to a
 * date-stamped folder, and returns the full output path. Both methods overwrite the shared
 * _fleetDto field on every call and read the class-level elecDelType field to decide on a print
 * call. Any failure is logged and rethrown wrapped, so no path is returned then.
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

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        #region fields and properties

        #endregion fields and properties

        #region logger


        #endregion logger

        /// <summary>
        /// This method is used to report for Account locking report of Installment Account and  Suspension
        /// </summary>

        public string generateCorrespodenceForAccountLocking(SupplementDto supDtos, SessionContext context, DateTime runDate, string SuspensionCd, bool NeedToAttachFile)
        {
            logger.debug("Entering GenerateReport.generateCorrespodenceForAccountLocking()");
            DataSet dataSet = new DataSet();

            // The schema only creates the empty tables and columns; the table names looked up
            // below must match it, or the indexer returns null and the NewRow call fails.
            dataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

            string retOutputFileName = "";
            string zipcode = string.Empty;

            try
            {
                // The letter data is keyed by account, fleet, expiry year and month, supplement
                // number and the suspension code; its fleet and supplement numbers feed the
                // barcode image name, and its TotalAmtDue feeds the amount column.
                SuspensionLetterDto suspensionLetterDto = this._suspensionLetterDao.getSupplementforsuspension(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm, supDtos.SuppNbr, SuspensionCd);

                // _fleetDto is instance state, replaced here, so anything else reading it on this
                // instance sees the fleet of the latest call.
                _fleetDto = this._fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm);

                // NewRow only creates detached rows with the schema's columns; a row reaches the
                // report only once it is passed to Rows.Add.
                DataTable dataTable = dataSet.Tables["AccountInfo"];
                DataRow row = dataTable.NewRow();
                DataTable dataTableSusp = dataSet.Tables["TearSuspension"];
                DataRow rowsusp = dataTableSusp.NewRow();
                DataTable dataTable1 = dataSet.Tables["FleetInfo"];
                DataRow row1 = dataTable1.NewRow();
                DataTable dataTablereport = dataSet.Tables["ReportInfo"];
                DataRow rowreport = dataTablereport.NewRow();

                // Header1 is left empty for restricted CMV fleets and set to "Y" for every other
                // fleet type, so the report can switch its header on that flag.
                if (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED))
                {
                    rowreport["Header1"] = string.Empty;

                }
                else
                {
                    rowreport["Header1"] = "Y";
                }
                string strWaterMarkTxt = "";


                strWaterMarkTxt = this.irpSettings.WaterMarkTxt;



                // The report row is added to its table now, but AddressBarcodeImage is assigned to
                // the same row object later and still appears in the table.
                rowreport["watermark"] = strWaterMarkTxt;
                dataTablereport.Rows.Add(rowreport);


                string PhAddr1 = string.Empty;
                string PhAddr2 = string.Empty;
                string PhAddr3 = string.Empty;

                string CVOR = string.Empty;
                string Attnto = string.Empty;

                // Both address kinds are looked up for the same account, fleet number and expiry
                // year.
                AddressDto AddressDto = _addressDao.getAddress(supDtos.AccountNbr, "P", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);

                AddressDto mAddressDto = _addressDao.getAddress(supDtos.AccountNbr, "M", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);

                // The mailing address ("M") wins over the physical one ("P") when both exist. If
                // neither exists, the address fields stay empty and the barcode call further down
                // gets an empty jurisdiction.
                if (mAddressDto != null)
                    AddressDto = mAddressDto;

                if (AddressDto != null)
                {
                    // Example: Line1 "12 Main St" with an empty Line2 gives PhAddr1 "12 Main St";
                    // with Line2 " Unit 4 " it gives "12 Main St, Unit 4". PhAddr2 is city,
                    // jurisdiction and converted ZIP either way, and PhAddr3 ends up empty in both
                    // branches.
                    PhAddr1 = AddressDto.Line1;
                    if (AddressDto.Line2 == null || AddressDto.Line2 == string.Empty)
                    {
                        PhAddr2 = AddressDto.CityDesc + "  " + AddressDto.JUR + "  " + appUtil.convertZipCode(AddressDto.ZIP, AddressDto.JUR);
                        PhAddr3 = "";
                    }
                    else
                    {
                        PhAddr1 += ", " + AddressDto.Line2.Trim();
                        PhAddr2 = AddressDto.CityDesc + "  " + AddressDto.JUR + "  " + appUtil.convertZipCode(AddressDto.ZIP, AddressDto.JUR);
                    }

                    zipcode = AddressDto.ZIP;
                    // Only a country code of exactly "CA" prints the upper-cased Canada label; any
                    // other value leaves CVOR empty.
                    CVOR = AddressDto.Country == "CA" ? AppResources.lblCanada.ToUpper() : "";

                    // The attention line is the Attn label followed by AttnTo, built only when
                    // AttnTo is not blank, and is printed as the second name line.
                    if (AddressDto.AttnTo != null && StringUtil.isNotBlank(AddressDto.AttnTo))
                    {
                        Attnto = AppResources.lblAttn + AddressDto.AttnTo;

                    }


                }
                row["PhAddr1"] = PhAddr1;
                row["PhAddr2"] = PhAddr2;
                row["PhAddr3"] = PhAddr3;
                row["CVOR"] = CVOR;

                dataTable.Rows.Add(row);

                string addressBarcodepath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath;
                // The barcode image file name joins the account number, the letter's fleet and
                // supplement numbers and the current time to the second.
                string addressBarcodeImagename = "Suspension_Locking__AddressBarcode" + _fleetDto.AccountNbr.ToString() + "."
                                     + suspensionLetterDto.FlNbr.ToString() + "."
                                     + suspensionLetterDto.SupNbr.ToString() + "."
                                     + System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg";

                // The returned image value goes into the report row; with no address at all the
                // jurisdiction passed is empty and zipcode is still empty.
                rowreport["AddressBarcodeImage"] = appUtil.generateAddressBarcode(AddressDto != null ? AddressDto.JUR : string.Empty, zipcode, addressBarcodepath, addressBarcodeImagename);


                row1["Can"] = _fleetDto.AccountNbr;
                row1["RegYear"] = _fleetDto.FltExpYear;
                // The "000" format pads to three digits, so fleet 7 prints as "007"; the
                // supplement number is padded the same way.
                row1["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                row1["Name1"] = _fleetDto.RegistrantName;
                row1["CellNo"] = supDtos.SuppNbr.ToString("000");

                row1["Name2"] = Attnto;

                // The supplement type text is the TableE value of the SUPPTYPE code entry matching
                // the supplement's type indicator.
                row1["SuppType"] = _codeTableDao.getCodeTableDtoByCode("SUPPTYPE", supDtos.SuppTypeInd).TableE;
                row1["Acc_Status"] = StringUtil.amtToString(suspensionLetterDto.TotalAmtDue, true);


                dataTable1.Rows.Add(row1);

                // The row is already in the table, so setting TEAR afterwards still reaches the
                // report; a code other than the three listed leaves TEAR unset.
                switch (SuspensionCd)
                {
                    case "SUSPRO2":
                        row1["TEAR"] = Convert.ToString(this.utilSettings.SUSPROC2);
                        break;
                    case "AUDPRO2":
                        row1["TEAR"] = Convert.ToString(this.utilSettings.AUDPROC2);
                        break;
                    case "2290PRO2":
                        row1["TEAR"] = Convert.ToString(this.utilSettings._2290PRO2);
                        break;
                }

                // The name combines suspension code, account, fleet, expiry year, the fleet's
                // expiry month, supplement number and a millisecond timestamp, and
                // getReportFileName then applies the PDF suffix and the user id.
                string fileName = "NoticeOfAccountLockingLetter_" + SuspensionCd + "_" + supDtos.AccountNbr.ToString() + "."
                                     + supDtos.FltNbr.ToString() + "."
                                     + supDtos.FltExpCcYy.ToString() + "."
                                     + _fleetDto.getFltExpMonth().ToString() + "."
                                     + supDtos.SuppNbr.ToString() + "."
                                     + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.getUserId());

                string PDFForlders = string.Empty;
                // Notices with an attachment go under the "sent" root and others under the "not
                // sent" root, each in a subfolder named by today's date in MM-dd-yyyy form with a
                // backslash separator.
                if (NeedToAttachFile)
                {
                    PDFForlders = Constants.ReportFolderPath.IRP.SuspensionSentFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                }
                else
                {
                    PDFForlders = Constants.ReportFolderPath.IRP.SuspensionNotSentFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                }

                // This is the path returned to the caller; it is fixed before the folder is
                // created and the report exported.
                retOutputFileName = PDFForlders + fileName;

                // The daily subfolder is created on first use, so the export below always has a
                // target directory.
                if (!Directory.Exists(PDFForlders))
                {
                    Directory.CreateDirectory(PDFForlders);
                }

                PDFForlders = PDFForlders + fileName;


                // The filled DataSet is rendered with the NoticeSuspension report and written to
                // the full path built above.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.NoticeSuspension, dataSet, string.Empty, string.Empty, PDFForlders, false, 0);





                //Elec Delivary 
                string ediFileName = string.Empty;
                // The print call depends on the class-level elecDelType field, not on any
                // parameter, and runs only when that field equals "P" ignoring case.
                if (StringUtil.equalsIgnoreCase(elecDelType, "P"))
                {
                    _serviceUtil.ShowOrPrintReport("", "", elecDelType, "",out ediFileName, context);
                }


                // The page count is read from the PDF just written, so it must run after the
                // export.
                int numPages = XmlFileUtility.getNoOfPagesOfPdfReport(retOutputFileName);
            }

            catch (Exception e)
            {
                // The exception is logged with its full text and rethrown wrapped, keeping the
                // original as the inner exception.
                logger.fatal("Exception in GenerateReport.generateCorrespodenceForAccountLocking():" + e);
                throw new Exception("Exception in GenerateReport.generateCorrespodenceForAccountLocking():" + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Exiting GenerateReport.generateCorrespodenceForAccountLocking()");

            return retOutputFileName;
        }

        /// <summary>
        /// Produces the installment-plan locking notice, which adds DBA name, fleet type label,
        /// invoice number, the reinstatement fee and inspection penalties to the data the
        /// suspension notice uses, and can write into the reprint folders.
        /// </summary>
        public string generateForAccountLockingForInstallment(SupplementDto supDtos, SessionContext context, DateTime runDate, string SuspensionCd, bool NeedToAttachFile)
        {
            logger.debug("Entering GenerateReport.generateForAccountLockingForInstallment()");
            DataSet dataSet = new DataSet();

            dataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

            string retOutputFileName = "";
            string zipcode = string.Empty;
            // These amounts start at zero and are all set in the fee calculation below.
            decimal AdmRenlAmt = 0.00M;
            decimal amtDue = 0.00M;
            decimal reinstatementFeeAmt = 0.00M;
            decimal inspPanelty1Amt = 0.00M;
            decimal inspPanelty2Amt = 0.00M;
            decimal totalAmtDue = 0.00M;

            try
            {
                SuspensionLetterDto suspensionLetterDto = this._suspensionLetterDao.getSupplementforsuspension(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm, supDtos.SuppNbr, SuspensionCd);

                _fleetDto = this._fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm);

                DataTable dataTable = dataSet.Tables["AccountInfo"];
                DataRow row = dataTable.NewRow();
                DataTable dataTableSusp = dataSet.Tables["TearSuspension"];
                DataRow rowsusp = dataTableSusp.NewRow();
                DataTable dataTable1 = dataSet.Tables["FleetInfo"];
                DataRow row1 = dataTable1.NewRow();

                DataTable dataTablestmnt = dataSet.Tables["InvoiceInfo"];
                DataRow rowInvoiceInfo = dataTablestmnt.NewRow();

                DataTable dataTablereport = dataSet.Tables["ReportInfo"];
                DataRow rowreport = dataTablereport.NewRow();
                string strWaterMarkTxt = "";


                strWaterMarkTxt = this.irpSettings.WaterMarkTxt;



                rowreport["watermark"] = strWaterMarkTxt;
                dataTablereport.Rows.Add(rowreport);


                string PhAddr1 = string.Empty;
                string PhAddr2 = string.Empty;
                string PhAddr3 = string.Empty;

                string CVOR = string.Empty;
                string Attnto = string.Empty;

                AddressDto AddressDto = _addressDao.getAddress(supDtos.AccountNbr, "P", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);

                AddressDto mAddressDto = _addressDao.getAddress(supDtos.AccountNbr, "M", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);

                if (mAddressDto != null)
                {
                    AddressDto = mAddressDto;
                }


                if (AddressDto != null)
                {
                    PhAddr1 = AddressDto.Line1;
                    if (AddressDto.Line2 == null || AddressDto.Line2 == string.Empty)
                    {
                        PhAddr2 = AddressDto.CityDesc + "  " + AddressDto.JUR + "  " + appUtil.convertZipCode(AddressDto.ZIP, AddressDto.JUR);
                        PhAddr3 = "";
                    }
                    else
                    {
                        PhAddr1 += ", " + AddressDto.Line2.Trim();
                        PhAddr2 = AddressDto.CityDesc + "  " + AddressDto.JUR + "  " + appUtil.convertZipCode(AddressDto.ZIP, AddressDto.JUR);
                    }

                    zipcode = AddressDto.ZIP;
                    CVOR = AddressDto.Country == "CA" ? AppResources.lblCanada.ToUpper() : "";
                    if (AddressDto.AttnTo != null && StringUtil.isNotBlank(AddressDto.AttnTo))
                    {
                        Attnto = AppResources.lblAttn + AddressDto.AttnTo;

                    }

                }
                row["PhAddr1"] = PhAddr1;
                row["PhAddr2"] = PhAddr2;
                row["PhAddr3"] = PhAddr3;
                row["CVOR"] = CVOR;

                dataTable.Rows.Add(row);

                // The reinstatement fee entries are those whose application type contains "M" and
                // whose fee type is the reinstatement fee, ordered by GL code so the first one is
                // used.
                List<CdSrvcFeeTypeDto> feelist = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList().Where(a => StringUtil.contains(a.ApplicationType, "M") && a.SrvcFeeType == Constants.MISCELLANEOUSFEE.Reinstatement_Fee).OrderBy(a => a.FeeGlCd).ToList();
               
                string addressBarcodepath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath;
                string addressBarcodeImagename = "Suspension_Locking__AddressBarcode" + _fleetDto.AccountNbr.ToString() + "."
                                     + suspensionLetterDto.FlNbr.ToString() + "."
                                     + suspensionLetterDto.SupNbr.ToString() + "."
                                     + System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg";

                rowreport["AddressBarcodeImage"] = appUtil.generateAddressBarcode(AddressDto != null ? AddressDto.JUR : string.Empty, zipcode, addressBarcodepath, addressBarcodeImagename);


                row1["Can"] = _fleetDto.AccountNbr;
                // This notice takes the registration year from the fleet's effective date, while
                // the suspension notice uses the expiry year.
                row1["RegYear"] = _fleetDto.FltEffDate.Year;
                row1["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                row1["Name1"] = _fleetDto.RegistrantName;
                row1["DBAName"] = _fleetDto.DBA;
                row1["Name2"] = Attnto;
                row1["CellNo"] = supDtos.SuppNbr.ToString("000");
                row1["SuppType"] = _codeTableDao.getCodeTableDtoByCode("SUPPTYPE", supDtos.SuppTypeInd).TableE;
                // Fleets of the IRP type print "IRP"; every other type prints the intrastate
                // description.
                row1["CMVFleetType"] = _fleetDto.CMVFleetType == Constants.CMV_FLEET_TYPES.IRP ? "IRP" : Constants.CMVFleetTypesDesc.INTRASTATE;

                // The column named ExchangeRate receives the reinstatement fee amount, and
                // InstallmentAmtDue the letter's unpaid total.
                row1["ExchangeRate"] = feelist.FirstOrDefault().SrvcFeeAmt;
                row1["InstallmentAmtDue"] = suspensionLetterDto.TotalAmtDue;

                // Only fee types whose application type contains the fleet's CMV type are
                // candidates for the penalty lookups below.
                List<CdSrvcFeeTypeDto> cdFeeTypes = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList().Where(a => StringUtil.contains(a.ApplicationType, _fleetDto.CMVFleetType)).OrderBy(a => a.FeeGlCd).ToList();


                // IRP fleets use the INSPNLTY1 and INSPNLTY2 fee codes; other fleets use the same
                // codes with an "I" suffix.
                CdSrvcFeeTypeDto srvcFeePenalty1 = cdFeeTypes.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType,
                                                               Constants.CMV_FLEET_TYPES.IRP) ? "INSPNLTY1" : "INSPNLTY1I")).FirstOrDefault();

                CdSrvcFeeTypeDto srvcFeePenalty2 = cdFeeTypes.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType,
                                                    Constants.CMV_FLEET_TYPES.IRP) ? "INSPNLTY2" : "INSPNLTY2I")).FirstOrDefault();


                amtDue = suspensionLetterDto.TotalAmtDue;
                AdmRenlAmt = amtDue;
                reinstatementFeeAmt = feelist.FirstOrDefault().SrvcFeeAmt;

                // Penalty fee amounts are treated as percentages of the amount due. Example: due
                // 200.00 with rates 5 and 10 gives 10.00 and 20.00.
                inspPanelty1Amt = (AdmRenlAmt * srvcFeePenalty1.SrvcFeeAmt) / 100;
                inspPanelty2Amt = (AdmRenlAmt * srvcFeePenalty2.SrvcFeeAmt) / 100;


                // Math.Round defaults to banker's rounding, so a midpoint such as 0.125 becomes
                // 0.12 and 0.135 becomes 0.14.
                inspPanelty1Amt = Math.Round(inspPanelty1Amt, 2);
                inspPanelty2Amt = Math.Round(inspPanelty2Amt, 2);
                // Continuing the example with a 50.00 reinstatement fee: 200.00 + 50.00 + 10.00 +
                // 20.00 = 280.00.
                totalAmtDue = amtDue + reinstatementFeeAmt + inspPanelty1Amt + inspPanelty2Amt;

                row1["TotalamtDue"] = totalAmtDue;

                // Only the sum of both penalties is printed, 30.00 in the example.
                row1["Penaltyamt"] = inspPanelty1Amt + inspPanelty2Amt;


                dataTable1.Rows.Add(row1);


                // The invoice number comes from the suspension letter data and is the only value
                // put in the InvoiceInfo row.
                rowInvoiceInfo["InvoiceNo"] = suspensionLetterDto.InvoiceNbr;


                dataTablestmnt.Rows.Add(rowInvoiceInfo);





                string fileName = "NoticeOfAccountLockingLetter_" + SuspensionCd + "_" + supDtos.AccountNbr.ToString() + "."
                                     + supDtos.FltNbr.ToString() + "."
                                     + supDtos.FltExpCcYy.ToString() + "."
                                     + _fleetDto.getFltExpMonth().ToString() + "."
                                     + supDtos.SuppNbr.ToString() + "."
                                     + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.getUserId());

                string PDFForlders = string.Empty;
                if (NeedToAttachFile)
                {
                    // The "REPRINT SUSPENSION" function routes output to the separate PDF folders
                    // under the sent and not-sent roots.
                    if (context.IrpFunction == "REPRINT SUSPENSION")
                        PDFForlders = Constants.ReportFolderPath.IRP.SuspensionSentPdfFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                    else
                        PDFForlders = Constants.ReportFolderPath.IRP.SuspensionSentFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                }
                else
                {
                    if (context.IrpFunction == "REPRINT SUSPENSION")
                        PDFForlders = Constants.ReportFolderPath.IRP.SuspensionNotSentPdfFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                    else
                        PDFForlders = Constants.ReportFolderPath.IRP.SuspensionNotSentFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "\\";                    
                }

                retOutputFileName = PDFForlders + fileName;

                if (!Directory.Exists(PDFForlders))
                {
                    Directory.CreateDirectory(PDFForlders);
                }


                // From here the variable holds the full file path, the same value as
                // retOutputFileName.
                PDFForlders = PDFForlders + fileName;

                // The export uses the installment-plan suspension report rather than the plain
                // suspension notice.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.NoticeOfInstallmentplanSuspension, dataSet, string.Empty, string.Empty, PDFForlders, false, 0);

    

                //Elec Delivary 
                string ediFileName = string.Empty;
                if (StringUtil.equalsIgnoreCase(this.elecDelType, "P"))
                {
                    _serviceUtil.ShowOrPrintReport("", "", elecDelType, "", out ediFileName, context);
                }

                

                int numPages = XmlFileUtility.getNoOfPagesOfPdfReport(retOutputFileName);
            }
            catch (Exception e)
            {
                // As in the suspension notice, the failure is logged and rethrown wrapped, so no
                // path is returned on error.
                logger.fatal("Exception in GenerateReport.generateForAccountLockingForInstallment():" + e);
                throw new Exception("Exception in GenerateReport.generateForAccountLockingForInstallment():" + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Exiting GenerateReport.generateForAccountLockingForInstallment()");

            return retOutputFileName;
        }


    }
}
