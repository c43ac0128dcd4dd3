/*
 * Builds the error-correction invoice PDF for the fleet, supplement and correction sequence held
 * in the session context, and returns the path of the written file. The single method reads the
 * supplement, correction, fleet, address, invoice and fee records through the DAO fields of the
 * partial class, and totals the fee amounts in local decimals. It copies those values into rows of
 * tables in a DataSet whose shape comes from an XSD schema. The Canadian and U.S. jurisdiction
 * sections are filled through AddJurTableValues, which updates running totals passed by ref. The
 * filled DataSet is exported with an English or French report template chosen from the fleet's
 * language preference, and any exception is logged and rethrown wrapped.
 */
using IRPDataLayer.Standard.Dao;
using IRPDataLayer.ErrorCorrection.Dao;
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Interface;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto;

using Utility.Standard.Vo;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPServiceLayer.Standard.Util
{
    /// <summary>
    /// GenerateReport class is used  to generate various reports present in IRP suite
    /// </summary>
    public partial class GenerateReport
    {
        /// <summary>
        /// This function creates a PDF of the Supplement Invoice
        /// </summary>
        /// <param name="irpSessionContext">common session parameters</param>
        /// <returns>path of the pdf file that is stored.</returns>
        public string generateErrorCorrectionInvoiceReport(SessionContext irpSessionContext)
        {
            string StrFolderPath = string.Empty;
            string fileName = string.Empty;
            // All key parts come from the session context. The current supplement number selects
            // the supplement being invoiced, while the old supplement number is only printed in
            // the two summary tables.
            int AccountNumber = irpSessionContext.getAccountNumber();
            short FleetNumber = irpSessionContext.getFleetNumber();
            short FleetExpMM = irpSessionContext.getFleetExpMm();
            short FleetExpYY = irpSessionContext.getFleetExpCcYy();
            short S_suppNumber = irpSessionContext.getSupplementNbr();
            short O_suppNumber = irpSessionContext.getOldSupplementNbr();
            // CurrentCorSequence selects the correction fee rows. It is later narrowed to short
            // with Convert.ToInt16, which throws OverflowException above 32767.
            int CurrentCorSequence = irpSessionContext.getCorUid();
            int NoOfPowerUnit = 0;
            int NoOfBuses = 0;
            SupplementDto SuppDto = null;
            FleetDto FltDto = null;
            Utility.Standard.Dto.Errorcorrection.CorrectionDto correctionDto = null;

            // Running totals all start at zero, so a fee type with no rows prints as a zero
            // amount. CP and NDU come from vehicle fees with codes C and U, A comes from ADM
            // supplement fees, and the rest come from the fee-type codes matched in the two fee
            // loops.
            decimal CP = new decimal(0.00);
            decimal A = new decimal(0.00);
            decimal NDU = new decimal(0.00);
            decimal dec_HST1 = new decimal(0.00);
            decimal hst8 = new decimal(0.00);
            decimal RST13 = new decimal(0.00);
            decimal dec_ADMFEE = new decimal(0.00);
            decimal dec_DFCC = new decimal(0.00);
            decimal dec_ETRTOLLS = new decimal(0.00);
            decimal dec_NSFC = new decimal(0.00);
            decimal dec_PEN = new decimal(0.00);
            decimal dec_NSPC = new decimal(0.00);

            string FleetIRP = "";
            string StrReportPath = "";
            try
            {
                // This folder path is concatenated directly with the file name when the report
                // path is built, so the setting must end with a directory separator.
                StrFolderPath = ReportFolderPath.IRP.ErrorcorrectionpdfReportFilePath;
                // The base name joins account, fleet, fleet expiry year and supplement number with
                // underscores and appends the local time down to milliseconds. For example,
                // account 1234, fleet 5, year Y and supplement 2 give ErroCorrInvoice_1234_5_Y_2_
                // followed by the timestamp, which makes repeated runs unlikely to share a name.
                fileName = "ErroCorrInvoice_" + AccountNumber.
                    ToString() + "_" + FleetNumber.ToString() + "_" + FleetExpYY.ToString()
                        + "_" + S_suppNumber.ToString() + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");

                // getReportFileName replaces the base name using the PDF suffix and the user id.
                // The as-cast yields null when the context is not a BaseSessionContext, and
                // reading UserId then throws, which the catch block wraps.
                fileName = appUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, (irpSessionContext as BaseSessionContext).UserId);
                // Creates the output folder on first use so the export step can write into it.
                if (!Directory.Exists(StrFolderPath))
                {
                    Directory.CreateDirectory(StrFolderPath);
                }

                // The supplement is looked up by the full fleet key plus supplement number. The
                // next line dereferences it at once, so a missing supplement ends in an exception
                // that the catch block rewraps.
                SuppDto = _supplementDao.getSupplement(AccountNumber, FleetNumber, FleetExpYY, FleetExpMM, S_suppNumber);
                // Correction details are keyed by the UId of the supplement just read, not by the
                // session's correction sequence.
                correctionDto = _correctionDao.getCorDetails(SuppDto.getUId());
                FltDto = _fleetDao.fetchFleet(AccountNumber, FleetNumber, FleetExpYY, FleetExpMM);
                // Only the vehicle counts sit inside this null check. Later lines read FltDto
                // directly, so a missing fleet also ends in the catch block.
                if (FltDto != null)
                {
                    FleetIRP = FltDto.getDba().ToUpper();
                    // The power-unit count passes these operation types together with the AXF and
                    // DEV list, and the bus count below reuses the same list with only BS.
                    // NoOfPowerUnit is then reassigned from fetchVehicleSuppCount, and that last
                    // value is the one the invoice prints.
                    string[] OperationTyp = { "TK", "TR", "TT", "WR" };
                    List<string> TrlTrcOperTyp = new List<string>();
                    TrlTrcOperTyp.Add("AXF");
                    TrlTrcOperTyp.Add("DEV");
                    NoOfPowerUnit = _vehicleSupplementDao.fetchVehicleSuppCountInv(AccountNumber, FleetNumber, FleetExpYY, FltDto.getFltExpMonth(), S_suppNumber, TrlTrcOperTyp, null, null, OperationTyp);
                    OperationTyp = new string[] { "BS" };
                    NoOfBuses = _vehicleSupplementDao.fetchVehicleSuppCountInv(AccountNumber, FleetNumber, FleetExpYY, FltDto.getFltExpMonth(), S_suppNumber, TrlTrcOperTyp, null, null, OperationTyp);
                    NoOfPowerUnit = _vehicleSupplementDao.fetchVehicleSuppCount(AccountNumber, FleetNumber, FleetExpYY, FltDto.getFltExpMonth(), S_suppNumber);
                }

                //vehicle Supplement Fees
                Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto[] SupFee = _correctionSupplementFeeDao.getSuppFeeFor(AccountNumber, FleetNumber, FleetExpYY, FleetExpMM, CurrentCorSequence);
                // admCounted records whether this first pass over the correction's supplement fees
                // found any ADM row. The second fee loop checks it so that ADM amounts are not
                // added into A a second time.
                bool admCounted = false;
                for (int i_count = 0; SupFee != null && i_count < SupFee.Length; i_count++)
                {
                    // PEN is matched exactly here, so case and spaces must agree, while ADM below
                    // is matched ignoring case. Both tests compare the raw, untrimmed fee type.
                    if (SupFee[i_count].getAdmFeeType() == "PEN")
                    {
                        dec_PEN += SupFee[i_count].getAdmFeeM();
                    }

                    // An ADM match sets admCounted even when its amount is zero, which still stops
                    // the second loop from adding ADM rows.
                    if (StringUtil.equalsIgnoreCase(SupFee[i_count].getAdmFeeType(), "ADM"))
                    {
                        A += SupFee[i_count].getAdmFeeM();
                        admCounted = true;
                    }
                }

                //vehicle Fees
                CP = StringUtil.ConvertToDecimal(_correctionVehicleFeeDao.getVehiclesFeesAllOneforCorrection(AccountNumber, FleetNumber, FleetExpYY, FleetExpMM, Convert.ToInt16(CurrentCorSequence), "C", null));
                // CP and NDU are the correction's vehicle fees under codes C and U. The sequence
                // is narrowed to short for these calls, and StringUtil.ConvertToDecimal turns each
                // DAO result into a decimal.
                NDU = StringUtil.ConvertToDecimal(_correctionVehicleFeeDao.getVehiclesFeesAllOneforCorrection(AccountNumber, FleetNumber, FleetExpYY, FleetExpMM, Convert.ToInt16(CurrentCorSequence), "U", null));
                AddressDto addressDto = _addressDao.getAddress(AccountNumber, "M",
                    "I",
                    FleetNumber, FleetExpYY);

                String StrFleetExpiryDate = "";
                // The fleet expiry parts go through a string round trip to short. new DateTime
                // below throws ArgumentOutOfRangeException if the stored day does not exist in
                // that month, for example day 31 in month 4.
                short year = Convert.ToInt16(FltDto.getFltExpYear().ToString());
                short month = Convert.ToInt16(FltDto.getFltExpMonth().ToString());
                short day = Convert.ToInt16(FltDto.getFltExpDay().ToString());
                short year1 = Convert.ToInt16(SuppDto.getSuppEffDate().ToString("yyyy"));
                short month1 = Convert.ToInt16(SuppDto.getSuppEffDate().ToString("MM"));

                StrFleetExpiryDate = StringUtil.DateToString(new DateTime(year, month, day));

                if (addressDto == null)
                {
                    //Address not found in Registration Address
                    //Get the address from Address where type = "P" and status = "I"
                    addressDto = _addressDao.getAddress(AccountNumber, "P",
                                                        "I",
                                                        FleetNumber, FleetExpYY);

                }

                string Address = "";
                string Address1 = "";
                string Address2 = "";
                // addressDto is read without a null check, so an account with neither address type
                // fails here and lands in the catch block.
                Address = addressDto.Line1;
                // A blank second address line moves the city, jurisdiction and formatted ZIP up to
                // the second printed line and leaves the third empty. Otherwise the second line
                // carries the street continuation prefixed with a comma, and the city line drops
                // to the third.
                if (addressDto.Line2 == null || addressDto.Line2 == string.Empty)
                {
                    Address1 = addressDto.CityDesc + "  " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                    Address2 = "";
                }
                else
                {
                    Address1 = ", " + addressDto.Line2.Trim();
                    Address2 = addressDto.CityDesc + "  " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                }

                string OfficeId = "";

                // The invoice details are stored in the _entInvoiceDto field rather than a local,
                // so the instance keeps them after this call. The fleet section reads its OfficeId
                // later.
                _entInvoiceDto = _entInvoiceDao.fetchInvDtls(SuppDto.getInvoiceNbrInd(), "");


                if (StringUtil.equalsIgnoreCaseOr(SuppDto.getSuppStateInd(), "P", "C", "R"))
                {
                    OfficeId = _entInvoiceDto.getLastUpdUserId();

                }


                //ECUI 3.297: telling number of months of credit we are given
                //multiply by 12 to go from years to months
                int numMonthCreditYear = (FltDto.getFltExpYear() - Convert.ToInt16(SuppDto.getSuppEffDate().ToString("yyyy"))) * 12;

                //To months never fractional because start day always first of month
                //always includes restart missing months
                int iNoOfRegMonths = (Convert.ToInt32(FltDto.getFltExpMonth()) + (numMonthCreditYear + 1
                    - Convert.ToInt16(SuppDto.getSuppEffDate().ToString("MM"))));

                // iNoOfRegMonths, computed just above, counts the months from the effective month
                // through the expiry month inclusive. For example, effective month 11 with expiry
                // month 3 of the next year gives 1 × 12 = 12 credit months, then 3 + 12 + 1 − 11 =
                // 5. The supplement type description comes from the SUPPTYPE code table in French
                // only when the fleet prefers French, and in English otherwise.
                String SuppType = StringUtil.equalsIgnoreCase(FltDto.CredLangPref, LanguagePreferences.FRENCH)
                       ? _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", SuppDto.getSuppTypeInd(),
                         LanguagePreferences.FRENCH)
                       : _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", SuppDto.getSuppTypeInd(),
                         LanguagePreferences.ENGLISH);
                String SuppTypeLocal = SuppType.Trim();

                //Add reports

                var DS_OnlinePayInvoice = new System.Data.DataSet();
                // The schema defines every table read below. A table name missing from the XSD
                // returns null from Tables, and the NewRow call that follows then throws. Each row
                // is created here but added to its table only after its columns are set.
                DS_OnlinePayInvoice.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

                DataTable dtOnlinePayInvoice = DS_OnlinePayInvoice.Tables["ReportInfo"];
                DataRow drOnlinePayInvoice = dtOnlinePayInvoice.NewRow();

                DataTable dtOnlinePayAccountInfo = DS_OnlinePayInvoice.Tables["AccountInfo"];
                DataRow drOnlinePayAccountInfo = dtOnlinePayAccountInfo.NewRow();

                DataTable dtOnlinePayFleetInfo = DS_OnlinePayInvoice.Tables["FleetInfo"];
                DataRow drOnlinePayFleetInfo = dtOnlinePayFleetInfo.NewRow();

                DataTable dtOnlinePayJurInfo = DS_OnlinePayInvoice.Tables["JurInfo"];
                DataRow drOnlinePayJurInfo = dtOnlinePayJurInfo.NewRow();

                DataTable dtOnlinePayInvoiceInfo = DS_OnlinePayInvoice.Tables["InvoiceInfo"];
                DataRow drOnlinePayInvoiceInfo = dtOnlinePayInvoiceInfo.NewRow();

                DataTable dtOnlinePayFeesInfo = DS_OnlinePayInvoice.Tables["FeesInfo"];
                DataRow drOnlinePayFeesInfo = dtOnlinePayFeesInfo.NewRow();

                DataTable OnlinePayComment = DS_OnlinePayInvoice.Tables["Comment"];

                DataTable dtOnlinePayVehicleInfo = DS_OnlinePayInvoice.Tables["VehicleInfo"];
                DataRow drOnlinePayVehicleInfo = dtOnlinePayVehicleInfo.NewRow();

                DataTable dtSummaryLedger = DS_OnlinePayInvoice.Tables["SummaryLedger"];
                DataRow drdtSummaryLedger = dtSummaryLedger.NewRow();

                DataTable dtSuppInfo = DS_OnlinePayInvoice.Tables["SuppInfo"];
                DataRow drdtSuppInfo = dtSuppInfo.NewRow();

                DataTable dtSummaryRefund = DS_OnlinePayInvoice.Tables["SummaryRefund"];
                DataRow drdtSummaryRefund = dtSummaryRefund.NewRow();

                // Headers are French only for a French preference, so any other value, including
                // an unset one, gets English. The jurisdiction labels and the template choice
                // further down test for English instead, so there any other value gets French.
                drOnlinePayInvoice["Header1"] = StringUtil.equalsIgnoreCase(FltDto.CredLangPref, LanguagePreferences.FRENCH)
                                                   ? "AVIS CONCERNANT LES FRAIS DE l'IRP – ELRERIA"
                                                   : "ELRERIA IRP FEE NOTICE";
                drOnlinePayInvoice["Header2"] = StringUtil.equalsIgnoreCase(FltDto.CredLangPref, LanguagePreferences.FRENCH)
                                                   ? "SERVICES AUX TRANSPORTEURS ROUTIERS"
                                                   : "MOTOR CARRIER SERVICES";
                drOnlinePayInvoice["Hst"] = utilSettings.ONHstNumber;
                drOnlinePayInvoice["Key1"] = "";
                dtOnlinePayInvoice.Rows.Add(drOnlinePayInvoice);

                drOnlinePayAccountInfo["MailingAddr1"] = Address;
                drOnlinePayAccountInfo["MailingAddr2"] = Address1;
                drOnlinePayAccountInfo["MailingAddr3"] = Address2;
                drOnlinePayAccountInfo["AccountInfoCan"] = AccountNumber.ToString();
                drOnlinePayAccountInfo["DBAName"] = FltDto.getDba();
                drOnlinePayAccountInfo["Key1"] = "";
                // The OwnerName column carries a Y or N flag taken from IsFRPFleet rather than a
                // name.
                drOnlinePayAccountInfo["OwnerName"] = irpSessionContext.IsFRPFleet ? "Y" : "N";
                dtOnlinePayAccountInfo.Rows.Add(drOnlinePayAccountInfo);

                // These columns use fixed-width padding: fleet 7 prints as 007, and the RIN is
                // padded to nine digits.
                drOnlinePayFleetInfo["FleetNo"] = FleetNumber.ToString("000");
                drOnlinePayFleetInfo["FlRin"] = FltDto.FlFleetRin.ToString("000000000");
                drOnlinePayFleetInfo["SuppNo"] = S_suppNumber.ToString();
                DateTime dRenewDate = new DateTime(FltDto.getFltExpYear(),
                                              FltDto.getFltExpMonth(),
                                              FltDto.getFltExpDay());
                drOnlinePayFleetInfo["FleetExpDt"] = StrFleetExpiryDate;
                drOnlinePayFleetInfo["SuppEffDate"] = StringUtil.DateToString(SuppDto.getSuppEffDate());
                drOnlinePayFleetInfo["RegName"] = FltDto.getRegistrationName();
                // The operation type is trimmed and MILEAGE is shown as DISTANCE, so description X
                // with MILEAGE gives X (DISTANCE). The vehicle section repeats this same text.
                drOnlinePayFleetInfo["SuppType"] = SuppTypeLocal + " (" + correctionDto.getOperationType().Trim().Replace("MILEAGE", "DISTANCE") + ")";
                drOnlinePayFleetInfo["NumberRegMonths"] = iNoOfRegMonths;
                drOnlinePayFleetInfo["NoPowerVehicle"] = NoOfPowerUnit;
                drOnlinePayFleetInfo["NoBuses"] = NoOfBuses;
                // To Print Fleet year in Registration Year field instead of Supplement year
                drOnlinePayFleetInfo["RegYear"] = FleetExpYY.ToString();
                drOnlinePayFleetInfo["OfficeId"] = _entInvoiceDto.OfficeId;
                drOnlinePayFleetInfo["Key1"] = "";
                // The exchange rate falls back to BaseTrlFeeM only when the supplement's
                // ExchangeRate is zero and the text of BaseTrlFeeM is not blank. Any non-zero rate
                // is printed as is.
                drOnlinePayFleetInfo["ExchangeRate"] = SuppDto.ExchangeRate != Convert.ToDecimal(0.000000) || !StringUtil.isNotBlank(SuppDto.BaseTrlFeeM.ToString()) ? SuppDto.ExchangeRate : SuppDto.BaseTrlFeeM;
                dtOnlinePayFleetInfo.Rows.Add(drOnlinePayFleetInfo);

                drOnlinePayInvoiceInfo["InvoiceNo"] = SuppDto.getInvoiceNbrInd().ToString();
                drOnlinePayInvoiceInfo["InvoiceDt"] = StringUtil.DateToString(SuppDto.getInvoiceD());
                drOnlinePayInvoiceInfo["Key1"] = "";
                dtOnlinePayInvoiceInfo.Rows.Add(drOnlinePayInvoiceInfo);

                //fees
                if (FltDto != null)
                {
                    // The second fee pass reads supplement fee details for the correction
                    // sequence, using the year parsed from the fleet expiry and the fleet's expiry
                    // month. It sorts each amount by its trimmed fee type into one total, and fee
                    // types not listed are ignored.
                    Utility.Standard.Dto.IRP.SuppFeeDto[] supplementfeedetails = _correctionSupplementFeeDao.getSupplementFeeDetail(AccountNumber, FleetNumber, year, FltDto.getFltExpMonth(), CurrentCorSequence);
                    if (supplementfeedetails != null)
                    {
                        for (int i_count = 0; i_count < supplementfeedetails.Length; i_count++)
                        {
                            // Unlike the first pass, this loop trims the fee type and compares
                            // "ADM" case-sensitively. ADM rows already counted in the first pass are not added again.
                            if (supplementfeedetails[i_count].getAdmFeeType().Trim() == "ADM" && !admCounted)
                            {
                                A += supplementfeedetails[i_count].getAdmFeeM();
                            }
                            // HST for PEI, NS, NB and NL Effective 20/07/2013        
                            if (supplementfeedetails[i_count].getAdmFeeType().Trim() == "01H")
                            {
                                dec_HST1 += supplementfeedetails[i_count].getAdmFeeM();
                            }
                            else if (supplementfeedetails[i_count].getAdmFeeType().Trim() == "08H")
                            {
                                hst8 += supplementfeedetails[i_count].getAdmFeeM();
                            }
                            else if (supplementfeedetails[i_count].getAdmFeeType().Trim() == "RST")
                            {
                                RST13 += supplementfeedetails[i_count].getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(supplementfeedetails[i_count].getAdmFeeType().Trim(), "NSA", "PEN"))
                            {
                                // NSA and PEN are matched ignoring case and share one total. Every
                                // other code in this chain must match exactly after trimming.
                                dec_ADMFEE += supplementfeedetails[i_count].getAdmFeeM();
                            }
                            else if (supplementfeedetails[i_count].getAdmFeeType().Trim() == "DFC")
                            {
                                dec_DFCC += supplementfeedetails[i_count].getAdmFeeM();
                            }
                            else if (supplementfeedetails[i_count].getAdmFeeType().Trim() == "TLL")
                            {
                                dec_ETRTOLLS += supplementfeedetails[i_count].getAdmFeeM();
                            }
                            else if (supplementfeedetails[i_count].getAdmFeeType().Trim() == "NSF")
                            {
                                dec_NSFC += supplementfeedetails[i_count].getAdmFeeM();
                            }
                            else if (supplementfeedetails[i_count].getAdmFeeType().Trim() == "NSP")
                            {
                                dec_NSPC += supplementfeedetails[i_count].getAdmFeeM();
                            }
                        }
                    }
                }

                // NDAFOT is the full amount due: vehicle fee CP, admin fee A, the manual
                // adjustment and every tax and extra-fee total, but not NDU. For example, CP 100,
                // A 10, a manual adjustment of −5 and HST1 of 13, with the rest zero, give 118.
                decimal ManAmt = SuppDto.getManualAdjAmt();
                decimal NDAFOT = CP + A + ManAmt + dec_HST1 + hst8 + RST13 + dec_ADMFEE + dec_DFCC + dec_ETRTOLLS + dec_NSFC + dec_NSPC;


                drOnlinePayFeesInfo["NetAmtDueUsRound"] = StringUtil.amtToString(NDU, true);
                drOnlinePayFeesInfo["OtherAdminFees"] = StringUtil.amtToString(A, true);
                // NetAmtDueUs prints NDU plus A with a leading asterisk. AmtPaidUs rounds that
                // same sum to whole units with halves away from zero, so 12.50 becomes 13 and
                // −12.50 becomes −13.
                drOnlinePayFeesInfo["NetAmtDueUs"] = "*" + StringUtil.amtToString(NDU + A, true);

                drOnlinePayFeesInfo["AmtPaidUs"] = StringUtil.amtToString(Math.Round(NDU + A, MidpointRounding.AwayFromZero), true);
                drOnlinePayFeesInfo["TotAdminFee"] = StringUtil.amtToString(CP, true);
                drOnlinePayFeesInfo["AdminFee"] = StringUtil.amtToString(A, true);
                drOnlinePayFeesInfo["ManAdjAmt"] = StringUtil.amtToString(SuppDto.getManualAdjAmt(), true);
                drOnlinePayFeesInfo["NetAmtDue"] = "*" + StringUtil.amtToString(NDAFOT, true);

                // CheckAmount carries the NSF total, and Penalty10 below carries the NSP total.
                drOnlinePayFeesInfo["CheckAmount"] = StringUtil.amtToString(dec_NSFC, true);

                drOnlinePayFeesInfo["HST1"] = StringUtil.amtToString(dec_HST1, true);
                drOnlinePayFeesInfo["HST8"] = StringUtil.amtToString(hst8, true);
                drOnlinePayFeesInfo["RST13"] = StringUtil.amtToString(RST13, true);

                drOnlinePayFeesInfo["AdministrationFee"] = StringUtil.amtToString(dec_ADMFEE, true);
                drOnlinePayFeesInfo["DFCC"] = StringUtil.amtToString(dec_DFCC, true);
                drOnlinePayFeesInfo["ETRtolls407"] = StringUtil.amtToString(dec_ETRTOLLS, true);

                drOnlinePayFeesInfo["Key1"] = "";
                drOnlinePayFeesInfo["Penalty10"] = StringUtil.amtToString(dec_NSPC, true);

                dtOnlinePayFeesInfo.Rows.Add(drOnlinePayFeesInfo);

                //Adding Comments
                int iCommentType = -1;
                // Minus one is passed for both the comment index and the comment type, with
                // category INV. Each returned comment becomes one Comment row in the returned
                // order, and a null list would throw in the foreach.
                int idxComment = -1;
                IList<Utility.Standard.Vo.Enterprise.CommentDtoVO> Comments = _iCommentQueryService.getCommentDtosForIRP(
                        irpSessionContext, idxComment, "INV", iCommentType);
                foreach (Utility.Standard.Vo.Enterprise.CommentDtoVO CommentDtoVO in Comments)
                {
                    DataRow drOnlinePayComment = OnlinePayComment.NewRow();
                    drOnlinePayComment["Comment"] = CommentDtoVO.CommentTxt.ToString();
                    OnlinePayComment.Rows.Add(drOnlinePayComment);
                }

                //for Canada/usa part in invoice
                decimal DC_KmsK = new decimal(0);
                // These accumulators are passed by ref to AddJurTableValues, and the values it
                // leaves in them are printed on the total rows. The Canadian and U.S. calls share
                // them, and they are not reset here between the two calls.
                decimal DC_KmPer = new decimal(0);
                decimal DC_Dist = new decimal(0);
                decimal DC_DistPer = new decimal(0);
                decimal ECC_CF = new decimal(0.00);
                decimal ECF_USF = new decimal(0.00);
                decimal DC_Fee = new decimal(0.00);
                String Caninadi = string.Empty;
                String FOTal = "";
                String OnlineTile = "";
                String USTotal = "";

                // Labels are English only for an English preference; any other value gets the
                // French labels.
                if (StringUtil.equalsIgnoreCase(FltDto.CredLangPref, LanguagePreferences.ENGLISH))
                {
                    Caninadi = "CANADIAN JURISDICTION(S)";
                    FOTal = "TOTAL CA FEES";
                    OnlineTile = "U.S. JURISDICTION(S)";
                    USTotal = "TOTAL U.S. FEES";
                }
                else
                {
                    Caninadi = "COMPÉTENCE CANADIENNE(S)";
                    FOTal = "TOTAL CA FRAIS";
                    OnlineTile = "COMPÉTENCE États-Unis(S)";
                    USTotal = "TOTAL FRAIS États-Unis";
                }

                String Jurs = string.Empty;


                // Each jurisdiction section is laid out in the same order: a blank spacer row, the
                // section title twice, the rows added by AddJurTableValues, the title again, and
                // then a total row.
                drOnlinePayJurInfo = dtOnlinePayJurInfo.NewRow();
                drOnlinePayJurInfo["Title"] = "";
                dtOnlinePayJurInfo.Rows.Add(drOnlinePayJurInfo);

                drOnlinePayJurInfo = dtOnlinePayJurInfo.NewRow();
                drOnlinePayJurInfo["Title"] = Caninadi;
                Jurs = Caninadi;
                dtOnlinePayJurInfo.Rows.Add(drOnlinePayJurInfo);

                drOnlinePayJurInfo = dtOnlinePayJurInfo.NewRow();
                drOnlinePayJurInfo["Title"] = Caninadi;
                dtOnlinePayJurInfo.Rows.Add(drOnlinePayJurInfo);


                // C selects the Canadian jurisdictions, and Jurs passes the current section title
                // along.
                AddJurTableValues(dtOnlinePayJurInfo, irpSessionContext, "C", ref DC_KmsK, ref DC_KmPer, ref DC_Dist, ref DC_DistPer,
                                  ref ECC_CF, ref ECF_USF, ref DC_Fee, Jurs);
                drOnlinePayJurInfo = dtOnlinePayJurInfo.NewRow();
                drOnlinePayJurInfo["Title"] = Caninadi;
                dtOnlinePayJurInfo.Rows.Add(drOnlinePayJurInfo);

                drOnlinePayJurInfo = dtOnlinePayJurInfo.NewRow();
                drOnlinePayJurInfo["Title"] = FOTal;
                // Convert.ToInt32 on a decimal rounds to the nearest whole number with ties to
                // even, so 1234.5 prints as 1234 and 1235.5 as 1236. Percentages keep five
                // decimals and the fee change keeps four.
                drOnlinePayJurInfo["Distance"] = StringUtil.numberToString(Convert.ToInt32(DC_KmsK));
                drOnlinePayJurInfo["DistPer"] = DC_KmPer.ToString("0.00000");
                drOnlinePayJurInfo["RevDist"] = StringUtil.numberToString(Convert.ToInt32(DC_Dist));
                drOnlinePayJurInfo["RevDistPer"] = DC_DistPer.ToString("0.00000");
                drOnlinePayJurInfo["Fee"] = "*" + StringUtil.amtToString(DC_Fee, true);
                drOnlinePayJurInfo["EcFeesChange"] = ECC_CF.ToString("0.0000");
                drOnlinePayJurInfo["TotalFeesDue"] = "*" + StringUtil.amtToString(ECF_USF, true);

                dtOnlinePayJurInfo.Rows.Add(drOnlinePayJurInfo);


                drOnlinePayJurInfo = dtOnlinePayJurInfo.NewRow();
                drOnlinePayJurInfo["Title"] = "";
                dtOnlinePayJurInfo.Rows.Add(drOnlinePayJurInfo);

                drOnlinePayJurInfo = dtOnlinePayJurInfo.NewRow();
                drOnlinePayJurInfo["Title"] = OnlineTile;
                Jurs = OnlineTile;
                dtOnlinePayJurInfo.Rows.Add(drOnlinePayJurInfo);

                drOnlinePayJurInfo = dtOnlinePayJurInfo.NewRow();
                drOnlinePayJurInfo["Title"] = OnlineTile;
                dtOnlinePayJurInfo.Rows.Add(drOnlinePayJurInfo);


                // Same as the Canadian call but with U for the U.S. jurisdictions, writing into
                // the same ref accumulators.
                AddJurTableValues(dtOnlinePayJurInfo, irpSessionContext, "U", ref DC_KmsK, ref DC_KmPer, ref DC_Dist, ref DC_DistPer,
                                  ref ECC_CF, ref ECF_USF, ref DC_Fee, Jurs);
                drOnlinePayJurInfo = dtOnlinePayJurInfo.NewRow();
                drOnlinePayJurInfo["Title"] = OnlineTile;
                dtOnlinePayJurInfo.Rows.Add(drOnlinePayJurInfo);

                drOnlinePayJurInfo = dtOnlinePayJurInfo.NewRow();
                drOnlinePayJurInfo["Title"] = USTotal;
                drOnlinePayJurInfo["Distance"] = StringUtil.numberToString(Convert.ToInt32(DC_KmsK));
                drOnlinePayJurInfo["DistPer"] = DC_KmPer.ToString("0.00000");
                drOnlinePayJurInfo["RevDist"] = StringUtil.numberToString(Convert.ToInt32(DC_Dist));
                drOnlinePayJurInfo["RevDistPer"] = DC_DistPer.ToString("0.00000");
                drOnlinePayJurInfo["Fee"] = "*" + StringUtil.amtToString(DC_Fee, true);
                drOnlinePayJurInfo["EcFeesChange"] = ECC_CF.ToString("0.0000");
                drOnlinePayJurInfo["TotalFeesDue"] = "*" + StringUtil.amtToString(ECF_USF, true);
                drOnlinePayJurInfo["Key1"] = "";
                dtOnlinePayJurInfo.Rows.Add(drOnlinePayJurInfo);

                //for vehicle sumarey
                drOnlinePayVehicleInfo["VehType"] = SuppTypeLocal + " (" + correctionDto.getOperationType().Trim().Replace("MILEAGE", "DISTANCE") + ")";
                // The vehicle section reuses A as the apportioned fee and the manual adjustment as
                // the FactoryPrice column.
                drOnlinePayVehicleInfo["ApportionVehFee"] = StringUtil.amtToString(A, true);
                drOnlinePayVehicleInfo["FactoryPrice"] = StringUtil.amtToString(SuppDto.getManualAdjAmt(), true);
                dtOnlinePayVehicleInfo.Rows.Add(drOnlinePayVehicleInfo);


                // Summary lest table1
                Utility.Standard.Dto.Errorcorrection.CorrectionVehicleFeeDto[] fees1 = _correctionVehicleFeeDao.getJurisFees(AccountNumber, FleetNumber, FleetExpYY, FleetExpMM, CurrentCorSequence, Constants.UtilSettings.BaseJuris, "C");
                // For each jurisdiction fee row, the sums keep both the gross IrpFeeM and the fee
                // net of CreditM. For example, rows of 100 with credit 30 and 50 with credit 0
                // give a gross of 150 and a net of 120. The C rows feed the ledger table, and the
                // U rows below feed the refund table.
                decimal dececfeessum = 0, decfeessum = 0, dececinctcr = 0, decfeesdue = 0, decusfeessum = 0;
                for (int i_count = 0; fees1 != null && i_count < fees1.Length; i_count++)
                {
                    dececinctcr += fees1[i_count].IrpFeeM - fees1[i_count].CreditM;
                    dececfeessum += fees1[i_count].IrpFeeM;
                }

                // UserIdL holds the previous supplement number from the session, not a user id,
                // and the date column shows the supplement effective date.
                drdtSummaryLedger["UserIdL"] = O_suppNumber.ToString();
                drdtSummaryLedger["PaymentDateL"] = StringUtil.DateToString(SuppDto.getSuppEffDate());
                drdtSummaryLedger["BaseIRPFeeL"] = dececfeessum;
                drdtSummaryLedger["ForeignCAFeeL"] = dececinctcr;

                dtSummaryLedger.Rows.Add(drdtSummaryLedger);

                //Summary last table3
                drdtSuppInfo["SuppNo"] = StringUtil.amtToString(decfeesdue, true);
                dtSuppInfo.Rows.Add(drdtSuppInfo);

                fees1 = new Utility.Standard.Dto.Errorcorrection.CorrectionVehicleFeeDto[0];
                fees1 = _correctionVehicleFeeDao.getJurisFees(AccountNumber, FleetNumber, FleetExpYY, FleetExpMM, CurrentCorSequence, Constants.UtilSettings.BaseJuris, "U");
                for (int i_count = 0; fees1 != null && i_count < fees1.Length; i_count++)
                {
                    decfeessum += fees1[i_count].IrpFeeM - fees1[i_count].CreditM;
                    decusfeessum += fees1[i_count].IrpFeeM;

                }

                // Mirrors the ledger row for the U.S. fees: the old supplement number, the
                // effective date, then the gross and net sums.
                drdtSummaryRefund["UserIdD"] = O_suppNumber.ToString();
                drdtSummaryRefund["PaymentDateD"] = StringUtil.DateToString(SuppDto.getSuppEffDate());
                drdtSummaryRefund["BaseIRPFeeD"] = decusfeessum;
                drdtSummaryRefund["ForeignCAFeeD"] = decfeessum;
                dtSummaryRefund.Rows.Add(drdtSummaryRefund);

                // Folder and file name are joined without adding a separator.
                StrReportPath = StrFolderPath + fileName;
                // An English preference selects the English template, and any other value selects
                // the French one. The DataSet is passed both as the report source and as the
                // export data set.
                if (StringUtil.equalsIgnoreCase(FltDto.CredLangPref, LanguagePreferences.ENGLISH))
                {
                    appUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.ErrorCorrectionInvoiceReport, DS_OnlinePayInvoice, string.Empty, string.Empty, StrReportPath, exportDataSet: DS_OnlinePayInvoice);
                }
                else
                {
                    appUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.ErrorCorrectionInvoiceReport_FR, DS_OnlinePayInvoice, string.Empty, string.Empty, StrReportPath, exportDataSet: DS_OnlinePayInvoice);

                }

                // A page count of -1 is treated as unknown and is not added.
                int pages = XmlFileUtility.getNoOfPagesOfPdfReport(StrReportPath);
                int TotalPageCount = 0;
                if (pages != -1)
                {
                    TotalPageCount = TotalPageCount + pages;
                }
            }
            catch (Exception ex)
            {
                // The failure is logged as fatal and rethrown as a new Exception that keeps the
                // original as InnerException, so callers never receive a path from a failed run.
                logger.fatal("Exception in GenerateReport.generateErrorCorrectionInvoiceReport() " + ex.Message, ex);
                throw new System.Exception("Exception at GenerateReport.generateErrorCorrectionInvoiceReport() : " + ex.Message, ex);
            }

            // Returns the full path of the exported PDF, built from the configured folder and the
            // generated file name.
            return StrReportPath;
        }




    }
}
