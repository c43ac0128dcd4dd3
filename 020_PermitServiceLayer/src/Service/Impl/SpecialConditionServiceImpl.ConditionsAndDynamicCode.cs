/*
 * Saves and filters a permit's special conditions and edits, and runs the small C# rules attached
 * to them. insertSpeciolCondition and insertMcsPermitEditsDto each run in one ReadCommitted
 * transaction. Each first deletes the permit's existing link or edit rows and then re-inserts one
 * row per incoming item, so a failure part-way rolls the whole save back. Rule parameters are
 * turned into typed C# variable declarations by GetVarDeclarationString. Those declarations and
 * the rule body are placed into a code template, compiled in memory and evaluated through
 * IDynamicCode, either as a yes/no answer or as a date. The Validate methods check the supplied
 * parameter values against the stored ones before anything is compiled.
 */
using GenDataLayer.Dao;
using GenServiceLayer.service;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil;
using GenUtil.Util;
using GenUtil.Util.OO;

using PermitDataLayer.Dao;

using System.Text.RegularExpressions;
using System.Globalization;

using System.CodeDom.Compiler;
using Microsoft.CSharp;

using GenServiceLayer.service.Impl;
using System.Transactions;

using ExcelUtility.Excel;
using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl :SpecialConditionService
    {
        /// <summary>
        /// Replaces all condition links of the permit code and sequence with the given list, in
        /// list order. Each item either reuses an existing condition version or inserts a new one,
        /// gets an optional ruleset, and then gets one link row. Any exception is logged and
        /// rethrown wrapped, and the transaction is not completed.
        /// </summary>
        public void insertSpeciolCondition(List<PermitConditionsDtoVo> permitConditionsDtoVos,
                                           string permitcode, int permitsequence)
        {
            logger.debug("Entering SpecialConditionServiceImpl.insertSpeciolCondition()");
            // The timeout is built as minutes, so a TransactionTimeout setting of 5 gives a
            // five-minute scope.
            var transOp = new TransactionOptions();
            transOp.IsolationLevel = IsolationLevel.ReadCommitted;
            transOp.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

            try
            {

                // Required joins a caller's ambient transaction if one exists. In that case the
                // delete and inserts below commit or roll back with the caller's work.
                using (var scope = new TransactionScope(TransactionScopeOption.Required, transOp))
                {
                    McsPermitConditionsDao mcsPermitConditionsDao = odowDaoFactory.GetMcsPermitConditionsDao();
                    McsPermitCondLnkDefDao mcsPermitCondLnkDefDao = odowDaoFactory.GetMcsPermitCondLnkDefDao();
                    SessionContext sessionContext = UtilSettings.SessionContext;
                    // All existing links for the permit are removed up front, so the loop always
                    // recreates the full set and a link left out of the list disappears. The
                    // condition rows themselves are not deleted.
                    mcsPermitCondLnkDefDao.deleteMcsPermitCondLnkDefByPermit(permitcode, permitsequence);


                    // Each pass resolves a CondId/CondVersion pair first, because the link row
                    // built at the end of the pass needs it.
                    foreach (PermitConditionsDtoVo mcsPermitConditionsDtoVo in permitConditionsDtoVos)
                    {
                       McsPermitConditionsDto mcsPermitConditionsDto = new McsPermitConditionsDto();
                      
                        //Insert permit conditions
                        mcsPermitConditionsDto.CondId =mcsPermitConditionsDtoVo.CondId;
                        mcsPermitConditionsDto.CondVersion = mcsPermitConditionsDtoVo.CondVersion;
                        mcsPermitConditionsDto.EnText = mcsPermitConditionsDtoVo.EnText;
                        mcsPermitConditionsDto.FrText = mcsPermitConditionsDtoVo.FrText;
                        mcsPermitConditionsDto.Notes = mcsPermitConditionsDtoVo.Notes;
                        mcsPermitConditionsDto.Status = mcsPermitConditionsDtoVo.Status;
                        mcsPermitConditionsDto.ManualEdit = mcsPermitConditionsDtoVo.ManualEdit;
                        mcsPermitConditionsDto.LastUpdTs = DateTime.Now;
                        mcsPermitConditionsDto.LastUpdUserid = sessionContext.UserId.ToUpper().Trim();
                        mcsPermitConditionsDto.OfficeId = sessionContext.OfficeId;
                        mcsPermitConditionsDto.Category = mcsPermitConditionsDtoVo.Category;

                        mcsPermitConditionsDto.CondCategory = mcsPermitConditionsDtoVo.CondCategory;

                        //Check for any variable text in production lanuage
                        string strPermitVairableRegex = "<<#*[\\s\\w\\d]*#>>";
                        // Both languages are searched together. For example, "Max weight
                        // <<#Weight#>>" in either text sets VariableFlag to "Y", while text with
                        // no such token gives "N".
                        MatchCollection matches = Regex.Matches(mcsPermitConditionsDto.EnText + mcsPermitConditionsDto.FrText, strPermitVairableRegex, RegexOptions.Multiline);
                        mcsPermitConditionsDto.VariableFlag = matches.Count > 0 ? "Y" : "N";

                        //Check for any reference condition text in production lanuage
                        strPermitVairableRegex = "<##*[\\s\\w\\d]*##>";
                        // A token such as "<##Cond12##>" sets ReferenceConditioFlag. The
                        // "<<#...#>>" variable tokens do not match this pattern, because it needs
                        // two '#' before the closing '>'.
                        matches = Regex.Matches(mcsPermitConditionsDto.EnText + mcsPermitConditionsDto.FrText, strPermitVairableRegex, RegexOptions.Multiline);
                        mcsPermitConditionsDto.ReferenceConditioFlag = matches.Count > 0 ? "Y" : "N";

                        // A positive CondId means the caller is editing a known condition version.
                        // Zero or less means new text that may still match a stored condition.
                        if (mcsPermitConditionsDto.CondId > 0)
                        {
                            McsPermitConditionsDto oldmcsPermitConditionsDto = mcsPermitConditionsDao.getMcsPermitConditionsDto(mcsPermitConditionsDto.CondId, mcsPermitConditionsDto.CondVersion);
                            // The stored row for that id and version is read directly, so it must
                            // exist. If none of the five compared fields changed, nothing is
                            // inserted and the link reuses the incoming id and version.
                            if (mcsPermitConditionsDto.EnText != oldmcsPermitConditionsDto.EnText
                                || mcsPermitConditionsDto.FrText != oldmcsPermitConditionsDto.FrText
                                || mcsPermitConditionsDto.Notes != oldmcsPermitConditionsDto.Notes
                                || mcsPermitConditionsDto.Category != oldmcsPermitConditionsDto.Category
                                || mcsPermitConditionsDto.CondCategory != oldmcsPermitConditionsDto.CondCategory
                                )
                            {
                                // A change always adds a version after the highest existing one
                                // rather than overwriting. For example, if versions 1 to 3 exist
                                // and version 2 was edited, the new row is version 4, and it keeps
                                // the same PrismCondID.
                                mcsPermitConditionsDto.CondVersion = mcsPermitConditionsDao.getMaxVersion(oldmcsPermitConditionsDto.CondId) + 1;
                                mcsPermitConditionsDto.PrismCondID = oldmcsPermitConditionsDto.PrismCondID;
                                mcsPermitConditionsDao.insertMcsPermitConditionsDto(mcsPermitConditionsDto);
                            }
                        }
                        else
                        {

                            // Matches on trimmed texts, category, notes and condition category.
                            // All five values must therefore be non-null, or Trim throws and the
                            // whole save rolls back.
                            McsPermitConditionsDto savedCondition =
                                mcsPermitConditionsDao.GetMcsPermitConditionsDtosByText(mcsPermitConditionsDto.EnText.Trim(), mcsPermitConditionsDto.FrText.Trim(),
                                mcsPermitConditionsDto.Category.Trim(), mcsPermitConditionsDto.Notes.Trim(), mcsPermitConditionsDto.CondCategory.Trim());

                            // No match means a brand-new condition. It gets an id from the
                            // condition sequence, version 1 and a fresh PrismCondID.
                            if (savedCondition == null)
                            {
                                mcsPermitConditionsDto.CondId =odowDaoFactory.GetMcsPermitConditionsDao().getPERMIT_CONDITIONS_ID_SEQUENCE();
                                mcsPermitConditionsDto.CondVersion = 1;
                                mcsPermitConditionsDto.PrismCondID = mcsPermitConditionsDao.getNewPrismCondId();
                                mcsPermitConditionsDao.insertMcsPermitConditionsDto(mcsPermitConditionsDto);
                            }
                            else
                            {
                                // A match adopts the stored identity, so the same text entered
                                // twice links to one condition instead of creating a duplicate.
                                mcsPermitConditionsDto.CondId = savedCondition.CondId;
                                mcsPermitConditionsDto.CondVersion = savedCondition.CondVersion;
                                mcsPermitConditionsDto.PrismCondID = savedCondition.PrismCondID;
                                //Check if in any case, the production language part is modified, making it new version
                                if (mcsPermitConditionsDto.FrText != savedCondition.FrText
                                        || mcsPermitConditionsDto.Notes != savedCondition.Notes
                                        || mcsPermitConditionsDto.Category != savedCondition.Category
                                        || mcsPermitConditionsDto.CondCategory != savedCondition.CondCategory
                                    )
                                {
                                    // The untrimmed incoming values are compared with the saved
                                    // row, leaving EnText out. Any difference inserts version
                                    // max+1 under the saved CondId and PrismCondID, and the link
                                    // then points to that new version.
                                    mcsPermitConditionsDto.CondVersion = mcsPermitConditionsDao.getMaxVersion(savedCondition.CondId) + 1;
                                    mcsPermitConditionsDao.insertMcsPermitConditionsDto(mcsPermitConditionsDto);
                                }

                            }


                        }


                        //Inserting PermitRuleset
                        McsPermitRulesetDto mcsPermitRulesetDto = new McsPermitRulesetDto();
                        // A ruleset is saved only for conditions that are not always included and
                        // that carry a non-blank serialized rule group. Otherwise the empty
                        // McsPermitRulesetDto created above is kept, with zero ids.
                        if (!mcsPermitConditionsDtoVo.AllwaysInclude && mcsPermitConditionsDtoVo.SerializePermitRuleGroupVo != null && mcsPermitConditionsDtoVo.SerializePermitRuleGroupVo.Trim() != string.Empty)
                        {
                            insertRuleSet(mcsPermitConditionsDtoVo.RulesetID,
                                              mcsPermitConditionsDtoVo.Status,
                                              mcsPermitConditionsDtoVo.SerializePermitRuleGroupVo,
                                              out mcsPermitRulesetDto);

                        }

                        //Insert PermitCondLnkDef

                        McsPermitCondLnkDefDto mcsPermitCondLnkDefDto = new McsPermitCondLnkDefDto();
                        mcsPermitCondLnkDefDto.PermitCd = permitcode;
                        mcsPermitCondLnkDefDto.PermitSeqNbr = permitsequence;
                        mcsPermitCondLnkDefDto.CondId = mcsPermitConditionsDto.CondId;
                        mcsPermitCondLnkDefDto.CondVersion = mcsPermitConditionsDto.CondVersion;
                        // Zero ruleset ids, as on the empty dto, are stored as null. An
                        // always-included condition therefore links with no ruleset.
                        mcsPermitCondLnkDefDto.RulesetId = (mcsPermitRulesetDto.RulesetId != 0) ? (int?)mcsPermitRulesetDto.RulesetId : null;
                        mcsPermitCondLnkDefDto.RulesetVersion = (mcsPermitRulesetDto.RulesetVersion != 0) ? (int?)mcsPermitRulesetDto.RulesetVersion: null;
                        mcsPermitCondLnkDefDto.Status = mcsPermitConditionsDtoVo.LinkStatus;
                        mcsPermitCondLnkDefDto.AlwaysInc = mcsPermitConditionsDtoVo.AllwaysInclude ? "Y" : "N";
                        // OrderNo arrives as text. A non-numeric value such as "1a" throws
                        // FormatException, which aborts the whole save.
                        mcsPermitCondLnkDefDto.OrderNo = int.Parse(mcsPermitConditionsDtoVo.OrderNo);
                        mcsPermitCondLnkDefDto.CondLogic = mcsPermitConditionsDtoVo.DynamicCode;
                        mcsPermitCondLnkDefDto.CondLogicParams = mcsPermitConditionsDtoVo.DynamicCodeParams;
                        mcsPermitCondLnkDefDto.LastUpdTs = DateTime.Now;
                        mcsPermitCondLnkDefDto.LastUpdUserid = sessionContext.UserId.ToUpper().Trim();
                        mcsPermitCondLnkDefDto.OfficeId = sessionContext.OfficeId;

                        mcsPermitCondLnkDefDao.insertMcsPermitCondLnkDefDto(mcsPermitCondLnkDefDto);

                    } //foreach (PermitConditionsDtoVo mcsPermitConditionsDtoVo in permitConditionsDtoVos)

                    // Complete is reached only after every item was processed. Leaving the using
                    // block without it rolls back the delete and all inserts.
                    scope.Complete();
                } //using (var scope = new TransactionScope(TransactionScopeOption.Required, transOp))
            }
            catch (Exception e)
            {
                // The full exception is logged, and the rethrown exception keeps the original as
                // its inner exception.
                logger.fatal("Exception in SpecialConditionServiceImpl.insertSpeciolCondition():" + e);
                throw new Exception("Exception in SpecialConditionServiceImpl.insertSpeciolCondition():" + e.Message, e);
            }
            logger.debug("Exiting SpecialConditionServiceImpl.insertSpeciolCondition()");
        }
        /// <summary>
        /// Returns the conditions of the old permit sequence that can be carried to the new
        /// sequence. It drops conditions whose ruleset uses a rule the DAO marks as deletable for
        /// the removed parameters, and conditions whose dynamic code names a removed parameter.
        /// </summary>
        public  List<PermitConditionsDtoVo> GetMcsPermitConditionsDtoExcludeDeleted(string permitCode, string basejurisdiction, int oldpermitSeqNbr, int permitSeqNbr)
        {
           
            // The new sequence is read only for active parameters, while the old sequence is read
            // without a status filter.
            List<McsPermitRuleparamDto> mcsPermitRuleparamDtosNew = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamBypermit(permitCode, permitSeqNbr, ODOWConstants.Status.ACTIVATE);
            
            List<McsPermitRuleparamDto> mcsPermitRuleparamDtos = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamBypermit(permitCode, oldpermitSeqNbr);

            // A parameter counts as deleted when no new parameter has the same ParamId and
            // DataType. For example, old {1 INT, 2 TEXT} and new {1 INT} leave parameter 2 as
            // deleted, and so does a parameter whose type changed.
            List<McsPermitRuleparamDto> mcsPermitRuleparamDtosDeleted = mcsPermitRuleparamDtos.Where(s => !mcsPermitRuleparamDtosNew.Where(b => b.ParamId == s.ParamId && b.DataType == s.DataType).Any()).ToList();

            int[] arrParamId = null;
            arrParamId = mcsPermitRuleparamDtosDeleted.Select(a => a.ParamId).ToArray();
            //Find all the rules that should be deleted
            McsPermitRuleDao mcsPermitRuleDao = odowDaoFactory.GetMcsPermitRuleDao();
            // The deleted parameter ids, the base jurisdiction and the old sequence go to the DAO,
            // which returns the rules to drop. An empty id array is still passed through.
            List<McsPermitRuleDto> mcsPermitRuleDtos = mcsPermitRuleDao.getDeleteablePermitRulesForCondition(arrParamId,basejurisdiction,permitCode, oldpermitSeqNbr);
           


            //Find all the Conditions associated
            List < PermitConditionsDtoVo > conditionDtoVosAll= odowDaoFactory.GetMcsPermitConditionsDao().GetMcsPermitConditionsDtosByPermit(permitCode, oldpermitSeqNbr, ""); ;

            // A condition survives when no deletable rule has its ruleset id and version.
            // Conditions with RulesetID 0 have no ruleset and are always kept by this filter.
            List<PermitConditionsDtoVo> conditionDtoVosFiltered = conditionDtoVosAll.Where(a => !mcsPermitRuleDtos.Where(b => b.RulesetId == a.RulesetID && b.RulesetVersion==a.RulsetVersion).Any() || a.RulesetID == 0).ToList();
            //Now remove the conditions which has the deleted rules

            List<PermitConditionsDtoVo> permitConditionsDtoVos = new List<PermitConditionsDtoVo>();
            // DynamicCodeParams is a list of parameter names joined by ODOWConstants.Seperator,
            // and empty pieces are ignored when it is split.
            char[] arrSeperator= { ODOWConstants.Seperator };
            foreach (PermitConditionsDtoVo permitConditionsDtoVo in conditionDtoVosFiltered)
            {
                if (!StringUtil.isBlank(permitConditionsDtoVo.DynamicCodeParams))
                {
                    // The condition is kept only if none of its listed names equals the ParamName
                    // of a deleted parameter. For example, "Weight", the separator, then "Axle" is
                    // dropped when Axle was deleted. Conditions with blank params are kept below.
                    if(permitConditionsDtoVo.DynamicCodeParams.Split(arrSeperator, StringSplitOptions.RemoveEmptyEntries).Where(a => mcsPermitRuleparamDtosDeleted.Where(b => b.ParamName == a).Any()).Count()==0)
                    {
                        permitConditionsDtoVos.Add(permitConditionsDtoVo);

                    }
                }
                else
                {
                    permitConditionsDtoVos.Add(permitConditionsDtoVo);
                }


            }

            return permitConditionsDtoVos;
        }


        /// <summary>
        /// Loads the conditions offered for loading straight from the DAO, and logs and wraps any
        /// failure.
        /// </summary>
        public List<PermitConditionsDtoVo> GetMcsPermitConditionsDtosForLoad()
        {

            logger.debug("Entering SpecialConditionServiceImpl.GetMcsPermitConditionsDtosForLoad()");
            List<PermitConditionsDtoVo> permitConditionsDtoVos = null;
            try
            {
                permitConditionsDtoVos = odowDaoFactory.GetMcsPermitConditionsDao().GetMcsPermitConditionsDtosForLoad();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SpecialConditionServiceImpl.GetMcsPermitConditionsDtosForLoad():" + e);
                throw new Exception("Exception in SpecialConditionServiceImpl.GetMcsPermitConditionsDtosForLoad():" + e.Message, e);
            }
            logger.debug("Exiting SpecialConditionServiceImpl.GetMcsPermitConditionsDtosForLoad()");
            return permitConditionsDtoVos;
        }

        /// <summary>
        /// Returns the validation errors, and sets isValid to the rule's boolean result only when
        /// there are none. A blank DynamicCode or any error leaves isValid false.
        /// </summary>
        public  AppErrors ValidatePermitDynamicCode(string permitcode, int permitsequence, List<int> screenIDs, List<int> userControlIds,
                                                    string DynamicCode, List<PermitRuleParamVo> permitRuleParamVoList, out bool isValid)
        {
            logger.debug("Entering PermitRulesetServiceImpl.ValidatePermitRuleSet()");
            isValid = false;
            AppErrors appErrors = new AppErrors();
            
            try
            {
                if (!StringUtil.isBlank(DynamicCode))
                {
                    List<McsPermitRuleparamDto> mcsPermitRuleparamDtos=null;
                    // && binds tighter than ||, so a non-empty list of either screen ids or user
                    // control ids selects the screen-scoped lookup. Otherwise every active
                    // parameter of the permit is used.
                    if (screenIDs != null && screenIDs.Count > 0 || userControlIds != null && userControlIds.Count > 0)
                    {
                        mcsPermitRuleparamDtos = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamByScreen(permitcode, permitsequence, screenIDs,userControlIds, ODOWConstants.Status.ACTIVATE);
                    }
                    else
                    {
                        mcsPermitRuleparamDtos = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamBypermit(permitcode, permitsequence, ODOWConstants.Status.ACTIVATE);
                    }
                        // The supplied values are checked against the stored parameters first.
                        // Compilation is skipped whenever a single error is reported, so bad
                        // values never reach the generated code.
                        appErrors.addAppErrors(ValidatePermitRuleParamVo(permitRuleParamVoList, mcsPermitRuleparamDtos));
                    if (appErrors.size() == 0)
                    {
                        // Compiling happens inside the try, so a compile error's
                        // InvalidOperationException is also logged and rethrown wrapped.
                        isValid = ExecuteDynamicCode(GetVarDeclarationString(permitRuleParamVoList), DynamicCode);
                    }
                }
            }
            catch(Exception e)
            {
                logger.fatal("Exception in PermitRulesetServiceImpl.ValidatePermitRuleSet():" + e);
                throw new Exception("Exception in PermitRulesetServiceImpl.ValidatePermitRuleSet():" + e.Message, e);
            }
            logger.debug("Exiting PermitRulesetServiceImpl.ValidatePermitRuleSet()");
            return appErrors;
        }

        /// <summary>
        /// Same flow as ValidatePermitDynamicCode, but the rule's result is a date.
        /// DateTime.MinValue in isValid means the code was blank or validation failed.
        /// </summary>
        public AppErrors ValidatePermitDynamicCodeDateTime(string permitcode, int permitsequence, List<int> screenIDs, List<int> userControlIds, string DynamicCode, List<PermitRuleParamVo> permitRuleParamVoList, out DateTime isValid)
        {
            logger.debug("Entering PermitRulesetServiceImpl.ValidatePermitRuleSet()");
            isValid =DateTime.MinValue;
            AppErrors appErrors = new AppErrors();

            try
            {
                if (!StringUtil.isBlank(DynamicCode))
                {
                    List<McsPermitRuleparamDto> mcsPermitRuleparamDtos = null;
                    if (screenIDs != null && screenIDs.Count > 0 || userControlIds != null && userControlIds.Count > 0)
                    {
                        mcsPermitRuleparamDtos = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamByScreen(permitcode, permitsequence, screenIDs, userControlIds, ODOWConstants.Status.ACTIVATE);
                    }
                    else
                    {
                        mcsPermitRuleparamDtos = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamBypermit(permitcode, permitsequence, ODOWConstants.Status.ACTIVATE);
                    }
                    appErrors.addAppErrors(ValidatePermitRuleParamVo(permitRuleParamVoList, mcsPermitRuleparamDtos));
                    if (appErrors.size() == 0)
                    {
                        isValid = ExecuteDynamicCodeDateTime(GetVarDeclarationString(permitRuleParamVoList), DynamicCode);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitRulesetServiceImpl.ValidatePermitRuleSet():" + e);
                throw new Exception("Exception in PermitRulesetServiceImpl.ValidatePermitRuleSet():" + e.Message, e);
            }
            logger.debug("Exiting PermitRulesetServiceImpl.ValidatePermitRuleSet()");
            return appErrors;
        }

        /// <summary>
        /// Builds one C# declaration per parameter, typed from DataType and initialised from
        /// ParamValue. The declarations are substituted into the dynamic-code template, so rule
        /// code refers to each parameter as an underscore plus its cleaned name.
        /// </summary>
        public string  GetVarDeclarationString( List<PermitRuleParamVo> Parameters)
        {

            // Names are cleaned on the new PermitRuleParamVo built from each input. Every
            // character outside letters, digits and underscore becomes '_', so "Gross Wt-Kg"
            // becomes Gross_Wt_Kg and is declared as _Gross_Wt_Kg.
            List<PermitRuleParamVo> lstpermitRuleParamVos= Parameters.Select(a => new PermitRuleParamVo(a)).Select(a=> { ((McsPermitRuleparamDto)a).ParamName = Regex.Replace(((McsPermitRuleparamDto)a).ParamName, @"[^0-9a-zA-Z_]", "_"); return a; }).ToList();

            //'Final code should look like
            // bool isValid12_45_678=false;
            // decimal _XYZ=300.345M;
            System.Text.StringBuilder  sb = new System.Text.StringBuilder();

            string tempValue = null;

            foreach (PermitRuleParamVo mcsPermitRuleParamVo in lstpermitRuleParamVos)
            {
                tempValue = StringUtil.trimToEmpty(mcsPermitRuleParamVo.ParamValue);

                // DataType is matched case-insensitively. Any type not listed, such as "DATE",
                // throws "Invalid ParamType", which stops the whole declaration string.
                switch (((McsPermitRuleparamDto)mcsPermitRuleParamVo).DataType.ToUpper())
                {
                    case "BOOLEAN":
                        // Only a value equal to Constants.YES gives true, and any other value,
                        // blank included, gives false.
                        sb.Append("bool _" + ((McsPermitRuleparamDto)mcsPermitRuleParamVo).ParamName + "=" +(tempValue == Constants.YES ? "true" : "false") + ";\r\n");
;                        break;
                    case "DECIMAL":
                    case "DOUBLE":
                        // DOUBLE is declared as decimal too. Parsing and printing use the
                        // invariant culture, so "300.345" yields "decimal _XYZ=300.345m;", and a
                        // blank value yields 0m.
                        sb.Append("decimal _" + ((McsPermitRuleparamDto)mcsPermitRuleParamVo).ParamName + "=" + (StringUtil.isBlank(tempValue) ? "0" : decimal.Parse(tempValue, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)) + "m;\r\n");
                        break;
                    case "INT":
                        // The value is parsed before being written, so it must fit the type. For
                        // example, "3000000000" overflows Int32 and throws, while a blank value
                        // becomes 0. LONG and SHORT below follow the same rule with their own
                        // ranges.
                        sb.Append("Int32 _" + ((McsPermitRuleparamDto)mcsPermitRuleParamVo).ParamName + "=" + (StringUtil.isBlank(tempValue) ? "0" : Int32.Parse(tempValue, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)) + ";\r\n");
                        break;
                    case "LONG":
                        sb.Append("Int64 _" + ((McsPermitRuleparamDto)mcsPermitRuleParamVo).ParamName + "=" + (StringUtil.isBlank(tempValue) ? "0" : Int64.Parse(tempValue, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)) + ";\r\n");
                        break;
                    case "SHORT":
                        sb.Append("Int16 _" + ((McsPermitRuleparamDto)mcsPermitRuleParamVo).ParamName + "=" + (StringUtil.isBlank(tempValue) ? "0" : Int16.Parse(tempValue, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)) + ";\r\n");
                        break;
                    case "TEXT":
                        // Backslashes are escaped first so the backslashes added for quotes and
                        // line breaks are not doubled again. For example, the value a"b becomes
                        // the literal "a\"b".
                        sb.Append("string _" + ((McsPermitRuleparamDto)mcsPermitRuleParamVo).ParamName + "=\"" + tempValue.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\";\r\n");
                        break;
                    default:
                        throw new Exception("Invalid ParamType");
                }
            }
            return sb.ToString();

        }

        /// <summary>
        /// Fills the template held in the code member: declarations replace func_var_declaration
        /// and the rule body replaces func_code. It compiles the result in memory and returns what
        /// the generated class's Verify reports. A blank DynamicCode returns false without
        /// compiling.
        /// </summary>
        public bool  ExecuteDynamicCode(string VarDeclarationString, string DynamicCode)
        {
            bool isTrue = false;
            if (!StringUtil.isBlank(DynamicCode))
            {
                string codeFinal = code.Replace("func_var_declaration", VarDeclarationString);
                codeFinal = codeFinal.Replace("func_code", DynamicCode);
                CSharpCodeProvider provider = new CSharpCodeProvider();

                CompilerParameters parameters = new CompilerParameters();
                // The generated code references this service assembly from the web application's
                // bin folder. HttpContext.Current must be set, so this runs only during an HTTP
                // request.
                string path = System.Web.HttpContext.Current.Server.MapPath("~/bin/")+"PermitServiceLayer.dll";
                parameters.ReferencedAssemblies.Add(path);
                parameters.GenerateInMemory = true;
                parameters.GenerateExecutable = false;
                // Each call compiles and loads a new in-memory assembly, even for the same rule
                // text.
                CompilerResults results = provider.CompileAssemblyFromSource(parameters, codeFinal);
                provider.Dispose();

                // Check for compile time errors.
                if (results.Errors.HasErrors)
                {
                    // All compiler messages are joined, one per line, into a single
                    // InvalidOperationException, so nothing is executed when any error exists.
                    System.Text.StringBuilder errors = new System.Text.StringBuilder();
                    // Handle errors.
                    foreach (CompilerError error in results.Errors)
                    {
                        errors.AppendLine("Error (" + error.ErrorNumber + "): " + error.ErrorText);
                    }
                    throw new System.InvalidOperationException(errors.ToString());
                }

                // The template must define the class Dynamic.Code.DynamicCode implementing
                // IDynamicCode. Otherwise GetType returns null and the instance cannot be created.
                Dynamic.Code.IDynamicCode findNumber = (Dynamic.Code.IDynamicCode)Activator.CreateInstance(results.CompiledAssembly.GetType("Dynamic.Code.DynamicCode"));

                isTrue = findNumber.Verify();

            }
            return isTrue;



        }


        /// <summary>
        /// Date-returning twin of ExecuteDynamicCode. It uses the codeDateTime template and returns
        /// DateTime.MinValue for blank code.
        /// </summary>
        public DateTime ExecuteDynamicCodeDateTime(string VarDeclarationString, string DynamicCode)
        {
            DateTime negotiatedDate = DateTime.MinValue;;
            if (!StringUtil.isBlank(DynamicCode))
            {
                string codeFinal = codeDateTime.Replace("func_var_declaration", VarDeclarationString);
                codeFinal = codeFinal.Replace("func_code", DynamicCode);
                CSharpCodeProvider provider = new CSharpCodeProvider();
                
                CompilerParameters parameters = new CompilerParameters();
                string path = System.Web.HttpContext.Current.Server.MapPath("~/bin/") + "PermitServiceLayer.dll";

                parameters.ReferencedAssemblies.Add(path);
                parameters.GenerateInMemory = true;
                parameters.GenerateExecutable = false;
                CompilerResults results = provider.CompileAssemblyFromSource(parameters, codeFinal);
                provider.Dispose();

                // Check for compile time errors.
                if (results.Errors.HasErrors)
                {
                    System.Text.StringBuilder errors = new System.Text.StringBuilder();
                    // Handle errors.
                    foreach (CompilerError error in results.Errors)
                    {
                        errors.AppendLine("Error (" + error.ErrorNumber + "): " + error.ErrorText);
                    }
                    throw new System.InvalidOperationException(errors.ToString());
                }

                Dynamic.Code.IDynamicCode findNumber = (Dynamic.Code.IDynamicCode)Activator.CreateInstance(results.CompiledAssembly.GetType("Dynamic.Code.DynamicCode"));

                // VerifyDateTime runs the rule body with the declared parameter values in scope
                // and supplies the returned date.
                negotiatedDate = findNumber.VerifyDateTime();

            }
            return negotiatedDate;



        }

        /// <summary>
        /// Passes the permit, sequence, edit types and screen id straight to the edits DAO.
        /// </summary>
        public List<PermitEditsDtoVo> GetMcsPermitEditsDtoByPermit(string permitCode, int permitSeqNbr, string[] edittype, int screenid)
        {
            return odowDaoFactory.GetMcsPermitEditsDao().GetMcsPermitEditsDtoByPermit(permitCode, permitSeqNbr, edittype, screenid); ;
        }

        /// <summary>
        /// Replaces every edit of the permit code and sequence with the given list inside one
        /// transaction. Each edit saves its ruleset first and stores that ruleset's id and version.
        /// Failures are logged, wrapped and rolled back.
        /// </summary>
        public void insertMcsPermitEditsDto(List<PermitEditsDtoVo> permitEditsDtoVos, string permitcode, int permitsequence)
        {
            
            logger.debug("Entering SpecialConditionServiceImpl.insertMcsPermitEditsDto()");

            McsPermitEditsDao mcsPermitEditsDao = odowDaoFactory.GetMcsPermitEditsDao();
            
            
            var transOp = new TransactionOptions();
            transOp.IsolationLevel = IsolationLevel.ReadCommitted;
            transOp.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            try
            {
                using (var scope = new TransactionScope(TransactionScopeOption.Required, transOp))
                {
                SessionContext sessionContext = UtilSettings.SessionContext;

                // All existing edits for the permit are deleted before re-inserting, so an edit
                // left out of the list is removed.
                mcsPermitEditsDao.DeleteMcsPermitEditsByPermit(permitcode, permitsequence);

                foreach (PermitEditsDtoVo mcsPermitEditsDtoVo in permitEditsDtoVos)
                {
                    McsPermitEditsDto mcsPermitEditsDto = new McsPermitEditsDto();

                    mcsPermitEditsDto.EditId = mcsPermitEditsDtoVo.EditId;
                    // Edits with no id yet, zero or negative, draw a new one from the edit id
                    // sequence.
                    if (mcsPermitEditsDto.EditId <= 0)
                    {
                        mcsPermitEditsDto.EditId = mcsPermitEditsDao.GetPermitEditIdSequence();
                    }
                    // Unlike conditions, every edit is written as a new version on each save, one
                    // above the highest stored version.
                    mcsPermitEditsDto.EditVersion = mcsPermitEditsDao.getMaxVersion(mcsPermitEditsDtoVo.EditId) + 1;
                    mcsPermitEditsDto.EditStatus = mcsPermitEditsDtoVo.EditStatus;
                    mcsPermitEditsDto.EditType = mcsPermitEditsDtoVo.EditType;
                    mcsPermitEditsDto.LastUpdTs = DateTime.Now;
                    mcsPermitEditsDto.LastUpdUserid = sessionContext.UserId.ToUpper().Trim();
                    mcsPermitEditsDto.MessageE = mcsPermitEditsDtoVo.MessageE;
                    mcsPermitEditsDto.MessageF = mcsPermitEditsDtoVo.MessageF;

                    mcsPermitEditsDto.PermitCd = permitcode;

                    mcsPermitEditsDto.PermitSeqNbr = permitsequence;

                    McsPermitRulesetDto mcsPermitRulesetDto;
                    // The ruleset is saved for every edit, with no blank check. The ruleset id and
                    // version it returns are copied onto the edit.
                    insertRuleSet(mcsPermitEditsDtoVo.RulesetId,
                                              mcsPermitEditsDto.EditStatus,
                                              mcsPermitEditsDtoVo.SerializePermitRuleGroupVo,
                                              out mcsPermitRulesetDto);

                    mcsPermitEditsDto.RulesetId = mcsPermitRulesetDto.RulesetId;
                    mcsPermitEditsDto.RulesetVersion = mcsPermitRulesetDto.RulesetVersion;
                    mcsPermitEditsDto.OfficeId = sessionContext.OfficeId;

                    mcsPermitEditsDto.DynamicCode = mcsPermitEditsDtoVo.DynamicCode;
                    mcsPermitEditsDto.DynamicCodeParams = mcsPermitEditsDtoVo.DynamicCodeParams;
                    // A screen given by number is used as is. Otherwise the screen name in
                    // ScreenIdString is looked up in PermitScreensList.
                    if (mcsPermitEditsDtoVo.ScreenId != 0)
                    {
                        mcsPermitEditsDto.ScreenId = mcsPermitEditsDtoVo.ScreenId;

                    }
                    else
                    {
                        mcsPermitEditsDto.ScreenId = ODOWConstants.PermitScreens.PermitScreensList[mcsPermitEditsDtoVo.ScreenIdString];
                    }
                    mcsPermitEditsDao.insertMcsPermitEditsDto(mcsPermitEditsDto);
                }

                // The deletes and inserts become permanent only here. Any exception above skips
                // Complete and rolls them back.
                scope.Complete();
                } 
                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SpecialConditionServiceImpl.insertMcsPermitEditsDto():" + e);
                throw new Exception("Exception in SpecialConditionServiceImpl.insertMcsPermitEditsDto():" + e.Message, e);
            }
            logger.debug("Exiting SpecialConditionServiceImpl.insertMcsPermitEditsDto()");

        }
    }
}
