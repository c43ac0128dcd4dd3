/*
 * Builds a permit report as a PDF file and returns the file's full path. Each method reads a
 * schema into a DataSet, fills its "Permit" table from the account, permit, owner address, vehicle
 * and invoice query results, and passes the DataSet with a report code to
 * Constants.AppUtil.reportLoadAndExportToDisk. GenerateUnladenWeightPmtReportOld writes one row
 * per vehicle on the permit supplement, fills per-type fields, and picks the layout from the
 * permit type. GenerateUnladenWeightPmtReport writes a single row from the first vehicle, always
 * uses the unladen weight layout, and picks English or French text. Both methods read the class
 * members ElectronicDeliveryType and ElectronicDeliveryDetails and then set IsPrintRequired and
 * message, so those members must be set before either method is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Utility.Standard.Util;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo;
using Utility.Standard.Resources;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using static Utility.Standard.Util.Constants;
using System.IO;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Util;
using Unity;
using Utility.Standard.Dto.OO;
using Utility.Standard.Interface;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Generates Unladen Weight Permit Report
        /// </summary>
        /// <param name="permitNbr">permitNbr</param>
        /// <param name="permitType">permitType</param>
        /// <param name="permitYear">permitYear</param>
        /// <param name="can">can</param>
        /// <param name="suppNo">suppNo</param>
        /// <param name="errors">AppErrors</param>
        /// <returns>path</returns>
        public string GenerateUnladenWeightPmtReportOld(int can, string permitNbr, int permitYear, string permitType, int suppNo, AppErrors errors, SessionContext context)
        {
            logger.debug("Entering EntGenerateReport.GenerateUnladenWeightPmtReport()");

            string path = ReportFolderPath.Enterprise.UnladenWeightReportpdfFilePath;
            // The file name joins the permit number, account, date and time down to milliseconds,
            // so repeated runs for the same permit give distinct files. "HH" is a 24-hour clock,
            // so a morning run and an evening run at the same clock time get different time parts.
            string reportName = string.Format("{0}{1}_{2}_{3}_{4}", path, permitNbr, can, System.DateTime.Now.ToString("yyyyMMdd"), System.DateTime.Now.ToString("HHmmssfff"));
            // The formatted name is replaced by whatever getReportFileName builds from it, the PDF
            // suffix and the user id, and that result is what gets exported and returned.
            reportName = Constants.AppUtil.getReportFileName(reportName, CredentialFileSuffix.PDF, context.getUserId());
            bool isBussinessClient = false;
            AppErrors appErrors = new AppErrors();

            try
            {
                // The folder must exist before the export writes reportName into it, and
                // CreateDirectory also builds any missing parent folders.
                if (!Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                DataSet dsSet = new System.Data.DataSet();
                // The schema only defines the tables and their columns, such as "ReportInfo" and
                // "Permit", so the DataSet starts with no rows.
                dsSet.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

                // A single ReportInfo row carries the watermark text from the settings. The newer
                // method below adds no ReportInfo row.
                DataTable dReportInfoCommen = dsSet.Tables["ReportInfo"];
                DataRow drInfoCommon = dReportInfoCommen.NewRow();
                string WaterMarkText = Constants.IrpSettings.WaterMarkTxt;
                drInfoCommon["watermark"] = WaterMarkText;
                dReportInfoCommen.Rows.Add(drInfoCommon);

                EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(can);
                PermitDto permitDto = _PermitQueryService.getPermitDto(permitNbr, permitType, permitYear, can, suppNo);
                PermitSuppDto permitSuppDto = _PermitSuppQueryService.getPermitSuppDto(permitDto.Can, permitDto.FleetExpCcyy, permitDto.FleetNbr, permitDto.SupNo);

                McsPmtOwnerAddrDto mcsPmtOwnerAddrDto = new McsPmtOwnerAddrDto();

                List<CommentDtoVO> commentsList = new List<CommentDtoVO>();
                string AddrLine1 = string.Empty;
                string ownerzip = string.Empty;
                string city = string.Empty;
                string county = string.Empty;
                string country = string.Empty;
                string province = string.Empty;
                List<McsPmtVehSupDto> mcsPmtVehSupDtoLst;

                // The vehicle list is keyed by the permit's fleet fields narrowed to short, and
                // string.Empty is passed for the VIN argument. Each entry in this list becomes one
                // Permit row below.
                mcsPmtVehSupDtoLst = _permitVehSupQueryService.getMcsPmtVehSupDtoListByVin(permitDto.Can, (short)permitDto.FleetExpCcyy, (short)permitDto.FleetNbr, (short)permitDto.SupNo, string.Empty);
                EntInvoiceDto entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(permitSuppDto.InvoiceNbr);

                // Nopermit is the span in days from PermitEffDate to PermitExpDate (the local
                // named ExpDate holds the effective date). For an effective date of the 1st and an
                // expiry of the 11th of the same month, Nopermit is 10.
                decimal Nopermit = new decimal();
                if (permitDto != null)
                {
                    DateTime ExpDate = StringUtil.ConvertToDateTime(permitDto.PermitEffDate);
                    DateTime EffDate = StringUtil.ConvertToDateTime(permitDto.PermitExpDate);
                    Nopermit = Convert.ToDecimal((EffDate - ExpDate).TotalDays);
                }

                DataTable dopr = dsSet.Tables["Permit"];

                int Totalpermit = 0;
                // With an empty vehicle list no Permit row is added, and the report is still
                // exported with only the ReportInfo row.
                foreach (McsPmtVehSupDto McsPmtVehSupDto in mcsPmtVehSupDtoLst)
                {
                    string cOMbinePermitWeight = string.Empty;
                    // Both the comment text and the running permit count start over for each
                    // vehicle, so no value carries from one row into the next.
                    Totalpermit = 0;
                    // Address type "M" is tried first. Type "P" is used when "M" returns null or
                    // when all six of its fields (Jur, Country, County, City, Zip, AddrLine1) are
                    // blank. None of the lookup arguments depend on the vehicle.
                    mcsPmtOwnerAddrDto = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(can, Convert.ToInt16(permitDto.FleetExpCcyy), Convert.ToInt16(suppNo), Convert.ToChar("M"));
                    if (mcsPmtOwnerAddrDto == null || (mcsPmtOwnerAddrDto != null && StringUtil.isBlank(mcsPmtOwnerAddrDto.Jur) && StringUtil.isBlank(mcsPmtOwnerAddrDto.Country) && StringUtil.isBlank(mcsPmtOwnerAddrDto.County) && StringUtil.isBlank(mcsPmtOwnerAddrDto.City) && StringUtil.isBlank(mcsPmtOwnerAddrDto.Zip) && StringUtil.isBlank(mcsPmtOwnerAddrDto.AddrLine1)))
                        mcsPmtOwnerAddrDto = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(can, Convert.ToInt16(permitDto.FleetExpCcyy), Convert.ToInt16(suppNo), Convert.ToChar("P"));

                    // When both lookups return null, the address locals keep their earlier values:
                    // empty on the first vehicle, and the previous vehicle's address after that.
                    if (mcsPmtOwnerAddrDto != null)
                    {
                        AddrLine1 = mcsPmtOwnerAddrDto.AddrLine1;
                        ownerzip = mcsPmtOwnerAddrDto.Zip;
                        city = mcsPmtOwnerAddrDto.City;
                        county = mcsPmtOwnerAddrDto.County;
                        country = mcsPmtOwnerAddrDto.Country;
                        province = mcsPmtOwnerAddrDto.Jur;
                    }

                    DataRow drow = dopr.NewRow();
                    
                    drow["AccountNo"] = can;
                    PhoneFaxForm phoneNo = new PhoneFaxForm(entClientDto.getBussClient().getBusPhone());
                    string busPhone = Constants.AppUtil.convertPhoneNo2(entClientDto.getBussClient().getBusPhone());
                    drow["PhoneNumber"] = Constants.AppUtil.convertPhoneNo2(entClientDto.getBussClient().getBusPhone());
                    drow["PhoneExt"] = StringUtil.isNotEmpty(entClientDto.getBussClient().getBusPhoneExt()) ? entClientDto.getBussClient().getBusPhoneExt() : string.Empty;
                    drow["OwnerNameDV"] = entClientDto.getBussClient().BussName;
                    drow["OwnerNameRV"] = entClientDto.getBussClient().dbaName;
                    drow["PhyAddrline1"] = AddrLine1;
                    drow["City"] = city;
                    drow["State"] = province;
                    // The zip code is only formatted when it is not blank, and the jurisdiction is
                    // passed along to convertZipCode.
                    drow["Zip"] = StringUtil.isNotBlank(ownerzip) ? Constants.AppUtil.convertZipCode(ownerzip, province) : string.Empty;
                    drow["Fax"] = Constants.AppUtil.convertPhoneNo(permitDto.Fax);
                    drow["Email"] = permitDto.EmailAddr;
                    drow["YearDV"] = permitDto.NumberOfPermits;
                    drow["YearRV"] = McsPmtVehSupDto != null ? McsPmtVehSupDto.ModelCcyy : String.Empty;
                    drow["MakeDV"] = McsPmtVehSupDto != null ? McsPmtVehSupDto.Make : String.Empty;
                    drow["VINDV"] = McsPmtVehSupDto != null ? McsPmtVehSupDto.VinId : String.Empty;
                    drow["PlateDV"] = McsPmtVehSupDto != null ? McsPmtVehSupDto.PlateNbr : String.Empty;
                    drow["LesseeDV"] = permitDto.Origin;
                    drow["LesseeRV"] = permitDto.Destination;
                    drow["PaidDate"] = permitDto.ExemtionType;
                    if (StringUtil.equalsIgnoreCase(permitDto.PermitType, "OTA"))
                    {
                        // For OTA permits, a location id or badge number of zero or less prints as
                        // empty instead of "0".
                        drow["PermitOfficeId"] = permitDto.PermitLocId > 0 ? Convert.ToString(permitDto.PermitLocId) : string.Empty;
                        drow["Badge"] = permitDto.BadgeNbr > 0 ? Convert.ToString(permitDto.BadgeNbr) : string.Empty;
                    }
                    else
                    {
                        drow["PermitOfficeId"] = permitDto.OfficeId;
                    }
                    drow["PermitEffDate"] = StringUtil.DateTimeToString(permitDto.PermitEffDate);
                    drow["PermitExpDate"] = StringUtil.DateTimeToString(permitDto.PermitExpDate);
                    drow["PermitNo"] = permitDto.PermitNbr;
                    drow["InvoiceNo"] = permitDto.InvoiceNbr;
                    drow["UnitNo"] = McsPmtVehSupDto != null ? McsPmtVehSupDto.UnitNbr : String.Empty;
                    drow["Type"] = McsPmtVehSupDto != null ? McsPmtVehSupDto.BodyType : String.Empty;
                    // The Permit columns are filled by position in the layout, not by their names.
                    // Here DeclaredGrossWeight gets the permit type's full name and CombinedWeight
                    // gets the raw type code.
                    drow["DeclaredGrossWeight"] = GetPermitFullName(permitDto.PermitType);
                    drow["CombinedWeight"] = permitDto.PermitType;
                    // For types other than OTA and HSP, this column holds the day span in
                    // lowercase words followed by the number in parentheses. Convert.ToInt32
                    // rounds half to even, so a span of 10.5 gives the words for 10 followed by
                    // "(10.5)".
                    if (!StringUtil.equalsIgnoreCaseOr(permitDto.PermitType, "OTA", "HSP"))
                        drow["UnldnWeight"] = string.Format("{0}({1})", StringUtil.AmountInWords(Convert.ToInt32(Nopermit)).ToString().Trim().ToLower(), Nopermit);
                    else
                        drow["UnldnWeight"] = string.Empty;
                    drow["PermitIssueDate"] = StringUtil.DateTimeToString(permitDto.PermitIssueTs);
                    drow["PermittingPerson"] = permitDto.Requestor;
                    drow["RunDate"] = StringUtil.DateToString(System.DateTime.Now);
                    drow["Fee"] = StringUtil.amtToString(entInvoiceDto.InvoiceAmtDueUsd, true);
                    drow["IssuedBy"] = permitDto.CreateUserId;
                    drow["MailAddr"] = McsPmtVehSupDto.UnladenWgt.ToString();
                    if (StringUtil.equalsIgnoreCaseOr(permitDto.PermitType, "OTA", "WIP", "W30"))
                    {
                        drow["InvoiceNo"] = permitDto.WgtIncreasedTo;
                    }
                    else
                    {
                        drow["InvoiceNo"] = string.Empty;
                    }

                    // These writes change the caller's SessionContext and stay in place after the
                    // method returns. They must come before getCommentDtosForIRP, which reads the
                    // account, fleet year and supplement from the context.
                    context.AccountNumber = permitDto.Can;
                    context.setFleetExpCcYy((short)permitDto.FleetExpCcyy);
                    context.setSupplementNbr((short)permitDto.SupNo);
                    commentsList = _CommentQueryService.getCommentDtosForIRP(context, 0, permitDto.PermitType, 0);
                    if (commentsList != null && commentsList.Count > 0)
                    {
                        // The comment texts are joined in list order with no separator between
                        // them.
                        foreach (CommentDtoVO commentObj in commentsList)
                        {
                            cOMbinePermitWeight += commentObj.CommentTxt;
                        }
                    }
                    drow["Comment"] = cOMbinePermitWeight;
                    if (permitDto != null)
                    {
                        // For OTA, this branch overwrites the Fee, UnldnWeight and
                        // PermittingPerson values set above, because the later write to a column
                        // wins.
                        if (StringUtil.equalsIgnoreCase(permitDto.PermitType, "OTA"))
                        {
                            drow["Fee"] = permitDto.OverWeightAmt > 0 ? permitDto.OverWeightAmt.ToString() : "";
                            drow["UnldnWeight"] = permitDto.OverWeightType;
                            drow["PermittingPerson"] = permitDto.DriverName;
                            drow["PhyAddrline2"] = permitDto.Commodity;
                            drow["PhyAddrlineDV2"] = permitDto.CitationNbr;
                        }
                        else
                        {
                            string cdPmt = string.Empty;
                            // The permit type code is placed directly inside an IN clause string.
                            // Only the first matching type record is used, for the issuance limit
                            // and the duration. If no record matches, cdPmt stays empty and
                            // PhyAddrline2 and PhyAddrlineDV2 are left unset.
                            CdPmtTypeDto[] CdPmtTypeDtoList = _PermitQueryService.getPermitTypes(string.Format(" IN('{0}')", permitDto.PermitType)).ToArray();
                            if (CdPmtTypeDtoList != null && CdPmtTypeDtoList.Count() > 0)
                            {
                                cdPmt = Convert.ToString(CdPmtTypeDtoList[0].IssuanceLimit);
                                drow["PhyAddrline2"] = string.Format("{0}({1})", StringUtil.AmountInWords(CdPmtTypeDtoList[0].IssuanceLimit).ToString().Trim().ToLower(), CdPmtTypeDtoList[0].IssuanceLimit);
                                // For example, a record with Duration 1 and a DurationType that
                                // GetFullDuratioName maps to a word gives "FEES(PER 1 " followed
                                // by that word and ")".
                                drow["PhyAddrlineDV2"] = string.Format("FEES(PER {0} {1})", CdPmtTypeDtoList[0].Duration, GetFullDuratioName(CdPmtTypeDtoList[0].DurationType));
                            }
                            // Permits of the same type for this account and this vehicle's VIN in
                            // the effective date's year are fetched. The list is then kept only
                            // for status "A" with no exemption type.
                            List<PermitDto> permitsList = _PermitQueryService.getValidatePermitDtoList(permitDto.PermitType, permitDto.Can, McsPmtVehSupDto.VinId, permitDto.PermitEffDate.Year);
                            if (permitsList != null && permitsList.Count > 0)
                            {
                                permitsList = permitsList.Where(p => StringUtil.equalsIgnoreCase(p.PermitStatus, "A") && StringUtil.isBlank(p.ExemtionType)).ToList();
                                // A blank body type skips the count, so Totalpermit stays 0 and
                                // the text written to VINRV is empty.
                                if (StringUtil.isNotBlank(McsPmtVehSupDto.BodyType))
                                {
                                    // The running total adds permits in list order up to and
                                    // including the one with this permit's invoice number, which
                                    // gives this permit's place among the year's permits.
                                    // Totalpermit starts from zero for each vehicle.
                                    foreach (var permit in permitsList)
                                    {
                                        Totalpermit += permit.NumberOfPermits;
                                        if (permit.InvoiceNbr == permitDto.InvoiceNbr)
                                            break;
                                    }
                                }
                                string wmText = string.Empty;
                                // For example, if the active permits have NumberOfPermits 1, 1 and
                                // 1 and this invoice is the second one, Totalpermit is 2. With an
                                // issuance limit of 3, the text reads "This is permit 2 of 3
                                // allowed…". If no invoice matches, the count covers the whole
                                // list.
                                if (permitsList != null && permitsList.Count > 0 && Totalpermit > 0)
                                {
                                    wmText = string.Format("This is permit {0} of {1} allowed for this vehicle, this calendar year.", Convert.ToString(Totalpermit), cdPmt);
                                }
                                drow["VINRV"] = wmText;
                            }
                        }
                        // The hazardous permit types run this branch after the branches above, so
                        // it replaces VINRV, PhyAddrline2, InvoiceNo, PhyAddrlineDV2 and Email
                        // with shipping, contact and identifier values.
                        if (StringUtil.equalsIgnoreCaseOr(permitDto.PermitType, "HAP", "HSP", "HMP"))
                        {
                            drow["MakeRV"] = permitDto.EpaNbr;
                            drow["PlateRV"] = permitDto.ManifestNbr;
                            drow["VINRV"] = permitDto.ShippingName;
                            drow["PhyAddrline2"] = entClientDto.getBussClient().contactName;
                            // HMP shows the USDOT number and the other two types show the TIN.
                            // Either is zero-padded to nine digits, so 12345 becomes "000012345",
                            // and a value of zero or less shows as empty.
                            if (StringUtil.equalsIgnoreCase(permitDto.PermitType, "HMP"))
                                drow["InvoiceNo"] = entClientDto.usdotNo > 0 ? entClientDto.usdotNo.ToString().PadLeft(9, '0') : string.Empty;
                            else
                                drow["InvoiceNo"] = entClientDto.tin > 0 ? entClientDto.tin.ToString().PadLeft(9, '0') : string.Empty;
                            drow["PhyAddrlineDV2"] = McsPmtVehSupDto.RegJur;
                            drow["Email"] = Constants.UtilSettings.AppUrlPathForEmailNotification;
                        }
                    }

                    dopr.Rows.Add(drow);
                }

                string reportCode = string.Empty;

                // The match is case-sensitive, unlike the equalsIgnoreCase checks above. A
                // lowercase "ota", for instance, falls to the default unladen weight layout.
                switch (permitDto.PermitType)
                {
                    case "OTA":
                        reportCode = Constants.Urls.CrystalRepots.OffLoadTravelPmt;
                        break;
                    case "HSP":
                    case "HAP":
                        reportCode = Constants.Urls.CrystalRepots.HazWastePmt;
                        break;
                    case "HMP":
                        reportCode = Constants.Urls.CrystalRepots.HazMatPmt;
                        break;
                    default:
                        reportCode = Constants.Urls.CrystalRepots.UnladenWeightPmt;
                        break;
                }

                // IsPrintRequired is a class member, so its value stays set after the method
                // returns. It is passed into the export, and the block after the export reads it
                // again.
                IsPrintRequired = ElectronicDeliveryType == "P";

                // The export's bool result is kept as isBussinessClient, and it chooses which of
                // the two message texts is set below.
                isBussinessClient = Constants.AppUtil.reportLoadAndExportToDisk(false, false, reportCode, dsSet, string.Empty, string.Empty, reportName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);

                // When print delivery is chosen but no delivery details are set, an error is added
                // to the caller's errors list.
                if (IsPrintRequired)
                {
                    // When delivery details exist, the class member message is set to GEN1238 or
                    // GEN1134, both formatted with the same resource label. The errors list is
                    // left untouched in that case.
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        if (isBussinessClient)
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblhunterpermit);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblhunterpermit);
                        }
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    }
                }

            }
            catch (Exception e)
            {
                // Any failure, including a null lookup result dereferenced above, is logged and
                // rethrown as a new Exception that keeps the original as its inner exception, so
                // no report path is returned.
                logger.fatal("Exception in EntGenerateReport.GenerateUnladenWeightPmtReport():" + e);
                throw new Exception("Exception in EntGenerateReport.GenerateUnladenWeightPmtReport():" + e.Message, e);
            }

            logger.debug("Exiting EntGenerateReport.GenerateUnladenWeightPmtReport()");
            return reportName;
        }

        /// <summary>
        /// Fills a single Permit row for the permit found by number, code, year, account and
        /// supplement. The vehicle fields come from the first vehicle only, the amounts come from
        /// the invoice's CAD total, and the layout is always the unladen weight report.
        /// </summary>
        public string GenerateUnladenWeightPmtReport(int can, string permitNbr, int permitYear, string permitCode, int suppNo, AppErrors errors, SessionContext context)
        {
            logger.debug("Entering EntGenerateReport.GenerateUnladenWeightPmtReport()");

            string path = ReportFolderPath.Enterprise.UnladenWeightReportpdfFilePath;
            string reportName = string.Format("{0}{1}_{2}_{3}_{4}", path, permitNbr, can, System.DateTime.Now.ToString("yyyyMMdd"), System.DateTime.Now.ToString("HHmmssfff"));
            // A null context gives an empty user id for the file name. Elsewhere this method does
            // not use the context.
            reportName = appUtil.getReportFileName(reportName, CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());
            bool isBussinessClient = false;
            AppErrors appErrors = new AppErrors();

            try
            {
                if (!Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                DataSet dsSet = new System.Data.DataSet();
                dsSet.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));



                EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(can);
                PermitDto permitDto = _PermitQueryService.getPermitDto(permitNbr, permitCode, permitYear, can, suppNo);

                McsPmtOwnerAddrDto mcsPmtOwnerAddrDto = new McsPmtOwnerAddrDto();
                // The fallback to "M" happens only when the "P" lookup returns null. A "P" record
                // whose fields are all blank is used as it is, which differs from the older
                // method's check.
                mcsPmtOwnerAddrDto = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(can, Convert.ToInt16(permitDto.FleetExpCcyy), Convert.ToInt16(suppNo), Convert.ToChar("P"));
                if (mcsPmtOwnerAddrDto == null)
                    mcsPmtOwnerAddrDto = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(can, Convert.ToInt16(permitDto.FleetExpCcyy), Convert.ToInt16(suppNo), Convert.ToChar("M"));


                AdminFeeDto adminFeeDto = _AdminFeeQueryService.FeatchRecordByFeeType("UWT");

                // The invoice comes straight from the permit's own InvoiceNbr, and its CAD amount
                // due is used for both the comment text and the Fee column.
                EntInvoiceDto entInvoiceDto = _EntInvoiceDao.fetchInvDtls(permitDto.InvoiceNbr, "");
                List<McsPmtVehSupDto> mcsPmtVehSupDtoLst = _McsPmtVehSupDao.getMcsPmtVehSupDtoListByVin(permitDto.Can, (short)permitDto.FleetExpCcyy, (short)permitDto.FleetNbr, (short)permitDto.SupNo, string.Empty);

                string fee = adminFeeDto.GetFee().ToString();
                double days = 0;

                if (permitDto != null)
                {
                    DateTime ExpDate = StringUtil.ConvertToDateTime(permitDto.PermitEffDate);
                    DateTime EffDate = StringUtil.ConvertToDateTime(permitDto.PermitExpDate);
                    days = (EffDate - ExpDate).TotalDays;
                    days++;
                }
                double noOfTrip = Math.Ceiling(days / 10);
                double Totalfee = noOfTrip * StringUtil.ConvertToDouble(fee);

                string comment = string.Empty;
                // A CredLangPref of exactly "E" selects the English text. Any other value,
                // including null, selects the French text.
                if(Object.Equals(entClientDto.CredLangPref, "E"))
                {
                    comment = "The cost of this permit is $" + StringUtil.amtToString(entInvoiceDto.InvoiceAmtDueCad, true) + ". The permit is valid for 10 days only and must be carried in the vehicle. This \npermit is non-transferable.  Operation authorized at unladen weight only. This permit authorizes the operation of \nthis vehicle on the highways of Elreria subject to legal size and weight limitations and the highways of all \nmember jurisdictions of the International Registration Plan (IRP).  Any questions regarding this registration \nshould be directed to:";
                }
                else
                {
                    // In the French text, each period in the formatted amount becomes a comma, so
                    // an amount written as 25.00 shows as 25,00 and is placed before " $".
                    String test = StringUtil.amtToString(entInvoiceDto.InvoiceAmtDueCad, true).Replace('.', ',');
                    comment = "Le coût de ce permis est de " + test + " $. Le permis est valide pour 10 jours seulement et doivent être transportés dans le véhicule.  permis n'est pas transférable.\n Opération autorisée poids à vide seulement. Ce permis autorise l'exploitation d'\nce véhicule sur les routes de l'Elreria sous réserve de la taille légale et limites de poids et les routes de tous les \njuridictions membres de l'International Registration Plan (IRP). Toutes les questions concernant cette inscription \ndoivent être adressées à:";
                }


                DataTable dopr = dsSet.Tables["Permit"];


                DataRow drow = dopr.NewRow();

                drow["AccountNo"] = can;
                PhoneFaxForm phoneNo = new PhoneFaxForm(entClientDto.getBussClient().getBusPhone());
                // Each non-empty later part of the phone number gets a leading hyphen, and an
                // empty part adds nothing. Parts "555", "123" and "4567" give "555-123-4567", and
                // a missing third part gives "555-123".
                drow["PhoneNumber"] = phoneNo.getFirstNum()
                                        + (StringUtil.isEmpty(phoneNo.getSecNum()) ? phoneNo.getSecNum() : "-" + phoneNo.getSecNum())
                                        + (StringUtil.isEmpty(phoneNo.getThrdNum()) ? phoneNo.getThrdNum() : "-" + phoneNo.getThrdNum());
                drow["PhoneExt"] = entClientDto.getBussClient().busPhoneExt;
                // The nested conditional gives an empty string both when the vehicle list is empty
                // and when its first entry is null. The same pattern repeats for year, make, VIN,
                // plate and unit number.
                drow["OwnerNameDV"] = mcsPmtVehSupDtoLst.Count >= 1 ? mcsPmtVehSupDtoLst[0] != null ? mcsPmtVehSupDtoLst[0].OwnerName : string.Empty : string.Empty;
                // The owner address is read for address type "P", with type "M" used when "P" is
                // missing; when neither exists this line throws.
                drow["PhyAddrline1"] = mcsPmtOwnerAddrDto.AddrLine1 + "," + mcsPmtOwnerAddrDto.City;
                // This line formats the zip code for the jurisdiction, then adds the jurisdiction
                // and the country code derived from it. For example, a zip Z, jurisdiction J and
                // country code C give "Z, J, C".
                drow["PhyAddrline2"] = Constants.AppUtil.convertZipCode(mcsPmtOwnerAddrDto.Zip, mcsPmtOwnerAddrDto.Jur) + ", " + mcsPmtOwnerAddrDto.Jur + ", " + Constants.AppUtil.getCountryCode(mcsPmtOwnerAddrDto.Jur);
                drow["YearDV"] = mcsPmtVehSupDtoLst.Count >= 1 ? mcsPmtVehSupDtoLst[0] != null ? mcsPmtVehSupDtoLst[0].ModelCcyy : String.Empty : String.Empty;

                drow["MakeDV"] = mcsPmtVehSupDtoLst.Count >= 1 ? mcsPmtVehSupDtoLst[0] != null ? mcsPmtVehSupDtoLst[0].Make : String.Empty : String.Empty;
                drow["VINDV"] = mcsPmtVehSupDtoLst.Count >= 1 ? mcsPmtVehSupDtoLst[0] != null ? mcsPmtVehSupDtoLst[0].VinId : String.Empty : String.Empty;
                drow["PlateDV"] = mcsPmtVehSupDtoLst.Count >= 1 ? mcsPmtVehSupDtoLst[0] != null ? mcsPmtVehSupDtoLst[0].PlateNbr : String.Empty : String.Empty;
                drow["LesseeRV"] = permitDto.Lessor;
                
                drow["PermitOfficeId"] = permitDto.OfficeId;
                
                drow["PermitEffDate"] = StringUtil.DateToString(permitDto.PermitEffDate);
                drow["PermitExpDate"] = StringUtil.DateToString(permitDto.PermitExpDate);
                drow["PermitNo"] = permitDto.PermitNbr;
                drow["InvoiceNo"] = permitDto.InvoiceNbr; 
                drow["UnitNo"] = mcsPmtVehSupDtoLst.Count >= 1 ? mcsPmtVehSupDtoLst[0] != null ? mcsPmtVehSupDtoLst[0].UnitNbr : String.Empty : String.Empty;
                // Unlike the text columns, the unladen weight falls back to 0 rather than an empty
                // string when there is no first vehicle.
                drow["UnldnWeight"] = mcsPmtVehSupDtoLst.Count >= 1 ? mcsPmtVehSupDtoLst[0] != null ? mcsPmtVehSupDtoLst[0].UnladenWgt : 0 : 0;
                
                drow["PermitIssueDate"] = StringUtil.DateTimeToString(permitDto.PermitIssueTs);
                drow["PermittingPerson"] = permitDto.Requestor;
                drow["Comment"] = comment;
                drow["RunDate"] = StringUtil.DateToString(System.DateTime.Now);
                // The Fee column and the amount in the comment text are formatted the same way
                // from the same CAD amount.
                drow["Fee"] = StringUtil.amtToString(entInvoiceDto.InvoiceAmtDueCad, true);
               
                
                dopr.Rows.Add(drow);

                // The layout does not depend on the permit code here, so every permit type is
                // printed with the unladen weight report.
                string reportCode = Constants.Urls.CrystalRepots.UnladenWeightPmt;

                IsPrintRequired = ElectronicDeliveryType == "P";

                isBussinessClient = Constants.AppUtil.reportLoadAndExportToDisk(false, false, reportCode, dsSet, string.Empty, string.Empty, reportName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);

                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        if (isBussinessClient)
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblhunterpermit);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblhunterpermit);
                        }
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    }
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntGenerateReport.GenerateUnladenWeightPmtReport():" + e);
                throw new Exception("Exception in EntGenerateReport.GenerateUnladenWeightPmtReport():" + e.Message, e);
            }

            logger.debug("Exiting EntGenerateReport.GenerateUnladenWeightPmtReport()");
            return reportName;
        }


    }
}
