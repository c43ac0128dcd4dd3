/*
 * Produces a permit PDF from a stored permit supplement and returns the path of the final merged
 * file. The method reads the permit (or its history copy when an older supplement is requested),
 * the client, the mailing address, load dimensions, load charts and applied conditions. It then
 * fills one detached row of a schema-typed DataSet through one of three load-panel layouts, and
 * adds dates, issuer, fee, route, secure-paper flag and a PDF417 barcode image before the row
 * joins its table. The Crystal Reports template is then bound and exported, and the export is
 * passed to mergePdfFiles with any routing-directions report. The merged file is page-counted and,
 * for drafts, protected.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GenDataLayer.Dao;
using GenServiceLayer.service;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using GenUtil.Util;
using GenUtil.Util.OO;
using IDAutomation.PDF417ServerControl;
using PermitDataLayer.Dao;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        /// <summary>
        /// Returns the merged PDF path. totalNoOfPages is read only into the failure log and is
        /// overwritten with the merged file's page count when that count can be read. isOriginal
        /// picks the ORIGINAL or COPY label, and draft swaps in a placeholder permit number, the
        /// current time and PDF protection. ElecDevType equal to "P" can turn on secure paper, and
        /// faxNbr is only handed on to mergePdfFiles.
        /// </summary>
        public String generatePermitReport(SessionContext context, ref int totalNoOfPages, bool isOriginal, bool draft, string ElecDevType,string faxNbr)
        {
            logger.debug("Entering in PermitReport.generatePermitReport()");

            // Permit keys are copied from the session context once. Later lookups mix these locals
            // with direct context reads. permitcode and context.PermitCd hold the same value, as
            // do permitSeqNbr and context.PermitSeqNbr.
            int accountNbr = context.PermitAccountNo;
            string permitcode = context.PermitCd;
            short permitYear = context.PermitCcYy;
            short suppNbr = context.getSupplementNbr();
            int supSeqNo = context.PermitSupSeqNo;
            string permitNo = context.PermitNo;
            short permitMm = context.PermitMm;
            int permitSeqNbr = context.PermitSeqNbr;

            // Params is used only by the fatal log in the catch block, where
            // StringUtil.GiveStringOfParas renders it alongside the context. It captures the page
            // count as passed in, not the value written back at the end.
            Dictionary<string, object> Params = new Dictionary<string, object>();
            Params.Add("totalNoOfPages", totalNoOfPages);

            // Stays empty until export and merge finish. Every failure is rethrown, so a caller
            // never receives this empty value from a failed run.
            string mergedPdf = string.Empty;
            // Created before the try so that the finally block can release it even when template
            // loading or export throws.
            ReportDocument doc = new ReportDocument();
            try
            {
                // Each limit has an English string and a French twin with an F or _F suffix. The
                // load-panel branches fill them. OPT-2 and OPT-3 use them as per-row scratch
                // values and then rebuild them from the grouped dictionaries. Whatever they hold
                // after the panel logic is trimmed of one trailing "<br>" and written to the
                // report row.
                String MoveType = String.Empty;
                String MoveTypeF = String.Empty;
                String OverLength = String.Empty;
                String OverLengthF = String.Empty;
                String OverWidth = String.Empty;
                String OverWidthF = String.Empty;
                String OverHeight = String.Empty;
                String OverHeightF = String.Empty;
                String TotalOverAllWeight = String.Empty;
                String TotalOverAllWeight_F = String.Empty;
                String redWeight = String.Empty;
                String redWeight_F = String.Empty;
                String AxleWord = String.Empty;
                String AxleWordF = String.Empty;

                // These three values are used only for the routing-directions report. OPT-1 sets
                // width and height from the load dimension, OPT-3 sets them to the chart maximums,
                // and OPT-2 leaves both at 0. The requested weight comes from the load dimension's
                // group weight whenever that record exists.
                decimal OverallHeight = 0, OverallWidth = 0;
                decimal TotalWeightRqsted = 0;

                DataSet dataset = new DataSet();
                // The XSD gives the DataSet the tables and columns the report template expects.
                // Every later drpermitData["..."] assignment must name a column defined there, or
                // the DataRow indexer throws.
                dataset.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));
                DataTable dtpermitData = dataset.Tables[PermitCRTables.AnnualPermit];
                // NewRow creates a row with the AnnualPermit columns but does not attach it. The
                // row is filled throughout the method and attached only just before the template
                // is bound.
                DataRow drpermitData = dtpermitData.NewRow();

                // Receives one row per applied condition near the end of the method. These rows
                // carry the numbered condition text that "See Condition N" references point to.
                DataTable dtItemsData = dataset.Tables[PermitCRTables.VCEConditions];

                CdPermitDefinitionDto dtoCd = null;
                // The LOAD_PANEL_TYPE definition selects which of the OPT-1, OPT-2 or OPT-3
                // branches builds the size and weight text. Its value is stored in the
                // LoadPanelType member of the class rather than in a local.
                dtoCd = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, ODOWConstants.PermitDefinition.Code.LOAD_PANEL_TYPE, context.PermitSeqNbr);
                LoadPanelType = dtoCd.PropertyValue;

                // A missing EVVIZA_PROJECT definition counts as NO. Only a YES value, together
                // with a stored route that has directions, causes the routing report to be
                // generated and merged.
                CdPermitDefinitionDto EvviZaIndDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, ODOWConstants.PermitDefinition.Code.EVVIZA_PROJECT, context.PermitSeqNbr);
                string EvviZaInd = (EvviZaIndDto != null) ? EvviZaIndDto.PropertyValue : Constants.NO;

                // The permit type record supplies the code and sequence number used below to fetch
                // the mobile load chart rows.
                CdPermitTypesDto permitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, permitcode);

                // Starts as the current permit for the supplement's keys. The block below may
                // replace it with a history copy.
                ODPermitDto permitDto = odowServiceLocator.getPermitService().getPermitDto(context.PermitAccountNo, context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);

                ODSupplementService service = odowServiceLocator.getODSupplementService();
                ODSupplementDto suppDto = null;
                suppDto = service.getSupplement(accountNbr, permitcode, permitYear, supSeqNo, suppNbr, permitMm);

                // If the requested supplement is not the current one on the permit, the permit
                // values are taken from history. This keeps reprints of older supplements showing
                // the data as it was when that supplement was issued.
                if (suppDto.SuppNbr != permitDto.SuppNbr)
                {
                    ODPermitHistDto permitHistDto = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(suppDto.AccountNbr, suppDto.PermitCode, suppDto.PermitYear,
                        suppDto.SupplimentSeqNbr, suppDto.PermitMm, suppDto.SuppNbr);

                    // Converting the history record back to a permit DTO lets the rest of the
                    // method read permit fields the same way, whichever source was used.
                    permitDto = odowServiceLocator.getPermitService().convertToPermitDto(permitHistDto);
                }

                //Legal Name
                EntClientDto entclinetdto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.PermitAccountNo);

                //mailing address
                List<McsPermitAddrDto> mcsPermitAddrDtos = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.PermitAccountNo);
                // Find returns the first address whose trimmed type is "P", or null when there is
                // none. In that case the three mailing address fields are never set.
                McsPermitAddrDto mcsPermitAddrDto = null;
                mcsPermitAddrDto = mcsPermitAddrDtos.Find(a => a.AddrTypeInd.Trim() == "P");

                // The supplement's load-dimension id leads to the vehicle record. When no record
                // is found, both chart lists below stay null and TotalWeightRqsted stays 0.
                int ldUid = suppDto.getLdUid();
                ODLoadDimensionService loadDimensionService = odowServiceLocator.getODLoadDimensionService();
                McsPermitOdowLoadDimDto loadDimDto = null;
                loadDimDto = loadDimensionService.fetchLoadDimensionRecord(ldUid);

                List<McsPermitLoadChartDto> mobileloadchart = null;
                List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos = null;
                if (loadDimDto != null)
                {
                    TotalWeightRqsted = Convert.ToDecimal(loadDimDto.GroupWeight);
                    // Two views of the same load chart are fetched with the same LoadChartUid. The
                    // value list uses the context permit code, sequence and language, and the load
                    // chart list uses the permit type's code and sequence. OPT-3 indexes both with
                    // the same i, so they are expected to hold matching rows in the same order.
                    PermitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, loadDimDto.LoadChartUid, context.UserLanguagePref);
                    mobileloadchart = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartDtos(ODOWSettings.BaseJuris, permitTypesDto.PermitCd, permitTypesDto.PermitSeqNbr, loadDimDto.LoadChartUid);
                }

                List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtos = odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(accountNbr, permitYear, permitcode, supSeqNo, suppNbr, permitMm, context.PermitSeqNbr);
                // Only conditions flagged as applied are kept. Every later index lookup and the
                // printed numbering both refer to this filtered list.
                mcsPermitOdowCondDtos = mcsPermitOdowCondDtos.Where(a => a.CondApplyF == Constants.YesNoOptions.YES).ToList();
                // For AN10, when any value row is marked as not commercial, every load-chart
                // description gets a crossing-only suffix in both languages, and origin and
                // destination get the crossing text. Otherwise the standard annual origin and
                // destination constants are used. A stored route found later still replaces these
                // values.
                if (StringUtil.equalsIgnoreCase(permitcode, "AN10"))
                {
                    //TO CROSS HIGH WAY ONLY

                    if ((PermitLoadChartValDtoVos.Where(a => StringUtil.equalsIgnoreCase(a.IsCommercialVehicle, Constants.NO))).Count() > 0)
                    {
                        foreach (McsPermitLoadChartDto dto in mobileloadchart)
                        {
                            // These suffixes change the DTO objects held in mobileloadchart. OPT-2
                            // later prints the amended descriptions in the authorizing-movement
                            // text.
                            dto.AuthorizingLoadDescE += ",TO CROSS HIGHWAY ONLY";
                            dto.AuthorizingLoadDescF += ",TRAVERSER UNE AUTOROUTE SEULEMENT";
                        }
                        drpermitData[PermitCRFields.originE] = "Crossing a highway or operate on a highway within a construction zone.";
                        drpermitData[PermitCRFields.originF] = "Traverser une autoroute ou circuler sur une autoroute dans une zone de construction.";
                        drpermitData[PermitCRFields.DestinationE] = "Crossing a highway or operate on a highway within a construction zone.";
                        drpermitData[PermitCRFields.DestinationF] = "Traverser une autoroute ou circuler sur une autoroute dans une zone de construction.";
                    }
                    else
                    {
                        drpermitData[PermitCRFields.originE] = ODOWConstants.AnnualPermitValue.ORIGIN_VALUE_E;
                        drpermitData[PermitCRFields.originF] = ODOWConstants.AnnualPermitValue.ORIGIN_VALUE_F;
                        drpermitData[PermitCRFields.DestinationE] = ODOWConstants.AnnualPermitValue.DESINATION_VALUE_E;
                        drpermitData[PermitCRFields.DestinationF] = ODOWConstants.AnnualPermitValue.DESINATION_VALUE_F;
                    }
                }

                // ForEach edits the condition DTOs in place. Both substituteCond and the condition
                // rows written at the end therefore receive the "<br>" form.
                mcsPermitOdowCondDtos.ForEach(a =>
                {
                    // Windows line breaks are replaced first so that "\r\n" becomes a single
                    // "<br>" and is not turned into two.
                    a.EnText = a.EnText.Replace("\r\n", "<br>").Replace("\n", "<br>");
                    a.FrText = a.FrText.Replace("\r\n", "<br>").Replace("\n", "<br>");
                }
                 );
                // This must run after the applied-only filter and the newline-to-"<br>"
                // conversion. Condition indexes used for "See Condition N" are taken from this
                // final list, so filtering or reordering it afterwards would shift those numbers.
                odowServiceLocator.getMcsPermitOdowCondService().substituteCond(mcsPermitOdowCondDtos, ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory]);

                // The OEQUPTYP table translates axle equipment codes into English and French
                // descriptions for every weight and movement sentence. A code with no entry prints
                // as the raw code in both languages.
                List<CodeTableDto> mcsEquiptypeDto = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
                // totalWeight and reduced_weight are filled by ref in getAxlesforAll and reset
                // before each call. spl_condNumber holds the most recently computed condition
                // number. It is printed as a banner at the end when it is above 4.
                int totalWeight = 0, reduced_weight = 0;
                int spl_condNumber = 0;
                // Three load-panel layouts fill the same size and weight fields. OPT-1 describes a
                // single vehicle from its axle list, while OPT-2 and OPT-3 list lettered
                // load-chart items. Any other value leaves these fields empty.
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1") && loadDimDto != null)
                {
                    // values repeats the lookup already held in PermitLoadChartValDtoVos. Only its
                    // first row is read, for the load type, the power-unit axle count and the
                    // other-category text.
                    List<PermitAxleWgtDtoVo> list = new List<PermitAxleWgtDtoVo>();
                    List<PermitLoadChartValDtoVo> values = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, loadDimDto.LoadChartUid, context.UserLanguagePref);
                    //set Load Category
                    if (StringUtil.equalsIgnoreCaseOr(loadDimDto.LdDesc, "T", "C"))
                    {
                        // The category becomes "MOBILE HOME" when the load is described as T or C
                        // and the first value row's load type is one of the seven listed SLOADTYP
                        // codes. Any other load leaves the category column untouched.
                        if (GenServiceFactory.getCodeTableService().getAllCodeTable("SLOADTYP").Where(a => a.TableCode == ODOWConstants.LoadTypeCodes.MOBILE_HOME_FOR_SINGLE_TRIP || a.TableCode == ODOWConstants.LoadTypeCodes.MOBILE_HOME_SECTION || a.TableCode == ODOWConstants.LoadTypeCodes.MODULAR_BUILDING ||
                                                                                                              a.TableCode == ODOWConstants.LoadTypeCodes.MODULAR_BUILDING_SECTION || a.TableCode == ODOWConstants.LoadTypeCodes.MODULAR_HOME || a.TableCode == ODOWConstants.LoadTypeCodes.MODULAR_HOME_SECTION ||
                                                                                                              a.TableCode == ODOWConstants.LoadTypeCodes.OFFICE_CONSTRUCTION_TRAILER).ToList().Any(a => a.TableCode == values[0].LoadType))
                            drpermitData[PermitCRFields.Catagory] = "MOBILE HOME";
                    }

                    // The enclosing branch already requires a load dimension, so this block runs
                    // whenever OPT-1 runs.
                    if (loadDimDto != null)
                    {

                        // One axle record per axle of the whole combination. The trailer scan
                        // below treats the first NbrOfAxlePwrUnit entries as the power unit and
                        // starts after them.
                        list = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(loadDimDto.AxleUid);
                        List<XElement> ruleSetList = new List<XElement>();
                        SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
                        // Only ENFORCED rule sets are gathered. The one with reference code
                        // NON_TRAILER is then converted, and its CodeList names the equipment
                        // types that do not count as a trailer.
                        ruleSetList.AddRange(specialConditionService.GetRulsetCollection(PermitGenUtil.Util.SpecConditionConstants.XmlValidation.XmlCollectionElement.RuleSetList, PermitGenUtil.Util.SpecConditionConstants.XmlValidation.ExecutionType.ENFORCED, 0, false));

                        ruleSetList = specialConditionService.GetRulsetCollectionByRefCode(ruleSetList, "NON_TRAILER").ToList();
                        XMLGenericBussinessRuleVO xmlGenericBussinessRuleVO = specialConditionService.XEelementToXMLGenericBussinessRuleVO(ruleSetList.FirstOrDefault(), context);
                        bool isTrailerEquipExist = false;
                        // Axles from index NbrOfAxlePwrUnit onward belong to towed equipment. Any
                        // one with an equipment type outside the NON_TRAILER rule list marks the
                        // move as having a trailer, which switches the length limit from the
                        // single-operate setting to the general one.
                        for (int i = (values[0].NbrOfAxlePwrUnit); i < list.Count; i++)
                        {
                            if (!xmlGenericBussinessRuleVO.CodeList.Contains(list[i].EquipType))
                            {
                                isTrailerEquipExist = true;
                                break;
                            }
                        }

                        // A self-propelled ("O") move with no trailer equipment is measured
                        // against the single-operate length setting, compared as a decimal. Every
                        // other case uses the general length setting.
                        if (loadDimDto.LdDesc == "O" && isTrailerEquipExist == false)
                        {
                            // Within the limit, English shows the length with " m" and French
                            // shows the French per-HTA wording. Over the limit, English shows the
                            // English per-HTA wording and French is empty. For example, a length
                            // of 22.5 against a setting of 25 gives "22.5 m".
                            OverLength = loadDimDto.OverAllLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE) ? loadDimDto.OverAllLength.ToString() + " m" : ODOWConstants.AnnualPermitValue.PER_HTA;
                            OverLengthF = loadDimDto.OverAllLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE) ? ODOWConstants.AnnualPermitValue.PER_HTA_F : "";
                        }
                        else
                        {
                            // The comparison against HTA_LENGTH goes through Convert.ToInt32, so a
                            // fractional setting is rounded to an integer before comparing. Other
                            // limits use Convert.ToDecimal.
                            OverLength = loadDimDto.OverAllLength <= Convert.ToInt32(ODOWSettings.HTA_LENGTH) ? loadDimDto.OverAllLength.ToString() + " m" : ODOWConstants.AnnualPermitValue.PER_HTA;
                            OverLengthF = loadDimDto.OverAllLength <= Convert.ToInt32(ODOWSettings.HTA_LENGTH) ? ODOWConstants.AnnualPermitValue.PER_HTA_F : "";

                        }
                        // Height and width follow the same pattern as length. With a height of 4.0
                        // and a setting of 4.15, OverHeight is "4.0 m" and OverHeightF holds the
                        // French per-HTA text. A height of 4.3 gives the English per-HTA text and
                        // an empty French field.
                        OverHeight = loadDimDto.OverAllHeight <= Convert.ToDecimal(ODOWSettings.HTA_HEIGHT) ? loadDimDto.OverAllHeight.ToString() + " m" : ODOWConstants.AnnualPermitValue.PER_HTA;
                        OverHeightF = loadDimDto.OverAllHeight <= Convert.ToDecimal(ODOWSettings.HTA_HEIGHT) ? ODOWConstants.AnnualPermitValue.PER_HTA_F : "";
                        OverWidth = loadDimDto.OverAllWidth <= Convert.ToDecimal(ODOWSettings.HTA_WIDTH) ? loadDimDto.OverAllWidth.ToString() + " m" : ODOWConstants.AnnualPermitValue.PER_HTA;
                        OverWidthF = loadDimDto.OverAllWidth <= Convert.ToDecimal(ODOWSettings.HTA_WIDTH) ? ODOWConstants.AnnualPermitValue.PER_HTA_F : "";
                        // The raw dimensions are kept for the routing-directions report, however
                        // the text fields were worded.
                        OverallHeight = loadDimDto.OverAllHeight;
                        OverallWidth = loadDimDto.OverAllWidth;
                    }
                    // When getcondiIdForSingleTrip returns 0 or less for ST9026, spl_condNumber
                    // stays at 0, so this panel prints no "see condition" banner.
                    int condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("ST9026");
                    if (condiId > 0)
                    {
                        // A condition's printed number is its position in the filtered list plus
                        // the fixed conditions printed before it. The hard-coded 5 matches the "(i
                        // + 5)" numbering used when the condition rows are written below. For
                        // example, index 0 prints as condition 5. If the code is not found,
                        // FindIndex returns -1, giving 4.
                        spl_condNumber = mcsPermitOdowCondDtos.FindIndex(a => a.CondId == condiId) + 5;
                    }
                    // stmList receives entries from getAxlesforAll. The loop below prints each
                    // entry's AxleNbr as an axle count and its EquipType as the equipment named
                    // after it.
                    List<PermitAxleWgtDtoVo> stmList = new List<PermitAxleWgtDtoVo>();
                    PermitAxleWgtDtoVo previousEquipType = null;
                    totalWeight = 0;
                    reduced_weight = 0;
                    // The first pass starts at the power-unit axle count to build the equipment
                    // description for the move. The second pass below starts at 0 to total the
                    // weight over every axle. Both passes reset totalWeight and reduced_weight
                    // first because they are accumulated by ref.
                    getAxlesforAll(list, previousEquipType, ref totalWeight, ref reduced_weight, stmList, values.FirstOrDefault().NbrOfAxlePwrUnit, context);
                    // English and French load category text. A coded load type uses the SLOADTYP
                    // descriptions, and an OTHER load type uses the free-text OtherLdCat for both
                    // languages.
                    String Catagory = "", LoadCat = "";

                    if (values[0].LoadType != ODOWConstants.LoadTypeCodes.OTHER)
                    {
                        CodeTableDto loadTypeCodeTableDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("SLOADTYP", values[0].LoadType);
                        Catagory = loadTypeCodeTableDto.TableE;
                        LoadCat = loadTypeCodeTableDto.TableF;
                    }
                    else
                    {
                        Catagory = values[0].OtherLdCat;
                        LoadCat = values[0].OtherLdCat;
                    }
                    // Position counter for the movement sentence. A value of 1 opens the sentence,
                    // a value equal to stmList.Count closes it, and anything in between adds a
                    // middle clause.
                    int noOfAxlleInADump = 0;
                    foreach (PermitAxleWgtDtoVo dto in stmList)
                    {
                        // Axle words come from two lookup tables keyed by AxleNbr. DRA equipment
                        // and groups of up to two axles use the steer/drive table, and larger
                        // groups use the other table. AxleNbr must therefore have an entry in
                        // whichever table is chosen.
                        AxleWord = String.Empty; AxleWordF = String.Empty;
                        if (dto.EquipType.Trim().Equals("DRA"))
                        {
                            AxleWord = ODOWConstants.NumberToSteerDriveWordE[dto.AxleNbr];
                            AxleWordF = ODOWConstants.NumberToSteerDriveWordF[dto.AxleNbr];
                        }
                        else if (dto.AxleNbr <= 2)
                        {
                            AxleWord = ODOWConstants.NumberToSteerDriveWordE[dto.AxleNbr];
                            AxleWordF = ODOWConstants.NumberToSteerDriveWordF[dto.AxleNbr];
                        }
                        else
                        {
                            AxleWord = ODOWConstants.NumberToNoramWordE[dto.AxleNbr];
                            AxleWordF = ODOWConstants.NumberToNoramWordF[dto.AxleNbr];
                        }
                        noOfAxlleInADump++;
                        string equipType = dto.EquipType;
                        string equipTypeF = dto.EquipType;
                        // The first code-table entry that matches the equipment code supplies both
                        // descriptions. Unmatched codes keep the raw code in English and French.
                        if (mcsEquiptypeDto.Where(a => a.TableCode == dto.EquipType).Count() > 0)
                        {
                            equipType = mcsEquiptypeDto.Find(a => a.TableCode == dto.EquipType).TableE;
                            equipTypeF = mcsEquiptypeDto.Find(a => a.TableCode == dto.EquipType).TableF;
                        }
                        // The opening depends on LdDesc. T and C describe a commercial motor
                        // vehicle combination, with C prefixed by the load category, and O
                        // describes the self-propelled unit by make, category, model and serial.
                        // Any other LdDesc leaves the text empty. With a single entry for T or C,
                        // only the opening is written and no closing clause follows.
                        if (noOfAxlleInADump == 1)
                        {
                            if (loadDimDto.LdDesc.Equals("T"))
                            {
                                MoveType = "Vehicle combination consisting of a " + dto.AxleNbr + " axle commercial motor vehicle, bearing registration that is valid in Elreria";
                                MoveTypeF = "Combinaison de véhicules composé d'un véhicule à moteur " + dto.AxleNbr + " essieu commerciale, l'enregistrement portant qui est valide en Elreria";
                            }
                            else if (loadDimDto.LdDesc.Equals("C"))
                            {
                                MoveType = Catagory + " on a vehicle combination consisting of a " + dto.AxleNbr + " axle commercial motor vehicle, bearing registration valid in Elreria";
                                MoveTypeF = LoadCat + " sur un ensemble de véhicules constitué d'un " + dto.AxleNbr + " essieu commerciale, d'enregistrement du véhicule moteur à roulement valide en Elreria";
                            }
                            else if (loadDimDto.LdDesc.Equals("O"))
                            {
                                MoveType = "A " + dto.AxleNbr + " axle, self-propelled " + loadDimDto.Make + " " + Catagory + ", Model # " + loadDimDto.ModelNbr + ", Serial # " + loadDimDto.SerialNo;
                                MoveTypeF = "A " + dto.AxleNbr + " essieu, autopropulsés " + loadDimDto.Make + " " + Catagory + ", Modèle # " + loadDimDto.ModelNbr + ", Serial # " + loadDimDto.SerialNo;

                                // A self-propelled unit with a single axle group is both the first
                                // and the last entry. The registration clause is added here
                                // because the "last" branch is not reached for that single entry.
                                if (noOfAxlleInADump == stmList.Count)
                                {
                                    MoveType += ", bearing registration valid in Elreria (where applicable).";
                                    MoveTypeF += ", portant l'immatriculation valide en Elreria (le cas échéant).";
                                }
                            }

                        }
                        else if (noOfAxlleInADump == stmList.Count)
                        {
                            if (loadDimDto.LdDesc.Equals("T"))
                            {
                                MoveType += ", and a " + dto.AxleNbr + " axle " + equipType + ".";
                                MoveTypeF += ", et un " + dto.AxleNbr + " essieu " + equipTypeF + ".";
                            }
                            else if (loadDimDto.LdDesc.Equals("C"))
                            {
                                MoveType += ", and a " + dto.AxleNbr + " axle " + equipType + " also bearing registration valid in Elreria (where applicable).";
                                MoveTypeF += ", et un " + dto.AxleNbr + " essieu " + equipTypeF + " aussi portant l'immatriculation valide en Elreria (le cas échéant).";
                            }
                            else if (loadDimDto.LdDesc.Equals("O"))
                            {
                                // For a self-propelled load, a further "and a ... axle" clause is
                                // added only when the axle list is longer than the power unit's
                                // own axles, meaning something is towed.
                                if (list.Count > loadDimDto.NbrOfAxlePwrUnit)
                                {
                                    MoveType += ", and a " + dto.AxleNbr + " axle " + equipType + ", bearing registration valid in Elreria (where applicable).";
                                    MoveTypeF += ", et un " + dto.AxleNbr + " essieu " + equipTypeF + ", portant l'immatriculation valide en Elreria (le cas échéant).";
                                }
                                else
                                {
                                    MoveType += ", bearing registration valid in Elreria (where applicable).";
                                    MoveTypeF += ", portant l'immatriculation valide en Elreria (le cas échéant).";
                                }
                            }
                        }
                        else if (loadDimDto.LdDesc.Equals("T"))
                        {
                            MoveType += ", and a " + dto.AxleNbr + " axle " + equipType;
                            MoveTypeF += ", et un " + dto.AxleNbr + " essieu " + equipTypeF;
                        }
                        else if (loadDimDto.LdDesc.Equals("C"))
                        {
                            MoveType += ", and a " + dto.AxleNbr + " axle " + equipType;
                            MoveTypeF += ", et un " + dto.AxleNbr + " essieu " + equipTypeF;
                        }
                        else if (loadDimDto.LdDesc.Equals("O") && list.Count > loadDimDto.NbrOfAxlePwrUnit)
                        {
                            MoveType += ", and a " + dto.AxleNbr + " axle " + equipType;
                            MoveTypeF += ", et un " + dto.AxleNbr + " essieu " + equipTypeF;
                        }
                    }

                    previousEquipType = null;
                    stmList = new List<PermitAxleWgtDtoVo>();
                    totalWeight = 0;
                    reduced_weight = 0;
                    getAxlesforAll(list, previousEquipType, ref totalWeight, ref reduced_weight, stmList, 0, context);

                    // The weight sentence restarts the position counter because it walks the new
                    // stmList from the second pass.
                    noOfAxlleInADump = 0;
                    // A gross weight flagged as per-HTA replaces the whole per-axle breakdown. The
                    // loop below runs only when that text is empty.
                    TotalOverAllWeight = (loadDimDto.GrossWeightHtaF == Constants.YES) ? ODOWConstants.AnnualPermitValue.PER_HTA : string.Empty;
                    TotalOverAllWeight_F = (loadDimDto.GrossWeightHtaF == Constants.YES) ? ODOWConstants.AnnualPermitValue.PER_HTA_F : string.Empty;
                    // Example with two entries: totalWeight 38500, a first ReqWgtPerAxle of 5500
                    // and a last of 9000 give "38,500 kg, provided weight does not exceed 5,500kg
                    // on a W1 axle E1, and 9,000 kg on a W2 axle E2.". A single entry produces
                    // only the first clause, with no closing period.
                    if (StringUtil.isEmptyTrim(TotalOverAllWeight))
                    {
                        foreach (PermitAxleWgtDtoVo dto in stmList)
                        {
                            AxleWord = string.Empty; AxleWordF = string.Empty;

                            if (dto.EquipType.Trim().Equals("DRA"))
                            {
                                AxleWord = ODOWConstants.NumberToSteerDriveWordE[dto.AxleNbr];
                                AxleWordF = ODOWConstants.NumberToSteerDriveWordF[dto.AxleNbr];
                            }
                            else if (dto.AxleNbr <= 2)
                            {
                                AxleWord = ODOWConstants.NumberToSteerDriveWordE[dto.AxleNbr];
                                AxleWordF = ODOWConstants.NumberToSteerDriveWordF[dto.AxleNbr];
                            }
                            else
                            {
                                AxleWord = ODOWConstants.NumberToNoramWordE[dto.AxleNbr];
                                AxleWordF = ODOWConstants.NumberToNoramWordF[dto.AxleNbr];
                            }
                            noOfAxlleInADump++;
                            string equipType = dto.EquipType;
                            string equipTypeF = dto.EquipType;
                            if (mcsEquiptypeDto.Where(a => a.TableCode == dto.EquipType).Count() > 0)
                            {
                                equipType = mcsEquiptypeDto.Find(a => a.TableCode == dto.EquipType).TableE;
                                equipTypeF = mcsEquiptypeDto.Find(a => a.TableCode == dto.EquipType).TableF;
                            }
                            if (noOfAxlleInADump == 1)
                            {
                                // Negative totals or axle weights print as "0,000". The format
                                // "0,000" inserts a culture group separator with at least four
                                // digits, so 38500 prints as "38,500" under an English culture.
                                TotalOverAllWeight = (totalWeight < 0 ? "0,000" : totalWeight.ToString("0,000")) + " kg, provided weight does not exceed " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + "kg on a " + AxleWord + " axle " + equipType;
                                TotalOverAllWeight_F = (totalWeight < 0 ? "0,000" : totalWeight.ToString("0,000")) + " kg, poids prévue ne dépasse pas " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kg sur une " + AxleWordF + " essieu " + equipTypeF;
                            }
                            else if (noOfAxlleInADump == stmList.Count)
                            {
                                TotalOverAllWeight += ", and " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kg on a " + AxleWord + " axle " + equipType + ".";
                                TotalOverAllWeight_F += ", et " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kg sur une " + AxleWordF + " essieu " + equipTypeF + ".";
                            }
                            else
                            {
                                TotalOverAllWeight += ", " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kg on a " + AxleWord + " axle " + equipType;
                                TotalOverAllWeight_F += ", " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kg sur une " + AxleWordF + " essieu " + equipTypeF;
                            }

                        }
                    }
                    // The image name combines permit code, account number, permit year, requester
                    // number and application number, and ends in "_1.JPG". Only the file's
                    // existence is checked here.
                    string filepath = string.Empty;
                    // The truck image is looked up first with the application number in the name.
                    // If no such file exists, the name without it is used, even if that file is
                    // also missing.
                    filepath = ODOWConstants.ReportFolderPath.Permit.TruckImages + context.PermitCd + "_" + context.PermitAccountNo + "_" + context.PermitCcYy + "_" + permitDto.RequesterNbr + "_" + suppDto.ApplicationNbr + "_1.JPG";
                    if (!System.IO.File.Exists(filepath))
                    {
                        filepath = ODOWConstants.ReportFolderPath.Permit.TruckImages + context.PermitCd + "_" + context.PermitAccountNo + "_" + context.PermitCcYy + "_" + permitDto.RequesterNbr + "_1.JPG";
                    }

                    // Only the path string is stored in the column, whether or not a file exists
                    // there.
                    drpermitData["TruckImage"] = filepath;
                }
                else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                {
                    // The flag defaults to NO so the column is set even when there are no chart
                    // rows. It becomes YES when any row is marked weight-enhanced-only.
                    drpermitData[PermitCRFields.EnhancedPermitWeightF] = Constants.NO;
                    if (mobileloadchart != null && mobileloadchart.Count > 0)
                    {
                        drpermitData[PermitCRFields.EnhancedPermitWeightF] = (mobileloadchart.Count(a => a.WeightEnhOnly == Constants.YES) > 0) ? Constants.YES : Constants.NO;
                        //set Load Category
                        CodeTableDto mobileHomeLoadTypeDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("ALOADTYP", ODOWConstants.LoadTypeCodes.MOBILE_HOME);
                        CodeTableDto modularBuildingLoadTypeDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("ALOADTYP", ODOWConstants.LoadTypeCodes.MODULAR_BUILDING_ANNUAL);

                        if (mobileloadchart.Where(a => StringUtil.equalsIgnoreCaseOr(a.LoadTypeE, mobileHomeLoadTypeDto.TableE, modularBuildingLoadTypeDto.TableE)).ToList().Count > 0)
                            drpermitData[PermitCRFields.Catagory] = "MOBILE HOME";

                        //To Show Attachment Or Item Section depending upon Main category
                        if (mobileloadchart.Any(a => ODOWConstants.DISPALY_ATTACHMENT_FOR_SINGLR_TRIP_SUBCATEGORY.Any(t => StringUtil.equalsIgnoreCase(t, a.LoadSubCategoryE))))
                            drpermitData["ShowAttachment"] = Constants.YES;
                        else
                            drpermitData["ShowAttachment"] = Constants.NO;

                        // Axle sets are fetched once for each distinct AxleUid among the
                        // special-weight value rows. The lookup inside the loop rebuilds the same
                        // Select and Distinct over the same list and takes IndexOf, so a list
                        // position always matches the set fetched for that AxleUid.
                        List<List<PermitAxleWgtDtoVo>> mcsPermitAxleWgtDtos = new List<List<PermitAxleWgtDtoVo>>();
                        List<PermitLoadChartValDtoVo> spcLdchartwgtOnly = null;
                        List<PermitAxleWgtDtoVo> axleWgt = new List<PermitAxleWgtDtoVo>();

                        spcLdchartwgtOnly = (PermitLoadChartValDtoVos.Where(a => a.WeightSpcOnly == Constants.YES).ToList());
                        foreach (int axleUid in (spcLdchartwgtOnly.Select(a => a.AxleUid).Distinct()).ToList())
                        {
                            List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtoList = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUid);
                            mcsPermitAxleWgtDtos.Add(mcsPermitAxleWgtDtoList);
                        }

                        // Each dictionary maps one limit text to the labels of the rows that share
                        // it. ltwd holds English length, lhwd French length, lwwd English height,
                        // lwr English width, lwrF French width, lhr French height, lgw English
                        // weight and lgw1 French weight.
                        Dictionary<string, string> ltwd = new Dictionary<string, string>();
                        Dictionary<string, string> lhwd = new Dictionary<string, string>();
                        Dictionary<string, string> lwwd = new Dictionary<string, string>();
                        Dictionary<string, string> lwr = new Dictionary<string, string>();
                        Dictionary<string, string> lwrF = new Dictionary<string, string>();
                        Dictionary<string, string> lhr = new Dictionary<string, string>();
                        Dictionary<string, string> lgw = new Dictionary<string, string>();
                        Dictionary<string, string> lgw1 = new Dictionary<string, string>();
                        // Cursor into spcLdchartwgtOnly. It must advance in step with the rows of
                        // mobileloadchart that are flagged special-weight, or a row prints another
                        // row's axle set.
                        int itemDetail = 0;
                        for (int i = 0; i < mobileloadchart.Count; i++)
                        {
                            // Item labels come from the index: 65 is 'A', so the first load-chart
                            // row is "A) ", the second "B) ", and so on. Past 26 rows the labels
                            // run into punctuation characters.
                            string CharVal = ((char)(i + 65)) + ") ";

                            string equipType = "";
                            string equipTypeF = "";
                            if (StringUtil.isNotBlank(mobileloadchart[i].EquipTypeE))
                            {
                                equipType = " ON A " + mobileloadchart[i].EquipTypeE + " ";
                                equipTypeF = " SUR UN " + mobileloadchart[i].EquipTypeE + " ";
                            }

                            // MoveType collects every row's label and authorizing description,
                            // separated by spaces, such as "A) desc1 B) desc2 ". The French line
                            // is filled only for bilingual permits and otherwise stays empty.
                            MoveType = MoveType + CharVal + mobileloadchart[i].AuthorizingLoadDescE + " ";
                            if (permitDto.BilingualF.Equals(Constants.YES))
                                MoveTypeF = MoveTypeF + CharVal + mobileloadchart[i].AuthorizingLoadDescF + " ";
                            decimal widthComparison = 0;
                            // The larger of the two-lane and multi-lane widths decides whether the
                            // width prints numerically or falls back to the HTA wording. Both lane
                            // widths are still printed when it does.
                            if (mobileloadchart[i].AllwdWidthMultiLane > mobileloadchart[i].AllwdWidthTwoLane)
                                widthComparison = mobileloadchart[i].AllwdWidthMultiLane;
                            else
                                widthComparison = mobileloadchart[i].AllwdWidthTwoLane;

                            // Length has three rules. Cranes, road-building machines,
                            // self-propelled vehicles, empty boom trucks and OTHER use the
                            // single-operate setting and ignore LengthHtaOnly. Tow trucks use the
                            // same setting but print a condition reference when over. Every other
                            // row needs LengthHtaOnly not set to YES and a length within the
                            // general setting.
                            if (StringUtil.equalsIgnoreCaseOr(mobileloadchart[i].LoadCategoryE, "MOBILE CRANES", "ROAD BUILDING MACHINES", "SELF-PROPELLED VEHICLE") ||
                                StringUtil.equalsIgnoreCaseOr(mobileloadchart[i].LoadTypeE, "EMPTY BOOM TRUCK", "OTHER"))
                            {

                                if (mobileloadchart[i].AllwdLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE))
                                    OverLength = mobileloadchart[i].AllwdLength + "&nbsp;m<br>";
                                else
                                    OverLength = ODOWConstants.AnnualPermitValue.PER_HTA + "<br>";

                                if (mobileloadchart[i].AllwdLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE))
                                    OverLengthF = mobileloadchart[i].AllwdLength + "&nbsp;m<br>";
                                else
                                    OverLengthF = ODOWConstants.AnnualPermitValue.PER_HTA_F + "<br>";

                            }
                            else if (StringUtil.equalsIgnoreCaseOr(mobileloadchart[i].LoadCategoryE, "TOW TRUCKS"))
                            {
                                int condiId = 0;
                                condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("TT9004");
                                int nbrOfFixCond = ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory];
                                if (condiId > 0)
                                {
                                    // Here the offset is NbrOfFixCondOnReport for the category
                                    // plus one, so index 0 with 4 fixed conditions prints as 5.
                                    // This matches the hard-coded numbering only when that count
                                    // is 4.
                                    spl_condNumber = mcsPermitOdowCondDtos.FindIndex(a => a.CondId == condiId) + nbrOfFixCond + 1;
                                }

                                // Over the limit, the text uses spl_condNumber as it stands. When
                                // TT9004 yields no id, the number from an earlier lookup is
                                // printed.
                                if (mobileloadchart[i].AllwdLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE))
                                    OverLength = mobileloadchart[i].AllwdLength + "&nbsp;m<br>";
                                else
                                    OverLength = "See Condition " + spl_condNumber + "<br>";

                                if (mobileloadchart[i].AllwdLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE))
                                    OverLengthF = mobileloadchart[i].AllwdLength + "&nbsp;m<br>";
                                else
                                    OverLengthF = "Voir la Condition " + spl_condNumber + "<br>";

                            }
                            else
                            {
                                if (mobileloadchart[i].LengthHtaOnly != Constants.YesNoOptions.YES && mobileloadchart[i].AllwdLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH))
                                    OverLength = mobileloadchart[i].AllwdLength + "&nbsp;m<br>";
                                else
                                    OverLength = ODOWConstants.AnnualPermitValue.PER_HTA + "<br>";

                                if (mobileloadchart[i].LengthHtaOnly != Constants.YesNoOptions.YES && mobileloadchart[i].AllwdLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH))
                                    OverLengthF = mobileloadchart[i].AllwdLength + "&nbsp;m<br>";
                                else
                                    OverLengthF = ODOWConstants.AnnualPermitValue.PER_HTA_F + "<br>";

                            }

                            // Tow-truck width and height use condition codes TT9003 and TT9007.
                            // Each is looked up right before use, so width and height can
                            // reference different condition numbers. Within the limit, width
                            // prints both lanes, such as the TWO_LANE text plus "3.5 m<br>"
                            // followed by the MULTI_LANE text plus "3.8&nbsp;m<br>".
                            if (StringUtil.equalsIgnoreCaseOr(mobileloadchart[i].LoadCategoryE, "TOW TRUCKS"))
                            {
                                int condiId = 0;
                                condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("TT9003");
                                int nbrOfFixCond = ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory];
                                if (condiId > 0)
                                {
                                    spl_condNumber = mcsPermitOdowCondDtos.FindIndex(a => a.CondId == condiId) + nbrOfFixCond + 1;
                                }

                                if (mobileloadchart[i].WidthHtaOnly != Constants.YesNoOptions.YES && widthComparison <= Convert.ToDecimal(ODOWSettings.HTA_WIDTH))
                                    OverWidth = ODOWConstants.AnnualPermitValue.TWO_LANE + mobileloadchart[i].AllwdWidthTwoLane + " m<br>" + ODOWConstants.AnnualPermitValue.MULTI_LANE + mobileloadchart[i].AllwdWidthMultiLane + "&nbsp;m<br>";
                                else
                                    OverWidth = "See Condition " + spl_condNumber + "<br>";

                                if (mobileloadchart[i].WidthHtaOnly != Constants.YesNoOptions.YES && widthComparison <= Convert.ToDecimal(ODOWSettings.HTA_WIDTH))
                                    OverWidthF = ODOWConstants.AnnualPermitValue.TWO_LANE_F + mobileloadchart[i].AllwdWidthTwoLane + " m<br>" + ODOWConstants.AnnualPermitValue.MULTI_LANE_F + mobileloadchart[i].AllwdWidthMultiLane + "&nbsp;m<br>";
                                else
                                    OverWidthF = "Voir la Condition " + spl_condNumber + "<br>";

                                condiId = 0;
                                condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("TT9007");
                                nbrOfFixCond = ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory];
                                if (condiId > 0)
                                {
                                    spl_condNumber = mcsPermitOdowCondDtos.FindIndex(a => a.CondId == condiId) + nbrOfFixCond + 1;
                                }
                                if (mobileloadchart[i].HeightHtaOnly != Constants.YesNoOptions.YES && mobileloadchart[i].AllwdHeight <= Convert.ToDecimal(ODOWSettings.HTA_HEIGHT))
                                    OverHeight = mobileloadchart[i].AllwdHeight + "&nbsp;m<br>";
                                else
                                    OverHeight = "See Condition " + spl_condNumber + "<br>";

                                if (mobileloadchart[i].HeightHtaOnly != Constants.YesNoOptions.YES && mobileloadchart[i].AllwdHeight <= Convert.ToDecimal(ODOWSettings.HTA_HEIGHT))
                                    OverHeightF = mobileloadchart[i].AllwdHeight + "&nbsp;m<br>";
                                else
                                    OverHeightF = "Voir la Condition " + spl_condNumber + "<br>";
                            }
                            else
                            {
                                // Other rows apply the same width and height tests but fall back
                                // to the per-HTA wording instead of a condition reference.
                                if (mobileloadchart[i].WidthHtaOnly != Constants.YesNoOptions.YES && widthComparison <= Convert.ToDecimal(ODOWSettings.HTA_WIDTH))
                                    OverWidth = ODOWConstants.AnnualPermitValue.TWO_LANE + mobileloadchart[i].AllwdWidthTwoLane + " m<br>" + ODOWConstants.AnnualPermitValue.MULTI_LANE + mobileloadchart[i].AllwdWidthMultiLane + "&nbsp;m<br>";
                                else
                                    OverWidth = ODOWConstants.AnnualPermitValue.PER_HTA + "<br>";

                                if (mobileloadchart[i].WidthHtaOnly != Constants.YesNoOptions.YES && widthComparison <= Convert.ToDecimal(ODOWSettings.HTA_WIDTH))
                                    OverWidthF = ODOWConstants.AnnualPermitValue.TWO_LANE_F + mobileloadchart[i].AllwdWidthTwoLane + " m<br>" + ODOWConstants.AnnualPermitValue.MULTI_LANE_F + mobileloadchart[i].AllwdWidthMultiLane + "&nbsp;m<br>";
                                else
                                    OverWidthF = ODOWConstants.AnnualPermitValue.PER_HTA_F + "<br>";

                                if (mobileloadchart[i].HeightHtaOnly != Constants.YesNoOptions.YES && mobileloadchart[i].AllwdHeight <= Convert.ToDecimal(ODOWSettings.HTA_HEIGHT))
                                    OverHeight = mobileloadchart[i].AllwdHeight + "&nbsp;m<br>";
                                else
                                    OverHeight = ODOWConstants.AnnualPermitValue.PER_HTA + "<br>";

                                if (mobileloadchart[i].HeightHtaOnly != Constants.YesNoOptions.YES && mobileloadchart[i].AllwdHeight <= Convert.ToDecimal(ODOWSettings.HTA_HEIGHT))
                                    OverHeightF = mobileloadchart[i].AllwdHeight + "&nbsp;m<br>";
                                else
                                    OverHeightF = ODOWConstants.AnnualPermitValue.PER_HTA_F + "<br>";
                            }

                            // The weight text starts from the row's HTA-only flag. Tow trucks
                            // reference the TT9006 condition and other rows use the per-HTA
                            // wording. Unflagged rows start with an empty string that the branches
                            // below may replace or extend.
                            if (StringUtil.equalsIgnoreCaseOr(mobileloadchart[i].LoadCategoryE, "TOW TRUCKS"))
                            {
                                int condiId = 0;
                                condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("TT9006");
                                int nbrOfFixCond = ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory];
                                if (condiId > 0)
                                {
                                    spl_condNumber = mcsPermitOdowCondDtos.FindIndex(a => a.CondId == condiId) + nbrOfFixCond + 1;
                                }

                                TotalOverAllWeight = mobileloadchart[i].WeightHtaOnly == Constants.YesNoOptions.YES ? "See Condition " + spl_condNumber + "<br>" : "";
                                TotalOverAllWeight_F = mobileloadchart[i].WeightHtaOnly == Constants.YesNoOptions.YES ? "Voir la Condition " + spl_condNumber + "<br>" : "";
                            }
                            else
                            {
                                TotalOverAllWeight = mobileloadchart[i].WeightHtaOnly == Constants.YesNoOptions.YES ? ODOWConstants.AnnualPermitValue.PER_HTA + "<br>" : "";
                                TotalOverAllWeight_F = mobileloadchart[i].WeightHtaOnly == Constants.YesNoOptions.YES ? ODOWConstants.AnnualPermitValue.PER_HTA_F + "<br>" : "";
                            }

                            // Reduced-period text is built only for special-weight rows. Resetting
                            // it here keeps one row's reduced text out of the next row's grouping
                            // key.
                            redWeight = "";
                            redWeight_F = "";
                            // Special-weight rows discard the text set above and print a full axle
                            // breakdown. Example: totalWeight 40000, reduced_weight 0 and axle
                            // weights 5,500 and 9,100 give " TOTAL WEIGHT not to exceed 40,000 kg,
                            // provided weight does not exceed 5,500kg on a W1 axle E1, and 9,100
                            // kg on a W2 axle E2.<br>" with no reduced text.
                            if (mobileloadchart[i].WeightSpcOnly == Constants.YesNoOptions.YES)
                            {
                                List<PermitAxleWgtDtoVo> stmList = new List<PermitAxleWgtDtoVo>();
                                PermitAxleWgtDtoVo previousEquipType = null;
                                totalWeight = 0;
                                reduced_weight = 0;
                                // itemDetail indexes spcLdchartwgtOnly. It advances only for rows
                                // flagged special-weight, so each such row consumes the next
                                // special chart row. The axle sets were fetched per distinct
                                // AxleUid, so the set is picked by that row's AxleUid.
                                getAxlesforAll(mcsPermitAxleWgtDtos[spcLdchartwgtOnly.Select(a => a.AxleUid).Distinct().ToList().IndexOf(spcLdchartwgtOnly[itemDetail].AxleUid)], previousEquipType, ref totalWeight, ref reduced_weight, stmList, spcLdchartwgtOnly[itemDetail++].NbrOfAxlePwrUnit, context);
                                int noOfAxlleInADump = 0;
                                TotalOverAllWeight = string.Empty;
                                TotalOverAllWeight_F = string.Empty;
                                if (StringUtil.isEmptyTrim(TotalOverAllWeight))
                                {
                                    foreach (PermitAxleWgtDtoVo dto in stmList)
                                    {
                                        AxleWord = string.Empty; AxleWordF = string.Empty;

                                        if (dto.EquipType.Trim().Equals("DRA"))
                                        {
                                            AxleWord = ODOWConstants.NumberToSteerDriveWordE[dto.AxleNbr];
                                            AxleWordF = ODOWConstants.NumberToSteerDriveWordF[dto.AxleNbr];
                                        }
                                        else if (dto.AxleNbr <= 2)
                                        {
                                            AxleWord = ODOWConstants.NumberToSteerDriveWordE[dto.AxleNbr];
                                            AxleWordF = ODOWConstants.NumberToSteerDriveWordF[dto.AxleNbr];
                                        }
                                        else
                                        {
                                            AxleWord = ODOWConstants.NumberToNoramWordE[dto.AxleNbr];
                                            AxleWordF = ODOWConstants.NumberToNoramWordF[dto.AxleNbr];
                                        }
                                        noOfAxlleInADump++;
                                        string axleEquipType = dto.EquipType;
                                        string axleEquipTypeF = dto.EquipType;
                                        if (mcsEquiptypeDto.Where(a => a.TableCode == dto.EquipType).Count() > 0)
                                        {
                                            axleEquipType = mcsEquiptypeDto.Find(a => a.TableCode == dto.EquipType).TableE;
                                            axleEquipTypeF = mcsEquiptypeDto.Find(a => a.TableCode == dto.EquipType).TableF;
                                        }
                                        if (noOfAxlleInADump == 1)
                                        {
                                            TotalOverAllWeight += " TOTAL WEIGHT not to exceed " + (totalWeight < 0 ? "0,000" : totalWeight.ToString("0,000")) + " kg, provided weight does not exceed " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + "kg on a " + AxleWord + " axle " + axleEquipType;
                                            TotalOverAllWeight_F += " POIDS TOTAL ne pas dépasser " + (totalWeight < 0 ? "0,000" : totalWeight.ToString("0,000")) + " kg, poids prévue ne dépasse pas " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kg sur une " + AxleWordF + " essieu " + axleEquipTypeF;
                                            // Reduced-period text is added only when the reduced
                                            // total is positive, and it prints each axle's
                                            // ReducedLoad rather than ReqWgtPerAxle.
                                            if (reduced_weight > 0)
                                            {
                                                redWeight += "TOTAL REDUCED PERIOD WEIGHT not to exceed " + (reduced_weight < 0 ? "0,000" : reduced_weight.ToString("0,000")) + " kg, provided weight does not exceed " + (dto.ReducedLoad >= 0 ? dto.ReducedLoad.ToString("0,000") : "0,000") + "kg on a " + AxleWord + " axle " + axleEquipType;
                                                redWeight_F += "POIDS TOTAL période réduite ne pas dépasser " + (reduced_weight < 0 ? "0,000" : reduced_weight.ToString("0,000")) + " kg, poids prévue ne dépasse pas " + (dto.ReducedLoad >= 0 ? dto.ReducedLoad.ToString("0,000") : "0,000") + " kg sur une " + AxleWordF + " essieu " + axleEquipTypeF;
                                            }
                                        }
                                        else if (noOfAxlleInADump == stmList.Count)
                                        {
                                            TotalOverAllWeight += ", and " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kg on a " + AxleWord + " axle " + axleEquipType + ".<br>";
                                            TotalOverAllWeight_F += ", et " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kg sur une " + AxleWordF + " essieu " + axleEquipTypeF + ".<br>";

                                            if (reduced_weight > 0)
                                            {
                                                redWeight += ", " + (dto.ReducedLoad >= 0 ? dto.ReducedLoad.ToString("0,000") : "0,000") + " kg on a " + AxleWord + " axle " + axleEquipType + ".<br>";
                                                redWeight_F += ", " + (dto.ReducedLoad >= 0 ? dto.ReducedLoad.ToString("0,000") : "0,000") + " kg sur une " + AxleWordF + " essieu " + axleEquipTypeF + ".<br>";
                                            }
                                        }
                                        else
                                        {
                                            TotalOverAllWeight += ", " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kg on a " + AxleWord + " axle " + axleEquipType;
                                            TotalOverAllWeight_F += ", " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kg sur une " + AxleWordF + " essieu " + axleEquipTypeF;

                                            if (reduced_weight > 0)
                                            {
                                                redWeight += ", " + (dto.ReducedLoad >= 0 ? dto.ReducedLoad.ToString("0,000") : "0,000") + " kg on a " + AxleWord + " axle " + axleEquipType;
                                                redWeight_F += ", " + (dto.ReducedLoad >= 0 ? dto.ReducedLoad.ToString("0,000") : "0,000") + " kg sur une " + AxleWordF + " essieu " + axleEquipTypeF;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (mobileloadchart[i].WeightEnhOnly == Constants.YesNoOptions.YES)
                            {
                                int condiId = 0;
                                condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("AN9002");
                                int nbrOfFixCond = ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory];
                                if (condiId > 0)
                                {
                                    spl_condNumber = mcsPermitOdowCondDtos.FindIndex(a => a.CondId == condiId) + nbrOfFixCond + 1;
                                }
                                // Enhanced-weight rows append to the per-HTA text set just above
                                // instead of replacing it.
                                TotalOverAllWeight = TotalOverAllWeight + "See Condition " + spl_condNumber + " Or Appendix 1 <br>";
                                TotalOverAllWeight_F = TotalOverAllWeight_F + "Voir la Condition " + spl_condNumber + " Ou Annexe 1 <br>";
                            }
                            else if (mobileloadchart[i].WeightHtaOnly == Constants.NO)
                            {
                                int condiId = 0;
                                condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("AN9002");
                                int nbrOfFixCond = ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory];
                                if (condiId > 0)
                                {
                                    spl_condNumber = mcsPermitOdowCondDtos.FindIndex(a => a.CondId == condiId) + nbrOfFixCond + 1;
                                }
                                TotalOverAllWeight += mobileloadchart[i].WeightStdOnly == Constants.YesNoOptions.YES ?
                                    "See Condition " + spl_condNumber + "<br>" : "";

                                TotalOverAllWeight_F += mobileloadchart[i].WeightStdOnly == Constants.YesNoOptions.YES ?
                                    "Voir la Condition " + spl_condNumber + "<br>" : "";
                            }

                            // Rows with identical limit text are grouped under one key and their
                            // labels are concatenated. For example, rows A and C both at
                            // "3.5&nbsp;m<br>" print as "A) C) 3.5&nbsp;m<br>" instead of twice.
                            if (lwr.ContainsKey(OverWidth))
                                lwr[OverWidth] += CharVal;
                            else
                                lwr.Add(OverWidth, CharVal);
                            if (lwrF.ContainsKey(OverWidthF))
                                lwrF[OverWidthF] += CharVal;
                            else
                                lwrF.Add(OverWidthF, CharVal);
                            if (ltwd.ContainsKey(OverLength))
                                ltwd[OverLength] += CharVal;
                            else
                                ltwd.Add(OverLength, CharVal);
                            if (lhwd.ContainsKey(OverLengthF))
                                lhwd[OverLengthF] += CharVal;
                            else
                                lhwd.Add(OverLengthF, CharVal);
                            if (lwwd.ContainsKey(OverHeight))
                                lwwd[OverHeight] += CharVal;
                            else
                                lwwd.Add(OverHeight, CharVal);
                            if (lhr.ContainsKey(OverHeightF))
                                lhr[OverHeightF] += CharVal;
                            else
                                lhr.Add(OverHeightF, CharVal);

                            //to Club Items section together as of left ove
                            if (lgw.ContainsKey(TotalOverAllWeight + redWeight))
                                lgw[TotalOverAllWeight + redWeight] += CharVal;
                            else
                                lgw.Add(TotalOverAllWeight + redWeight, CharVal);

                            // Weight keys join the total text with the reduced text. Two rows with
                            // the same total but different reduced weights therefore form separate
                            // groups, in each language independently.
                            if (lgw1.ContainsKey(TotalOverAllWeight_F + redWeight_F))
                                lgw1[TotalOverAllWeight_F + redWeight_F] += CharVal;
                            else
                                lgw1.Add(TotalOverAllWeight_F + redWeight_F, CharVal);
                        }
                        // All eight outputs are cleared before they are rebuilt from the groups.
                        // Each group contributes its labels followed by its text.
                        OverLength = String.Empty; OverLengthF = String.Empty; OverWidth = String.Empty; OverWidthF = String.Empty; OverHeight = String.Empty; OverHeightF = string.Empty; TotalOverAllWeight = string.Empty; TotalOverAllWeight_F = String.Empty;
                        // Dictionary enumeration order is used here to emit the grouped limits.
                        // With only adds and no removals it follows first-insertion order, so
                        // groups appear in the order their first item did.
                        foreach (KeyValuePair<string, string> kvp in lwr)
                        {
                            OverWidth = OverWidth + kvp.Value + kvp.Key;
                        }
                        foreach (KeyValuePair<string, string> kvp in lwrF)
                        {
                            OverWidthF = OverWidthF + kvp.Value + kvp.Key;
                        }
                        // Example: ltwd holding "20&nbsp;m<br>" for "A) C) " and the per-HTA text
                        // plus "<br>" for "B) " yields "A) C) 20&nbsp;m<br>B) " followed by that
                        // per-HTA text and its "<br>". The final "<br>" is trimmed off later.
                        foreach (KeyValuePair<string, string> kvp in ltwd)
                        {
                            OverLength = OverLength + kvp.Value + kvp.Key;
                        }
                        foreach (KeyValuePair<string, string> kvp in lhwd)
                        {
                            OverLengthF = OverLengthF + kvp.Value + kvp.Key;
                        }
                        foreach (KeyValuePair<string, string> kvp in lwwd)
                        {
                            OverHeight = OverHeight + kvp.Value + kvp.Key;
                        }
                        foreach (KeyValuePair<string, string> kvp in lhr)
                        {
                            OverHeightF = OverHeightF + kvp.Value + kvp.Key;
                        }
                        foreach (KeyValuePair<string, string> kvp in lgw)
                        {
                            TotalOverAllWeight = TotalOverAllWeight + kvp.Value + kvp.Key;
                        }
                        foreach (KeyValuePair<string, string> kvp in lgw1)
                        {
                            TotalOverAllWeight_F = TotalOverAllWeight_F + kvp.Value + kvp.Key;
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                {
                    // Declared outside the row loop, so it persists across rows and counts the
                    // special-weight rows seen so far.
                    int itemDetail = 0;
                    if (PermitLoadChartValDtoVos != null && PermitLoadChartValDtoVos.Count > 0)
                    {
                        // The overall width and height for the route report are the largest
                        // allowed values across all chart rows, taking the greater of the two lane
                        // widths.
                        decimal max1 = PermitLoadChartValDtoVos.Max(a => a.AllwdWidthTwoLane);
                        decimal max2 = PermitLoadChartValDtoVos.Max(a => a.AllwdWidthMultiLane);
                        OverallWidth = max1 > max2 ? max1 : max2;
                        OverallHeight = PermitLoadChartValDtoVos.Max(a => a.AllwdHeight);
                    }

                    //set Load Category
                    List<CodeTableDto> LoadType = GenServiceFactory.getCodeTableService().getAllCodeTable("LOADDESC");
                    // The LOADDESC entries for C and T supply English descriptions that are
                    // compared with each row's LoadCategoryEn.
                    CodeTableDto LoadDescriptionDtocarry = LoadType.Find(a => a.TableCode == "C");
                    CodeTableDto LoadDescriptionDtoTow = LoadType.Find(a => a.TableCode == "T");

                    if (PermitLoadChartValDtoVos != null && (PermitLoadChartValDtoVos.Where(a => StringUtil.equalsIgnoreCase(a.LoadCategoryEn, LoadDescriptionDtocarry.TableE)).ToList().Count > 0 ||
                      PermitLoadChartValDtoVos.Where(a => StringUtil.equalsIgnoreCase(a.LoadCategoryEn, LoadDescriptionDtoTow.TableE)).ToList().Count > 0))
                    {
                        CodeTableDto LoadtypeDtoModularHome = GenServiceFactory.getCodeTableService().getCodeTableDesc("PLOADTYP", ODOWConstants.LoadTypeCodes.MODULAR_BUILDING_FOR_PROJECT);
                        // The modular-building description is taken in the user's preferred
                        // language and compared with ALoadType, so the match depends on which
                        // language ALoadType holds.
                        string LoadType_en = (context.UserLanguagePref == Constants.LanguagePreferences.FRENCH) ? LoadtypeDtoModularHome.TableF : LoadtypeDtoModularHome.TableE;
                        if (PermitLoadChartValDtoVos.Any(a => StringUtil.equalsIgnoreCase(a.ALoadType, LoadType_en)))
                            drpermitData[PermitCRFields.Catagory] = "MOBILE HOME";
                    }

                    if (PermitLoadChartValDtoVos != null && PermitLoadChartValDtoVos.Count > 0)
                    {
                        Dictionary<string, string> ltwd = new Dictionary<string, string>();
                        Dictionary<string, string> lhwd = new Dictionary<string, string>();
                        Dictionary<string, string> lwwd = new Dictionary<string, string>();
                        Dictionary<string, string> lwr = new Dictionary<string, string>();
                        Dictionary<string, string> lwrF = new Dictionary<string, string>();
                        Dictionary<string, string> lhr = new Dictionary<string, string>();
                        Dictionary<string, string> lgw = new Dictionary<string, string>();
                        Dictionary<string, string> lgw1 = new Dictionary<string, string>();

                        // OPT-3 follows the OPT-2 row scheme with a few differences. An OTHER
                        // category (LOADDESC "O") uses the single-operate length setting, width
                        // prints only the two-lane value, tow trucks get no condition references,
                        // and unflagged standard-weight rows reference PR9001.
                        for (int i = 0; i < PermitLoadChartValDtoVos.Count; i++)
                        {
                            string CharVal = ((char)(i + 65)) + ") ";

                            MoveType = MoveType + CharVal + PermitLoadChartValDtoVos[i].AuthorizingLoadDescE + " ";
                            if (permitDto.BilingualF.Equals(Constants.YES))
                                MoveTypeF = MoveTypeF + CharVal + PermitLoadChartValDtoVos[i].AuthorizingLoadDescF + " ";

                            decimal widthComparison = 0;
                            if (PermitLoadChartValDtoVos[i].AllwdWidthMultiLane > PermitLoadChartValDtoVos[i].AllwdWidthTwoLane)
                                widthComparison = PermitLoadChartValDtoVos[i].AllwdWidthMultiLane;
                            else
                                widthComparison = PermitLoadChartValDtoVos[i].AllwdWidthTwoLane;

                            // The OTHER description is fetched from the code table again on every
                            // row.
                            CodeTableDto OtherLoadCategoryCode = GenServiceFactory.getCodeTableService().getCodeTableDesc("LOADDESC", "O");
                            if (StringUtil.equalsIgnoreCase(PermitLoadChartValDtoVos[i].LoadCategoryEn, OtherLoadCategoryCode.TableE))//Limit (If Other then Limit)
                            {

                                if (PermitLoadChartValDtoVos[i].AllwdLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE))
                                    OverLength = PermitLoadChartValDtoVos[i].AllwdLength + "&nbsp;m<br>";
                                else
                                    OverLength = ODOWConstants.AnnualPermitValue.PER_HTA + "<br>";

                                if (PermitLoadChartValDtoVos[i].AllwdLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE))
                                    OverLengthF = PermitLoadChartValDtoVos[i].AllwdLength + "&nbsp;m<br>";
                                else
                                    OverLengthF = ODOWConstants.AnnualPermitValue.PER_HTA_F + "<br>";

                            }
                            else
                            {
                                if (PermitLoadChartValDtoVos[i].LengthHtaOnly != Constants.YesNoOptions.YES && PermitLoadChartValDtoVos[i].AllwdLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH))
                                    OverLength = PermitLoadChartValDtoVos[i].AllwdLength + "&nbsp;m<br>";
                                else
                                    OverLength = ODOWConstants.AnnualPermitValue.PER_HTA + "<br>";

                                if (PermitLoadChartValDtoVos[i].LengthHtaOnly != Constants.YesNoOptions.YES && PermitLoadChartValDtoVos[i].AllwdLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH))
                                    OverLengthF = PermitLoadChartValDtoVos[i].AllwdLength + "&nbsp;m<br>";
                                else
                                    OverLengthF = ODOWConstants.AnnualPermitValue.PER_HTA_F + "<br>";

                            }

                            // The test uses the greater of the two lane widths, but the printed
                            // width is always the two-lane value. For example, 3.5 two-lane and
                            // 3.8 multi-lane checks 3.8 against the width setting and prints "3.5
                            // m<br>".
                            if (PermitLoadChartValDtoVos[i].WidthHtaOnly != Constants.YesNoOptions.YES && widthComparison <= Convert.ToDecimal(ODOWSettings.HTA_WIDTH))
                                OverWidth = PermitLoadChartValDtoVos[i].AllwdWidthTwoLane + " m<br>";
                            else
                                OverWidth = ODOWConstants.AnnualPermitValue.PER_HTA + "<br>";

                            if (PermitLoadChartValDtoVos[i].WidthHtaOnly != Constants.YesNoOptions.YES && widthComparison <= Convert.ToDecimal(ODOWSettings.HTA_WIDTH))
                                OverWidthF = PermitLoadChartValDtoVos[i].AllwdWidthTwoLane + " m<br>";
                            else
                                OverWidthF = ODOWConstants.AnnualPermitValue.PER_HTA_F + "<br>";

                            if (PermitLoadChartValDtoVos[i].HeightHtaOnly != Constants.YesNoOptions.YES && PermitLoadChartValDtoVos[i].AllwdHeight <= Convert.ToDecimal(ODOWSettings.HTA_HEIGHT))
                                OverHeight = PermitLoadChartValDtoVos[i].AllwdHeight + "&nbsp;m<br>";
                            else
                                OverHeight = ODOWConstants.AnnualPermitValue.PER_HTA + "<br>";

                            if (PermitLoadChartValDtoVos[i].HeightHtaOnly != Constants.YesNoOptions.YES && PermitLoadChartValDtoVos[i].AllwdHeight <= Convert.ToDecimal(ODOWSettings.HTA_HEIGHT))
                                OverHeightF = PermitLoadChartValDtoVos[i].AllwdHeight + "&nbsp;m<br>";
                            else
                                OverHeightF = ODOWConstants.AnnualPermitValue.PER_HTA_F + "<br>";

                            redWeight = "";
                            redWeight_F = "";

                            List<List<PermitAxleWgtDtoVo>> mcsPermitAxleWgtDtos = new List<List<PermitAxleWgtDtoVo>>();
                            List<PermitLoadChartValDtoVo> spcLdchartwgtOnly = null;
                            List<PermitAxleWgtDtoVo> axleWgt = new List<PermitAxleWgtDtoVo>();
                            {
                                spcLdchartwgtOnly = (PermitLoadChartValDtoVos.Where(a => a.WeightSpcOnly == Constants.YES).ToList());
                                foreach (int axleUid in (spcLdchartwgtOnly.Select(a => a.AxleUid).Distinct()).ToList())
                                {
                                    List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtoList = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUid);
                                    mcsPermitAxleWgtDtos.Add(mcsPermitAxleWgtDtoList);
                                }
                            }

                            // The weight flags here are read from mobileloadchart at index i,
                            // while the loop runs over PermitLoadChartValDtoVos. Both lists must
                            // line up row for row, and mobileloadchart must hold at least as many
                            // rows.
                            TotalOverAllWeight = mobileloadchart[i].WeightHtaOnly == Constants.YesNoOptions.YES ? ODOWConstants.AnnualPermitValue.PER_HTA + "<br>" : "";
                            TotalOverAllWeight_F = mobileloadchart[i].WeightHtaOnly == Constants.YesNoOptions.YES ? ODOWConstants.AnnualPermitValue.PER_HTA_F + "<br>" : "";

                            // The breakdown matches OPT-2 except that it reads "kgs on the" and
                            // the reduced-period closing clause starts with ", and". A single axle
                            // entry of 6,000 with totalWeight 30000 gives " TOTAL WEIGHT not to
                            // exceed 30,000 kgs, provided weight does not exceed 6,000 kgs on the
                            // W axle E", with no closing period.
                            if (mobileloadchart[i].WeightSpcOnly == Constants.YesNoOptions.YES)
                            {
                                List<PermitAxleWgtDtoVo> stmList = new List<PermitAxleWgtDtoVo>();
                                PermitAxleWgtDtoVo previousEquipType = null;
                                totalWeight = 0;
                                reduced_weight = 0;
                                // This is the same parallel-index scheme as the load panel above,
                                // but the axle sets are re-fetched on every loop pass. Only
                                // itemDetail carries across iterations.
                                getAxlesforAll(mcsPermitAxleWgtDtos[spcLdchartwgtOnly.Select(a => a.AxleUid).Distinct().ToList().IndexOf(spcLdchartwgtOnly[itemDetail].AxleUid)], previousEquipType, ref totalWeight, ref reduced_weight, stmList, spcLdchartwgtOnly[itemDetail++].NbrOfAxlePwrUnit, context);
                                int noOfAxlleInADump = 0;
                                TotalOverAllWeight = string.Empty;
                                TotalOverAllWeight_F = string.Empty;
                                if (StringUtil.isEmptyTrim(TotalOverAllWeight))
                                {
                                    foreach (PermitAxleWgtDtoVo dto in stmList)
                                    {
                                        AxleWord = string.Empty; AxleWordF = string.Empty;

                                        if (dto.EquipType.Trim().Equals("DRA"))
                                        {
                                            AxleWord = ODOWConstants.NumberToSteerDriveWordE[dto.AxleNbr];
                                            AxleWordF = ODOWConstants.NumberToSteerDriveWordF[dto.AxleNbr];
                                        }
                                        else if (dto.AxleNbr <= 2)
                                        {
                                            AxleWord = ODOWConstants.NumberToSteerDriveWordE[dto.AxleNbr];
                                            AxleWordF = ODOWConstants.NumberToSteerDriveWordF[dto.AxleNbr];
                                        }
                                        else
                                        {
                                            AxleWord = ODOWConstants.NumberToNoramWordE[dto.AxleNbr];
                                            AxleWordF = ODOWConstants.NumberToNoramWordF[dto.AxleNbr];
                                        }
                                        noOfAxlleInADump++;
                                        string axleEquipType = dto.EquipType;
                                        string axleEquipTypeF = dto.EquipType;
                                        if (mcsEquiptypeDto.Where(a => a.TableCode == dto.EquipType).Count() > 0)
                                        {
                                            axleEquipType = mcsEquiptypeDto.Find(a => a.TableCode == dto.EquipType).TableE;
                                            axleEquipTypeF = mcsEquiptypeDto.Find(a => a.TableCode == dto.EquipType).TableF;
                                        }
                                        if (noOfAxlleInADump == 1)
                                        {
                                            TotalOverAllWeight += " TOTAL WEIGHT not to exceed " + (totalWeight < 0 ? "0,000" : totalWeight.ToString("0,000")) + " kgs, provided weight does not exceed " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kgs on the " + AxleWord + " axle " + axleEquipType;
                                            TotalOverAllWeight_F += " POIDS TOTAL ne pas dépasser " + (totalWeight < 0 ? "0,000" : totalWeight.ToString("0,000")) + " kgs, poids prévue ne dépasse pas " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kgs sur une " + AxleWordF + " essieu " + axleEquipTypeF;
                                            if (reduced_weight > 0)
                                            {
                                                redWeight += "TOTAL REDUCED PERIOD WEIGHT not to exceed " + (reduced_weight < 0 ? "0,000" : reduced_weight.ToString("0,000")) + " kgs, provided weight does not exceed " + (dto.ReducedLoad >= 0 ? dto.ReducedLoad.ToString("0,000") : "0,000") + " kgs on the " + AxleWord + " axle " + axleEquipType;
                                                redWeight_F += "POIDS TOTAL période réduite ne pas dépasser " + (reduced_weight < 0 ? "0,000" : reduced_weight.ToString("0,000")) + " kgs, poids prévue ne dépasse pas " + (dto.ReducedLoad >= 0 ? dto.ReducedLoad.ToString("0,000") : "0,000") + " kgs sur une " + AxleWordF + " essieu " + axleEquipTypeF;
                                            }
                                        }
                                        else if (noOfAxlleInADump == stmList.Count)
                                        {
                                            TotalOverAllWeight += ", and " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kgs on the " + AxleWord + " axle " + axleEquipType + ".<br>";
                                            TotalOverAllWeight_F += ", et " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kgs sur une " + AxleWordF + " essieu " + axleEquipTypeF + ".<br>";

                                            if (reduced_weight > 0)
                                            {
                                                redWeight += ", and " + (dto.ReducedLoad >= 0 ? dto.ReducedLoad.ToString("0,000") : "0,000") + " kgs on the " + AxleWord + " axle " + axleEquipType + ".<br>";
                                                redWeight_F += ", et " + (dto.ReducedLoad >= 0 ? dto.ReducedLoad.ToString("0,000") : "0,000") + " kgs sur une " + AxleWordF + " essieu " + axleEquipTypeF + ".<br>";
                                            }
                                        }
                                        else
                                        {
                                            TotalOverAllWeight += ", " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kgs on the " + AxleWord + " axle " + axleEquipType;
                                            TotalOverAllWeight_F += ", " + (dto.ReqWgtPerAxle >= 0 ? dto.ReqWgtPerAxle.ToString("0,000") : "0,000") + " kgs sur une " + AxleWordF + " essieu " + axleEquipTypeF;

                                            if (reduced_weight > 0)
                                            {
                                                redWeight += ", " + (dto.ReducedLoad >= 0 ? dto.ReducedLoad.ToString("0,000") : "0,000") + " kgs on the " + AxleWord + " axle " + axleEquipType;
                                                redWeight_F += ", " + (dto.ReducedLoad >= 0 ? dto.ReducedLoad.ToString("0,000") : "0,000") + " kgs sur une " + AxleWordF + " essieu " + axleEquipTypeF;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (mobileloadchart[i].WeightHtaOnly == Constants.NO)
                            {
                                int condiId = 0;
                                condiId = odowServiceLocator.getMcsPermitOdowCondService().getcondiIdForSingleTrip("PR9001");
                                int nbrOfFixCond = ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory];
                                if (condiId > 0)
                                {
                                    spl_condNumber = mcsPermitOdowCondDtos.FindIndex(a => a.CondId == condiId) + nbrOfFixCond + 1;
                                }
                                TotalOverAllWeight += mobileloadchart[i].WeightStdOnly == Constants.YesNoOptions.YES ?
                                    "See Condition " + spl_condNumber + "<br>" : "";

                                TotalOverAllWeight_F += mobileloadchart[i].WeightStdOnly == Constants.YesNoOptions.YES ?
                                    "Voir la Condition " + spl_condNumber + "<br>" : "";
                            }

                            // The grouping is the same as in OPT-2: rows with identical text share
                            // one key, and their labels are concatenated in row order.
                            if (lwr.ContainsKey(OverWidth))
                                lwr[OverWidth] += CharVal;
                            else
                                lwr.Add(OverWidth, CharVal);
                            if (lwrF.ContainsKey(OverWidthF))
                                lwrF[OverWidthF] += CharVal;
                            else
                                lwrF.Add(OverWidthF, CharVal);
                            if (ltwd.ContainsKey(OverLength))
                                ltwd[OverLength] += CharVal;
                            else
                                ltwd.Add(OverLength, CharVal);
                            if (lhwd.ContainsKey(OverLengthF))
                                lhwd[OverLengthF] += CharVal;
                            else
                                lhwd.Add(OverLengthF, CharVal);
                            if (lwwd.ContainsKey(OverHeight))
                                lwwd[OverHeight] += CharVal;
                            else
                                lwwd.Add(OverHeight, CharVal);
                            if (lhr.ContainsKey(OverHeightF))
                                lhr[OverHeightF] += CharVal;
                            else
                                lhr.Add(OverHeightF, CharVal);

                            //to Club Items section together as of left ove
                            if (lgw.ContainsKey(TotalOverAllWeight + redWeight))
                                lgw[TotalOverAllWeight + redWeight] += CharVal;
                            else
                                lgw.Add(TotalOverAllWeight + redWeight, CharVal);

                            if (lgw1.ContainsKey(TotalOverAllWeight_F + redWeight_F))
                                lgw1[TotalOverAllWeight_F + redWeight_F] += CharVal;
                            else
                                lgw1.Add(TotalOverAllWeight_F + redWeight_F, CharVal);
                        }
                        // Outputs are cleared before the groups are joined. English groups are all
                        // kept, while French groups pass the per-HTA check below, so the two
                        // languages can list different labels.
                        OverLength = string.Empty; OverLengthF = string.Empty; OverWidth = string.Empty; OverWidthF = string.Empty; OverHeight = string.Empty; OverHeightF = string.Empty; TotalOverAllWeight = string.Empty; TotalOverAllWeight_F = string.Empty;

                        foreach (KeyValuePair<string, string> kvp in lwr)
                        {
                            OverWidth = OverWidth + kvp.Value + kvp.Key;
                        }
                        // In this panel a French limit line is kept only when it carries the
                        // French per-HTA wording. Numeric-only French lines are dropped, so a
                        // numeric French line will not appear on the report.
                        foreach (KeyValuePair<string, string> kvp in lwrF)
                        {
                            //For Bug ID 101155
                            if (kvp.Key.Contains(ODOWConstants.AnnualPermitValue.PER_HTA_F))
                            {
                                OverWidthF = OverWidthF + kvp.Value + kvp.Key;
                            }
                        }
                        foreach (KeyValuePair<string, string> kvp in ltwd)
                        {
                            OverLength = OverLength + kvp.Value + kvp.Key;
                        }
                        foreach (KeyValuePair<string, string> kvp in lhwd)
                        {
                            //For Bug ID 101155
                            if (kvp.Key.Contains(ODOWConstants.AnnualPermitValue.PER_HTA_F))
                            {
                                OverLengthF = OverLengthF + kvp.Value + kvp.Key;
                            }
                        }
                        foreach (KeyValuePair<string, string> kvp in lwwd)
                        {
                            OverHeight = OverHeight + kvp.Value + kvp.Key;
                        }
                        foreach (KeyValuePair<string, string> kvp in lhr)
                        {
                            //For Bug ID 101155
                            if (kvp.Key.Contains(ODOWConstants.AnnualPermitValue.PER_HTA_F))
                            {
                                OverHeightF = OverHeightF + kvp.Value + kvp.Key;
                            }
                        }
                        foreach (KeyValuePair<string, string> kvp in lgw)
                        {
                            TotalOverAllWeight = TotalOverAllWeight + kvp.Value + kvp.Key;
                        }
                        foreach (KeyValuePair<string, string> kvp in lgw1)
                        {
                            TotalOverAllWeight_F = TotalOverAllWeight_F + kvp.Value + kvp.Key;
                        }
                    }
                }

                // The extra date ranges exist only for single-trip permits, and each is written
                // only when its effective date is not DateTime.MinValue. Dates use the full month
                // name and a two-digit day in the current culture.
                if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.SINGLE))
                {
                    if (permitDto.PermitEffDt2 != DateTime.MinValue)
                    {
                        drpermitData[PermitCRFields.StartDate1] = permitDto.PermitEffDt2.ToString("MMMM dd, yyyy");
                        // Hour 12 on an expiry marks a noon cutoff, so the report adds "Until 12
                        // Noon", with the French line only on bilingual permits.
                        if (permitDto.PermitExpDt2.Hour == 12)
                        {
                            drpermitData[PermitCRFields.EndDate1] = permitDto.PermitExpDt2.ToString("MMMM dd, yyyy") + "</br>Until 12 Noon" + (permitDto.BilingualF == Constants.YES ? "/</br>Jusqu'à midi" : "");
                        }
                        else
                        {
                            drpermitData[PermitCRFields.EndDate1] = permitDto.PermitExpDt2.ToString("MMMM dd, yyyy");
                        }

                    }

                    // The third range fills StartDate3 and EndDate3 under the same noon rule as
                    // the second.
                    if (permitDto.PermitEffDt3 != DateTime.MinValue)
                    {
                        drpermitData[PermitCRFields.StartDate3] = permitDto.PermitEffDt3.ToString("MMMM dd, yyyy");
                        if (permitDto.PermitExpDt3.Hour == 12)
                        {
                            drpermitData[PermitCRFields.EndDate3] = permitDto.PermitExpDt3.ToString("MMMM dd, yyyy") + "</br>Until 12 Noon" + (permitDto.BilingualF == Constants.YES ? "/</br>Jusqu'à midi" : "");
                        }
                        else
                        {
                            drpermitData[PermitCRFields.EndDate3] = permitDto.PermitExpDt3.ToString("MMMM dd, yyyy");
                        }
                    }
                }

                // The latest route record for the supplement's route. A null result means no
                // route, and origin, destination and via text then fall back to defaults further
                // down.
                McsPermitRouteDto mcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(suppDto.RouteUid);
                // Draft reports get a placeholder permit number, today's date and time, and a
                // protected PDF at the end. Final reports use the stored issue timestamp.
                if (draft == false)
                    drpermitData["PermitNo"] = suppDto.PermitNbr;
                else
                    drpermitData["PermitNo"] = "VOIDVOID";
                // Issuer details are set only inside this block. The fee and application number
                // further down read suppDto directly.
                if (suppDto != null)
                {
                    // The issuing location comes from the permit's service location when set,
                    // otherwise from the supplement's office.
                    string SrvcLocation = StringUtil.isNotBlank(permitDto.SrvcLocation) ? StringUtil.trimToEmpty(permitDto.SrvcLocation) : suppDto.OfficeId;

                    // The location record for the chosen code supplies the LocId printed before
                    // the user name.
                    CdLocationDto locDto = GenServiceFactory.getCdLocationService().getCdLocationDto(SrvcLocation);
                    string UserName = string.Empty;
                    // Queue 0 on an external request is shown as "AIP". Otherwise the issuer id is
                    // cut to its first three characters for the report.
                    if (suppDto.QueueId == 0 && !context.IsInternal)
                    {
                        UserName = "AIP";
                    }
                    else
                    {
                        // IssueTo when it is not blank, otherwise the user who last updated the
                        // supplement.
                        UserName = StringUtil.isNotBlank(permitDto.IssueTo) ? StringUtil.trimToEmpty(permitDto.IssueTo) : suppDto.LastUpdUserId;
                        // Usernames longer than three characters are truncated, so "ABCDE" prints
                        // as "ABC".
                        UserName = UserName.Length > 3 ? UserName.Substring(0, 3) : UserName;
                    }

                    // Printed as the location id, " / ", and the short user name, such as "LOC /
                    // ABC" or "LOC / AIP".
                    drpermitData["IssuedBy"] = locDto.LocId + " / " + UserName;


                }

                // Two-decimal fee with a dollar sign. A fee of 125.5 prints as "$125.50".
                drpermitData[PermitCRFields.PermitFee] = "$" + suppDto.IndividualFee.ToString("0.00");

                if (draft == false)
                {
                    // Final reports use the stored issue timestamp: a short month name, day and
                    // year, and a 24-hour time such as 14:05:09.
                    drpermitData[PermitCRFields.Date] = permitDto.PermitIssueTS.ToString("MMM dd yyyy");
                    drpermitData[PermitCRFields.Time] = permitDto.PermitIssueTS.ToString("HH:mm:ss");

                }
                else
                {
                    drpermitData[PermitCRFields.Date] = System.DateTime.Today.ToString("MMM dd yyyy");
                    drpermitData[PermitCRFields.Time] = System.DateTime.Now.ToString("HH:mm:ss");
                }

                // The client's business name is printed as the permit holder.
                drpermitData["IssuedTo"] = entclinetdto.bussClient.BussName;

                // setCVORNSCNo receives the client and the row and writes its own fields into the
                // row.
                setCVORNSCNo(entclinetdto, drpermitData);

                if (mcsPermitAddrDto != null)
                {
                    drpermitData["MailingAddress1"] = mcsPermitAddrDto.AddrLine1;
                    drpermitData["MailingAddress2"] = mcsPermitAddrDto.AddrLine2;
                    // The third line joins city, jurisdiction name and country name, then a
                    // newline, then the postal code as formatted by convertZipCode for that
                    // jurisdiction.
                    drpermitData["MailingAddress3"] = mcsPermitAddrDto.City + ", " + GenDaoFactory.getJurisdictionDao().getJurName(mcsPermitAddrDto.Jur) + ", "
                        + AppUtil.getCountryNameByCd(mcsPermitAddrDto.Country) + ",\n" + AppUtil.convertZipCode(mcsPermitAddrDto.Zip, mcsPermitAddrDto.Jur, "None");
                }

                // MoveType is empty here unless one of the three panels built it.
                drpermitData[PermitCRFields.AuthorizingMovementE] = MoveType;
                drpermitData[PermitCRFields.AuthorizingMovementF] = MoveTypeF;

                // The start date is always written. The end date is written only when an expiry
                // exists, and the noon suffix is added only for single-trip permits.
                drpermitData[PermitCRFields.StartDate] = StringUtil.ConvertToDateTime(permitDto.getPermitEffDT()).ToString("MMMM dd, yyyy");
                if (permitDto.getPermitExpDT() != DateTime.MinValue)
                {
                    if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE && permitDto.getPermitExpDT().Hour == 12)
                    {
                        drpermitData[PermitCRFields.EndDate] = StringUtil.ConvertToDateTime(permitDto.getPermitExpDT()).ToString("MMMM dd, yyyy") + "</br>Until 12 Noon" + (permitDto.BilingualF == Constants.YES ? "/</br>Jusqu'à midi" : "");
                    }
                    else
                    {
                        drpermitData[PermitCRFields.EndDate] = StringUtil.ConvertToDateTime(permitDto.getPermitExpDT()).ToString("MMMM dd, yyyy");
                    }

                }

                // Drop one trailing "<br>" so the last entry of each bilingual limit string does
                // not end in a blank line. The slice uses the trimmed length, so a string with
                // trailing spaces after "<br>" is not matched and stays unchanged.
                OverLength = OverLength.Trim().Length > 4 && OverLength.Substring(OverLength.Trim().Length - 4, 4) == "<br>" ? OverLength.Substring(0, OverLength.Trim().Length - 4) : OverLength;
                OverLengthF = OverLengthF.Trim().Length > 4 && OverLengthF.Substring(OverLengthF.Trim().Length - 4, 4) == "<br>" ? OverLengthF.Substring(0, OverLengthF.Trim().Length - 4) : OverLengthF;
                OverWidth = OverWidth.Trim().Length > 4 && OverWidth.Substring(OverWidth.Trim().Length - 4, 4) == "<br>" ? OverWidth.Substring(0, OverWidth.Trim().Length - 4) : OverWidth;
                OverWidthF = OverWidthF.Trim().Length > 4 && OverWidthF.Substring(OverWidthF.Trim().Length - 4, 4) == "<br>" ? OverWidthF.Substring(0, OverWidthF.Trim().Length - 4) : OverWidthF;
                OverHeight = OverHeight.Trim().Length > 4 && OverHeight.Substring(OverHeight.Trim().Length - 4, 4) == "<br>" ? OverHeight.Substring(0, OverHeight.Trim().Length - 4) : OverHeight;
                OverHeightF = OverHeightF.Trim().Length > 4 && OverHeightF.Substring(OverHeightF.Trim().Length - 4, 4) == "<br>" ? OverHeightF.Substring(0, OverHeightF.Trim().Length - 4) : OverHeightF;
                TotalOverAllWeight = TotalOverAllWeight.Trim().Length > 4 && TotalOverAllWeight.Substring(TotalOverAllWeight.Trim().Length - 4, 4) == "<br>" ? TotalOverAllWeight.Substring(0, TotalOverAllWeight.Trim().Length - 4) : TotalOverAllWeight;
                TotalOverAllWeight_F = TotalOverAllWeight_F.Trim().Length > 4 && TotalOverAllWeight_F.Substring(TotalOverAllWeight_F.Trim().Length - 4, 4) == "<br>" ? TotalOverAllWeight_F.Substring(0, TotalOverAllWeight_F.Trim().Length - 4) : TotalOverAllWeight_F;

                // The values are written after the trailing "<br>" cleanup, so each field ends
                // with its last limit rather than with a break.
                drpermitData[PermitCRFields.OverLength] = OverLength;
                drpermitData[PermitCRFields.OverLengthF] = OverLengthF;
                drpermitData[PermitCRFields.OverWidth] = OverWidth;
                drpermitData[PermitCRFields.OverWidthF] = OverWidthF;
                drpermitData[PermitCRFields.OverHeight] = OverHeight;
                drpermitData[PermitCRFields.OverHeightF] = OverHeightF;
                drpermitData[PermitCRFields.OverWeightE] = TotalOverAllWeight;
                drpermitData[PermitCRFields.OverWeightF] = TotalOverAllWeight_F;
                // A stored route overrides any origin and destination set earlier, including the
                // AN10 crossing text. When no route exists, AN10 keeps its earlier values and only
                // the via-highway text is reset.
                if (mcsPermitRouteDto != null)
                {
                    // The same route text goes to both language columns, because the route record
                    // holds one origin, destination and via list.
                    drpermitData[PermitCRFields.originE] = mcsPermitRouteDto.Origin;
                    drpermitData[PermitCRFields.originF] = mcsPermitRouteDto.Origin;
                    drpermitData[PermitCRFields.DestinationE] = mcsPermitRouteDto.Destination;
                    drpermitData[PermitCRFields.DestinationF] = mcsPermitRouteDto.Destination;
                    String QCCOmments = mcsPermitRouteDto.ViaRoutesReplaced;
                    drpermitData[PermitCRFields.ViaKingHighwayE] = QCCOmments;
                    drpermitData[PermitCRFields.ViaKingHighwayF] = QCCOmments;
                }
                else
                {
                    if (!StringUtil.equalsIgnoreCase(context.PermitCd, "AN10"))
                    {
                        drpermitData[PermitCRFields.originE] = ODOWConstants.AnnualPermitValue.ORIGIN_VALUE_E;
                        drpermitData[PermitCRFields.originF] = ODOWConstants.AnnualPermitValue.ORIGIN_VALUE_F;
                        if (context.PermitCategory == ODOWConstants.PermitCategory.ANNUAL)
                        {
                            // An annual permit without a route uses the first load-chart row's
                            // category as its destination. This requires mobileloadchart to be
                            // non-empty at this point.
                            drpermitData[PermitCRFields.DestinationE] = mobileloadchart[0].LoadCategoryE;
                            drpermitData[PermitCRFields.DestinationF] = mobileloadchart[0].LoadCategoryF;
                        }
                        else
                        {
                            drpermitData[PermitCRFields.DestinationE] = ODOWConstants.AnnualPermitValue.DESINATION_VALUE_E;
                            drpermitData[PermitCRFields.DestinationF] = ODOWConstants.AnnualPermitValue.DESINATION_VALUE_F;
                        }
                    }

                    // Without a route, the via-highway columns always get the default constants,
                    // including for AN10.
                    drpermitData[PermitCRFields.ViaKingHighwayE] = ODOWConstants.AnnualPermitValue.VAI_KINGS_HIGHWAY_VALUE_E;
                    drpermitData[PermitCRFields.ViaKingHighwayF] = ODOWConstants.AnnualPermitValue.VAI_KINGS_HIGHWAY_VALUE_F;
                }

                // Each condition row ends in "<br>". Three applied conditions print as "5. ", "6.
                // " and "7. ", in the order of the filtered list.
                if (mcsPermitOdowCondDtos != null && mcsPermitOdowCondDtos.Count > 0)
                {
                    for (int i = 0; i < mcsPermitOdowCondDtos.Count; i++)
                    {
                        DataRow dreow = dtItemsData.NewRow();
                        dreow["EnText"] = mcsPermitOdowCondDtos[i].EnText + "<br>";
                        dreow["FrText"] = mcsPermitOdowCondDtos[i].FrText + "<br>";
                        // Condition rows are numbered from 5 onward because the report prints four
                        // fixed conditions ahead of them. Any "See Condition N" text above relies
                        // on this same offset.
                        dreow["SeqNbr"] = (i + 5) + ". ";
                        dtItemsData.Rows.Add(dreow);
                    }
                }

                // The permit's bilingual flag is passed through so that the template can show or
                // hide its French parts.
                drpermitData["IsBilingual"] = permitDto.BilingualF;
                drpermitData["AccountNbr"] = permitDto.AccountNbr;
                drpermitData["ApplicationNo"] = suppDto.ApplicationNbr;
                // The copy/original label depends only on the caller's flag, not on the draft
                // state.
                if (isOriginal)
                    drpermitData["CpyOrg"] = ODOWConstants.AnnualPermitValue.ORIGINAL;
                else
                    drpermitData["CpyOrg"] = ODOWConstants.AnnualPermitValue.COPY;

                // CPR supplements read PSEC_PAPER_FOR_SUPP and all others read PSEC_PAPER_OPTION,
                // both through the DAO factory and the permit sequence number.
                CdPermitDefinitionDto psDefDto = null;
                if (StringUtil.equalsIgnoreCase(suppDto.SuppTypeInd, "CPR"))
                    psDefDto = odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, ODOWConstants.PermitDefinition.Code.PSEC_PAPER_FOR_SUPP, permitSeqNbr);
                else
                    psDefDto = odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, permitcode, ODOWConstants.PermitDefinition.Code.PSEC_PAPER_OPTION, permitSeqNbr);

                // PSecPaper ends as "N" unless the definition exists, its value is exactly "Y",
                // and one of the paper delivery checks below holds.
                if (psDefDto != null)
                {
                    if (psDefDto.PropertyValue == "Y")
                    {
                        // Secure paper applies only when the definition enables it and the
                        // delivery is on paper, either by the supplement's delivery type or by the
                        // caller's device type.
                        if (suppDto.DeliveryType == "P" || ElecDevType == "P")
                        {
                            drpermitData["PSecPaper"] = "Y";
                        }
                        else
                        {
                            drpermitData["PSecPaper"] = "N";
                        }
                    }
                    else
                    {
                        drpermitData["PSecPaper"] = "N";
                    }
                }
                else
                {
                    drpermitData["PSecPaper"] = "N";
                }
                // Only numbers above 4 are shown. A value of 4 comes from a condition id that was
                // found but is absent from the applied list (-1 + 5), and 0 means nothing was set;
                // both suppress the banner.
                if (spl_condNumber > 4)
                    drpermitData["SeeCondition"] = "SEE CONDITION " + spl_condNumber + " FOR DETAILS";
                else
                    drpermitData["SeeCondition"] = "";

                // The supplement type indicator is passed to the template unchanged.
                drpermitData[PermitCRFields.SuppType] = suppDto.SuppTypeInd;
                // The barcode renders as a JPG at resolution 150, written to disk below and
                // referenced from the row by path.
                PDF417Barcode pDF417Barcode1 = new PDF417Barcode();
                //Setting Barcode Properties.
                pDF417Barcode1.ImageResolution = 150;
                pDF417Barcode1.ImageType = PDF417Barcode.ImageTypes.jpg;
                //setting Image Format for barcode
                System.Drawing.Imaging.ImageFormat a_ImageFormat = new System.Drawing.Imaging.ImageFormat(Guid.NewGuid());
                Barcode barcode = new Barcode();

                // The barcode folder is created when it is missing. The image path is formed by
                // plain concatenation with this folder value.
                string barCodePath = ODOWConstants.ReportFolderPath.Permit.AnnualPermitBarcodePath;
                if (!System.IO.Directory.Exists(barCodePath))
                {
                    System.IO.Directory.CreateDirectory(barCodePath);
                }
                // The encoded data comes from Barcode.getBarCode for this context and draft state.
                pDF417Barcode1.DataToEncode = barcode.getBarCode(context, draft);
                // Barcode file names carry the time and a unique suffix, so reports generated
                // within the same second write to separate image paths.
                string barcodeName = "Barcode" + System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + "_" + Guid.NewGuid().ToString("N") + ".jpg";
                pDF417Barcode1.SaveImageAs(barCodePath + barcodeName, a_ImageFormat);
                // The row stores the saved image path, not the image data.
                drpermitData["BarcodeImage2"] = barCodePath + barcodeName;

                int NoofPages = 0;
                // Output folder for both the exported report and the merged PDF. It is created
                // below if it is missing.
                string pdfPath = ODOWConstants.ReportFolderPath.Permit.PrintPermitPdfPath;
                // The filled row is added only after every field is set. The dataset must be
                // complete before SetDataSource is called below.
                dtpermitData.Rows.Add(drpermitData);
                string fileName = "";
                string reportPath = "", reportNameRoutInst = "";
                // The template file name comes from the permit definition for this code and
                // sequence. It is joined to the template folder without adding a separator.
                string reportName = odowServiceLocator.getCdPermitDefinitionService().getReportNameFrmCdPermitDefDto(ODOWSettings.BaseJuris, permitcode, permitSeqNbr);
                reportPath = PermitServiceUtil.getReportTemplatePathForOO() + reportName;

                if (!System.IO.Directory.Exists(pdfPath))
                {
                    System.IO.Directory.CreateDirectory(pdfPath);
                }
                // Routing directions are built and merged only for projects with the flag set and
                // a stored route that has directions. In every other case reportNameRoutInst stays
                // empty for the merge.
                if (StringUtil.equalsIgnoreCase(EvviZaInd, Constants.YesNoOptions.YES) && mcsPermitRouteDto != null && mcsPermitRouteDto.RouteDirection != string.Empty)
                {
                    // The routing report receives the overall dimensions and requested weight
                    // gathered above, the supplement keys and the route reason as its comment.
                    RouteLoadInofVO routeLoadInof = new RouteLoadInofVO();
                    routeLoadInof.OverallWidth = OverallWidth;
                    routeLoadInof.OverallHeight = OverallHeight;
                    routeLoadInof.TotalWeightRqsted = TotalWeightRqsted;
                    routeLoadInof.AccountNbr = suppDto.AccountNbr;
                    routeLoadInof.PermitMm = suppDto.PermitMm;
                    routeLoadInof.PermitYear = suppDto.PermitYear;
                    routeLoadInof.PermitCode = suppDto.PermitCode;
                    routeLoadInof.SupplimentSeqNbr = suppDto.SupplimentSeqNbr;
                    routeLoadInof.SuppNbr = suppDto.SuppNbr;
                    routeLoadInof.Comment = mcsPermitRouteDto.RouteReason;
                    //Parse the RouteDirection to List<RouteDirectionsVo> Object
                    List<RouteDirectionsVo> routelegs = new List<RouteDirectionsVo>();
                    string[] StringSeparators = new string[] { "##" };
                    // RouteDirection holds legs separated by "##", with fields inside a leg
                    // separated by "#": order, direction, then distance. For example, "1.#North on
                    // 401#(12.5 KMS)" gives order 1 and distance 12.5. An empty distance field
                    // gives 0. A leg with fewer than three fields throws.
                    foreach (string leg in mcsPermitRouteDto.RouteDirection.Split(StringSeparators, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] legvalues = leg.Split('#');
                        RouteDirectionsVo routeleg = new RouteDirectionsVo();
                        // All dots are removed before parsing, so "1." gives 1. A non-numeric
                        // order field throws and ends the whole report through the catch block.
                        routeleg.OrderNbr = Convert.ToInt32(legvalues[0].Replace(".", "").Trim());
                        routeleg.Direction = legvalues[1];
                        if (legvalues[2].Trim() != "")
                        {
                            legvalues[2] = legvalues[2].Replace("(", "");
                            legvalues[2] = legvalues[2].Replace(")", "");
                            // Convert.ToDecimal parses with the current culture, so "12.5" reads
                            // as 12.5 only where "." is the decimal separator.
                            routeleg.Distance = Convert.ToDecimal(legvalues[2].Replace("KMS", "").Trim());
                        }
                        else
                        {
                            routeleg.Distance = 0;
                        }
                        routelegs.Add(routeleg);
                    }
                    int NoofPagesinPDF = 0;
                    // The returned value is kept in reportNameRoutInst and handed to
                    // mergePdfFiles. The page count it reports is not used by this method.
                    reportNameRoutInst = PermitUICFactory.getRouteService().GenerateRoutingDirectionandRestrictionReport(mcsPermitRouteDto.RouteUid, routeLoadInof, routelegs, draft, ref NoofPagesinPDF, mcsPermitRouteDto.SeqNbr);
                }
                // "HH" is a 24-hour clock, so 09:00 and 21:00 on the same day produce different
                // file names.
                string today = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                // Both branches build the same name: the permit number, or the application number
                // when it is blank, then "_" and the timestamp, such as
                // "P123_<yyyyMMdd_HHmmss>.pdf".
                if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT, ODOWConstants.PermitSupplementType.REPLACEMENT, ODOWConstants.PermitSupplementType.RENEW_PERMIT))
                {
                    fileName = (StringUtil.isBlank(suppDto.PermitNbr) ? suppDto.ApplicationNbr + "_" : suppDto.PermitNbr + "_") + today + ".pdf";
                }
                else
                {
                    fileName = (StringUtil.isBlank(suppDto.PermitNbr) ? suppDto.ApplicationNbr + "_" : suppDto.PermitNbr + "_") + today + ".pdf";
                }
                // The export target. mergePdfFiles may return a different path, which then
                // replaces this one.
                mergedPdf = pdfPath + fileName;

                // The template is loaded and bound only after both tables are filled.
                // SetDataSource takes the whole DataSet, including the condition rows.
                doc.Load(reportPath);
                doc.SetDataSource(dataset);
                // NoFormat is the export format passed to AppUtil.reportExportToDisk, which writes
                // the file at mergedPdf.
                AppUtil.reportExportToDisk(doc, mergedPdf, ExportFormatType.NoFormat);
                // The exported single report is replaced by the merged file path. Page counting
                // and draft protection both apply to that merged result.
                mergedPdf = mergePdfFiles(mergedPdf, fileName, context, reportNameRoutInst, suppDto, entclinetdto, ElecDevType,faxNbr, ref appErrors);

                // Pages are counted on the merged file, so the count includes any
                // routing-directions pages added by the merge.
                NoofPages = XmlFileUtility.getNoOfPagesOfPdfReport(mergedPdf);
                // A value of -1 means the page count could not be read, and the caller's count is
                // then left unchanged.
                if (NoofPages != -1)
                {
                    totalNoOfPages = NoofPages;
                }
                if (draft)
                {
                    // Protection runs after the page count, so counting reads the unprotected
                    // merged file.
                    AppUtil.protectPdfFile(mergedPdf);
                }
             }
            catch (Exception ex)
            {
                // Any failure is logged with the context and the incoming page count, then
                // rethrown as a BusinessException. The report document is still released in the
                // finally block.
                logger.fatal("Exception in PermitReport.generatePermitReport() -Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.GiveStringOfParas(Params) + "]" + ex.Message, ex);
                throw new BusinessException("Exception at PermitReport.generatePermitReport() : " + ex.Message, ex);
            }
            finally
            {
                // The report document is released on success and on failure alike.
                AppUtil.reportDispose(doc);
            }
            // Reached only on success, since every failure is rethrown from the catch block.
            logger.debug("Ending in PermitReport.generatePermitReport()");
            // Returns the merged PDF path produced by mergePdfFiles.
            return mergedPdf;
        }
    }
}
