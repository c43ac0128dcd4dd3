/*
 * Serves read requests for comments by forwarding them to the comment, history and per-program
 * relation DAOs. Every DAO read except the two inquiry methods goes through read, which adds entry
 * and exit logging and wraps any failure. The session overloads build the relation key from the
 * SessionContext and call the explicit-key overloads. The inquiry methods limit history rows to
 * the access levels that getAccessLevels derives from the ACSLVL code table, and they report a DAO
 * timeout through a flag or a -1 count instead of throwing. The conversion methods map between the
 * comment DTO shapes.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.License;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Reads comments through the comment DAOs. The session-based lookups build the record key
    /// from the session context with the same fields that CommentCommandService writes into the
    /// relation rows, so a comment is read back under the key it was stored with.
    /// </summary>
    public class CommentQueryService : ICommentQueryService
    {
        private readonly CommentDao _CommentDao;
        private readonly CommentHistDao _CommentHistDao;
        private readonly CommentRelCommonDao _CommentRelCommonDao;
        private readonly McsCommentRelIrpDao _McsCommentRelIrpDao;
        private readonly McsCommentRelIftaDao _McsCommentRelIftaDao;
        private readonly McsCommentRelFtaxDao _McsCommentRelFtaxDao;
        private readonly McsCommentRelLicDao _McsCommentRelLicDao;
        /// <summary>
        /// Supplies the ACSLVL code rows that getAccessLevels filters.
        /// </summary>
        private readonly ICodeTableQueryService _CodeTableQueryService;
        /// <summary>
        /// Its RestrictedUser setting is a comma-separated list of roles that may see every access
        /// level.
        /// </summary>
        private readonly IUtilSettings utilSettings;
        /// <summary>
        /// Used only to shorten user ids in getCommentsModelList.
        /// </summary>
        private readonly IAppUtil appUtil;

        private static AppLogger Applogger = new AppLogger(typeof(CommentQueryService));

        public CommentQueryService(CommentDao commentDao, CommentHistDao commentHistDao, CommentRelCommonDao commentRelCommonDao,
                    McsCommentRelIrpDao mcsCommentRelIrpDao, McsCommentRelIftaDao mcsCommentRelIftaDao,
                    McsCommentRelFtaxDao mcsCommentRelFtaxDao, McsCommentRelLicDao mcsCommentRelLicDao,
                    ICodeTableQueryService codeTableQueryService, IUtilSettings utilSettings, IAppUtil appUtil)
        {
            _CommentDao = commentDao;
            _CommentHistDao = commentHistDao;
            _CommentRelCommonDao = commentRelCommonDao;
            _McsCommentRelIrpDao = mcsCommentRelIrpDao;
            _McsCommentRelIftaDao = mcsCommentRelIftaDao;
            _McsCommentRelFtaxDao = mcsCommentRelFtaxDao;
            _McsCommentRelLicDao = mcsCommentRelLicDao;
            _CodeTableQueryService = codeTableQueryService;
            this.utilSettings = utilSettings;
            this.appUtil = appUtil;
        }

        /// <summary>
        /// Runs one DAO read, logging entry and exit; a failure is logged with the method name and
        /// rethrown wrapped.
        /// </summary>
        private T read<T>(string method, Func<T> daoCall)
        {
            Applogger.debug("Entering CommentServiceImpl." + method + "()");
            T result;
            try
            {
                // The DAO call runs inside the try, so a DaoException timeout is wrapped like any
                // other failure; the two inquiry methods call their DAOs directly and can
                // therefore treat a timeout separately.
                result = daoCall();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CommentServiceImpl." + method + "() from database." + e.Message, e);
                // The method name passed by the caller appears in both the log line and the new
                // message, so it should match the public method for the logs to point at it.
                throw new Exception("Exception while CommentServiceImpl." + method + "() from database." + e.Message, e);
            }
            Applogger.debug("Exiting CommentServiceImpl." + method + "()");
            return result;
        }

        /// <summary>
        /// Access levels of the ACSLVL code table this user may read: outside users see only "P";
        /// inside users see "P" and "I", and every level when their role is listed in
        /// RestrictedUser.
        /// </summary>
        private string[] getAccessLevels(SessionContext context)
        {
            List<CodeTableDto> codeList = _CodeTableQueryService.getAllFromCodeTable("ACSLVL");
            // A null context counts as an outside user, so it gets only "P".
            if (context == null || !context.IsInternal)
            {
                codeList = codeList.Where(code => code.TableCode == "P").ToList();
            }
            else
            {
                // A null setting is split as an empty string rather than throwing.
                string[] restrictedUser = (utilSettings.RestrictedUser ?? string.Empty).Split(',');
                if (!StringUtil.equalsIgnoreCaseOr(context.Role, restrictedUser))
                {
                    codeList = codeList.Where(code => code.TableCode == "P" || code.TableCode == "I").ToList();
                }
            }
            // Only the codes are returned, in code table order, and they go to the history DAO as
            // the allowed levels.
            return codeList.Select(code => code.TableCode).ToArray();
        }

        public CommentDto getMcsCommentDto(int commentNbr)
        {
            return read("getMcsCommentDto", () => _CommentDao.getMcsCommentDto(commentNbr));
        }

        public List<CommentDtoVO> getCommentVOList(int accountNbr, int permitYear, int seqNbr, int supNbr, string permitNbr, string permitCD, string commentType, short permitMm)
        {
            return read("getCommentVOList", () => _CommentDao.getCommentVOList(accountNbr, permitYear, seqNbr, supNbr, permitNbr, permitCD, commentType, permitMm));
        }

        public List<CommentDtoVO> getCommonCommentVOList(string commentIdx, string commentIdxType, string commentType, DateTime histTs)
        {
            return read("getCommonCommentVOList", () => _CommentDao.getCommonCommentVOList(commentIdx, commentIdxType, commentType, histTs));
        }

        /// <summary>
        /// A timeout does not throw: isTimeOut is set and null is returned.
        /// </summary>
        public DataSet getDsCommentHistDtosForInquiry(int commentNbr, string permitDate, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, out bool isTimeOut, SessionContext context)
        {
            Applogger.debug("Entering CommentServiceImpl.getDsCommentHistDtosForInquiry()");
            DataSet ds = null;
            // Assigned first because an out parameter must be set on every path, including the
            // timeout path that leaves ds null.
            isTimeOut = false;
            try
            {
                // The access levels are recomputed on every call from the code table and the
                // session; totalCount is passed through by ref, so whatever the DAO sets there
                // reaches the caller.
                ds = _CommentHistDao.getDsCommentHistForInquiry(commentNbr, permitDate, currentindex, sortExpression, SortDirection, count, ref totalCount, getAccessLevels(context));
            }
            catch (DaoException e)
            {
                if (e.isTimedOut())
                {
                    Applogger.fatal("Time out Exception at CommentServiceImpl.getDsCommentHistDtosForInquiry()" + e.Message, e);
                    isTimeOut = true;
                }
                else
                {
                    Applogger.fatal("Exception at CommentServiceImpl.getDsCommentHistDtosForInquiry()" + e.Message, e);
                    throw new Exception("Exception at CommentServiceImpl.getDsCommentHistDtosForInquiry() from database : " + e.Message, e);
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while fetching CommentServiceImpl.getDsCommentHistDtosForInquiry()" + e.Message, e);
                // Concatenating GetBaseException() appends the innermost exception's ToString
                // text, stack trace included, rather than just its message.
                throw new Exception("Exception while fetching CommentServiceImpl.getDsCommentHistDtosForInquiry() from database." + e.GetBaseException(), e);
            }
            Applogger.debug("Exiting CommentServiceImpl.getDsCommentHistDtosForInquiry()");
            return ds;
        }

        /// <summary>
        /// Counts the history rows the user may see. A timeout gives -1, not a row count.
        /// </summary>
        public int getCommentHistDtosCountForInquiry(int commentNbr, int permitNbr, int usdot, string permitStatus, short suppno, string clerkName, string issuedTo, string platenbr, string titlenbr, string permitDate, int invoiceno, bool viewallrecordsinQueue, List<string> availableQTypes, short permitMm, SessionContext context)
        {
            Applogger.debug("Entering CommentServiceImpl.getCommentHistDtosCountForInquiry()");
            int count = 0;
            try
            {
                // The arguments are passed in the DAO's own order, which puts permitStatus before
                // usdot and platenbr before permitDate, clerkName and issuedTo.
                count = _CommentHistDao.getCommentHistDtosCountForInquiry(commentNbr, permitNbr, permitStatus, usdot, platenbr, permitDate, clerkName, issuedTo, getAccessLevels(context));
            }
            catch (DaoException e)
            {
                if (e.isTimedOut())
                {
                    Applogger.fatal("Time out Exception at CommentServiceImpl.getCommentHistDtosCountForInquiry()" + e.Message, e);
                    // A value of -1 cannot be a row count, so callers can tell a timeout apart
                    // from any real count, 0 included.
                    count = -1;
                }
                else
                {
                    Applogger.fatal("Exception at CommentServiceImpl.getCommentHistDtosCountForInquiry()" + e.Message, e);
                    throw new Exception("Exception at CommentServiceImpl.getCommentHistDtosCountForInquiry() : " + e.Message, e);
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while fetching CommentServiceImpl.getCommentHistDtosCountForInquiry()" + e.Message, e);
                throw new Exception("Exception while fetching CommentServiceImpl.getCommentHistDtosCountForInquiry() from database." + e.GetBaseException(), e);
            }
            Applogger.debug("Exiting CommentServiceImpl.getCommentHistDtosCountForInquiry()");
            return count;
        }

        /// <summary>
        /// Returns null for null. The access level is left to the caller.
        /// </summary>
        public CommentHistDto convertToCommentHistDto(CommentDto commDtoOld)
        {
            CommentHistDto histDto = null;
            if (commDtoOld != null)
            {
                histDto = new CommentHistDto();
                histDto.setApplicationType(commDtoOld.getApplicationType());
                histDto.setCommentNbr(commDtoOld.getCommentNbr());
                histDto.setCommentTxt(commDtoOld.getCommentTxt());
                histDto.setDelAllowed(commDtoOld.getDelAllowed());
                histDto.setLastUpdTs(commDtoOld.getLastUpdTs());
                // LastUpdUserid must not be null here, because ToUpper is called on it; the
                // history copy stores the user id in upper case.
                histDto.setLastUpdUserid(commDtoOld.getLastUpdUserid().ToUpper());
                histDto.setLogDel(commDtoOld.getLogDel());
                histDto.setWorkstationId(commDtoOld.getWorkstationId());
                histDto.OfficeId = commDtoOld.OfficeId;
            }
            return histDto;
        }

        public List<CommentDtoVO> commentHistForAccountInquiry(int accountNbr, int permitYear, int seqNbr, int supNbr, string permitNbr, string permitCD, int VehId, string commentType, DateTime histTs, short permitMm)
        {
            return read("commentHistForAccountInquiry", () => _CommentHistDao.commentHistForAccountInquiry(accountNbr, permitYear, seqNbr, supNbr, permitNbr, permitCD, VehId, commentType, histTs, permitMm));
        }

        public List<CommentDtoVO> getcommentDataForHist(int accountNbr, int permitYear, int seqNbr, int supNbr, string permitNbr, string permitCD, int VehId, string commentType, DateTime histTs, short permitMm)
        {
            return read("getcommentDataForHist", () => _CommentHistDao.getcommentDataForHist(accountNbr, permitYear, seqNbr, supNbr, permitNbr, permitCD, VehId, commentType, histTs, permitMm));
        }

        /// <summary>
        /// Copies the comment number too, so the result updates the stored row.
        /// </summary>
        public CommentDto convertCommentVoToCommentDto(CommentDtoVO commentDtoExist)
        {
            // Unlike convertToCommentHistDto there is no null check, so neither commentDtoExist
            // nor its LastUpdUserid may be null.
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

        public List<CommentDtoVO> getcommentDataForClientHist(int accountNbr, string commentType, DateTime histTs)
        {
            return read("getcommentDataForClientHist", () => _CommentHistDao.getcommentDataForClientHist(accountNbr, commentType, histTs));
        }

        /// <summary>
        /// Fleet and action comments hang on the fleet only, so the supplement is not matched for
        /// them; every other type is read for the supplement of the session. vehID and
        /// weightGroupNbr are matched unless negative.
        /// </summary>
        public List<CommentDtoVO> getCommentDtosForIRP(SessionContext context, int vehID, string commentType, int weightGroupNbr)
        {
            // For example, commentType "FLT", "ACT" or "GWQ" gives supNbr -1, while "VEH" with a
            // session supplement of 3 gives 3. The context must not be null, since its fields are
            // read directly.
            int supNbr = StringUtil.equalsIgnoreCaseOr(commentType, "FLT", "ACT", "GWQ") ? -1 : (int)context.SupplementNbr;
            // Comment number 0 and an empty application type are passed, a null commentType
            // becomes empty, and the session values are cast to int.
            return getCommentDtosForIRP(0, context.AccountNumber, (int)context.getFleetNumber(), (int)context.getFleetExpCcYy(),
                (int)context.getFleetExpMm(), supNbr, vehID, commentType ?? string.Empty, string.Empty, weightGroupNbr);
        }

        /// <summary>
        /// Miscellaneous fee comments are stored for the account with the invoice number in the
        /// vehicle id, and no fleet.
        /// </summary>
        public List<CommentDtoVO> getCommentDtosForMISCELLANEOUS(SessionContext context, int vehID, string commentType, int weightGroupNbr)
        {
            // Only the account, vehID, commentType and weightGroupNbr come from the caller; the
            // fleet fields are 0 and the supplement is -1.
            return getCommentDtosForMISCELLANEOUS(0, context.AccountNumber, 0, 0, 0, -1, vehID, commentType ?? string.Empty, string.Empty, weightGroupNbr);
        }

        public List<CommentDtoVO> getCommentDtosForIRP(int commentNbre, int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, int vehId, string commentType, string applicationType, int weightGroupNbr)
        {
            // Passes every argument straight to the IRP relation DAO; the session overload
            // supplies the 0, -1 and empty-string values.
            return read("getCommentDtosForIRP", () => _McsCommentRelIrpDao.getCommentDtosForIRP(commentNbre, accountNbr, flNbr, flexpCcYy, flexpMm, supNbr, vehId, commentType, applicationType, weightGroupNbr));
        }

        public List<CommentDtoVO> getCommentDtosForMISCELLANEOUS(int commentNbre, int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, int vehId, string commentType, string applicationType, int weightGroupNbr)
        {
            // The miscellaneous lookup uses the same IRP relation DAO as getCommentDtosForIRP.
            return read("getCommentDtosForMISCELLANEOUS", () => _McsCommentRelIrpDao.getCommentDtosForMISCELLANEOUS(commentNbre, accountNbr, flNbr, flexpCcYy, flexpMm, supNbr, vehId, commentType, applicationType, weightGroupNbr));
        }

        public List<CommentDtoVO> getCommentDtosMaxSupForIRP(int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int vehId, string commentType)
        {
            // Unlike getCommentDtosForIRP, this lookup takes no supplement, weight group or
            // application type.
            return read("getCommentDtosMaxSupForIRP", () => _McsCommentRelIrpDao.getCommentDtosMaxSupForIRP(accountNbr, flNbr, flexpCcYy, flexpMm, vehId, commentType));
        }

        /// <summary>
        /// Outside users get only the public comments of the supplement.
        /// </summary>
        public List<CommentDtoVO> getCommentDtosForSup(int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, string commentTyp, SessionContext context)
        {
            List<CommentDtoVO> comments = read("getCommentDtosForSup", () => _McsCommentRelIrpDao.getCommentDtosForSup(accountNbr, flNbr, flexpCcYy, flexpMm, supNbr, commentTyp));
            // Filtering happens after the read, so a null list comes back as null. A null context
            // leaves the list unfiltered, unlike getAccessLevels, which treats a null context as
            // an outside user.
            if (comments != null && context != null && !context.IsInternal)
            {
                // Only rows whose AccessLevel matches AccessLevelValue.PUBLIC are kept; inside
                // users get the list exactly as the DAO returned it.
                comments = comments.Where(a => StringUtil.equalsIgnoreCase(a.AccessLevel, AccessLevelValue.PUBLIC)).ToList();
            }
            return comments;
        }

        public List<CdCommentDto> getCdCommentDto(string applicationType, string commentType)
        {
            return read("getCdCommentDto", () => _CommentDao.getCdCommentDto(applicationType, commentType));
        }

        public List<CommentDtoVO> getCommentDtosForCommon(string appType, string commentIdx, string commentIdxType, string commentType)
        {
            // Common comments are keyed by an index string and its index type instead of account
            // and fleet numbers.
            return read("getCommentDtosForCommon", () => _CommentRelCommonDao.getCommentDtos(appType, commentIdx, commentIdxType, commentType));
        }

        public List<CommentDtoVO> getCommentDtosForIFTA(SessionContext context, string commentType)
        {
            // When StringUtil.isEmptyTrim holds for FuelType, a single space is sent instead. IFTA
            // keys have no expiry month, so getFleetExpMm is not used here.
            return getCommentDtosForIFTA(0, context.AccountNumber, (int)context.getFleetNumber(), (int)context.getFleetExpCcYy(), (int)context.SupplementNbr,
                context.ReturnYear, context.QtrNo, StringUtil.isEmptyTrim(context.FuelType) ? " " : context.FuelType, context.getAmendNbr(), commentType ?? string.Empty, string.Empty);
        }

        /// <summary>
        /// Fuel tax keys reuse the session's fleet number and expiry as location number and expiry,
        /// as they are written.
        /// </summary>
        public List<CommentDtoVO> getCommentDtosForFTAX(SessionContext context, string commentType)
        {
            // The key is built the same way as for getCommentDtosForIFTA, but with the expiry
            // month added and the same single-space substitute for FuelType.
            return getCommentDtosForFTAX(0, context.AccountNumber, (int)context.getFleetNumber(), (int)context.getFleetExpCcYy(), (int)context.getFleetExpMm(), (int)context.SupplementNbr,
                context.ReturnYear, context.QtrNo, StringUtil.isEmptyTrim(context.FuelType) ? " " : context.FuelType, context.getAmendNbr(), commentType ?? string.Empty, string.Empty);
        }

        public List<CommentDtoVO> getCommentDtosForFTAX(int commentNbr, int accountNbr, int locNbr, int locExpCcyy, int locExpMM, int supNbr, int returnYear, int returnQtr, string fuelType, int amendNbr, string commentType, string applicationType)
        {
            // Every key field of the relation DTO is set from the arguments, and the DTO is handed
            // to the DAO as the search filter.
            McsCommentRelFtaxDto ftaxComRelDto = new McsCommentRelFtaxDto();
            ftaxComRelDto.CommentNbr = commentNbr;
            ftaxComRelDto.AccountNbr = accountNbr;
            ftaxComRelDto.LocNbr = locNbr;
            ftaxComRelDto.LocExpCcyy = locExpCcyy;
            ftaxComRelDto.LocExpMM = locExpMM;
            ftaxComRelDto.SupNbr = supNbr;
            ftaxComRelDto.ReturnYear = returnYear;
            ftaxComRelDto.ReturnQtr = returnQtr;
            ftaxComRelDto.FuelType = fuelType;
            ftaxComRelDto.AmendNbr = amendNbr;
            ftaxComRelDto.CommentType = commentType;
            ftaxComRelDto.ApplicationType = applicationType;
            return read("getCommentDtosForFTAX", () => _McsCommentRelFtaxDao.getCommentDtosForFtax(ftaxComRelDto));
        }

        public List<CommentDtoVO> getCommentDtosForIFTA(int commentNbr, int accountNbr, int flNbr, int flExpCcyy, int supNbr, int returnYear, int returnQtr, string fuelType, int amendNbr, string commentType, string applicationType)
        {
            // The filter is built as for fuel tax, except that the IFTA relation DTO has no expiry
            // month.
            McsCommentRelIftaDto iftaComRelDto = new McsCommentRelIftaDto();
            iftaComRelDto.CommentNbr = commentNbr;
            iftaComRelDto.AccountNbr = accountNbr;
            iftaComRelDto.FlNbr = flNbr;
            iftaComRelDto.FlExpCcyy = flExpCcyy;
            iftaComRelDto.SupNbr = supNbr;
            iftaComRelDto.ReturnYear = returnYear;
            iftaComRelDto.ReturnQtr = returnQtr;
            iftaComRelDto.FuelType = fuelType;
            iftaComRelDto.AmendNbr = amendNbr;
            iftaComRelDto.CommentType = commentType;
            iftaComRelDto.ApplicationType = applicationType;
            return read("getCommentDtosForIFTA", () => _McsCommentRelIftaDao.getCommentDtosForIfta(iftaComRelDto));
        }

        public int getCommentNbr()
        {
            return read("getCommentNbr", () => _CommentDao.getCommentNbr());
        }

        public List<CommentDtoVO> getCommentDtosForBond(string commentIdx)
        {
            // Bond comments are read from the common relation DAO by the index alone.
            return read("getCommentDtosForBond", () => _CommentRelCommonDao.getCommentDtosForBond(commentIdx));
        }

        /// <summary>
        /// DelAllowed is true only for "Y"; the user id is shortened as on the screens.
        /// </summary>
        public List<CommentsModelVo> getCommentsModelList(List<CommentDtoVO> commentVos)
        {
            List<CommentsModelVo> mdlComments = new List<CommentsModelVo>();
            // A null list gives an empty result rather than an exception, and the output keeps the
            // input order.
            foreach (CommentDtoVO commentVo in commentVos ?? new List<CommentDtoVO>())
            {
                CommentsModelVo mdlComment = new CommentsModelVo();
                mdlComment.AccessLevel = commentVo.AccessLevel;
                mdlComment.ApplicationType = commentVo.ApplicationType;
                mdlComment.commentType = commentVo.CommentType;
                mdlComment.CommentNbr = commentVo.CommentNbr;
                mdlComment.CommentTxt = commentVo.CommentTxt;
                // So "Y" gives true and "N" gives false.
                mdlComment.DelAllowed = StringUtil.equalsIgnoreCase(commentVo.DelAllowed, "Y");
                // The timestamp becomes a display string through StringUtil.DateTimeToString.
                mdlComment.LastUpdTs = StringUtil.DateTimeToString(commentVo.LastUpdTs);
                mdlComment.LastUpdUserid = appUtil.TruncatedUserId(commentVo.LastUpdUserid);
                mdlComment.OfficeId = commentVo.OfficeId;
                mdlComment.WorkstationId = commentVo.WorkstationId;
                mdlComments.Add(mdlComment);
            }
            return mdlComments;
        }

        public McsCommentRelIrpDto getMcsCommentRelIrpDto(int commentNbr)
        {
            // Reads the IRP relation row of one comment by its number.
            return read("getMcsCommentRelIrpDto", () => _McsCommentRelIrpDao.getMcsCommentRelIrpDto(commentNbr));
        }

        /// <summary>
        /// Licence keys take their expiry from the session's fleet expiry, as they are written.
        /// </summary>
        public List<CommentDtoVO> getCommentDtosForLIC(SessionContext context, string commentType)
        {
            // The licence id comes from context.LicId rather than from the fleet number, and the
            // supplement also comes from the session.
            return getCommentDtosForLIC(0, context.AccountNumber, context.LicId, (int)context.getFleetExpCcYy(), (int)context.getFleetExpMm(),
                (int)context.SupplementNbr, commentType ?? string.Empty, string.Empty);
        }

        public List<CommentDtoVO> getCommentDtosForLIC(int commentNbr, int accountNbr, int licID, int licExpCcyy, int licExpMM, int supNbr, string commentType, string applicationType)
        {
            // The licence relation filter is built like the fuel tax one, but without return year,
            // quarter, fuel type or amendment.
            McsCommentRelLicDto licComRelDto = new McsCommentRelLicDto();
            licComRelDto.CommentNbr = commentNbr;
            licComRelDto.AccountNbr = accountNbr;
            licComRelDto.LicID = licID;
            licComRelDto.LicExpCcyy = licExpCcyy;
            licComRelDto.LicExpMM = licExpMM;
            licComRelDto.SupNbr = supNbr;
            licComRelDto.CommentType = commentType;
            licComRelDto.ApplicationType = applicationType;
            return read("getCommentDtosForLIC", () => _McsCommentRelLicDao.getCommentDtosForLic(licComRelDto));
        }
    }
}
