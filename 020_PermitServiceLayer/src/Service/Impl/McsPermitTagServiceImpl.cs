/*
 * Reconciles the tag rows stored for a permit supplement with the tag codes that rule sets
 * currently select for it. IdentifyAndInsertTags asks GetTagsforPermit for the selected codes and
 * maps them to tag uids through the CdTag code table. Inside one transaction it then deletes
 * stored rows whose uid is no longer selected and inserts rows for newly selected uids, logging
 * each change. GetTagsforPermit fills a fixed set of named rule parameters from the permit's
 * address, route and load-dimension records and evaluates each FLAG rule set loaded for the permit
 * code. The three SetParamterValueForOption methods overwrite the shared load parameter objects in
 * place before each evaluation of rule 39, so whatever they write stays visible to later
 * evaluations.
 */
using GenServiceLayer.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using GenServiceLayer.service;
using static PermitGenUtil.Util.SpecConditionConstants.XmlValidation;
using GenUtil.Dto;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Service for permit tags; its only state is the static logger, so every method works from its
    /// arguments, the session context and the DAO and service factories.
    /// </summary>
    public class McsPermitTagServiceImpl : McsPermitTagService
    {
        #region VARIABLES
        /// <summary>
        /// Shared by all instances; every entry is logged under this class's type.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitTagServiceImpl));

        #endregion

        #region METHODS

        /// <summary>
        /// Used to fetch CdTag list
        /// </summary>
        /// <returns></returns>
        public List<CdTagDto> getCdTagList()
        {
            logger.debug("Entered into the McsPermitTagServiceImpl.getCdTagList()");
            // The empty initial list is always replaced by the DAO result on success, and failures
            // rethrow, so callers never receive this placeholder.
            List<CdTagDto> cdTagDto = new List<CdTagDto>();
            try
            {
                cdTagDto = odowDaoFactory.getCdTagDao().getCdTagList();
            }
            catch (Exception ex)
            {
                logger.fatal("Error in McsPermitTagServiceImpl.getCdTagList()" + ex.Message, ex);
                // Wraps the failure in a plain Exception and keeps the original as InnerException,
                // so callers must unwrap it to see the real cause.
                throw new Exception("Error in McsPermitTagServiceImpl.getCdTagList()" + ex.Message, ex);
            }
            logger.debug("Existing from the McsPermitTagServiceImpl.getCdTagList()");
            return cdTagDto;
        }

        /// <summary>
        /// Used to insert and Identify Tags
        /// Refer SharePoint/Project Documents/Releases/Release J/MCS/OD&OW Tags TDD.docx for the more details
        /// </summary>
        /// <param name="supplementDto"></param>
        public void IdentifyAndInsertTags(ODSupplementDto supplementDto)
        {
            logger.debug("Entered into the McsPermitTagServiceImpl.IdentifyAndInsertTags()");
            try
            {
                McsPermitTagDao mcsPermitTagDao = odowDaoFactory.getMcsPermitTagDao();
                TransLog transLog = new TransLog();
                SessionContext context = ODOWSettings.SessionContext;
                // Tag codes are computed before the transaction opens, so the rule evaluation and
                // all the reads it performs run outside the scope.
                List<string> tagList = GetTagsforPermit(supplementDto, context);
                List<CdTagDto> cdTagList = odowDaoFactory.getCdTagDao().getCdTagList();
                List<McsPermitTagDto> pemitTagDtos = mcsPermitTagDao.GetPemitTagDto(supplementDto);
                // Keeps only code-table entries whose TagCode matches a computed code, ignoring
                // case; a computed code with no code-table entry is dropped without error. For
                // example, computed ["ab"] and an entry with TagCode "AB" and uid 7 give [uid 7].
                List<CdTagDto> tagWithUidList = cdTagList.Where(a => tagList.Exists(b => StringUtil.equalsIgnoreCase(b, a.TagCode))).ToList();
                // Stored rows whose uid is not among the selected uids are the ones to remove.
                List<McsPermitTagDto> mcsExistingInvalidTagsToDelete = pemitTagDtos.Where(a => !tagWithUidList.Exists(b => b.TagUid == a.TagUid)).ToList();
                // Selected uids not yet stored are the ones to add, and uids present on both sides
                // are left untouched. For example, stored {5, 7} and selected {7, 9} delete 5,
                // insert 9 and keep 7. An unchanged tag set therefore causes no writes.
                List<CdTagDto> tagsAddNew = tagWithUidList.Where(a => !pemitTagDtos.Exists(b => b.TagUid == a.TagUid)).ToList();
                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                // TimeSpan(hours, minutes, seconds) is used here, so the setting is read as
                // minutes; a value of 5 gives a five-minute timeout.
                transactionOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
                // Required joins an ambient transaction if the caller already has one and
                // otherwise starts a new one, so all deletes and inserts below commit or roll back
                // together.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    foreach (var tagDto in mcsExistingInvalidTagsToDelete)
                    {
                        // The log entry is written before the delete and records the row's state
                        // as it was read.
                        transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_TAG, "D", "B",
                            TransLog.BLANK, tagDto.getString());
                        mcsPermitTagDao.DeleteMcsPermitTag(tagDto);
                    }

                    foreach (var item in tagsAddNew)
                    {
                        // The new row takes its key and audit fields from the supplement, but the
                        // workstation comes from the session context.
                        McsPermitTagDto mcsPermitTagDto = new McsPermitTagDto();
                        mcsPermitTagDto.AccountNbr = supplementDto.AccountNbr;
                        mcsPermitTagDto.PermitCd = supplementDto.PermitCode;
                        mcsPermitTagDto.PermitCcyy = (int)supplementDto.PermitYear;
                        mcsPermitTagDto.PermitMm = (int)supplementDto.PermitMm;
                        mcsPermitTagDto.SeqNbr = supplementDto.SupplimentSeqNbr;
                        mcsPermitTagDto.SupNbr = (int)supplementDto.SuppNbr;
                        mcsPermitTagDto.TagUid = item.TagUid;
                        mcsPermitTagDto.LastUpdTs = supplementDto.LastUpdTs;
                        mcsPermitTagDto.LastUpdUserId = supplementDto.LastUpdUserId;
                        mcsPermitTagDto.OfficeId = supplementDto.OfficeId;
                        mcsPermitTagDto.WorkstationId = context.WorkstationId;
                        mcsPermitTagDao.InsertMcsPermitTag(mcsPermitTagDto);
                        // The log entry is written after the insert, so it records the row as it
                        // was sent to the DAO.
                        transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_TAG, "I", "A", 
                            TransLog.BLANK, mcsPermitTagDto.getString());
                    }

                    // Without this call, disposing the scope rolls back every delete and insert
                    // above; any exception thrown earlier skips it and causes that rollback.
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                // Logs the supplement's data through StringUtil.InvokeMethods before rethrowing,
                // so a failure can be traced to the record that caused it.
                logger.fatal("Exception in McsPermitTagServiceImpl.IdentifyAndInsertTags()-Data["+ StringUtil.InvokeMethods(supplementDto) +"]:" + ex.Message);
                throw new Exception("Error in McsPermitTagServiceImpl.IdentifyAndInsertTags()" + ex.Message, ex);
            }
            logger.debug("Exiting from the McsPermitTagServiceImpl.IdentifyAndInsertTags()");
        }

        /// <summary>
        /// Gets the Tags or TagCodes for FR,TR and BN permissions
        /// </summary>
        /// <param name="supplementDto">current supplemet record (not PY or CN)</param>
        /// <param name="context"></param>
        /// <returns></returns>
        private List<string> GetTagsforPermit(ODSupplementDto supplementDto, SessionContext context)
        {

            logger.debug("Entered into the McsPermitTagServiceImpl.GetTagsforPermit()");

            // The list holds the parameter objects by reference, so later assignments to
            // ParamValue on the named locals change what each rule evaluation sees without the
            // objects being added again.
            List<PermitRuleParamVo> ruleParamVos = new List<PermitRuleParamVo>();
            PermitRuleParamVo POSTAL_CODE = new PermitRuleParamVo() { ParamName = "POSTAL_CODE", ParamValue = String.Empty, DataType = "TEXT" };
            PermitRuleParamVo ROUTE_ORIGIN = new PermitRuleParamVo() { ParamName = "ROUTE_ORIGIN", ParamValue = String.Empty, DataType = "TEXT" };
            PermitRuleParamVo ROUTE_DESTINATION = new PermitRuleParamVo() { ParamName = "ROUTE_DESTINATION", ParamValue = String.Empty, DataType = "TEXT" };
            PermitRuleParamVo ROUTING_DETAILS = new PermitRuleParamVo() { ParamName = "ROUTING_DETAILS", ParamValue = String.Empty, DataType = "TEXT" };
            // Every parameter starts as empty TEXT except IsSuperload, which defaults to
            // Constants.NO until a super-load record is found.
            PermitRuleParamVo Is_SUPERLOAD = new PermitRuleParamVo() { ParamName = "IsSuperload", ParamValue = Constants.NO, DataType = "TEXT" };
            PermitRuleParamVo LOADCATEGORY = new PermitRuleParamVo() { ParamName = "LoadCategory", ParamValue = String.Empty, DataType = "TEXT" };
            PermitRuleParamVo LOAD_CATEGORY_DESC_E = new PermitRuleParamVo() { ParamName = "LOAD_CATEGORY_DESC_E", ParamValue = String.Empty, DataType = "TEXT" };
            PermitRuleParamVo LOAD_SUB_CATEGORY = new PermitRuleParamVo() { ParamName = "LoadSubCategory", ParamValue = String.Empty, DataType = "TEXT" };
            PermitRuleParamVo LOAD_SUB_CATEGORY_DESC_E = new PermitRuleParamVo() { ParamName = "LOAD_SUB_CATEGORY_DESC_E", ParamValue = String.Empty, DataType = "TEXT" };
            PermitRuleParamVo LOAD_TYPE = new PermitRuleParamVo() { ParamName = "LoadType", ParamValue = String.Empty, DataType = "TEXT" };
            PermitRuleParamVo LOAD_TYPE_DESC_E = new PermitRuleParamVo() { ParamName = "LOAD_TYPE_DESC_E", ParamValue = String.Empty, DataType = "TEXT" };
            PermitRuleParamVo LOAD_TYPE_OTHER = new PermitRuleParamVo() { ParamName = "LOAD_TYPE_OTHER", ParamValue = String.Empty, DataType = "TEXT" };
            PermitRuleParamVo EQUIPMENT_TYPE = new PermitRuleParamVo() { ParamName = "EquipmentType", ParamValue = String.Empty, DataType = "TEXT" };
            PermitRuleParamVo EQUIPMENT_TYPE_DESC_E = new PermitRuleParamVo() { ParamName = "EQUIPMENT_TYPE_DESC_E", ParamValue = String.Empty, DataType = "TEXT" };
            PermitRuleParamVo EQUIPMENT_TYPE_OTHER = new PermitRuleParamVo() { ParamName = "EQUIPMENT_TYPE_OTHER", ParamValue = String.Empty, DataType = "TEXT" };

            ruleParamVos.Add(POSTAL_CODE);
            ruleParamVos.Add(ROUTE_ORIGIN);
            ruleParamVos.Add(ROUTE_DESTINATION);
            ruleParamVos.Add(ROUTING_DETAILS);
            ruleParamVos.Add(Is_SUPERLOAD);
            ruleParamVos.Add(LOADCATEGORY);
            ruleParamVos.Add(LOAD_CATEGORY_DESC_E);
            ruleParamVos.Add(LOAD_SUB_CATEGORY);
            ruleParamVos.Add(LOAD_SUB_CATEGORY_DESC_E);
            ruleParamVos.Add(LOAD_TYPE);
            ruleParamVos.Add(LOAD_TYPE_DESC_E);
            ruleParamVos.Add(LOAD_TYPE_OTHER);
            ruleParamVos.Add(EQUIPMENT_TYPE);
            ruleParamVos.Add(EQUIPMENT_TYPE_DESC_E);
            ruleParamVos.Add(EQUIPMENT_TYPE_OTHER);

            ODSupplementDto currentDto = supplementDto;
            // For the IRP functions "HPT" and "CPT", matched ignoring case, the rules are
            // evaluated against the previous supplement fetched by the full supplement key. Every
            // other function uses the supplement passed in.
            if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), "HPT", "CPT"))
            {
                currentDto = odowServiceLocator.getODSupplementService().getPrevsupplement(supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear,
                    supplementDto.SupplimentSeqNbr, supplementDto.PermitMm, supplementDto.SuppNbr);
            }

            // All lookups from here on use currentDto, so under HPT or CPT the addresses, load
            // dimension, route and permit definition all come from the previous supplement.
            List<McsPermitAddrDto> mcsPermitAddrDtos = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(currentDto.AccountNbr);
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(currentDto.LdUid);
            List<PermitLoadChartValDtoVo> ldChartVoList= new List<PermitLoadChartValDtoVo>();
            // Load chart rows are fetched only when a load-dimension record exists. Otherwise
            // ldChartVoList stays empty, so rule 39 is evaluated zero times and adds no codes.
            if (mcsPermitOdowLoadDimDto != null)
            {
                ldChartVoList = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, currentDto.PermitCode, currentDto.PermitDefSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, Constants.LanguagePreferences.ENGLISH);
            }
            McsPermitRouteDto mcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(currentDto.RouteUid);

            // Reads the permit definition property keyed 153 for this permit code and definition
            // sequence. Its value chooses which SetParamterValueForOption method fills the load
            // parameters below.
            string permitTripAllow = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, currentDto.PermitCode, 153, currentDto.PermitDefSeqNbr).PropertyValue;

            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
            if (mcsPermitAddrDtos != null)
            {
                // Takes the Zip of the first address whose trimmed type indicator equals PHYSICAL.
                // A missing address or a null Zip falls back to the empty string, and a null list
                // leaves the default empty value.
                POSTAL_CODE.ParamValue = mcsPermitAddrDtos.Find(a => a.AddrTypeInd.Trim() == ODOWConstants.AddressType.PHYSICAL)?.Zip ?? String.Empty;
            }
            if (mcsPermitRouteDto != null)
            {
                // Route values are copied as they are, so a null origin, destination or via-stop
                // list reaches the rules as null rather than as an empty string.
                ROUTE_ORIGIN.ParamValue = mcsPermitRouteDto.Origin;
                ROUTE_DESTINATION.ParamValue = mcsPermitRouteDto.Destination;
                ROUTING_DETAILS.ParamValue = mcsPermitRouteDto.ViaRouteStops;
            }

            // The null-conditional keeps a missing load-dimension record from throwing here;
            // IsSuperload changes from NO only when the code type matches SUPER_LOAD.
            if (mcsPermitOdowLoadDimDto?.CodeType == ODOWConstants.CodeTypes.SUPER_LOAD)
            {
                Is_SUPERLOAD.ParamValue = Constants.YES;
            }

            // Loads the PERMIT_TAG_VALIDATION rule sets of execution type BefJava for this permit
            // code. The next call then narrows them to the sets with reference code "FLAG".
            var ruleSets = specialConditionService.GetRulsetCollectionByPermit(XmlCollectionElement.PERMIT_TAG_VALIDATION, ExecutionType.BefJava, currentDto.PermitCode);

            ruleSets = specialConditionService.GetRulsetCollectionByRefCode(ruleSets, "FLAG").ToList();

            // Each remaining rule-set element is turned into a rule object with the session
            // context; evaluation happens in the loop below.
            List<XMLGenericBussinessRuleVO> ruleVos = (from a in ruleSets
                                                       select specialConditionService.XEelementToXMLGenericBussinessRuleVO(a, context)).ToList();

            List<string> tagCodeList = new List<string>();
            #region Refreferal Tables
            // The code tables are loaded once, before the loop, and reused for every load chart
            // row. All eight lookups run even when no rule 39 is present.
            List<CodeTableDto> cdLoadDescList = GenServiceFactory.getCodeTableService().getAllCodeTable("LOADDESC");
            List<CodeTableDto> cdSLoadTypeList = GenServiceFactory.getCodeTableService().getAllCodeTable("SLOADTYP");
            List<CodeTableDto> cdLoadCategoryList = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADCAT");
            List<CodeTableDto> cdLoadSubCategoryList = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADSCT");
            List<CodeTableDto> cdLoadTypeList = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADTYP");
            List<CodeTableDto> cdEquipmentTypeList = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADETP");
            List<CodeTableDto> cdPLoadTypeList = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADTYP");
            List<CodeTableDto> cdPEquipmentTypeList = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADTYP");
            #endregion

            foreach (XMLGenericBussinessRuleVO ruleVo in ruleVos)
            {
                // Rule 39 is evaluated once per load chart row, after the load parameters are
                // refilled from that row, and each matching row adds the rule's codes. Other rules
                // are evaluated once with the current parameters, and nothing resets them after a
                // rule 39 pass, so rules that come later in the list see the values from its last
                // row.
                if (ruleVo.Id == 39)
                {
                    foreach (PermitLoadChartValDtoVo ldChart in ldChartVoList)
                    {
                        // If the trip-allow value matches none of the three options, the load
                        // parameters keep their previous values but the rule is still evaluated
                        // for every row.
                        if (StringUtil.equalsIgnoreCase(permitTripAllow, "OPT-1"))
                        {
                            SetParamterValueForOption1(LOADCATEGORY, LOAD_CATEGORY_DESC_E, LOAD_SUB_CATEGORY, LOAD_SUB_CATEGORY_DESC_E, LOAD_TYPE, LOAD_TYPE_DESC_E, LOAD_TYPE_OTHER, EQUIPMENT_TYPE, EQUIPMENT_TYPE_DESC_E, mcsPermitOdowLoadDimDto, ldChart, cdLoadDescList, cdSLoadTypeList);
                        }
                        else if (StringUtil.equalsIgnoreCase(permitTripAllow, "OPT-2"))
                        {
                            SetParamterValueForOption2(LOADCATEGORY, LOAD_CATEGORY_DESC_E, LOAD_SUB_CATEGORY, LOAD_SUB_CATEGORY_DESC_E, LOAD_TYPE, LOAD_TYPE_DESC_E, LOAD_TYPE_OTHER, EQUIPMENT_TYPE, EQUIPMENT_TYPE_DESC_E, EQUIPMENT_TYPE_OTHER, ldChart, cdLoadCategoryList, cdLoadSubCategoryList, cdLoadTypeList, cdEquipmentTypeList);
                        }
                        else if (StringUtil.equalsIgnoreCase(permitTripAllow, "OPT-3"))
                        {
                            SetParamterValueForOption3(LOADCATEGORY, LOAD_CATEGORY_DESC_E, LOAD_SUB_CATEGORY, LOAD_SUB_CATEGORY_DESC_E, LOAD_TYPE, LOAD_TYPE_DESC_E, LOAD_TYPE_OTHER, EQUIPMENT_TYPE, EQUIPMENT_TYPE_DESC_E, EQUIPMENT_TYPE_OTHER, ldChart, cdLoadDescList, cdPLoadTypeList, cdPEquipmentTypeList);
                        }

                        bool isCriteriaSatisfied = false;
                        // The out flag reports whether the rule matched. Matching codes are
                        // appended without checking for duplicates, which are removed only at
                        // return.
                        specialConditionService.ValidateXMLGenericBussinessRuleVO(ruleVo, ruleParamVos, out isCriteriaSatisfied);
                        if (isCriteriaSatisfied)
                        {
                            tagCodeList.AddRange(ruleVo.CodeList);
                        }

                    }
                }
                else
                {
                    bool isCriteriaSatisfied = false;
                    specialConditionService.ValidateXMLGenericBussinessRuleVO(ruleVo, ruleParamVos, out isCriteriaSatisfied);
                    if (isCriteriaSatisfied)
                    {
                        tagCodeList.AddRange(ruleVo.CodeList);
                    }
                }
            }
            logger.debug("Existing from the McsPermitTagServiceImpl.IdentifyAndInsertTags()");
            // Distinct uses the default string comparer, so "AB" and "ab" both survive here.
            // IdentifyAndInsertTags matches codes ignoring case, so both still map to the same
            // code-table entry.
            return tagCodeList.Distinct().ToList();
        }

        /// <summary>
        /// Sets the  values of the paramters for trip allow option1 (Interprovincial Oversize-Overweight permits, short-term, trip-by-trip, fixed rate fees [268A])
        /// </summary>
        /// <param name="LOADCATEGORY"></param>
        /// <param name="LOAD_CATEGORY_DESC_E"></param>
        /// <param name="LOAD_SUB_CATEGORY"></param>
        /// <param name="LOAD_SUB_CATEGORY_DESC_E"></param>
        /// <param name="LOAD_TYPE"></param>
        /// <param name="LOAD_TYPE_DESC_E"></param>
        /// <param name="LOAD_TYPE_OTHER"></param>
        /// <param name="EQUIPMENT_TYPE"></param>
        /// <param name="EQUIPMENT_TYPE_DESC_E"></param>
        /// <param name="mcsPermitOdowLoadDimDto"></param>
        /// <param name="ldChart"></param>
        /// <param name="cdLoadDescList"></param>
        /// <param name="cdSLoadTypeList"></param>
        private static void SetParamterValueForOption1(PermitRuleParamVo LOADCATEGORY, PermitRuleParamVo LOAD_CATEGORY_DESC_E, PermitRuleParamVo LOAD_SUB_CATEGORY, PermitRuleParamVo LOAD_SUB_CATEGORY_DESC_E, PermitRuleParamVo LOAD_TYPE, PermitRuleParamVo LOAD_TYPE_DESC_E, PermitRuleParamVo LOAD_TYPE_OTHER, PermitRuleParamVo EQUIPMENT_TYPE, PermitRuleParamVo EQUIPMENT_TYPE_DESC_E, McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto, PermitLoadChartValDtoVo ldChart, List<CodeTableDto> cdLoadDescList, List<CodeTableDto> cdSLoadTypeList)
        {
            logger.debug("Entered into the McsPermitTagServiceImpl.SetParamterValueForOption1");
            string LoadDesc = string.Empty;
            string NsuperLoadTypeDesc = string.Empty;

            // Option 1 maps stored codes to English descriptions: the load description's TableCode
            // is compared with LdDesc after trimming and upper-casing, and TableE is taken. The
            // method is reached only for a load chart row, which exists only when the
            // load-dimension record does, so mcsPermitOdowLoadDimDto is non-null here.
            CodeTableDto codeTableDto = cdLoadDescList.Where(a => a.TableCode.Trim().ToUpper() == mcsPermitOdowLoadDimDto.LdDesc.Trim().ToUpper()).FirstOrDefault();
            if (codeTableDto != null)
            {
                LoadDesc = codeTableDto.TableE;
            }

            // The chart row's load type code is looked up in the SLOADTYP table the same way. With
            // no match, its description stays empty.
            codeTableDto = cdSLoadTypeList.Where(a => a.TableCode.Trim().ToUpper() == ldChart.LoadType.Trim().ToUpper()).FirstOrDefault();
            if (codeTableDto != null)
            {
                NsuperLoadTypeDesc = codeTableDto.TableE;
            }


            // The category and type parameters get the stored codes and their looked-up
            // descriptions, and sub-category and equipment are cleared so no value from an earlier
            // row or option carries over. EQUIPMENT_TYPE_OTHER is not passed in, so it keeps
            // whatever an earlier call set.
            LOADCATEGORY.ParamValue = mcsPermitOdowLoadDimDto.LdDesc;
            LOAD_CATEGORY_DESC_E.ParamValue = LoadDesc;
            LOAD_SUB_CATEGORY.ParamValue = string.Empty;
            LOAD_SUB_CATEGORY_DESC_E.ParamValue = string.Empty;
            LOAD_TYPE.ParamValue = ldChart.LoadType;
            LOAD_TYPE_DESC_E.ParamValue = NsuperLoadTypeDesc;
            LOAD_TYPE_OTHER.ParamValue = ldChart.OtherLdCat;
            EQUIPMENT_TYPE.ParamValue = string.Empty;
            EQUIPMENT_TYPE_DESC_E.ParamValue = string.Empty;
            logger.debug("Existing from the McsPermitTagServiceImpl.SetParamterValueForOption1");
        }

        /// <summary>
        /// Sets the values of the paramters for trip allow option2 (Interprovincial Oversize-Overweight permits, short-term, trip-by-trip, variable fees)
        /// </summary>
        /// <param name="LOADCATEGORY"></param>
        /// <param name="LOAD_CATEGORY_DESC_E"></param>
        /// <param name="LOAD_SUB_CATEGORY"></param>
        /// <param name="LOAD_SUB_CATEGORY_DESC_E"></param>
        /// <param name="LOAD_TYPE"></param>
        /// <param name="LOAD_TYPE_DESC_E"></param>
        /// <param name="LOAD_TYPE_OTHER"></param>
        /// <param name="EQUIPMENT_TYPE"></param>
        /// <param name="EQUIPMENT_TYPE_DESC_E"></param>
        /// <param name="EQUIPMENT_TYPE_OTHER"></param>
        /// <param name="ldChart"></param>
        /// <param name="cdLoadCategoryList"></param>
        /// <param name="cdLoadSubCategoryList"></param>
        /// <param name="cdLoadTypeList"></param>
        /// <param name="cdEquipmentTypeList"></param>
        private static void SetParamterValueForOption2(PermitRuleParamVo LOADCATEGORY, PermitRuleParamVo LOAD_CATEGORY_DESC_E, PermitRuleParamVo LOAD_SUB_CATEGORY, PermitRuleParamVo LOAD_SUB_CATEGORY_DESC_E, PermitRuleParamVo LOAD_TYPE, PermitRuleParamVo LOAD_TYPE_DESC_E, PermitRuleParamVo LOAD_TYPE_OTHER, PermitRuleParamVo EQUIPMENT_TYPE, PermitRuleParamVo EQUIPMENT_TYPE_DESC_E, PermitRuleParamVo EQUIPMENT_TYPE_OTHER, PermitLoadChartValDtoVo ldChart, List<CodeTableDto> cdLoadCategoryList, List<CodeTableDto> cdLoadSubCategoryList, List<CodeTableDto> cdLoadTypeList, List<CodeTableDto> cdEquipmentTypeList)
        {
            logger.debug("Entered into the McsPermitTagServiceImpl.SetParamterValueForOption2");
            string LoadCategory = string.Empty;
            string LoadSubCategory = string.Empty;
            string ALoadTypeDesc = string.Empty;
            string EquipTypeDesc = string.Empty;


            // Options 2 and 3 map the other way: the chart row's English text is compared with
            // each entry's TableE after trimming and upper-casing, and TableCode is taken. For
            // example, a row whose LoadCategory is " steel " matches an entry whose TableE is
            // "Steel".
            CodeTableDto codeTableDto = cdLoadCategoryList.Where(a => a.TableE.Trim().ToUpper() == ldChart.LoadCategory.Trim().ToUpper()).FirstOrDefault();
            if (codeTableDto != null)
            {
                LoadCategory = codeTableDto.TableCode;
            }

            // Sub-category text is resolved to a code through the ALOADSCT table passed in by the
            // caller.
            codeTableDto = cdLoadSubCategoryList.Where(a => a.TableE.Trim().ToUpper() == ldChart.LoadSubCategory.Trim().ToUpper()).FirstOrDefault();
            if (codeTableDto != null)
            {
                LoadSubCategory = codeTableDto.TableCode;
            }


            // Despite its name, ALoadTypeDesc receives the load type's code, not a description.
            codeTableDto = cdLoadTypeList.Where(a => a.TableE.Trim().ToUpper() == ldChart.ALoadType.Trim().ToUpper()).FirstOrDefault();
            if (codeTableDto != null)
            {
                ALoadTypeDesc = codeTableDto.TableCode;
            }

            // Equipment type text is resolved to a code the same way, and an unmatched value
            // leaves the code empty.
            codeTableDto = cdEquipmentTypeList.Where(a => a.TableE.Trim().ToUpper() == ldChart.EquipType.Trim().ToUpper()).FirstOrDefault();
            if (codeTableDto != null)
            {
                EquipTypeDesc = codeTableDto.TableCode;
            }
            // Code parameters get the looked-up codes, or empty when there was no match, while the
            // description parameters keep the row's original text. EQUIPMENT_TYPE_OTHER is taken
            // from VehicleType.
            LOADCATEGORY.ParamValue = LoadCategory;
            LOAD_CATEGORY_DESC_E.ParamValue = ldChart.LoadCategory;
            LOAD_SUB_CATEGORY.ParamValue = LoadSubCategory;
            LOAD_SUB_CATEGORY_DESC_E.ParamValue = ldChart.LoadSubCategory;
            LOAD_TYPE.ParamValue = ALoadTypeDesc;
            LOAD_TYPE_DESC_E.ParamValue = ldChart.ALoadType;
            LOAD_TYPE_OTHER.ParamValue = ldChart.OtherLdCat;
            EQUIPMENT_TYPE.ParamValue = EquipTypeDesc;
            EQUIPMENT_TYPE_DESC_E.ParamValue = ldChart.EquipType;
            EQUIPMENT_TYPE_OTHER.ParamValue = ldChart.VehicleType;
            logger.debug("Existing from the McsPermitTagServiceImpl.SetParamterValueForOption2");
        }

        /// <summary>
        /// Sets the values of the paramters for trip allow option3 (Yukon, CPC, fixed and flat rate fees, Fax Faint)
        /// </summary>
        /// <param name="LOADCATEGORY"></param>
        /// <param name="LOAD_CATEGORY_DESC_E"></param>
        /// <param name="LOAD_SUB_CATEGORY"></param>
        /// <param name="LOAD_SUB_CATEGORY_DESC_E"></param>
        /// <param name="LOAD_TYPE"></param>
        /// <param name="LOAD_TYPE_DESC_E"></param>
        /// <param name="LOAD_TYPE_OTHER"></param>
        /// <param name="EQUIPMENT_TYPE"></param>
        /// <param name="EQUIPMENT_TYPE_DESC_E"></param>
        /// <param name="EQUIPMENT_TYPE_OTHER"></param>
        /// <param name="ldChart"></param>
        /// <param name="cdLoadCategoryList"></param>
        /// <param name="cdLoadTypeList"></param>
        /// <param name="cdEquipmentTypeList"></param>
        private static void SetParamterValueForOption3(PermitRuleParamVo LOADCATEGORY, PermitRuleParamVo LOAD_CATEGORY_DESC_E, PermitRuleParamVo LOAD_SUB_CATEGORY, PermitRuleParamVo LOAD_SUB_CATEGORY_DESC_E, PermitRuleParamVo LOAD_TYPE, PermitRuleParamVo LOAD_TYPE_DESC_E, PermitRuleParamVo LOAD_TYPE_OTHER, PermitRuleParamVo EQUIPMENT_TYPE, PermitRuleParamVo EQUIPMENT_TYPE_DESC_E, PermitRuleParamVo EQUIPMENT_TYPE_OTHER, PermitLoadChartValDtoVo ldChart, List<CodeTableDto> cdLoadCategoryList, List<CodeTableDto> cdLoadTypeList, List<CodeTableDto> cdEquipmentTypeList)
        {
            logger.debug("Entered into the McsPermitTagServiceImpl.SetParamterValueForOption3");
            string LoadCategory = string.Empty;
            // No lookup in this option assigns LoadSubCategory, so LOAD_SUB_CATEGORY is always set
            // to empty while its description still comes from the row.
            string LoadSubCategory = string.Empty;
            string ALoadTypeDesc = string.Empty;
            string EquipTypeDesc = string.Empty;

            // The caller passes the LOADDESC table as cdLoadCategoryList here, so the row's
            // category text is matched against load description entries.
            CodeTableDto codeTableDto = cdLoadCategoryList.Where(a => a.TableE.Trim().ToUpper() == ldChart.LoadCategory.Trim().ToUpper()).FirstOrDefault();
            if (codeTableDto != null)
            {
                LoadCategory = codeTableDto.TableCode;
            }

            // The load type text is matched against the table the caller passes as cdLoadTypeList.
            codeTableDto = cdLoadTypeList.Where(a => a.TableE.Trim().ToUpper() == ldChart.ALoadType.Trim().ToUpper()).FirstOrDefault();
            if (codeTableDto != null)
            {
                ALoadTypeDesc = codeTableDto.TableCode;
            }

            // The equipment type text is matched against cdEquipmentTypeList, and the resulting
            // code feeds EQUIPMENT_TYPE below.
            codeTableDto = cdEquipmentTypeList.Where(a => a.TableE.Trim().ToUpper() == ldChart.EquipType.Trim().ToUpper()).FirstOrDefault();
            if (codeTableDto != null)
            {
                EquipTypeDesc = codeTableDto.TableCode;
            }
            // Parameters are assigned exactly as in option 2, so the rules see the same parameter
            // names whichever of these two options applies.
            LOADCATEGORY.ParamValue = LoadCategory;
            LOAD_CATEGORY_DESC_E.ParamValue = ldChart.LoadCategory;
            LOAD_SUB_CATEGORY.ParamValue = LoadSubCategory;
            LOAD_SUB_CATEGORY_DESC_E.ParamValue = ldChart.LoadSubCategory;
            LOAD_TYPE.ParamValue = ALoadTypeDesc;
            LOAD_TYPE_DESC_E.ParamValue = ldChart.ALoadType;
            LOAD_TYPE_OTHER.ParamValue = ldChart.OtherLdCat;
            EQUIPMENT_TYPE.ParamValue = EquipTypeDesc;
            EQUIPMENT_TYPE_DESC_E.ParamValue = ldChart.EquipType;
            EQUIPMENT_TYPE_OTHER.ParamValue = ldChart.VehicleType;
            logger.debug("Existing from the McsPermitTagServiceImpl.SetParamterValueForOption3");
        }
        #endregion
    }
}
