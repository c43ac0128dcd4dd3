/*
 * Provides the service layer for permit special fields and the business rules attached to them,
 * with each call passed on to data-access objects from odowDaoFactory. Most public methods share
 * one wrapping pattern: a debug log on entry, the DAO call, and on failure a fatal log followed by
 * a new Exception that keeps the original as its inner exception. The exit log is written only on
 * success. GetSpecialFieldBusinessRuleGroupVoByPermit builds rule groups, one per ruleset id and
 * version, each carrying a Base64 string of its serialized rule group. UpdateSFBusinessRule writes
 * such groups back inside one transaction, inserting a ruleset for each group and pointing the
 * field flags at it. The getPermitRuleParamVo methods join special field definitions with stored
 * field values to produce name/value rule parameters.
 */
using PermitDataLayer.Dao;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Transactions;
using GenServiceLayer.service;

using System.Data;
using GenUtil.Dto;
namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Implements PermitSpecialFieldService. The only instance state is the DAO set in the
    /// constructor, and only the insert and update methods use it. The other methods ask
    /// odowDaoFactory for a DAO on each call.
    /// </summary>
    public class PermitSpecialFieldServiceImpl : PermitSpecialFieldService
    {
        /// <summary>
        /// Set once in the constructor. It is read only by insertMcsPermitSpecialFieldDto and
        /// updateMcsPermitSpecialFieldDto.
        /// </summary>
        private PermitDataLayer.Dao.PermitSpecialFieldDao mcsPermitSpecialFieldDao;
        /// <summary>
        /// Static, so every instance of the service writes through the same logger.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitSpecialFieldServiceImpl));
        private static DateTime lastUserTimeStamp = DateTime.Now;
        /// <summary>
        /// 	Default constructor.
        /// </summary>
        public PermitSpecialFieldServiceImpl()
        {
            // Whatever DAO the factory returns at construction time is kept for the life of this
            // instance.
            mcsPermitSpecialFieldDao = odowDaoFactory.getPermitSpecialFieldDao();
        }
        /// <summary>
        /// 	This function is to insert mcsPermitSpecialFieldDto to database table.
        /// </summary>
        /// <param name="mcsPermitSpecialFieldDto">mcsPermitSpecialFieldDto</param>
        public void insertMcsPermitSpecialFieldDto(PermitSpecialFieldDto mcsPermitSpecialFieldDto)
        {
            // The entry and exit debug lines wrap the DAO call. When the insert throws, only the
            // entry line and the fatal line appear in the log.
            logger.debug("Entering PermitSpecialFieldServiceImpl : insertMcsPermitSpecialFieldDto()");

            // Every failure from the DAO ends up as a plain Exception. Callers see this method's
            // prefix in the message, and the original error stays in InnerException.
            try
            {
                mcsPermitSpecialFieldDao.insertMcsPermitSpecialFieldDto(mcsPermitSpecialFieldDto);
            }
            catch (Exception e)
            {
                // The DTO's InvokeMethods output is put into the log so the failing record's data
                // can be seen next to the error text.
                logger.fatal("Error in PermitSpecialFieldServiceImpl : insertMcsPermitSpecialFieldDto()-Data[" + mcsPermitSpecialFieldDto.InvokeMethods() + "]" + e.Message, e);
                // Throwing here skips the exit debug line below.
                throw new Exception("Error in PermitSpecialFieldServiceImpl:insertMcsPermitSpecialFieldDto() " + e.Message, e);
            }

            logger.debug("Exiting PermitSpecialFieldServiceImpl : insertMcsPermitSpecialFieldDto()");
        }
        /// <summary>
        /// 	This function is to update mcsPermitSpecialFieldDto in database.
        /// </summary>
        /// <param name="mcsPermitSpecialFieldDto">mcsPermitSpecialFieldDto</param>
        public void updateMcsPermitSpecialFieldDto(PermitSpecialFieldDto mcsPermitSpecialFieldDto)
        {
            // Follows the same pattern as the insert: the stored DAO does the work, and failures
            // are logged with the DTO data and then rethrown wrapped.
            logger.debug("Entering PermitSpecialFieldServiceImpl : updateMcsPermitSpecialFieldDto()");
            try
            {
                // Uses the DAO held in the field, not a fresh one from the factory.
                mcsPermitSpecialFieldDao.updateMcsPermitSpecialFieldDto(mcsPermitSpecialFieldDto);
            }
            catch (Exception e)
            {
                // The DTO's InvokeMethods text goes into the fatal log so the data of the failed
                // update can be traced.
                logger.fatal("Error in PermitSpecialFieldServiceImpl : updateMcsPermitSpecialFieldDto()-Data[" + mcsPermitSpecialFieldDto.InvokeMethods() + "]" + e.Message, e);
                throw new Exception("Error in PermitSpecialFieldServiceImpl:updateMcsPermitSpecialFieldDto() " + e.Message, e);
            }

            logger.debug("Exiting PermitSpecialFieldServiceImpl : updateMcsPermitSpecialFieldDto()");
        }
        /// <summary>
        /// 	This function is to get List<PermitSpecialFieldDto> from database.
        /// </summary>
        /// <param name="permitCD">permitCD</param>
        /// <param name="screentId">screentId</param>
        /// <param name="UserControlId">UserControlId</param>
        /// <param name="baseJur">baseJur</param>
        public List<PermitSpecialFieldDto> getPermitSpecialFieldsDtos(string permitCD, int screentId, int UserControlId, string baseJur)
        {
            // Returns the special fields for one permit code, screen, user control and base
            // jurisdiction.
            logger.debug("Entering PermitSpecialFieldServiceImpl : getPermitSpecialFieldsDtos()");
            // This dictionary is never passed to the DAO. It exists only so GiveStringOfParas can
            // write the four inputs into the fatal log if the call fails.
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("permitCD", permitCD);
            paramList.Add("screentId", screentId);
            paramList.Add("UserControlId", UserControlId);
            paramList.Add("baseJur", baseJur);
            // The empty list is replaced by whatever the DAO returns, so the caller gets the DAO's
            // result exactly as it is.
            List<PermitSpecialFieldDto> permitSpecialFields = new List<PermitSpecialFieldDto>();
            try
            {
                // Asks the factory for a DAO again instead of using the field set in the
                // constructor.
                permitSpecialFields = odowDaoFactory.getPermitSpecialFieldDao().getPermitSpecialFieldsDtos(permitCD, screentId, UserControlId, baseJur);
            }
            catch (Exception e)
            {
                logger.fatal("Error in PermitSpecialFieldServiceImpl : getPermitSpecialFieldsDtos()-Data[" + paramList.GiveStringOfParas() + "]" + e.Message, e);
                throw new Exception("Error in PermitSpecialFieldServiceImpl:getPermitSpecialFieldsDtos() " + e.Message, e);
            }

            logger.debug("Exiting PermitSpecialFieldServiceImpl : getPermitSpecialFieldsDtos()");
            return permitSpecialFields;
        }
        /// <summary>
        /// Reads the special field list for one permit sequence, filtered by a status string. It
        /// follows the same logging pattern, and the inputs are recorded only when an error occurs.
        /// </summary>
        public List<PermitSpecialFieldDto> getPermitSpecialFieldDtoList(string baseJuris, string permitCode, Int32 permitSeqNbr,string specialFeeStatus)
        {
            logger.debug("Entering in PermitSpecialFieldServiceImpl.getPermitSpecialFieldDtoList()");
            // Used only in the error log, where GiveStringOfParas renders the four arguments.
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("baseJuris", baseJuris);
            paramList.Add("permitCode", permitCode);
            paramList.Add("permitSeqNbr", permitSeqNbr);
            paramList.Add("specialFeeStatus", specialFeeStatus);
            List<PermitSpecialFieldDto> mcsPermitSpecialFieldList = new List<PermitSpecialFieldDto>();
            try
            {
                // The DAO result replaces the empty list, so the return value is the DAO's list.
                mcsPermitSpecialFieldList = odowDaoFactory.getPermitSpecialFieldDao().getPermitSpecialFieldDtoList(baseJuris, permitCode, permitSeqNbr,specialFeeStatus);
            }
            catch (Exception e)
            {
                logger.fatal("Error in PermitSpecialFieldServiceImpl.getPermitSpecialFieldDtoList()-Data[" + paramList.GiveStringOfParas() + "]" + e.Message, e);
                throw new Exception("Error in PermitSpecialFieldServiceImpl.getPermitSpecialFieldDtoList()" + e.Message, e);
            }

            logger.debug("Ending of PermitSpecialFieldServiceImpl.getPermitSpecialFieldDtoList()");
            return mcsPermitSpecialFieldList;
        }
        /// <summary>
        /// Returns the business-rule rows for one permit sequence and status.
        /// </summary>
        public List<SpecialFieldBusinessRuleVo> GetPermitSfForbusinessRule(String baseJuris, String permitCode, Int32 permitSeqNbr,string specialFeeStatus)
        {
            logger.debug("Entering PermitSpecialFieldServiceImpl.GetPermitSfForbusinessRule()");

            // Starts as null, so the caller gets whatever the DAO returns.
            List<SpecialFieldBusinessRuleVo> specialFieldBusInessRuleVoList = null;
            try
            {
                specialFieldBusInessRuleVoList = odowDaoFactory.getPermitSpecialFieldDao().GetPermitSfForbusinessRule(baseJuris, permitCode, permitSeqNbr, specialFeeStatus);
            }
            catch (Exception e)
            {
                // Unlike the methods above, this failure log records only the exception, not the
                // input parameters.
                logger.fatal("Exception in PermitSpecialFieldServiceImpl.GetPermitSfForbusinessRule():" + e);
                throw new Exception("Exception in PermitSpecialFieldServiceImpl.GetPermitSfForbusinessRule():" + e.Message, e);
            }


            logger.debug("Exiting PermitSpecialFieldServiceImpl.GetPermitSfForbusinessRule()");
            return specialFieldBusInessRuleVoList;
        }

        /// <summary>
        /// Builds one group for each distinct positive ruleset id and version used by the permit
        /// sequence. Groups are numbered consecutively from 1, and a group that has no rule rows
        /// gets no number and is not returned.
        /// </summary>
        public List<SpecialFieldBusinessRuleGroupVo> GetSpecialFieldBusinessRuleGroupVoByPermit(String baseJuris, String permitCode, Int32 permitSeqNbr,string specialFeeStatus)
        {
            logger.debug("Entering PermitSpecialFieldServiceImpl.GetSpecialFieldBusinessRuleGroupVoByPermit(String baseJuris, String permitCode, Int32 permitSeqNbr, string specialFeeStatus)()");

            var sfBusinessRuleGroupVoList = new List<SpecialFieldBusinessRuleGroupVo>();
            try
            {
                var specialFiledDao = odowDaoFactory.getPermitSpecialFieldDao();
                // Each tuple is a ruleset id (Item1) and a version (Item2) found in the permit's
                // special field rules. The status filter passed to the DAO is string.Empty.
                List<Tuple<int, int>> rulesetIdVersionList = specialFiledDao.GetDistinctRuleSetIdVersin(baseJuris, permitCode, permitSeqNbr,string.Empty);
                var groupNumber = 0;
                for (int i = 0; i < rulesetIdVersionList.Count; i++)
                {
                    // Pairs whose id or version is zero or negative are skipped. For example, (0,
                    // 3) and (5, 0) produce no group, while (12, 3) does.
                    if (rulesetIdVersionList[i].Item1 > 0 && rulesetIdVersionList[i].Item2 > 0)
                    {
                        
                        // Loads the rule rows that belong to this one ruleset id and version.
                        var spcialFieldBusinessRuleVoTempList = specialFiledDao.GetPermitSfBusinessByPermit(baseJuris, permitCode, permitSeqNbr, string.Empty, rulesetIdVersionList[i].Item1, rulesetIdVersionList[i].Item2);
                        // The Select changes each rule VO in place and returns the same object,
                        // stamping it with the group's ruleset pair. ToList runs the lambda
                        // immediately, so the captured loop variable i still holds this
                        // iteration's value.
                        spcialFieldBusinessRuleVoTempList = spcialFieldBusinessRuleVoTempList.Select(a =>
                        {
                            a.RulesetId = rulesetIdVersionList[i].Item1;
                            a.RulesetVersion = rulesetIdVersionList[i].Item2;
                            return a;
                        }).ToList();
                        // Empty groups are dropped before groupNumber is incremented. For example,
                        // if pairs A, B and C return 0, 2 and 1 rows, B gets GroupId 1 and C gets
                        // GroupId 2.
                        if (spcialFieldBusinessRuleVoTempList.Count > 0)
                        {
                            groupNumber++;
                            var sfBusinessRuleGroup = new SpecialFieldBusinessRuleGroupVo();
                            sfBusinessRuleGroup.GroupId = groupNumber;
                            sfBusinessRuleGroup.RulesetID = rulesetIdVersionList[i].Item1;
                            sfBusinessRuleGroup.RulsetVersion = rulesetIdVersionList[i].Item2;
                            sfBusinessRuleGroup.SpecialFieldBusinessRuleVos = spcialFieldBusinessRuleVoTempList;
                            // Every group starts with DeleteChk false.
                            sfBusinessRuleGroup.DeleteChk = false;
                            var encoder = new Base64Encoder();
                            // Loads the stored rule group for this ruleset id and version from the
                            // conditions DAO.
                            var tempSerializablePermitRuleGroupVo = odowDaoFactory.GetMcsPermitConditionsDao().GetRuleTempSerializablePermitRuleGroupVo(rulesetIdVersionList[i].Item1, rulesetIdVersionList[i].Item2);
                            // The rule group is serialized with AppUtil.SerializeObject and then
                            // Base64 encoded. The resulting string is what UpdateSFBusinessRule
                            // later passes to insertRuleSet.
                            sfBusinessRuleGroup.SerializePermitRuleGroupVo = encoder.getEncoded(AppUtil.SerializeObject(tempSerializablePermitRuleGroupVo));
                            sfBusinessRuleGroupVoList.Add(sfBusinessRuleGroup);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Only the exception is logged here, not the input parameters.
                logger.fatal("Exception in PermitSpecialFieldServiceImpl.GetSpecialFieldBusinessRuleGroupVoByPermit(String baseJuris, String permitCode, Int32 permitSeqNbr, string specialFeeStatus)():" + e);
                throw new Exception("Exception in PermitSpecialFieldServiceImpl.GetSpecialFieldBusinessRuleGroupVoByPermit(String baseJuris, String permitCode, Int32 permitSeqNbr, string specialFeeStatus)():" + e.Message, e);
            }


            logger.debug("Exiting PermitSpecialFieldServiceImpl.GetSpecialFieldBusinessRuleGroupVoByPermit(String baseJuris, String permitCode, Int32 permitSeqNbr, string specialFeeStatus)()");
            return sfBusinessRuleGroupVoList;
        }

        /// <summary>
        /// Saves edited rule groups for the given permit code and sequence. For each group it
        /// inserts a ruleset, points the Required, Visible and Enabled rulesets of each rule row at
        /// that new ruleset, and updates the row. All of this happens in one transaction.
        /// </summary>
        public void UpdateSFBusinessRule(List<SpecialFieldBusinessRuleGroupVo> specialFieldBusinessRuleGroupVoList, string permitcode, int permitSeqNbr)
        {
            logger.debug("Entering PermitSpecialFieldServiceImpl.UpdateSFBusinessRuole()");

            TransactionOptions options;
            options = new TransactionOptions();
            // ReadCommitted isolation; the timeout follows.
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds): ODOWSettings.TransactionTimeout is read as
            // minutes. A setting of 5 gives a five-minute timeout.
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            // The DAO is obtained before the transaction scope is opened.
            var sfDao = odowDaoFactory.getPermitSpecialFieldDao();
            try
            {
                // Required joins an ambient transaction if one exists and creates one otherwise.
                // If anything throws before Complete, disposing the scope rolls back every ruleset
                // insert and rule update made so far.
                using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    var context = UtilSettings.SessionContext;
                    // The special condition service inserts the ruleset for each group.
                    var conditionService = odowServiceLocator.GetSpecialConditionService();
                    //loop by ruleset seq by seq
                    foreach (var groupItem in specialFieldBusinessRuleGroupVoList)
                    {
                        McsPermitRulesetDto entryRuleSetDto;
                        // Inserts a ruleset from the group's serialized rule group. The out DTO
                        // supplies the new ruleset id and version that the flag handling below
                        // assigns to the rule rows.
                        conditionService.insertRuleSet(groupItem.RulesetID, "A", groupItem.SerializePermitRuleGroupVo, out entryRuleSetDto);

                        foreach (var sfbr in groupItem.SpecialFieldBusinessRuleVos)
                        {
                            // Jurisdiction comes from ODOWSettings, and the permit code and
                            // sequence come from the arguments. Rows loaded under one sequence are
                            // therefore written under permitSeqNbr.
                            sfbr.BaseJur = ODOWSettings.BaseJuris;
                            sfbr.PermitCd = permitcode;
                            sfbr.PermitSeqNbr = permitSeqNbr;

                            // Becomes true when at least one of the three flags is linked to the
                            // new ruleset. That decides whether the rows for this field are moved
                            // to the new ruleset afterwards.
                            var updateRulsetId = false;
                            // A checked Required flag means the requirement is tied to the newly
                            // inserted ruleset.
                            if (sfbr.Required)
                            {
                                sfbr.RequireRulesetId = entryRuleSetDto.RulesetId;
                                sfbr.RequireRulesetVersion = entryRuleSetDto.RulesetVersion;
                                updateRulsetId = true;
                            }
                            else
                            {
                                // An unchecked flag whose Require pair matches the row's own
                                // ruleset pair is reset to Required true with id and version 0, so
                                // it no longer links to that ruleset. For example, ruleset 12 v3
                                // with Require 12 v3 becomes Required true and 0/0. With Require 7
                                // v1 the row is left unchanged.
                                if (sfbr.RulesetId == sfbr.RequireRulesetId && sfbr.RulesetVersion == sfbr.RequireRulesetVersion)
                                {
                                    sfbr.Required = true;
                                    sfbr.RequireRulesetId = 0;
                                    sfbr.RequireRulesetVersion = 0;
                                }

                            }

                            // Visible follows the same rule as Required: when checked, it links to
                            // the new ruleset.
                            if (sfbr.Visible)
                            {
                                sfbr.VisibleRulesetID = entryRuleSetDto.RulesetId;
                                sfbr.VisibleRulesetVersion = entryRuleSetDto.RulesetVersion;
                                updateRulsetId = true;
                            }
                            else
                            {
                                // When Visible is unchecked and still points at the row's own
                                // ruleset, it is reset to Visible true with no ruleset link (0/0).
                                if (sfbr.RulesetId == sfbr.VisibleRulesetID && sfbr.RulesetVersion == sfbr.VisibleRulesetVersion)
                                {
                                    sfbr.Visible = true;
                                    sfbr.VisibleRulesetID = 0;
                                    sfbr.VisibleRulesetVersion = 0;
                                }

                            }

                            // Enabled follows the same rule: when checked, it links to the new
                            // ruleset.
                            if (sfbr.Enabled)
                            {
                                sfbr.EnabledRulesetID = entryRuleSetDto.RulesetId;
                                sfbr.EnabledRulesetVersion = entryRuleSetDto.RulesetVersion;
                                updateRulsetId = true;
                            }
                            else
                            {
                                // When Enabled is unchecked and still points at the row's own
                                // ruleset, it is reset to Enabled true with 0/0.
                                if (sfbr.RulesetId == sfbr.EnabledRulesetID && sfbr.RulesetVersion == sfbr.EnabledRulesetVersion)
                                {
                                    sfbr.Enabled = true;
                                    sfbr.EnabledRulesetID = 0;
                                    sfbr.EnabledRulesetVersion = 0;
                                }
                                    

                            }
                            // Every row in the group with the same SpecialFieldId is moved to the
                            // new ruleset, including rows not yet processed. A later row for the
                            // same field therefore compares its unchecked flags against the new
                            // pair, not its original one.
                            if (updateRulsetId)
                            {
                                foreach (var updateSFItem in groupItem.SpecialFieldBusinessRuleVos.Where(a => a.SpecialFieldId == sfbr.SpecialFieldId))
                                {
                                    updateSFItem.RulesetId = entryRuleSetDto.RulesetId;
                                    updateSFItem.RulesetVersion = entryRuleSetDto.RulesetVersion;
                                }
                            }
                            // Each row is updated after its flags are settled. Rows updated
                            // earlier are not written again if a later row moves their RulesetId.
                            sfDao.updateMcsPermitSFBusinessRule(sfbr);
                        }
                    }

                    // Reached only after every group and row has been written. Without this call,
                    // disposing the scope rolls the whole batch back.
                    transaction.Complete();
                }
                  

            }
            catch (Exception e)
            {
                // Any failure, including a rollback, is logged and rethrown wrapped. The exit log
                // is skipped.
                logger.fatal("Exception in PermitSpecialFieldServiceImpl.UpdateSFBusinessRuole():" + e);
                throw new Exception("Exception in PermitSpecialFieldServiceImpl.UpdateSFBusinessRuole():" + e.Message, e);
            }

            logger.debug("Exiting PermitSpecialFieldServiceImpl.UpdateSFBusinessRuole()");

        }



        /// <summary>
        /// Returns the code-table entries for the "OOSCR" code. There is no logging or wrapping
        /// here, so exceptions from the code table service reach the caller unchanged.
        /// </summary>
        public List<CodeTableDto> GetCDCodeSFScreenSection()
        {
            return GenServiceLayer.service.GenServiceFactory.getCodeTableService().GetCDCodeSFScreenSection("OOSCR");        
        }


        /// <summary>
        /// Returns rule groups taken from oldpermitSeqNbr whose rulesets the rule DAO reports as
        /// deleteable for the new sequence's rule parameters. Each group's rows are trimmed to
        /// fields that still exist in permitSeqNbr. There is no try/catch, so failures propagate as
        /// thrown.
        /// </summary>
        public List<SpecialFieldBusinessRuleGroupVo> GetSpecialFieldBusinessRuleGroupVoExcludeDeleted(string permitCode, string basejurisdiction, Int32 oldpermitSeqNbr, Int32 permitSeqNbr)
        {

            //get the permit param ids
            var paramIds = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamBypermit(permitCode, permitSeqNbr).Select(a => a.ParamId).ToArray();
            // get the rulesetid /and  ruleversion
            var permitRuleDao = odowDaoFactory.GetMcsPermitRuleDao();
            // basejurisdiction is used only in this query. The group and field lookups below use
            // ODOWSettings.BaseJuris.
            var permitRuleDtos = permitRuleDao.getDeleteablePermitRulesForSFBussinessRule(paramIds, basejurisdiction, permitCode, oldpermitSeqNbr);

            // get the ruleset name who need to delete
            var resultList = GetSpecialFieldBusinessRuleGroupVoByPermit(ODOWSettings.BaseJuris, permitCode, oldpermitSeqNbr, string.Empty).Where(a => permitRuleDtos.Any(b => b.RulesetId == a.RulesetID && b.RulesetVersion == a.RulsetVersion)).ToList();

            //get the new specail rule field's id;
            var newPermitSpecialFiledList = odowDaoFactory.getPermitSpecialFieldDao().getPermitSpecialFieldDtoList(ODOWSettings.BaseJuris, permitCode, permitSeqNbr,string.Empty);
            // A row is kept only if the new sequence has a special field with the same
            // SpecialFieldId, ScreenId and UserControlId. A group can be left with an empty row
            // list and is still returned.
            resultList.ForEach(a => a.SpecialFieldBusinessRuleVos = a.SpecialFieldBusinessRuleVos.Where(b => newPermitSpecialFiledList.Any(c => c.SpecialFieldId == b.SpecialFieldId && c.ScreenId == b.ScreenId && c.UserControlId == b.UserControlId)).ToList());
            return resultList;
        }

        /// <summary>
        /// The DAO is given ODOWSettings.BaseJuris as the jurisdiction. The log text names
        /// getPermitSpecialFieldsDtos, not this method.
        /// </summary>
        public List<PermitSpecialFieldDto> getPermitSpecialFieldsDtosBySequenceNo(string permitCD, int permitSeqNbr, int screentId, int UserControlId, string baseJur, string specialFieldStatus)
        {
            logger.debug("Entering PermitSpecialFieldServiceImpl.getPermitSpecialFieldsDtos()");
            var permitSpecialFields = new List<PermitSpecialFieldDto>();
            try
            {
                permitSpecialFields = odowDaoFactory.getPermitSpecialFieldDao().getPermitSpecialFieldsDtosBySequenceNo(permitCD, permitSeqNbr, screentId, UserControlId, ODOWSettings.BaseJuris, specialFieldStatus);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSpecialFieldServiceImpl.getPermitSpecialFieldsDtos():" + e);
                throw new Exception("Exception in PermitSpecialFieldServiceImpl.getPermitSpecialFieldsDtos():" + e.Message, e);
            }

            logger.debug("Exiting PermitSpecialFieldServiceImpl.getPermitSpecialFieldsDtos()");
            return permitSpecialFields;
        }

        /// <summary>
        /// This overload has no screen or status filter and also sends ODOWSettings.BaseJuris to
        /// the DAO.
        /// </summary>
        public List<PermitSpecialFieldDto> getPermitSpecialFieldsDtosBySequenceNo(string permitCD, int permitSeqNbr, string baseJur)
        {
            logger.debug("Entering PermitSpecialFieldServiceImpl.getPermitSpecialFieldsDtos()");
            var permitSpecialFields = new List<PermitSpecialFieldDto>();
            try
            {
                permitSpecialFields = odowDaoFactory.getPermitSpecialFieldDao().getPermitSpecialFieldsDtosBySequenceNo(permitCD, permitSeqNbr, ODOWSettings.BaseJuris);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSpecialFieldServiceImpl.getPermitSpecialFieldsDtos():" + e);
                throw new Exception("Exception in PermitSpecialFieldServiceImpl.getPermitSpecialFieldsDtos():" + e.Message, e);
            }

            logger.debug("Exiting PermitSpecialFieldServiceImpl.getPermitSpecialFieldsDtos()");
            return permitSpecialFields;
        }

        /// <summary>
        /// This function get the permit rule param vo list. They are based on the current session context and 
        /// special field values.
        /// </summary>
        /// <returns>list of PermitRuleParamVo object.</returns>
        public List<PermitRuleParamVo> getPermitRuleParamVo(ODSupplementDto odSupplementDto = null)
        {
            // The session context supplies the permit keys whenever no supplement is passed.
            var sessionContext = ODOWSettings.SessionContext;
            var permitRuleParamVoList = new List<PermitRuleParamVo>();
            
            //Get list of active permit special fields.
            List<PermitSpecialFieldDto> permitSpecialFieldList = new List<PermitSpecialFieldDto>();
            // When a supplement is given, its permit code and definition sequence select the field
            // definitions. Otherwise the session's permit code and sequence are used.
            if(odSupplementDto != null)
            {
                permitSpecialFieldList = getPermitSpecialFieldsDtosBySequenceNo(odSupplementDto.PermitCode,
            odSupplementDto.PermitDefSeqNbr, ODOWSettings.BaseJuris);
            }
            else
            {
                // Session-context branch: the definitions come from the session's permit code and
                // sequence.
                permitSpecialFieldList = getPermitSpecialFieldsDtosBySequenceNo(sessionContext.PermitCd,
            sessionContext.PermitSeqNbr, ODOWSettings.BaseJuris);  
            }
            
            
            //Get special field values for the context.
            var specialFieldValueList = new List<McsPermitSpecialFieldValueDto>();
            // Field values are read with the supplement's account, permit, year, supplement
            // sequence, supplement number and month. The session's matching fields are used when
            // there is no supplement.
            if(odSupplementDto != null)
            {
                specialFieldValueList = odowServiceLocator.getPermitSpecialFieldValueService().
                getPermitSpecialFieldValueList(odSupplementDto.AccountNbr, odSupplementDto.PermitCode, odSupplementDto.PermitYear,
                odSupplementDto.SupplimentSeqNbr, odSupplementDto.SuppNbr, odSupplementDto.PermitMm);
            }
            else
            {
                specialFieldValueList = odowServiceLocator.getPermitSpecialFieldValueService().
                getPermitSpecialFieldValueList(sessionContext.PermitAccountNo, sessionContext.PermitCd, sessionContext.PermitCcYy,
                sessionContext.PermitSupSeqNo, sessionContext.SupplementNbr, sessionContext.PermitMm);    
            }
            

            // A nested-loop join: a parameter is produced for every value and definition pair that
            // matches on SpecialFieldId, ScreenId and UserControlId. With 3 values and 4
            // definitions, 12 pairs are compared. Duplicate matches produce duplicate parameters.
            foreach (var item in specialFieldValueList)
            {
                foreach (var permitSF in permitSpecialFieldList)
                {
                    // The definition supplies the parameter name (FieldName), and the stored value
                    // supplies ParamValue.
                    if (item.SpecialFieldId == permitSF.SpecialFieldId && item.ScreenId == permitSF.ScreenId && item.UserControlId == permitSF.UserControlId)
                    {
                        var permitRuleParamVo = new PermitRuleParamVo();
                        permitRuleParamVo.ParamName = permitSF.FieldName;
                        permitRuleParamVo.ParamValue = item.FieldValue;
                        permitRuleParamVoList.Add(permitRuleParamVo);
                    }

                }
            }
            return permitRuleParamVoList;

        }

        /// <summary>
        /// Builds rule parameters only for the given screens, always from the session context. An
        /// empty screen list returns an empty list.
        /// </summary>
        public List<PermitRuleParamVo> getPermitRuleParamVoByScreen(List<int> screenID)
        {

            var sessionContext = ODOWSettings.SessionContext;
            var permitRuleParamVoList = new List<PermitRuleParamVo>();

            //Get list of active permit special fields.
            var permitSpecialFieldList = new List<PermitSpecialFieldDto>();
            foreach (var item in screenID)
            {
                // Active definitions are loaded for each screen, with -1 passed as the user
                // control id.
                permitSpecialFieldList.AddRange(getPermitSpecialFieldsDtosBySequenceNo(sessionContext.PermitCd,
                sessionContext.PermitSeqNbr, item, -1, ODOWSettings.BaseJuris, ODOWConstants.Status.ACTIVATE));
            }

            //Get special field values for the context.
            var specialFieldValueList = new List<McsPermitSpecialFieldValueDto>();
            foreach (var item in screenID)
            {
                // Values are loaded for each screen with the session's permit keys and the same -1
                // user control argument.
                specialFieldValueList.AddRange(odowServiceLocator.getPermitSpecialFieldValueService().
                getPermitSpecialFieldValueList(sessionContext.PermitAccountNo, sessionContext.PermitCd, sessionContext.PermitCcYy,
                sessionContext.PermitSupSeqNo, sessionContext.SupplementNbr, item, -1, sessionContext.PermitMm));
            }

            // The same three-key join as getPermitRuleParamVo. If a screen id appears twice, its
            // definitions and values are both added twice, so each match yields 2 × 2 = 4
            // parameters.
            foreach (var item in specialFieldValueList)
            {
                foreach (var permitSF in permitSpecialFieldList)
                {
                    if (item.SpecialFieldId == permitSF.SpecialFieldId && item.ScreenId == permitSF.ScreenId && item.UserControlId == permitSF.UserControlId)
                    {
                        var permitRuleParamVo = new PermitRuleParamVo();
                        permitRuleParamVo.ParamName = permitSF.FieldName;
                        permitRuleParamVo.ParamValue = item.FieldValue;
                        permitRuleParamVoList.Add(permitRuleParamVo);
                    }

                }
            }
            return permitRuleParamVoList;
        }
    }
}
