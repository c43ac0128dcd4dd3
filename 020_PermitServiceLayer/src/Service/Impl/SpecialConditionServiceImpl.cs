/*
 * Evaluates permit rule sets against caller-supplied parameter values and stores new rule-set
 * versions, with thin reads of rule parameters and permit conditions. ValidatePermitRuleSet loads
 * a set's rules and parameter definitions and matches the supplied values to those definitions by
 * id or name. It then checks each rule by parsing both sides according to the parameter's DataType
 * and applying the rule's operator code, folds rule results into group results, and folds the
 * groups into one verdict. insertRuleSet writes the layout that validation reads back: a new
 * ruleset version row, then rules whose ParamJoin holds the in-group join on all but each group's
 * last rule, and the join to the next group on that last rule. The rule-param reads and
 * ValidatePermitRuleSet log entry and exit, and rethrow failures as a plain Exception that keeps
 * the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenServiceLayer.service.Impl;

using PermitDataLayer.Dao;
using PermitGenUtil;
using PermitGenUtil.Util;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl : SpecialConditionService
    {
        /// <summary>
        /// Returns the DAO's rule parameter list for a permit code and sequence unchanged; any
        /// failure is logged as fatal and rethrown as a new Exception whose message appends the
        /// original message.
        /// </summary>
        public List<McsPermitRuleparamDto> GetPermitRuleparamBypermit(string permitcode, int permitsequence)
        {
            logger.debug("Entering PermitRuleparamServiceImpl.GetPermitRuleparamBypermit()");
            List<McsPermitRuleparamDto> McsPermitRuleparamDtoList = null;
            try
            {
                McsPermitRuleparamDtoList = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamBypermit(permitcode, permitsequence);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PermitRuleparamServiceImpl.GetPermitRuleparamBypermit():" + exception);
                throw new Exception("Exception in PermitRuleparamServiceImpl.GetPermitRuleparamBypermit():" + exception.Message, exception);
            }
            logger.debug("Exiting PermitRuleparamServiceImpl.GetPermitRuleparamBypermit()");
            return McsPermitRuleparamDtoList;
        }

        /// <summary>
        /// Same as the two-argument overload, but passes status on to the DAO so the filtering by
        /// status happens there.
        /// </summary>
        public List<McsPermitRuleparamDto> GetPermitRuleparamBypermit(string permitcode, int permitsequence,string status)
        {
            logger.debug("Entering PermitRuleparamServiceImpl.GetPermitRuleparamBypermit()");
            List<McsPermitRuleparamDto> McsPermitRuleparamDtoList = null;
            try
            {
                McsPermitRuleparamDtoList = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamBypermit(permitcode, permitsequence, status);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PermitRuleparamServiceImpl.GetPermitRuleparamBypermit():" + exception);
                throw new Exception("Exception in PermitRuleparamServiceImpl.GetPermitRuleparamBypermit():" + exception.Message, exception);
            }
            logger.debug("Exiting PermitRuleparamServiceImpl.GetPermitRuleparamBypermit()");
            return McsPermitRuleparamDtoList;
        }

        /// <summary>
        /// Finds the supplied value for the rule's ParamId and compares it with the rule's stored
        /// value under the rule's operator code. Supplied entries must already carry ParamId and
        /// DataType, which ValidatePermitRuleParamVo fills in first; a rule matching no entry
        /// throws ArgumentException, which ValidatePermitRuleSet rewraps.
        /// </summary>
        private bool ValidatePermitRule(McsPermitRuleDto PermitRuleDtoObj, List<PermitRuleParamVo> permitRuleParamVoList)
        {
            bool isvalid = false;
            // If several supplied entries share the ParamId, the first one wins.
            PermitRuleParamVo permitRuleParamVoObj = permitRuleParamVoList.Where(a => a.ParamId == PermitRuleDtoObj.ParamId).FirstOrDefault();
            if (permitRuleParamVoObj == null)
                throw new ArgumentException("parameter missing");
            isvalid = SpecialConditionServiceImpl.ComparePermitParam(permitRuleParamVoObj, PermitRuleDtoObj.ParamValue, PermitRuleDtoObj.ParamOper);
            return isvalid;
        }

        /// <summary>
        /// Parses the supplied value and the rule value into the same type, chosen by the
        /// parameter's DataType ignoring case, then compares them. Parse failures from Convert
        /// propagate as exceptions, and an unrecognised DataType yields false.
        /// </summary>
        private static bool ComparePermitParam(PermitRuleParamVo param, string rulevalue, int ParameterOperator)
        {
            bool result = false;

            switch (param.DataType.ToUpper())
            {
                // BOOLEAN ignores the operator code and only tests equality, so a rule with code 6
                // still passes when the values match. Convert.ToBoolean accepts "true" or "false"
                // in any case and throws FormatException on text such as "1".
                case "BOOLEAN":

                    bool bparamValue = Convert.ToBoolean(param.ParamValue);
                    bool brulevalue = Convert.ToBoolean(rulevalue);
                    result = bparamValue == brulevalue;
                    break;

                case "DECIMAL":
                case "DOUBLE":

                    decimal dparamValue = Convert.ToDecimal(param.ParamValue);
                    decimal drulevalue = Convert.ToDecimal(rulevalue);
                    // DOUBLE is compared as decimal, and the decimal overload supports "6"
                    // (not equal).
                    result = Compare(dparamValue, drulevalue, ParameterOperator);
                    break;

                case "INT":

                    int iparamValue = Convert.ToInt32(param.ParamValue);
                    int irulevalue = Convert.ToInt32(rulevalue);
                    // INT, LONG and SHORT all widen to the Int64 overload.
                    result = Compare(iparamValue, irulevalue, ParameterOperator);
                    break;

                case "LONG":
                    long lparamValue = Convert.ToInt64(param.ParamValue);
                    long lrulevalue = Convert.ToInt64(rulevalue);
                    result = Compare(lparamValue, lrulevalue, ParameterOperator);
                     break;

                case "SHORT":
                    short sparamValue = Convert.ToInt16(param.ParamValue);
                    short srulevalue = Convert.ToInt16(rulevalue);
                    result = Compare(sparamValue, srulevalue, ParameterOperator);
                    break;

                // TEXT always ignores case, and string.Compare with true uses the current culture,
                // so "abc" compared with "ABC" under code 1 is true.
                case "TEXT":
                    result =  Compare(param.ParamValue, rulevalue, ParameterOperator,true);
                    break;

                 default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Applies the operator code to two integers; for example, 7 against 5 is true with code 4
        /// and false with code 3.
        /// </summary>
        private static bool Compare(Int64 paramvalue, Int64 rulevalue, int ParameterOperator)
        {
            bool result = false;

            // Operator codes: 1 equal, 2 greater, 3 less, 4 greater or equal, 5 less or equal,
            // 6 not equal. Any other code gives false.
            switch (ParameterOperator.ToString())
            {
                case "1": //EQ
                    result = paramvalue == rulevalue;
                    break;
                case "2": //GT
                    result = paramvalue > rulevalue;
                    break;
                case "3": //LT
                    result = paramvalue < rulevalue;
                    break;
                case "4": //GTE
                    result = paramvalue >= rulevalue;
                    break;
                case "5": //LTE
                    result = paramvalue <= rulevalue;
                    break;
                case "6": //NE
                    result = paramvalue != rulevalue;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Maps the sign of string.Compare onto the operator codes, so the ordering is lexical:
        /// "10" against "9" with code 2 is false because '1' sorts before '9'.
        /// </summary>
        private static bool Compare(string paramvalue, string rulevalue, int ParameterOperator, bool ignorecase)
        {
            bool result = false;
            int cmpvalue = string.Compare(paramvalue, rulevalue, ignorecase);
            switch (ParameterOperator.ToString())
            {
                case "1": //EQ
                    result = cmpvalue == 0;
                    break;
                case "2": //GT
                    result = cmpvalue > 0;
                    break;
                case "3": //LT
                    result = cmpvalue < 0;
                    break;
                case "4": //GTE
                    // Equivalent to cmpvalue >= 0.
                    result = (cmpvalue > 0 || cmpvalue == 0);
                    break;
                case "5": //LTE
                    result = (cmpvalue < 0 || cmpvalue == 0);
                    break;
                case "6": //NE
                    result = cmpvalue != 0;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Decimal counterpart used for DECIMAL and DOUBLE; decimal holds values such as 0.1
        /// exactly, so "0.1" against "0.10" with code 1 is true.
        /// </summary>
        private static bool Compare(decimal paramvalue, decimal rulevalue, int ParameterOperator)
        {
            bool result = false;
            switch (ParameterOperator.ToString())
            {
                case "1": //EQ
                    result = paramvalue == rulevalue;
                    break;
                case "2": //GT
                    result = paramvalue > rulevalue;
                    break;
                case "3": //LT
                    result = paramvalue < rulevalue;
                    break;
                case "4": //GTE
                    result = paramvalue >= rulevalue;
                    break;
                case "5": //LTE
                    result = paramvalue <= rulevalue;
                    break;
                case "6": //NE
                    result = paramvalue != rulevalue;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Splits both strings on "##", dropping empty pieces, and is true when any supplied piece
        /// contains any rule piece as a substring; with ignorecase both sides are uppercased first.
        /// For example, "AB##CD" against "X##C" is true because "CD" contains "C". If either side
        /// yields no pieces, the result is false.
        /// </summary>
        private static bool Contains(string paramvalue, string rulevalue, bool ignorecase)
        {
            var values = rulevalue.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
            return paramvalue.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries).ToList().Any(s1 => (values.Any(s2 => (ignorecase) ? s1.ToUpper().Contains(s2.ToUpper()) : s1.Contains(s2))));
        }

        /// <summary>
        /// True when the trimmed supplied value equals one "##"-separated rule entry exactly; the
        /// rule entries themselves are not trimmed. For example, " pa " against "OH##PA" is true
        /// with ignorecase and false without it.
        /// </summary>
        private static bool In(string paramvalue, string rulevalue, bool ignorecase)
        {
            string rulevaluetemp = (ignorecase) ? rulevalue.ToUpper() : rulevalue;
            string paramvaluetemp = (ignorecase) ? paramvalue.ToUpper() : paramvalue;
            return rulevaluetemp.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries).Contains(paramvaluetemp.Trim());
        }

        /// <summary>
        /// Sets isValid to true only when the rule set id is positive, the set has rules, no
        /// parameter errors are found and the group fold is true; in every other case isValid stays
        /// false. Parameter errors are returned, and matching overwrites fields on the supplied
        /// entries.
        /// </summary>
        public AppErrors ValidatePermitRuleSet(int permitRulesetId, int permitrulesetversion, List<PermitRuleParamVo> permitRuleParamVoList, out bool isValid)
        {
            logger.debug("Entering PermitRulesetServiceImpl.ValidatePermitRuleSet()");
            isValid = false;
            AppErrors appErrors = new AppErrors();
            try
            {
                if (permitRulesetId > 0)
                {
                    List<McsPermitRuleDto> mcsPermitRuleDtolist = odowDaoFactory.GetMcsPermitRuleDao().GetPermitRuleByRuleSet(permitRulesetId,permitrulesetversion);
                    if (mcsPermitRuleDtolist.Count > 0)
                    {
                        // Parameter definitions for all the loaded rules, used to resolve and
                        // check the supplied values.
                        List<McsPermitRuleparamDto> PermitRuleparamDtoList = odowDaoFactory.GetMcsPermitRuleparamDao().GetPermitRuleparamsByRules(mcsPermitRuleDtolist);

                        // Must run before any rule is evaluated, because it fills ParamId and
                        // DataType into supplied entries given only by name, and
                        // ValidatePermitRule and ComparePermitParam depend on both.
                        appErrors.addAppErrors(ValidatePermitRuleParamVo(permitRuleParamVoList, PermitRuleparamDtoList));

                        if (appErrors.size() == 0)
                        {
                            // Groups are evaluated in ascending GroupId order and rules within a
                            // group by RuleSeq, which matches how insertRuleSet lays out
                            // ParamJoin.
                            var result = (from item in mcsPermitRuleDtolist
                                          select item.GroupId).Distinct().OrderBy(a => a);

                            List<Tuple<bool, string>> groupresult = new List<Tuple<bool, string>>();

                            foreach (var groupid in result)
                            {
                                var grouprules = mcsPermitRuleDtolist.Where(a => a.GroupId == groupid)
                                            .OrderBy(a => a.RuleSeq);
                                List<bool> groupresultvalues = new List<bool>();
                                foreach (var rule in grouprules)
                                {
                                    groupresultvalues.Add(ValidatePermitRule(rule, permitRuleParamVoList));
                                }
                                // The group's first rule carries the in-group join and its last
                                // rule carries the join to the next group. In a single-rule group
                                // both are the same value, so that value must also be "1" or "2"
                                // for CheckGroup.
                                bool result2 = CheckGroup(groupresultvalues, 0, grouprules.First().ParamJoin.ToString(), false);
                                string nextjoinvalue = grouprules.Last().ParamJoin.ToString();
                                groupresult.Add(new Tuple<bool, string>(result2, nextjoinvalue));
                            }
                            // For example, group 1 with rules true and false under join "2" gives
                            // false, with next join "1"; group 2 with one rule true under "2"
                            // gives true. The fold is false OR true, so isValid is true.
                            isValid = CheckGroupJoin(groupresult, 0, false);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in PermitRulesetServiceImpl.ValidatePermitRuleSet():" + exception);
                throw new Exception("Exception in PermitRulesetServiceImpl.ValidatePermitRuleSet():" + exception.Message, exception);
            }
            logger.debug("Exiting PermitRulesetServiceImpl.ValidatePermitRuleSet()");
            return appErrors;
        }

        /// <summary>
        /// Resolves each supplied entry to its stored definition and collects errors. Throws
        /// ArgumentException when fewer values are supplied than definitions exist, and reports an
        /// error for an entry whose ParamId is 0 and whose name is blank. An entry that matches no
        /// definition is left unchanged and reported nowhere.
        /// </summary>
        private AppErrors ValidatePermitRuleParamVo(List<PermitRuleParamVo> permitRuleParamVoList, List<McsPermitRuleparamDto> PermitRuleparamDtoList)
        {
            AppErrors appErrors = new AppErrors();

            if (permitRuleParamVoList.Count < PermitRuleparamDtoList.Count)
                throw new ArgumentException("parameter missing");

            foreach (var item in permitRuleParamVoList)
            {
                // A non-zero ParamId is looked up by id only, and the entry's name is not
                // consulted.
                if (item.ParamId != 0)
                {
                    var coll = PermitRuleparamDtoList.Where(a => a.ParamId == item.ParamId);
                    if (coll.Count() != 0)
                    {
                        SetPermitRuleParamVoValue(item, coll.First());
                    }
                }
                else if (StringUtil.isNotEmpty(item.ParamName))
                {
                    // The name lookup trims both sides but is case-sensitive, and the first
                    // matching definition is used.
                    var coll = PermitRuleparamDtoList.Where(a => a.ParamName.Trim() == item.ParamName.Trim());
                    if (coll.Count() != 0)
                    {
                        SetPermitRuleParamVoValue(item, coll.First());
                    }
                }
                else
                {
                    appErrors.addAppError(new AppError("Invalid parameter Id and Name both cannot be blank"));
                }
            }

            // Runs after the first loop, so entries matched by name already carry the definition's
            // ParamId and count as present here. Each definition with no supplied entry adds one
            // error naming it.
            foreach (var item in PermitRuleparamDtoList)
            {
                var coll = permitRuleParamVoList.Where(a => a.ParamId == item.ParamId);
                if (coll.Count() == 0)
                {
                    appErrors.addAppError(new AppError("parameter missing " + "\"" + item.ParamName + "\"" + "."));
                }
            }

            return appErrors;
        }

        /// <summary>
        /// Overwrites the supplied entry's metadata, including ParamId, ParamName and DataType,
        /// with the stored definition; the supplied ParamValue is kept.
        /// </summary>
        private void SetPermitRuleParamVoValue(PermitRuleParamVo permitRuleParamVoObj, McsPermitRuleparamDto permitRuleparamDtoObj)
        {
            permitRuleParamVoObj.ParamId = permitRuleparamDtoObj.ParamId;
            permitRuleParamVoObj.PermitCd = permitRuleparamDtoObj.PermitCd;
            permitRuleParamVoObj.PermitSeqNbr = permitRuleparamDtoObj.PermitSeqNbr;
            permitRuleParamVoObj.ParamName = permitRuleparamDtoObj.ParamName;
            permitRuleParamVoObj.ParamType = permitRuleparamDtoObj.ParamType;
            permitRuleParamVoObj.DataType = permitRuleparamDtoObj.DataType;
            permitRuleParamVoObj.ParamCategory = permitRuleparamDtoObj.ParamCategory;
            permitRuleParamVoObj.ParamDesc = permitRuleparamDtoObj.ParamDesc;
            permitRuleParamVoObj.Status = permitRuleparamDtoObj.Status;
            permitRuleParamVoObj.LastUpdTs = permitRuleparamDtoObj.LastUpdTs;
            permitRuleParamVoObj.LastUpdUserid = permitRuleparamDtoObj.LastUpdUserid;
        }

        /// <summary>
        /// Folds rule results left to right with one join code for the whole group: "1" is OR, "2"
        /// is AND, and anything else throws ArgumentException. At index 0 the first result is
        /// combined with itself, which leaves it unchanged. For example, true, false, true gives
        /// true with "1" and false with "2".
        /// </summary>
        private bool CheckGroup(List<bool> result, int index, string paramjoin, bool previousresult)
        {
            bool currentresult = false;
            if (index == 0)
            {
                previousresult = result[0];
            }
            if (index == result.Count)
            {
                return previousresult;
            }
            else
            {
                switch (paramjoin)
                {
                    case "1":
                        currentresult = result[index] || previousresult;
                        break;
                    case "2":
                        currentresult = result[index] && previousresult;
                        break;
                    default:
                        throw new ArgumentException("Invalid Join Operator");
                }
            }
            return CheckGroup(result, ++index, paramjoin, currentresult);
        }

        /// <summary>
        /// Folds group results left to right, joining each group to the running result with the
        /// code stored on the group before it, with no AND-before-OR precedence. For example,
        /// (true,"2"), (false,"1"), (true,any) gives true AND false = false, then false OR true =
        /// true. With a single group, that group's own join is read at index 0 and must be "1" or
        /// "2".
        /// </summary>
        private bool CheckGroupJoin(List<Tuple<bool, string>> group, int index, bool previousresult)
        {
            bool currentresult = false;
            string paramjoin = null;
            if (index == 0)
            {
                previousresult = group[0].Item1;//default first group item1
                paramjoin = group[index].Item2;//default first group item2
            }
            else
            {
                paramjoin = group[index - 1].Item2;// previous item join
            }
            // At index == Count the previous group's join has been read but is not used, and the
            // running result is returned.
            if (index == group.Count)
            {
                return previousresult;
            }
            else
            {
                switch (paramjoin)
                {
                    case "1":
                        currentresult = group[index].Item1 || previousresult;
                        break;
                    case "2":
                        currentresult = group[index].Item1 && previousresult;
                        break;
                    default:
                        throw new ArgumentException("Invalid Join Operator");
                }
            }
            return CheckGroupJoin(group, ++index, currentresult);
        }


        /// <summary>
        /// Always writes a new version and never updates an existing set in place. A non-positive
        /// rulesetID gets a fresh id from the sequence, and the version is one above the current
        /// maximum for that id. The ruleset row is inserted before its rules and is returned
        /// through the out parameter.
        /// </summary>
        public void insertRuleSet(Int32 rulesetID, string status, string SerializePermitRuleGroupVo, out McsPermitRulesetDto mcsPermitRulesetDto)
        {
            McsPermitRulesetDao McsPermitRulesetDao = odowDaoFactory.GetMcsPermitRulesetDao();
            McsPermitRuleDao McsPermitRuleDao = odowDaoFactory.GetMcsPermitRuleDao();
            SessionContext sessionContext = UtilSettings.SessionContext;
            mcsPermitRulesetDto = new McsPermitRulesetDto();
            mcsPermitRulesetDto.LastUpdTs = System.DateTime.Now;
            mcsPermitRulesetDto.LastUpdUserid = sessionContext.UserId.ToUpper().Trim(); ;
            mcsPermitRulesetDto.RulesetDesc = String.Empty;
            mcsPermitRulesetDto.OfficeId = sessionContext.OfficeId;
            mcsPermitRulesetDto.RulesetId = rulesetID;

            if (mcsPermitRulesetDto.RulesetId <= 0)
            {
                mcsPermitRulesetDto.RulesetId = McsPermitRulesetDao.getPERMIT_RULESET_ID_SEQUENCE();
            }

            mcsPermitRulesetDto.RulesetVersion = McsPermitRulesetDao.getMaxVersion(mcsPermitRulesetDto.RulesetId) + 1;
            mcsPermitRulesetDto.Status = status;

            McsPermitRulesetDao.insertMcsPermitRulesetDto(mcsPermitRulesetDto);

            List<PermitRuleGroupVo> PermitRuleGroupVos = new List<PermitRuleGroupVo>();

            // A blank payload inserts only the ruleset row; otherwise the string is Base64-decoded
            // and deserialized into the group list.
            if (!StringUtil.isBlank(SerializePermitRuleGroupVo))
            {
                TempSerializablePermitRuleGroupVo tempSerializablePermitRuleGroupVo = new TempSerializablePermitRuleGroupVo();
                tempSerializablePermitRuleGroupVo = AppUtil.DeSerializeObject<TempSerializablePermitRuleGroupVo>(new Base64Decoder().GetDecoded(SerializePermitRuleGroupVo), tempSerializablePermitRuleGroupVo);
                PermitRuleGroupVos = tempSerializablePermitRuleGroupVo.PermitRuleGroupVos;
            }

            foreach (var item in PermitRuleGroupVos)
            {
                //Insert Rules
                var PermitRuleDtoVOList = item.PermitRuleDtoVOList.OrderBy(a => a.RuleSeq);

                int count = PermitRuleDtoVOList.Count();

                int i = 0;
                foreach (var ruleitem in PermitRuleDtoVOList)
                {
                    i++;
                    McsPermitRuleDto mcsPermitRuleDto = new McsPermitRuleDto();

                    mcsPermitRuleDto.GroupId = item.GroupId;
                    // All rules except the group's last store the group's in-group operator as
                    // their join, and the last stores the join to the next group. For example,
                    // three rules with ParamOper 2 and ParamJoin "1" are stored with joins "2",
                    // "2", "1", which validation reads as AND inside the group and OR to the next.
                    if (i == count)
                    {
                        mcsPermitRuleDto.ParamJoin = item.ParamJoin;
                    }
                    else
                    {
                        mcsPermitRuleDto.ParamJoin = item.ParamOper.ToString();
                    }
                    mcsPermitRuleDto.LastUpdTs = System.DateTime.Now;
                    mcsPermitRuleDto.LastUpdUserid = sessionContext.UserId.ToUpper().Trim();
                    mcsPermitRuleDto.OfficeId = sessionContext.OfficeId;
                    mcsPermitRuleDto.ParamId = ruleitem.ParamId;
                    mcsPermitRuleDto.ParamOper = ruleitem.ParamOper;
                    mcsPermitRuleDto.ParamValue = ruleitem.ParamValue;
                    // Each rule gets its own id from the rule sequence and is tied to the new
                    // ruleset id and version.
                    mcsPermitRuleDto.RuleId = McsPermitRuleDao.getPermitRuleIdSequence();
                    mcsPermitRuleDto.RuleSeq = ruleitem.RuleSeq;
                    mcsPermitRuleDto.RulesetId = mcsPermitRulesetDto.RulesetId;
                    mcsPermitRuleDto.RulesetVersion = mcsPermitRulesetDto.RulesetVersion;
                    McsPermitRuleDao.insertMcsPermitRuleDto(mcsPermitRuleDto);
                }
            }
        }

        /// <summary>
        /// Passes straight through to the DAO, with no logging or exception wrapping.
        /// </summary>
        public List<PermitConditionsDtoVo> GetMcsPermitConditionsDtosByPermit(string permitCode, int permitSeqNbr,string cndCategory)
        {
            return odowDaoFactory.GetMcsPermitConditionsDao().GetMcsPermitConditionsDtosByPermit(permitCode, permitSeqNbr,cndCategory);
        }
    }
}
