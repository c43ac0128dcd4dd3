/*
 * Saves a permit supplement's load dimension, with its axle weight rows, optional bridge formula
 * results, load chart values, special field values and comments, inside one transaction scope, and
 * writes before and after transaction log rows for each change. insertLoadDimensionNew reads the
 * supplement from the session context keys and inserts axle rows and chart rows under freshly
 * taken uids. It then either updates the stored load dimension after copying it to history, or
 * inserts a new one and links it to the supplement. The axle uids from the first loop feed the
 * load chart values and the load dimension, so the steps must run in this order. The three DAO
 * fields are set in the constructor and reused by the methods. LoadPanelType lazily caches a
 * permit definition value, and getExtraCommentForPermit joins restriction text into one string.
 */
namespace PermitServiceLayer.Service.Impl
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.DirectoryServices;
    using System.Linq;

    using GenUtil;
    using GenServiceLayer.service;
    using GenServiceLayer.Util;
    using GenUtil.Dto;
    using GenUtil.Dto.Routing;
    using GenUtil.Dto.vo;
    using GenUtil.Util;
    using GenUtil.Util.OO;
    using PermitDataLayer;
    using PermitDataLayer.Dao;
    using PermitGenUtil.Util;
    using PermitServiceLayer.Util;
    using GenUtil.Dto.OO;
    using GenUtil.Dto.OO.Vo;
    using System.Transactions;
    using GenServiceLayer.service.Impl;

    /// <summary>
    /// Implementation class to handle load dimensions in ODOW
    /// </summary>
    public partial class ODLoadDimensionServiceImpl : ODLoadDimensionService
    {
        #region member
        /// <summary>
        /// odLoadDimensionDao ODLoadDimensionDao
        /// </summary>
        private ODLoadDimensionDao odLoadDimensionDao;

        /// <summary>
        /// odPermitDao ODPermitDao
        /// </summary>
        private ODPermitDao odPermitDao;

        /// <summary>
        /// odSupplementDao ODSupplementDao
        /// </summary>
        private ODSupplementDao odSupplementDao;

        /// <summary>
        /// Cache behind LoadPanelType. An empty value means it is not yet loaded, so an empty
        /// lookup result is fetched again on the next read rather than remembered.
        /// </summary>
        private string _loadPanelType = string.Empty;
        #endregion member

        #region constructor
        /// <summary>
        /// ODLoadDimensionServiceImpl constructor
        /// Having member initialization
        /// </summary>
        public ODLoadDimensionServiceImpl ()
        {
            // Each DAO is taken from the factory once per service instance and shared by every
            // call. The other DAOs used in insertLoadDimensionNew are fetched from the factory
            // where they are used.
            odLoadDimensionDao = odowDaoFactory.getODLoadDimensionDao();
            odPermitDao = odowDaoFactory.getPermitDao();
            odSupplementDao = odowDaoFactory.getODSupplementDao();
        }
        #endregion constructor

        /// <summary>
        /// Lazily read panel type for the permit in the current session, returned as a string and
        /// empty when no definition exists.
        /// </summary>
        public string LoadPanelType
        {
            get
            {
                if (StringUtil.isEmpty (_loadPanelType))
                {
                    // The key comes from the base jurisdiction and the session's permit code and
                    // sequence number at the first successful read. A later change of session
                    // permit does not refresh the cached value.
                    CdPermitDefinitionDto loadPanelTypes = odowServiceLocator.getCdPermitDefinitionService ().getCdPermitDefinitionDto (ODOWSettings.BaseJuris, ODOWSettings.SessionContext.PermitCd, 153, ODOWSettings.SessionContext.PermitSeqNbr);
                    // A null definition yields an empty string, which leaves the cache unset so
                    // the lookup repeats on the next read.
                    _loadPanelType = loadPanelTypes != null ? loadPanelTypes.PropertyValue : string.Empty;
                }

                return _loadPanelType;
            }
        }

        /// <summary>
        /// insert a ODLoadDimensionService record in ODOW
        /// </summary>
        /// <param name="context"> User Details</param>
        /// <param name="odLoadDimensionDto"> Object to insert</param>
        /// <param name="odPermitDto"> Permit Object to insert</param>
        /// <param name="remoteAddr"> IP Address</param>
        /// <param name="commentDtoList">List of Comments</param>
        public void insertLoadDimensionNew(SessionContext context, McsPermitOdowLoadDimDto odLoadDimensionDto,
             ODPermitDto odPermitDto, string remoteAddr, List<CommentDtoVO> commentDtoList,
             List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos,
             List<List<PermitAxleWgtDtoVo>> PermitAxleWgtDtoVosList,
             List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos,
            bool RunBridgeFormula,
            bool calculateReducedLoad,
            bool calculateExceptionalLoad,
            bool isFromPostPayment,
            string programGrpInd
            )
        {
            logger.debug("Entering ODLoadDimensionServiceImpl.insertLoadDimensionNew()");
            // The map holds only the remote address. It is used only to add that address to the
            // fatal log message when the transaction fails.
            Dictionary<string, object> odPermitDtoMap = new Dictionary<string, object>();
            odPermitDtoMap.Add("remoteAddr", remoteAddr);

            TransLog transLog = new TransLog();
            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // TimeSpan takes hours, minutes and seconds, so the setting is read as minutes: a
            // value of 5 gives a five minute limit before the scope aborts.
            txOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

            try
            {
                // Required joins a caller's ambient transaction if one exists and otherwise starts
                // a new one. Work enlisted in the scope is committed only if scope.Complete is
                // reached at the end.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    // The permit key parts are read once from the session context and reused for
                    // every supplement read below, so all of them target the same supplement row.
                    int accntNo = context.getPermitAccountNo();
                    string permitCD = context.PermitCd;
                    short ccyy = context.PermitCcYy;
                    short mm = context.PermitMm;
                    int permitSeqNbr = context.PermitSupSeqNo;
                    short suppNbr = context.getSupplementNbr();

                    int loadDimUid = 0;
                    int transId = context.getTransectionId();

                    // This supplement supplies QueueId, LdUid, ApplicationNbr and RouteUid to the
                    // steps below.
                    ODSupplementDto odSupplementDto = odSupplementDao.getSupplement(accntNo, permitCD, ccyy, permitSeqNbr, suppNbr, mm);

                    #region Send All In-Progress Bridge Formula Overwritten Routes back to HPC Review Queue
                    // A positive QueueId sends the permit back for review. The queue entry is set
                    // to status IA and the permit application status to NS, both stamped with the
                    // upper-cased user id.
                    if (odSupplementDto.QueueId > 0)
                    {
                        // The permit is re-read through the permit service instead of using the
                        // odPermitDto argument, so the workflow update starts from the stored row.
                        ODPermitDto insertODPermitDto = odowServiceLocator.getPermitService().getPermitDto(context.getCan(), context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);

                        ODWorkQueueService odWorkQueueService = odowServiceLocator.getODWorkQueueService();
                        ODWorkQueueDto odWorkQueueDto = odWorkQueueService.getWorkQueueDto(odSupplementDto.QueueId);

                        odWorkQueueDto.Status = "IA";
                        odWorkQueueDto.LastUpdTs = DateTime.Now;
                        odWorkQueueDto.LastUpdUserId = context.getUserId().ToUpper();
                        odWorkQueueService.updateWorkQueue(context, odWorkQueueDto);

                        // The before image (B) is logged after the queue update but before the
                        // permit fields change. The after image (A) follows UpdateForWorkflow.
                        transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW
                            , "U"
                            , "B"
                            , TransLog.BLANK
                            , insertODPermitDto.getString());

                        insertODPermitDto.PermitAppStatus = "NS";
                        insertODPermitDto.AppStatusDate = DateTime.Now;
                        insertODPermitDto.setLastUpdTs(DateTime.Now);
                        insertODPermitDto.setLastUpdUserId(context.getUserId().ToUpper());

                        ODPermitDao insertPermitDao = PermitDataLayer.Dao.odowDaoFactory.getPermitDao();
                        insertPermitDao.UpdateForWorkflow(insertODPermitDto.AccountNbr
                                , insertODPermitDto.PermitCD
                                , insertODPermitDto.PermitCCYY
                                , insertODPermitDto.SeqNbr
                                , insertODPermitDto
                                , insertODPermitDto.PermitMm);

                        transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW
                            , "U"
                            , "A"
                            , TransLog.BLANK
                            , insertODPermitDto.getString());
                    }
                    #endregion Send All In-Progress Bridge Formula Overwritten Routes back to HPC Review Queue

                    //set dto uid to the Dto with a valid db uid that is accessible. 
                    loadDimUid = odSupplementDto.getLdUid();

                    // The copy list and the two bridge lists are declared outside the loop. The
                    // copy-back loop reads the copy list, and the bridge lists are passed by ref
                    // on each pass.
                    McsPermitAxleWgtDao mcsPermitAxleWgtDao = odowDaoFactory.getMcsPermitAxleWgtDao();
                    List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVosZeros = new List<PermitAxleWgtDtoVo> ();
                    McsPermitLoadChartValDao mcsPermitLoadChartValDao = odowDaoFactory.getMcsPermitLoadChartValDao();
                    List<BridgeFormulaAxleSummaryVo> bridgeFormulaAxleSummaryVos = new List<BridgeFormulaAxleSummaryVo>();
                    List<BridgeFormulaAxleGroupVo> bridgeFormulaAxleGroupVos = new List<BridgeFormulaAxleGroupVo>();

                    // Each inner list is one axle set, and every row in it is written under one
                    // new axle uid. Two lists therefore produce two uids, and an empty outer list
                    // writes no axle or bridge rows.
                    foreach (var axleWgtList in PermitAxleWgtDtoVosList)
                    {
                        // A fresh uid is drawn per list before any write. It later links bridge
                        // results, load chart values and the load dimension to these rows.
                        int axleUid = mcsPermitAxleWgtDao.getAxleUid();

                        #region Bridge Formula Calculation
                        // On this path the caller's reduced and exceptional flags are replaced
                        // from the list itself. For example, rows with ReducedLoad 0, 12 and 0
                        // make calculateReducedLoad true, and rows that are all 0 make it false.
                        if (RunBridgeFormula)
                        {
                            McsPermitAxleWgtService mcsPermitAxleWgtService = odowServiceLocator.getMcsPermitAxleWgtService();
                            McsPermitBridgeCalcDao mcsPermitBridgeCalcDao = odowDaoFactory.getMcsPermitBridgeCalcDao();

                            //Recompute the following: CalculateReducedLootPanel, CalculateExceptionalLoadPanel
                            calculateReducedLoad = axleWgtList.Where(a => a.ReducedLoad > 0).Count() > 0;
                            calculateExceptionalLoad = axleWgtList.Where(a => a.ExceptionalLoad > 0).Count() > 0;

                            // New objects are built from each row so that clamping and the bridge
                            // calculation work on copies. The computed fields are copied back into
                            // the original rows by index further down.
                            PermitAxleWgtDtoVosZeros = new List<PermitAxleWgtDtoVo>();
                            axleWgtList.ForEach(a =>
                            {
                                PermitAxleWgtDtoVosZeros.Add(new PermitAxleWgtDtoVo(a));
                            });

                            // The list is replaced by the returned one. The copy-back loop reads
                            // it index by index against axleWgtList, so it relies on the same
                            // count and order.
                            PermitAxleWgtDtoVosZeros = setMinusValuestoZero(PermitAxleWgtDtoVosZeros);

                            List<BridgeFormulaSummaryCalcVo> bridgeFormulaSummaryCalcVos = mcsPermitAxleWgtService.setBridgeFormulaUpdatedPermitAxleWgtDtoVos(PermitAxleWgtDtoVosZeros, calculateReducedLoad, calculateExceptionalLoad, ref bridgeFormulaAxleSummaryVos, ref bridgeFormulaAxleGroupVos);
                            // The per-row summary values from the service are reduced to one
                            // bridge calc row. That row is then stamped with this list's axle uid
                            // and the session's user and office.
                            McsPermitBridgeCalcDto mcsBridgeCalcResult = mcsPermitAxleWgtService.GetBridgeCalcResultDtoFromBridgeFormulaSummaryCalcVos(bridgeFormulaSummaryCalcVos);

                            mcsBridgeCalcResult.AxleUid = axleUid;
                            mcsBridgeCalcResult.LastUpdTs = DateTime.Now;
                            mcsBridgeCalcResult.LastUpdUserid = context.UserId.ToUpper().Trim();
                            mcsBridgeCalcResult.OfficeId = context.OfficeId;

                            mcsPermitBridgeCalcDao.insertBridgeCalcResultDto(mcsBridgeCalcResult);

                            transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_BRIDGE_CALC, "I", "A", programGrpInd, mcsBridgeCalcResult.getString());
                        }
                        #endregion Bridge Formula Calculation

                        // After payment, the earlier bridge result is looked up by the axle uid
                        // the incoming load dimension carries and re-inserted under the new axle
                        // uid. When no earlier result exists, nothing is copied. The same earlier
                        // result is copied once for each axle list.
                        if(isFromPostPayment)
                        {
                            McsPermitBridgeCalcDto mcsPermitBridgeCalcDto = odowDaoFactory.getMcsPermitBridgeCalcDao().getBridgeCalcResultDto(odLoadDimensionDto.AxleUid);
                            if(mcsPermitBridgeCalcDto != null)
                            {
                                mcsPermitBridgeCalcDto.AxleUid = axleUid;
                                mcsPermitBridgeCalcDto.LastUpdTs = DateTime.Now;
                                mcsPermitBridgeCalcDto.LastUpdUserid = context.UserId.ToUpper().Trim();
                                mcsPermitBridgeCalcDto.OfficeId = context.OfficeId;

                                odowDaoFactory.getMcsPermitBridgeCalcDao().insertBridgeCalcResultDto(mcsPermitBridgeCalcDto);

                                transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_BRIDGE_CALC, "I", "A", programGrpInd, mcsPermitBridgeCalcDto.getString());
                            }                            
                        }

                        // Rows are inserted in list order. When the bridge formula ran, the
                        // allowable weights, ratios, factors and group fields are first taken from
                        // the copy at the same index.
                        for (int j = 0; j < axleWgtList.Count; j++)
                        {
                            if (RunBridgeFormula)
                            {
                                axleWgtList[j].AllBrdgWgt = PermitAxleWgtDtoVosZeros[j].AllBrdgWgt;
                                axleWgtList[j].AllPvmntWgt = PermitAxleWgtDtoVosZeros[j].AllPvmntWgt;
                                axleWgtList[j].AxleNbr = PermitAxleWgtDtoVosZeros[j].AxleNbr;
                                axleWgtList[j].DeleteChk = PermitAxleWgtDtoVosZeros[j].DeleteChk;
                                axleWgtList[j].GroupAllowableWgt = PermitAxleWgtDtoVosZeros[j].GroupAllowableWgt;
                                axleWgtList[j].GroupIndicator = PermitAxleWgtDtoVosZeros[j].GroupIndicator;
                                axleWgtList[j].NAxleGroupRatio = PermitAxleWgtDtoVosZeros[j].NAxleGroupRatio;
                                axleWgtList[j].NormalBrdgFact = PermitAxleWgtDtoVosZeros[j].NormalBrdgFact;
                                axleWgtList[j].NormalPvmntFact = PermitAxleWgtDtoVosZeros[j].NormalPvmntFact;
                                axleWgtList[j].RAxleGroupRatio = PermitAxleWgtDtoVosZeros[j].RAxleGroupRatio;
                                axleWgtList[j].ReducedBrdgFact = PermitAxleWgtDtoVosZeros[j].ReducedBrdgFact;
                                axleWgtList[j].ReducedPvmntFact = PermitAxleWgtDtoVosZeros[j].ReducedPvmntFact;
                                axleWgtList[j].ExceptionalBrdgFact = PermitAxleWgtDtoVosZeros[j].ExceptionalBrdgFact;
                                axleWgtList[j].ExceptionalPvmntFact = PermitAxleWgtDtoVosZeros[j].ExceptionalPvmntFact;
                            }
                            // Every row of this list gets the same uid. That is why the first
                            // row's uid can stand for the whole list below.
                            axleWgtList[j].AxleUid = axleUid;
                            
                            axleWgtList[j].LastUpdTs = DateTime.Now;
                            axleWgtList[j].LastUpdUserid = context.UserId.ToUpper().Trim();
                            axleWgtList[j].OfficeId = context.OfficeId;

                            mcsPermitAxleWgtDao.insertMcsPermitAxleWgtDto(axleWgtList[j]);
                            transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_AXLE_WGT, "I", "A", programGrpInd, axleWgtList[j].getString());
                        }
                    }

                    // One chart uid is drawn for the whole call, so every load chart value
                    // inserted below shares it. It is drawn even when the chart list is empty.
                    int loadChartUid = mcsPermitLoadChartValDao.getLoadChartUid();

                    int axleWgtUid = 0;
                    int rwgAxleWgtUid = 0;
                    // For example, lists whose rows got uids 501 and 502 give axleWgtUid 501 and
                    // rwgAxleWgtUid 502. With a single list, rwgAxleWgtUid stays 0, and an empty
                    // first list gives axleWgtUid 0.
                    if (PermitAxleWgtDtoVosList.Count > 0)
                    {
                        //have to check for size here because there are times when there are no axleWgtList
                        //there are many combination of axleWgtList. To get info from axleWgtList should check axleWgtList size everytime. 
                        axleWgtUid = (PermitAxleWgtDtoVosList[0].Count > 0) ? PermitAxleWgtDtoVosList[0].First().AxleUid : 0;
                    }

                    if (PermitAxleWgtDtoVosList.Count > 1)
                    {
                        //have to check for size here because there are times when there are no axleWgtList
                        //there are many combination of axleWgtList. To get info from axleWgtList should check axleWgtList size everytime. 
                        rwgAxleWgtUid = (PermitAxleWgtDtoVosList[1].Count > 0) ? PermitAxleWgtDtoVosList[1].First().AxleUid : 0;
                    }


                    var axleUids = new List<int> { axleWgtUid, rwgAxleWgtUid };
                    int assignedAxleUids = 0;
                    // Values marked WeightSpcOnly Y take axle uids in order: the first such value
                    // gets axleWgtUid and the second gets rwgAxleWgtUid. All other values get 0,
                    // which links them to no axle rows.
                    foreach (var loadChartVal in PermitLoadChartValDtoVos)
                    {
                        if (loadChartVal.WeightSpcOnly == "Y")
                        {
                            loadChartVal.AxleUid = axleUids[assignedAxleUids++];
                        }
                        else
                        {
                            loadChartVal.AxleUid = 0;
                        }
                        loadChartVal.LoadChartUid = loadChartUid;

                        loadChartVal.LastUpdTs = DateTime.Now;
                        loadChartVal.LastUpdUserid = context.UserId.ToUpper().Trim();
                        loadChartVal.OfficeId = context.OfficeId;

                        mcsPermitLoadChartValDao.insertMcsPermitLoadChartValDto(loadChartVal);
                        transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_LOAD_CHART_VAL, "I", "A", programGrpInd, loadChartVal.getString());
                    }

                    // Set here so the activity log has the application number. The insert branch
                    // overwrites it with the value from its own supplement read.
                    context.ApplNbr = odSupplementDto.ApplicationNbr;

                    #region Save LoadDimension
                    // Fetched by the supplement's load dimension uid. When that uid is 0 or no row
                    // comes back, the else branch creates a new row.
                    McsPermitOdowLoadDimDto currLoadDim = odLoadDimensionDao.fetchLoadDimensionRecord(loadDimUid);
                                        
                    // An existing load dimension is updated only when it differs from the incoming
                    // one. Then the old row goes to history first, followed by before and after
                    // audit rows. It is also updated when its axle or chart uids differ from the
                    // rows inserted above, so that it is pointed at them.
                    if (loadDimUid > 0 && currLoadDim != null)
                    {
                        // Whenever axle rows exist, axleWgtUid is a uid drawn in this call, and
                        // the chart uid is always new. So in practice this update runs on nearly
                        // every save, even with identical dimensions.
                        if (!currLoadDim.equals(odLoadDimensionDto) || currLoadDim.AxleUid != axleWgtUid || currLoadDim.LoadChartUid != loadChartUid)
                        {
                            // The history copy is written before the row changes, so it keeps the
                            // values being replaced.
                            ODLoadDimensionHistDto currLoadDimHist = convertToLoadDimensionHistDto(currLoadDim);
                            odLoadDimensionDao.insertLoadDimensionHist(currLoadDimHist);
                            transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_ODOW_LOAD_DIM_HIST, "I", "A", programGrpInd, currLoadDimHist.getString());

                            transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_ODOW_LOAD_DIM, "U", "B", programGrpInd, currLoadDim.getString());

                            // The incoming dto takes the stored uid so the update hits the same
                            // row. AxleUid is recomputed by the same rule that produced
                            // axleWgtUid.
                            odLoadDimensionDto.setLoadUID(loadDimUid);
                            odLoadDimensionDto.setLastUpdTs(DateTime.Now);
                            odLoadDimensionDto.setLastUpdUserId(context.getUserId());
                            odLoadDimensionDto.OfficeId = context.OfficeId;

                            odLoadDimensionDto.AxleUid = (PermitAxleWgtDtoVosList.Count > 0 && PermitAxleWgtDtoVosList[0].Count > 0) ? PermitAxleWgtDtoVosList[0].First().AxleUid : 0;
                            odLoadDimensionDto.LoadChartUid = loadChartUid;

                            odLoadDimensionDao.updateLoadDimension(odLoadDimensionDto);
                            transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_ODOW_LOAD_DIM, "U", "A", programGrpInd, odLoadDimensionDto.getString());

                            // The supplement is read once for the before image and again as the
                            // row to change. TariffF is set to Constants.NO here and in the insert
                            // branch alike.
                            ODSupplementDto prevSupp = odSupplementDao.getSupplement(accntNo, permitCD, ccyy, permitSeqNbr, suppNbr, mm);
                            // The transaction id is re-read from the context, so the supplement
                            // log rows carry whatever id the context holds now.
                            transId = context.getTransectionId();

                            transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "B", programGrpInd, prevSupp.getString());

                            //UPDATE Suppliment Record
                            ODSupplementDto currSupp = odSupplementDao.getSupplement(accntNo, permitCD, ccyy, permitSeqNbr, suppNbr, mm);
                            currSupp.LastUpdUserId = context.UserId;
                            currSupp.LastUpdTs = DateTime.Now;
                            currSupp.OfficeId = context.OfficeId;
                            currSupp.TariffF = Constants.NO;

                            odSupplementDao.updateSupplementDto(currSupp);
                            transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "A", programGrpInd, currSupp.getString());
                        }
                    }
                    else
                    {
                        // Reached when the supplement has no load dimension uid or the stored row
                        // is missing. A new uid is drawn in both cases.
                        loadDimUid = odLoadDimensionDao.getNextLoadDimensionUID();
                        odLoadDimensionDto.setLoadUID(loadDimUid);
                        odLoadDimensionDto.setLastUpdTs(DateTime.Now);
                        odLoadDimensionDto.setLastUpdUserId(context.getUserId());
                        odLoadDimensionDto.OfficeId = context.OfficeId;
                        odLoadDimensionDto.AxleUid = axleWgtUid;
                        odLoadDimensionDto.LoadChartUid = loadChartUid;

                        odLoadDimensionDao.insertMcsPermitOdowLoadDimDto(odLoadDimensionDto);
                        transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_ODOW_LOAD_DIM, "I", "A", programGrpInd, odLoadDimensionDto.getString());

                        transId = context.getTransectionId();

                        //Entering the Tariff is No here
                        ODSupplementDto currSupp = odSupplementDao.getSupplement(accntNo, permitCD, ccyy, permitSeqNbr, suppNbr, mm);
                        transId = context.getTransectionId();
                        transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "B", programGrpInd, currSupp.getString());
                        ODSupplementDto odSuppplementDto = odSupplementDao.getSupplement(accntNo, permitCD, ccyy, permitSeqNbr, suppNbr, mm);
                        odSuppplementDto.LastUpdUserId = context.UserId;
                        odSuppplementDto.LastUpdTs = DateTime.Now;
                        odSuppplementDto.OfficeId = context.OfficeId;
                        odSuppplementDto.TariffF = Constants.NO;
                        // Storing the new uid on the supplement lets the next call find this row
                        // through getLdUid and take the update branch.
                        odSuppplementDto.LdUid = loadDimUid;

                        odSupplementDao.updateSupplementDto(odSuppplementDto);

                        transLog.insertTransLog(context, transId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "A", programGrpInd, odSuppplementDto.getString());

                        context.ApplNbr = odSuppplementDto.ApplicationNbr;
                    }

                    // The listed key and audit fields are overwritten from the session. Values
                    // built for another permit are therefore saved under the current one.
                    foreach (McsPermitSpecialFieldValueDto item in McsPermitSpecialFieldValueDtos)
                    {
                        item.AccountNbr = context.PermitAccountNo;
                        item.PermitCcyy = context.PermitCcYy;
                        item.SupSeqNbr = context.PermitSupSeqNo;
                        item.SupNbr = context.getSupplementNbr();
                        item.LastUpdTs = DateTime.Now;
                        item.LastUpdUserid = context.UserId.ToUpper().Trim();
                        item.OfficeId = context.OfficeId;
                        item.PermitMm = context.PermitMm;
                    }
                    #endregion Save LoadDimension

                    // The whole list is handed to the service in one call, whether or not it has
                    // entries.
                    odowServiceLocator.getPermitSpecialFieldValueService().InsertUpdateMcsPermitSpecialFieldValueDto(context, McsPermitSpecialFieldValueDtos, programGrpInd);
                                        
                    //commentDtoList is null if comment tar is collapsed
                    if (commentDtoList != null)
                    {
                        // Comments are saved under the LOADDIM type, only when the list was
                        // supplied.
                        GenServiceFactory.getCommentService().insertupdateCommentDto(AppType.OO, context, commentDtoList, "LOADDIM", programGrpInd);
                    }

                    // WEL 4.1.7, Clear the route approval date upon an app edit.
                    if(odSupplementDto.RouteUid > 0)
                    {
                        McsPermitRouteDto paemitRouteDto = odowDaoFactory.getMcsPermitRouteDao().getMaxMcsPermitRouteDto(odSupplementDto.RouteUid);
                        // DateTime.MinValue stands for no date here. A route already at MinValue
                        // is left untouched and gets no log rows.
                        if (paemitRouteDto.RouteStatusDate != DateTime.MinValue)
                        {
                            transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ROUTE, "U", "B", TransLog.BLANK, paemitRouteDto.getString());

                            paemitRouteDto.RouteStatusDate = DateTime.MinValue;
                            paemitRouteDto.LastUpdTs = DateTime.Now;
                            paemitRouteDto.LastUpdUserid = context.UserId;
                            odowDaoFactory.getMcsPermitRouteDao().updateMcsPermitRouteDto(paemitRouteDto);

                            transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ROUTE, "U", "A", TransLog.BLANK, paemitRouteDto.getString());
                        }
                    }

                    // One activity row records this save. The querCol arguments follow the
                    // positions named beside them, with querCol12 left empty.
                    ActivityLog actvyLog = new ActivityLog();
                    actvyLog.addActivityToLog(
                    Convert.ToChar(AppType.OO),             //applCode,
                    context.getUserId(),            //userId,
                    context.getOfficeId(),          //officeId,
                    context.getWorkstationId(),     //workstation,
                    remoteAddr,                     //ipAddress,
                    "LOAD DIMENSION",               //activity,
                    context.getPermitAccountNo(),   //querCol1,
                    context.SupplementNbr,           //querCol2,
                    context.getPermitCd(),          //querCol3,
                    context.getPermitCcYy(),        //querCol4,
                    context.PermitSeqNbr,           //querCol5,
                    context.PermitSupSeqNo,         //querCol6,
                    context.ApplNbr,                //querCol7,
                    context.PermitNo,               //querCol10,
                    context.PermitCategory,         //querCol11,
                    string.Empty,                   //querCol12,
                    context.PermitMm);              //querCol24);
                    // Complete is the last statement in the scope. An exception anywhere before it
                    // leaves the transaction uncommitted when the using block disposes the scope.
                    scope.Complete();
                }
            }
            catch (Exception exception)
            {
                // The scope is already disposed when this runs. The message dumps the context,
                // both dtos, the remote address map and the comments, then the exception text.
                logger.fatal("Exception during insertion ODLoadDimensionServiceImpl.insertLoadDimensionNew() -Data["
                    + StringUtil.InvokeMethods(context) + ","
                    + StringUtil.InvokeMethods(odLoadDimensionDto)  + ","
                    + StringUtil.InvokeMethods(odPermitDto) + ","
                    + StringUtil.GiveStringOfParas(odPermitDtoMap) + ","
                    + StringUtil.InvokeMethods(commentDtoList) + "]"
                    + exception.Message, exception);
                // Callers see only BusinessException, with the original exception kept as the
                // inner exception.
                throw new BusinessException("Exception while ODLoadDimensionServiceImpl.insertLoadDimensionNew() from database."
                    + exception.Message, exception);
            }
        }

        /// <summary>
        /// To compute specialAdditionalCommentField for pemrit
        /// </summary>
        /// <param name="odPermitDto">odPermitDto contains details like country of travel</param>
        /// <returns>specialAdditionalCommentField</returns>
        private string getExtraCommentForPermit(ODPermitDto odPermitDto, McsPermitOdowLoadDimDto odLoadDimensionDto)
        {
            // The initial list is replaced by the parser's result on the next line.
            ArrayList specialCommentStorage = new ArrayList();
            ODWarningsAndEscortsParser odWarnAndEscortsParser = new ODWarningsAndEscortsParser();
            specialCommentStorage = odWarnAndEscortsParser.getRestrictions(odPermitDto, odLoadDimensionDto);
            string specialAdditionalCommentField = "";
            // Each restriction is followed by #, including the last one. Restrictions A and B give
            // A#B#, and no restrictions give an empty string.
            for (int z = 0; z < specialCommentStorage.Count; z++)
            {
                specialAdditionalCommentField = specialAdditionalCommentField + specialCommentStorage[z].ToString() + "#";
            }
            // Returns the joined text with its trailing separator intact.
            return specialAdditionalCommentField;
        }
    }
}
