/*
 * Decides which configured permit edits apply, runs them against a permit's rule parameter values,
 * and sorts each edit's display message into caller-supplied error collections according to its
 * edit type. GetMcsPermitEditsDtoExcludeDeleted compares an older and a newer permit definition's
 * parameters and drops edits that depend on parameters no longer present. validateEdits and
 * validateForward both fetch edits through GetMcsPermitEditsDtoByPermit. For each active edit they
 * run ValidatePermitDynamicCode first and ValidatePermitRuleSet only when the first did not raise
 * the edit's flag. validateForward also appends a work-queue reason for every active edit, and on
 * "CPR" supplements it approves a failed edit when none of its parameters changed from the
 * previous supplement.
 */
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.dto;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using static GenUtil.Util.Constants;

namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl : SpecialConditionService
    {
        /// <summary>
        /// Returns the old definition's edits that still fit the new one. An edit is dropped when
        /// its ruleset matches a rule the DAO returns for the removed parameters, or when its
        /// dynamic-code parameter list names a removed parameter.
        /// </summary>
        public List<PermitEditsDtoVo> GetMcsPermitEditsDtoExcludeDeleted(string permitCode, string basejurisdiction, int oldpermitSeqNbr, int permitSeqNbr)
        {
            // The new definition's parameters are read with the active status filter and the
            // previous ones without it, so a previous parameter that is not active in the new
            // definition counts as removed.
            List<McsPermitRuleparamDto> mcsPermitRuleparamDtosNew = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamBypermit(permitCode, permitSeqNbr, ODOWConstants.Status.ACTIVATE);
            List<McsPermitRuleparamDto> mcsPermitRuleparamDtosPrev = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamBypermit(permitCode, oldpermitSeqNbr);
            int[] paramIds = null;
            // A previous parameter counts as removed when no new parameter has both its ParamId
            // and its DataType. For example, ParamId 7 present in both lists but with a different
            // DataType is treated as removed.
            List<McsPermitRuleparamDto> mcsPermitRuleparamDtosDeleted = mcsPermitRuleparamDtosPrev.Where(s => !mcsPermitRuleparamDtosNew.Where(b => b.ParamId == s.ParamId && b.DataType == s.DataType).Any()).ToList();
            // Can be an empty array when nothing was removed; it is passed to the DAO as is.
            paramIds = mcsPermitRuleparamDtosDeleted.Select(a => a.ParamId).ToArray();
            
            McsPermitRuleDao mcsPermitRuleDao = odowDaoFactory.GetMcsPermitRuleDao();
            List<McsPermitRuleDto> mcsPermitRuleDtos = mcsPermitRuleDao.getDeleteablePermitRulesForEdits(paramIds, basejurisdiction, permitCode, oldpermitSeqNbr);
            // Edits are read for the old sequence number with no type filter and screen 0. An edit
            // is then excluded when both its RulesetId and its RulesetVersion equal those of any
            // returned rule.
            List<PermitEditsDtoVo> mcsPermitEditsDtoVos = odowDaoFactory.GetMcsPermitEditsDao().GetMcsPermitEditsDtoByPermit(permitCode, oldpermitSeqNbr, null, 0).Where(a => !mcsPermitRuleDtos.Any(b => b.RulesetId == a.RulesetId && b.RulesetVersion == a.RulesetVersion)).ToList();

            List<PermitEditsDtoVo> filteredmcsPermitEditsDtoVo = new List<PermitEditsDtoVo>();
            char[] seperator = new char[] { ODOWConstants.Seperator };
            foreach (PermitEditsDtoVo mcsPermitEditsDto in mcsPermitEditsDtoVos)
            {
                if (!StringUtil.isBlank(mcsPermitEditsDto.DynamicCodeParams))
                {
                    // The edit is kept only if none of its split parameter names equals a removed
                    // parameter's ParamName. Empty segments are discarded and the == comparison is
                    // case-sensitive.
                    if (mcsPermitEditsDto.DynamicCodeParams.Split(seperator, StringSplitOptions.RemoveEmptyEntries).Where(a => mcsPermitRuleparamDtosDeleted.Any(b => b.ParamName == a)).Count() == 0)
                    {
                        filteredmcsPermitEditsDtoVo.Add(mcsPermitEditsDto);
                    }
                }
                else
                {
                    // An edit without dynamic-code parameters is kept, since only the ruleset
                    // match above can exclude it.
                    filteredmcsPermitEditsDtoVo.Add(mcsPermitEditsDto);
                }
            }

            return filteredmcsPermitEditsDtoVo;
        }

        /// <summary>
        /// Appends failures to the three caller-owned collections. formatparam is used only for
        /// edits on screen 307.
        /// </summary>
        public void validateEdits(AppErrors appErrorsHardStop, AppErrors appErrorsOverridable, AppErrors appErrorsWarning, SessionContext context, List<PermitRuleParamVo> permitRuleParamVoList, int PermitDefSeqNbr, int Screenid, List<int> screenIDs, List<int> userControlIds, params string[] formatparam)
        {
            logger.debug("Entering SpecialConditionServiceImpl.validateEdits()");
            try
            {
                // Only edits of types HS, WR and OR for the given screen are evaluated.
                foreach (PermitEditsDtoVo permitEditsDtoVo in GetMcsPermitEditsDtoByPermit(context.PermitCd, PermitDefSeqNbr, new string[] { "HS", "WR", "OR" }, Screenid))
                {
                    // Edits whose status is not "A" are skipped and add no messages.
                    if (permitEditsDtoVo.EditStatus == "A")
                    {
                        // Each type branch writes only its own flag, so at most one flag is set
                        // per edit; the else-if routing below depends on that.
                        bool errorhardstop = false;
                        bool errorwarning = false;
						bool errorOverridable = false;
                        if (permitEditsDtoVo.EditType == "WR")
                        {
                            // Errors returned by either validator go to the hard-stop collection
                            // for every edit type; the type only decides where the edit's own
                            // display message goes. The ruleset check runs only when the
                            // dynamic-code check left the flag false, and it then overwrites the
                            // flag.
                            appErrorsHardStop.addAppErrors(ValidatePermitDynamicCode(permitEditsDtoVo.PermitCd, permitEditsDtoVo.PermitSeqNbr, screenIDs, userControlIds, permitEditsDtoVo.DynamicCode, permitRuleParamVoList, out errorwarning));
                            if (!errorwarning)
                            {
                                appErrorsHardStop.addAppErrors(ValidatePermitRuleSet(permitEditsDtoVo.RulesetId, permitEditsDtoVo.RulesetVersion, permitRuleParamVoList, out errorwarning));
                            }

                        }
                        else if (permitEditsDtoVo.EditType == "HS")
                        {
                            // Same two-step check as above, but the result drives the hard-stop
                            // message branch.
                            appErrorsHardStop.addAppErrors(ValidatePermitDynamicCode(permitEditsDtoVo.PermitCd, permitEditsDtoVo.PermitSeqNbr, screenIDs, userControlIds, permitEditsDtoVo.DynamicCode, permitRuleParamVoList, out errorhardstop));
                            if (!errorhardstop)
                            {
                                appErrorsHardStop.addAppErrors(ValidatePermitRuleSet(permitEditsDtoVo.RulesetId, permitEditsDtoVo.RulesetVersion, permitRuleParamVoList, out errorhardstop));
                            }
                        }
						else if (permitEditsDtoVo.EditType == "OR")
                        {
                            // Same two-step check, but the result drives the overridable message
                            // branch.
                            appErrorsHardStop.addAppErrors(ValidatePermitDynamicCode(permitEditsDtoVo.PermitCd, permitEditsDtoVo.PermitSeqNbr, screenIDs, userControlIds, permitEditsDtoVo.DynamicCode, permitRuleParamVoList, out errorOverridable));
                            if (!errorOverridable)
                            {
                                appErrorsHardStop.addAppErrors(ValidatePermitRuleSet(permitEditsDtoVo.RulesetId, permitEditsDtoVo.RulesetVersion, permitRuleParamVoList, out errorOverridable));
                            }
                        }
						
                        if (errorhardstop)
                        {
                            // English text is used when the preference equals ENGLISH; any other
                            // preference gets the French text.
                            var value = context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitEditsDtoVo.MessageDisplayE : permitEditsDtoVo.MessageDisplayF;
							
                            // On screen 307 with arguments supplied, the message is treated as a
                            // composite format string. For example, "{0} over {1}" with
                            // formatparam ["A","B"] becomes "A over B". If a placeholder index
                            // exceeds the arguments, string.Format throws FormatException, which
                            // the catch wraps.
                            if (permitEditsDtoVo.ScreenId == 307 && formatparam != null)
                            {
                                appErrorsHardStop.addAppError(string.Format(value, formatparam));
                            }
                            else
                            {
                                appErrorsHardStop.addAppError(value);
                                
                            }
                        }
                        else if (errorwarning)
                        {
                            var value = context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitEditsDtoVo.MessageDisplayE : permitEditsDtoVo.MessageDisplayF;
                            // A WR failure adds only the edit's message to the warning collection.
                            appErrorsWarning.addAppError(new AppError(value, false));
                        }
						else if (errorOverridable)
                        {
                            var value = context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitEditsDtoVo.MessageDisplayE : permitEditsDtoVo.MessageDisplayF;
                            // An OR failure adds the edit's message to the overridable collection.
                            appErrorsOverridable.addAppError(new AppError(value, false, true));
                        }
                        
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and rethrown with the original as inner exception. The
                // exit debug line is therefore written only on success.
                logger.fatal("Exception in SpecialConditionServiceImpl.validateEdits():" + e);
                throw new Exception("Exception in SpecialConditionServiceImpl.validateEdits():" + e.Message, e);
            }
            logger.debug("Exiting SpecialConditionServiceImpl.validateEdits()");
        }

        /// <summary>
        /// Appends exactly one entry to mcsWorkQueueReasonsDtos for each active edit. Forwarded
        /// messages go to apperrorsForwardToHO for FH edits and to appErrorsForwardToIssuer for FI
        /// edits. Validator errors go to Errors.
        /// </summary>
        public void validateForward(AppErrors Errors, AppErrors apperrorsForwardToHO, AppErrors appErrorsForwardToIssuer, SessionContext context, List<PermitRuleParamVo> permitRuleParamVoList, ODSupplementDto odSupplementDto, List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos, List<PermitRuleParamVo> prevPermitRuleParamVoList)
        {
            logger.debug("Entering SpecialConditionServiceImpl.validateForward()");
            try
            {
                char[] separator = new char[] { ODOWConstants.Seperator };

                // Only FH and FI edits are read; screen -1 is passed instead of a screen id.
                var mcsPermitEditsDtos = GetMcsPermitEditsDtoByPermit(context.PermitCd, odSupplementDto.PermitDefSeqNbr, new string[] { "FH", "FI" }, -1);

                // The previous supplement is looked up only when there are edits and the
                // supplement type is "CPR", compared case-insensitively.
                if (mcsPermitEditsDtos.Count > 0 && StringUtil.equalsIgnoreCase(odSupplementDto.SuppTypeInd, "CPR"))
                {
                    ODSupplementDto oldodSupplementDto = odowServiceLocator.getODSupplementService().getPrevsupplement(odSupplementDto.AccountNbr, odSupplementDto.PermitCode, odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr, odSupplementDto.PermitMm, odSupplementDto.SuppNbr);
                    List<McsPermitRuleparamDto> mcsPermitRuleparamDtosPrev = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamBypermit(oldodSupplementDto.PermitCode, oldodSupplementDto.PermitDefSeqNbr, ODOWConstants.Status.ACTIVATE);

                    // Runs before the loop, with the previous supplement definition's active
                    // parameters, ahead of every comparison that reads prevPermitRuleParamVoList.
                    ValidatePermitRuleParamVo(prevPermitRuleParamVoList, mcsPermitRuleparamDtosPrev);
                }

                foreach (PermitEditsDtoVo permitEditsDtoVo in mcsPermitEditsDtos)
                {
                    
                    if (permitEditsDtoVo.EditStatus == "A")
                    {
                        bool errorho = false;
                        bool errorissuer = false;
                        bool errorPermit = false;
                        if (permitEditsDtoVo.EditType == "FH")
                        {
                            // Null screen and control lists are passed here, unlike validateEdits.
                            Errors.addAppErrors(ValidatePermitDynamicCode(permitEditsDtoVo.PermitCd, permitEditsDtoVo.PermitSeqNbr, null, null, permitEditsDtoVo.DynamicCode, permitRuleParamVoList, out errorho));
                            if (!errorho)
                            {
                                Errors.addAppErrors(ValidatePermitRuleSet(permitEditsDtoVo.RulesetId, permitEditsDtoVo.RulesetVersion, permitRuleParamVoList, out errorho));
                            }
                            // errorPermit mirrors whichever type flag was computed, so the code
                            // after the type branches does not depend on the type.
                            errorPermit = errorho;
                        }
                        else if (permitEditsDtoVo.EditType == "FI")
                        {
                            Errors.addAppErrors(ValidatePermitDynamicCode(permitEditsDtoVo.PermitCd, permitEditsDtoVo.PermitSeqNbr, null, null, permitEditsDtoVo.DynamicCode, permitRuleParamVoList, out errorissuer));
                            if (!errorissuer)
                            {
                                Errors.addAppErrors(ValidatePermitRuleSet(permitEditsDtoVo.RulesetId, permitEditsDtoVo.RulesetVersion, permitRuleParamVoList, out errorissuer));
                            }
                            errorPermit = errorissuer;
                        }
                        
                        // The reason is added before the change check. Its value is YES when the
                        // edit failed and NO otherwise. An active edit of another type also gets
                        // NO, since its flags stay false.
                        mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto() { ReasonEnText = permitEditsDtoVo.MessageDisplayE, ReasonFrText = permitEditsDtoVo.MessageDisplayF, ReasonValue = errorPermit ? Constants.YES : Constants.NO });
                        // A failed edit on a CPR supplement is forwarded only if some parameter it
                        // depends on differs from the previous supplement.
                        if (errorPermit && StringUtil.equalsIgnoreCase(odSupplementDto.SuppTypeInd, "CPR"))
                        {
                            bool isChanged = false;
                            // The dynamic-code parameter names are checked first, matched by
                            // ParamName in both lists.
                            if (StringUtil.isNotBlank(permitEditsDtoVo.DynamicCode) && StringUtil.isNotBlank(permitEditsDtoVo.DynamicCodeParams))
                            {
                                foreach (string paramName in permitEditsDtoVo.DynamicCodeParams.Split(separator, StringSplitOptions.RemoveEmptyEntries).ToList())
                                {
                                    PermitRuleParamVo permitRuleParamNewVo = permitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                    PermitRuleParamVo permitRuleParamPrevVo = prevPermitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                    if (permitRuleParamPrevVo != null)
                                    {
                                        // Values are compared case-insensitively. A name missing
                                        // from the previous list counts as changed, and the first
                                        // change ends the scan.
                                        if (StringUtil.equalsIgnoreCase(permitRuleParamNewVo.ParamValue, permitRuleParamPrevVo.ParamValue))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            isChanged = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        isChanged = true;
                                        break;
                                    }
                                }
                            }

                            // Only when no named parameter changed are the ruleset's rule
                            // parameters checked, by distinct ParamId.
                            if (!isChanged)
                            {
                                foreach (int paramId in odowDaoFactory.GetMcsPermitRuleDao().GetPermitRuleByRuleSet(permitEditsDtoVo.RulesetId, permitEditsDtoVo.RulesetVersion).Select(a => a.ParamId).Distinct().ToList())
                                {
                                    PermitRuleParamVo permitRuleParamNewVo = permitRuleParamVoList.Where(a => a.ParamId == paramId).FirstOrDefault();
                                    PermitRuleParamVo permitRuleParamPrevVo = prevPermitRuleParamVoList.Where(a => a.ParamId == paramId).FirstOrDefault();
                                    if (permitRuleParamPrevVo != null)
                                    {
                                        // Same rule as the name-based scan: a differing value, or
                                        // an id absent from the previous list, counts as a change.
                                        if (StringUtil.equalsIgnoreCase(permitRuleParamNewVo.ParamValue, permitRuleParamPrevVo.ParamValue))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            isChanged = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        isChanged = true;
                                        break;
                                    }
                                }
                            }

                            // For example, a failed FH edit with parameter P1 equal to 3.5 both
                            // before and now, and unchanged ruleset parameters, keeps isChanged
                            // false. Its reason becomes APPROVED and no forward message is added.
                            // If P1 were 4.0 now, the message would go to apperrorsForwardToHO
                            // instead.
                            if (!isChanged)
                            {
                                // The last reason with the same English text, the one just added
                                // for this edit, is marked approved.
                                mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == permitEditsDtoVo.MessageDisplayE).LastOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                            }
                            else
                            {
                                // Only one of the two flags can be true here, so each message
                                // lands in exactly one forward collection.
                                if (errorho)
                                {
                                    var value = context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitEditsDtoVo.MessageDisplayE : permitEditsDtoVo.MessageDisplayF;
                                    apperrorsForwardToHO.addAppError(value);
                                }
                                if (errorissuer)
                                {
                                    var value = context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitEditsDtoVo.MessageDisplayE : permitEditsDtoVo.MessageDisplayF;
                                    appErrorsForwardToIssuer.addAppError(new AppError(value, false));
                                }
                            }
                        }
                        else
                        {
                            // Non-CPR supplements route failures directly without a change check;
                            // an edit that passed adds nothing here.
                            if (errorho)
                            {
                                var value = context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitEditsDtoVo.MessageDisplayE : permitEditsDtoVo.MessageDisplayF;
                                apperrorsForwardToHO.addAppError(value);
                            }
                            if (errorissuer)
                            {
                                var value = context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitEditsDtoVo.MessageDisplayE : permitEditsDtoVo.MessageDisplayF;
                                appErrorsForwardToIssuer.addAppError(new AppError(value, false));
                            }
                        }                        
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are wrapped the same way as in validateEdits, so the exit debug line is
                // written only on success.
                logger.fatal("Exception in SpecialConditionServiceImpl.validateForward():" + e);
                throw new Exception("Exception in SpecialConditionServiceImpl.validateForward():" + e.Message, e);
            }
            logger.debug("Exiting SpecialConditionServiceImpl.validateForward()");
        }
    }
}
