/*
 * Writes session activity rows through McsSessionActivityDao. Each row ties a session number to an
 * account, fleet and supplement key, with a status and an application type. Plain insert, update,
 * delete and lookup calls are forwarded to the DAO. The add methods build a new row with status
 * "A" from a supplement, permit or licence DTO, or from the session context, and do so only when
 * Constants.isSupplementlockingAllowed is true. checkAndUpdateStatusOnQuit later changes an "A"
 * row to "D". Every public method logs entry and exit at debug level and rethrows any failure as a
 * plain Exception that wraps the original.
 */
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Unity;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.License;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsSessionActivityCommandService : IMcsSessionActivityCommandService
    {
        /// <summary>
        /// Instance logger, created once per service object.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(McsSessionActivityCommandService));
        /// <summary>
        /// Every read and write in this class goes through this DAO, including the rows built by
        /// the add methods.
        /// </summary>
        private readonly McsSessionActivityDao _McsSessionActivityDao;

        public McsSessionActivityCommandService(McsSessionActivityDao mcsSessionActivityDao)
        {
            _McsSessionActivityDao = mcsSessionActivityDao;
        }

        /// <summary>
        /// All the add methods go through this method rather than calling the DAO directly. An
        /// insert failure is therefore wrapped here first and then wrapped again by the calling add
        /// method, so its message carries both prefixes.
        /// </summary>
        public void insertMcsSessionActivityDto(McsSessionActivityDto mcsSessionActivityDto)
        {
            logger.debug("Entering McsSessionActivityServiceImpl.insertMcsSessionActivityDto()");
            try
            {
                _McsSessionActivityDao.insertMcsSessionActivityDto(mcsSessionActivityDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSessionActivityServiceImpl.insertMcsSessionActivityDto():" + ex);
                throw new Exception("Exception in McsSessionActivityServiceImpl.insertMcsSessionActivityDto():" + ex.Message, ex);
            }
            logger.debug("Exiting McsSessionActivityServiceImpl.insertMcsSessionActivityDto()");
        }

        public void updateMcsSessionActivityDto(McsSessionActivityDto mcsSessionActivityDto)
        {
            logger.debug("Entering McsSessionActivityServiceImpl.updateMcsSessionActivityDto()");
            try
            {
                // Writes the DTO as given. checkAndUpdateStatusOnQuit calls the DAO's update
                // directly rather than going through this method.
                _McsSessionActivityDao.updateMcsSessionActivityDto(mcsSessionActivityDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSessionActivityServiceImpl.updateMcsSessionActivityDto():" + ex);
                throw new Exception("Exception in McsSessionActivityServiceImpl.updateMcsSessionActivityDto():" + ex.Message, ex);
            }
            finally { }
            logger.debug("Exiting McsSessionActivityServiceImpl.updateMcsSessionActivityDto()");
        }

        /// <summary>
        /// Deletes by session number alone.
        /// </summary>
        public void deleteMcsSessionActivityDto(int sessionNbr)
        {
            logger.debug("Entering McsSessionActivityServiceImpl.deleteMcsSessionActivityDto()");
            try
            {
                _McsSessionActivityDao.deleteMcsSessionActivityDto(sessionNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSessionActivityServiceImpl.deleteMcsSessionActivityDto():" + ex);
                throw new Exception("Exception in McsSessionActivityServiceImpl.deleteMcsSessionActivityDto():" + ex.Message, ex);
            }
            finally { }
            logger.debug("Exiting McsSessionActivityServiceImpl.deleteMcsSessionActivityDto()");
        }
        /// <summary>
        /// The user id is forwarded as given, with no blank check, and the DAO decides which rows
        /// it affects.
        /// </summary>
        public void updateSessionActivityToDeleteByUser(string lastUpdUserId)
        {
            logger.debug("Entering McsSessionActivityServiceImpl.updateSessionActivityToDeleteByUser()");
            try
            {
                _McsSessionActivityDao.updateSessionActivityToDeleteByUser(lastUpdUserId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSessionActivityServiceImpl.updateSessionActivityToDeleteByUser():" + ex);
                throw new Exception("Exception in McsSessionActivityServiceImpl.updateSessionActivityToDeleteByUser():" + ex.Message, ex);
            }
            finally { }
            logger.debug("Exiting McsSessionActivityServiceImpl.updateSessionActivityToDeleteByUser()");
        }

        /// <summary>
        /// Marks an active session row as "D". Nothing changes when sessionNbr is zero or negative,
        /// when no row is found, or when the status is not "A". The status is compared ignoring
        /// case, so "a" also matches. With isBackOut true the change is made whatever userId is;
        /// otherwise only when userId is not blank. For example, sessionNbr 12 with isBackOut false
        /// and userId "" leaves the row untouched, while userId "U1" sets it to "D". userId is only
        /// tested for blankness and never written to the row.
        /// </summary>
        public void checkAndUpdateStatusOnQuit(int sessionNbr, string userId, bool isBackOut)
        {
            logger.debug("Entering McsSessionActivityServiceImpl.checkAndUpdateStatusOnQuit()");
            try
            {
                if (sessionNbr > 0)
                {
                    // The row is read before the branch, so the lookup happens even when nothing
                    // below ends up changing.
                    McsSessionActivityDto mcsSessionActivityDto = _McsSessionActivityDao.getMcsSessionActivityDto(sessionNbr);
                    if (isBackOut)
                    {
                        if (mcsSessionActivityDto != null && StringUtil.equalsIgnoreCase(mcsSessionActivityDto.Status, "A"))
                        {
                            mcsSessionActivityDto.Status = "D";
                            // The whole fetched row is written back, so only Status differs from
                            // what was read.
                            _McsSessionActivityDao.updateMcsSessionActivityDto(mcsSessionActivityDto);
                        }
                    }
                    else if (StringUtil.isNotBlank(userId))
                    {
                        if (mcsSessionActivityDto != null && StringUtil.equalsIgnoreCase(mcsSessionActivityDto.Status, "A"))
                        {
                            mcsSessionActivityDto.Status = "D";
                            _McsSessionActivityDao.updateMcsSessionActivityDto(mcsSessionActivityDto);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSessionActivityServiceImpl.checkAndUpdateStatusOnQuit():" + ex);
                throw new Exception("Exception in McsSessionActivityServiceImpl.checkAndUpdateStatusOnQuit():" + ex.Message, ex);
            }
            finally { }
            logger.debug("Exiting McsSessionActivityServiceImpl.checkAndUpdateStatusOnQuit()");
        }

        /// <summary>
        /// Builds an IRP row from a supplement. It is skipped entirely when supplement locking is
        /// off or when supplementDto is null. Context is not checked, so a null Context fails
        /// inside the try and is rethrown wrapped. BatchID defaults to 0, and this is the only add
        /// path that stores a batch id.
        /// </summary>
        public void addSessionActivityForSupplement(SupplementDto supplementDto, SessionContext Context, int BatchID = 0)
        {
            logger.debug("entering McsSessionActivityServiceImpl.addSessionActivityForSupplement()");
            try
            {
                if (Constants.isSupplementlockingAllowed)
                {
                    if (supplementDto != null)
                    {
                        McsSessionActivityDto mcsSessionActivityDto = new McsSessionActivityDto();
                        mcsSessionActivityDto.SessionNbr = supplementDto.SessionNbr;
                        mcsSessionActivityDto.AccountNbr = supplementDto.AccountNbr;
                        // The fleet and supplement values are cast to int before they are stored.
                        // This is the only add path that also sets FlExpMm.
                        mcsSessionActivityDto.FlNbr = (int)supplementDto.FltNbr;
                        mcsSessionActivityDto.FlExpCcyy = (int)supplementDto.FltExpCcYy;
                        mcsSessionActivityDto.FlExpMm = (int)supplementDto.FltExpMm;
                        mcsSessionActivityDto.SupNbr = (int)supplementDto.SuppNbr;
                        // New rows start as "A", which is the status checkAndUpdateStatusOnQuit
                        // looks for before changing it to "D".
                        mcsSessionActivityDto.Status = "A";
                        mcsSessionActivityDto.AppType = "IRP";
                        mcsSessionActivityDto.WorkstationId = Context.WorkstationId;
                        // CreateTs and LastUpdTs come from two separate DateTime.Now reads, so
                        // they can differ slightly.
                        mcsSessionActivityDto.CreateTs = DateTime.Now;
                        mcsSessionActivityDto.CreateUserid = Context.getUserId();
                        mcsSessionActivityDto.LastUpdTs = DateTime.Now;
                        mcsSessionActivityDto.LastUpdUserid = Context.getUserId();
                        mcsSessionActivityDto.OfficeId = Context.OfficeId;
                        mcsSessionActivityDto.BatchID = BatchID;
                        insertMcsSessionActivityDto(mcsSessionActivityDto);
                    }
                }
            }
            catch (Exception ex)
            {
                // The permit and licence overloads use the same message text, so the stack trace
                // rather than the message shows which overload failed.
                logger.fatal("Exception at SupplementServiceImpl.McsSessionActivityServiceImpl() while inserting mcsSessionActivity : " + ex);
                throw new Exception("Exception at SupplementServiceImpl.McsSessionActivityServiceImpl() while inserting mcsSessionActivity : " + ex.Message, ex);
            }
            finally { }
            logger.debug("exiting McsSessionActivityServiceImpl.addSessionActivityForSupplement()");
        }

        /// <summary>
        /// Permit version: the account number comes from Can, the permit type goes into PermitCd,
        /// and AppType is "PMT". FlExpMm and BatchID are not set, so they keep whatever values a
        /// new McsSessionActivityDto has.
        /// </summary>
        public void addSessionActivityForSupplement(PermitSuppDto permitSuppDto, SessionContext Context)
        {
            logger.debug("entering McsSessionActivityServiceImpl.addSessionActivityForSupplement()");
            try
            {
                if (Constants.isSupplementlockingAllowed)
                {
                    if (permitSuppDto != null)
                    {
                        McsSessionActivityDto mcsSessionActivityDto = new McsSessionActivityDto();
                        mcsSessionActivityDto.SessionNbr = permitSuppDto.SessionNbr;
                        mcsSessionActivityDto.AccountNbr = permitSuppDto.Can;
                        mcsSessionActivityDto.FlNbr = permitSuppDto.FleetNbr;
                        mcsSessionActivityDto.FlExpCcyy = permitSuppDto.FleetExpCcyy;
                        mcsSessionActivityDto.SupNbr = permitSuppDto.SupNo;
                        mcsSessionActivityDto.PermitCd = permitSuppDto.PermitType;
                        mcsSessionActivityDto.Status = "A";
                        mcsSessionActivityDto.AppType = "PMT";
                        mcsSessionActivityDto.WorkstationId = Context.WorkstationId;
                        mcsSessionActivityDto.CreateTs = DateTime.Now;
                        mcsSessionActivityDto.CreateUserid = Context.getUserId();
                        mcsSessionActivityDto.LastUpdTs = DateTime.Now;
                        mcsSessionActivityDto.LastUpdUserid = Context.getUserId();
                        mcsSessionActivityDto.OfficeId = Context.OfficeId;
                        insertMcsSessionActivityDto(mcsSessionActivityDto);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at SupplementServiceImpl.McsSessionActivityServiceImpl() while inserting mcsSessionActivity : " + ex);
                throw new Exception("Exception at SupplementServiceImpl.McsSessionActivityServiceImpl() while inserting mcsSessionActivity : " + ex.Message, ex);
            }
            finally { }
            logger.debug("exiting McsSessionActivityServiceImpl.addSessionActivityForSupplement()");
        }

        /// <summary>
        /// Licence version: the licence number and licence expiry year are stored in the fleet
        /// number and fleet expiry fields, the licence type in PermitCd, and AppType is "LIC".
        /// FlExpMm and BatchID are left unset.
        /// </summary>
        public void addSessionActivityForSupplement(McsLicSupDto licSuppDto, SessionContext Context)
        {
            logger.debug("entering McsSessionActivityServiceImpl.addSessionActivityForSupplement()");
            try
            {
                if (Constants.isSupplementlockingAllowed)
                {
                    if (licSuppDto != null)
                    {
                        McsSessionActivityDto mcsSessionActivityDto = new McsSessionActivityDto();
                        mcsSessionActivityDto.SessionNbr = licSuppDto.SessionNbr;
                        mcsSessionActivityDto.AccountNbr = licSuppDto.Can;
                        // The licence values are cast to int, the same as the supplement values in
                        // the IRP overload.
                        mcsSessionActivityDto.FlNbr = (int)licSuppDto.LicNbr;
                        mcsSessionActivityDto.FlExpCcyy = (int)licSuppDto.LicExpCcyy;
                        mcsSessionActivityDto.SupNbr = (int)licSuppDto.SupNbr;
                        mcsSessionActivityDto.PermitCd = licSuppDto.LicType;
                        mcsSessionActivityDto.Status = "A";
                        mcsSessionActivityDto.AppType = "LIC";
                        mcsSessionActivityDto.WorkstationId = Context.WorkstationId;
                        mcsSessionActivityDto.CreateTs = DateTime.Now;
                        mcsSessionActivityDto.CreateUserid = Context.getUserId();
                        mcsSessionActivityDto.LastUpdTs = DateTime.Now;
                        mcsSessionActivityDto.LastUpdUserid = Context.getUserId();
                        mcsSessionActivityDto.OfficeId = Context.OfficeId;
                        insertMcsSessionActivityDto(mcsSessionActivityDto);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at SupplementServiceImpl.McsSessionActivityServiceImpl() while inserting mcsSessionActivity : " + ex);
                throw new Exception("Exception at SupplementServiceImpl.McsSessionActivityServiceImpl() while inserting mcsSessionActivity : " + ex.Message, ex);
            }
            finally { }
            logger.debug("exiting McsSessionActivityServiceImpl.addSessionActivityForSupplement()");
        }

        /// <summary>
        /// Builds the row from the session context instead of from a supplement DTO; only
        /// accountNbr and appType come from the caller. Unlike the overloads above, there is no
        /// null check on the input, so a null context fails inside the try and is rethrown wrapped.
        /// </summary>
        public void addSessionActivity(int accountNbr, string appType, Utility.Standard.Util.SessionContext context)
        {
            logger.debug("entering McsSessionActivityServiceImpl.addSessionActivity()");
            try
            {
                if (Constants.isSupplementlockingAllowed)
                {
                    McsSessionActivityDto mcsSessionActivityDto = new McsSessionActivityDto();
                    mcsSessionActivityDto.SessionNbr = context.SessionNbr;
                    mcsSessionActivityDto.AccountNbr = accountNbr;
                    // Fleet and supplement values are cast to int as in the supplement overload,
                    // but FlExpMm is not set here.
                    mcsSessionActivityDto.FlNbr = (int)context.FleetNumber;
                    mcsSessionActivityDto.FlExpCcyy = (int)context.FleetExpCcYy;
                    mcsSessionActivityDto.SupNbr = (int)context.SupplementNbr;
                    mcsSessionActivityDto.PermitCd = context.PermitType;
                    mcsSessionActivityDto.Status = "A";
                    mcsSessionActivityDto.AppType = appType;
                    mcsSessionActivityDto.WorkstationId = context.WorkstationId;
                    mcsSessionActivityDto.CreateTs = DateTime.Now;
                    mcsSessionActivityDto.CreateUserid = context.getUserId();
                    mcsSessionActivityDto.LastUpdTs = DateTime.Now;
                    mcsSessionActivityDto.LastUpdUserid = context.getUserId();
                    mcsSessionActivityDto.OfficeId = context.OfficeId;
                    insertMcsSessionActivityDto(mcsSessionActivityDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at McsSessionActivityServiceImpl() while inserting mcsSessionActivity : " + ex);
                throw new Exception("Exception at McsSessionActivityServiceImpl() while inserting mcsSessionActivity : " + ex.Message, ex);
            }
            finally { }
            logger.debug("exiting McsSessionActivityServiceImpl.addSessionActivity()");
        }

        /// <summary>
        /// A lookup with no locking gate. Whatever the DAO returns, including null, is passed back
        /// to the caller unchanged.
        /// </summary>
        public McsSessionActivityDto getMcsSessionActivityDtoByBatchID(int BatchID)
        {
            McsSessionActivityDto mcsSessionActivityDto = null;
            logger.debug("Entering McsSessionActivityServiceImpl.getMcsSessionActivityDtoByBatchID()");

            try
            {
                mcsSessionActivityDto = _McsSessionActivityDao.getMcsSessionActivityDtoByBatchID(BatchID);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSessionActivityServiceImpl.getMcsSessionActivityDtoByBatchID():" + ex);
                throw new Exception("Exception in McsSessionActivityServiceImpl.getMcsSessionActivityDtoByBatchID():" + ex.Message, ex);
            }
            finally { }

            logger.debug("Exiting McsSessionActivityServiceImpl.getMcsSessionActivityDtoByBatchID()");


            return mcsSessionActivityDto;
        }

    }
}
