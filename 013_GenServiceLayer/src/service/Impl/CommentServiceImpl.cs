/*
 * Provides the comment service: it reads comment lists and comment history through the DAOs from
 * GenDaoFactory, and it brings a screen's edited comment list into line with the stored rows. Each
 * read logs the call's arguments when it fails and rethrows the failure wrapped in a plain
 * Exception. insertupdateCommentDto loads the stored comments through getCommentVOList or
 * getCommonCommentVOList. It then updates the ones whose fields changed, logically deletes the
 * ones missing from the edited list and inserts the entries numbered -1, writing transaction log
 * and history rows from the session context along the way. The two inquiry search methods build
 * the same access-level filter from the session and the ACSLVL code table before they query.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenDataLayer.Dao;
using GenUtil.Dto;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenDataLayer.Dao.Sql;
using GenServiceLayer.Util;
using System.Linq;
#endregion Using Directives


namespace GenServiceLayer.service.Impl
{
    /// <summary>
    /// Implementation class for comment inforamtion screens.
    /// </summary>
    public class CommentServiceImpl : CommentService
    {
        /// <summary>
        /// log initialization.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CommentServiceImpl));

        /// <summary>
        /// This method gets called from various screens to read the comments.
        /// </summary>
        /// <param name="accountNbr">account number of the comment</param>
        /// <param name="permitYear">PermitYear of the comment</param> 
        /// <param name="seqNbr">Permit Seqencing number of the comment</param> 
        /// <param name="supNbr">supplement number of the comment</param> 
        /// <param name="permitNbr">Permit number</param> 
        /// <param name="permitCD">Permit code</param> 
        /// <param name="commentType">Comment type</param> 
        /// <param name="permitMm">Permit month</param> 
        /// <returns>List of CommentDtoVO</returns> 
        public List<CommentDtoVO> getCommentVOList(int accountNbr, int permitYear, int seqNbr, int supNbr, string permitNbr, string permitCD, string commentType, short permitMm)
        {
            logger.debug("Entering in  CommentServiceImpl.getCommentVOList()");
            // The dictionary only feeds the failure log message and is never passed to the DAO;
            // commentType is not part of it.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("accountNbr", accountNbr);
            dict.Add("permitYear", permitYear);
            dict.Add("seqNbr", seqNbr);
            dict.Add("supNbr", supNbr);
            dict.Add("permitNbr", permitNbr);
            dict.Add("permitCD", permitCD);
            dict.Add("permitMm", permitMm);
            List<CommentDtoVO> commentList = null;
            try
            {
                // All arguments go to the comment DAO unchanged, and its list is returned as is,
                // with no null check in this layer.
                commentList = GenDaoFactory.getCommentDao().getCommentVOList(accountNbr, permitYear, seqNbr, supNbr, permitNbr, permitCD, commentType, permitMm);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CommentServiceImpl().getCommentVOList() -Data[" + StringUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                // The original exception is kept as InnerException, but callers see only a plain
                // Exception whatever the DAO threw.
                throw new Exception("Exception while CommentServiceImpl.getCommentVOList() from database." + e.Message, e);
            }
            logger.debug("Ending CommentServiceImpl.getCommentVOList()");
            return commentList;
        }


        /// <summary>
        /// This method gets called from the qustion screen.
        /// </summary>
        /// <param name="commentIdx">commentIdx</param>
        /// <param name="commentIdxType">commentIdxType</param>    
        /// <param name="commentType">commentType</param>        
        /// <returns>List of CommentDtoVO</returns> 
        public List<CommentDtoVO> getCommonCommentVOList(int commentIdx, string commentIdxType, string commentType, DateTime histTs)
        {
            logger.debug("Entering in  CommentServiceImpl.getCommonCommentVOList()");
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("accountNbr", commentIdx);
            dict.Add("commentIdxType", commentIdxType);            
            dict.Add("commentType", commentType);
            dict.Add("histTs", histTs);            
            List<CommentDtoVO> commentList = null;
            try
            {
                // histTs is passed straight to the DAO; insertupdateCommentDto calls this with
                // DateTime.MinValue.
                commentList = GenDaoFactory.getCommentDao().getCommonCommentVOList(commentIdx, commentIdxType, commentType, histTs);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CommentServiceImpl().getCommonCommentVOList() -Data[" + StringUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                throw new Exception("Exception while CommentServiceImpl.getCommonCommentVOList() from database." + e.Message, e);
            }
            logger.debug("Ending CommentServiceImpl.getCommonCommentVOList()");
            return commentList;
        }

        /// <summary>
        /// This method gets called from various screens to insert or update the comments in the database.
        /// </summary>
        /// <param name="appType">application type like Oversize</param>
        /// <param name="Context">user session context </param>
        /// <param name="commentDtoList">comment dto list </param>
        /// <param name="vehID">vehicle id  </param>
        /// <param name="weightGroupNbr">weight group number  </param>
        /// <param name="commentIdx">commentIdx  </param>
        /// <param name="commentIdxType">commentIdxType  </param>
        /// <param name="commentType">comment type  </param>
        public void insertupdateCommentDto(string appType, SessionContext Context, List<CommentDtoVO> commentDtoList, int vehID,
        int weightGroupNbr, int commentIdx, String commentIdxType, string commentType, string programGroupInd)
        {
            // One timestamp is taken for the whole call, so every row updated, deleted, inserted
            // or written to history here shares the same time.
            DateTime activeTime = DateTime.Now;
            // The list starts empty, so when neither branch below applies the update/delete pass
            // does nothing and only new comments are inserted.
            List<CommentDtoVO> commentDtoExistingList = new List<CommentDtoVO>();
            TransLog transLogService = new TransLog();
            // An indexed lookup takes precedence whenever commentIdxType is not blank; the
            // overload at the end of this class passes null, which skips this branch.
            if (!string.IsNullOrWhiteSpace(commentIdxType))
            {
                commentDtoExistingList = getCommonCommentVOList(commentIdx, commentIdxType, commentType, DateTime.MinValue);
            }
            else if (appType == AppType.OO)
            {
                // Reached only when appType exactly equals AppType.OO (ordinal comparison, unlike
                // the case-insensitive check further down); every permit key comes from the
                // session.
                commentDtoExistingList = getCommentVOList(Context.getCan(), Context.PermitCcYy, Context.PermitSupSeqNo, Context.getSupplementNbr(), Context.PermitNo, Context.PermitCd, commentType, Context.PermitMm);
            }
            // Each stored comment is matched by CommentNbr against the edited list, which is a
            // nested scan of stored × edited entries.
            foreach (CommentDtoVO commentDtoExist in commentDtoExistingList)
            {
                bool isCommentFound = false;
                bool isCommentModified = false;
                foreach (CommentDtoVO commentDto in commentDtoList)
                {
                    if (commentDtoExist.CommentNbr == commentDto.CommentNbr)
                    {
                        isCommentFound = true;
                        // Text, type, access level and delete flag are compared
                        // case-insensitively, so an edit that only changes letter case counts as
                        // no change. isCommentModified is set when all four match, which means it
                        // marks an unchanged comment.
                        if (StringUtil.equalsIgnoreCase(commentDtoExist.CommentTxt, commentDto.CommentTxt) && StringUtil.equalsIgnoreCase(commentDtoExist.CommentType, commentDto.CommentType) && StringUtil.equalsIgnoreCase(commentDtoExist.AccessLevel, commentDto.AccessLevel) && StringUtil.equalsIgnoreCase(commentDtoExist.DelAllowed, commentDto.DelAllowed))
                        {
                            isCommentModified = true;
                            break;
                        }
                        else
                        {
                            // When a field differs, the edited values and the stamp of time and
                            // user are copied onto the stored object, which then becomes the
                            // after-image written below.
                            commentDtoExist.CommentTxt = commentDto.CommentTxt;
                            commentDtoExist.CommentType = commentDto.CommentType;
                            commentDtoExist.LastUpdTs = activeTime;
                            commentDtoExist.LastUpdUserid = Context.getUserId();
                            commentDtoExist.AccessLevel = commentDto.AccessLevel;
                            commentDtoExist.DelAllowed = commentDto.DelAllowed;
                            break;
                        }
                    }
                }
                if (isCommentFound)
                {
                    // Only stored comments that were found and had a differing field are written;
                    // unchanged ones produce no update, log or history row.
                    if (!isCommentModified)
                    {
                        // The before-image is reread from the database by comment number rather
                        // than taken from the in-memory list, so it reflects the row as stored
                        // right now.
                        CommentDto beforeDto = GenDaoFactory.getCommentDao().getMcsCommentDto(commentDtoExist.CommentNbr);
                        CommentDto AfterDto = convertCommentVoToCommentDto(commentDtoExist);
                        GenDaoFactory.getCommentDao().updateMcsCommentDto(AfterDto);
                        // The paired log entries record the stored row before the update and then
                        // the row written by it.
                        transLogService.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_COMMENT, "U", "B",  programGroupInd, beforeDto.getString());
                        transLogService.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_COMMENT, "U", "A", programGroupInd, AfterDto.getString());
                        // The history row is built from the before-image, so it keeps the previous
                        // text, while its access level is set from the new value on the line after
                        // next.
                        CommentHistDto commentHistDto = convertToCommentHistDto(beforeDto);
                        // The history uid comes from the DAO's getMaxUID for this comment number.
                        commentHistDto.setUid(GenDaoFactory.getCommentHistDao().getMaxUID(commentDtoExist.CommentNbr));
                        commentHistDto.setHistTs(activeTime);
                        commentHistDto.AcessLevel = commentDtoExist.AccessLevel;
                        GenDaoFactory.getCommentHistDao().insertMcsCommentHistDto(commentHistDto);
                        transLogService.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_COMMENT_HIST, "I", "A", programGroupInd, commentHistDto.getString());
                    }
                }
                else if (!isCommentFound)
                {
                    // A stored comment absent from the edited list is logically deleted: the same
                    // row is rewritten with LogDel "Y" and its other fields left as stored.
                    CommentDto beforeDto = GenDaoFactory.getCommentDao().getMcsCommentDto(commentDtoExist.CommentNbr);
                    CommentDto AfterDto = convertCommentVoToCommentDto(commentDtoExist);
                    AfterDto.setLogDel("Y");
                    AfterDto.setLastUpdTs(activeTime);
                    AfterDto.setLastUpdUserid(Context.getUserId().ToUpper());
                    GenDaoFactory.getCommentDao().updateMcsCommentDto(AfterDto);
                    transLogService.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_COMMENT, "U", "B", programGroupInd, beforeDto.getString());
                    transLogService.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_COMMENT, "U", "A", programGroupInd, AfterDto.getString());
                    // The deletion is logged and historised exactly like the update path, with the
                    // before-image as history content.
                    CommentHistDto commentHistDto = convertToCommentHistDto(beforeDto);
                    commentHistDto.setUid(GenDaoFactory.getCommentHistDao().getMaxUID(commentDtoExist.CommentNbr));
                    commentHistDto.setHistTs(activeTime);
                    commentHistDto.AcessLevel = commentDtoExist.AccessLevel;
                    GenDaoFactory.getCommentHistDao().insertMcsCommentHistDto(commentHistDto);
                    transLogService.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_COMMENT_HIST, "I", "A", programGroupInd, commentHistDto.getString());
                }
            }
            // This second pass runs after all updates and deletes. Only entries numbered -1 are
            // inserted; entries with any other number that matched nothing stored are ignored.
            foreach (CommentDtoVO commentDto in commentDtoList)
            {

                if (commentDto.CommentNbr == -1)
                {
                    CommentDto CommentDtoInsert = new CommentDto();
                    // The new number comes from the DAO and is reused for the permit relation row,
                    // which ties the two rows together.
                    int commentNbr = GenDaoFactory.getCommentDao().getCommentNbr();
                    CommentDtoInsert.setCommentNbr(commentNbr);
                    CommentDtoInsert.setApplicationType(appType);
                    CommentDtoInsert.setCommentTxt(commentDto.CommentTxt);
                    CommentDtoInsert.setDelAllowed(commentDto.DelAllowed);
                    // New comments start undeleted, with LogDel "N".
                    CommentDtoInsert.setLogDel("N");
                    CommentDtoInsert.setWorkstationId(Context.WorkstationId);
                    CommentDtoInsert.setLastUpdTs(activeTime);
                    CommentDtoInsert.AcessLevel = commentDto.AccessLevel;
                    CommentDtoInsert.setLastUpdUserid(Context.getUserId().ToUpper());
                    CommentDtoInsert.OfficeId = Context.OfficeId;
                    GenDaoFactory.getCommentDao().insertMcsCommentDto(CommentDtoInsert);
                    transLogService.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_COMMENT, "I", "A", programGroupInd, CommentDtoInsert.getString());

                    // Only OO comments are linked to the permit held in the session; for other
                    // application types just the comment row is inserted.
                    if (StringUtil.equalsIgnoreCase(appType, AppType.OO))
                    {
                        CommentRelCparsDto CommentRelCparsDto = new CommentRelCparsDto();
                        CommentRelCparsDto.AccountNbr = Context.getCan();
                        CommentRelCparsDto.ApplicationType = appType;
                        // DateTime.MinValue is used as the expiry date on the relation row.
                        CommentRelCparsDto.CommentExpDt = DateTime.MinValue;
                        CommentRelCparsDto.CommentNbr = commentNbr;
                        CommentRelCparsDto.CommentType = commentType;
                        // This timestamp is taken at this moment rather than from activeTime, so
                        // it can differ slightly from the comment row's time.
                        CommentRelCparsDto.LastUpdTs = DateTime.Now;
                        // The user id is taken as held in the session, without the upper-casing
                        // applied to the comment row.
                        CommentRelCparsDto.LastUpdUserid = Context.UserId;
                        CommentRelCparsDto.OfficeId = Context.OfficeId;
                        CommentRelCparsDto.PermitCcyy = Context.PermitCcYy;
                        CommentRelCparsDto.PermitCd = Context.PermitCd;
                        CommentRelCparsDto.PermitNbr = Context.PermitNo;
                        CommentRelCparsDto.SeqNbr = Context.PermitSupSeqNo;
                        CommentRelCparsDto.SupNbr = Context.getSupplementNbr();
                        CommentRelCparsDto.PermitMm = Context.PermitMm;
                        GenDaoFactory.getCommentRelCparsDao().insertMcsCommentRelCparsDto(CommentRelCparsDto);
                        transLogService.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_COMMENT_REL_CPARS, "I", "A", programGroupInd, CommentRelCparsDto.getString());
                    }
                }
            }
        }

        /// <summary>
        /// This method gets called from various screens to insert or update the comments in the database.
        /// </summary>
        /// <param name="appType">application type like Oversize</param>
        /// <param name="context">user session context </param>
        /// <param name="commentDtoList">comment dto list </param>
        /// <param name="commentType">comment type </param>
        /// <param name="programGroupInd">programGroupInd program group ind </param>
        public void insertupdateCommentDto(string appType, SessionContext context, List<CommentDtoVO> commentDtoList, string commentType, string programGroupInd)
        {
            // Passes -1 for the numeric ids and null for commentIdxType, so the stored list comes
            // from the OO permit branch or stays empty.
            insertupdateCommentDto(appType, context, commentDtoList, -1, -1, -1, null, commentType, programGroupInd);
        }

        /// <summary>
        /// This method gets called to fecth the comment inforamtion of a particular permit.
        /// </summary>
        /// <param name="pageindex">paging - page index</param>
        /// <param name="pagesize">paging - page size</param>
        /// <param name="sortexpression">paging - sort expression</param>
        /// <param name="direction">paging - sort direction</param>       
        /// <param name="commentNbr">comment Nbr</param>
        /// <param name="permitNbr">permit Nbr</param>
        /// <param name="usdot">usdot Nbr</param>
        /// <param name="permitStatus">permit Status</param>
        /// <param name="suppno">supp Nbr</param>
        /// <param name="clerkName">clerk Name</param>        
        /// <param name="issuedTo">issued To</param>
        /// <param name="platenbr">platenbr</param>
        /// <param name="titlenbr">titlenbr</param>
        /// <param name="qType">Search Type</param>
        /// <param name="permitDate">Permit Date</param>
        /// <param name="invoiceno">invoice Number</param>
        /// <param name="isTimeOut">boolean, to enable Time out main</param>
        /// <param name="totalCount">If it is post back then count from search else - blank</param>
        /// <param name="isFirstTime">boolean, used to orcale query</param>       
        /// <param name="viewallrecordsinQueue">boolean - fetch all records / odd records</param>       
        /// <param name="availableQTypes">ref - Comments-Answwer- Question. Return q_type return to the parennt layer.</param>       
        /// <param name="permitMm">Permit Month</param>
        /// <returns> DataSet conntaining comments search results</returns>
        public DataSet getDsCommentHistDtosForInquiry(int pageindex, int pagesize, string sortexpression, SortDirection direction, 
            int commentNbr, int permitNbr, int usdot, string permitStatus, short suppno, string clerkName, string issuedTo, 
            string platenbr, string titlenbr, string qType, string permitDate, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime, bool viewallrecordsinQueue, List<string> availableQTypes, short permitMm)
        {
            logger.debug("Entering CommentServiceImpl.getDsCommentHistDtosForInquiry()");

            // This dictionary only feeds the failure messages; issuedTo is passed to the DAO but
            // is not logged.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("pageindex", pageindex);
            dict.Add("pagesize", pagesize);
            dict.Add("sortexpression", sortexpression);
            dict.Add("direction", direction);
            dict.Add("commentNbr", commentNbr);
            dict.Add("permitNbr", permitNbr);
            dict.Add("usdot", usdot);
            dict.Add("permitStatus", permitStatus);
            dict.Add("suppno", suppno);
            dict.Add("clerkName", clerkName);
            dict.Add("platenbr", platenbr);
            dict.Add("titlenbr", titlenbr);
            dict.Add("qType", qType);
            dict.Add("permitDate", permitDate);
            dict.Add("invoiceno", invoiceno);
            dict.Add("totalCount", totalCount);
            dict.Add("isFirstTime", isFirstTime);
            dict.Add("viewallrecordsinQueue", viewallrecordsinQueue);
            dict.Add("availableQTypes", availableQTypes);
            DataSet ds = null;
            // The out parameter is set before any work so it is assigned even when a DAO call
            // throws.
            isTimeOut = false;
            try
            {
                // The session is read from UtilSettings, not passed in, so this method depends on
                // an active session context.
                SessionContext context = UtilSettings.SessionContext;
                List<CodeTableDto> codeList = GenServiceFactory.getCodeTableService().getAllCodeTable("ACSLVL");
                // External users are limited to access level code "P".
                if (!context.IsInternal)
                {
                    codeList = codeList.Where(code => (code.TableCode == "P")).ToList();
                }
                else
                {
                    // RestrictedUser is a comma-separated role list. Internal users whose role is
                    // not in it get "P" and "I"; internal users whose role is listed keep every
                    // ACSLVL code. Example: list "A,B" and role "A" means no filtering.
                    String[] restricted_user = UtilSettings.RestrictedUser.Split(',');
                    if (!StringUtil.equalsIgnoreCaseOr(context.Role, restricted_user))
                    {
                        codeList = codeList.Where(code => (code.TableCode == "P" || code.TableCode == "I")).ToList();
                    }
                }
                // The remaining codes are copied into a plain array for the DAO filter; the array
                // has the same order and length as codeList.
                String[] accesslevel = new String[codeList.Count];
                for (int i = 0; i < codeList.Count; i++)
                {
                    accesslevel[i] = codeList[i].TableCode;
                }
                // A totalCount of 0 means no count has been taken yet; a non-zero value from the
                // caller is reused so paging skips the count query.
                if (totalCount == 0)
                {
                    totalCount = GenDaoFactory.getCommentHistDao().getCommentHistDtosCountForInquiry(commentNbr, permitNbr, permitStatus, usdot, platenbr, permitDate, clerkName, issuedTo, accesslevel);
                }
                // Only the current page is fetched, using pagesize, pageindex and the sort
                // settings, with the same filters and access levels as the count.
                ds = GenDaoFactory.getCommentHistDao().getDsCommentHistForInquiry(commentNbr, permitNbr, permitStatus, usdot, platenbr, permitDate, clerkName, issuedTo, sortexpression, direction, pagesize, pageindex, accesslevel);
            }
            catch (DaoException e)
            {
                // A timeout does not throw: the method returns a null DataSet with isTimeOut set
                // to true.
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at CommentServiceImpl.getDsCommentHistDtosForInquiry()-Data[" + StringUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at CommentServiceImpl.getDsCommentHistDtosForInquiry() -Data[" + StringUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                    // This throw leaves the method directly; the general catch below does not
                    // catch it.
                    throw new Exception("Exception at CommentServiceImpl.getDsCommentHistDtosForInquiry() from database : " + e.Message, e);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CommentServiceImpl.getDsCommentHistDtosForInquiry() -Data[" + StringUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                // This message uses GetBaseException, which describes the innermost cause.
                throw new Exception("Exception while fetching CommentServiceImpl.getDsCommentHistDtosForInquiry() from database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting CommentServiceImpl.getDsCommentHistDtosForInquiry()");
            return ds;
        }

        /// <summary>
        /// This method gets called to fetch the count of comments for a particular search.
        /// </summary>
        /// <param name="commentNbr">comment Nbr</param>
        /// <param name="permitNbr">permit Nbr</param>
        /// <param name="usdot">usdot Nbr</param>
        /// <param name="permitStatus">permit Status</param>
        /// <param name="suppno">supp Nbr</param>
        /// <param name="clerkName">clerk Name</param>        
        /// <param name="issuedTo">issued To</param>
        /// <param name="platenbr">platenbr</param>
        /// <param name="titlenbr">titlenbr</param>
        /// <param name="permitDate">Permit Date</param>
        /// <param name="invoiceno">invoice Number</param>       
        /// <param name="viewallrecordsinQueue">boolean - fetch all records / odd records</param>       
        /// <param name="availableQTypes">ref - Comments-Answwer- Question. Return q_type return to the parennt layer.</param>       
        /// <param name="permitMm">Permit Month</param>
        /// <returns>count of search result</returns>
        /// 
        public int getCommentHistDtosCountForInquiry(int commentNbr, int permitNbr, int usdot, string permitStatus, short suppno, string clerkName, string issuedTo, string platenbr, string titlenbr, string permitDate, int invoiceno, bool viewallrecordsinQueue, List<string> availableQTypes, short permitMm)
        {
            logger.debug("Entering CommentServiceImpl.getCommentHistDtosCountForInquiry()");
            // Stays 0 unless the DAO returns a count.
            int count = 0;
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("commentNbr", commentNbr);
            dict.Add("permitNbr", permitNbr);
            dict.Add("usdot", usdot);
            dict.Add("permitStatus", permitStatus);
            dict.Add("suppno", suppno);
            dict.Add("clerkName", clerkName);
            dict.Add("issuedTo", issuedTo);
            dict.Add("platenbr", platenbr);
            dict.Add("titlenbr", titlenbr);
            dict.Add("permitDate", permitDate);
            dict.Add("invoiceno", invoiceno);
            dict.Add("viewallrecordsinQueue", viewallrecordsinQueue);
            dict.Add("availableQTypes", availableQTypes);
            try
            {
                // This is the same access-level filter as in getDsCommentHistDtosForInquiry; the
                // two must be changed together or the page and its count will disagree.
                SessionContext context = UtilSettings.SessionContext;
                List<CodeTableDto> codeList = GenServiceFactory.getCodeTableService().getAllCodeTable("ACSLVL");
                if (!context.IsInternal)
                {
                    codeList = codeList.Where(code => (code.TableCode == "P")).ToList();
                }
                else
                {
                    String[] restricted_user = UtilSettings.RestrictedUser.Split(',');
                    if (!StringUtil.equalsIgnoreCaseOr(context.Role, restricted_user))
                    {
                        codeList = codeList.Where(code => (code.TableCode == "P" || code.TableCode == "I")).ToList();
                    }
                }
                String[] accesslevel = new String[codeList.Count];
                for (int i = 0; i < codeList.Count; i++)
                {
                    accesslevel[i] = codeList[i].TableCode;
                }
                // The search filters and access levels passed here are the ones the page query
                // uses.
                count = GenDaoFactory.getCommentHistDao().getCommentHistDtosCountForInquiry(commentNbr, permitNbr, permitStatus, usdot, platenbr, permitDate, clerkName, issuedTo, accesslevel);
            }
            catch (DaoException e)
            {
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at CommentServiceImpl.getCommentHistDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                    // A timeout is reported by returning -1 instead of throwing, so callers must
                    // check for it before using the count.
                    count = -1;
                }
                else
                {
                    logger.fatal("Exception at CommentServiceImpl.getCommentHistDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                    // Other DAO failures are logged and rethrown; the general catch below does not
                    // run for this throw.
                    throw new Exception("Exception at CommentServiceImpl.getCommentHistDtosCountForInquiry() : " + e.Message, e);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CommentServiceImpl.getCommentHistDtosCountForInquiry()-Data[" + StringUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                throw new Exception("Exception while fetching CommentServiceImpl.getCommentHistDtosCountForInquiry() from database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting CommentServiceImpl.getCommentHistDtosCountForInquiry()");
            return count;
        }

        /// <summary>
        /// This method gets called to map Comment Dto to CommentHistDto
        /// </summary>
        /// <param name="commDtoOld">CommentDto</param>    
        /// <returns>CommentHistDto</returns>
        public CommentHistDto convertToCommentHistDto(CommentDto commDtoOld)
        {
            // A null input gives a null result.
            CommentHistDto histDto = null;
            if (commDtoOld != null)
            {
                histDto = new CommentHistDto();
                histDto.setApplicationType(commDtoOld.getApplicationType());
                histDto.setCommentNbr(commDtoOld.getCommentNbr());
                histDto.setCommentTxt(commDtoOld.getCommentTxt());
                histDto.setDelAllowed(commDtoOld.getDelAllowed());
                histDto.setLastUpdTs(commDtoOld.getLastUpdTs());
                // The user id is upper-cased, which throws if the stored value is null.
                histDto.setLastUpdUserid(commDtoOld.getLastUpdUserid().ToUpper());
                histDto.setLogDel(commDtoOld.getLogDel());
                histDto.setWorkstationId(commDtoOld.getWorkstationId());
                // Access level is not copied here; the callers set AcessLevel on the history row
                // themselves.
                histDto.OfficeId = commDtoOld.OfficeId;
            }
            return histDto;
        }

        /// <summary>
        /// This method is used to get the comments history for Account Inquiry screen.
        /// </summary>
        /// <param name="accountNbr">account number of the comment</param>
        /// <param name="permitYear">PermitYear of the comment</param>
        /// <param name="seqNbr">Permit Sequencing number of the comment</param>
        /// <param name="supNbr">supplement number of the comment</param>
        /// <param name="permitNbr">Permit number</param>
        /// <param name="permitCD">Permit code</param>
        /// <param name="VehId">VehId</param>
        /// <param name="commentType">comment type</param>
        /// <param name="histTs">history timestamp</param>
        /// <param name="permitMm">Permit Month</param>
        /// <returns>List of CommentDtoVO</returns>
        public List<CommentDtoVO> commentHistForAccountInquiry(int accountNbr, int permitYear, int seqNbr, int supNbr, string permitNbr, string permitCD, int VehId, string commentType, DateTime histTs, short permitMm)
        {
            logger.debug("Entering in  CommentServiceImpl.commentHistForAccountInquiry()");
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("accountNbr", accountNbr);
            dict.Add("permitYear", permitYear);
            dict.Add("seqNbr", seqNbr);
            dict.Add("supNbr", supNbr);
            dict.Add("permitNbr", permitNbr);
            dict.Add("permitCD", permitCD);
            dict.Add("permitMm", permitMm);
            List<CommentDtoVO> commentList = null;
            try
            {
                // All filters, including VehId and histTs, are passed to the history DAO; VehId
                // and commentType are not logged.
                commentList = GenDaoFactory.getCommentHistDao().commentHistForAccountInquiry(accountNbr, permitYear, seqNbr, supNbr, permitNbr, permitCD, VehId, commentType, histTs, permitMm);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CommentServiceImpl.commentHistForAccountInquiry() -Data[" + StringUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                throw new Exception("Exception while CommentServiceImpl.commentHistForAccountInquiry() from database." + e.Message, e);
            }
            logger.debug("Ending CommentServiceImpl.commentHistForAccountInquiry()");
            return commentList;
        }

        /// <summary>
        /// This method gets called to create CommentDto from commentDtoExist 
        /// </summary>
        /// <param name="commentDtoExist">commentDto</param>    
        /// <returns>CommentDto</returns>
        public CommentDto convertCommentVoToCommentDto(CommentDtoVO commentDtoExist)
        {
            // The object is copied field by field into a CommentDto, including access level and
            // office; the upper-casing of the user id requires a non-null value.
            CommentDto commentDtoInsert = new CommentDto();
            commentDtoInsert.setApplicationType(commentDtoExist.getApplicationType());
            commentDtoInsert.setCommentNbr(commentDtoExist.getCommentNbr());
            commentDtoInsert.setCommentTxt(commentDtoExist.getCommentTxt());
            commentDtoInsert.setDelAllowed(commentDtoExist.getDelAllowed());
            commentDtoInsert.setLastUpdTs(commentDtoExist.getLastUpdTs());
            commentDtoInsert.setLastUpdUserid(commentDtoExist.getLastUpdUserid().ToUpper());
            commentDtoInsert.setLogDel(commentDtoExist.getLogDel());
            commentDtoInsert.setWorkstationId(commentDtoExist.getWorkstationId());
            commentDtoInsert.AcessLevel = commentDtoExist.AccessLevel;
            commentDtoInsert.OfficeId = commentDtoExist.OfficeId;
            return commentDtoInsert;
        }
    }
}
