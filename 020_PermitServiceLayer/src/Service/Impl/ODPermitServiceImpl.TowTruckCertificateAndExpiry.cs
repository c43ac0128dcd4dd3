/*
 * Partial permit-service methods that check single-trip weekend eligibility, split a dated
 * calendar into start/end ranges, and pass tow-truck annual-permit lookups, certificate searches
 * and expiry processing through to the permit DAO. The largest flow,
 * updatePermitStatusforUploadedCertificate, runs inside one TransactionScope. It updates the
 * supplement, updates the permit only on a status change, inserts or updates certificate documents
 * and their links with before/after trans-log rows, and then, for upload functions, rebuilds the
 * session context and calls doWorkFlowForUploadedCertificate to decide on work-queue routing. Most
 * methods log entry and exit, and rethrow any failure wrapped with the method name, so callers see
 * one exception type per method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using System.Transactions;
using System.Web.UI.WebControls;

using GenDataLayer.Dao;
using GenUtil;
using GenUtil.dto;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;

using GenServiceLayer.service;
using GenServiceLayer.Util;

using odowServiceLocator = PermitServiceLayer.Service.odowServiceLocator;
using Dao = GenDataLayer.Dao;
using Constants = GenUtil.Util.Constants;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODPermitServiceImpl : ODPermitService
    {
        public bool SingleTripWeekendEligibleCheck(DateTime startdate, McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto,
            string laneType,
            SessionContext context)
        {
            // Returns true only when the chosen provision's limits are all strictly met; any
            // provision other than OPT-1 or OPT-2 leaves the result false.
            logger.debug("Entering ODPermitServiceImpl.SingleTripWeekendEligibleCheck()");
            bool isEligible = false;
            try
            {
                List<PermitLoadChartValDtoVo> permitLoadChartValList;
                // Loaded before the provision is known; only the OPT-2 branch reads these
                // load-chart rows.
                permitLoadChartValList = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(
                    ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid,
                    context.UserLanguagePref);

                // Group weight is compared against this configured annual standard weight in both
                // provisions.
                double annualStdWgt = Convert.ToDouble(ODOWSettings.AnnualWeightVCE);
                // Stays 0 when no bridge calculation exists for the axle, so the AGVWR test then
                // passes by default.
                double nAgvwr = 0;

                //Getting the PermitDef Property value for provision.
                string premitProvision =
                    odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris,
                        context.PermitCd, 153, context.PermitSeqNbr).
                        PropertyValue;

                McsPermitBridgeCalcDto mcsPermitBridgeCalcDto =
                    odowServiceLocator.getMcsPermitBridgeCalcService().getBridgeCalcResultDto(
                        mcsPermitOdowLoadDimDto.AxleUid);
                if (mcsPermitBridgeCalcDto != null)
                {
                    nAgvwr = Convert.ToDouble(mcsPermitBridgeCalcDto.NAgvwr);
                }

                // OPT-1 tests the actual load dimensions entered on the permit, while OPT-2 tests
                // the largest allowed values across the load chart.
                if (StringUtil.equalsIgnoreCase(premitProvision, "OPT-1"))
                {
                    // All four tests use strict less-than, so a value equal to its limit makes the
                    // load ineligible.
                    if (nAgvwr < ODOWConstants.DimensionsForBillingMessage.MAX_AGVWR
                        && mcsPermitOdowLoadDimDto.OverAllLength <
                        Convert.ToDecimal(ODOWConstants.DimensionsForBillingMessage.MAX_LENGTH)
                        &&
                        mcsPermitOdowLoadDimDto.OverAllWidth <
                        Convert.ToDecimal(ODOWConstants.DimensionsForBillingMessage.MAX_WIDTH)
                        && mcsPermitOdowLoadDimDto.GroupWeight < annualStdWgt)
                    {
                        isEligible = true;
                    }
                    else
                    {
                        isEligible = false;
                    }
                }
                else if (StringUtil.equalsIgnoreCase(premitProvision, "OPT-2"))
                {
                    // Max() throws on an empty load-chart list; the catch below rethrows that as a
                    // wrapped Exception rather than returning false.
                    decimal overAllMaxLength =
                        permitLoadChartValList.Select(a => a.AllwdLength).Max();
                    decimal OverAllMaxHeight =
                        permitLoadChartValList.Select(a => a.AllwdHeight).Max();
                    decimal maxAxleGroupWeight =
                        permitLoadChartValList.Select(a => a.AllwdWidthMultiLane).Max();
                    decimal maxAxleGroupWeightTwoLane =
                        permitLoadChartValList.Select(a => a.AllwdWidthTwoLane).Max();
                    // A SINGLE_LANE request takes the largest two-lane allowed width; any other
                    // lane type takes the largest multi-lane width.
                    decimal overAllMaxWidth = (laneType == ODOWConstants.LaneType.SINGLE_LANE
                        ? maxAxleGroupWeightTwoLane
                        : maxAxleGroupWeight);

                    // Same limits as OPT-1, except that length and width come from the load-chart
                    // maxima computed above instead of the load dimension record.
                    if (nAgvwr < ODOWConstants.DimensionsForBillingMessage.MAX_AGVWR
                        && overAllMaxLength <
                        Convert.ToDecimal(ODOWConstants.DimensionsForBillingMessage.MAX_LENGTH)
                        &&
                        overAllMaxWidth <
                        Convert.ToDecimal(ODOWConstants.DimensionsForBillingMessage.MAX_WIDTH)
                        && mcsPermitOdowLoadDimDto.GroupWeight < annualStdWgt)
                    {
                        isEligible = true;
                    }
                    else
                    {
                        isEligible = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure, including a null context or a missing permit definition, surfaces
                // as a new Exception that carries the original as its inner exception.
                logger.fatal("Exception in ODPermitServiceImpl.SingleTripWeekendEligibleCheck():" + e);
                throw new Exception("Exception in ODPermitServiceImpl.SingleTripWeekendEligibleCheck():" + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.SingleTripWeekendEligibleCheck()");
            return isEligible;
        }

        public void getSingleTripStartDateEndDateList(Dictionary<DateTime, bool> permitdates,
            out List<DateTime> startDateList,
            out List<DateTime> endDateList)
        {
            // Groups the dates into consecutive runs. A run ends when the next date is more than
            // one whole day later, or right after a date flagged true. Example: 1st, 2nd, 4th,
            // 5th(true), 6th gives starts 1st, 4th, 6th and ends 2nd, 5th, 6th.
            var sortedDictList = from acct in permitdates
                                 orderby acct.Key
                                 select acct;

            startDateList = new List<DateTime>();
            endDateList = new List<DateTime>();
            int i = 0;
            bool hasWeekEnd = false;
            // First() throws on an empty dictionary, so the caller must supply at least one date.
            DateTime prvdt = (from pdates in permitdates select pdates.Key).First();
            foreach (KeyValuePair<DateTime, bool> pair in sortedDictList)
            {
                // The first sorted date always opens the first run.
                if (i == 0)
                {
                    startDateList.Add(pair.Key);
                }
                // TimeSpan.Days counts whole days only, so a time-of-day difference under 24 hours
                // past a one-day gap does not split a run. The flag test uses the previous date's
                // value, so a flagged date closes its own run and the next date opens a new one.
                if ((((pair.Key.Subtract(prvdt)).Days > 1)) | hasWeekEnd)
                {
                    startDateList.Add(pair.Key);
                    endDateList.Add(prvdt);
                    hasWeekEnd = false;
                }
                // Remembered for the next iteration, not applied to the current date.
                if (pair.Value)
                {
                    hasWeekEnd = true;
                }
                // The last date always closes the final run, so both lists end up with the same
                // number of entries.
                if (i == ((permitdates.Count) - 1))
                {
                    endDateList.Add(pair.Key);
                }
                // prvdt must be updated after the gap test, because that test measures from the
                // previous date.
                prvdt = pair.Key;

                i++;
            }
        }

        public int checkAnnualIssueTowTrucksPermit(int accNbr)
        {
            logger.debug("Entering ODPermitServiceImpl.getpecheckAnnualIssueTowTrucksPermitrmitSeqnbr()");
            int permitSeqnbr = 0;
            try
            {
                // Returns whatever sequence number the DAO finds for the account; 0 only if the
                // DAO itself returns 0.
                permitSeqnbr = odowDaoFactory.getPermitDao().checkAnnualIssueTowTrucksPermit(accNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.checkAnnualIssueTowTrucksPermit():" + e);
                throw new Exception("Exception in ODPermitServiceImpl.checkAnnualIssueTowTrucksPermit():" + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.checkAnnualIssueTowTrucksPermit()");
            return permitSeqnbr;
        }

        public ODPermitDto getPermitDtoByAnnualPermitNbr(string AnnualPermitNbr, int AccNbr)
        {
            logger.debug("Entering ODPermitServiceImpl.getPermitDtoByAnnualPermitNbr()");
            ODPermitDto permitDto = null;
            try
            {
                // Null is returned when the DAO returns null; no check is made here.
                permitDto = odowDaoFactory.getPermitDao().getPermitDtoByAnnualPermitNbr(AnnualPermitNbr, AccNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getPermitDtoByAnnualPermitNbr():" + e);
                throw new Exception("Exception in ODPermitServiceImpl.getPermitDtoByAnnualPermitNbr():" + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.getPermitDtoByAnnualPermitNbr()");
            return permitDto;
        }

        public DataSet getTowTruckCertificateSearchRecords(int AccountNbr, string LegalName, string CertificateNbr, int ApplicaionNbr,
            DateTime StartDt, DateTime EndDate, string RefsAnPermitNbr, string CertificateStatus, string UploadValidate,
            string certificateCode, ref int totalCount, int CurrentIndex, string SortExpression, SortDirection sortDirection)
        {
            logger.debug("Entering ODPermitServiceImpl.getTowTruckCertificateSearchRecords()");
            DataSet ds = null;
            // The configured block size sets the page length. CurrentIndex, the sort expression
            // and the direction pass straight through to the DAO.
            int blockSize = ODOWSettings.BlockSize;
            try
            {
                // totalCount is passed by ref, so the total the DAO assigns reaches the caller
                // alongside the page of rows.
                ds = odowDaoFactory.getPermitDao().getTowTruckCertificateSearchRecords(AccountNbr, LegalName, CertificateNbr, ApplicaionNbr, 
                                                                                   StartDt, EndDate, RefsAnPermitNbr, CertificateStatus, UploadValidate,certificateCode,
                                                                                   ref totalCount, CurrentIndex, SortExpression, sortDirection, blockSize);          
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getTowTruckCertificateSearchRecords():" + e);
                throw new Exception("Exception in ODPermitServiceImpl.getTowTruckCertificateSearchRecords():" + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.getTowTruckCertificateSearchRecords()");
            return ds;
        }

        public void updatePermitStatusforUploadedCertificate(ODPermitDto odPermitDto, ODSupplementDto odSupplementDto,List<McsDocumentDto> mcsDocDtoList ,List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList)
        {
            logger.debug("Entering ODPermitServiceImpl.updatePermitStatusforUploadedCertificate()");
            // ReadCommitted isolation, with the timeout read from settings as a number of minutes.
            TransactionOptions transOptions = new TransactionOptions();
            transOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            var tranlog = new GenServiceLayer.Util.TransLog();
            var context = UtilSettings.SessionContext;
            // Keys are captured from the session before any work. The existing-document lookup
            // below matches on these values, not on the supplement or permit passed in.
            int accountNbr = context.getPermitAccountNo();
            string permitCD = context.getPermitCd();
            short permitCCYY = context.getPermitCcYy();
            var permitMm = context.PermitMm;
            int seqNbr = context.PermitSupSeqNo;
            short supNbr = context.SupplementNbr;
            var userId = context.getUserId();
            try
            {
                // Nothing is committed unless ts.Complete() is reached. An exception anywhere
                // inside, including from the workflow call, rolls back every enlisted write.
                // Changes already made to the in-memory session context are not reverted by that
                // rollback.
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, transOptions))
                {
                    // The stored supplement is read first, so the trans log gets a before image
                    // ("B") ahead of the after image ("A") written after the update.
                    ODSupplementDto originalSupplementDto =
                        odowServiceLocator.getODSupplementService().getSupplement(odSupplementDto.AccountNbr,
                        odSupplementDto.PermitCode, odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr,
                        odSupplementDto.SuppNbr,odSupplementDto.PermitMm);
                    tranlog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_SUP,
                        "U", "B", TransLog.BLANK, originalSupplementDto.getString());
                    odSupplementDto.LastUpdTs = DateTime.Now;
                    odSupplementDto.LastUpdUserId = context.UserId;
                    odSupplementDto.OfficeId = context.OfficeId;
                    odowDaoFactory.getODSupplementDao().updateSupplementDto(odSupplementDto);
                    tranlog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_SUP,
                        "U", "A", TransLog.BLANK, odSupplementDto.getString());
                    ODPermitDto originalPermitDto = odowServiceLocator.getPermitService().getPermitDto(odPermitDto.AccountNbr,
                               odPermitDto.PermitCD, odPermitDto.PermitCCYY, odPermitDto.SeqNbr,odPermitDto.PermitMm);
                    // History row, audit fields and the permit update happen only when the status
                    // actually changes. Otherwise the permit row is left untouched.
                    if (odPermitDto.PermitStatus != originalPermitDto.PermitStatus)
                    {
                        // The history row is built from the stored permit, so it preserves the
                        // state before this update.
                        ODPermitHistDto history = convertToPermitHistDto(originalPermitDto);
                        permitDao.insertPermitODOWHist(history);
                        tranlog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_HIST,
                            "I", "A", TransLog.BLANK, history.getString());
                        odPermitDto.LastUpdTs = DateTime.Now;
                        odPermitDto.LastUpdUserId = context.UserId;
                        odPermitDto.OfficeId = context.OfficeId;

                        tranlog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW,
                            "U", "B", TransLog.BLANK, originalPermitDto.getString());
                        odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(odPermitDto);

                        tranlog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW,
                            "U", "A", TransLog.BLANK, odPermitDto.getString());
                    }

                    // Existing document links of the VALIDATE_CER kind decide, per document type,
                    // whether to insert or update.
                    List<McsDocumentRelCparsDto> documentRelCparsDtoList = new List<McsDocumentRelCparsDto>();

                    string validateCert = "VALIDATE_CER";
                    documentRelCparsDtoList = odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoList(context, validateCert);
                    // mcsDocDtoList and mcsDocumentRelCparsDtoList are parallel: entry i of each
                    // describes the same certificate. The link list must be at least as long as
                    // the document list.
                    for (int i = 0; i < mcsDocDtoList.Count; i++)
                    {
                        // No stored link has this document type yet, so a new document and a new
                        // link are inserted.
                        if (!(from a in documentRelCparsDtoList select a.DocType).ToList().Contains(mcsDocumentRelCparsDtoList[i].DocType))
                        {
                            mcsDocDtoList[i].LastUpdTs = DateTime.Now;
                            mcsDocDtoList[i].LastUpdUserid = context.UserId;
                            mcsDocDtoList[i].WorkStationId = context.WorkstationId;
                            GenServiceFactory.getDocumentService().insertMcsDocumentDto(mcsDocDtoList[i]);
                            tranlog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT,
                               "I", "A", "", mcsDocDtoList[i].getString());
                            mcsDocumentRelCparsDtoList[i].LastUpdTs = DateTime.Now;
                            mcsDocumentRelCparsDtoList[i].LastUpdUserid = context.UserId;
                            mcsDocumentRelCparsDtoList[i].OfficeId = context.OfficeId;
                            // DocNbr is copied from the document after its insert, which ties the
                            // new link to the document just written.
                            mcsDocumentRelCparsDtoList[i].DocNbr = mcsDocDtoList[i].DocNbr;
                            GenDaoFactory.getMcsDocumentRelCparsDao().insertMcsDocumentRelCparsDto(mcsDocumentRelCparsDtoList[i]);
                            tranlog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_CPARS,
                                          "I", "A", "", mcsDocumentRelCparsDtoList[i].getString());
                        }

                        else
                        {
                            McsDocumentRelCparsDto documentRelCparsDto = new McsDocumentRelCparsDto();
                            // Find returns null when no stored link matches these keys and doc
                            // type. The DocNbr read just below then throws and the whole
                            // transaction rolls back.
                            documentRelCparsDto = documentRelCparsDtoList.Find(a => (a.AccountNbr == accountNbr) &&
                                                                                  (a.PermitCd == permitCD) &&
                                                                                  (a.PermitCcyy == permitCCYY) &&
                                                                                  (a.SeqNbr == seqNbr) &&
                                                                                  (a.SupNbr == supNbr) &&
                                                                                  (a.DocType == mcsDocumentRelCparsDtoList[i].DocType));

                            McsDocumentDto originalDoc = new McsDocumentDto();
                            originalDoc = GenServiceFactory.getDocumentService().getMcsDocumentDto(documentRelCparsDto.DocNbr);
                            tranlog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_DOCUMENT, "U", "B",
                                "", originalDoc.getString());
                            // A DocRefNbr of 0 on the incoming document means it keeps the
                            // reference number already stored.
                            if (mcsDocDtoList[i].DocRefNbr == 0)
                            {
                                mcsDocDtoList[i].DocRefNbr = originalDoc.DocRefNbr;
                            }
                            // Taking DocNbr from the stored document makes the update replace the
                            // existing row rather than address a new number.
                            mcsDocDtoList[i].DocNbr = originalDoc.DocNbr;
                            mcsDocDtoList[i].LastUpdTs = DateTime.Now;
                            mcsDocDtoList[i].LastUpdUserid = userId;
                            mcsDocDtoList[i].OfficeId = context.OfficeId;
                            mcsDocDtoList[i].WorkStationId = context.WorkstationId;
                            GenServiceFactory.getDocumentService().updateMcsDocumentDto(mcsDocDtoList[i]);
                            tranlog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_DOCUMENT, "U", "A",
                                  "", mcsDocDtoList[i].getString());
                            tranlog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_DOCUMENT_REL_CPARS, "U", "B",
                                   "", documentRelCparsDto.getString());
                            mcsDocumentRelCparsDtoList[i].LastUpdTs = DateTime.Now;
                            mcsDocumentRelCparsDtoList[i].LastUpdUserid = userId;
                            mcsDocumentRelCparsDtoList[i].OfficeId = context.OfficeId;
                            // The link keeps pointing at the same stored document number.
                            mcsDocumentRelCparsDtoList[i].DocNbr = mcsDocDtoList[i].DocNbr;

                            GenDaoFactory.getMcsDocumentRelCparsDao().updateMcsDocumentRelCparsDto(mcsDocumentRelCparsDtoList[i]);

                            tranlog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_DOCUMENT_REL_CPARS, "U", "A",
                                    "", mcsDocumentRelCparsDtoList[i].getString());
                        }
                    }
                    // Read before the context is overwritten; these become the restored
                    // IrpFunction/CurrentAction and PermitStatus.
                    string previousAction = odSupplementDto.SuppTypeInd;
                    string previousStatus = odSupplementDto.SuppStateInd;

                  

                    // Only the two upload functions rebuild the session from the supplement and
                    // run the routing workflow. For any other function, the method only saves
                    // data.
                    if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "UPLOAD_CERTIFICATES",
                          "UPLOAD_SN_CER"))
                    {
                        context.IrpFunction = previousAction;
                        context.CurrentAction = previousAction;
                        context.PermitAccountNo = odSupplementDto.AccountNbr;
                        context.Can = odSupplementDto.AccountNbr;
                        context.PermitCd = odSupplementDto.PermitCode;
                        context.PermitCcYy = odSupplementDto.PermitYear;
                        context.PermitMm = odSupplementDto.PermitMm;
                        context.SupplementNbr = Convert.ToInt16(odSupplementDto.SuppNbr);
                        context.PermitSupSeqNo = odSupplementDto.SupplimentSeqNbr;
                        context.PermitNo = odSupplementDto.PermitNbr;
                        // PermitSeqNbr is assigned twice from the same field; the second
                        // assignment changes nothing.
                        context.PermitSeqNbr = odSupplementDto.PermitDefSeqNbr;
                        context.PermitCategory = PermitServiceUtil.getPermitCategory(odSupplementDto.PermitCode);
                        context.ApplNbr = odSupplementDto.ApplicationNbr;
                        context.PermitStatus = previousStatus;
                        context.PermitSeqNbr = odSupplementDto.PermitDefSeqNbr;
                        context.QueueId = odSupplementDto.QueueId;
                        // Called after the permit keys are set in the context, since it receives
                        // the context together with the supplement.
                        odowServiceLocator.getPermitService().setSessionNbrAndTransectionIdInContext(context, odSupplementDto);
                        // Queue status is loaded only when the supplement is linked to a work
                        // queue (QueueId above 0).
                        if (context.QueueId > 0)
                        {
                            var mcsWorkQueue =
                                odowServiceLocator.getODWorkQueueService().getWorkQueueDto(odSupplementDto.QueueId);
                            context.QueueStatus = mcsWorkQueue.getStatus();
                        }

                        // A non-blank trip permit value decides the permit type. Otherwise the
                        // type comes from the permit-code lookup, keyed by the supplement's permit
                        // code.
                        if ((odSupplementDto.TripPermit != null) && (odSupplementDto.TripPermit.Trim() != string.Empty))
                        {
                            context.setPermitType(odSupplementDto.TripPermit.Trim());
                        }
                        else
                        {
                            context.setPermitType(PermitServiceUtil.PermitCD[odSupplementDto.PermitCode]);
                        }
                        // Set just before the workflow runs, so the routing runs with automated
                        // routing on.
                        context.AutomatedRoutingFlag = true;
                        // Call the Rules Engine with the certificates being uploaded
                        doWorkFlowForUploadedCertificate(context, odSupplementDto, odPermitDto);
                    }
                    // Reached only after every write and the workflow succeed; this is what
                    // commits the scope.
                    ts.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.updatePermitStatusforUploadedCertificate():" + e);
                throw new Exception("Exception in ODPermitServiceImpl.updatePermitStatusforUploadedCertificate():" + e.Message, e);
            }
            logger.debug("Ending ODPermitServiceImpl.updatePermitStatusforUploadedCertificate()");
        }

        public void doWorkFlowForUploadedCertificate(SessionContext context,ODSupplementDto odSupplementDto, ODPermitDto odPermitDto)
        {
            logger.debug("Entering ODPermitServiceImpl.doWorkFlowForUploadedCertificate()");

            try
            {
                // Both the reasons list and the forwarding error collections start empty and are
                // filled by validateForwardXML. Their contents decide routing below.
                var mcsWorkQueueReasonsDtoList = new List<McsWorkQueueReasonsDto>();
                AppErrors errors = new AppErrors();
                var apperrorsForwardToHO = new AppErrors();
                var appErrorsForwardToIssuer = new AppErrors();
                bool superload = false;

                // The static rule parameters built from the context and supplement feed the
                // forwarding validation.
                List<PermitRuleParamVo> listCllRuleEngineParam = odowServiceLocator.GetSpecialConditionService().getStaticParameters(context, odSupplementDto);
                var listDrlRuleEngineParam = new List<PermitRuleParamVo>();
                listDrlRuleEngineParam.AddRange(listCllRuleEngineParam);

                // The trailing true and nulls are passed as given. superload comes back through
                // the out parameter.
                odowServiceLocator.GetSpecialConditionService().validateForwardXML(errors, apperrorsForwardToHO, appErrorsForwardToIssuer, context,
                      listCllRuleEngineParam, odSupplementDto, out superload, mcsWorkQueueReasonsDtoList, true, null, null, null);


                var paramVo = new WorkflowParamVo();
                // The auto-issue flags are fixed at YES and the always-forward and review flags at
                // NO. Routing therefore depends only on the validation results and on superload.
                paramVo.AlwaysAutoIssuerFlag = Constants.YES;
                paramVo.AlwaysAutoIssuerRenewalFlag = Constants.YES;
                paramVo.AlwaysAutoIssuerReplacementFlag = Constants.YES;
                paramVo.AlwaysToHOFalg = Constants.NO;
                paramVo.AlwaysToThunderBayFalg = Constants.NO;
                paramVo.SublectToReviewFlag = Constants.NO;
                paramVo.apperrorsForwardToHO = apperrorsForwardToHO;
                paramVo.appErrorsForwardToIssuer = appErrorsForwardToIssuer;
                // The flag is "Y" when validation added at least one head-office forwarding error.
                if (apperrorsForwardToHO.size() > 0)
                {
                    paramVo.ForwardToHOFlag = "Y";
                }
                else
                {
                    paramVo.ForwardToHOFlag = "N";
                }
                if (appErrorsForwardToIssuer.size() > 0)
                {
                    paramVo.ForwardToIssuerFlag = "Y";
                }
                else
                {
                    paramVo.ForwardToIssuerFlag = "N";
                }
                // Left at its default when there is no superload; only a superload sets "Y".
                if (superload)
                {
                    paramVo.SuperLoadAutoIssuance = "Y";
                }


                // With the Always* and review flags fixed at NO above, a queue entry is created
                // only when validation produced forwarding errors or flagged a superload.
                if (paramVo.ForwardToHOFlag == "Y" || paramVo.ForwardToIssuerFlag == "Y" || paramVo.AlwaysToHOFalg == "Y" ||
                    paramVo.AlwaysToThunderBayFalg == "Y" || paramVo.SublectToReviewFlag == "Y" || paramVo.SuperLoadAutoIssuance == "Y")
                {
                    var emailVo = new EmailVo();
                    // The email details are built before the queue insert and sent after it.
                    emailVo = odowServiceLocator.getODWorkQueueService().generateEmailVoForQueue(odSupplementDto, odPermitDto, context);
                    string emailResultMsg = string.Empty;
                    string workQueueLockId = string.Empty;
                    // Must run before the notification: it fills emailResultMsg and
                    // workQueueLockId by ref, and both are passed to the notification call.
                    odowServiceLocator.getODWorkQueueService().insertinMcsWorkQueue(context, paramVo, mcsWorkQueueReasonsDtoList, false, true, odPermitDto, ref     emailResultMsg, ref workQueueLockId);
                    odowServiceLocator.getODWorkQueueService().SendWorkQueueNotificationForNewPermitAssign(context, emailVo, odSupplementDto, emailResultMsg, 
                        workQueueLockId);

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.doWorkFlowForUploadedCertificate():" + e);
                throw new Exception("Exception in ODPermitServiceImpl.doWorkFlowForUploadedCertificate():" + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.doWorkFlowForUploadedCertificate()");
        }

        public ODPermitDto getPrevPermitDtoMaxEffDT(int accountNo, string permitCode, int seqNo, short supNo)
        {
            logger.debug("Entering ODPermitServiceImpl.getPrevPermitDtoMaxEffDT()");
            // These parameters are collected only so the error log can show what was requested.
            var argsMap = new Dictionary<string, object>();
            argsMap.Add("accountNo", accountNo);
            argsMap.Add("permitCode", permitCode);
            argsMap.Add("seqNo", seqNo);
            argsMap.Add("supNo", supNo);
            ODPermitDto permitDto = null;

            try
            {
                permitDto = permitDao.getPrevPermitDtoMaxEffDT(accountNo, permitCode, seqNo, supNo);

            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getPrevPermitDtoMaxEffDT()-Data[" + StringUtil.GiveStringOfParas(argsMap) + "]" + e.Message, e);
                // Unlike the other wrappers here, failures come out as BusinessException.
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getPrevPermitDtoMaxEffDT() from database." + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.getPrevPermitDtoMaxEffDT()");
            return permitDto;
        }


        public int updatePermitExpiredStatus(SessionContext context, string operationCode, DateTime processDate)
        {
            logger.debug("Entering ODPermitServiceImpl.updatePermitExpiredStatus()");
            int expiredPermitCount = 0;
            try
            {
                // The count comes from the DAO, which receives the process date and context.
                // operationCode is not passed on.
                expiredPermitCount = odowDaoFactory.getPermitDao().updatePermitExpiredStatus(processDate,context);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.updatePermitExpiredStatus():" + e);
                throw new Exception("Exception in ODPermitServiceImpl.updatePermitExpiredStatus():" + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.updatePermitExpiredStatus()");
            return expiredPermitCount;
        }

        public List<ODPermitDto> selectPemitDtosExipred(string operationCode, DateTime processDate)
        {
            logger.debug("Entering ODPermitServiceImpl.selectPemitDtosExipred()");
            // These parameters are collected only for the failure log entry.
            var argsMap = new Dictionary<string, object>();
            argsMap.Add("operationCode", operationCode);
            argsMap.Add("processDate", processDate);

            List<ODPermitDto> permitDtoList = null;

            try
            {
                permitDtoList = permitDao.selectPemitDtosExipred(operationCode, processDate);

            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.selectPemitDtosExipred() -Data[" + StringUtil.GiveStringOfParas(argsMap) + "]" + e.Message, e);
                // Failures are rethrown as BusinessException with the original as inner exception.
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.selectPemitDtosExipred() from database." + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.selectPemitDtosExipred()");
            return permitDtoList;
        }

        public DataSet getExpiredPermitDataSet(SessionContext context, DateTime processDate)
        {
            logger.debug("Entering ODPermitServiceImpl.getExpiredPermitDataSet()");
            DataSet ds = null;
            try 
            {
                // Uses the permitDao field directly rather than going through the DAO factory.
                ds = permitDao.getExpiredPermitDataSet(context, processDate);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getExpiredPermitDataSet():" + e);
                throw new Exception("Exception in ODPermitServiceImpl.getExpiredPermitDataSet():" + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.getExpiredPermitDataSet()");
            return ds;
        }
      
    }
}
