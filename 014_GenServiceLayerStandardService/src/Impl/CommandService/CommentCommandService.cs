/*
 * Synchronises a caller's edited list of comments with the comments already stored for one
 * application context. The stored set is loaded first. Rows whose text, type, access level or
 * delete flag changed are updated. Rows missing from the edited list are soft-deleted by setting
 * their log-delete flag, and entries numbered -1 are inserted as new comments. Before each update
 * or soft delete, the synchronising methods read the current row, log it as a before image in the
 * transaction log and copy it into the comment history table. New comments may also get a link row
 * in an IRP, IFTA, FTAX, LIC, CPARS or common relation table, chosen by the application type and
 * comment type. Several overloads fill missing vehicle, weight group and index arguments with -1
 * or null and forward to one of two full versions, which differ in how they load the stored set
 * and which types they link.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using System;
using System.Data.SqlClient;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.License;
using Utility.Standard.Dto.OO;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Keeps no per-call state in fields: everything it needs comes from the injected DAOs and
    /// helpers, the arguments, and the SessionContext passed to each call, so one instance can
    /// serve many calls.
    /// </summary>
    public class CommentCommandService : ICommentCommandService
    {
        /// <summary>
        /// Reads and writes the main comment rows: it loads the current row before an update, hands
        /// out new comment numbers, and performs the inserts, updates and the physical delete.
        /// </summary>
        private readonly CommentDao _CommentDao;
        /// <summary>
        /// Loads the stored comment set for a context (IRP, IFTA, FTAX, LIC, OO or common index)
        /// and converts comment VOs into CommentDto and CommentHistDto objects.
        /// </summary>
        private readonly ICommentQueryService _ICommentQueryService;
        /// <summary>
        /// Writes history rows holding the previous version of an updated or soft-deleted comment,
        /// and supplies the UID used for each history row.
        /// </summary>
        private readonly CommentHistDao _CommentHistDao;
        /// <summary>
        /// This DAO and the other relation DAOs below each insert one link row per new comment; the
        /// IRP one is also used by deleteCommentForIrp to remove links.
        /// </summary>
        private readonly McsCommentRelIrpDao _McsCommentRelIrpDao;
        private readonly McsCommentRelIftaDao _McsCommentRelIftaDao;
        private readonly CommentRelCparsDao _CommentRelCparsDao;
        private readonly CommentRelCommonDao _CommentRelCommonDao;
        private readonly McsCommentRelFtaxDao _McsCommentRelFtaxDao;
        private readonly McsCommentRelLicDao _McsCommentRelLicDao;
        private readonly IUtilSettings utilSettings;
        /// <summary>
        /// Used only by updateMcsCommentDto, to clone the previous comment into a history object.
        /// </summary>
        private readonly IAppUtil appUtil;
        /// <summary>
        /// Writes the transaction log entries: a BEFORE and an AFTER image for each update, and an
        /// AFTER image for each insert.
        /// </summary>
        private readonly GenServiceLayer.Standard.Util.TransLog _TransLog;

        /// <summary>
        /// All collaborators arrive through constructor injection and none is null-checked here, so
        /// a missing dependency shows up only when a path that uses it runs.
        /// </summary>
        public CommentCommandService(CommentDao commentDao, ICommentQueryService commentQueryService,
                    CommentHistDao commentHistDao, McsCommentRelIrpDao mcsCommentRelIrpDao,
                    McsCommentRelIftaDao mcsCommentRelIftaDao, CommentRelCparsDao commentRelCparsDao, CommentRelCommonDao commentRelCommonDao,
                    McsCommentRelFtaxDao mcsCommentRelFtaxDao, McsCommentRelLicDao mcsCommentRelLicDao, TransLog transLog
                    , IUtilSettings utilSettings, IAppUtil appUtil)
        {
            this._CommentDao = commentDao;
            this._ICommentQueryService = commentQueryService;
            this._CommentHistDao = commentHistDao;
            this._McsCommentRelIrpDao = mcsCommentRelIrpDao;
            this._McsCommentRelIftaDao = mcsCommentRelIftaDao;
            this._CommentRelCparsDao = commentRelCparsDao;
            this._CommentRelCommonDao = commentRelCommonDao;
            this._McsCommentRelFtaxDao = mcsCommentRelFtaxDao;
            this._McsCommentRelLicDao = mcsCommentRelLicDao;
            this._TransLog = transLog;
            this.utilSettings = utilSettings;
            this.appUtil = appUtil;
        }
        /// <summary>
        /// Stamps the comment with the current time and the caller's upper-cased user id, then
        /// inserts it; the caller must have set the comment number and the other fields already.
        /// </summary>
        private AppErrors insertMcsCommentDto(CommentDto commentDto, SessionContext context)
        {
            Applogger.debug("Entering CommentServiceImpl.insertMcsCommentDto()");
            AppErrors appErrors = new AppErrors();
            DateTime today = System.DateTime.Now;
            try
            {
                // The timestamp is taken once before the try, so the stored LastUpdTs is the time
                // this method started, not the time the insert finished.
                commentDto.setLastUpdTs(today);
                commentDto.setLastUpdUserid(context.getUserId().ToUpper());
                _CommentDao.insertMcsCommentDto(commentDto);
            }
            catch (Exception ex)
            {
                // The whole DTO is serialised into the fatal log so the failing row's values can
                // be seen without a debugger.
                Applogger.fatal("Exception in CommentServiceImpl.insertMcsCommentDto()-Data[" + SerializationUtil.InvokeMethods(commentDto) + "]" + ex.Message, ex);
                // The original exception travels as the inner exception, so callers can still
                // reach the DAO or SQL error behind the wrapper message.
                throw new Exception("Exception in CommentServiceImpl.insertMcsCommentDto():" + ex.Message, ex);
            }
            finally
            {

            }
            Applogger.debug("Exiting CommentServiceImpl.insertMcsCommentDto()");
            // The returned AppErrors is created empty and nothing in this method adds to it;
            // failures surface only as the thrown exception.
            return appErrors;
        }

        /// <summary>
        /// Updates a comment and keeps its old version in history: commentDtoPrev is the stored row
        /// as it was, commentDto carries the new values.
        /// </summary>
        private AppErrors updateMcsCommentDto(CommentDto commentDtoPrev,
            CommentDto commentDto, SessionContext context)
        {
            Applogger.debug("Entering CommentServiceImpl.updateMcsCommentDto()");
            AppErrors appErrors = new AppErrors();
            DateTime today = System.DateTime.Now;
            try
            {
                // Copies the key from the previous row so the update targets that row even if the
                // new DTO arrived without a comment number.
                commentDto.CommentNbr = commentDtoPrev.CommentNbr;
                commentDto.setLastUpdTs(today);
                commentDto.setLastUpdUserid(context.getUserId().ToUpper());
                _CommentDao.updateMcsCommentDto(commentDto);

                //insert into dto history
                CommentHistDto commentHistDto = (CommentHistDto)this.appUtil.MakeClone(commentDtoPrev);
                // The history object is a clone of commentDtoPrev, so history keeps the pre-update
                // values; the explicit cast throws InvalidCastException if MakeClone returns
                // something that is not a CommentHistDto, and the catch below wraps that like any
                // other failure. Its history time is the moment of this call.
                commentHistDto.setHistTs(DateTime.Now);
                _CommentHistDao.insertMcsCommentHistDto(commentHistDto);
            }
            catch (Exception ex)
            {
                // Both the previous and the new DTO are serialised into the log so the attempted
                // change can be reconstructed.
                Applogger.fatal("Exception in CommentServiceImpl.updateMcsCommentDto()-Data[" + SerializationUtil.InvokeMethods(commentDtoPrev) + "]," + SerializationUtil.InvokeMethods(commentDto) + "]" + ex.Message, ex);
                throw new Exception("Exception in CommentServiceImpl.updateMcsCommentDto():" + ex.Message, ex);
            }
            finally
            {

            }
            Applogger.debug("Exiting CommentServiceImpl.updateMcsCommentDto()");
            return appErrors;
        }
        /// <summary>
        /// Operations:
        /// Update comment
        /// Insert CommentDto
        /// Insert into Entity Relations like RelIRP, RelIFTA, RelOO etc
        /// </summary>
        /// <param name="commentIdx">Not required for IRP/IFTA/OO</param>
        /// <param name="commentIdxType">Not required for IRP/IFTA/OO</param>
        public void insertupdateCommentDto(String appType, SessionContext Context,
            System.Collections.Generic.List<CommentDtoVO> commentDtoList,
            int vehID, int weightGroupNbr, int commentIdx, String commentIdxType, String commentType, String programGroupInd)
        {
            // Runs three steps in a fixed order: load the stored set, reconcile each stored
            // comment against the form list, then insert the form entries numbered -1. For
            // example, with stored comments 10 and 11 and a form list holding 10 with edited text
            // plus one entry numbered -1, comment 10 is updated with a history row, comment 11 is
            // soft-deleted with a history row, and the new entry gets a fresh number and a
            // relation row.
            try
            {
                DateTime time = DateTime.Now;
                System.Collections.Generic.List<CommentDtoVO> commentDbList = new System.Collections.Generic.List<CommentDtoVO>();
                // A non-blank commentIdxType takes priority over appType, so a caller that passes
                // an index type always reconciles against the common comment list, whatever
                // application it names.
                if (commentIdxType != null && commentIdxType.Trim() != "")
                {
                    // The integer index is turned into a string because the common relation is
                    // keyed by text; overloads that have no index pass -1, which is converted in
                    // the same way.
                    commentDbList = _CommentDao.getCommonCommentVOList(StringUtil.numberToString(commentIdx), commentIdxType, commentType, DateTime.MinValue);
                }
                else if (AppType.IRP.Equals(appType) || AppType.IFTATOIRP.Equals(appType))
                {
                    // IRP and IFTATOIRP both reconcile against the IRP-side comments, narrowed by
                    // vehID, commentType and weightGroupNbr.
                    commentDbList = _ICommentQueryService.getCommentDtosForIRP(Context, vehID, commentType, weightGroupNbr);
                }
                else if (AppType.IFTA.Equals(appType) || AppType.IRPTOIFTA.Equals(appType))
                {
                    // IFTA and IRPTOIFTA both reconcile against the IFTA-side comments for the
                    // context's current filing.
                    commentDbList = _ICommentQueryService.getCommentDtosForIFTA(Context, commentType);
                }
                else if ("T".Equals(appType))
                {
                    // This lookup compares appType case-sensitively, while the insert branches
                    // further down ignore case; a lower-case "t" therefore inserts FTAX links but
                    // never updates or deletes existing FTAX comments.
                    commentDbList = _ICommentQueryService.getCommentDtosForFTAX(Context, commentType);
                }
                else if ("LIC".Equals(appType))
                {
                    // The same case-sensitive match applies to "LIC".
                    commentDbList = _ICommentQueryService.getCommentDtosForLIC(Context, commentType);
                }
                else if (AppType.OO.Equals(appType))
                {
                    // OO comments are located by the permit keys held in the SessionContext:
                    // account, permit year, sequence, supplement, permit number, code and month.
                    commentDbList = _ICommentQueryService.getCommentVOList(Context.AccountNumber, Context.PermitCcYy, Context.PermitSupSeqNo,
                        Context.SupplementNbr, Context.PermitNo, Context.PermitCd, commentType, Context.PermitMm);
                }
                // When no branch above matches, for example ENT or AUDT without an index type,
                // commentDbList stays empty, so the call only inserts new comments and never
                // updates or deletes.
                if (!Context.IsInternal)
                {
                    // External callers only ever see PUBLIC comments, and only those take part in
                    // the reconciliation. Non-public stored comments are left out of the list, so
                    // they can be neither edited nor soft-deleted by an external form that does
                    // not contain them.
                    commentDbList = commentDbList.Where(a => a.AccessLevel.Equals(AccessLevelValue.PUBLIC)).ToList();
                }
                // Nested loops compare every stored comment with every form entry by CommentNbr,
                // so the cost grows with the product of the two list sizes.
                foreach (var commentDbDto in commentDbList)
                {
                    bool found = false;
                    bool fullMatch = false;
                    // Form entries numbered -1 never match a stored comment here; they are handled
                    // in the insert pass below. Form entries with any other number that is not in
                    // the stored list are ignored by both passes.
                    foreach (var commFormDto in commentDtoList)
                    {
                        //so commDb comment is present in form list comment = update
                        if (commentDbDto.CommentNbr == commFormDto.CommentNbr)
                        {
                            found = true;
                            // All four fields are compared ignoring case. A form comment whose
                            // text differs from the stored one only in letter case, such as "Paid"
                            // against "PAID", counts as a full match, so nothing is written.
                            if (StringUtil.equalsIgnoreCase(commentDbDto.CommentTxt, commFormDto.CommentTxt)
                                && StringUtil.equalsIgnoreCase(commentDbDto.CommentType, commFormDto.CommentType)
                                && StringUtil.equalsIgnoreCase(commentDbDto.AccessLevel, commFormDto.AccessLevel)
                                && StringUtil.equalsIgnoreCase(commentDbDto.DelAllowed, commFormDto.DelAllowed)
                                )
                            {
                                fullMatch = true;
                            }
                            else //update
                            {
                                // The form values are copied onto the stored VO, which is then
                                // converted into the DTO used for the update. The user id is kept
                                // as returned by the context here, while new comments store it
                                // upper-cased.
                                commentDbDto.CommentTxt = commFormDto.CommentTxt;
                                commentDbDto.CommentType = commFormDto.CommentType;
                                commentDbDto.LastUpdTs = commFormDto.LastUpdTs;
                                commentDbDto.LastUpdUserid = Context.getUserId();
                                commentDbDto.AccessLevel = commFormDto.AccessLevel;
                                commentDbDto.DelAllowed = commFormDto.DelAllowed;
                            }
                            // Stops at the first form entry with this number, so if the form list
                            // holds duplicates only the earliest one is used.
                            break;
                        }
                    }
                    //check if old db comment record found in form list or not
                    if (found) //update
                    {
                        // Unchanged comments cause no database work, no history and no log entry.
                        if (!fullMatch)
                        {
                            //UPDATE: begin : update file
                            CommentDto prev = _CommentDao.getMcsCommentDto(commentDbDto.CommentNbr);
                            // The stored row was read on the line above before the update is
                            // issued. That is what lets the BEFORE log image and the history row
                            // hold the old values; moving that read after the update would record
                            // the new values twice.
                            CommentDto commentDto = _ICommentQueryService.convertCommentVoToCommentDto(commentDbDto);
                            commentDto.WorkstationId = Context.WorkstationId;
                            // Writes the edited comment under its existing number; the workstation
                            // is taken from the current session, not from the stored row.
                            _CommentDao.updateMcsCommentDto(commentDto);

                            // The BEFORE image is the row as read from the database, not the
                            // possibly stale VO from the query service.
                            _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT, TransLog.UPDATE,
                              TransLog.BEFORE, programGroupInd, prev.getString());

                            // The AFTER image is the DTO exactly as sent to the update.
                            _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT, TransLog.UPDATE,
                               TransLog.AFTER, programGroupInd, commentDto.getString());
                            //UPDATE: end : update file

                            //prev record insert into hist file: begin
                            CommentHistDto envComHisDto = _ICommentQueryService.convertToCommentHistDto(prev);
                            // Each history row for a comment number gets its UID from getMaxUID
                            // for that number, so the call must stay per comment and after the
                            // main update.
                            envComHisDto.setUid(_CommentHistDao.getMaxUID(commentDbDto.CommentNbr));
                            // The history time is the previous version's own last-update time,
                            // recording when that version was written rather than when it was
                            // replaced.
                            envComHisDto.setHistTs(prev.LastUpdTs);
                            // commentDbDto was already overwritten with the form's values in the
                            // search loop, so the access level stored in history is the form's
                            // value, not the previous row's.
                            envComHisDto.AcessLevel = commentDbDto.AccessLevel;
                            envComHisDto.WorkstationId = Context.WorkstationId;
                            // The history row and its log entry come after the update, so a
                            // failure here propagates after the comment row has already changed.
                            _CommentHistDao.insertMcsCommentHistDto(envComHisDto);

                            _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_HIST, TransLog.INSERT,
                                TransLog.AFTER, programGroupInd, envComHisDto.getString());

                            //prev record insert into hist file: end    
                        }
                    }
                    else //not found in form list, delete
                    {
                        // A stored comment absent from the form list is not removed: the same
                        // read, log and history sequence as an update is followed, but the row is
                        // only flagged as deleted.
                        CommentDto prev = _CommentDao.getMcsCommentDto(commentDbDto.CommentNbr);
                        CommentDto commentDto = _ICommentQueryService.convertCommentVoToCommentDto(commentDbDto);
                        // Setting LogDel to YES is the only change to the row here; text and other
                        // fields stay as stored, and the relation rows are left untouched.
                        commentDto.setLogDel(LogDelValue.YES);
                        commentDto.WorkstationId = Context.WorkstationId;
                        _CommentDao.updateMcsCommentDto(commentDto);

                        _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT, TransLog.UPDATE,
                          TransLog.BEFORE, programGroupInd, prev.getString());

                        _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT, TransLog.UPDATE,
                           TransLog.AFTER, programGroupInd, commentDto.getString());

                        //prev record insert into hist file: begin
                        CommentHistDto envComHisDto = _ICommentQueryService.convertToCommentHistDto(prev);
                        // As in the update branch, the UID comes from getMaxUID and the history
                        // time from the previous version's LastUpdTs.
                        envComHisDto.setUid(_CommentHistDao.getMaxUID(commentDbDto.CommentNbr));
                        envComHisDto.setHistTs(prev.LastUpdTs);
                        envComHisDto.AcessLevel = commentDbDto.AccessLevel;
                        envComHisDto.WorkstationId = Context.WorkstationId;
                        _CommentHistDao.insertMcsCommentHistDto(envComHisDto);
                        _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_HIST, TransLog.INSERT,
                           TransLog.AFTER, programGroupInd, envComHisDto.getString());
                        //prev record insert into hist file: end       
                    }
                }// for loop db comment out

                // Runs after the reconciliation and against a stored list fetched earlier, so a
                // comment inserted here can never be flagged as deleted by the same call.
                foreach (CommentDtoVO cmt in commentDtoList)
                {
                    //so this comment is new make -1 to entry db
                    if (cmt.CommentNbr == -1)
                    {
                        // Only entries numbered -1 are new. Each one gets a separate number from
                        // getCommentNbr, so two new entries with identical text still become two
                        // separate comments.
                        CommentDto commentDto = new CommentDto();
                        int commentNbr = _CommentDao.getCommentNbr();
                        // The assigned number is written back into the caller's VO, so after the
                        // call the form list holds the real numbers of the new comments.
                        cmt.CommentNbr = commentNbr;
                        commentDto.setCommentNbr(commentNbr);

                        // The main comment row records appType, so the same text can be told apart
                        // by application even before a relation row is added.
                        commentDto.setApplicationType(appType);
                        commentDto.setCommentTxt(cmt.CommentTxt);
                        commentDto.setDelAllowed(cmt.DelAllowed);
                        commentDto.setLogDel(LogDelValue.NO);
                        commentDto.setWorkstationId(Context.WorkstationId);
                        // The timestamp comes from the form entry rather than the clock, so
                        // whatever the caller put in LastUpdTs is stored.
                        commentDto.setLastUpdTs(cmt.LastUpdTs);
                        // Internal users keep the access level they chose. Any new comment from an
                        // external caller is forced to PUBLIC, which also keeps it inside the set
                        // that the external filter above reconciles on later calls.
                        commentDto.AcessLevel = Context.IsInternal ? cmt.AccessLevel : AccessLevelValue.PUBLIC;
                        commentDto.setLastUpdUserid(Context.getUserId().ToUpper());
                        commentDto.OfficeId = Context.OfficeId;
                        // The comment row is inserted before any relation row, because each
                        // relation row refers to the number assigned above.
                        _CommentDao.insertMcsCommentDto(commentDto);
                        // ENT comments write no transaction log entry here for the main row, and
                        // the common relation rows below write none either; only the MISFEE link
                        // is logged.
                        if (!StringUtil.equalsIgnoreCaseOr(appType, "ENT"))  // _TransLog.insertEnterpriseLog will be used for ENT type App
                        {
                            _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT, TransLog.INSERT, TransLog.AFTER, programGroupInd, commentDto.getString());
                        }

                        // IRP and the "FI" combination share this branch. Unlisted comment types
                        // fall through every inner test, so they keep the comment row but get no
                        // relation row.
                        if (StringUtil.equalsIgnoreCaseOr(appType, AppType.IRP, "FI"))
                        {
                            McsCommentRelIrpDto irpComRelDto = new McsCommentRelIrpDto();
                            irpComRelDto.setApplicationType(appType);
                            // Every relation row built in this method except the OO one expires
                            // one year after the call. DateTime.AddYears clamps to month end, so a
                            // call on 29 February yields 28 February of the next year.
                            DateTime nowPlusOneYear = DateTime.Now.AddYears(1);
                            irpComRelDto.setCommentExpDt(nowPlusOneYear);
                            // Fleet number, expiry year and month and account all come from the
                            // SessionContext, so the caller must have loaded the fleet into the
                            // context first.
                            irpComRelDto.FlNbr = (int)Context.getFleetNumber();

                            irpComRelDto.CommentType = cmt.CommentType;
                            irpComRelDto.FlExpCcyy = (int)Context.getFleetExpCcYy();
                            irpComRelDto.FlExpMm = (int)Context.getFleetExpMm();
                            irpComRelDto.AccountNbr = Context.AccountNumber;

                            irpComRelDto.setCommentNbr(commentNbr);
                            irpComRelDto.setCommentType(cmt.getCommentType());
                            irpComRelDto.setLastUpdTs(cmt.LastUpdTs);
                            irpComRelDto.setLastUpdUserid(Context.getUserId().ToUpper());
                            irpComRelDto.WorkStationId = Context.WorkstationId;
                            irpComRelDto.OfficeId = Context.OfficeId;

                            // Fleet-level and action-required comments are linked to the fleet
                            // only; supplement, vehicle and weight group are left at their
                            // defaults.
                            if (StringUtil.equalsIgnoreCaseOr(cmt.CommentType, "FLT", "ACT")) //fleet and action req
                            {
                                _McsCommentRelIrpDao.insertMcsCommentRelIrpDto(irpComRelDto);
                                _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_IRP, TransLog.INSERT, TransLog.AFTER, programGroupInd, irpComRelDto.getString());

                                // For "FI" a second link is written to the IFTA relation table
                                // with the same comment number, so the comment shows on both
                                // sides. This happens only for FLT and ACT types.
                                if (StringUtil.equalsIgnoreCaseOr(appType, "FI")) //combo case: insert into ifta rel
                                {
                                    McsCommentRelIftaDto com = new McsCommentRelIftaDto();
                                    com.ApplicationType = appType;
                                    DateTime nowPlusOneYear1 = DateTime.Now.AddYears(1);
                                    com.CommentExpDt = nowPlusOneYear1;
                                    com.FlNbr = (int)Context.getFleetNumber();

                                    com.CommentType = cmt.CommentType;
                                    com.FlExpCcyy = (int)Context.getFleetExpCcYy();
                                    com.ReturnYear = Context.ReturnYear;
                                    com.ReturnQtr = Context.QtrNo;
                                    // A blank or whitespace-only fuel type is stored as a single
                                    // space rather than empty or null.
                                    com.FuelType = StringUtil.isEmptyTrim(Context.FuelType) ? " " : Context.FuelType;
                                    com.SupNbr = (int)Context.SupplementNbr;
                                    com.AmendNbr = Context.getAmendNbr();
                                    com.AccountNbr = Context.AccountNumber;

                                    com.CommentNbr = commentNbr;
                                    com.CommentType = cmt.getCommentType();
                                    com.LastUpdTs = cmt.LastUpdTs;
                                    com.LastUpdUserid = Context.getUserId().ToUpper();
                                    com.WorkStationId = Context.WorkstationId;
                                    com.OfficeId = Context.OfficeId;
                                    _McsCommentRelIftaDao.insertMcsCommentRelIftaDto(com);
                                    _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_IFTA, TransLog.INSERT, TransLog.AFTER, programGroupInd, com.getString());
                                }
                            } // fleet or action
                            else if (StringUtil.equalsIgnoreCaseOr(cmt.CommentType, "MLG",
                                     "INV", "PAY",
                                     "WGT", "INVFO", "INVMA", "TBT", "INVCH", "CHUPLD", "CVT",
                                     "DLT", "FTP", "CFT", "SFT", "HMP", "HAP", "HSP", "OTA", "SVT", "TTP", "W30", "UWT", "WIP", "WTP"
                                    )) //mileage invoice penalty
                            {
                                // These transaction-level types are linked to the current
                                // supplement and weight group as well as the fleet.
                                irpComRelDto.SupNbr = (int)Context.SupplementNbr;
                                irpComRelDto.WeightGroupNbr = weightGroupNbr;
                                // The vehicle id is recorded for these types only during
                                // installment payment or installment cancel, where vehID carries
                                // an id that the link must keep; otherwise VehId is left unset.
                                if (Context.IrpFunction != null && StringUtil.equalsIgnoreCaseOr(Context.IrpFunction, "INSTALLMENT_PAYMENT", "INSTALLMENT_CANCEL"))
                                {
                                    irpComRelDto.VehId = vehID;
                                }
                                _McsCommentRelIrpDao.insertMcsCommentRelIrpDto(irpComRelDto);
                                _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_IRP, TransLog.INSERT, TransLog.AFTER, programGroupInd, irpComRelDto.getString());
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(cmt.CommentType, "VEH"))
                            {
                                // Vehicle comments carry supplement, vehicle and weight group, so
                                // vehID and weightGroupNbr must be real values here, not the -1
                                // that some overloads pass.
                                irpComRelDto.SupNbr = (int)Context.SupplementNbr;
                                irpComRelDto.VehId = vehID;
                                irpComRelDto.WeightGroupNbr = weightGroupNbr;
                                _McsCommentRelIrpDao.insertMcsCommentRelIrpDto(irpComRelDto);
                                _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_IRP, TransLog.INSERT, TransLog.AFTER, programGroupInd, irpComRelDto.getString());
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(cmt.CommentType, "GWQ")) //GW
                            {
                                // GWQ links carry the vehicle id but no supplement or weight
                                // group.
                                irpComRelDto.VehId = vehID;
                                _McsCommentRelIrpDao.insertMcsCommentRelIrpDto(irpComRelDto);
                                _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_IRP, TransLog.INSERT, TransLog.AFTER, programGroupInd, irpComRelDto.getString());
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(cmt.CommentType, "SUB")) //sub (for internal MCS manual payment)
                            {
                                // SUB links carry supplement, vehicle and weight group, like VEH,
                                // but read the supplement and transaction id through the getter
                                // methods.
                                irpComRelDto.SupNbr = (int)Context.getSupplementNbr();
                                irpComRelDto.VehId = vehID;
                                irpComRelDto.WeightGroupNbr = weightGroupNbr;
                                _McsCommentRelIrpDao.insertMcsCommentRelIrpDto(irpComRelDto);
                                _TransLog.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_COMMENT_REL_IRP, TransLog.INSERT, TransLog.AFTER, programGroupInd, irpComRelDto.getString());
                            }
                        }

                        else if (StringUtil.equalsIgnoreCaseOr(appType, "ENT"))
                        {
                            // These ENT types link to the common relation by the index and index
                            // type the caller passed. Any other ENT type except MISFEE gets no
                            // relation row.
                            if (StringUtil.equalsIgnoreCaseOr(cmt.CommentType, "RECONCILE", "CLIENT", "DEPOSIT", "HOLD", "USER", "SELFREG"))
                            {
                                CommentRelCommonDto envComRelDto = new CommentRelCommonDto();
                                envComRelDto.ApplicationType = (appType);
                                DateTime nowPlusOneYear = DateTime.Now.AddYears(1);
                                envComRelDto.CommentExpDt = (nowPlusOneYear);
                                // The index is stored as text; when the int overloads pass -1 that
                                // value is stored as its string form.
                                envComRelDto.CommentIdx = StringUtil.numberToString(commentIdx); ;
                                envComRelDto.CommentIdxType = (commentIdxType);
                                envComRelDto.CommentNbr = (commentNbr);
                                envComRelDto.CommentType = (cmt.CommentType);
                                envComRelDto.LastUpdTs = (cmt.LastUpdTs);
                                // The common relation stores the user id without upper-casing,
                                // unlike the IRP, IFTA, FTAX and LIC links.
                                envComRelDto.LastUpdUserid = (Context.UserId);
                                envComRelDto.OfficeId = Context.OfficeId;
                                envComRelDto.WorkStationId = (Context.WorkstationId);
                                _CommentRelCommonDao.insertMcsCommentRelCommonDto(envComRelDto);

                            }
                            // MISFEE under ENT is linked through the IRP relation table instead,
                            // keyed by account rather than fleet.
                            if (StringUtil.equalsIgnoreCaseOr(cmt.CommentType, "MISFEE"))
                            {
                                McsCommentRelIrpDto irpComRelDto = new McsCommentRelIrpDto();
                                irpComRelDto.setApplicationType(appType);
                                DateTime nowPlusOneYear = DateTime.Now.AddYears(1);
                                irpComRelDto.setCommentExpDt(nowPlusOneYear);
                                irpComRelDto.CommentType = (cmt.CommentType);
                                irpComRelDto.AccountNbr = (Context.AccountNumber);
                                irpComRelDto.setCommentNbr(commentNbr);
                                irpComRelDto.setCommentType(cmt.getCommentType());
                                irpComRelDto.setLastUpdTs(cmt.LastUpdTs);
                                irpComRelDto.setLastUpdUserid(Context.getUserId().ToUpper());
                                // The invoice number from the context is stored in the VehId
                                // column of this link.
                                irpComRelDto.setVehId(Context.getInvoicenumber());
                                irpComRelDto.WorkStationId = (Context.WorkstationId);
                                irpComRelDto.OfficeId = Context.OfficeId;
                                _McsCommentRelIrpDao.insertMcsCommentRelIrpDto(irpComRelDto);
                                _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_IRP, TransLog.INSERT, TransLog.AFTER, programGroupInd, irpComRelDto.getString());
                            }
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(appType, "F", "IF"))
                        {
                            // "F" and the "IF" combination share this branch. IFTA links record
                            // return year, quarter, fuel type, supplement and amendment from the
                            // context, and the comment type does not matter.
                            McsCommentRelIftaDto iftaComRelDto = new McsCommentRelIftaDto();
                            iftaComRelDto.ApplicationType = appType;
                            DateTime nowPlusOneYear = DateTime.Now.AddYears(1);
                            iftaComRelDto.CommentExpDt = nowPlusOneYear;
                            iftaComRelDto.FlNbr = (int)Context.getFleetNumber();

                            iftaComRelDto.CommentType = cmt.CommentType;
                            iftaComRelDto.FlExpCcyy = (int)Context.getFleetExpCcYy();
                            iftaComRelDto.ReturnYear = Context.ReturnYear;
                            iftaComRelDto.ReturnQtr = Context.QtrNo;
                            iftaComRelDto.FuelType = StringUtil.isEmptyTrim(Context.FuelType) ? " " : Context.FuelType;
                            iftaComRelDto.SupNbr = (int)Context.SupplementNbr;
                            iftaComRelDto.AmendNbr = Context.getAmendNbr();
                            iftaComRelDto.AccountNbr = Context.AccountNumber;

                            iftaComRelDto.CommentNbr = commentNbr;
                            iftaComRelDto.CommentType = cmt.getCommentType();
                            iftaComRelDto.LastUpdTs = cmt.LastUpdTs;
                            iftaComRelDto.LastUpdUserid = Context.getUserId().ToUpper();
                            iftaComRelDto.WorkStationId = Context.WorkstationId;
                            iftaComRelDto.OfficeId = Context.OfficeId;
                            _McsCommentRelIftaDao.insertMcsCommentRelIftaDto(iftaComRelDto);
                            _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_IFTA, TransLog.INSERT, TransLog.AFTER, programGroupInd, iftaComRelDto.getString());

                            // For "IF" a matching IRP link with fleet-level fields only is added
                            // under the same comment number.
                            if (StringUtil.equalsIgnoreCaseOr(appType, "IF")) //combo case: insert into irp rel
                            {
                                McsCommentRelIrpDto irpComRelDto = new McsCommentRelIrpDto();
                                irpComRelDto.setApplicationType(appType);
                                DateTime nowPlusOneYear1 = DateTime.Now.AddYears(1);
                                irpComRelDto.setCommentExpDt(nowPlusOneYear1);
                                irpComRelDto.FlNbr = (int)Context.getFleetNumber();

                                irpComRelDto.CommentType = cmt.CommentType;
                                irpComRelDto.FlExpCcyy = (int)Context.getFleetExpCcYy();
                                irpComRelDto.FlExpMm = (int)Context.getFleetExpMm();
                                irpComRelDto.AccountNbr = Context.AccountNumber;

                                irpComRelDto.setCommentNbr(commentNbr);
                                irpComRelDto.setCommentType(cmt.getCommentType());
                                irpComRelDto.setLastUpdTs(cmt.LastUpdTs);
                                irpComRelDto.setLastUpdUserid(Context.getUserId().ToUpper());
                                irpComRelDto.WorkStationId = Context.WorkstationId;
                                irpComRelDto.OfficeId = Context.OfficeId;
                                _McsCommentRelIrpDao.insertMcsCommentRelIrpDto(irpComRelDto);
                                _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_IRP, TransLog.INSERT, TransLog.AFTER, programGroupInd, irpComRelDto.getString());
                            }
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(appType, "T"))
                        {
                            // FTAX links reuse the fleet number and fleet expiry from the context
                            // as location number and location expiry.
                            McsCommentRelFtaxDto ftaxComRelDto = new McsCommentRelFtaxDto();
                            ftaxComRelDto.ApplicationType = appType;
                            DateTime nowPlusOneYear = DateTime.Now.AddYears(1);
                            ftaxComRelDto.CommentExpDt = nowPlusOneYear;
                            // LocNbr is filled from getFleetNumber, so for FTAX the context's
                            // fleet fields must hold the location's values.
                            ftaxComRelDto.LocNbr = (int)Context.getFleetNumber();

                            ftaxComRelDto.CommentType = cmt.CommentType;
                            ftaxComRelDto.LocExpCcyy = (int)Context.getFleetExpCcYy();
                            ftaxComRelDto.LocExpMM = (int)Context.getFleetExpMm();
                            ftaxComRelDto.ReturnYear = Context.ReturnYear;
                            ftaxComRelDto.ReturnQtr = Context.QtrNo;
                            ftaxComRelDto.FuelType = StringUtil.isEmptyTrim(Context.FuelType) ? " " : Context.FuelType;
                            ftaxComRelDto.SupNbr = (int)Context.SupplementNbr;
                            ftaxComRelDto.AmendNbr = Context.getAmendNbr();
                            ftaxComRelDto.AccountNbr = Context.AccountNumber;

                            ftaxComRelDto.CommentNbr = commentNbr;
                            ftaxComRelDto.CommentType = cmt.getCommentType();
                            ftaxComRelDto.LastUpdTs = cmt.LastUpdTs;
                            ftaxComRelDto.LastUpdUserid = Context.getUserId().ToUpper();
                            ftaxComRelDto.WorkStationId = Context.WorkstationId;
                            ftaxComRelDto.OfficeId = Context.OfficeId;
                            _McsCommentRelFtaxDao.insertMcsCommentRelFtaxDto(ftaxComRelDto);
                            _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_FTAX, TransLog.INSERT, TransLog.AFTER, programGroupInd, ftaxComRelDto.getString());
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(appType, "AUDT"))
                        {
                            // AUDT comments always get a common relation row keyed by the caller's
                            // index, whatever the comment type.
                            CommentRelCommonDto envComRelDto = new CommentRelCommonDto();
                            envComRelDto.ApplicationType = (appType);
                            DateTime nowPlusOneYear = DateTime.Now.AddYears(1);
                            envComRelDto.CommentExpDt = (nowPlusOneYear);
                            envComRelDto.CommentIdx = StringUtil.numberToString(commentIdx); ;
                            envComRelDto.CommentIdxType = (commentIdxType);
                            envComRelDto.CommentNbr = (commentNbr);
                            envComRelDto.CommentType = (cmt.CommentType);
                            envComRelDto.LastUpdTs = (cmt.LastUpdTs);
                            envComRelDto.LastUpdUserid = (Context.UserId);
                            envComRelDto.OfficeId = Context.OfficeId;
                            envComRelDto.WorkStationId = (Context.WorkstationId);
                            _CommentRelCommonDao.insertMcsCommentRelCommonDto(envComRelDto);
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(appType, "LIC"))
                        {
                            // LIC links take the licence id from LicId and reuse the fleet expiry
                            // year and month from the context.
                            McsCommentRelLicDto licComRelDto = new McsCommentRelLicDto();
                            licComRelDto.ApplicationType = appType;
                            DateTime nowPlusOneYear = DateTime.Now.AddYears(1);
                            licComRelDto.CommentExpDt = nowPlusOneYear;
                            licComRelDto.LicID = Context.LicId;

                            licComRelDto.CommentType = cmt.CommentType;
                            licComRelDto.LicExpCcyy = (int)Context.getFleetExpCcYy();
                            licComRelDto.LicExpMM = (int)Context.getFleetExpMm();
                            licComRelDto.SupNbr = (int)Context.SupplementNbr;
                            licComRelDto.AccountNbr = Context.AccountNumber;

                            licComRelDto.CommentNbr = commentNbr;
                            licComRelDto.CommentType = cmt.getCommentType();
                            licComRelDto.LastUpdTs = cmt.LastUpdTs;
                            licComRelDto.LastUpdUserid = Context.getUserId().ToUpper();
                            licComRelDto.WorkStationId = Context.WorkstationId;
                            licComRelDto.OfficeId = Context.OfficeId;

                            _McsCommentRelLicDao.insertMcsCommentRelLicDto(licComRelDto);
                            _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_LIC, TransLog.INSERT, TransLog.AFTER, programGroupInd, licComRelDto.getString());
                        }

                        else if (StringUtil.equalsIgnoreCase(appType, AppType.OO))
                        {
                            // OO links are keyed by the permit fields from the context.
                            CommentRelCparsDto com = new CommentRelCparsDto();
                            com.AccountNbr = Context.AccountNumber;
                            com.ApplicationType = appType;
                            // Unlike the other links, an OO link gets DateTime.MinValue as its
                            // expiry.
                            com.CommentExpDt = DateTime.MinValue;
                            com.CommentNbr = commentNbr;
                            // The link takes the method's commentType argument, not the form
                            // entry's own type, and stamps LastUpdTs with the current time and an
                            // un-upper-cased user id.
                            com.CommentType = commentType;
                            com.LastUpdTs = DateTime.Now;
                            com.LastUpdUserid = Context.UserId;
                            com.OfficeId = Context.OfficeId;
                            com.PermitCcyy = (int)Context.PermitCcYy;
                            com.PermitCd = Context.PermitCd;
                            com.PermitNbr = Context.PermitNo;
                            com.SeqNbr = Context.PermitSupSeqNo;
                            com.SupNbr = (int)Context.SupplementNbr;
                            com.PermitMm = Context.PermitMm;
                            com.WorkStationId = Context.WorkstationId;
                            _CommentRelCparsDao.insertMcsCommentRelCparsDto(com);
                            _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_CPARS, TransLog.INSERT, TransLog.AFTER, programGroupInd, com.getString());
                        }


                    }// if new comment end
                } // form list comment out for loop       
            }
            catch (Exception ex)
            {
                // Any failure in any step is logged and rethrown wrapped. No transaction is opened
                // in this method, so whatever the DAOs wrote before the failure stays as they left
                // it.
                Applogger.fatal("Exception in CommentServiceImpl.insertupdateCommentDto()" + ex.Message, ex);
                throw new Exception("Exception in CommentServiceImpl.insertupdateCommentDto():" + ex.Message, ex);
            }
        } // insert update Comment methoud end
        // Overloaded methoud after removing vehID and weightGroupNbr from methoud parameter   
        public void insertupdateCommentDto(String appType, SessionContext context, System.Collections.Generic.List<CommentDtoVO> commentDtoList,
            String commentIdx, String commentIdxType, String commentType, String programGroupInd)
        {

            try
            {
                // Supplies -1 for vehicle and weight group and forwards the string index, which
                // resolves to the full overload that takes a string commentIdx.
                insertupdateCommentDto(appType, context, commentDtoList, -1, -1, commentIdx, commentIdxType, commentType, programGroupInd);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CommentServiceImpl.insertupdateCommentDto()" + ex.Message, ex);
                throw new Exception("Exception in CommentServiceImpl.insertupdateCommentDto():" + ex.Message, ex);
            }

        }
        /// <summary>
        /// Operations:
        /// Update comment
        /// Insert CommentDto
        /// Insert into Entity Relations like RelIRP, RelIFTA, RelOO etc
        /// </summary>
        /// <param name="commentIdx">Not required for IRP/IFTA/OO</param>
        /// <param name="commentIdxType">Not required for IRP/IFTA/OO</param>
        public void insertupdateCommentDto(String appType, SessionContext Context, System.Collections.Generic.List<CommentDtoVO> commentDtoList,
            int vehID, int weightGroupNbr, String commentIdx, String commentIdxType, String commentType, String programGroupInd)
        {
            // Same three-step reconciliation as the int-index version, with these differences: the
            // stored set is loaded differently, no PUBLIC filter is applied, access levels are
            // stored as given, new numbers are not written back, and a shorter set of relation
            // rules is used.
            try
            {
                DateTime today = System.DateTime.Now;
                System.Collections.Generic.List<CommentDtoVO> commentDbList = new System.Collections.Generic.List<CommentDtoVO>();
                // A non-blank index type again takes priority, but here the common list comes
                // through the query service, and the index is used as the caller passed it.
                if (commentIdxType != null && commentIdxType.Trim() != "")
                {
                    commentDbList = _ICommentQueryService.getCommonCommentVOList(commentIdx, commentIdxType, commentType, DateTime.MinValue);
                }
                else if (AppType.IRP.Equals(appType))
                {
                    // Only exact IRP matches this branch; IFTATOIRP is not handled as an IRP case
                    // here.
                    commentDbList = _ICommentQueryService.getCommentDtosForIRP(Context, vehID, commentType, weightGroupNbr);
                }
                else if (AppType.IFTA.Equals(appType))
                {
                    commentDbList = _ICommentQueryService.getCommentDtosForIFTA(Context, commentType);
                }
                else if (AppType.OO.Equals(appType))
                {
                    commentDbList = _ICommentQueryService.getCommentVOList(Context.AccountNumber, Context.PermitCcYy, Context.PermitSupSeqNo,
                        Context.SupplementNbr, Context.PermitNo, Context.PermitCd, commentType, Context.PermitMm);
                }
                else
                {
                    // Any other appType also loads the common list, even when commentIdxType is
                    // null or blank, so ENT, AUDT, F and T callers reconcile against whatever that
                    // query returns for those arguments.
                    commentDbList = _ICommentQueryService.getCommonCommentVOList(commentIdx, commentIdxType, commentType, DateTime.MinValue);
                }

                // With no access filter here, an external caller's form list must contain every
                // stored comment, public or not, or the missing ones are soft-deleted.
                foreach (var commentDbDto in commentDbList)
                {
                    bool found = false;
                    bool fullMatch = false;
                    // Matching is by CommentNbr and takes the first form entry found, as in the
                    // int-index version.
                    foreach (var commFormDto in commentDtoList)
                    {
                        //so commDb comment is present in form list comment = update
                        if (commentDbDto.CommentNbr == commFormDto.CommentNbr)
                        {
                            found = true;
                            // The case-insensitive comparison of four fields decides whether the
                            // stored comment needs an update at all.
                            if (StringUtil.equalsIgnoreCase(commentDbDto.CommentTxt, commFormDto.CommentTxt)
                                && StringUtil.equalsIgnoreCase(commentDbDto.CommentType, commFormDto.CommentType)
                                && StringUtil.equalsIgnoreCase(commentDbDto.AccessLevel, commFormDto.AccessLevel)
                                && StringUtil.equalsIgnoreCase(commentDbDto.DelAllowed, commFormDto.DelAllowed)
                                )
                            {
                                fullMatch = true;
                            }
                            else //update
                            {
                                // The form's values overwrite the stored VO, which is then
                                // converted into the DTO used for the update.
                                commentDbDto.CommentTxt = commFormDto.CommentTxt;
                                commentDbDto.CommentType = commFormDto.CommentType;
                                commentDbDto.LastUpdTs = commFormDto.LastUpdTs;
                                commentDbDto.LastUpdUserid = Context.getUserId();
                                commentDbDto.AccessLevel = commFormDto.AccessLevel;
                                commentDbDto.DelAllowed = commFormDto.DelAllowed;
                            }

                            break;
                        }
                    }
                    //check if old db comment record found in form list or not
                    if (found) //update
                    {
                        if (!fullMatch)
                        {
                            //UPDATE: begin : update file
                            CommentDto prev = _CommentDao.getMcsCommentDto(commentDbDto.CommentNbr);
                            // The previous row has just been read, so the log images and history
                            // below compare the stored version with the edited one.
                            CommentDto commentDto = _ICommentQueryService.convertCommentVoToCommentDto(commentDbDto);
                            commentDto.WorkstationId = Context.WorkstationId;
                            _CommentDao.updateMcsCommentDto(commentDto);

                            _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT, TransLog.UPDATE,
                              TransLog.BEFORE, programGroupInd, prev.getString());

                            _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT, TransLog.UPDATE,
                               TransLog.AFTER, programGroupInd, commentDto.getString());

                            //UPDATE: end : update file

                            //prev record insert into hist file: begin
                            CommentHistDto envComHisDto = _ICommentQueryService.convertToCommentHistDto(prev);
                            // The history UID and timestamp follow the same rules as in the
                            // int-index version, with the access level taken from the
                            // already-edited VO.
                            envComHisDto.setUid(_CommentHistDao.getMaxUID(commentDbDto.CommentNbr));
                            envComHisDto.setHistTs(prev.LastUpdTs);
                            envComHisDto.AcessLevel = commentDbDto.AccessLevel;
                            envComHisDto.WorkstationId = Context.WorkstationId;
                            _CommentHistDao.insertMcsCommentHistDto(envComHisDto);

                            _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_HIST, TransLog.INSERT,
                                TransLog.AFTER, programGroupInd, envComHisDto.getString());

                            //prev record insert into hist file: end    
                        }
                    }
                    else
                    {
                        // Missing comments are soft-deleted by setting LogDel to YES; the row and
                        // its links remain.
                        CommentDto prev = _CommentDao.getMcsCommentDto(commentDbDto.CommentNbr);
                        CommentDto commentDto = _ICommentQueryService.convertCommentVoToCommentDto(commentDbDto);
                        commentDto.setLogDel(LogDelValue.YES);
                        commentDto.WorkstationId = Context.WorkstationId;
                        _CommentDao.updateMcsCommentDto(commentDto);

                        _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT, TransLog.UPDATE,
                          TransLog.BEFORE, programGroupInd, prev.getString());

                        _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT, TransLog.UPDATE,
                           TransLog.AFTER, programGroupInd, commentDto.getString());


                        //prev record insert into hist file: begin
                        CommentHistDto envComHisDto = _ICommentQueryService.convertToCommentHistDto(prev);
                        envComHisDto.setUid(_CommentHistDao.getMaxUID(commentDbDto.CommentNbr));
                        envComHisDto.setHistTs(prev.LastUpdTs);
                        envComHisDto.AcessLevel = commentDbDto.AccessLevel;
                        envComHisDto.WorkstationId = Context.WorkstationId;
                        _CommentHistDao.insertMcsCommentHistDto(envComHisDto);

                        _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_HIST, TransLog.INSERT,
                           TransLog.AFTER, programGroupInd, envComHisDto.getString());
                        //prev record insert into hist file: end       
                    }
                }// for loop db comment out

                // New entries are recognised by CommentNbr == -1, exactly as in the other full
                // version.
                foreach (CommentDtoVO commentDtoVO in commentDtoList)
                {
                    //so this comment is new make -1 to entry db
                    if (commentDtoVO.CommentNbr == -1)
                    {
                        CommentDto commentDto = new CommentDto();
                        // The assigned number is not written back to commentDtoVO here, so callers
                        // of this version cannot read the new numbers from their list.
                        int commentNbr = _CommentDao.getCommentNbr();
                        commentDto.setCommentNbr(commentNbr);
                        commentDto.setApplicationType(appType);
                        commentDto.setCommentTxt(commentDtoVO.CommentTxt);
                        commentDto.setDelAllowed(commentDtoVO.DelAllowed);
                        commentDto.setLogDel(LogDelValue.NO);
                        commentDto.setWorkstationId(Context.WorkstationId);
                        commentDto.setLastUpdTs(commentDtoVO.LastUpdTs);
                        // The access level is stored as sent by the form for both internal and
                        // external callers.
                        commentDto.AcessLevel = commentDtoVO.AccessLevel;
                        commentDto.setLastUpdUserid(Context.getUserId().ToUpper());
                        commentDto.OfficeId = Context.OfficeId;
                        _CommentDao.insertMcsCommentDto(commentDto);

                        if (!StringUtil.equalsIgnoreCaseOr(appType, "ENT")) // _TransLog.insertEnterpriseLog will be used for ENT type App
                        {
                            _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT, TransLog.INSERT, TransLog.AFTER, programGroupInd, commentDto.getString());
                        }
                        // A "Bond" comment, ignoring case, always gets a common relation row and
                        // skips every appType branch below, whatever application type the caller
                        // passed.
                        if (StringUtil.equalsIgnoreCaseOr(commentDtoVO.CommentType, "Bond"))
                        {
                            CommentRelCommonDto envComRelDto = new CommentRelCommonDto();
                            envComRelDto.ApplicationType = (appType);
                            DateTime nowPlusOneYear = DateTime.Now.AddYears(1);
                            envComRelDto.CommentExpDt = (nowPlusOneYear);
                            envComRelDto.CommentIdx = commentIdx;
                            envComRelDto.CommentIdxType = (commentIdxType);
                            envComRelDto.CommentNbr = (commentNbr);
                            envComRelDto.CommentType = (commentDtoVO.CommentType);
                            envComRelDto.LastUpdTs = (commentDtoVO.LastUpdTs);
                            envComRelDto.LastUpdUserid = (Context.UserId);
                            envComRelDto.OfficeId = Context.OfficeId;
                            envComRelDto.WorkStationId = (Context.WorkstationId);
                            _CommentRelCommonDao.insertMcsCommentRelCommonDto(envComRelDto);
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(appType, AppType.IRP))
                        {
                            // Only exact IRP (ignoring case) reaches this branch; this version has
                            // no "FI" or "IF" combination handling, so no second link is written.
                            McsCommentRelIrpDto irpComRelDto = new McsCommentRelIrpDto();
                            irpComRelDto.setApplicationType(appType);
                            DateTime nowPlusOneYear = DateTime.Now.AddYears(1);
                            irpComRelDto.setCommentExpDt(nowPlusOneYear);
                            irpComRelDto.FlNbr = (int)Context.getFleetNumber();
                            irpComRelDto.CommentType = commentDtoVO.CommentType;
                            irpComRelDto.FlExpCcyy = (int)Context.getFleetExpCcYy();
                            irpComRelDto.FlExpMm = (int)Context.getFleetExpMm();
                            irpComRelDto.AccountNbr = Context.AccountNumber;
                            irpComRelDto.setCommentNbr(commentNbr);
                            irpComRelDto.setCommentType(commentDtoVO.getCommentType());
                            irpComRelDto.setLastUpdTs(commentDtoVO.LastUpdTs);
                            irpComRelDto.setLastUpdUserid(Context.getUserId().ToUpper());
                            irpComRelDto.WorkStationId = Context.WorkstationId;
                            irpComRelDto.OfficeId = Context.OfficeId;

                            // FLT and ACT link to the fleet only, as in the int-index version.
                            if (StringUtil.equalsIgnoreCaseOr(commentDtoVO.CommentType, "FLT", "ACT"))
                            {
                                _McsCommentRelIrpDao.insertMcsCommentRelIrpDto(irpComRelDto);
                                _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_IRP, TransLog.INSERT, TransLog.AFTER, programGroupInd, irpComRelDto.getString());
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(commentDtoVO.CommentType,
                                "MLG", "INV", "PAY", "WGT", "INVFO", "INVMA", "UWT", "TBT"
                                ))
                            {
                                // This version links fewer transaction-level types than the
                                // int-index version and never records a vehicle id for them.
                                irpComRelDto.SupNbr = (int)Context.SupplementNbr;
                                irpComRelDto.WeightGroupNbr = weightGroupNbr;
                                _McsCommentRelIrpDao.insertMcsCommentRelIrpDto(irpComRelDto);
                                _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_IRP, TransLog.INSERT, TransLog.AFTER, programGroupInd, irpComRelDto.getString());
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(commentDtoVO.CommentType, "VEH"))
                            {
                                irpComRelDto.SupNbr = (int)Context.SupplementNbr;
                                irpComRelDto.VehId = vehID;
                                irpComRelDto.WeightGroupNbr = weightGroupNbr;
                                _McsCommentRelIrpDao.insertMcsCommentRelIrpDto(irpComRelDto);
                                _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_IRP, TransLog.INSERT, TransLog.AFTER, programGroupInd, irpComRelDto.getString());
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(commentDtoVO.CommentType, "GWQ")) //for GWQ
                            {
                                irpComRelDto.VehId = vehID;
                                _McsCommentRelIrpDao.insertMcsCommentRelIrpDto(irpComRelDto);
                                _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_IRP, TransLog.INSERT, TransLog.AFTER, programGroupInd, irpComRelDto.getString());
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(commentDtoVO.CommentType, "SUB")) //for SUB/HQ
                            {
                                irpComRelDto.SupNbr = (int)Context.getSupplementNbr();
                                irpComRelDto.VehId = vehID;
                                irpComRelDto.WeightGroupNbr = weightGroupNbr;
                                _McsCommentRelIrpDao.insertMcsCommentRelIrpDto(irpComRelDto);
                                _TransLog.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_COMMENT_REL_IRP, TransLog.INSERT, TransLog.AFTER, programGroupInd, irpComRelDto.getString());
                            }
                        }

                        else if (StringUtil.equalsIgnoreCaseOr(appType, "ENT"))
                        {
                            // The last type listed here is "SLFREJ", while the int-index version
                            // lists "SELFREG", so an ENT comment of either type gets a link from
                            // only one of the two versions.
                            if (StringUtil.equalsIgnoreCaseOr(commentDtoVO.CommentType, "RECONCILE", "CLIENT", "DEPOSIT", "HOLD", "USER", "SLFREJ"))
                            {
                                CommentRelCommonDto envComRelDto = new CommentRelCommonDto();
                                envComRelDto.ApplicationType = (appType);
                                DateTime nowPlusOneYear = DateTime.Now.AddYears(1);
                                envComRelDto.CommentExpDt = (nowPlusOneYear);
                                envComRelDto.CommentIdx = commentIdx;
                                envComRelDto.CommentIdxType = (commentIdxType);
                                envComRelDto.CommentNbr = (commentNbr);
                                envComRelDto.CommentType = (commentDtoVO.CommentType);
                                envComRelDto.LastUpdTs = (commentDtoVO.LastUpdTs);
                                envComRelDto.LastUpdUserid = (Context.UserId);
                                envComRelDto.OfficeId = Context.OfficeId;
                                envComRelDto.WorkStationId = (Context.WorkstationId);
                                _CommentRelCommonDao.insertMcsCommentRelCommonDto(envComRelDto);

                            }

                        }
                        else if (StringUtil.equalsIgnoreCaseOr(appType, "F"))
                        {
                            // Only "F" is handled here, and a single IFTA link is written.
                            McsCommentRelIftaDto iftaComRelDto = new McsCommentRelIftaDto();
                            iftaComRelDto.ApplicationType = appType;
                            DateTime nowPlusOneYear = DateTime.Now.AddYears(1);
                            iftaComRelDto.CommentExpDt = nowPlusOneYear;
                            iftaComRelDto.FlNbr = (int)Context.getFleetNumber();

                            iftaComRelDto.CommentType = commentDtoVO.CommentType;
                            iftaComRelDto.FlExpCcyy = (int)Context.getFleetExpCcYy();
                            iftaComRelDto.ReturnYear = Context.ReturnYear;
                            iftaComRelDto.ReturnQtr = Context.QtrNo;
                            iftaComRelDto.FuelType = StringUtil.isEmptyTrim(Context.FuelType) ? " " : Context.FuelType;
                            iftaComRelDto.SupNbr = (int)Context.SupplementNbr;
                            iftaComRelDto.AmendNbr = Context.getAmendNbr();
                            iftaComRelDto.AccountNbr = Context.AccountNumber;

                            iftaComRelDto.CommentNbr = commentNbr;
                            iftaComRelDto.CommentType = commentDtoVO.getCommentType();
                            iftaComRelDto.LastUpdTs = commentDtoVO.LastUpdTs;
                            iftaComRelDto.LastUpdUserid = Context.getUserId().ToUpper();
                            iftaComRelDto.WorkStationId = Context.WorkstationId;
                            iftaComRelDto.OfficeId = Context.OfficeId;
                            _McsCommentRelIftaDao.insertMcsCommentRelIftaDto(iftaComRelDto);
                            _TransLog.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_COMMENT_REL_IFTA, TransLog.INSERT, TransLog.AFTER, programGroupInd, iftaComRelDto.getString());
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(appType, "T"))
                        {
                            // FTAX links are built as in the int-index version, with the location
                            // taken from the context's fleet fields.
                            McsCommentRelFtaxDto ftaxComRelDto = new McsCommentRelFtaxDto();
                            ftaxComRelDto.ApplicationType = appType;
                            DateTime nowPlusOneYear = DateTime.Now.AddYears(1);
                            ftaxComRelDto.CommentExpDt = nowPlusOneYear;
                            ftaxComRelDto.LocNbr = (int)Context.getFleetNumber();

                            ftaxComRelDto.CommentType = commentDtoVO.CommentType;
                            ftaxComRelDto.LocExpCcyy = (int)Context.getFleetExpCcYy();
                            ftaxComRelDto.LocExpMM = (int)Context.getFleetExpMm();
                            ftaxComRelDto.ReturnYear = Context.ReturnYear;
                            ftaxComRelDto.ReturnQtr = Context.QtrNo;
                            ftaxComRelDto.FuelType = StringUtil.isEmptyTrim(Context.FuelType) ? " " : Context.FuelType;
                            ftaxComRelDto.SupNbr = (int)Context.SupplementNbr;
                            ftaxComRelDto.AmendNbr = Context.getAmendNbr();
                            ftaxComRelDto.AccountNbr = Context.AccountNumber;

                            ftaxComRelDto.CommentNbr = commentNbr;
                            ftaxComRelDto.CommentType = commentDtoVO.getCommentType();
                            ftaxComRelDto.LastUpdTs = commentDtoVO.LastUpdTs;
                            ftaxComRelDto.LastUpdUserid = Context.getUserId().ToUpper();
                            ftaxComRelDto.WorkStationId = Context.WorkstationId;
                            ftaxComRelDto.OfficeId = Context.OfficeId;
                            _McsCommentRelFtaxDao.insertMcsCommentRelFtaxDto(ftaxComRelDto);
                            _TransLog.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_COMMENT_REL_FTAX, TransLog.INSERT, TransLog.AFTER, programGroupInd, ftaxComRelDto.getString());
                        }
                        else if (StringUtil.equalsIgnoreCase(appType, AppType.OO))
                        {
                            // OO links use the permit fields from the context, a MinValue expiry,
                            // the method's commentType and the current time.
                            CommentRelCparsDto commentRelCparsDto = new CommentRelCparsDto();
                            commentRelCparsDto.AccountNbr = Context.AccountNumber;
                            commentRelCparsDto.ApplicationType = (appType);
                            commentRelCparsDto.CommentExpDt = (DateTime.MinValue);
                            commentRelCparsDto.CommentNbr = (commentNbr);
                            commentRelCparsDto.CommentType = (commentType);
                            commentRelCparsDto.LastUpdTs = (DateTime.Now);
                            commentRelCparsDto.LastUpdUserid = (Context.UserId);
                            commentRelCparsDto.OfficeId = (Context.OfficeId);
                            commentRelCparsDto.PermitCcyy = (int)Context.PermitCcYy;
                            commentRelCparsDto.PermitCd = (Context.PermitCd);
                            commentRelCparsDto.PermitNbr = (Context.PermitNo);
                            commentRelCparsDto.SeqNbr = (Context.PermitSupSeqNo);
                            commentRelCparsDto.SupNbr = ((int)Context.SupplementNbr);
                            commentRelCparsDto.PermitMm = (Context.PermitMm);
                            commentRelCparsDto.WorkStationId = (Context.WorkstationId);
                            _CommentRelCparsDao.insertMcsCommentRelCparsDto(commentRelCparsDto);
                            _TransLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_COMMENT_REL_CPARS, TransLog.INSERT, TransLog.AFTER, programGroupInd, commentRelCparsDto.getString());
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(appType, "AUDT"))
                        {

                            // AUDT comments get a common relation row keyed by the index string as
                            // passed.
                            CommentRelCommonDto envComRelDto = new CommentRelCommonDto();
                            envComRelDto.ApplicationType = (appType);
                            DateTime nowPlusOneYear = DateTime.Now.AddYears(1);
                            envComRelDto.CommentExpDt = (nowPlusOneYear);
                            envComRelDto.CommentIdx = commentIdx;
                            envComRelDto.CommentIdxType = (commentIdxType);
                            envComRelDto.CommentNbr = (commentNbr);
                            envComRelDto.CommentType = (commentDtoVO.CommentType);
                            envComRelDto.LastUpdTs = (commentDtoVO.LastUpdTs);
                            envComRelDto.LastUpdUserid = (Context.UserId);
                            envComRelDto.OfficeId = Context.OfficeId;
                            envComRelDto.WorkStationId = (Context.WorkstationId);
                            _CommentRelCommonDao.insertMcsCommentRelCommonDto(envComRelDto);
                        }



                    }
                } // form list comment out for loop       
            }
            catch (Exception ex)
            {
                // Failures are logged and wrapped in the same way as in the other full version.
                Applogger.fatal("Exception in CommentServiceImpl.insertupdateCommentDto()" + ex.Message, ex);
                throw new Exception("Exception in CommentServiceImpl.insertupdateCommentDto():" + ex.Message, ex);
            }
        } // insert update Comment methoud end
        public void insertupdateCommentDto(String appType, SessionContext context, System.Collections.Generic.List<CommentDtoVO> commentDtoList,
            int commentIdx, String commentIdxType, String commentType, String programGroupInd)
        {
            try
            {
                // The int commentIdx resolves to the int-index full version, with -1 for vehicle
                // and weight group.
                insertupdateCommentDto(appType, context, commentDtoList, -1, -1, commentIdx, commentIdxType, commentType, programGroupInd);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CommentServiceImpl.insertupdateCommentDto()" + ex.Message, ex);
                throw new Exception("Exception in CommentServiceImpl.insertupdateCommentDto():" + ex.Message, ex);
            }
        }
        public void insertupdateCommentDto(String appType, SessionContext context, System.Collections.Generic.List<CommentDtoVO> commentDtoList,
            int vehID, int weightGroupNbr, String commentType, String programGroupInd)
        {
            try
            {
                // Passing null as the index type makes the int-index version choose the stored set
                // from appType alone; the -1 index is then unused for loading, but it is still
                // stored as text on any common or AUDT link created.
                insertupdateCommentDto(appType, context, commentDtoList, vehID, weightGroupNbr, -1, null, commentType, programGroupInd);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CommentServiceImpl.insertupdateCommentDto()" + ex.Message, ex);
                throw new Exception("Exception in CommentServiceImpl.insertupdateCommentDto():" + ex.Message, ex);
            }
        }
        public void insertupdateCommentDto(String appType, SessionContext context, System.Collections.Generic.List<CommentDtoVO> commentDtoList,
            String commentType, String programGroupInd)
        {
            try
            {
                // With every key at -1 and no index type, only the SessionContext identifies the
                // stored set, so the context must already hold the fleet, filing or permit being
                // edited.
                insertupdateCommentDto(appType, context, commentDtoList, -1, -1, -1, null, commentType, programGroupInd);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CommentServiceImpl.insertupdateCommentDto()" + ex.Message, ex);
                throw new Exception("Exception in CommentServiceImpl.insertupdateCommentDto():" + ex.Message, ex);
            }
        }




        /// <summary>
        /// Removes an IRP comment outright: the IRP link rows go before the comment row, and unlike
        /// the soft delete above, no history row or transaction log entry is written.
        /// </summary>
        public void deleteCommentForIrp(int commentNbr)
        {
            Applogger.debug("Entering CommentServiceImpl.deleteCommentForIrp()");
            try
            {
                // The links are deleted first, so the comment row is never left with IRP links
                // pointing at it once both calls succeed.
                _McsCommentRelIrpDao.deleteMcsCommentRelIrpDto(commentNbr);
                _CommentDao.deleteMcsCommentDto(commentNbr); //comment

            }
            catch (Exception ex)
            {
                // The log message embeds the exception's ToString, and the rethrow keeps the
                // original as inner exception.
                Applogger.fatal("Exception in CommentServiceImpl.deleteCommentForIrp():" + ex);
                throw new Exception("Exception in CommentServiceImpl.deleteCommentForIrp():" + ex.Message, ex);
            }
            Applogger.debug("Exiting CommentServiceImpl.deleteCommentForIrp()");
        }

        /// <summary>
        /// Passes the DTO straight to the DAO: no timestamp, user id, history row or transaction
        /// log entry is added, so the caller must have filled those fields.
        /// </summary>
        public void updateCommentDto(CommentDto CommentDto)
        {
            Applogger.debug("Entering CommentServiceImpl.updateCommentDto()");
            try
            {
                _CommentDao.updateMcsCommentDto(CommentDto);

            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CommentServiceImpl.updateCommentDto():" + ex);
                throw new Exception("Exception in CommentServiceImpl.updateCommentDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting CommentServiceImpl.updateCommentDto()");
        }



        /// <summary>
        /// The logger is static and shared by all instances. It is created when the class is first
        /// used, so the instance methods above can always log through it.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(CommentCommandService));
    }
}
