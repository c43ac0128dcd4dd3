/*
 * Builds one special-vehicle-configuration permit PDF from stored permit data and returns the path
 * of the finished file. It fills a typed DataSet, whose tables come from an XSD, with one permit
 * row, one header row and one row per applied condition. Field values come from the permit,
 * supplement, client, address, special-field and condition services. Which condition
 * cross-references and signature go on the permit depends on which configured list the permit code
 * appears in. The DataSet is bound to a Crystal Reports template, exported, and handed to
 * mergePdfFiles, whose result is page-counted and, for drafts, protected before the path is
 * returned.
 */
using System;
using System.Collections.Generic;
using GenUtil;
using GenUtil.Util;
using GenUtil.Util.OO;
using System.Data;
using PermitGenUtil;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO;
using System.Linq;
using GenDataLayer.Dao;
using PermitUICOutbound.Service;
using System.Configuration;
using System.Drawing.Imaging;
using GenServiceLayer.service;
using PermitServiceLayer.Service;
using PermitDataLayer.Dao;
using GenUtil.Dto.Enterprise;
using IDAutomation.PDF417ServerControl;
using Barcode = PermitServiceLayer.Util.Barcode;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        /// <summary>
        /// Returns the path produced by mergePdfFiles, and sets totalNoOfPages to that file's page
        /// count unless the count comes back as -1. isOriginal selects the ORIGINAL or COPY
        /// marking. draft prints "VOIDVOID" as the permit number, stamps the current time instead
        /// of the issue time, and protects the final PDF. ElecDevType and faxNbr only affect the
        /// paper flag and the merge step, and appErrors is passed through to mergePdfFiles. Any
        /// exception is logged and rethrown as a BusinessException.
        /// </summary>
        public string generateSVCReport(SessionContext context, ref int totalNoOfPages, bool isOriginal,
            bool draft, string ElecDevType, string faxNbr, ref AppErrors appErrors)
        {
            logger.debug("Entering in PermitReport.generateSVCReport()");

            // These permit keys are read from the context once and reused for the supplement,
            // condition and special-field lookups below, so all of them describe the same permit
            // supplement.
            int accountNbr = context.PermitAccountNo;
            string permitCode = context.PermitCd;
            short permitYear = context.PermitCcYy;
            short suppNbr = context.getSupplementNbr();
            int supSeqNbr = context.PermitSupSeqNo;
            string permitNbr = context.PermitNo;
            short permitMonth = context.PermitMm;
            int permitSeqNbr = context.PermitSeqNbr;
            // Stays 0 unless the generic MNT or GAP branch sets it, and is handed to mergePdfFiles
            // at the end.
            int noOfCondition = 0;

            // Captures totalNoOfPages as it was on entry, and is used only in the fatal log
            // message if generation fails.
            Dictionary<string, Object> debugObjs = new Dictionary<string, Object>();
            debugObjs.Add("totalNoOfPages", totalNoOfPages);

            // Holds the exported PDF path and is then replaced by the merged file's path. Because
            // every failure rethrows, a caller that gets a return value always gets a path built
            // here.
            string file = "";
            // Created outside the try block so the finally block can dispose it whether or not the
            // report was loaded.
            ReportDocument crystalReport = new ReportDocument();
            try
            {
                DataSet ds = new DataSet();
                // The schema defines the AnnualPermit, VCEConditions and HeaderDetails tables that
                // are looked up by name below; a schema without them would leave those lookups
                // null.
                ds.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));
                // The permit type record supplies the code and sequence for the load-chart lookup,
                // and the English and French names for permit codes outside the generic list.
                CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, permitCode);

                ODPermitDto permitDto = null;
                permitDto = odowServiceLocator.getPermitService().getPermitDto(context.getCan(),
                    context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);

                ODSupplementService odSupplementService = odowServiceLocator.getODSupplementService();
                ODSupplementDto odSupplementDto = null;
                odSupplementDto = odSupplementService.getSupplement(accountNbr, permitCode, permitYear, supSeqNbr, suppNbr, permitMonth);
                // When the requested supplement is not the one the current permit record is at,
                // the permit is rebuilt from its history entry for that supplement. For example, a
                // permit now at supplement 3 printed for supplement 1 takes its issue time, dates
                // and flags from the supplement 1 history.
                if (odSupplementDto.SuppNbr != permitDto.SuppNbr)
                {
                    ODPermitHistDto odPermitHistDto = odowServiceLocator.getPermitService()
                        .getPermitHistDtoForEnq(odSupplementDto.AccountNbr, odSupplementDto.PermitCode, odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr,
                                odSupplementDto.PermitMm, odSupplementDto.SuppNbr);

                    permitDto = odowServiceLocator.getPermitService().convertToPermitDto(odPermitHistDto);
                }
                EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());
                List<McsPermitAddrDto> mcsPermitAddrDtos = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.getCan());
                McsPermitAddrDto mcsPermitAddrDto = null;
                // Takes the first address whose trimmed type is "P". With none, Find returns null
                // and the three mailing-address fields are left unset.
                mcsPermitAddrDto = mcsPermitAddrDtos.Find(a => a.AddrTypeInd.Trim() == "P");
                var ldUid = odSupplementDto.getLdUid();
                ODLoadDimensionService odLoadDimensionService = odowServiceLocator.getODLoadDimensionService();
                McsPermitOdowLoadDimDto loadDimensionDto = null;
                loadDimensionDto = odLoadDimensionService.fetchLoadDimensionRecord(ldUid);
                if (loadDimensionDto != null)
                {
                    odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartDtos(ODOWSettings.BaseJuris,
                        cdPermitTypesDto.PermitCd, cdPermitTypesDto.PermitSeqNbr, loadDimensionDto.LoadChartUid);
                }
                List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos =
                    odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(accountNbr, permitYear, permitCode, supSeqNbr, suppNbr, permitMonth, context.PermitSeqNbr);
                // Only conditions flagged "Y" are kept. The order of this filtered list fixes
                // every condition number printed on the permit, both in the condition table and in
                // the "See Condition" references.
                mcsPermitOdowCondDtoVos = mcsPermitOdowCondDtoVos.Where(a => a.CondApplyF == "Y").ToList();
                mcsPermitOdowCondDtoVos.ForEach(a =>
                {
                    // The platform newline is replaced before a bare "\n". On Windows, where it is
                    // "\r\n", doing the "\n" first would leave a stray "\r" before each "<br>".
                    a.EnText = a.EnText.Replace(Environment.NewLine, "<br>").Replace("\n", "<br>");
                    a.FrText = a.FrText.Replace(Environment.NewLine, "<br>").Replace("\n", "<br>");
                });
                // Receives the filtered list together with the number of fixed conditions for the
                // permit category, the same count used below to turn list positions into condition
                // numbers.
                odowServiceLocator.getMcsPermitOdowCondService().substituteCond(mcsPermitOdowCondDtoVos, ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory]);
                // These four references stay empty unless a permit-type branch below fills them,
                // and an empty one leaves its report field blank. dimensionsSenF is never
                // assigned, so OverWeightF is always empty.
                String svc9047 = "";
                string svc9084 = "";
                string svc9164 = "";
                string svc9083 = "";
                string dimensionsSenF = "";
                string permitPdfPath = ODOWConstants.ReportFolderPath.Permit.PrintPermitPdfPath;
                DataTable dtAnnualPermit = ds.Tables[PermitCRTables.AnnualPermit];
                DataTable dtVCECondition = ds.Tables[PermitCRTables.VCEConditions];
                // This single row collects every permit field and is only added to its table after
                // all of them are set.
                DataRow dr = dtAnnualPermit.NewRow();
                if (!draft)
                {
                    dr["PermitNo"] = odSupplementDto.PermitNbr;
                }
                else
                {
                    dr["PermitNo"] = "VOIDVOID";
                }
                DataTable dtHeaderDetail = ds.Tables[PermitCRTables.HeaderDetails];
                DataRow headerDtlsRowSvc = dtHeaderDetail.NewRow();
                // The office is the permit's service location when one is set, otherwise the
                // supplement's office. Its location id forms the first half of "IssuedBy".
                if (odSupplementDto != null)
                {
                    string officeId = StringUtil.isNotBlank(permitDto.SrvcLocation)
                        ? StringUtil.trimToEmpty(permitDto.SrvcLocation)
                        : odSupplementDto.OfficeId;
                    CdLocationDto cdLocationDto = GenServiceFactory.getCdLocationService()
                        .getCdLocationDto(officeId);
                    string issueTo = String.Empty;
                    // A supplement with queue id 0 requested outside the internal context is
                    // marked "AIP". Otherwise the issuer is the permit's IssueTo or, when that is
                    // blank, the last updating user, cut to three characters. For example, "ABCDE"
                    // at location "L1" gives "L1 / ABC".
                    if (odSupplementDto.QueueId == 0 && !context.IsInternal)
                    {
                        issueTo = "AIP";
                    }
                    else
                    {
                        issueTo = StringUtil.isNotBlank(permitDto.IssueTo)
                            ? StringUtil.trimToEmpty(permitDto.IssueTo)
                            : odSupplementDto.LastUpdUserId;
                        issueTo = issueTo.Length > 3 ? issueTo.Substring(0, 3) : issueTo;
                    }
                    var issuedby = cdLocationDto.LocId + " / " + issueTo;
                    dr["IssuedBy"] = issuedby;
                }
                decimal permitFee = odSupplementDto.IndividualFee;
                // The fee always shows two decimals, so 125.5 becomes "$125.50" and 0 becomes
                // "$0.00".
                dr[PermitCRFields.PermitFee] = "$" + permitFee.ToString("0.00");
                if (!draft)
                {
                    // A real permit shows its recorded issue timestamp, while a draft shows the
                    // moment it was generated.
                    dr[PermitCRFields.Date] = permitDto.PermitIssueTS.ToString("MMM dd yyyy");
                    dr[PermitCRFields.Time] = permitDto.PermitIssueTS.ToString("HH:mm:ss");
                }
                else
                {
                    dr[PermitCRFields.Date] = DateTime.Today.ToString("MMM dd yyyy");
                    dr[PermitCRFields.Time] = DateTime.Now.ToString("HH:mm:ss");
                }
                dr["IssuedTo"] = entClientDto.bussClient.BussName;
                // Receives the client record and this row, and writes its values into the row
                // directly.
                setCVORNSCNo(entClientDto, dr);
                if (mcsPermitAddrDto != null)
                {
                    string jurName = GenDaoFactory.getJurisdictionDao().getJurName(mcsPermitAddrDto.Jur);
                    string country =
                        AppUtil.getCountryNameByCd(mcsPermitAddrDto.Country);
                    string zipCode = AppUtil.convertZipCode(mcsPermitAddrDto.Zip, mcsPermitAddrDto.Jur, "None");

                    dr["MailingAddress1"] = mcsPermitAddrDto.AddrLine1;
                    dr["MailingAddress2"] = mcsPermitAddrDto.AddrLine2;
                    // The third address line is "City, jurisdiction name, country," followed by a
                    // line break and the postal code formatted for that jurisdiction.
                    dr["MailingAddress3"] = mcsPermitAddrDto.City + ", " + jurName + ", " + country + ",\n" + zipCode;
                }
                PermitSpecialFieldValueService permitSpecialFieldValueService = odowServiceLocator
                    .getPermitSpecialFieldValueService();


                List<PermitSpecialFieldDto> specialFieldDtoLts = new List<PermitSpecialFieldDto>();

                List<PermitSpecialFieldDto> specialFieldDtoLtfs = new List<PermitSpecialFieldDto>();

                // Field definitions are read for two ranges, 306 to 412 and 301 to 401, then
                // merged into one list so that each stored value below can be matched against
                // either range.
                specialFieldDtoLts = odowServiceLocator
                        .getPermitSpecialFieldService()
                        .getPermitSpecialFieldsDtosBySequenceNo(context.PermitCd, context.PermitSeqNbr,
                                306, 412, ODOWSettings.BaseJuris,
                                ODOWConstants.Status.ACTIVATE);

                specialFieldDtoLtfs = odowServiceLocator
                        .getPermitSpecialFieldService()
                        .getPermitSpecialFieldsDtosBySequenceNo(context.PermitCd, context.PermitSeqNbr,
                                301, 401, ODOWSettings.BaseJuris,
                                ODOWConstants.Status.ACTIVATE);


                if (specialFieldDtoLtfs.Count > 0)
                {
                    specialFieldDtoLts.AddRange(specialFieldDtoLtfs);
                }
                // Values are fetched for the same two ranges and appended in the same order, so
                // the 306 to 412 values always come before the 301 to 401 values.
                List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueLts =
                    permitSpecialFieldValueService.getPermitSpecialFieldValueList(accountNbr,
                        permitCode,
                        permitYear,
                        supSeqNbr, suppNbr, 306, 412, permitMonth);

                List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueLtfs =
                    permitSpecialFieldValueService.getPermitSpecialFieldValueList(accountNbr,
                        permitCode,
                        permitYear,
                        supSeqNbr, suppNbr, 301, 401, permitMonth);

                if (mcsPermitSpecialFieldValueLtfs.Count > 0)
                {
                    mcsPermitSpecialFieldValueLts.AddRange(mcsPermitSpecialFieldValueLtfs);
                }

                string vEEDimensionsValueE = string.Empty;
                string vEEDimensionsValueF = string.Empty;
                int counter = 1;
                // Each value becomes "Name@@Value" in English and in French, with '~' placed
                // between entries but not after the last one, because counter equals Count only on
                // the final item. For example, values 25 and 3 for fields named Length and Width
                // give "Length@@25~Width@@3". Every value needs a definition with the same
                // SpecialFieldId, ScreenId and UserControlId, otherwise Find returns null and the
                // Trim call throws.
                foreach (var item in mcsPermitSpecialFieldValueLts)
                {
                    vEEDimensionsValueE = vEEDimensionsValueE + specialFieldDtoLts.Find(a =>
                    a.SpecialFieldId == item.SpecialFieldId && a.ScreenId == item.ScreenId
                    && a.UserControlId == item.UserControlId).FieldName.Trim() +
                                          "@@" + item.FieldValue.Trim();
                    vEEDimensionsValueF = vEEDimensionsValueF + specialFieldDtoLts.Find(a =>
                    a.SpecialFieldId == item.SpecialFieldId && a.ScreenId == item.ScreenId
                    && a.UserControlId == item.UserControlId).FieldNameF.Trim() +
                                          "@@" + item.FieldValue.Trim();
                    if (mcsPermitSpecialFieldValueLts.Count != counter)
                    {
                        vEEDimensionsValueE += '~';
                        vEEDimensionsValueF += '~';
                    }
                    counter++;
                }
                dr["SpecialFieldE"] = vEEDimensionsValueE;
                dr["SpecialFieldF"] = vEEDimensionsValueF;

                //Setting Template name  and Name of permit
                CodeTableDto codeTableDto = GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("GENPMTNM", odSupplementDto.GenSvcPermitName);

                // The configured code lists are split on commas and matched exactly, so an entry
                // with surrounding spaces never matches. A unilingual name starts with an empty
                // line so that the English name sits on the second line, where the French name
                // would otherwise follow the English.
                if (ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd))
                {
                    if (codeTableDto != null)
                    {
                        dr["GenSvcPmtName"] = codeTableDto.TableE.Trim();

                        if (permitDto.BilingualF.Equals(Constants.YES))
                        {
                            dr["PermitName"] = codeTableDto.TableE + "\n" + codeTableDto.TableF;
                        }
                        else
                        {
                            dr["PermitName"] = "" + "\n" + codeTableDto.TableE;
                        }

                    }
                    else
                    {
                        // With no code-table description, the raw generic name code is shown and
                        // the permit falls back to the fixed English/French title.
                        dr["GenSvcPmtName"] = odSupplementDto.GenSvcPermitName.Trim();

                        if (permitDto.BilingualF.Equals(Constants.YES))
                        { dr["PermitName"] = "Special Vehicle Configuration Permit" + "\n" + "Permis pour véhicules de configuration exceptionnelle"; }
                        else
                        {
                            dr["PermitName"] = "" + "\n" + "Special Vehicle Configuration Permit";
                        }

                    }
                }
                else if (permitDto.BilingualF.Equals(Constants.YES))
                {
                    dr["PermitName"] = cdPermitTypesDto.PermitName + "\n" + cdPermitTypesDto.PermitNameFr;
                }
                else
                {
                    dr["PermitName"] = "" + "\n" + cdPermitTypesDto.PermitName;
                }

                char[] seperator = { ODOWConstants.Seperator };
                // Empty pieces are dropped before indexing, and only the second remaining piece is
                // printed. A missing text becomes a one-element array, so the field ends up empty,
                // as it does whenever there is one piece or none.
                string[] authMvmtE = odSupplementDto.AuthMvmtE != null ? odSupplementDto.AuthMvmtE.Split(seperator, StringSplitOptions.RemoveEmptyEntries) : new string[] { "" };
                string[] authMvmtF = odSupplementDto.AuthMvmtF != null ? odSupplementDto.AuthMvmtF.Split(seperator, StringSplitOptions.RemoveEmptyEntries) : new string[] { "" };
                dr[PermitCRFields.AuthorizingMovementE] = authMvmtE.Count() > 1 ? authMvmtE[1] : string.Empty;
                dr[PermitCRFields.AuthorizingMovementF] = authMvmtF.Count() > 1 ? authMvmtF[1] : string.Empty;

                dr[PermitCRFields.StartDate] = StringUtil.ConvertToDateTime(permitDto.getPermitEffDT()).ToString("MMMM dd, yyyy");
                // The end date is blank when no expiry is recorded, which is shown as
                // DateTime.MinValue.
                dr[PermitCRFields.EndDate] = permitDto.getPermitExpDT() != DateTime.MinValue ? StringUtil.ConvertToDateTime(permitDto.getPermitExpDT()).ToString("MMMM dd, yyyy") : "";

                // Each reference resolves a condition code to its id, finds that condition's
                // position in the filtered list, and prints position + fixed-condition count + 1.
                // With a fixed count of 6, a condition at position 2 reads "See Condition 9". If
                // the condition is not in the list, FindIndex returns -1 and the number printed
                // equals the fixed count itself.
                if (ODOWSettings.CarCarrierSVC.Split(',').Contains(context.PermitCd))
                {
                    // Only the car-carrier branch checks for an empty list first; the other
                    // branches look up their positions either way.
                    if (mcsPermitOdowCondDtoVos != null && mcsPermitOdowCondDtoVos.Count > 0)
                    {
                        int condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("CC9002");
                        svc9084 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                             x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                        condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("CC9001");
                        svc9164 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                             x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                    }
                }
                else if (ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd))
                {
                    // For DFC, all four reference fields are built from the SVC9047 condition, so
                    // they show the same number.
                    if (odSupplementDto.GenSvcPermitName.Equals("DFC"))
                    {
                        int condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9047");
                        svc9047 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                             x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                        svc9084 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                             x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                        svc9164 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                             x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                        svc9083 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                             x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                    }
                    else if (odSupplementDto.GenSvcPermitName.Equals("MNT"))
                    {
                        // MNT prints two numbers. The first uses position + 7 and the second uses
                        // the fixed-count formula. For example, positions 1 and 3 with a fixed
                        // count of 6 give "See Condition 8 and 10". Setting noOfCondition to 9 is
                        // passed on to the merge step.
                        int condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9049");
                        int condiId1 = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9053");
                        noOfCondition = 9;
                        svc9047 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                            x => x.CondId == condiId) + 7).ToString() + " and " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                           x => x.CondId == condiId1) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                    }
                    else if (odSupplementDto.GenSvcPermitName.Equals("ENX"))
                    {
                        int condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9164");
                        svc9164 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                             x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                    }
                    else if (odSupplementDto.GenSvcPermitName.Equals("ATB"))
                    {
                        int condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9911");
                        int condiId1 = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9912");
                        svc9047 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                            x => x.CondId == condiId) + 7).ToString() + " and " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                           x => x.CondId == condiId1) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                    }
                    else if (odSupplementDto.GenSvcPermitName.Equals("GAP"))
                    {
                        // GAP adds no reference text and only sets the count passed to
                        // mergePdfFiles.
                        noOfCondition = 1;
                    }
                }
                else if (ODOWSettings.HamiltonSteelSVC.Split(',').Contains(context.PermitCd))
                {
                    int condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9077");
                    svc9083 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                             x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                }
                else if (ODOWSettings.TpcsSVC.Split(',').Contains(context.PermitCd))
                {
                    int condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9907");
                    svc9084 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                             x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                    condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9902");
                    svc9083 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                             x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                }
                else if (ODOWSettings.DoubleDeckerBusSVC.Split(',').Contains(context.PermitCd))
                {
                    int condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9084");
                    svc9164 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                             x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                }
                else if (ODOWSettings.BusMountedBikeRacksSVC.Split(',').Contains(context.PermitCd))
                {
                    int condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9083");
                    svc9047 = "See Condition " + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                             x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                }




                // The four references fill the over-length, over-width, over-height and English
                // over-weight fields in that order, whatever the condition code each was built
                // from.
                dr[PermitCRFields.OverLength] = svc9047;
                dr[PermitCRFields.OverWidth] = svc9084;
                dr[PermitCRFields.OverHeight] = svc9164;
                dr[PermitCRFields.OverWeightE] = svc9083;
                dr[PermitCRFields.OverWeightF] = dimensionsSenF;

                // Origin and destination are always blank here. Only the Hamilton Steel and
                // double-decker bus types put route text in the King's Highway field.
                dr[PermitCRFields.originE] = string.Empty;
                dr[PermitCRFields.originF] = string.Empty;
                dr[PermitCRFields.DestinationE] = string.Empty;
                dr[PermitCRFields.DestinationF] = string.Empty;
                dr[PermitCRFields.ViaKingHighwayE] = "";
                if (ODOWSettings.HamiltonSteelSVC.Split(',').Contains(context.PermitCd))
                {
                    int condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9075");
                    dr[PermitCRFields.ViaKingHighwayE] = "Travel on King's Highways is prohibited, see Condition "
                        + Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                         x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1)).ToString();
                }
                else if (ODOWSettings.DoubleDeckerBusSVC.Split(',').Contains(context.PermitCd))
                {
                    int condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9085");
                    int condiId1 = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9087");
                    int condiId3 = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("SVC9147");
                    // The three id variables are reused to hold printed condition numbers,
                    // computed with the same position + fixed count + 1 rule, before being joined
                    // into the route sentence.
                    condiId = Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                         x => x.CondId == condiId) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1));
                    condiId1 = Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                        x => x.CondId == condiId1) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1));
                    condiId3 = Convert.ToInt32(mcsPermitOdowCondDtoVos.FindIndex(
                        x => x.CondId == condiId3) + (ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory] + 1));

                    string valueString = "Route METROLINX'S network of routes and detours, subject to surveillance requirements and conditions " + condiId.ToString() + ", " + condiId1.ToString() + ", and " + condiId3.ToString() + ".";
                    dr[PermitCRFields.ViaKingHighwayE] = valueString;
                }
                // Condition rows are numbered from 7, or from 1 for public-vehicle codes. Row i
                // shows "i + seqStart. ", so the first applied condition reads "7. " or "1. ".
                // Each text gets a trailing "<br>" to separate the entries.
                int seqStart = 7;
                if (ODOWSettings.PublicVehicleSVC.Split(',').Contains(context.PermitCd))
                {
                    seqStart = 1;
                }
                if (mcsPermitOdowCondDtoVos != null && mcsPermitOdowCondDtoVos.Count > 0)
                {
                    for (int i = 0; i < mcsPermitOdowCondDtoVos.Count; i++)
                    {
                        DataRow drVCECond = dtVCECondition.NewRow();
                        drVCECond["EnText"] = mcsPermitOdowCondDtoVos[i].EnText + "<br>";
                        drVCECond["FrText"] = mcsPermitOdowCondDtoVos[i].FrText + "<br>";
                        drVCECond["SeqNbr"] = (i + seqStart).ToString() + ". ";
                        dtVCECondition.Rows.Add(drVCECond);
                    }
                }
                dr["IsBilingual"] = permitDto.BilingualF;

                if (isOriginal)
                {
                    dr["CpyOrg"] = ODOWConstants.AnnualPermitValue.ORIGINAL;
                }
                else
                {
                    dr["CpyOrg"] = ODOWConstants.AnnualPermitValue.COPY;
                }


                CdPermitDefinitionDto cddefPermitDefinitionDto = null;
                // A CPR supplement reads the definition entry with property 136, and any other
                // supplement reads property 104. Both calls use the same permit code, because
                // permitCode was taken from context.PermitCd.
                if (StringUtil.equalsIgnoreCase(odSupplementDto.SuppTypeInd, "CPR"))
                {
                    cddefPermitDefinitionDto =
                        odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(
                        ODOWSettings.BaseJuris, context.PermitCd, 136, permitSeqNbr);
                }
                else
                {
                    cddefPermitDefinitionDto =
                        odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(
                        ODOWSettings.BaseJuris, permitCode, 104, permitSeqNbr);
                }

                // PSecPaper is "Y" only when the definition exists, the permit is not a fleet
                // permit, the property value is "Y", and delivery is on paper: an empty or "P"
                // delivery type, or an ElecDevType of "P". Every other case gives "N".
                if (cddefPermitDefinitionDto != null && odSupplementDto.FleetPermitF != Constants.YES)
                {
                    if (cddefPermitDefinitionDto.PropertyValue == "Y")
                    {
                        if (odSupplementDto.DeliveryType == string.Empty || odSupplementDto.DeliveryType == "P" || ElecDevType == "P")
                        {
                            dr["PSecPaper"] = "Y";
                        }
                        else
                        {
                            dr["PSecPaper"] = "N";
                        }

                    }
                    else
                    {
                        dr["PSecPaper"] = "N";
                    }
                }
                else
                {
                    dr["PSecPaper"] = "N";
                }
                headerDtlsRowSvc["IssuedBy"] = ODOWSettings.IssuedBySvc2;
                headerDtlsRowSvc["KSAddLine1"] = ODOWSettings.IssuedByDesigSvc;
                // Generic, long-combination and nine-axle high-productivity codes use the second
                // signature. The Hamilton Steel, car-carrier, double-decker, dump semi-trailer and
                // TPCS lists use the first. Any other code gets no signature.
                if (ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd)
                    || ODOWSettings.LongCombinationVehicleSVC.Split(',').Contains(context.PermitCd)
                    || StringUtil.equalsIgnoreCase(context.PermitCd, ODOWConstants.SVCPermitTypes.HIGH_PRODUCTIVITY_SAFE_9_AXLE))
                {
                    headerDtlsRowSvc["Signature"] = ODOWSettings.SignatureSvc2;
                }
                else if (ODOWSettings.HamiltonSteelSVC.Split(',').Contains(context.PermitCd) || ODOWSettings.CarCarrierSVC.Split(',').Contains(context.PermitCd) ||
                    ODOWSettings.DoubleDeckerBusSVC.Split(',').Contains(context.PermitCd) || ODOWSettings.ExtendedPermitingDumpSemiTrailersSVC.Split(',').Contains(context.PermitCd)
                    || ODOWSettings.TpcsSVC.Split(',').Contains(context.PermitCd))
                {
                    headerDtlsRowSvc["Signature"] = ODOWSettings.SignatureSvc1;
                }
                else
                {
                    headerDtlsRowSvc["Signature"] = "";
                }
                headerDtlsRowSvc["Header1"] = "YEAR " + odSupplementDto.PermitYear;
                dr[PermitCRFields.SuppType] = odSupplementDto.SuppTypeInd;
                dr["AccountNbr"] = permitDto.AccountNbr;
                dr["ApplicationNo"] = odSupplementDto.ApplicationNbr;
                // The PDF417 image is written as a JPEG at 150 resolution. Its saved path, not the
                // image bytes, goes into the row for the report template to load.
                PDF417Barcode pdf417Barcode = new PDF417Barcode
                {
                    ImageResolution = 150,
                    ImageType = IDAutomation.PDF417ServerControl.PDF417Barcode.ImageTypes.itJpegDisk
                };
                var imageFormat = new ImageFormat(Guid.NewGuid());
                Barcode barcode = new Barcode();
                string strPath = ODOWConstants.ReportFolderPath.Permit.AnnualPermitBarcodePath;
                // The barcode folder is created on demand so that the save call below does not
                // fail on a fresh server.
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
                // The encoded data depends on both the context and the draft flag, so a draft
                // barcode differs from the issued one.
                pdf417Barcode.DataToEncode = barcode.getBarCode(context, draft);
                // The file name carries a unique suffix, so two calls in the same second still
                // produce different paths.
                string fileName = "Barcode" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + "_" + Guid.NewGuid().ToString("N") + ".jpg";
                pdf417Barcode.SaveImageAs(strPath + fileName, imageFormat);
                dr["BarcodeImage2"] = strPath + fileName;
                int noOfPages = 0;

                dr[PermitCRFields.StartDate1] = string.Empty;
                dr[PermitCRFields.EndDate1] = string.Empty;


                // NewRow only creates a detached row with the table's columns. The rows become
                // visible to the report only once they are added here, after every field is set.
                dtAnnualPermit.Rows.Add(dr);
                dtHeaderDetail.Rows.Add(headerDtlsRowSvc);

                string reportName = "";
                string reportPath;
                string reportType = "";
                string reportNameActual = "";

                // The template file name comes from the permit definition for this code and
                // sequence, and is appended to the shared template folder.
                string svcReportName = odowServiceLocator.getCdPermitDefinitionService().getReportNameFrmCdPermitDefDto(ODOWSettings.BaseJuris, permitCode, permitSeqNbr);
                reportPath = PermitServiceUtil.getReportTemplatePathForOO() + svcReportName;

                if (!Directory.Exists(permitPdfPath))
                {
                    Directory.CreateDirectory(permitPdfPath);
                }
                string dateTime = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                if (StringUtil.equalsIgnoreCaseOr(odSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT,
                    ODOWConstants.PermitSupplementType.REPLACEMENT, ODOWConstants.PermitSupplementType.RENEW_PERMIT))
                {
                    // Both branches build the same name: the permit number, or the application
                    // number when the permit number is blank, then "_", a second-resolution
                    // timestamp and ".pdf". For example, permit "P123" gives "P123_" followed by
                    // the stamp and ".pdf".
                    reportNameActual = (StringUtil.isBlank(odSupplementDto.PermitNbr) ? odSupplementDto.ApplicationNbr.ToString() + "_" : odSupplementDto.PermitNbr + "_") + dateTime + ".pdf";
                    reportName = reportNameActual;
                }
                else
                {
                    reportNameActual = (StringUtil.isBlank(odSupplementDto.PermitNbr) ? odSupplementDto.ApplicationNbr.ToString() + "_" : odSupplementDto.PermitNbr + "_") + dateTime + ".pdf";
                    reportName = reportNameActual;
                }
                file = permitPdfPath + reportName;
                // The template is loaded before the DataSet is bound, and the export writes the
                // first PDF to file. mergePdfFiles then receives that path along with the client,
                // supplement, delivery details and condition count, and its returned path replaces
                // file.
                crystalReport.Load(reportPath);
                crystalReport.SetDataSource(ds);
                AppUtil.reportExportToDisk(crystalReport, file, ExportFormatType.NoFormat);
                file = mergePdfFiles(file, reportName, context, reportType, odSupplementDto, entClientDto, ElecDevType, faxNbr, ref appErrors, noOfCondition);
                // A count of -1 leaves the caller's totalNoOfPages as it was passed in.
                noOfPages = XmlFileUtility.getNoOfPagesOfPdfReport(file);
                if (noOfPages != -1)
                {
                    totalNoOfPages = noOfPages;
                }
                if (draft)
                {
                    // Only drafts are protected, and this happens after the page count so that the
                    // count is read from the unprotected merged file.
                    AppUtil.protectPdfFile(file);
                }
            }
            catch (Exception e)
            {
                // The log records the context's values and the entry page count, and the wrapped
                // exception keeps the original as its inner exception, so callers see a
                // BusinessException rather than the raw Crystal or I/O error.
                logger.fatal("Exception in PermitReport.generateSVCReport() -Data[" + StringUtil.InvokeMethods(context) +
                        "," + StringUtil.GiveStringOfParas(debugObjs) + "]" + e.Message, e);
                throw new BusinessException("Exception at PermitReport.generateSVCReport() : " + e.Message, e);
            }
            finally { AppUtil.reportDispose(crystalReport); }
            logger.debug("Ending in PermitReport.generateSVCReport()");
            return file;
        }
    }
}
