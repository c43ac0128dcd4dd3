/*
 * Saves and selects the conditions attached to a permit supplement. insertMcsPermitOdowCondDtos
 * stamps each condition with the session's permit keys, inserts the conditions in chunks inside
 * one transaction, logs before and after images and sets the supplement's TariffF.
 * executeRuleForDefaultCondSelection loads the permit's candidate conditions and sets their
 * DeleteChk, DeleteChkR and DeleteChkE flags through rule validation and through helpers chosen by
 * the permit definition's option type. It then converts, merges, fills placeholders and numbers
 * them. The flags must be final before PermitConditionsDtoVoToMcsPermitOdowCondDto turns them into
 * apply flags. substituteCond rewrites "Condition N" references from RowSeqNbr to list position.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using PermitDataLayer.Dao;
using GenServiceLayer.Util;
using PermitGenUtil.Util;
using XmlCollectionElement = PermitGenUtil.Util.SpecConditionConstants.XmlValidation.XmlCollectionElement;
using ExecutionType = PermitGenUtil.Util.SpecConditionConstants.XmlValidation.ExecutionType;
using ActionType = PermitGenUtil.Util.SpecConditionConstants.XmlValidation.ActionType;
using PermitServiceLayer.Util;
using ActivityType = GenUtil.Util.OO.ODOWConstants.ActivityCodes;



namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Has no instance fields. Every DAO and service it uses is reached through odowDaoFactory or
    /// odowServiceLocator, so each call builds its own working lists and keeps no state between
    /// calls.
    /// </summary>
    public class McsPermitOdowCondServiceImpl : McsPermitOdowCondService
    {
        #region Variables
        /// <summary>
        /// Static and shared by all instances. Each public method writes debug lines on entry and
        /// exit. It writes a fatal line before a DbException is wrapped and rethrown.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitOdowCondServiceImpl));
        #endregion Variables

        #region insertMcsPermitOdowCondDto
        /// <summary>
        /// Writes the given conditions for the permit and supplement held in context, then marks
        /// that supplement and logs the activity, all in one transaction. The caller's key fields
        /// are ignored, because each one is overwritten from context. A null list throws before the
        /// first insert. That exception is not a DbException, so it leaves the method unwrapped.
        /// </summary>
        public void insertMcsPermitOdowCondDtos(List<McsPermitOdowCondDto> mcsPermitOdowCondDtos, SessionContext context, string remoteAddress,string programGrpInd)
        {
            logger.debug("Entering McsPermitOdowCondServiceImpl.insertMcsPermitOdowCondDto()");
            TransLog transLog = new TransLog();
            // Read-committed isolation, with a timeout that TimeSpan(0, minutes, 0) builds from
            // the configured number of minutes. A setting of 5 gives a five-minute limit before
            // the transaction aborts.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            // Required joins an ambient transaction when the caller already has one. In that case
            // nothing is committed until the outer scope also completes.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    
                   
                    foreach (McsPermitOdowCondDto mcsPermitOdowCondDto in mcsPermitOdowCondDtos)
                    {
                        // All rows end up under the same permit, supplement, office and user,
                        // taken from context. LastUpdTs is the local time at the moment each row
                        // is stamped.
                        mcsPermitOdowCondDto.AccountNbr = context.getPermitAccountNo();
                        mcsPermitOdowCondDto.PermitCd = context.getPermitCd();
                        mcsPermitOdowCondDto.PermitCcyy = context.getPermitCcYy();
                        mcsPermitOdowCondDto.SeqNbr = context.PermitSupSeqNo;
                        mcsPermitOdowCondDto.SupNbr = context.SupplementNbr;
                        mcsPermitOdowCondDto.LastUpdTs = DateTime.Now;
                        mcsPermitOdowCondDto.LastUpdUserid = context.getUserId();
                        mcsPermitOdowCondDto.OfficeId = context.OfficeId;
                        mcsPermitOdowCondDto.PermitMm = context.PermitMm;
                        // A CondId of 0 marks a condition that has no id yet. It gets the next
                        // value from the conditions sequence and starts at version 1. A row that
                        // already has an id keeps its CondId and CondVersion.
                        if (mcsPermitOdowCondDto.CondId == 0)
                        {
                            mcsPermitOdowCondDto.CondId = odowDaoFactory.GetMcsPermitConditionsDao().getPERMIT_CONDITIONS_ID_SEQUENCE();
                            mcsPermitOdowCondDto.CondVersion = 1;
                        }
                            // CondUid is set to 1 for every row, whether its id is new or
                            // existing.
                            mcsPermitOdowCondDto.CondUid = 1;
                    }

                    // Runs once per record. Pass x sends the chunk that starts at x*90 and writes
                    // one after image for record x. With 200 records, passes 0, 1 and 2 insert
                    // rows 0–89, 90–179 and 180–199. Passes 3 to 199 find an empty chunk and only
                    // write their log line, so every record still gets its own after image.
                    for (int x = 0; x < mcsPermitOdowCondDtos.Count; x++)
                    {
                        //Inserting up to 90 records only due to Oracle inserts fail with large number of records (>90)
                        if (mcsPermitOdowCondDtos.Skip(x * 90).Take(90).ToList().Count > 0)
                        {

                            // The chunk is built a second time here. The check above only decides
                            // whether the DAO is called, so the DAO never gets an empty list.
                            odowDaoFactory.getMcsPermitOdowCondDao().insertMcsPermitOdowCondDtoList(mcsPermitOdowCondDtos.Skip(x * 90).Take(90).ToList());
                        }
                        // The log line for record x comes from getString() on that DTO, after its
                        // keys and ids were stamped above.
                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_COND, DBOperations.INSERT, DBTransLogTypeConstants.AFTER_IMAGE, programGrpInd, mcsPermitOdowCondDtos[x].getString());
                    }
                    int accountNbr = context.PermitAccountNo;
                    string permitCd = context.PermitCd;
                    short permitCcyy = context.PermitCcYy;
                    short permitMM = context.PermitMm;
                    int supNbr = context.PermitSupSeqNo;
                    short seqNbr = context.SupplementNbr;

                    // The supplement is read twice on purpose. This first copy is logged as the
                    // before image and never changed. The second copy is edited and written, so
                    // the before image cannot pick up the new values.
                    ODSupplementDto beforeUpd = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCd, permitCcyy, supNbr, seqNbr, permitMM);
                    int transId = context.getTransectionId();
                    transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_ODOW_SUP, DBOperations.UPDATE, DBTransLogTypeConstants.BEFORE_IMAGE, programGrpInd, beforeUpd.getString());
                    ODSupplementDto afterUpd = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCd, permitCcyy, supNbr, seqNbr, permitMM);
                    afterUpd.LastUpdTs = DateTime.Now;
                    afterUpd.LastUpdUserId = context.UserId;
                    afterUpd.OfficeId = context.OfficeId;
                    // TariffF is set to Constants.YES on the supplement that the new conditions
                    // belong to. The audit fields are refreshed from context in the same update.
                    afterUpd.TariffF = Constants.YES;
                    odowDaoFactory.getODSupplementDao().updateSupplementDto(afterUpd);
                    transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_ODOW_SUP, DBOperations.UPDATE, DBTransLogTypeConstants.AFTER_IMAGE, programGrpInd, afterUpd.getString());
                    ActivityLog activityLog = new ActivityLog();
                    // Records one CONDITIONS activity for the whole batch, not one per condition.
                    // The empty string fills the argument that comes before PermitMm.
                    activityLog.addActivityToLog(Convert.ToChar(AppType.OO), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), remoteAddress, ActivityType.CONDITIONS,
                                                                         context.getPermitAccountNo(), context.SupplementNbr, context.PermitCd, context.PermitCcYy, context.PermitSeqNbr, context.PermitSupSeqNo,
                                                                         context.ApplNbr, context.PermitNo, context.PermitCategory, "", context.PermitMm);
                    // Reached only when every insert, log and update above has returned. If any
                    // step throws first, the scope is disposed without Complete and the
                    // transaction it controls rolls back.
                    scope.Complete();

                }
                
                catch (DbException ex)
                {
                    logger.fatal("Exception in McsPermitOdowCondDaoSql.insertMcsPermitOdowCondDto()-Data[" + StringUtil.InvokeMethods(mcsPermitOdowCondDtos)
                         + "]:" + ex.Message);
                    throw new Exception("Exception in McsPermitOdowCondDaoSql.insertMcsPermitOdowCondDto():" + ex.Message, ex);
                }
            }
            // Not reached when an exception leaves the scope, so a missing exit line in the log
            // marks a failed call.
            logger.debug("Exiting McsPermitOdowCondServiceImpl.insertMcsPermitOdowCondDto()");
        }
        #endregion


        #region getMcsPermitOdowCondDtos
        /// <summary>
        /// Reads the saved conditions for one permit supplement. permitCcyy and supNbr are narrowed
        /// with Convert.ToInt16, which throws OverflowException for values outside −32768..32767.
        /// That exception is not a DbException and is not wrapped. The empty list set first is
        /// always replaced by the DAO result or left behind by a throw.
        /// </summary>
        public List<McsPermitOdowCondDtoVo> getMcsPermitOdowCondDtos(int accountNbr, int permitCcyy, string permitCd, int seqNbr, int supNbr, short permitMM,int permitSeqNbr)
        {
            logger.debug("Entering McsPermitOdowCondServiceImpl.getMcsPermitOdowCondDto()");
            List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtos = new List<McsPermitOdowCondDtoVo>();
            try
            {
                mcsPermitOdowCondDtos = odowDaoFactory.getMcsPermitOdowCondDao().getMcsPermitOdowCondDtos(accountNbr, Convert.ToInt16(permitCcyy), permitCd, seqNbr, Convert.ToInt16(supNbr), permitMM, permitSeqNbr);
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsPermitOdowCondServiceImpl.getMcsPermitOdowCondDto():" + ex.Message);
                throw new Exception("Exception in McsPermitOdowCondServiceImpl.getMcsPermitOdowCondDto():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPermitOdowCondServiceImpl.getMcsPermitOdowCondDto()");
            return mcsPermitOdowCondDtos;
        }
        #endregion

        /// <summary>
        /// Resolves the numeric condition id linked to the given PRISM condition id string through
        /// the conditions DAO. Database errors are logged and rethrown wrapped, as in the other
        /// read methods.
        /// </summary>
        public int getcondiIdForSingleTrip(string prismcondId)
        {
            logger.debug("Entering McsPermitOdowCondServiceImpl.getcondiIdForSingleTrip()");
            int cond_id = 0;
            try
            {
                cond_id = PermitDataLayer.Dao.odowDaoFactory.GetMcsPermitConditionsDao().getcondiIdForSingleTrip(prismcondId);

            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsPermitOdowCondServiceImpl.getcondiIdForSingleTrip():" + ex.Message);
                throw new Exception("Exception in McsPermitOdowCondServiceImpl.getcondiIdForSingleTrip():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPermitOdowCondServiceImpl.getcondiIdForSingleTrip()");
            return cond_id;
        }

        /// <summary>
        /// Renumbers references inside each item's English and French text. A reference "Condition
        /// N" is read as a RowSeqNbr and becomes "Condition K", where K is that item's index in
        /// this list + 1 + fixNbrOfCond. Example: items with RowSeqNbr 5, 7 and 9, fixNbrOfCond 3,
        /// and text "see Condition 9". Item 9 is at index 2, so the text becomes "see Condition 6".
        /// The items are changed in place.
        /// </summary>
        public void substituteCond(List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos, int fixNbrOfCond)
        {
            string enFormatedTxt = string.Empty;
            string frFormatedTxt = string.Empty;
            foreach (McsPermitOdowCondDtoVo mcsPermitOdowCondDtoVo in mcsPermitOdowCondDtoVos)
            {
                string regexPattern = string.Empty;
                int index = 1;
                //substitute English Text;
                regexPattern = "Condition[\\s][\\d][\\d]*";
                MatchCollection matches = Regex.Matches(mcsPermitOdowCondDtoVo.EnText, regexPattern, RegexOptions.Multiline);
                // Before any rewrite, the match list is fixed from the text as it was. Working
                // backwards keeps the stored Index of each earlier match correct, even when a
                // replacement number has a different length.
                for (int i = matches.Count - 1; i >= 0; i--)
                {
                    // The number is taken as the second whitespace-separated token of the match.
                    string value = matches[i].Value.ToString().Split((char[])null)[index].Trim();
                    // Several items with the same RowSeqNbr resolve to the first one in list
                    // order.
                    IEnumerable<McsPermitOdowCondDtoVo> items = mcsPermitOdowCondDtoVos.Where(a => a.RowSeqNbr == Convert.ToInt32(value));
                    int replaceNbr = 0;
                    if (items.Count() > 0)
                    {
                        // Gives that item's position in the whole list, so the new number follows
                        // list order, not the old RowSeqNbr.
                        replaceNbr = mcsPermitOdowCondDtoVos.IndexOf(items.FirstOrDefault());
                    }

                    // A number with no matching RowSeqNbr leaves the reference text as it is.
                    if (items.Count() > 0)
                    {
                        // The rewritten reference always uses a single space, even if the original
                        // match had a tab or another whitespace character between the word and the
                        // number.
                        enFormatedTxt = "Condition ";
                        // Only this match is rewritten, at its own position. Matches are taken
                        // from last to first, so earlier positions stay valid.
                        mcsPermitOdowCondDtoVo.EnText = mcsPermitOdowCondDtoVo.EnText.Remove(matches[i].Index, matches[i].Length).Insert(matches[i].Index, enFormatedTxt + (replaceNbr + 1 + fixNbrOfCond).ToString());

                    }
                }

                //substitute French Text;
                index = 1;
                regexPattern = "Condition[\\s][\\d][\\d]*";
                // Same pass for French. The French text is searched for the English word
                // "Condition", so French references must use that spelling to be renumbered.
                matches = Regex.Matches(mcsPermitOdowCondDtoVo.FrText, regexPattern, RegexOptions.Multiline);
                for (int i = matches.Count - 1; i >= 0; i--)
                {
                    string value = (matches[i].Value.ToString().Split((char[])null)[index]).Trim();
                    IEnumerable<McsPermitOdowCondDtoVo> items = mcsPermitOdowCondDtoVos.Where(a => a.RowSeqNbr == Convert.ToInt32(value));
                    int replaceNbr = 0;
                    if (items.Count() > 0)
                    {
                        replaceNbr = mcsPermitOdowCondDtoVos.IndexOf(items.FirstOrDefault());
                    }

                    if (items.Count() > 0)
                    {
                        frFormatedTxt = "Condition ";
                        mcsPermitOdowCondDtoVo.FrText = mcsPermitOdowCondDtoVo.FrText.Remove(matches[i].Index, matches[i].Length).Insert(matches[i].Index, frFormatedTxt + (replaceNbr + 1 + fixNbrOfCond).ToString());
                    }
                }
            }

        }

        /// <summary>
        /// Reads the conditions across the supplements of one permit through the DAO. It logs and
        /// wraps DbException in the same way as getMcsPermitOdowCondDtos.
        /// </summary>
        public List<McsPermitOdowCondDtoVo> getMcsPermitOdowCondDtoVosForAllSup(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short permitMm, short supNbr)
        {
            logger.debug("Entering McsPermitOdowCondServiceImpl.getMcsPermitOdowCondDtoVosForAllSup()");
            List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtos = new List<McsPermitOdowCondDtoVo>();
            try
            {
                mcsPermitOdowCondDtos = odowDaoFactory.getMcsPermitOdowCondDao().getMcsPermitOdowCondDtoVosForAllSup(accountNbr, permitCcyy, permitCd, seqNbr, permitMm, supNbr);
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsPermitOdowCondServiceImpl.getMcsPermitOdowCondDtoVosForAllSup():" + ex.Message);
                throw new Exception("Exception in McsPermitOdowCondServiceImpl.getMcsPermitOdowCondDtoVosForAllSup():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPermitOdowCondServiceImpl.getMcsPermitOdowCondDtoVosForAllSup()");
            return mcsPermitOdowCondDtos;
        }

        /// <summary>
        /// Picks the default conditions for the permit in context. It loads the candidates, sets
        /// apply flags per weight type, converts them, merges conditions from a referenced permit,
        /// substitutes placeholders and references, and numbers the rows. The results come back
        /// through the ref lists and the last row count. Async means the ad hoc conditions come
        /// from the AdHocConds argument, not from the permit's definitions.
        /// </summary>
        public void executeRuleForDefaultCondSelection(SessionContext context, bool Async, List<McsPermitOdowCondDtoVo> AdHocConds, string condCategory, ODSupplementDto odSupplementDto, ref List<McsPermitOdowCondDtoVo> McsPermitOdowCondDtosStandardForReturn, ref List<McsPermitOdowCondDtoVo> McsPermitOdowCondDtosNonStandardForReturn, ref List<McsPermitOdowCondDtoVo> McsPermitOdowCondDtosAdHocForReturn, ref int rowSeqNbrForReturn)
        {
            // The candidates are the conditions defined for this permit code and definition
            // sequence in condCategory. ToList gives a local list whose items the steps below
            // change.
            List<PermitConditionsDtoVo> permitConditionsDtoVos = odowServiceLocator.GetSpecialConditionService().GetMcsPermitConditionsDtosByPermit(context.PermitCd, context.PermitSeqNbr, condCategory).ToList(); //Now for Permit, we just deal with the conditions belong to the Permit
            int permitUid = odSupplementDto.getLdUid();
            ODLoadDimensionService lds = odowServiceLocator.getODLoadDimensionService();
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = null;
            // The load dimension record gives the axle set, load chart and referenced VCE number
            // that the later steps use.
            mcsPermitOdowLoadDimDto = lds.fetchLoadDimensionRecord(permitUid);

            // For the VCE category, bridge-formula results pick conditions per weight type. The
            // XML path is resolved with HttpContext.Current, so this branch needs to run inside an
            // HTTP request.
            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                McsPermitBridgeCalcDto mcsPermitBridgeCalcDto = odowServiceLocator.getMcsPermitBridgeCalcService().getBridgeCalcResultDto(mcsPermitOdowLoadDimDto.AxleUid);
                XDocument xDoc = XDocument.Load(HttpContext.Current.Server.MapPath("~/XML/BridgeFormula.xml"));
                List<string> normalconditions = new List<string>();
                List<string> reducedconditions = new List<string>();
                List<string> exceptionalconditions = new List<string>();
                if (mcsPermitBridgeCalcDto != null)
                {
                    IEnumerable<XElement> resultNormal = xDoc.Elements("BridgeFormulaConditions").Elements("R1Factor").Where(a => Convert.ToDouble(a.Element("R1").Value) == 1.05).Elements("Rule").Where(a => mcsPermitBridgeCalcDto.NAgvwr >= Convert.ToDecimal(a.Element("MIN_AGVWR").Value) && mcsPermitBridgeCalcDto.NAgvwr <= Convert.ToDecimal(a.Element("MAX_AGVWR").Value)).Elements("CONDITIONS").Elements("string");
                    IEnumerable<XElement> resultReduced = xDoc.Elements("BridgeFormulaConditions").Elements("R1Factor").Where(a => Convert.ToDouble(a.Element("R1").Value) == 1.05).Elements("Rule").Where(a => mcsPermitBridgeCalcDto.RAgvwr >= Convert.ToDecimal(a.Element("MIN_AGVWR").Value) && mcsPermitBridgeCalcDto.RAgvwr <= Convert.ToDecimal(a.Element("MAX_AGVWR").Value)).Elements("CONDITIONS").Elements("string");
                    IEnumerable<XElement> resultExceptional = xDoc.Elements("BridgeFormulaConditions").Elements("R1Factor").Where(a => Convert.ToDouble(a.Element("R1").Value) == 1.05).Elements("Rule").Where(a => mcsPermitBridgeCalcDto.EAgvwr >= Convert.ToDecimal(a.Element("MIN_AGVWR").Value) && mcsPermitBridgeCalcDto.EAgvwr <= Convert.ToDecimal(a.Element("MAX_AGVWR").Value)).Elements("CONDITIONS").Elements("string");
                    if (resultNormal != null)
                    {
                        // Each string is a PRISM condition id, compared later with PrismCondID.
                        foreach (XElement x in resultNormal)
                        {
                            normalconditions.Add(
                                x.Value
                                );

                        }
                    }
                    if (resultReduced != null)
                    {
                        foreach (XElement x in resultReduced)
                        {
                            reducedconditions.Add(
                                x.Value
                                );

                        }
                    }
                    if (resultExceptional != null)
                    {
                        foreach (XElement x in resultExceptional)
                        {
                            exceptionalconditions.Add(
                                x.Value
                                );

                        }
                    }
                }

                // Every candidate starts with WeightType "N". DeleteChkR and DeleteChkE start as
                // copies of DeleteChk, so all three weight types begin from the same state before
                // the XML lists are applied.
                permitConditionsDtoVos.ForEach(a => { a.WeightType = "N"; a.DeleteChkR = a.DeleteChk; a.DeleteChkE = a.DeleteChk; });




                // A condition listed for the normal band sets DeleteChk. A condition listed for
                // the reduced band sets DeleteChkR, and one listed for the exceptional band sets
                // DeleteChkE. Flags are only switched on here, never off.
                permitConditionsDtoVos.Where(a => normalconditions.Contains(a.PrismCondID)).ToList().ForEach(a => a.DeleteChk = true);
                permitConditionsDtoVos.Where(a => reducedconditions.Contains(a.PrismCondID)).ToList().ForEach(a => a.DeleteChkR = true);
                permitConditionsDtoVos.Where(a => exceptionalconditions.Contains(a.PrismCondID)).ToList().ForEach(a => a.DeleteChkE = true);

            }

            // Two parameter sources are joined into one list. The list feeds the dynamic-code and
            // ruleset checks below, and also supplies the values for the text placeholders near
            // the end.
            List<PermitRuleParamVo> rules_static = new List<PermitRuleParamVo>();
            rules_static = odowServiceLocator.getPermitSpecialFieldService().getPermitRuleParamVo(odSupplementDto); //1st Time, Static
            List<PermitRuleParamVo> rules_common = odowServiceLocator.GetSpecialConditionService().getStaticParameters(context, odSupplementDto);//This is the ones come with every condition
            rules_static.AddRange(rules_common);



            SpecialConditionService scs = odowServiceLocator.GetSpecialConditionService();
            AppErrors appErrors = new AppErrors();

            // Each candidate first gets its escort type. An always-included condition has all
            // three flags set. Any other condition is validated only when parameters exist. With
            // an empty parameter list it keeps the flags it already has.
            foreach (PermitConditionsDtoVo p_r in permitConditionsDtoVos)
            {
                Boolean fail = false;
                setEscorttype(p_r, context);
                if (p_r.AllwaysInclude)
                {
                    p_r.DeleteChk = true;
                    p_r.DeleteChkR = true;
                    p_r.DeleteChkE = true;
                }
                else if (rules_static.Count > 0)
                {
                    // The ruleset check runs only when the dynamic-code check leaves fail false.
                    // Errors from both checks go into appErrors, which this method does not pass
                    // back to the caller.
                    appErrors.addAppErrors(scs.ValidatePermitDynamicCode(context.PermitCd, odSupplementDto.PermitDefSeqNbr, null, null, p_r.DynamicCode, rules_static, out fail)); //Distinguishes permit codes within subtype
                    if (!fail)
                    {
                        appErrors.addAppErrors(scs.ValidatePermitRuleSet(p_r.RulesetID, p_r.RulsetVersion, rules_static, out fail));//2nd Time, Dynamic
                    }


                    // A true result from either check sets all three flags. Flags set earlier are
                    // never cleared here.
                    if (fail)
                    {
                        p_r.DeleteChk = true;
                        p_r.DeleteChkR = true;
                        p_r.DeleteChkE = true;
                    }

                }
                // Split(',') does not trim, so a setting written as "A, B" yields " B", which does
                // not match the code "B". Standard conditions for permit codes outside both lists
                // have all three flags set.
                if (p_r.Category == "S" && !(ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd) || ODOWSettings.ExtendedPermitingDumpSemiTrailersSVC.Split(',').Contains(context.PermitCd))) //NSVC/ESVC Whitelist
                {
                    p_r.DeleteChk = true;
                    p_r.DeleteChkR = true;
                    p_r.DeleteChkE = true;
                }

            }


            // Runs the weight-type checks for VCE permits outside the two listed application
            // codes. It passes the session context stored in ODOWSettings, not the context
            // argument.
            if (context.PermitCategory.Trim().ToUpper() == ODOWConstants.PermitCategory.VCE.ToUpper() && (!ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(context.PermitCd) && !ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd))) //HTA Whitelist
            {
                SetConditionChecksForVCE(permitConditionsDtoVos, appErrors, ODOWSettings.SessionContext, odSupplementDto);
            }

            // Membership depends only on Category, which the later checks do not change.
            // Candidates with a category other than "S", "N" or "A" are left out of every result.
            List<PermitConditionsDtoVo> Std_conds = permitConditionsDtoVos.Where(a => a.Category == "S").ToList();
            List<PermitConditionsDtoVo> NonStd_conds = permitConditionsDtoVos.Where(a => a.Category == "N").ToList();
            List<PermitConditionsDtoVo> Adhoc_conds = permitConditionsDtoVos.Where(a => a.Category == "A").ToList();


            // Property 153 of the permit definition holds the option type. "OPT-1", "OPT-2" and
            // "OPT-3" are compared case-insensitively and choose the check helper.
            string optType = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr).PropertyValue;
            if (StringUtil.equalsIgnoreCase(optType, "OPT-2"))
            {
                SetConditionChecks(permitConditionsDtoVos, appErrors, ODOWSettings.SessionContext, odSupplementDto);
            }

            // This test is independent of the option type, so an OPT-2 permit in either SVC list
            // is checked twice. The SVC helper assigns DeleteChk directly, so it can clear a flag
            // that the OPT-2 pass set.
            if (ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd) || ODOWSettings.LongCombinationVehicleSVC.Split(',').Contains(context.PermitCd))
            {
                SetConditionChecksForSVC(permitConditionsDtoVos, appErrors, ODOWSettings.SessionContext, odSupplementDto);
            }

            if (StringUtil.equalsIgnoreCase(optType, "OPT-3"))
            {
                SetConditionChecksForProject(permitConditionsDtoVos, appErrors, ODOWSettings.SessionContext, odSupplementDto);
            }
            if (StringUtil.equalsIgnoreCase(optType, "OPT-1"))
            {
                SetConditionChecksForSingle(permitConditionsDtoVos, appErrors, ODOWSettings.SessionContext, odSupplementDto);
            }

            List<McsPermitOdowCondDtoVo> c1 = null;
            List<McsPermitOdowCondDtoVo> c2 = null;
            List<McsPermitOdowCondDtoVo> c3 = null;

            // Converted only after every check has run, because the conversion turns DeleteChk,
            // DeleteChkR and DeleteChkE into the apply flags.
            c1 = PermitConditionsDtoVoToMcsPermitOdowCondDto(Std_conds);
            c2 = PermitConditionsDtoVoToMcsPermitOdowCondDto(NonStd_conds);

            if (!Async)
            {
                c3 = PermitConditionsDtoVoToMcsPermitOdowCondDto(Adhoc_conds);
            }
            else
            {
                // In async mode the caller's ad hoc list is used as it is. It is not converted,
                // and its apply flags are not recomputed.
                c3 = AdHocConds;
            }

            List<McsPermitOdowCondDtoVo> resultCondStd = new List<McsPermitOdowCondDtoVo>();
            List<McsPermitOdowCondDtoVo> resultCondNonStd = new List<McsPermitOdowCondDtoVo>();
            List<McsPermitOdowCondDtoVo> resultCondAdhoc = new List<McsPermitOdowCondDtoVo>();

            List<McsPermitOdowCondDtoVo> resultCondStdVCE = new List<McsPermitOdowCondDtoVo>();
            List<McsPermitOdowCondDtoVo> resultCondNonStdVCE = new List<McsPermitOdowCondDtoVo>();
            List<McsPermitOdowCondDtoVo> resultCondAdhocVCE = new List<McsPermitOdowCondDtoVo>();

            // For OPT-2 and OPT-3, load chart rows with a special weight and a VCE file number
            // bring in the referenced permit's applied conditions. These are merged with the
            // conditions converted above.
            if (StringUtil.equalsIgnoreCaseOr(optType, new string[] { "OPT-2", "OPT-3" }))
            {
                // Only chart rows whose WeightSpcOnly is "Y" are examined.
                List<PermitLoadChartValDtoVo> mcsPermitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref).Where(a => a.WeightSpcOnly == "Y").ToList();
                bool hasVCE = false;
                for (int z = 0; z < mcsPermitLoadChartValDtoVos.Count; z++)
                {
                    string refpermitnbr = mcsPermitLoadChartValDtoVos.Count > 0 ? mcsPermitLoadChartValDtoVos[z].VceFileNbr : "";
                    if (refpermitnbr != null && !refpermitnbr.Trim().Equals(string.Empty))
                    {
                        string VceWgtType = mcsPermitLoadChartValDtoVos.Count > 0 ? mcsPermitLoadChartValDtoVos[z].VceWeightType : "";
                        // A VCE number with no matching permit is skipped, and no conditions are
                        // taken from it.
                        ODSupplementDto refpermitODSupplementDto = odowServiceLocator.getODSupplementService().getPermitDtoByPermitNbr(refpermitnbr);
                        if (refpermitODSupplementDto == null)
                        {
                            continue;
                        }
                        // The referenced permit's saved conditions are read with its own keys. The
                        // current permit's definition sequence is passed as the last argument.
                        List<McsPermitOdowCondDtoVo> odows = odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(refpermitODSupplementDto.AccountNbr, refpermitODSupplementDto.PermitYear, refpermitODSupplementDto.PermitCode, refpermitODSupplementDto.SupplimentSeqNbr, refpermitODSupplementDto.SuppNbr, refpermitODSupplementDto.PermitMm, context.PermitSeqNbr);
                        if (odows.Count > 0)
                        {
                            hasVCE = true;
                            // Applied conditions are kept when their weight type equals the row's
                            // VceWeightType or is "R". A row with VceWeightType "N" therefore
                            // keeps both "N" and "R" conditions.
                            resultCondStdVCE = odows.Where(a => a.Category == "S" && a.CondApplyF == Constants.YES && (a.WeightType == VceWgtType || a.WeightType == "R")).ToList(); //Added via VCE addendum
                            resultCondNonStdVCE = odows.Where(a => a.Category == "N" && a.CondApplyF == Constants.YES && (a.WeightType == VceWgtType || a.WeightType == "R")).ToList(); //Added via VCE addendum

                            // Ad hoc conditions with the same English and French text collapse to
                            // the first one found. No weight-type filter applies to them.
                            resultCondAdhocVCE = odows.Where(a => a.Category == "A" && a.CondApplyF == Constants.YES).GroupBy(g => new { g.EnText, g.FrText }).Select(g => g.First()).ToList();

                            // Duplicates are first removed within each VCE list.
                            // removeSameCondition then receives the VCE list by ref together with
                            // the converted list. Its return value becomes the base list, and the
                            // VCE list as that call leaves it is appended after it.
                            resultCondStdVCE = odowServiceLocator.GetSpecialConditionService().removeSameConditionForVCE(resultCondStdVCE);
                            resultCondNonStdVCE = odowServiceLocator.GetSpecialConditionService().removeSameConditionForVCE(resultCondNonStdVCE);
                            resultCondStd = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondStdVCE, c1);
                            resultCondNonStd = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondNonStdVCE, c2);

                            // In async mode the ad hoc VCE list is not merged. The caller's ad hoc
                            // list is appended unchanged.
                            if (!Async)
                            {
                                resultCondAdhoc = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondAdhocVCE, c3);
                            }


                            // Each row that returns conditions reassigns the result lists, so
                            // after the loop they reflect the last such row.
                            resultCondStd.AddRange(resultCondStdVCE);
                            resultCondNonStd.AddRange(resultCondNonStdVCE);
                            if (!Async)
                            {
                                resultCondAdhoc.AddRange(resultCondAdhocVCE);
                            }
                            else
                            {
                                resultCondAdhoc.AddRange(c3);
                            }
                        }
                    }
                }
                // With no referenced conditions, the converted lists still go through
                // removeSameCondition, paired with the empty VCE lists.
                if (!hasVCE)
                {
                    resultCondStd = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondStdVCE, c1);
                    resultCondNonStd = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondNonStdVCE, c2);
                    if (!Async)
                    {
                        resultCondAdhoc = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondAdhocVCE, c3);
                    }
                    else
                    {
                        // The result is the same list object the caller passed in as AdHocConds,
                        // so the row numbering below also changes that list's items.
                        resultCondAdhoc = c3;
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCase(optType, "OPT-1"))
            {
                // OPT-1 takes a single referenced permit from the load dimension's VCE file
                // number. Chart rows are not used here.
                if (mcsPermitOdowLoadDimDto != null && mcsPermitOdowLoadDimDto.VceFileNbr != null && mcsPermitOdowLoadDimDto.VceFileNbr.Trim() != "")
                {
                    ODSupplementDto refpermitODSupplementDto = odowServiceLocator.getODSupplementService().getPermitDtoByPermitNbr(mcsPermitOdowLoadDimDto.VceFileNbr);
                    List<McsPermitOdowCondDtoVo> odows = refpermitODSupplementDto == null ? new List<McsPermitOdowCondDtoVo>() : odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(refpermitODSupplementDto.AccountNbr, refpermitODSupplementDto.PermitYear, refpermitODSupplementDto.PermitCode, refpermitODSupplementDto.SupplimentSeqNbr, refpermitODSupplementDto.SuppNbr, refpermitODSupplementDto.PermitMm, context.PermitSeqNbr);
                    if (odows.Count > 0)
                    {
                        // Unlike OPT-2 and OPT-3, the weight type must equal the load dimension's
                        // VceWeightType exactly, and "R" conditions are not added on top.
                        resultCondStdVCE = odows.Where(a => a.Category == "S" && a.CondApplyF == Constants.YES && (a.WeightType == mcsPermitOdowLoadDimDto.VceWeightType)).ToList(); //Added via VCE addendum for OPT-1, need to look up VCE to see which included, this all relies on 1 FIT refered by Combination Load
                        resultCondNonStdVCE = odows.Where(a => a.Category == "N" && a.CondApplyF == Constants.YES && (a.WeightType == mcsPermitOdowLoadDimDto.VceWeightType)).ToList(); //Added via VCE addendum for OPT-1
                        resultCondAdhocVCE = odows.Where(a => a.Category == "A" && a.CondApplyF == Constants.YES).GroupBy(g => new { g.EnText, g.FrText }).Select(g => g.First()).ToList();

                        resultCondStdVCE = odowServiceLocator.GetSpecialConditionService().removeSameConditionForVCE(resultCondStdVCE);
                        resultCondNonStdVCE = odowServiceLocator.GetSpecialConditionService().removeSameConditionForVCE(resultCondNonStdVCE);
                        resultCondStd = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondStdVCE, c1);
                        resultCondNonStd = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondNonStdVCE, c2);

                        if (!Async)
                        {
                            resultCondAdhoc = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondAdhocVCE, c3);
                        }

                        resultCondStd.AddRange(resultCondStdVCE);
                        resultCondNonStd.AddRange(resultCondNonStdVCE);
                        if (!Async)
                        {
                            resultCondAdhoc.AddRange(resultCondAdhocVCE);
                        }
                        else
                        {
                            resultCondAdhoc.AddRange(c3);
                        }
                    }
                    else
                    {
                        // The referenced permit exists but has no saved conditions. The converted
                        // lists are then used without calling removeSameCondition.
                        resultCondStd.AddRange(c1);
                        resultCondNonStd.AddRange(c2);
                        resultCondAdhoc.AddRange(c3);    
                    }
                }
                else
                {
                    // No VCE number is recorded, so the converted lists go through
                    // removeSameCondition against empty VCE lists.
                    resultCondStd = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondStdVCE, c1);
                    resultCondNonStd = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondNonStdVCE, c2);
                    if (!Async)
                    {
                        resultCondAdhoc = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondAdhocVCE, c3);
                    }
                    else
                    {
                        resultCondAdhoc.AddRange(c3);
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCase(context.PermitCd, ODOWConstants.SVCPermitTypes.HEAVY_HAUL_TOW_TRUCK))
            {
                // For the heavy-haul tow truck code, the referenced permit number comes from a
                // special field named "VCE" on the first supplement of the application. Both
                // suppList and vceList must be non-empty, or indexing [0] throws
                // ArgumentOutOfRangeException.
                List<ODSupplementDto> suppList = odowServiceLocator.getODSupplementService().getSupplementDtosByApplicationNbr(Convert.ToInt32(odSupplementDto.ApplicationNbr));
                List<string> vceList = odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueVo(suppList[0].AccountNbr,suppList[0].PermitCode,suppList[0].PermitYear,suppList[0].SupplimentSeqNbr,suppList[0].SuppNbr,306,412,suppList[0].PermitMm,suppList[0].PermitDefSeqNbr).Where(dto => dto.FieldName == "VCE").Select(dto => dto.FieldValue).ToList();
                ODSupplementDto refpermitODSupplementDto = odowServiceLocator.getODSupplementService().getPermitDtoByPermitNbr(vceList[0]);
                List<McsPermitOdowCondDtoVo> odows = new List<McsPermitOdowCondDtoVo>();
                // A VCE value with no matching permit leaves odows empty, which leads to the plain
                // merge further down.
                if (refpermitODSupplementDto != null)
                {
                    odows = odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(refpermitODSupplementDto.AccountNbr, refpermitODSupplementDto.PermitYear, refpermitODSupplementDto.PermitCode, refpermitODSupplementDto.SupplimentSeqNbr,
                        refpermitODSupplementDto.SuppNbr, refpermitODSupplementDto.PermitMm, context.PermitSeqNbr);
                }

                if (odows.Count > 0)
                {
                    // No weight-type filter is applied in this branch. Every applied standard and
                    // non-standard condition of the referenced permit is taken.
                    resultCondStdVCE = odows.Where(a => a.Category == "S" && a.CondApplyF == Constants.YES).ToList(); //Added via VCE addendum
                    resultCondNonStdVCE = odows.Where(a => a.Category == "N" && a.CondApplyF == Constants.YES).ToList(); //Added via VCE addendum
                    resultCondAdhocVCE = odows.Where(a => a.Category == "A" && a.CondApplyF == Constants.YES).GroupBy(g => new { g.EnText, g.FrText }).Select(g => g.First()).ToList();

                    resultCondStdVCE = odowServiceLocator.GetSpecialConditionService().removeSameConditionForVCE(resultCondStdVCE);
                    resultCondNonStdVCE = odowServiceLocator.GetSpecialConditionService().removeSameConditionForVCE(resultCondNonStdVCE);
                    resultCondStd = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondStdVCE, c1);
                    resultCondNonStd = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondNonStdVCE, c2);

                    if (!Async)
                    {
                        resultCondAdhoc = odowServiceLocator.GetSpecialConditionService().removeSameCondition(ref resultCondAdhocVCE, c3);
                    }

                    resultCondStd.AddRange(resultCondStdVCE);
                    resultCondNonStd.AddRange(resultCondNonStdVCE);
                    if (!Async)
                    {
                        resultCondAdhoc.AddRange(resultCondAdhocVCE);
                    }
                    else
                    {
                        resultCondAdhoc.AddRange(c3);
                    }
                }
                else
                {
                    // With nothing referenced, the converted lists are used as they are.
                    resultCondStd.AddRange(c1);
                    resultCondNonStd.AddRange(c2);
                    resultCondAdhoc.AddRange(c3);
                }
            }
            // VCE, SVC and certificate permits, other than the tow truck code, discard the merging
            // above. Standard and non-standard results are just the converted lists. Without
            // async, the ad hoc result is the ad hoc VCE list as built above, which is empty when
            // no referenced permit supplied conditions.
            if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new string[] { ODOWConstants.PermitCategory.VCE, ODOWConstants.PermitCategory.SVC, ODOWConstants.PermitCategory.CERTIFICATE }) && !StringUtil.equalsIgnoreCase(context.PermitCd, ODOWConstants.SVCPermitTypes.HEAVY_HAUL_TOW_TRUCK))
            {
                resultCondStd = new List<McsPermitOdowCondDtoVo>();
                resultCondStd.AddRange(c1);
                resultCondNonStd = new List<McsPermitOdowCondDtoVo>();
                resultCondNonStd.AddRange(c2);
                resultCondAdhoc = new List<McsPermitOdowCondDtoVo>();
                if (!Async)
                {
                    resultCondAdhoc.AddRange(resultCondAdhocVCE);
                }
                else
                {
                    resultCondAdhoc.AddRange(c3);
                }
            }
            
            // Every condition number is offset by the fixed count set for this permit category. A
            // category missing from NbrOfFixCondOnReport throws KeyNotFoundException.
            int fixNbrOfCond = ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory];
            List<McsPermitOdowCondDtoVo> McsPermitOdowCondDtos = new List<McsPermitOdowCondDtoVo>();
            // The order here is standard, then non-standard, then ad hoc, and it sets the numbers.
            // The reference at index i becomes Condition i + 1 + fixNbrOfCond. In async mode the
            // ad hoc rows are left out, so they are neither substituted nor reachable by
            // reference.
            McsPermitOdowCondDtos.AddRange(resultCondStd);
            McsPermitOdowCondDtos.AddRange(resultCondNonStd);
            if (!Async)
            {
                McsPermitOdowCondDtos.AddRange(resultCondAdhoc);
            }


            // substituate condition in "enText"
            foreach (McsPermitOdowCondDtoVo p in McsPermitOdowCondDtos)
            {
                // The pattern only tells whether a "<<#...#>>" placeholder is present. Each
                // replacement uses the exact text "<<#" + ParamName + "#>>". A placeholder with no
                // parameter of that name stays in the text. A null ParamValue makes string.Replace
                // delete the placeholder.
                string regexPattern = "<<#*[\\s\\w\\d\\(\\)\\#\\-\\/]*#>>";
                MatchCollection matches = Regex.Matches(p.EnText, regexPattern, RegexOptions.Multiline);
                if (matches.Count > 0)
                {
                    foreach (PermitRuleParamVo rule in rules_static)
                    {
                        // A blank value for this parameter becomes "0". The change is made on the
                        // shared parameter object, so it stays for every later condition and for
                        // the French pass.
                        if(rule.ParamName.Equals("Articulated Bus Length with Rack Deployed (m)") && rule.ParamValue.Trim().Equals(""))
                        {
                            rule.ParamValue = "0";
                        }
                        p.EnText = p.EnText.Replace("<<#" + rule.ParamName + "#>>", rule.ParamValue);
                    }
                }

                // The French text is matched against the same parameter names, so French
                // placeholders must use the same names as the English ones.
                matches = Regex.Matches(p.FrText, regexPattern, RegexOptions.Multiline);
                if (matches.Count > 0)
                {
                    foreach (PermitRuleParamVo rule in rules_static)
                    {
                        p.FrText = p.FrText.Replace("<<#" + rule.ParamName + "#>>", rule.ParamValue);
                    }
                }

                string enFormatedTxt = string.Empty;
                string frFormatedTxt = string.Empty;

                // Reference tokens have the form "<##...##>". Each one resolves to the condition
                // whose OrderNbr equals the text after its underscore.
                regexPattern = "<##*[\\s\\w\\d\\(\\)\\#\\-\\/]*##>";
                matches = Regex.Matches(p.EnText, regexPattern, RegexOptions.Multiline);
                for (int i = 0; i < matches.Count; i++)
                {
                    //--non vce          
                    string value = matches[i].Value.ToString().Split('_').Count() > 2 ? matches[i].Value.ToString().Split('_')[2] : matches[i].Value.ToString().Split('_')[1];
                    // With three or more parts split on "_", the third part is used; otherwise the
                    // second. The text is then cut at "##". "<##COND_12##>" gives "12", and
                    // "<##A_B_7##>" gives "7". A token with no underscore has only one part, so
                    // [1] throws IndexOutOfRangeException.
                    value = value.Substring(0, value.IndexOf("##"));
                    // OrderNbr is compared as a string, so "07" does not match "7".
                    IEnumerable<McsPermitOdowCondDtoVo> items = McsPermitOdowCondDtos.Where(a => a.OrderNbr == value);
                    int replaceNbr = 0;
                    if (items.Count() > 0)
                    {
                        replaceNbr = McsPermitOdowCondDtos.IndexOf(items.FirstOrDefault());
                        enFormatedTxt = "Condition ";
                        // Replace rewrites every copy of the same token in this text at once.
                        // Example: OrderNbr "12" found at index 4 with fixNbrOfCond 2 becomes
                        // "Condition 7".
                        p.EnText = p.EnText.Replace(matches[i].Value, enFormatedTxt + (Convert.ToInt32(replaceNbr) + 1 + fixNbrOfCond).ToString());
                    }
                }

                //substituate condition in "frText"
                matches = Regex.Matches(p.FrText, regexPattern, RegexOptions.Multiline);
                for (int i = 0; i < matches.Count; i++)
                {
                    //--non vce
                    string value = matches[i].Value.ToString().Split('_').Count() > 2 ? matches[i].Value.ToString().Split('_')[2] : matches[i].Value.ToString().Split('_')[1];
                    // The French tokens follow the same split, the same cut at "##" and the same
                    // lookup as the English ones.
                    value = value.Substring(0, value.IndexOf("##"));
                    IEnumerable<McsPermitOdowCondDtoVo> items = McsPermitOdowCondDtos.Where(a => a.OrderNbr == value);
                    int replaceNbr = 0;
                    if (items.Count() > 0)
                    {
                        replaceNbr = McsPermitOdowCondDtos.IndexOf(items.FirstOrDefault());
                        frFormatedTxt = "Condition ";
                        p.FrText = p.FrText.Replace(matches[i].Value, frFormatedTxt + (Convert.ToInt32(replaceNbr) + 1 + fixNbrOfCond).ToString());
                    }
                }
            }

            // Numbering continues across the three lists. With 2 standard, 1 non-standard and 1 ad
            // hoc row and fixNbrOfCond 3, the rows get 4, 5, 6 and 7, and rowSeqNbrForReturn is 4,
            // the count without the offset. Without async, each RowSeqNbr equals the number
            // written into the references above.
            int rowSeqNbr = 0;
            resultCondStd.ForEach(a => a.RowSeqNbr = ++rowSeqNbr + fixNbrOfCond);
            resultCondNonStd.ForEach(a => a.RowSeqNbr = ++rowSeqNbr + fixNbrOfCond);
            resultCondAdhoc.ForEach(a => a.RowSeqNbr = ++rowSeqNbr + fixNbrOfCond);
            // The ref arguments receive these lists themselves, not copies.
            McsPermitOdowCondDtosStandardForReturn = resultCondStd;
            McsPermitOdowCondDtosNonStandardForReturn = resultCondNonStd;
            McsPermitOdowCondDtosAdHocForReturn = resultCondAdhoc;
            rowSeqNbrForReturn = rowSeqNbr;
        }


        /// <summary>
        /// Sets EscortType from the PREADMIT condition rules with ids 42, 43 and 44, using the
        /// condition's PRISM id as the only parameter. The first rule that passes wins: 42 gives
        /// "OP", 43 gives "PR" and 44 gives "PC". If none passes, EscortType is left as "".
        /// </summary>
        public void setEscorttype(PermitConditionsDtoVo permitConditionsDtoVo, SessionContext context)
        {

            SpecialConditionService scs = odowServiceLocator.GetSpecialConditionService();

            List<PermitRuleParamVo> rules_static = new List<PermitRuleParamVo>();
            PermitRuleParamVo escorttype = new PermitRuleParamVo();
            escorttype.DataType = "TEXT";
            escorttype.ParamName = "PRISM_COND_ID";
            escorttype.ParamValue = permitConditionsDtoVo.PrismCondID;
            rules_static.Add(escorttype);


            List<XElement> cons = new List<XElement>();
            // Rules are checked in the order added: all rules for 42, then 43, then 44. A
            // condition that passes both 42 and 44 therefore gets "OP".
            cons.AddRange(scs.GetRulsetCollection(XmlCollectionElement.CONDITIONS, ExecutionType.PREADMIT, 42, false));
            cons.AddRange(scs.GetRulsetCollection(XmlCollectionElement.CONDITIONS, ExecutionType.PREADMIT, 43, false));
            cons.AddRange(scs.GetRulsetCollection(XmlCollectionElement.CONDITIONS, ExecutionType.PREADMIT, 44, false));




            foreach (XElement r in cons)
            {
                Boolean validated = false;
                // The rule is rebuilt from its XML element on every call, and every condition
                // calls this method once.
                XMLCondBussinessRuleVO xMLCondBussinessRuleVO = scs.XEelementToXMLCondBussinessRuleVO(r, context);
                scs.ValidateXMLCondBussinessRuleVO(xMLCondBussinessRuleVO, rules_static, out validated);

                if (validated)
                {
                    // A passing rule with one of the three ids returns at once. A passing rule
                    // with any other id only blanks the value and the loop goes on.
                    if (xMLCondBussinessRuleVO.Id == 42) { permitConditionsDtoVo.EscortType = "OP"; return; /*print OP*/ }
                    if (xMLCondBussinessRuleVO.Id == 43) { permitConditionsDtoVo.EscortType = "PR"; return; /*print PR*/ }
                    if (xMLCondBussinessRuleVO.Id == 44) { permitConditionsDtoVo.EscortType = "PC"; return; /*print PC*/ }
                    else { permitConditionsDtoVo.EscortType = ""; /*print empty*/ }

                }
                else
                {
                    // A failing rule blanks the value, but a later passing rule can still set it,
                    // so only the outcome of the last rule checked counts unless a pass returned
                    // early.
                    permitConditionsDtoVo.EscortType = "";
                }
            }
        }


        /// <summary>
        /// For non-standard conditions that are not always included, this runs every PREADMIT
        /// condition rule of the permit code once per weight type in ODOWConstants.WeightType. A
        /// rule that passes and carries CONDITION_CHACKING switches on the flag for that weight
        /// type: DeleteChk for "N", DeleteChkR for "R" and DeleteChkE for "E". Flags are only ever
        /// switched on here.
        /// </summary>
        public void SetConditionChecksForVCE(List<PermitConditionsDtoVo> permitConditionsDtoVos, AppErrors appErrors, SessionContext context, ODSupplementDto odSupplementDto) //Changed from appErrorsHardStop 'Return value of appError is ignored'
        {
           

            ODLoadDimensionService lds = odowServiceLocator.getODLoadDimensionService();
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = lds.fetchLoadDimensionRecord(odSupplementDto.LdUid);

            // The load dimension record must exist, because its AxleUid is read here. A missing
            // bridge calculation is allowed and leads to a weight of "0".
            McsPermitBridgeCalcDto mcsPermitBridgeCalcDto = odowServiceLocator.getMcsPermitBridgeCalcService().getBridgeCalcResultDto(mcsPermitOdowLoadDimDto.AxleUid);

            SpecialConditionService scs = odowServiceLocator.GetSpecialConditionService();
            // The three parameter objects are put into rules_static once. Their ParamValue is then
            // reassigned before each check, and the validator reads them through this list.
            List<PermitRuleParamVo> rules_static = new List<PermitRuleParamVo>();

            /*
             * 
             * "TOTAL REQUESTED WEIGHT"
             * "WEIGHT TYPE"
             * "PRISM_COND_ID"
             * */
            PermitRuleParamVo TotalRequestedWeight = new PermitRuleParamVo();
            TotalRequestedWeight.DataType = "DECIMAL";
            TotalRequestedWeight.ParamName = "TOTAL REQUESTED WEIGHT";
            TotalRequestedWeight.ParamValue = String.Empty;

            PermitRuleParamVo WeightType = new PermitRuleParamVo();
            WeightType.DataType = "TEXT";
            WeightType.ParamName = "WEIGHT TYPE";
            WeightType.ParamValue = String.Empty;

            PermitRuleParamVo PrismCondId = new PermitRuleParamVo();
            PrismCondId.DataType = "TEXT";
            PrismCondId.ParamName = "PRISM_COND_ID";
            PrismCondId.ParamValue = String.Empty;


            rules_static.Add(TotalRequestedWeight);
            rules_static.Add(WeightType);
            rules_static.Add(PrismCondId);




            List<PermitConditionsDtoVo> filteredConditionsRule = permitConditionsDtoVos.Where(a => a.Category == "N" && a.AllwaysInclude == false).ToList();

            List<XElement> cons = new List<XElement>();
            cons.AddRange(scs.GetRulsetCollectionByPermit(XmlCollectionElement.CONDITIONS, ExecutionType.PREADMIT, context.PermitCd, null, false));

            foreach (PermitConditionsDtoVo p_r in filteredConditionsRule)
            {
                // A weight type other than "N", "R" or "E" is still checked, with a total weight
                // of "0". A pass for it switches on no flag.
                foreach (string wt in ODOWConstants.WeightType.Keys)
                {
                    Boolean validated = false;

                    foreach (XElement r in cons)
                    {
                        XMLCondBussinessRuleVO xMLCondBussinessRuleVO = scs.XEelementToXMLCondBussinessRuleVO(r, context);

                        WeightType.ParamValue = wt;
                        PrismCondId.ParamValue = p_r.PrismCondID;

                        // The total weight depends on the weight type: for example, "R" uses
                        // RTotalGvw from the bridge calculation.
                        if (wt.Trim().ToUpper() == "N".Trim().ToUpper() && mcsPermitBridgeCalcDto != null)
                        {
                            TotalRequestedWeight.ParamValue = mcsPermitBridgeCalcDto.NTotalGvw.ToString();
                        }
                        else if (wt.Trim().ToUpper() == "R".Trim().ToUpper() && mcsPermitBridgeCalcDto != null)
                        {
                            TotalRequestedWeight.ParamValue = mcsPermitBridgeCalcDto.RTotalGvw.ToString();
                        }
                        else if (wt.Trim().ToUpper() == "E".Trim().ToUpper() && mcsPermitBridgeCalcDto != null)
                        {
                            TotalRequestedWeight.ParamValue = mcsPermitBridgeCalcDto.ETotalGvw.ToString();
                        }
                        else
                        {
                            TotalRequestedWeight.ParamValue = "0";
                        }

                        appErrors.addAppErrors(scs.ValidateXMLCondBussinessRuleVO(xMLCondBussinessRuleVO, rules_static, out validated));
                        // After a pass the rule loop stops, and checking moves to the next weight
                        // type for the same condition.
                        if (validated && xMLCondBussinessRuleVO.XMLValCommonVOObj.ActionList.Contains(ActionType.CONDITION_CHACKING))
                        {
                            if (wt.Trim().ToUpper() == "N".Trim().ToUpper()) { p_r.DeleteChk = true; break; }
                            if (wt.Trim().ToUpper() == "R".Trim().ToUpper()) { p_r.DeleteChkR = true; break; }
                            if (wt.Trim().ToUpper() == "E".Trim().ToUpper()) { p_r.DeleteChkE = true; break; }
                        }



                    }

                }

            }


        }



        /// <summary>
        /// Used for OPT-2 permits. It fills a shared set of rule parameters from the load
        /// dimension, load chart, bridge calculation, axles and referenced VCE permits. Then every
        /// PREADMIT condition rule of the permit code runs for each condition that is not always
        /// included, once per chart row. On a pass carrying CONDITION_CHACKING, a standard
        /// condition gets DeleteChk false and any other gets true. Since a pass always gives the
        /// same value for a condition, the order of rules and rows does not change the outcome.
        /// </summary>
        private void SetConditionChecks(List<PermitConditionsDtoVo> permitConditionsDtoVos, AppErrors appErrorsHardStop, SessionContext context, ODSupplementDto odSupplementDto)
        {

            SpecialConditionService scs = odowServiceLocator.GetSpecialConditionService();
            List<PermitRuleParamVo> rules_static = new List<PermitRuleParamVo>();

            /*
             * "LoadCategory"
             * "LoadSubCategory"
             * "LoadType"
             * "EquipmentType"
             * "WeightStandardAnnual"
             * "WeightEnhancedAnnual"
             * "WeightHTA"
             * "WeightSpecial"
             * "OVERALL WIDTH"
             * "OVERALL LENGTH"
             * "OVERALL HEIGHT"
             * "PRISM_COND_ID"
             * "REAR OVERHANG"
             * "AGVWR"
             * "IDENTICAL_PERMITS"
             * */

            PermitRuleParamVo LoadCategory = new PermitRuleParamVo();
            LoadCategory.DataType = "TEXT";
            LoadCategory.ParamName = "LoadCategory";
            LoadCategory.ParamValue = String.Empty;

            PermitRuleParamVo LoadSubCategory = new PermitRuleParamVo();
            LoadSubCategory.DataType = "TEXT";
            LoadSubCategory.ParamName = "LoadSubCategory";
            LoadSubCategory.ParamValue = String.Empty;

            PermitRuleParamVo LoadType = new PermitRuleParamVo();
            LoadType.DataType = "TEXT";
            LoadType.ParamName = "LoadType";
            LoadType.ParamValue = String.Empty;

            PermitRuleParamVo EquipmentType = new PermitRuleParamVo();
            EquipmentType.DataType = "TEXT";
            EquipmentType.ParamName = "EquipmentType";
            EquipmentType.ParamValue = String.Empty;

            PermitRuleParamVo WeightStandardAnnual = new PermitRuleParamVo();
            WeightStandardAnnual.DataType = "TEXT";
            WeightStandardAnnual.ParamName = "WeightStandardAnnual";
            WeightStandardAnnual.ParamValue = String.Empty;

            PermitRuleParamVo WeightEnhancedAnnual = new PermitRuleParamVo();
            WeightEnhancedAnnual.DataType = "TEXT";
            WeightEnhancedAnnual.ParamName = "WeightEnhancedAnnual";
            WeightEnhancedAnnual.ParamValue = String.Empty;

            PermitRuleParamVo WeightHTA = new PermitRuleParamVo();
            WeightHTA.DataType = "TEXT";
            WeightHTA.ParamName = "WeightHTA";
            WeightHTA.ParamValue = String.Empty;

            PermitRuleParamVo WeightSpecial = new PermitRuleParamVo();
            WeightSpecial.DataType = "TEXT";
            WeightSpecial.ParamName = "WeightSpecial";
            WeightSpecial.ParamValue = String.Empty;

            PermitRuleParamVo OverallWidth = new PermitRuleParamVo();
            OverallWidth.DataType = "DECIMAL";
            OverallWidth.ParamName = "OVERALL WIDTH";
            OverallWidth.ParamValue = "0";

            PermitRuleParamVo OverallLength = new PermitRuleParamVo();
            OverallLength.DataType = "DECIMAL";
            OverallLength.ParamName = "OVERALL LENGTH";
            OverallLength.ParamValue = "0";

            PermitRuleParamVo PrismCondId = new PermitRuleParamVo();
            PrismCondId.DataType = "TEXT";
            PrismCondId.ParamName = "PRISM_COND_ID";
            PrismCondId.ParamValue = String.Empty;

            PermitRuleParamVo isInternal = new PermitRuleParamVo();
            isInternal.DataType = "TEXT";
            isInternal.ParamName = "IsInternal";
            // IsInternal is taken from the context passed in, "Y" or "N", and stays the same for
            // every check.
            isInternal.ParamValue = context.IsInternal ? "Y" : "N";

            PermitRuleParamVo xmlMaxWidth = new PermitRuleParamVo();
            xmlMaxWidth.DataType = "DECIMAL";
            xmlMaxWidth.ParamName = "XML_MAX_WIDTH";
            xmlMaxWidth.ParamValue = "0";

            PermitRuleParamVo overallRearOverhang = new PermitRuleParamVo();
            overallRearOverhang.DataType = "DECIMAL";
            overallRearOverhang.ParamName = "REAR OVERHANG";
            overallRearOverhang.ParamValue = "0";

            PermitRuleParamVo BoomScoped = new PermitRuleParamVo();
            BoomScoped.ParamName = "BOOM SCOPED";
            BoomScoped.DataType = "TEXT";
            BoomScoped.ParamValue = String.Empty;

            // DUMMY always holds "1".
            PermitRuleParamVo Dummy = new PermitRuleParamVo();
            Dummy.ParamName = "DUMMY";
            Dummy.DataType = "TEXT";
            Dummy.ParamValue = "1";

            PermitRuleParamVo TotalWeightRequestedReduced = new PermitRuleParamVo();
            TotalWeightRequestedReduced.ParamName = "TOTAL WEIGHT REQUESTED REDUCED";
            TotalWeightRequestedReduced.DataType = "DECIMAL";
            TotalWeightRequestedReduced.ParamValue = "0";

            PermitRuleParamVo IsVCESelected = new PermitRuleParamVo();
            IsVCESelected.ParamName = "IS_VCE_SELECTED";
            IsVCESelected.DataType = "TEXT";
            IsVCESelected.ParamValue = "N";

            PermitRuleParamVo IsCMF = new PermitRuleParamVo();
            IsCMF.ParamName = "IS_CMV";
            IsCMF.DataType = "TEXT";
            IsCMF.ParamValue = "N";

            PermitRuleParamVo FitsWithinWidthLmt = new PermitRuleParamVo();
            FitsWithinWidthLmt.ParamName = "FITS_WITHIN_WIDTH_LMT";
            FitsWithinWidthLmt.DataType = "TEXT";
            FitsWithinWidthLmt.ParamValue = "N";

            PermitRuleParamVo overallGrossWeightInHTA = new PermitRuleParamVo();
            overallGrossWeightInHTA.DataType = "TEXT";
            overallGrossWeightInHTA.ParamName = "GROSS WEIGHT WITHIN HTA";
            overallGrossWeightInHTA.ParamValue = String.Empty;

            PermitRuleParamVo overallHeight = new PermitRuleParamVo();
            overallHeight.DataType = "DECIMAL";
            overallHeight.ParamName = "OVERALL HEIGHT";
            overallHeight.ParamValue = "0";

            PermitRuleParamVo totalRequestedWeight = new PermitRuleParamVo();
            totalRequestedWeight.DataType = "DECIMAL";
            totalRequestedWeight.ParamName = "TOTAL REQUESTED WEIGHT";
            totalRequestedWeight.ParamValue = "0";




            PermitRuleParamVo AGVWR = new PermitRuleParamVo();
            AGVWR.DataType = "DECIMAL";
            AGVWR.ParamName = "AGVWR";
            AGVWR.ParamValue = "0";

            PermitRuleParamVo IsAxleTireWeightLogic = new PermitRuleParamVo();
            IsAxleTireWeightLogic.DataType = "TEXT";
            IsAxleTireWeightLogic.ParamName = "IsAxleTireWeightLogic";
            IsAxleTireWeightLogic.ParamValue = Constants.NO;


            PermitRuleParamVo IdenticalPermits = new PermitRuleParamVo();
            IdenticalPermits.DataType = "INT";
            IdenticalPermits.ParamName = "IDENTICAL_PERMITS";
            IdenticalPermits.ParamValue = String.Empty;

            PermitRuleParamVo VceUsed = new PermitRuleParamVo();
            VceUsed.DataType = "TEXT";
            VceUsed.ParamName = "IS_VCE_USED";
            VceUsed.ParamValue = String.Empty;



            // Values are assigned after the objects are added, and the validator reads them
            // through this list. Adding a parameter means creating it and also adding it here.
            rules_static.Add(LoadCategory);
            rules_static.Add(PrismCondId);
            rules_static.Add(isInternal);
            rules_static.Add(xmlMaxWidth);
            rules_static.Add(LoadSubCategory);
            rules_static.Add(LoadType);
            rules_static.Add(EquipmentType);
            rules_static.Add(OverallWidth);
            rules_static.Add(WeightStandardAnnual);
            rules_static.Add(WeightEnhancedAnnual);
            rules_static.Add(WeightHTA);
            rules_static.Add(WeightSpecial);
            rules_static.Add(overallRearOverhang);
            rules_static.Add(BoomScoped);
            rules_static.Add(Dummy);
            rules_static.Add(IsVCESelected);
            rules_static.Add(TotalWeightRequestedReduced);
            rules_static.Add(IsCMF);
            rules_static.Add(FitsWithinWidthLmt);
            rules_static.Add(overallGrossWeightInHTA);
            rules_static.Add(overallHeight);
            rules_static.Add(OverallLength);
            rules_static.Add(totalRequestedWeight);
            rules_static.Add(AGVWR);
            rules_static.Add(IsAxleTireWeightLogic);
            rules_static.Add(IdenticalPermits);
            rules_static.Add(VceUsed);

            // IDENTICAL_PERMITS is taken from the permit record, which must exist, because its
            // IdenticalPermits value is read right away.
            ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(odSupplementDto.AccountNbr,odSupplementDto.PermitCode,odSupplementDto.PermitYear,odSupplementDto.SupplimentSeqNbr,odSupplementDto.PermitMm);
            int IdeenticalPermit = odPermitDto.IdenticalPermits;

            IdenticalPermits.ParamValue = IdeenticalPermit.ToString();
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);

            // The load chart rows feed the per-row parameters. LoadCategory is set once from
            // vos[0], so at least one row is required.
            List<PermitLoadChartValDtoVo> vos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, odSupplementDto.PermitCode, odSupplementDto.PermitDefSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);


            McsPermitBridgeCalcDto mcsPermitBridgeCalcDto = odowServiceLocator.getMcsPermitBridgeCalcService().getBridgeCalcResultDto(mcsPermitOdowLoadDimDto.AxleUid);
            // The four code tables translate chart descriptions into table codes. A French user
            // pref "F" matches on TableF; any other pref matches on TableE. Both sides are trimmed
            // and upper-cased. A description with no match leaves the code as "".
            List<CodeTableDto> AloadCatsCodeTables = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADCAT");
            List<CodeTableDto> ALoadSubCatsCodeTables = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADSCT");
            List<CodeTableDto> ALoadTypesCodeTables = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADTYP");
            List<CodeTableDto> AEquipTypesCodeTables = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADETP");
            string loadcatTmp = string.Empty;
            string loadsubcatTmp = string.Empty;
            string loadtypeTmp = string.Empty;
            string equiptypeTmp = string.Empty;
            CodeTableDto tResultCodeTableDto = null;
            if (context.UserLanguagePref.Equals("F"))
            {
                tResultCodeTableDto = AloadCatsCodeTables.FirstOrDefault(a => a.TableF.Trim().ToUpper() == vos[0].LoadCategory.Trim().ToUpper());
                if (tResultCodeTableDto != null)
                {
                    loadcatTmp = tResultCodeTableDto.TableCode;
                }
            }
            else
            {
                tResultCodeTableDto = AloadCatsCodeTables.FirstOrDefault(a => a.TableE.Trim().ToUpper() == vos[0].LoadCategory.Trim().ToUpper());
                if (tResultCodeTableDto != null)
                {
                    loadcatTmp = tResultCodeTableDto.TableCode;
                }
            }
            LoadCategory.ParamValue = loadcatTmp;
            // Always-included conditions keep the flags they already have and are not rechecked.
            List<PermitConditionsDtoVo> cons_static = permitConditionsDtoVos.Where(a => a.AllwaysInclude == false).ToList();
            bool hasVCE = false;
            bool isCMVLoad = false;
            bool isFitsWithinWidth = false;
            if (vos != null)
            {
                foreach (PermitLoadChartValDtoVo chart in vos)
                {
                    // IS_CMV becomes "Y" when at least one chart row is marked as a commercial
                    // vehicle.
                    if (StringUtil.equalsIgnoreCase(chart.IsCommercialVehicle, Constants.YES))
                    {
                        isCMVLoad = true;
                    }
                    if(chart.VceFileNbr != null && StringUtil.isNotBlank(chart.VceFileNbr))
                    {
                        
                        hasVCE = true;
                        // Each row with a VCE file number sets IS_VCE_SELECTED to "Y" even when no
                        // supplement is found for that number.
                        ODSupplementDto refODSupplementDto = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(chart.VceFileNbr);
                        if (refODSupplementDto != null)
                        {
                            McsPermitOdowLoadDimDto refLoadDim = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(refODSupplementDto.LdUid);
                            // The width test is skipped for referenced permits of the conventional
                            // VCE application code.
                            if (!StringUtil.isEqual(refODSupplementDto.PermitCode, ODOWConstants.VCECodes.COVENTIONAL_VCE_APPLICATION))
                            {
                                // FITS_WITHIN_WIDTH_LMT becomes "Y" when either allowed width is
                                // strictly greater than the referenced load width. Example:
                                // two-lane 4.0, multi-lane 3.5 and load width 3.8 gives "Y",
                                // because 4.0 > 3.8. HTA-only rows compare the HTA width setting
                                // instead.
                                if (StringUtil.isEqual(chart.WidthHtaOnly, Constants.NO))
                                {
                                    if (StringUtil.ConvertToDouble(chart.AllwdWidthTwoLane.ToString()) > refLoadDim.LoadWidth ||
                                        StringUtil.ConvertToDouble(chart.AllwdWidthMultiLane.ToString()) > refLoadDim.LoadWidth)
                                    {
                                        isFitsWithinWidth = true;
                                    }
                                }
                                if (StringUtil.isEqual(chart.WidthHtaOnly, Constants.YES) && StringUtil.ConvertToDouble(ODOWSettings.HTA_WIDTH) > refLoadDim.LoadWidth)
                                {
                                    isFitsWithinWidth = true;
                                }
                            }

                            // When several referenced loads have a boom value, the last one found
                            // in row order is used.
                            if(refLoadDim.BoomScoped != null && refLoadDim.BoomScoped.Trim() != string.Empty)
                            {
                                BoomScoped.ParamValue = refLoadDim.BoomScoped;
                            }
                        }
                    }
                }
            }
            IsVCESelected.ParamValue = hasVCE ? Constants.YES : Constants.NO;
            // IS_VCE_USED comes from the current load dimension's own VCE number, while
            // IS_VCE_SELECTED comes from the chart rows.
            VceUsed.ParamValue = mcsPermitOdowLoadDimDto.VceFileNbr != null && mcsPermitOdowLoadDimDto.VceFileNbr.Trim() != string.Empty ? "Y" : "N";
            IsCMF.ParamValue = isCMVLoad ? Constants.YES : Constants.NO;
            FitsWithinWidthLmt.ParamValue = isFitsWithinWidth ? Constants.YES : Constants.NO;
            // AGVWR uses the normal value from the bridge calculation, or "0" when there is none.
            AGVWR.ParamValue = mcsPermitBridgeCalcDto != null ? mcsPermitBridgeCalcDto.NAgvwr.ToString() : "0";
            List<PermitAxleWgtDtoVo> axleTires = new List<PermitAxleWgtDtoVo>();
            axleTires = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);

            overallGrossWeightInHTA.ParamValue = mcsPermitOdowLoadDimDto.GrossWeightHtaF;
            totalRequestedWeight.ParamValue = mcsPermitOdowLoadDimDto.GroupWeight.ToString();
            foreach (PermitAxleWgtDtoVo axleTire in axleTires)
            {
                // && binds tighter than ||, so this reads as (2 tires and at least 9000) or (4
                // tires and at least 10000). An axle with 4 tires and 9500 does not qualify; one
                // with 2 tires and 9000 does. One qualifying axle sets "Y" for the whole load.
                if (axleTire.NbrOfTires == 2 && axleTire.ReqWgtPerAxle >= 9000 || (axleTire.NbrOfTires == 4 && axleTire.ReqWgtPerAxle >= 10000))
                {
                    IsAxleTireWeightLogic.ParamValue = Constants.YES;
                }
            }
            // Without axle rows the reduced total stays "0". Otherwise it is the sum of every
            // axle's ReducedLoad.
            if (axleTires.Count > 0)
                TotalWeightRequestedReduced.ParamValue = axleTires.Sum(a => a.ReducedLoad).ToString();
            List<XElement> cons = new List<XElement>();
            cons.AddRange(scs.GetRulsetCollectionByPermit(XmlCollectionElement.CONDITIONS, ExecutionType.PREADMIT, context.PermitCd, null, false));
            foreach (PermitConditionsDtoVo conditionsVo in cons_static)
            {
                Boolean validated = false;

                PrismCondId.ParamValue = conditionsVo.PrismCondID;
                foreach (XElement rule in cons)
                {
                    XMLCondBussinessRuleVO xMLCondBussinessRuleVO = scs.XEelementToXMLCondBussinessRuleVO(rule, context);
                    // Sub-category, load type and equipment type are reset to "" for each row
                    // before the lookup, so an unmatched row never keeps the previous row's codes.
                    foreach (PermitLoadChartValDtoVo CHARts in vos)
                    {
                        loadsubcatTmp = string.Empty;
                        loadtypeTmp = string.Empty;
                        equiptypeTmp = string.Empty;
                        if (context.UserLanguagePref.Equals("F"))
                        {
                            tResultCodeTableDto = ALoadSubCatsCodeTables.FirstOrDefault(a => a.TableF.Trim().ToUpper() == CHARts.LoadSubCategory.Trim().ToUpper());
                            if (tResultCodeTableDto != null)
                            {
                                loadsubcatTmp = tResultCodeTableDto.TableCode;
                            }
                            tResultCodeTableDto = ALoadTypesCodeTables.FirstOrDefault(a => a.TableF.Trim().ToUpper() == CHARts.ALoadType.Trim().ToUpper());
                            if (tResultCodeTableDto != null)
                            {
                                loadtypeTmp = tResultCodeTableDto.TableCode;
                            }
                            tResultCodeTableDto = AEquipTypesCodeTables.FirstOrDefault(a => a.TableF.Trim().ToUpper() == CHARts.EquipType.Trim().ToUpper());
                            if (tResultCodeTableDto != null)
                            {
                                equiptypeTmp = tResultCodeTableDto.TableCode;
                            }
                        }
                        else
                        {
                            tResultCodeTableDto = ALoadSubCatsCodeTables.FirstOrDefault(a => a.TableE.Trim().ToUpper() == CHARts.LoadSubCategory.Trim().ToUpper());
                            if (tResultCodeTableDto != null)
                            {
                                loadsubcatTmp = tResultCodeTableDto.TableCode;
                            }
                            tResultCodeTableDto = ALoadTypesCodeTables.FirstOrDefault(a => a.TableE.Trim().ToUpper() == CHARts.ALoadType.Trim().ToUpper());
                            if (tResultCodeTableDto != null)
                            {
                                loadtypeTmp = tResultCodeTableDto.TableCode;
                            }
                            tResultCodeTableDto = AEquipTypesCodeTables.FirstOrDefault(a => a.TableE.Trim().ToUpper() == CHARts.EquipType.Trim().ToUpper());
                            if (tResultCodeTableDto != null)
                            {
                                equiptypeTmp = tResultCodeTableDto.TableCode;
                            }
                        }
                        LoadSubCategory.ParamValue = loadsubcatTmp;
                        LoadType.ParamValue = loadtypeTmp;
                        EquipmentType.ParamValue = equiptypeTmp;

                        WeightStandardAnnual.ParamValue = CHARts.WeightStdOnly;
                        WeightEnhancedAnnual.ParamValue = CHARts.WeightEnhOnly;
                        WeightSpecial.ParamValue = CHARts.WeightSpcOnly;
                        WeightHTA.ParamValue = CHARts.WeightHtaOnly;
                        overallRearOverhang.ParamValue = CHARts.RearOverhang.ToString();
                        overallHeight.ParamValue = CHARts.AllwdHeight.ToString();
                        OverallLength.ParamValue = CHARts.AllwdLength.ToString();
                        // An HTA-only row uses the HTA width setting. Other rows use the larger of
                        // the multi-lane and two-lane allowed widths; for example, 3.5 and 4.0
                        // give 4.0.
                        if (CHARts.WidthHtaOnly == Constants.YES)
                        {
                            OverallWidth.ParamValue = ODOWSettings.HTA_WIDTH;
                        }
                        else
                        {
                            OverallWidth.ParamValue = (CHARts.AllwdWidthMultiLane > CHARts.AllwdWidthTwoLane) ? CHARts.AllwdWidthMultiLane.ToString() : CHARts.AllwdWidthTwoLane.ToString();
                        }
                        // Errors are collected in the appErrors passed by the caller, which this
                        // flow does not read afterwards.
                        appErrorsHardStop.addAppErrors(scs.ValidateXMLCondBussinessRuleVO(xMLCondBussinessRuleVO, rules_static, out validated));
                        if (validated && xMLCondBussinessRuleVO.XMLValCommonVOObj.ActionList.Contains(ActionType.CONDITION_CHACKING))
                        {
                            if (conditionsVo.Category == "S")
                                conditionsVo.DeleteChk = false;
                            else
                                conditionsVo.DeleteChk = true;
                        }

                    } //foreach (PermitLoadChartValDtoVo CHARts in vos)
                } //  foreach (XElement rule in cons)
            } //foreach (PermitConditionsDtoVo conditionsVo in cons_static)
        }



        /// <summary>
        /// For SVC permit codes, checks each non-standard condition that is not always included
        /// against its own ruleset and version, using the common static parameters. DeleteChk takes
        /// the result directly, so a failing check also clears a flag that earlier steps had set.
        /// </summary>
        private void SetConditionChecksForSVC(List<PermitConditionsDtoVo> permitConditionsDtoVos, AppErrors appErrorsHardStop, SessionContext context, ODSupplementDto odSupplementDto)
        {
            SpecialConditionService scs = odowServiceLocator.GetSpecialConditionService();



            List<PermitConditionsDtoVo> cons_static = permitConditionsDtoVos.Where(a => a.Category == "N" && a.AllwaysInclude == false).ToList();
            List<PermitRuleParamVo> rules_static = scs.getStaticParameters(context, odSupplementDto);

            AppErrors returnedAppErrors = new AppErrors();
            foreach (PermitConditionsDtoVo cond in cons_static)
            {
                bool validated = false;
                // The errors are collected in a local list that is not passed on.
                returnedAppErrors.addAppErrors(scs.ValidatePermitRuleSet(cond.RulesetID, cond.RulsetVersion, rules_static, out validated));
                cond.DeleteChk = validated;
            }


        }

        /// <summary>
        /// Used for OPT-3 permits. It fills parameters from the load chart rows, the route's ETR
        /// and GTA flags, the HTA limit settings and boom values of referenced VCE loads. Then each
        /// PREADMIT condition rule of the permit code runs per condition and per chart row. A pass
        /// carrying CONDITION_CHACKING sets DeleteChk false for a standard condition and true for
        /// any other.
        /// </summary>
        private void SetConditionChecksForProject(List<PermitConditionsDtoVo> permitConditionsDtoVos, AppErrors appErrors, SessionContext context, ODSupplementDto odSupplementDto) //Modified from appErrorsHardStop 'Return values in appErrorHardStop are never used'
        {
             McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
            
            SpecialConditionService scs = odowServiceLocator.GetSpecialConditionService();


            List<PermitRuleParamVo> rules_static = new List<PermitRuleParamVo>();

            /*
             * "LoadCategory"
             * "LoadType"
             * "WeightStandardAnnual"
             * "OVERALL WIDTH"
             * "OVERALL LENGTH"
             * "OVERALL HEIGHT"
             * "PRISM_COND_ID"
             * "ETR"
             * "HTA_WIDTH"
             * "HTA_LENGTH"
             * "HTA_HEIGHT"
             * "WITHIN_GTA_F"
             * "REAR OVERHANG"
             * */

            PermitRuleParamVo OverallHeight = new PermitRuleParamVo();
            OverallHeight.DataType = "DECIMAL";
            OverallHeight.ParamName = "OVERALL HEIGHT";
            OverallHeight.ParamValue = String.Empty;

            PermitRuleParamVo OverallWidth = new PermitRuleParamVo();
            OverallWidth.DataType = "DECIMAL";
            OverallWidth.ParamName = "OVERALL WIDTH";
            OverallWidth.ParamValue = String.Empty;

            PermitRuleParamVo OverallLength = new PermitRuleParamVo();
            OverallLength.DataType = "DECIMAL";
            OverallLength.ParamName = "OVERALL LENGTH";
            OverallLength.ParamValue = String.Empty;

            PermitRuleParamVo WeightStandardAnnual = new PermitRuleParamVo();
            WeightStandardAnnual.DataType = "TEXT";
            WeightStandardAnnual.ParamName = "WeightStandardAnnual";
            WeightStandardAnnual.ParamValue = String.Empty;

            PermitRuleParamVo PrismCondId = new PermitRuleParamVo();
            PrismCondId.DataType = "TEXT";
            PrismCondId.ParamName = "PRISM_COND_ID";
            PrismCondId.ParamValue = String.Empty;

            PermitRuleParamVo LoadCategory = new PermitRuleParamVo();
            LoadCategory.DataType = "TEXT";
            LoadCategory.ParamName = "LoadCategory";
            LoadCategory.ParamValue = String.Empty;

            PermitRuleParamVo LoadType = new PermitRuleParamVo();
            LoadType.DataType = "TEXT";
            LoadType.ParamName = "LoadType";
            LoadType.ParamValue = String.Empty;

            PermitRuleParamVo ETR = new PermitRuleParamVo();
            ETR.DataType = "TEXT";
            ETR.ParamName = "ETR";
            ETR.ParamValue = String.Empty;

            PermitRuleParamVo OverallRearOverhang = new PermitRuleParamVo();
            OverallRearOverhang.DataType = "DECIMAL";
            OverallRearOverhang.ParamName = "REAR OVERHANG";
            OverallRearOverhang.ParamValue = String.Empty;

            // The HTA limits come from settings and stay fixed for every check in this method.
            PermitRuleParamVo HTA_WIDTH = new PermitRuleParamVo();
            HTA_WIDTH.DataType = "DECIMAL";
            HTA_WIDTH.ParamName = "HTA_WIDTH";
            HTA_WIDTH.ParamValue = ODOWSettings.HTA_WIDTH;

            PermitRuleParamVo HTA_LENGTH = new PermitRuleParamVo();
            HTA_LENGTH.DataType = "DECIMAL";
            HTA_LENGTH.ParamName = "HTA_LENGTH";
            HTA_LENGTH.ParamValue = ODOWSettings.HTA_LENGTH;

            PermitRuleParamVo HTA_HEIGHT = new PermitRuleParamVo();
            HTA_HEIGHT.DataType = "DECIMAL";
            HTA_HEIGHT.ParamName = "HTA_HEIGHT";
            HTA_HEIGHT.ParamValue = ODOWSettings.HTA_HEIGHT;

            PermitRuleParamVo WITHIN_GTA_F = new PermitRuleParamVo();
            WITHIN_GTA_F.DataType = "TEXT";
            WITHIN_GTA_F.ParamName = "WITHIN_GTA_F";
            WITHIN_GTA_F.ParamValue = String.Empty;


            PermitRuleParamVo BoomScoped = new PermitRuleParamVo();
            BoomScoped.ParamName = "BOOM SCOPED";
            BoomScoped.DataType = "TEXT";
            BoomScoped.ParamValue = String.Empty;

            PermitRuleParamVo Dummy = new PermitRuleParamVo();
            Dummy.ParamName = "DUMMY";
            Dummy.DataType = "TEXT";
            Dummy.ParamValue = "1";

            rules_static.Add(PrismCondId);
            rules_static.Add(OverallHeight);
            rules_static.Add(OverallWidth);
            rules_static.Add(WeightStandardAnnual);
            rules_static.Add(OverallLength);
            rules_static.Add(LoadCategory);
            rules_static.Add(LoadType);
            rules_static.Add(ETR);
            rules_static.Add(OverallRearOverhang);
            rules_static.Add(HTA_WIDTH);
            rules_static.Add(HTA_LENGTH);
            rules_static.Add(HTA_HEIGHT);
            rules_static.Add(WITHIN_GTA_F);
            rules_static.Add(BoomScoped);
            rules_static.Add(Dummy);

            List<PermitLoadChartValDtoVo> vos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, odSupplementDto.PermitCode, odSupplementDto.PermitDefSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);

            // Without a route record, ETR and WITHIN_GTA_F stay "". With one, a null TravelGTAF
            // becomes "N".
            McsPermitRouteDto routeDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(odSupplementDto.RouteUid);
            if (routeDto != null)
            {
                ETR.ParamValue = routeDto.Etr407F;
                WITHIN_GTA_F.ParamValue = routeDto.TravelGTAF != null ? routeDto.TravelGTAF.Trim() : "N";
            }


            List<PermitConditionsDtoVo> cons_static = permitConditionsDtoVos.Where(a => a.AllwaysInclude == false).ToList();


            List<XElement> cons = new List<XElement>();
            cons.AddRange(scs.GetRulsetCollectionByPermit(XmlCollectionElement.CONDITIONS, ExecutionType.PREADMIT, context.PermitCd, null, false));

            // These are the LOADDESC and PLOADTYP tables, not the ones SetConditionChecks uses.
            List<CodeTableDto> AloadCatsCodeTables = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("LOADDESC");
            List<CodeTableDto> ALoadTypesCodeTables = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADTYP");

            if (vos != null)
            {
                foreach (PermitLoadChartValDtoVo chart in vos)
                {
                    if (chart.VceFileNbr != null && StringUtil.isNotBlank(chart.VceFileNbr))
                    {
                        ODSupplementDto refODSupplementDto = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(chart.VceFileNbr);
                        if (refODSupplementDto != null)
                        {
                            McsPermitOdowLoadDimDto refLoadDim = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(refODSupplementDto.LdUid);
                            // When several referenced loads have a boom value, the last one in row
                            // order is used.
                            if(refLoadDim.BoomScoped != null && refLoadDim.BoomScoped.Trim() != string.Empty)
                            {
                                BoomScoped.ParamValue = refLoadDim.BoomScoped;
                            }
                        }
                    }
                }
            }

            // The rows are read from vos without a null check here. A null vos throws at the inner
            // foreach once any condition and rule exist.
            foreach (PermitConditionsDtoVo condition in cons_static)
            {
                bool validated = false;
                PrismCondId.ParamValue = condition.PrismCondID;
                foreach (XElement r in cons)
                {
                    XMLCondBussinessRuleVO xMLCondBussinessRuleVO = scs.XEelementToXMLCondBussinessRuleVO(r, context);
                    foreach (PermitLoadChartValDtoVo CHARts in vos)
                    {                        
                        // A user pref "E" matches on TableE; any other pref matches on TableF.
                        // Matching is exact and case-sensitive. When a row's value is missing from
                        // the table, FirstOrDefault returns null and reading TableCode throws
                        // NullReferenceException.
                        if (context.UserLanguagePref.Equals("E"))
                        {
                            LoadCategory.ParamValue = AloadCatsCodeTables.FirstOrDefault(a => a.TableE == CHARts.LoadCategory).TableCode;
                            LoadType.ParamValue = ALoadTypesCodeTables.FirstOrDefault(a => a.TableE == CHARts.ALoadType).TableCode;

                        }
                        else
                        {
                            LoadCategory.ParamValue = AloadCatsCodeTables.FirstOrDefault(a => a.TableF == CHARts.LoadCategory).TableCode;
                            LoadType.ParamValue = ALoadTypesCodeTables.FirstOrDefault(a => a.TableF == CHARts.ALoadType).TableCode;
                        }
                        // Takes the larger of the two-lane and multi-lane allowed widths; on a tie
                        // the multi-lane value, which is the same number.
                        OverallWidth.ParamValue = (CHARts.AllwdWidthTwoLane > CHARts.AllwdWidthMultiLane) ? CHARts.AllwdWidthTwoLane.ToString() : CHARts.AllwdWidthMultiLane.ToString();
                        OverallHeight.ParamValue = CHARts.AllwdHeight.ToString();
                        OverallLength.ParamValue = CHARts.AllwdLength.ToString();
                        WeightStandardAnnual.ParamValue = CHARts.WeightStdOnly.ToString();
                        OverallRearOverhang.ParamValue = CHARts.RearOverhang.ToString();
                                            
                        appErrors.addAppErrors(scs.ValidateXMLCondBussinessRuleVO(xMLCondBussinessRuleVO, rules_static, out validated));
                        if (validated && xMLCondBussinessRuleVO.XMLValCommonVOObj.ActionList.Contains(ActionType.CONDITION_CHACKING))
                        {
                            if (condition.Category == "S")
                                condition.DeleteChk = false;
                            else
                                condition.DeleteChk = true;
                            // After a pass, the remaining rows for this rule are skipped. The rule
                            // loop keeps going for a standard condition. Any other condition stops
                            // once it is switched on.
                            break;
                        }
                    }
                    // This also stops on the first rule for a non-standard condition whose
                    // DeleteChk was already true from earlier steps, even if that rule did not
                    // pass.
                    if (condition.Category != "S" && condition.DeleteChk == true)
                        break;
                }
            }
        }

        /// <summary>
        /// Used for OPT-1 permits. Most parameters come once from the load dimension, route, bridge
        /// calculation and permit record. Only HTA_LENGTH and LoadType change per chart row. Each
        /// PREADMIT condition rule of the permit code runs per condition and per row, and every
        /// pass carrying CONDITION_CHACKING sets DeleteChk false for a standard condition and true
        /// for any other.
        /// </summary>
        private void SetConditionChecksForSingle(List<PermitConditionsDtoVo> permitConditionsDtoVos, AppErrors appErrorsHardStop, SessionContext context, ODSupplementDto odSupplementDto)
        {


            SpecialConditionService scs = odowServiceLocator.GetSpecialConditionService();
            List<PermitRuleParamVo> rules_static = new List<PermitRuleParamVo>();

            /*
             * "WITHIN_GTA_F"
             * "LOAD_DESC"
             * "LoadType"
             * "OVERALL WIDTH"
             * "OVERALL LENGTH"
             * "OVERALL HEIGHT"
             * "PRISM_COND_ID"
             * "ETR"
             * "REAR OVERHANG"
             * "AGVWR"
             * "IDENTICAL_PERMITS"
             * "HTA_WIDTH"
             * "HTA_LENGTH"
             * "HTA_HEIGHT"
             * "GROSS WEIGHT WITHIN HTA"
             * "IS_VCE_USED"
             * */

            PermitRuleParamVo WITHIN_GTA_F = new PermitRuleParamVo();
            WITHIN_GTA_F.DataType = "TEXT";
            WITHIN_GTA_F.ParamName = "WITHIN_GTA_F";
            WITHIN_GTA_F.ParamValue = String.Empty;

            PermitRuleParamVo LOAD_DESC = new PermitRuleParamVo();
            LOAD_DESC.DataType = "TEXT";
            LOAD_DESC.ParamName = "LOAD_DESC";
            LOAD_DESC.ParamValue = String.Empty;

            PermitRuleParamVo LoadType = new PermitRuleParamVo();
            LoadType.DataType = "TEXT";
            LoadType.ParamName = "LoadType";
            LoadType.ParamValue = String.Empty;

            PermitRuleParamVo OverallWidth = new PermitRuleParamVo();
            OverallWidth.DataType = "DECIMAL";
            OverallWidth.ParamName = "OVERALL WIDTH";
            OverallWidth.ParamValue = String.Empty;

            PermitRuleParamVo OverallLength = new PermitRuleParamVo();
            OverallLength.DataType = "DECIMAL";
            OverallLength.ParamName = "OVERALL LENGTH";
            OverallLength.ParamValue = String.Empty;

            PermitRuleParamVo OverallHeight = new PermitRuleParamVo();
            OverallHeight.DataType = "DECIMAL";
            OverallHeight.ParamName = "OVERALL HEIGHT";
            OverallHeight.ParamValue = String.Empty;

            PermitRuleParamVo PrismCondId = new PermitRuleParamVo();
            PrismCondId.DataType = "TEXT";
            PrismCondId.ParamName = "PRISM_COND_ID";
            PrismCondId.ParamValue = String.Empty;

            PermitRuleParamVo ETR = new PermitRuleParamVo();
            ETR.DataType = "TEXT";
            ETR.ParamName = "ETR";
            ETR.ParamValue = String.Empty;

            PermitRuleParamVo OverallRearOverhang = new PermitRuleParamVo();
            OverallRearOverhang.DataType = "DECIMAL";
            OverallRearOverhang.ParamName = "REAR OVERHANG";
            OverallRearOverhang.ParamValue = String.Empty;

            PermitRuleParamVo AGVWR = new PermitRuleParamVo();
            AGVWR.DataType = "DECIMAL";
            AGVWR.ParamName = "AGVWR";
            AGVWR.ParamValue = String.Empty;

            PermitRuleParamVo IdenticalPermits = new PermitRuleParamVo();
            IdenticalPermits.DataType = "INT";
            IdenticalPermits.ParamName = "IDENTICAL_PERMITS";
            IdenticalPermits.ParamValue = String.Empty;

            PermitRuleParamVo HTA_WIDTH = new PermitRuleParamVo();
            HTA_WIDTH.DataType = "DECIMAL";
            HTA_WIDTH.ParamName = "HTA_WIDTH";
            HTA_WIDTH.ParamValue = ODOWSettings.HTA_WIDTH;

            PermitRuleParamVo HTA_LENGTH = new PermitRuleParamVo();
            HTA_LENGTH.DataType = "DECIMAL";
            HTA_LENGTH.ParamName = "HTA_LENGTH";
            HTA_LENGTH.ParamValue = ODOWSettings.HTA_LENGTH;

            PermitRuleParamVo HTA_HEIGHT = new PermitRuleParamVo();
            HTA_HEIGHT.DataType = "DECIMAL";
            HTA_HEIGHT.ParamName = "HTA_HEIGHT";
            HTA_HEIGHT.ParamValue = ODOWSettings.HTA_HEIGHT;

            PermitRuleParamVo Dummy = new PermitRuleParamVo();
            Dummy.DataType = "TEXT";
            Dummy.ParamName = "DUMMY";
            Dummy.ParamValue = "1";

            PermitRuleParamVo VceUsed = new PermitRuleParamVo();
            VceUsed.DataType = "TEXT";
            VceUsed.ParamName = "IS_VCE_USED";
            VceUsed.ParamValue = String.Empty;

            PermitRuleParamVo overallGrossWeightInHTA = new PermitRuleParamVo();
            overallGrossWeightInHTA.DataType = "TEXT";
            overallGrossWeightInHTA.ParamName = "GROSS WEIGHT WITHIN HTA";
            overallGrossWeightInHTA.ParamValue = String.Empty;



            // Values are filled in after this list is built, and the validator reads them through
            // it.
            rules_static.Add(WITHIN_GTA_F);
            rules_static.Add(LOAD_DESC);
            rules_static.Add(LoadType);
            rules_static.Add(OverallWidth);
            rules_static.Add(OverallLength);
            rules_static.Add(OverallHeight);
            rules_static.Add(PrismCondId);
            rules_static.Add(ETR);
            rules_static.Add(OverallRearOverhang);
            rules_static.Add(AGVWR);
            rules_static.Add(IdenticalPermits);
            rules_static.Add(HTA_WIDTH);
            rules_static.Add(HTA_LENGTH);
            rules_static.Add(HTA_HEIGHT);
            rules_static.Add(Dummy);
            rules_static.Add(overallGrossWeightInHTA);
            rules_static.Add(VceUsed);

            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
            List<PermitLoadChartValDtoVo> vos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, odSupplementDto.PermitCode, odSupplementDto.PermitDefSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);

            // A route record must exist, because its Etr407F and TravelGTAF are read without a
            // null check.
            McsPermitRouteDto entityRoute = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(odSupplementDto.RouteUid);
            string entityRoute_ETR407F = entityRoute.Etr407F;
            McsPermitBridgeCalcDto mcsPermitBridgeCalcDto = odowServiceLocator.getMcsPermitBridgeCalcService().getBridgeCalcResultDto(mcsPermitOdowLoadDimDto.AxleUid);

            ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(odSupplementDto.AccountNbr,odSupplementDto.PermitCode,odSupplementDto.PermitYear,odSupplementDto.SupplimentSeqNbr,odSupplementDto.PermitMm);

            // Width, length and height come from the load dimension's overall values, not from the
            // chart rows as in the other helpers.
            LOAD_DESC.ParamValue = mcsPermitOdowLoadDimDto.LdDesc;
            OverallWidth.ParamValue = mcsPermitOdowLoadDimDto.OverAllWidth.ToString();
            OverallLength.ParamValue = mcsPermitOdowLoadDimDto.OverAllLength.ToString();
            OverallHeight.ParamValue = mcsPermitOdowLoadDimDto.OverAllHeight.ToString();
            ETR.ParamValue = entityRoute_ETR407F;
            VceUsed.ParamValue = mcsPermitOdowLoadDimDto.VceFileNbr != null && mcsPermitOdowLoadDimDto.VceFileNbr.Trim() != string.Empty ? "Y" : "N";
            // AGVWR uses the normal value from the bridge calculation, or "0" when there is none.
            if (mcsPermitBridgeCalcDto != null)
            {
                AGVWR.ParamValue = mcsPermitBridgeCalcDto.NAgvwr.ToString();
            }
            else
            {
                AGVWR.ParamValue = "0";
            }
            IdenticalPermits.ParamValue = odPermitDto.IdenticalPermits.ToString();
            WITHIN_GTA_F.ParamValue = entityRoute.TravelGTAF != null ? entityRoute.TravelGTAF.Trim() : "N";
            // A null rear overhang is passed as "", not "0".
            OverallRearOverhang.ParamValue = mcsPermitOdowLoadDimDto.RAROverhang != null ? mcsPermitOdowLoadDimDto.RAROverhang.ToString() : String.Empty;
            overallGrossWeightInHTA.ParamValue = mcsPermitOdowLoadDimDto.GrossWeightHtaF;
            // The axle rows are used only for their count, which is compared with each chart row's
            // power-unit axle count.
            List<PermitAxleWgtDtoVo> axleTires = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
            List<PermitConditionsDtoVo> cons_static = permitConditionsDtoVos.Where(a => a.AllwaysInclude == false).ToList();



            List<XElement> cons = new List<XElement>();
            cons.AddRange(scs.GetRulsetCollectionByPermit(XmlCollectionElement.CONDITIONS, ExecutionType.PREADMIT, context.PermitCd, null, false));

            foreach (PermitConditionsDtoVo condition in cons_static)
            {
                bool validated = false;
                PrismCondId.ParamValue = condition.PrismCondID;
                foreach (XElement rule in cons)
                {
                    XMLCondBussinessRuleVO xMLCondBussinessRuleVO = scs.XEelementToXMLCondBussinessRuleVO(rule, context);
                    foreach (PermitLoadChartValDtoVo CHARts in vos)
                    {
                        // For load description "O" with a chart row whose power-unit axle count
                        // equals the number of axle rows, HTA_LENGTH switches to the
                        // single-operate length. Other rows use the standard HTA length.
                        if (mcsPermitOdowLoadDimDto.LdDesc == "O" && CHARts.NbrOfAxlePwrUnit == axleTires.Count)
                        {
                            HTA_LENGTH.ParamValue = ODOWSettings.HTA_LENGTH_SINGLE_OPERATE;
                        }
                        else
                        {
                            HTA_LENGTH.ParamValue = ODOWSettings.HTA_LENGTH;
                        }

                        // LoadType takes the chart row's raw LoadType text. No code table is used
                        // here.
                        LoadType.ParamValue = CHARts.LoadType;

                        // There is no break on a pass, so every rule and row is evaluated. Since a
                        // pass always gives the same value for a condition, the final flag does
                        // not depend on the order.
                        appErrorsHardStop.addAppErrors(scs.ValidateXMLCondBussinessRuleVO(xMLCondBussinessRuleVO, rules_static, out validated));
                        if (validated && xMLCondBussinessRuleVO.XMLValCommonVOObj.ActionList.Contains(ActionType.CONDITION_CHACKING))
                        {
                            if (condition.Category == "S")
                                condition.DeleteChk = false;
                            else
                                condition.DeleteChk = true;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Copies each candidate into a new condition value object in the same order. The three
        /// selection flags become "Y" or "N" apply flags. RowSeqNbr is left unset here;
        /// executeRuleForDefaultCondSelection assigns it after merging.
        /// </summary>
        private List<McsPermitOdowCondDtoVo> PermitConditionsDtoVoToMcsPermitOdowCondDto(List<PermitConditionsDtoVo> permitConditionsDtoVos)
        {
            List<McsPermitOdowCondDtoVo> result = new List<McsPermitOdowCondDtoVo>();
            foreach (PermitConditionsDtoVo permitConditionsDtoVo in permitConditionsDtoVos)
            {
                McsPermitOdowCondDtoVo mcsPermitOdowCondDtoVo = new McsPermitOdowCondDtoVo();
                mcsPermitOdowCondDtoVo.CondId = permitConditionsDtoVo.CondId;
                mcsPermitOdowCondDtoVo.CondVersion = permitConditionsDtoVo.CondVersion;
                mcsPermitOdowCondDtoVo.EnText = permitConditionsDtoVo.EnText;
                mcsPermitOdowCondDtoVo.FrText = permitConditionsDtoVo.FrText;
                mcsPermitOdowCondDtoVo.Category = permitConditionsDtoVo.Category;
                mcsPermitOdowCondDtoVo.EscortType = permitConditionsDtoVo.EscortType;
                // DeleteChk maps to CondApplyF. That is the flag the VCE merge filters on with
                // Constants.YES when conditions are read back from a referenced permit.
                mcsPermitOdowCondDtoVo.CondApplyF = permitConditionsDtoVo.DeleteChk ? "Y" : "N";
                mcsPermitOdowCondDtoVo.CondApplyReducedF = permitConditionsDtoVo.DeleteChkR ? "Y" : "N";
                mcsPermitOdowCondDtoVo.CondApplyExceptionalF = permitConditionsDtoVo.DeleteChkE ? "Y" : "N";
                mcsPermitOdowCondDtoVo.WeightType = permitConditionsDtoVo.WeightType;
                mcsPermitOdowCondDtoVo.Notes = permitConditionsDtoVo.Notes;
                // OrderNo becomes OrderNbr, the key that "<##..._N##>" reference tokens are
                // matched against during substitution.
                mcsPermitOdowCondDtoVo.OrderNbr = permitConditionsDtoVo.OrderNo;
                mcsPermitOdowCondDtoVo.PrismCondId = permitConditionsDtoVo.PrismCondID;
                mcsPermitOdowCondDtoVo.CondCategory = permitConditionsDtoVo.CondCategory; //len(10) condition category -- condition TYPE used instead of condition CATEGORY.

                result.Add(mcsPermitOdowCondDtoVo);
            }
            return result;
        }
    }
}
