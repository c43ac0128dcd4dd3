/*
 * Creates a new numbered version of a permit type's definition and copies its dependent records
 * into it. It also reads definition rows, checks whether special fields can be deleted, and backs
 * out an unfinished version. insertCdPermitDefinition works out the next sequence number from the
 * latest stored version and stores it in SessionContext.PermitSeqNbr. It then writes the type row,
 * definition rows, documents, load chart, special fields and rule parameters. Root and group
 * special fields go through the recursive InsertChildTableGroup, which shares an id tracker list
 * with the main loop. For a complete definition, control passes to insertCdPermitDefinition2 and
 * then insertCdPermitDefinition3, whose Required scopes join the caller's ambient transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web;
using GenServiceLayer.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using PermitGenUtil.Util;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// A Implementation of CdPermitDefinition service.
    /// </summary>
    public class CdPermitDefinitionServiceImpl : CdPermitDefinitionService
    {

        /// <summary>CdPermitDefinition Dao object</summary>
        private CdPermitDefinitionDao cdPermitDefinitionDao;

        /// <summary>
        /// One static logger serves every instance; each public method logs its entry and exit at
        /// debug level and logs failures at fatal level before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CdPermitDefinitionServiceImpl));

        /// <summary>
        /// Constructor to instantiate the dao object.
        /// </summary>
        public CdPermitDefinitionServiceImpl()
        {
            // The definition DAO is fetched once per service instance and backs the read and
            // backout methods; the other DAOs are fetched from the factory at each use.
            this.cdPermitDefinitionDao = odowDaoFactory.getCdPermitDefinitionDao();
        }

        #region CdPermitDefinition Methods

        /// <summary>This method saves CdPermitDefinition records into the database.</summary>
        /// <param name="cdPermitDefinitionDtoList">
        /// CdPermitDefinition objects to be saved into the database.
        /// </param>
        /// <exception cref="Exception">Throws Exception</exception>        
        public void insertCdPermitDefinition(SessionContext context, CdPermitTypesDto cdPermitTypesDto, List<CdPermitDefinitionDto> cdPermitDefinitionDtoList, List<SpecialFieldDtoVO> SpecialFieldDtoVOList, List<McsPermitDefDocDtoVo> mcsPermitDefDocDtoVoList, List<McsPermitLoadChartDtoVo> mcsPermitLoadChartDtoVos, bool IscompleteDefinition)
        {
            logger.debug("Entering in CdPermitDefinitionServiceImpl.insertCdPermitDefinition()");

            // The same options are built in all three insert methods: read-committed isolation,
            // and a timeout in minutes taken from settings, since TimeSpan(0, m, 0) means hours,
            // minutes, seconds; a setting of 5 gives a five-minute limit.
            TransactionOptions objTransactionOptions = new TransactionOptions();
            objTransactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            objTransactionOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

            try
            {
                // With TransactionScopeOption.Required this scope joins an ambient transaction if
                // one exists, or else starts one. Every write below, including those in the nested
                // helper calls, commits only if Complete is reached at the end of this block.
                using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, objTransactionOptions))
                {

                    // Loads the highest stored version for the configured base jurisdiction and
                    // this permit code; null means the code has never been defined and this run
                    // creates version 1.
                    CdPermitTypesDto cdPermitTypesDto1 = odowDaoFactory.getCdPermitTypesDao().getCdPermitTypesDtoLeatest(ODOWSettings.BaseJuris, cdPermitTypesDto.PermitCd);

                    if (cdPermitTypesDto1 != null)
                    {
                        // The new version is the latest plus one, while the second and third
                        // sequence numbers are carried over unchanged; for example a latest row of
                        // 4/3/2 gives a new row of 5/3/2. insertCdPermitDefinition2 and
                        // insertCdPermitDefinition3 later overwrite the second and third numbers
                        // with the new version when the definition is completed.
                        cdPermitTypesDto.PermitSeqNbr = cdPermitTypesDto1.PermitSeqNbr + 1;
                        cdPermitTypesDto.SecondSeqNbr = cdPermitTypesDto1.SecondSeqNbr;
                        cdPermitTypesDto.ThirdSeqNbr = cdPermitTypesDto1.ThirdSeqNbr;
                    }
                    else
                    {
                        // First version of a code: all three sequence numbers start at 1, and the
                        // fixed rule parameters are inserted once, inside this same ambient
                        // transaction.
                        cdPermitTypesDto.PermitSeqNbr = 1;
                        cdPermitTypesDto.SecondSeqNbr = 1;                        
                        cdPermitTypesDto.ThirdSeqNbr = 1;

                        InsertStaticParameters(cdPermitTypesDto.PermitCd);
                    }
                    // The type row is stamped with jurisdiction, time, upper-cased user and
                    // office, and PENDING status; only insertCdPermitDefinition3 moves it to
                    // COMPLETE, and backoutPermitDefinition acts only on rows that are not
                    // COMPLETE.
                    cdPermitTypesDto.setBaseJur(ODOWSettings.BaseJuris);
                    cdPermitTypesDto.setLastUpdTs(DateTime.Now);
                    cdPermitTypesDto.setLastUpdUserid(context.getUserId().ToUpper());
                    cdPermitTypesDto.setOffice_id(context.getOfficeId().ToUpper());
                    cdPermitTypesDto.TransStatusInd = ODOWConstants.Status.PENDING;
                    odowDaoFactory.getCdPermitTypesDao().insertCdPermitTypesDto(cdPermitTypesDto);

                    // The new version number is copied into the session context because
                    // InsertChildTableGroup, insertCdPermitDefinition2, insertCdPermitDefinition3
                    // and the activity log all read it from there, so this assignment must come
                    // before those calls.
                    int PermitSeqNbr = cdPermitTypesDto.getPermitSeqNbr();
                    context.PermitSeqNbr = PermitSeqNbr;
       
                    // Each definition row takes its permit code from the session context rather
                    // than from cdPermitTypesDto, so the caller must keep the two in agreement for
                    // the rows to belong to the type row just inserted.
                    foreach (CdPermitDefinitionDto cdPermitDefinitionDto in cdPermitDefinitionDtoList)
                    {
                        cdPermitDefinitionDto.setBaseJur(ODOWSettings.BaseJuris);
                        cdPermitDefinitionDto.setPermitCd(context.getPermitCd());
                        cdPermitDefinitionDto.setPermitSeqNbr(PermitSeqNbr);

                        // The DAO returns -1 when no definition exists yet for this jurisdiction,
                        // code, version and property id, giving sequence 0; otherwise it returns
                        // the current maximum plus one, so a stored maximum of 2 gives 3.
                        int temp = odowDaoFactory.getCdPermitDefinitionDao().getMaxPermitDefSeqNbr(cdPermitDefinitionDto.getBaseJur(), cdPermitDefinitionDto.getPermitCd(), cdPermitDefinitionDto.getPermitSeqNbr(), cdPermitDefinitionDto.getPropertyId());
                        cdPermitDefinitionDto.setDefinitionSeqNbr(temp == -1 ? 0 : (temp + 1));

                        cdPermitDefinitionDto.setLastUpdTs(System.DateTime.Now);
                        cdPermitDefinitionDto.setLastUpdUserid(context.getUserId());
                        cdPermitDefinitionDto.setOffice_id(context.getOfficeId().ToUpper());
                        
                        // Definition rows are written through the instance field DAO, while the
                        // lookup above uses a fresh DAO from the factory.
                        cdPermitDefinitionDao.insertCdPermitDefinition(cdPermitDefinitionDto);
                    }
                    McsPermitDefDocDao McsPermitDefDocDao1 = odowDaoFactory.getMcsPermitDefDocDao();

                    // DocId is recomputed on each pass as the stored maximum for this code and new
                    // version plus one, so it depends on the preceding insert in the loop being
                    // visible to the next maximum query. The first document of a new version gets
                    // 1 when no documents exist yet.
                    foreach (McsPermitDefDocDtoVo mcsPermitDefDocDtoVo in mcsPermitDefDocDtoVoList)
                    {
                        mcsPermitDefDocDtoVo.BaseJur = ODOWSettings.BaseJuris;
                        mcsPermitDefDocDtoVo.PermitCd = context.getPermitCd();
                        mcsPermitDefDocDtoVo.PermitSeqNbr = PermitSeqNbr;
                        mcsPermitDefDocDtoVo.DocId = odowDaoFactory.getMcsPermitDefDocDao().getMaxDocID(ODOWSettings.BaseJuris, context.getPermitCd(), PermitSeqNbr) + 1;
                        mcsPermitDefDocDtoVo.OfficeId = context.getOfficeId();
                        mcsPermitDefDocDtoVo.LastUpdTs = DateTime.Now;
                        mcsPermitDefDocDtoVo.LastUpdUserid = context.getUserId();
                        McsPermitDefDocDao1.insertMcsPermitDefDocDto(mcsPermitDefDocDtoVo);
                    }

                    // The load chart of the previous version is loaded only when one exists, so
                    // that matching entries can keep their LoadId across versions; maxvalue starts
                    // at 0 and becomes the largest existing LoadId, for example 5 when the ids are
                    // 1, 2 and 5.
                    int maxvalue = 0;
                    List<GenUtil.Dto.OO.Vo.McsPermitLoadChartDtoVo> exsitingmcsPermitLoadChartDtoVos = null;

                    if (cdPermitTypesDto1 != null)
                    {
                        exsitingmcsPermitLoadChartDtoVos = odowServiceLocator.getMcsPermitLoadChartService().getMcsPermitLoadChartDtoVos(cdPermitTypesDto.BaseJur, cdPermitTypesDto.PermitCd, cdPermitTypesDto1.PermitSeqNbr);

                        if (exsitingmcsPermitLoadChartDtoVos != null && exsitingmcsPermitLoadChartDtoVos.Count > 0)
                            maxvalue = exsitingmcsPermitLoadChartDtoVos.Select(a => a.LoadId).Max();
                    }

                    McsPermitLoadChartDao McsPermitLoadChartDao = odowDaoFactory.getMcsPermitLoadChartDao();
                    // Iterates the supplied list directly, so the caller must pass an empty list
                    // rather than null when there is no load chart.
                    foreach (McsPermitLoadChartDtoVo mcsPermitLoadChartDtoVo in mcsPermitLoadChartDtoVos)
                    {
                        mcsPermitLoadChartDtoVo.BaseJur = ODOWSettings.BaseJuris;
                        mcsPermitLoadChartDtoVo.PermitCd = context.getPermitCd();
                        mcsPermitLoadChartDtoVo.PermitSeqNbr = PermitSeqNbr;

                        GenUtil.Dto.OO.Vo.McsPermitLoadChartDtoVo temp = null;

                        if (exsitingmcsPermitLoadChartDtoVos != null)
                        {
                            // An entry matching a previous-version entry on all four keys
                            // (category, type, subcategory, equipment type) reuses its LoadId. Any
                            // other entry takes the next number above maxvalue; with a maximum of
                            // 5, two unmatched entries get 6 and then 7.
                            temp = exsitingmcsPermitLoadChartDtoVos.Find(a => a.LoadCategoryE == mcsPermitLoadChartDtoVo.LoadCategoryE &&
                                                  a.LoadTypeE == mcsPermitLoadChartDtoVo.LoadTypeE &&
                                                  a.LoadSubCategoryE == mcsPermitLoadChartDtoVo.LoadSubCategoryE &&
                                                  a.EquipTypeE == mcsPermitLoadChartDtoVo.EquipTypeE);
                        }
                        if (temp != null)
                        {
                            mcsPermitLoadChartDtoVo.LoadId = temp.LoadId;
                        }
                        else
                        {
                            maxvalue = maxvalue + 1;
                            mcsPermitLoadChartDtoVo.LoadId = maxvalue;
                        }

                        mcsPermitLoadChartDtoVo.OfficeId = context.getOfficeId();
                        mcsPermitLoadChartDtoVo.LastUpdTs = DateTime.Now;
                        mcsPermitLoadChartDtoVo.LastUpdUserid = context.getUserId();

                        McsPermitLoadChartDao.insertMcsPermitLoadChartDto(mcsPermitLoadChartDtoVo);
                    }

                    McsPermitRuleparamDao McsPermitRuleparamDao=odowDaoFactory.GetMcsPermitRuleparamDao();
                    PermitSpecialFieldDao PermitSpecialFieldDao = odowDaoFactory.getPermitSpecialFieldDao();
                
                    // Fields of type R or G are the table and group entries that other fields hang
                    // under through TableName; they are written first by InsertChildTableGroup,
                    // and all other types are handled by the loop further down.
                    var RootFields = SpecialFieldDtoVOList.Where(a => a.FieldType == "R" || a.FieldType == "G").ToList();

                    // Rule parameters of the previous version (new sequence minus one) are looked
                    // up so that a field whose name already existed keeps its ParamId; for a first
                    // version this queries sequence 0.
                    var permitSpecialFieldDtos = McsPermitRuleparamDao.GetPermitRuleparamBypermit(context.PermitCd, PermitSeqNbr - 1);

                    // Special fields of the previous version are loaded for the same reason, so
                    // that a field name seen before keeps its SpecialFieldId.
                    var permitSpecialFieldList = PermitSpecialFieldDao.getPermitSpecialFieldDtoList(ODOWSettings.BaseJuris, context.getPermitCd(), PermitSeqNbr - 1, string.Empty);

                    // SFidTrac holds one entry per screen and user-control pair with the last
                    // SpecialFieldId handed out in this run. The same list is passed into
                    // InsertChildTableGroup, so numbering continues across root fields and
                    // ordinary fields.
                    var SFidTrac = new List<PermitSpecialFieldDto>();

                    // Only root or group fields with a blank TableName are top-level. They are
                    // passed as the helper's first argument, while the full R/G list goes into its
                    // last parameter (named Tablelist there) for parent lookups.
                    var Tablelist = RootFields.Where(a => a.TableName.Trim() == string.Empty).ToList(); ;

                    // This must run before the loop below, because that loop resolves TableID by
                    // reading the SpecialFieldId that the helper assigns to each root field.
                    InsertChildTableGroup(Tablelist, context, permitSpecialFieldList, SFidTrac, RootFields);
                    
                    foreach (SpecialFieldDtoVO specialFieldDtoVO in SpecialFieldDtoVOList.Where(a => a.FieldType != "R" && a.FieldType != "G").ToList())
                    {
                        specialFieldDtoVO.setBaseJur(ODOWSettings.BaseJuris);
                        specialFieldDtoVO.setPermitCd(context.getPermitCd());
                        specialFieldDtoVO.setPermitSeqNbr(PermitSeqNbr);

                        // Screen and section strings are mapped to numeric ids through fixed
                        // dictionaries; an unknown string throws KeyNotFoundException, which is
                        // caught below and rethrown, so the whole scope rolls back.
                        specialFieldDtoVO.ScreenId = ODOWConstants.PermitScreens.PermitScreensList[specialFieldDtoVO.ScreenIdString];
                        specialFieldDtoVO.UserControlId = ODOWConstants.PermitSections.PermitSectionList[specialFieldDtoVO.UserControlIdString];

                        specialFieldDtoVO.setLastUpdTs(DateTime.Now);
                        specialFieldDtoVO.setLastUpdUserid(context.getUserId());

                        specialFieldDtoVO.Office_id = context.OfficeId;

                        if (specialFieldDtoVO.TableName.Trim() != string.Empty)
                        {
                            // TableID is the SpecialFieldId of the root field whose FieldName
                            // equals this field's TableName; First throws if no such root field
                            // was supplied.
                            specialFieldDtoVO.TableID  = RootFields.Where(a => a.FieldName == specialFieldDtoVO.TableName).First().SpecialFieldId; 
                        }

                        // Names are compared upper-cased and trimmed, so " width" and "WIDTH" are
                        // the same field.
                        var temprule = permitSpecialFieldList.Where(a => a.FieldName.ToUpper().Trim() == specialFieldDtoVO.FieldName.ToUpper().Trim());

                        // A field not known to the previous version gets a new id per screen and
                        // control pair. On the first such field the DAO's maximum for the previous
                        // version plus one is used and recorded in SFidTrac; for example, a
                        // maximum of 10 gives 11 and the next new field on the same pair gets 12.
                        if (temprule.Count() == 0)
                        {
                            var temprule2 = SFidTrac.Where(a => a.ScreenId == specialFieldDtoVO.ScreenId && a.UserControlId == specialFieldDtoVO.UserControlId);
                            if (temprule2.Count() == 0)
                            {
                                int sequencesFieldId = odowDaoFactory.getPermitSpecialFieldDao().getMaxSpecialFieldID(specialFieldDtoVO.BaseJur, specialFieldDtoVO.PermitCd,
                                    specialFieldDtoVO.PermitSeqNbr - 1, specialFieldDtoVO.ScreenId, specialFieldDtoVO.UserControlId);

                                int SpecialFieldId = sequencesFieldId + 1;
                                PermitSpecialFieldDto objPermitSpecialFieldDto2 = new PermitSpecialFieldDto
                                {
                                    ScreenId = specialFieldDtoVO.ScreenId,
                                    UserControlId = specialFieldDtoVO.UserControlId,
                                    SpecialFieldId = SpecialFieldId
                                };

                                SFidTrac.Add(objPermitSpecialFieldDto2);

                                specialFieldDtoVO.SpecialFieldId = SpecialFieldId;
                            }
                            else
                            {
                                // The tracker entry is incremented in place, since it is a
                                // reference held in SFidTrac, so the following field on the same
                                // screen and control sees the raised value.
                                temprule2.First().SpecialFieldId = temprule2.First().SpecialFieldId + 1;
                                specialFieldDtoVO.SpecialFieldId = temprule2.First().SpecialFieldId;
                            }
                        }
                        else
                        {
                            // A field name that existed in the previous version keeps its old
                            // SpecialFieldId, so ids stay stable between versions.
                            specialFieldDtoVO.SpecialFieldId = temprule.First().SpecialFieldId;
                        }

                        PermitSpecialFieldDao.insertMcsPermitSpecialFieldDto(specialFieldDtoVO);

                        // Each ordinary special field is mirrored by a rule parameter row with
                        // ParamType "2" and category "SC". Its data type comes from
                        // SpecialFieldUtil, and its status, timestamp, user and office are copied
                        // from the field just stored.
                        GenUtil.Dto.OO.McsPermitRuleparamDto temp = new GenUtil.Dto.OO.McsPermitRuleparamDto();
                        temp.PermitCd = specialFieldDtoVO.PermitCd;
                        temp.PermitSeqNbr = specialFieldDtoVO.PermitSeqNbr;
                        temp.ParamName = specialFieldDtoVO.FieldName;
                        temp.ParamType = "2";
                        temp.DataType = PermitGenUtil.Util.SpecialFieldUtil.GetDataTypeFromPermitRuleParamVo(specialFieldDtoVO);
                        temp.ParamCategory = "SC";
                        temp.ParamDesc = specialFieldDtoVO.FieldDesc;
                        temp.Status = specialFieldDtoVO.FieldStatInd;
                        temp.LastUpdTs = specialFieldDtoVO.LastUpdTs;
                        temp.LastUpdUserid = specialFieldDtoVO.LastUpdUserid;
                        temp.OfficeId = specialFieldDtoVO.Office_id;

                        // A parameter name found among the previous version's parameters (trimmed
                        // and upper-cased) keeps its ParamId; otherwise a new id is drawn from the
                        // DAO's sequence.
                        var temprule1 = permitSpecialFieldDtos.Where(a => a.ParamName.ToUpper().Trim() == specialFieldDtoVO.FieldName.ToUpper().Trim());

                        if (temprule1.Count() == 0)
                        {
                            temp.ParamId = McsPermitRuleparamDao.getPermitRuldparamIdSequence();
                        }
                        else
                        {
                            temp.ParamId = temprule1.First().ParamId;
                        }

                        McsPermitRuleparamDao.insertMcsPermitRuleparamDto(temp);
                    }


                    // For a complete definition, the fees, edits and business rules stored under
                    // the carried second sequence number are read back and then rewritten under
                    // the new version by insertCdPermitDefinition2.
                    if (IscompleteDefinition)
                    {
                        // Re-reads the type row just inserted; its SecondSeqNbr is still the
                        // carried value (1 for a first version), which is the version the fee,
                        // edit and rule queries read from.
                        CdPermitTypesDto cdPermitTypesDto2 = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDto(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr);

                        List<PermitDefFeeDto> permitDefFeeDtos = odowServiceLocator.getPermitDefFeeService().getPermitDefFeeDtoList(ODOWSettings.BaseJuris, context.PermitCd, cdPermitTypesDto2.SecondSeqNbr);

                        List<PermitEditsDtoVo> permitEditsDtoVos = odowServiceLocator.GetSpecialConditionService().GetMcsPermitEditsDtoExcludeDeleted(context.PermitCd, ODOWSettings.BaseJuris, cdPermitTypesDto2.SecondSeqNbr, context.PermitSeqNbr);

                        List<SpecialFieldBusinessRuleGroupVo> specialFieldBusinessRuleGroupVoList = odowServiceLocator.getPermitSpecialFieldService().GetSpecialFieldBusinessRuleGroupVoExcludeDeleted(context.PermitCd, ODOWSettings.BaseJuris, cdPermitTypesDto2.SecondSeqNbr, context.PermitSeqNbr);

                        // Each flag that is false is turned on only when the group's RulesetID and
                        // RulsetVersion equal the rule's own ruleset id and version for that flag
                        // (enabled, required or visible). Flags already true are left as they are.
                        foreach (SpecialFieldBusinessRuleGroupVo specialFieldBusinessRuleGroup in specialFieldBusinessRuleGroupVoList)
                        {

                            foreach (SpecialFieldBusinessRuleVo specialFieldBusinessRule in specialFieldBusinessRuleGroup.SpecialFieldBusinessRuleVos)
                            {
                                if (!specialFieldBusinessRule.Enabled)
                                {
                                    if ((specialFieldBusinessRuleGroup.RulesetID == specialFieldBusinessRule.EnabledRulesetID) && specialFieldBusinessRuleGroup.RulsetVersion == specialFieldBusinessRule.EnabledRulesetVersion)
                                    {
                                        specialFieldBusinessRule.Enabled = true;
                                    }
                                    else
                                    {
                                        specialFieldBusinessRule.Enabled = false;
                                    }
                                    
                                }
                                if (!specialFieldBusinessRule.Required)
                                {
                                    if ((specialFieldBusinessRuleGroup.RulesetID == specialFieldBusinessRule.RequireRulesetId) && specialFieldBusinessRuleGroup.RulsetVersion == specialFieldBusinessRule.RequireRulesetVersion)
                                    {
                                        specialFieldBusinessRule.Required = true;
                                    }
                                    else
                                    {
                                        specialFieldBusinessRule.Required = false;
                                    }
                                }
                                if (!specialFieldBusinessRule.Visible)
                                {
                                    if ((specialFieldBusinessRuleGroup.RulesetID == specialFieldBusinessRule.VisibleRulesetID) && specialFieldBusinessRuleGroup.RulsetVersion == specialFieldBusinessRule.VisibleRulesetVersion)
                                    {
                                        specialFieldBusinessRule.Visible = true;
                                    }
                                    else
                                    {
                                        specialFieldBusinessRule.Visible = false;
                                    }
                                }
                            }


                        }

                        // The nested call opens a Required scope, so it joins this transaction;
                        // passing true also makes it copy special conditions and mark the version
                        // COMPLETE.
                        insertCdPermitDefinition2(context, permitDefFeeDtos, permitEditsDtoVos, specialFieldBusinessRuleGroupVoList, true);
                    }

                    ActivityLog activityLog = new ActivityLog();

                    // The activity entry reads the client address from
                    // HttpContext.Current.Request, so this method needs a live HTTP request;
                    // without one the call throws and the whole scope rolls back.
                    activityLog.addActivityToLog(Convert.ToChar(AppType.OO), context.getUserId(), context.getOfficeId(), context.getWorkstationId(),
                         HttpContext.Current.Request.UserHostAddress, "PERMIT DEFINITION", context.getPermitAccountNo(), (int)context.SupplementNbr, context.PermitCd,
                          context.PermitCcYy, context.PermitSeqNbr, context.PermitSupSeqNo, 0, context.PermitNo,
                          context.PermitCategory, "", context.PermitMm);



                    // Complete is the last step, so any exception above leaves the scope
                    // uncompleted and disposing it rolls back every write of this run, including
                    // those of the nested methods.
                    transaction.Complete();
                }
            }
            catch (Exception ex)
            {
                // The failure log dumps the context, type row, definition list and special field
                // list through StringUtil.InvokeMethods before the error is wrapped and rethrown
                // with the original as inner exception.
                logger.fatal("Error in CdPermitDefinitionServiceImpl.insertCdPermitDefinition()-Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.InvokeMethods(cdPermitTypesDto) + "," +
                                  StringUtil.InvokeMethods(cdPermitDefinitionDtoList) + "," + StringUtil.InvokeMethods(SpecialFieldDtoVOList) + "]" + ex.Message, ex);
                throw new Exception("Error in CdPermitDefinitionServiceImpl.insertCdPermitDefinition()" + ex.Message, ex);
            }
            logger.debug("Ending of CdPermitDefinitionServiceImpl.insertCdPermitDefinition()");
        }

        /// <summary>
        /// Writes the fixed rule parameters for a permit code's first version, always with
        /// PermitSeqNbr 1. It has no transaction scope of its own and runs inside the caller's
        /// ambient transaction. User, office and permit category come from
        /// UtilSettings.SessionContext, not from the context object the caller received.
        /// </summary>
        public void InsertStaticParameters(string PermitCd)
        {
            logger.debug("Entering in CdPermitDefinitionServiceImpl.InsertStaticParameters()");

            SessionContext context = UtilSettings.SessionContext;


            McsPermitRuleparamDao McsPermitRuleparamDao = odowDaoFactory.GetMcsPermitRuleparamDao();

            PermitRuleParamVo temp = new PermitRuleParamVo();
            // Each fixed parameter draws a fresh ParamId from the DAO sequence before it is
            // inserted.
            temp.ParamId = McsPermitRuleparamDao.getPermitRuldparamIdSequence();
            temp.ParamName = "BILINGUAL_F";
            temp.ParamDesc = "BILINGUAL PERMIT";
            temp.PermitCd = PermitCd;
            temp.PermitSeqNbr = 1;
            temp.ParamType = "1";
            temp.DataType = "TEXT";
            temp.ParamCategory = "SC";
            temp.Status = "A";
            temp.LastUpdTs = DateTime.Now;
            temp.LastUpdUserid = context.UserId;
            temp.OfficeId = context.OfficeId;

            McsPermitRuleparamDao.insertMcsPermitRuleparamDto(temp);

            // The second fixed parameter is added only when the session's permit category is SVC;
            // other categories get only the first one.
            if (context.PermitCategory == ODOWConstants.PermitCategory.SVC)
            {
                PermitRuleParamVo temp1 = new PermitRuleParamVo();
                temp1.ParamId = McsPermitRuleparamDao.getPermitRuldparamIdSequence();
                temp1.ParamName = "VIN MODEL YEAR";
                temp1.ParamDesc = "MODEL YEAR FROM VIN";
                temp1.PermitCd = PermitCd;
                temp1.PermitSeqNbr = 1;
                temp1.ParamType = "1";
                temp1.DataType = "INT";
                temp1.ParamCategory = "SC";
                temp1.Status = "A";
                temp1.LastUpdTs = DateTime.Now;
                temp1.LastUpdUserid = context.UserId;
                temp1.OfficeId = context.OfficeId;

                McsPermitRuleparamDao.insertMcsPermitRuleparamDto(temp1);
            }

            logger.debug("Existing from CdPermitDefinitionServiceImpl.InsertStaticParameters()");
        }

        /// <summary>
        /// Writes a list of root or group special fields depth-first: each field gets its ids and
        /// is inserted, then its children are written by a recursive call. Children are the entries
        /// of Tablelist whose trimmed TableName equals the field's FieldName. Parents are therefore
        /// stored, and hold a SpecialFieldId, before any child looks them up, and recursion stops
        /// at fields with no children.
        /// </summary>
        public void InsertChildTableGroup(List<SpecialFieldDtoVO> rootFields, SessionContext context, List<PermitSpecialFieldDto> permitSpecialFieldDtos, List<PermitSpecialFieldDto> SFidTrac, List<SpecialFieldDtoVO> Tablelist)
        {
            logger.debug("Entering CdPermitDefinitionServiceImpl.InsertChildTableGroup()");
            try
            {
                PermitSpecialFieldDao PermitSpecialFieldDao = odowDaoFactory.getPermitSpecialFieldDao();
                foreach (SpecialFieldDtoVO specialFieldDtoVO in rootFields)
                {
                    specialFieldDtoVO.setBaseJur(ODOWSettings.BaseJuris);
                    specialFieldDtoVO.setPermitCd(context.getPermitCd());
                    // The sequence number comes from context.PermitSeqNbr, which the caller must
                    // already have set to the new version.
                    specialFieldDtoVO.setPermitSeqNbr(context.PermitSeqNbr);

                    specialFieldDtoVO.ScreenId = ODOWConstants.PermitScreens.PermitScreensList[specialFieldDtoVO.ScreenIdString];
                    specialFieldDtoVO.UserControlId = ODOWConstants.PermitSections.PermitSectionList[specialFieldDtoVO.UserControlIdString];

                    specialFieldDtoVO.setLastUpdTs(DateTime.Now);
                    specialFieldDtoVO.setLastUpdUserid(context.getUserId());

                    specialFieldDtoVO.Office_id = context.OfficeId;

                    if (specialFieldDtoVO.TableName.Trim() != string.Empty)
                    {
                        // A child finds its parent by name in Tablelist; the depth-first order
                        // means the parent's SpecialFieldId was assigned one level up.
                        specialFieldDtoVO.TableID = Tablelist.Where(a => a.FieldName == specialFieldDtoVO.TableName).First().SpecialFieldId;
                    }

                    var temprule = permitSpecialFieldDtos.Where(a => a.FieldName.ToUpper().Trim() == specialFieldDtoVO.FieldName.ToUpper().Trim());

                    // Id assignment follows the same rules as the main loop: reuse the previous
                    // version's id by name, otherwise continue the per screen and control counter
                    // in the shared SFidTrac list, starting from the previous version's maximum
                    // plus one.
                    if (temprule.Count() == 0)
                    {
                        var temprule2 = SFidTrac.Where(a => a.ScreenId == specialFieldDtoVO.ScreenId && a.UserControlId == specialFieldDtoVO.UserControlId);
                        if (temprule2.Count() == 0)
                        {
                            int sequencesFieldId = odowDaoFactory.getPermitSpecialFieldDao().getMaxSpecialFieldID(specialFieldDtoVO.BaseJur, specialFieldDtoVO.PermitCd,
                                specialFieldDtoVO.PermitSeqNbr - 1, specialFieldDtoVO.ScreenId, specialFieldDtoVO.UserControlId);

                            int SpecialFieldId = sequencesFieldId + 1;
                            PermitSpecialFieldDto objPermitSpecialFieldDto2 = new PermitSpecialFieldDto
                            {
                                ScreenId = specialFieldDtoVO.ScreenId,
                                UserControlId = specialFieldDtoVO.UserControlId,
                                SpecialFieldId = SpecialFieldId
                            };

                            SFidTrac.Add(objPermitSpecialFieldDto2);

                            specialFieldDtoVO.SpecialFieldId = SpecialFieldId;
                        }
                        else
                        {
                            temprule2.First().SpecialFieldId = temprule2.First().SpecialFieldId + 1;
                            specialFieldDtoVO.SpecialFieldId = temprule2.First().SpecialFieldId;

                        }
                    }
                    else
                    {
                        specialFieldDtoVO.SpecialFieldId = temprule.First().SpecialFieldId;
                    }

                    PermitSpecialFieldDao.insertMcsPermitSpecialFieldDto(specialFieldDtoVO);
                 
                    // Children are chosen among all root and group fields, not only those of the
                    // current level, so a group can nest below a table or another group to any
                    // depth.
                    var Tablelist2 = Tablelist.Where(a => a.TableName.Trim() == specialFieldDtoVO.FieldName).ToList();


                    InsertChildTableGroup(Tablelist2, context, permitSpecialFieldDtos, SFidTrac, Tablelist);                   
                }
            }
            catch (Exception ex)
            {
                // Every recursion level catches and wraps the exception, so a failure several
                // levels deep arrives at the caller nested once per level.
                logger.fatal("Exception in CdPermitDefinitionServiceImpl.InsertChildTableGroup():" + ex);
                throw new Exception("Exception in CdPermitDefinitionServiceImpl.InsertChildTableGroup():" + ex.Message, ex);
            }
            logger.debug("Exiting CdPermitDefinitionServiceImpl.InsertChildTableGroup()");
        }

        /// <summary>
        /// Second stage of a definition. It points the type row's SecondSeqNbr at the current
        /// version, replaces that version's fees, and stores the edits and special field business
        /// rules through their services. When IscompleteDefinition is true it goes on to the third
        /// stage. Its Required scope joins the caller's transaction when one is active.
        /// </summary>
        public void insertCdPermitDefinition2(SessionContext context, List<PermitDefFeeDto> permitDefFeeDtos,
            List<PermitEditsDtoVo> permitEditsDtoVos, List<SpecialFieldBusinessRuleGroupVo> specialFieldBusinessRuleGroupVoList, bool IscompleteDefinition)
        {
            logger.debug("Entering in CdPermitDefinitionServiceImpl.insertCdPermitDefinition2()");

            TransactionOptions objTransactionOptions = new TransactionOptions();
            objTransactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            objTransactionOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, objTransactionOptions))
                {
                    CdPermitTypesDao CdPermitTypesDao1 = odowDaoFactory.getCdPermitTypesDao();

                    // The type row for the session's current version must exist; a null result
                    // fails at the next line and rolls the scope back.
                    CdPermitTypesDto cdPermitTypesDto = CdPermitTypesDao1.getCdPermitTypesDto(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr);

                    cdPermitTypesDto.SecondSeqNbr = context.PermitSeqNbr;


                    CdPermitTypesDao1.updateCdPermitTypesDto(cdPermitTypesDto);
                   

                    // Existing fees for this version are deleted before the given list is
                    // inserted, so running this stage again for the same version leaves one set of
                    // fees, not duplicates.
                    odowDaoFactory.getPermitDefFeeDao().deletePermitDefFee(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr);

                    // Each fee is re-keyed to the session's jurisdiction, code and version and
                    // stamped with the current user and office before it is inserted.
                    foreach (PermitDefFeeDto permitDefFeeDto in permitDefFeeDtos)
                    {
                        permitDefFeeDto.BaseJur = ODOWSettings.BaseJuris;
                        permitDefFeeDto.PermitCd = context.PermitCd;
                        permitDefFeeDto.PermitSeqNbr = context.PermitSeqNbr;
                        odowDaoFactory.getCdPermitFeeTypeDao().getCdPermitFeeTypeDto(ODOWSettings.BaseJuris, permitDefFeeDto.FeeType);
                        permitDefFeeDto.LastUpdTs = System.DateTime.Now;
                        permitDefFeeDto.LastUpdUserid = context.getUserId();
                        permitDefFeeDto.Office_id = context.getOfficeId();
                        odowDaoFactory.getPermitDefFeeDao().insertPermitDefFee(permitDefFeeDto);
                    }

                    odowServiceLocator.GetSpecialConditionService().insertMcsPermitEditsDto(permitEditsDtoVos, context.PermitCd, context.PermitSeqNbr);

                    odowServiceLocator.getPermitSpecialFieldService().UpdateSFBusinessRule(specialFieldBusinessRuleGroupVoList, context.PermitCd, context.PermitSeqNbr);

                    if (IscompleteDefinition)
                    {
                        // Re-reads the type row after the update above; its ThirdSeqNbr still
                        // holds the earlier value, which selects the version the special
                        // conditions are read from.
                        CdPermitTypesDto cdPermitTypesDto1 = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDto(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr);

                        List<PermitConditionsDtoVo> permitConditionsDtoVos = odowServiceLocator.GetSpecialConditionService().GetMcsPermitConditionsDtoExcludeDeleted(context.PermitCd, ODOWSettings.BaseJuris, cdPermitTypesDto1.ThirdSeqNbr, context.PermitSeqNbr);

                        insertCdPermitDefinition3(context, permitConditionsDtoVos);
                    }

                    // Reached only when every step succeeded; as a nested scope its Complete does
                    // not commit by itself, and the outermost scope decides.
                    transaction.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Error in CdPermitDefinitionServiceImpl.insertCdPermitDefinition2()" + ex.Message, ex);
                throw new Exception("Error in CdPermitDefinitionServiceImpl.insertCdPermitDefinition2()" + ex.Message, ex);
            }
            logger.debug("Ending of CdPermitDefinitionServiceImpl.insertCdPermitDefinition2()");
        }

        /// <summary>
        /// Final stage: sets ThirdSeqNbr to the current version, marks the type row COMPLETE and
        /// stores the special conditions under that version. The COMPLETE mark is what later stops
        /// backoutPermitDefinition from removing the version.
        /// </summary>
        public void insertCdPermitDefinition3(SessionContext context, List<PermitConditionsDtoVo> permitConditionsDtoVos)
        {
            logger.debug("Entering in CdPermitDefinitionServiceImpl.insertCdPermitDefinition3()");

            TransactionOptions objTransactionOptions = new TransactionOptions();
            objTransactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            objTransactionOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

            try
            {


                using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, objTransactionOptions))
                {
                    CdPermitTypesDao CdPermitTypesDao1 = odowDaoFactory.getCdPermitTypesDao();
                    CdPermitTypesDto cdPermitTypesDto = CdPermitTypesDao1.getCdPermitTypesDto(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr);

                    cdPermitTypesDto.ThirdSeqNbr = context.PermitSeqNbr;
                    cdPermitTypesDto.TransStatusInd = ODOWConstants.Status.COMPLETE;
                    CdPermitTypesDao1.updateCdPermitTypesDto(cdPermitTypesDto);

                    odowServiceLocator.GetSpecialConditionService().insertSpeciolCondition(permitConditionsDtoVos, context.PermitCd, context.PermitSeqNbr);

                    transaction.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Error in CdPermitDefinitionServiceImpl.insertCdPermitDefinition3()" + ex.Message, ex);
                throw new Exception("Error in CdPermitDefinitionServiceImpl.insertCdPermitDefinition3()" + ex.Message, ex);
            }
            logger.debug("Ending of CdPermitDefinitionServiceImpl.insertCdPermitDefinition3()");
        }

        /// <summary>This method returns List of CdPermitDefinition  dtos with given mandatory  filters</summary>
        /// <param name="baseJuris">baseJuris</param>
        /// <param name="permitCode">permitCode</param>
        /// <param name="permitSeqNbr">permitSeqNbr</param>
        /// <returns>List of CdPermitDefinition  dtos.</returns>
        /// <exception cref="Exception">Throws Exception</exception>
        public List<CdPermitDefinitionDto> getCdPermitDefinitionDtoList(string baseJuris, string permitCode, int permitSeqNbr)
        {
            // The parameter dictionary exists only to print the inputs in the failure log.
            logger.debug("Entering in CdPermitDefinitionServiceImpl.getCdPermitDefinitionDtoList()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("baseJuris", baseJuris);
            data.Add("permitCode", permitCode);
            data.Add("permitSeqNbr", permitSeqNbr);

            List<CdPermitDefinitionDto> result = new List<CdPermitDefinitionDto>();
            try
            {
                result = cdPermitDefinitionDao.getCdPermitDefinitionDtoList(baseJuris, permitCode, permitSeqNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Error in CdPermitDefinitionServiceImpl.getCdPermitDefinitionDtoList()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new Exception("Error in CdPermitDefinitionServiceImpl.getCdPermitDefinitionDtoList()" + ex.Message, ex);
            }
            logger.debug("Ending of CdPermitDefinitionServiceImpl.getCdPermitDefinitionDtoList()");
            return result;
        }

        /// <summary>Used to get CdPermitDefinitionDto by using the unique keys</summary>
        /// <param name="baseJuris">baseJuris value used for getting CdPermitDefinitionDto</param>"
        /// <param name="permitCode">permitCode value used for getting CdPermitDefinitionDto</param>"
        /// <param name="PermitSeqNbr">PermitSeqNbr value used for getting CdPermitDefinitionDto</param>"
        /// <exception cref="Exception">Throws Exception</exception>
        /// <returns>CdPermitDefinitionDto</returns>
        public CdPermitDefinitionDto getCdPermitDefinitionDto(string baseJuris, string permitCode, int propId, int PermitSeqNbr)
        {
            logger.debug("Entering CdPermitDefinitionServiceImpl.getCdPermitDefinitionDto()");
            CdPermitDefinitionDto cdPermitDefinitionDto = null;
            try
            {
                // When no row exists for the requested version and the property id is 153, the
                // lookup is repeated against version 1; for every other property id a missing row
                // is returned as null.
                cdPermitDefinitionDto = cdPermitDefinitionDao.getCdPermitDefinitionDto(baseJuris, permitCode, propId, PermitSeqNbr);

                if (cdPermitDefinitionDto == null && propId == 153)
                {
                    cdPermitDefinitionDto = cdPermitDefinitionDao.getCdPermitDefinitionDto(baseJuris, permitCode, propId, 1);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdPermitDefinitionServiceImpl.getCdPermitDefinitionDto():" + ex);
                throw new Exception("Exception in CdPermitDefinitionServiceImpl.getCdPermitDefinitionDto():" + ex.Message, ex);
            }
            logger.debug("Exiting CdPermitDefinitionServiceImpl.getCdPermitDefinitionDto()");
            return cdPermitDefinitionDto;
        }

        /// <summary>Used to get the PermitReportName from CdPermitDefintion Table</summary>
        /// <param name="baseJuris">baseJuris value used for getting CdPermitDefinitionDto</param>"
        /// <param name="permitCode">permitCode value used for getting CdPermitDefinitionDto</param>"
        /// <param name="PermitSeqNbr">PermitSeqNbr value used for getting CdPermitDefinitionDto</param>"
        /// <exception cref="Exception">Throws Exception</exception>
        /// <returns>string</returns>
        public string getReportNameFrmCdPermitDefDto(string baseJuris, string permitCode, int PermitSeqNbr)
        {
            logger.debug("Entering CdPermitDefinitionServiceImpl.getReportNameFrmCdPermitDefDto()");
            string propVal = null;
            try
            {
                // Reads the value of property id 103 for the given version; a missing row makes
                // getPropertyValue fail, and the error is wrapped and rethrown rather than
                // returned as null.
                propVal = cdPermitDefinitionDao.getCdPermitDefinitionDto(baseJuris, permitCode, 103, PermitSeqNbr).getPropertyValue();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdPermitDefinitionServiceImpl.getReportNameFrmCdPermitDefDto():" + ex);
                throw new Exception("Exception in CdPermitDefinitionServiceImpl.getReportNameFrmCdPermitDefDto():" + ex.Message, ex);
            }
            logger.debug("Exiting CdPermitDefinitionServiceImpl.getReportNameFrmCdPermitDefDto()");
            return propVal;
        }

        /// <summary>Used to get CdPermitDefinitionDto by using the unique keys</summary>
        /// <param name="baseJuris">baseJuris value used for getting CdPermitDefinitionDto</param>"
        /// <param name="permitCode">permitCode value used for getting CdPermitDefinitionDto</param>"
        /// <exception cref="Exception">Throws Exception</exception>
        /// <returns>CdPermitDefinitionDto</returns>
        public CdPermitDefinitionDto getCdPermitDefDto(string baseJuris, string permitCode, int propId)
        {
            logger.debug("Entering in CdPermitDefinitionServiceImpl.getCdPermitDefDtoList()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("baseJuris", baseJuris);
            data.Add("permitCode", permitCode);
            data.Add("propId", propId);

            // The placeholder instance is replaced by whatever the DAO returns, which may be null,
            // and it is only kept if the DAO call throws before assignment, in which case the
            // method rethrows anyway.
            CdPermitDefinitionDto result = new CdPermitDefinitionDto();
            try
            {
                result = cdPermitDefinitionDao.getCdPermitDefDto(baseJuris, permitCode, propId);
            }
            catch (Exception ex)
            {
                logger.fatal("Error in CdPermitDefinitionServiceImpl.getCdPermitDefDtoList()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new Exception("Error in CdPermitDefinitionServiceImpl.getCdPermitDefDtoList()" + ex.Message, ex);
            }
            logger.debug("Ending of CdPermitDefinitionServiceImpl.getCdPermitDefDtoList()");
            return result;
        }

        /// <summary>
        /// Method to check the depending permit rule for special field prior to delete (edit UI)
        /// </summary>
        public List<GenUtil.Dto.OO.McsPermitRuleDto> getDeleteablePermitRulesForEdits(int[] specialfields, string baseJurisdiction, string permitcode, int permitoldsequence)
        {
            // The three lookups below pass straight through to the rule DAO with no logging or
            // wrapping, so their exceptions reach the caller unchanged.
            return odowDaoFactory.GetMcsPermitRuleDao().getDeleteablePermitRulesForEdits(specialfields,baseJurisdiction,permitcode,permitoldsequence);
        }

        /// <summary>
        /// Method to check the depending permit rule for special field prior to delete (Special Attribute UI)
        /// </summary>
        public List<GenUtil.Dto.OO.McsPermitRuleDto> getDeleteablePermitRulesForCondition(int[] specialfields, string baseJurisdiction, string permitcode, int permitoldsequence)
        {
            return odowDaoFactory.GetMcsPermitRuleDao().getDeleteablePermitRulesForCondition(specialfields, baseJurisdiction, permitcode, permitoldsequence);
        }

        /// <summary>
        /// Method to check the depending permit rule for special field prior to delete (Special Field Business Rule UI)
        /// </summary>
        public List<GenUtil.Dto.OO.McsPermitRuleDto> getDeleteablePermitRulesForSFBussinessRule(int[] specialfields, string baseJurisdiction, string permitcode, int permitoldsequence)
        {
            return odowDaoFactory.GetMcsPermitRuleDao().getDeleteablePermitRulesForSFBussinessRule(specialfields, baseJurisdiction, permitcode, permitoldsequence);
        }

        /// <summary>
        /// Method to check the validity of the delete opertaions on the special fields
        /// </summary>

        public List<string> validateSpecialFieldDelete(AppErrors appErrors, string[] specialfields, string baseJurisdiction, string permitcode, bool IsCheckedForInactive)
        {
            // Runs four dependency checks against the latest version of the code and adds one
            // application error per dependency found. The code is GEN4326 when checking for
            // inactivation and GEN4044 otherwise. The returned list holds the names for which a
            // dependent was found, and a name appears once for each hit, so duplicates are
            // possible.
            logger.debug("Entering CdPermitDefinitionServiceImpl.validateSpecialField()");

            List<string> DeleteableSpecialField = new List<string>();

            try
            {
                char[] Seperator = new char[] { ODOWConstants.Seperator };

                //Checking for the depending edits  
                CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoLeatest(baseJurisdiction, permitcode);

                // The parameters are read at the latest row's SecondSeqNbr; a code with no stored
                // versions gives a null row, and the next line throws, which is wrapped below.
                List<GenUtil.Dto.OO.McsPermitRuleparamDto> permitSpecialFieldDtos = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamBypermit(permitcode, cdPermitTypesDto.SecondSeqNbr);

                // Maps the requested field names, matched against trimmed parameter names, to
                // their distinct ParamIds, which the rule DAO checks take as input.
                int[] ParamIds = permitSpecialFieldDtos.Where(m => specialfields.Contains(m.ParamName.Trim())).Select(m => m.ParamId).Distinct().ToArray();

                List<GenUtil.Dto.OO.McsPermitRuleDto> rules = getDeleteablePermitRulesForEdits(ParamIds, ODOWSettings.BaseJuris, permitcode, cdPermitTypesDto.SecondSeqNbr);


                // The join yields one item for each parameter and rule pair, so a parameter used
                // by two rules produces two errors and two list entries.
                foreach (var item in permitSpecialFieldDtos.Join(rules, param => param.ParamId, rule => rule.ParamId, (param, rule) => new { param, rule }))
                {
                    if (IsCheckedForInactive)
                    {
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4326", item.param.ParamName, OdowUtil.getResource(OdowUtil.ResourceKeys.TabEditNm)));
                    }
                    else
                    {
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4044", item.param.ParamName, OdowUtil.getResource(OdowUtil.ResourceKeys.TabEditNm)));
                    }
                    DeleteableSpecialField.Add(item.param.ParamName.Trim());
                }

                //Checking for the depending special conditions
                List<PermitEditsDtoVo> mcsPermitEditsDtos = odowDaoFactory.GetMcsPermitEditsDao().GetMcsPermitEditsDtoByPermit(permitcode, cdPermitTypesDto.SecondSeqNbr, null, 0);

                // Each requested name is searched in the dynamic parameter lists of the edits; the
                // break stops after the first edit that uses it, giving at most one error per name
                // from this check.
                foreach (string specialfield in specialfields)
                {
                    foreach (PermitEditsDtoVo mcsPermitEditsDto in mcsPermitEditsDtos)
                    {
                        if (!StringUtil.isBlank(mcsPermitEditsDto.DynamicCodeParams))
                        {
                            // Splits the parameter string on the configured separator, drops empty
                            // entries and compares each trimmed entry exactly, case included, with
                            // the requested name; an entry " WIDTH " matches "WIDTH" but "width"
                            // does not.
                            if ((mcsPermitEditsDto.DynamicCodeParams.Split(Seperator, StringSplitOptions.RemoveEmptyEntries).Where(a => a.Trim() == specialfield).Count()) > 0)
                            {
                                if (IsCheckedForInactive)
                                {
                                    appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4326", specialfield, OdowUtil.getResource(OdowUtil.ResourceKeys.TabEditNm)));
                                }
                                else
                                {
                                    appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4044", specialfield, OdowUtil.getResource(OdowUtil.ResourceKeys.TabEditNm)));
                                }
                                DeleteableSpecialField.Add(specialfield.Trim());
                                break;
                            }
                        }
                    }
                }


                //Checking for the depending permit rule for special attributes  
                List<GenUtil.Dto.OO.McsPermitRuleDto> rules1 = getDeleteablePermitRulesForCondition(ParamIds, ODOWSettings.BaseJuris, permitcode, cdPermitTypesDto.ThirdSeqNbr);

                foreach (var item in permitSpecialFieldDtos.Join(rules1, param => param.ParamId, rule => rule.ParamId, (param, rule) => new { param, rule }))
                {
                    if (IsCheckedForInactive)
                    {
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4326", item.param.ParamName, OdowUtil.getResource(OdowUtil.ResourceKeys.TabConditionnm)));
                    }
                    else
                    {
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4044", item.param.ParamName, OdowUtil.getResource(OdowUtil.ResourceKeys.TabConditionnm)));
                    }
                    DeleteableSpecialField.Add(item.param.ParamName.Trim());
                }
                //Checking for the depending special attributes  
                List<PermitConditionsDtoVo> mcsPermitConditionsDtos = odowDaoFactory.GetMcsPermitConditionsDao().GetMcsPermitConditionsDtosByPermit(permitcode,cdPermitTypesDto.ThirdSeqNbr,"");

                // Same per-name scan as for the edits, applied to the special conditions, with at
                // most one hit per name.
                foreach (string specialfield in specialfields)
                {
                    foreach (PermitConditionsDtoVo mcsPermitConditionsDto in mcsPermitConditionsDtos)
                    {
                        if (!StringUtil.isBlank(mcsPermitConditionsDto.DynamicCodeParams))
                        {
                            if ((mcsPermitConditionsDto.DynamicCodeParams.Split(Seperator, StringSplitOptions.RemoveEmptyEntries).Where(a => a.Trim() == specialfield).Count()) > 0)
                            {
                                if (IsCheckedForInactive)
                                {
                                    appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4326", specialfield, OdowUtil.getResource(OdowUtil.ResourceKeys.TabConditionnm)));
                                }
                                else
                                {
                                    appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4044", specialfield, OdowUtil.getResource(OdowUtil.ResourceKeys.TabConditionnm)));
                                }
                                DeleteableSpecialField.Add(specialfield.Trim());
                                break;
                            }
                        }
                    }
                }

                //Checking the depeding permit rule for special field business rule
               List<GenUtil.Dto.OO.McsPermitRuleDto> rules2 = getDeleteablePermitRulesForSFBussinessRule(ParamIds, ODOWSettings.BaseJuris, permitcode, cdPermitTypesDto.SecondSeqNbr);

                // The last check repeats the join for business-rule dependencies, with the message
                // naming the special field business rule tab.
                foreach (var item in permitSpecialFieldDtos.Join(rules2, param => param.ParamId, rule => rule.ParamId, (param, rule) => new { param, rule }))
                {
                    if (IsCheckedForInactive)
                    {
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4326", item.param.ParamName, OdowUtil.getResource(OdowUtil.ResourceKeys.TabSpecialFieldBussineRulenm)));
                    }
                    else
                    {
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4044", item.param.ParamName, OdowUtil.getResource(OdowUtil.ResourceKeys.TabSpecialFieldBussineRulenm)));
                    }
                    DeleteableSpecialField.Add(item.param.ParamName.Trim());
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdPermitDefinitionServiceImpl.validateSpecialField():" + ex);
                throw new Exception("Exception in CdPermitDefinitionServiceImpl.validateSpecialField():" + ex.Message, ex);

            }

            logger.debug("Exiting CdPermitDefinitionServiceImpl.validateSpecialField()");
            return DeleteableSpecialField;
        }

        /// <summary>
        /// Removes an unfinished version only when it is the newest one. A missing row yields
        /// ENTCLT64, a COMPLETE row is left as it is with no error, and an older pending row yields
        /// GEN4339. For example, with versions up to 5, a pending version 4 is refused, while a
        /// pending version 5 is backed out through the DAO.
        /// </summary>
        public AppErrors backoutPermitDefinition(string permitCd, int seqNbr, string lblText)
        {
            logger.debug("Entering CdPermitDefinitionServiceImpl.backoutPermitDefinition()");
            AppErrors errors = new AppErrors();
            CdPermitTypesDto cdPermitTypesDto = null;
            try
            {
                cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDto(ODOWSettings.BaseJuris, permitCd, seqNbr);
                if (cdPermitTypesDto != null)
                {
                    if (!StringUtil.equalsIgnoreCase(cdPermitTypesDto.TransStatusInd, ODOWConstants.Status.COMPLETE))
                    {
                        // Compares the highest stored sequence for this code with the requested
                        // one, so only the last version can be backed out.
                        if (odowServiceLocator.getCdPermitTypesService().getMaxPermitSeqNumber(ODOWSettings.BaseJuris, permitCd) > seqNbr)
                        {
                            errors.addAppError(IrpSettings.ApplicationMessages("GEN4339", lblText));
                        }
                        else
                        {
                            cdPermitDefinitionDao.backoutPermitDefinition(permitCd, seqNbr);
                        }
                    }
                }
                else
                {
                    errors.addAppError(IrpSettings.ApplicationMessages("ENTCLT64", permitCd));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdPermitDefinitionServiceImpl.backoutPermitDefinition():" + ex);
                throw new Exception("Exception in CdPermitDefinitionServiceImpl.backoutPermitDefinition():" + ex.Message, ex);
            }
            logger.debug("Exiting CdPermitDefinitionServiceImpl.backoutPermitDefinition()");
            return errors;
        }
        #endregion
    }
}
