/*
 * Wraps the document DAO that the constructor receives. Each data method logs its entry, forwards
 * its arguments unchanged to the DAO method of the same name, and returns the DAO's result. On any
 * exception it logs at fatal level and throws a new Exception that carries the original as
 * InnerException and appends its message. The bulk insert is the only method with its own logic:
 * it splits a comma-and-space separated DocType into one inserted row per non-blank piece. The DAO
 * field is the only instance state, the logger and regex are static, and no method needs another
 * to be called before it.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    /// <summary>
    /// Holds no per-call state, so one instance can serve any number of calls in turn, as far as
    /// the injected DAO allows it.
    /// </summary>
    public class McsIrWebProcessDocCommandService : IMcsIrWebProcessDocCommandService
    {
        /// <summary>
        /// Static, so all instances share one logger; the entry and exit texts below are fixed
        /// strings and not built from the method name.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsIrWebProcessDocCommandService));
        private readonly McsIrWebProcessDocDao _mcsIrWebProcessDocDao;

        /// <summary>
        /// Matches each run of whitespace. The bulk insert uses it only to test whether a piece of
        /// DocType has any non-whitespace character.
        /// </summary>
        private static readonly Regex sWhitespace = new Regex(@"\s+");

        /// <summary>
        /// Initializes a new instance of the <see cref="McsIrWebProcessDocCommandService"/> class.
        /// </summary>
        /// <param name="mcsIrWebProcessDocDao">The web process document dao.</param>
        public McsIrWebProcessDocCommandService(McsIrWebProcessDocDao mcsIrWebProcessDocDao)
        {
            // Not checked for null; a null DAO shows up on the first call as a
            // NullReferenceException, which the catch blocks then wrap like any other failure.
            _mcsIrWebProcessDocDao = mcsIrWebProcessDocDao;
        }

        /// <summary>
        /// insert Record in MCS_IR_WEB_PROCESS_DOC_TABLE
        /// </summary>
        /// <param name="McsIrWebProcessDocDto"></param>
        public void insertMcsIrWebProcessDocDto(McsIrWebProcessDocDto McsIrWebProcessDocDto)
        {
            logger.debug("Entering in McsIrWebProcessDocServiceImpl.insertMcsIrWebProcessDocDto()");
            // Catching here turns every DAO failure into a plain Exception whose message is the
            // fixed text followed by the inner message, so callers can only tell failures apart
            // through InnerException.
            try
            {
                _mcsIrWebProcessDocDao.insertMcsIrWebProcessDocDto(McsIrWebProcessDocDto);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessDocServiceImpl.insertMcsIrWebProcessDocDto() from database.", exception);
                throw new Exception("Exception while Fetching McsIrWebProcessDocServiceImpl.insertMcsIrWebProcessDocDto() from database." + exception.Message, exception);
            }
            // Reached only on success; a failed call logs the fatal entry and no "Ending" line.
            logger.debug("Ending of McsIrWebProcessDocServiceImpl.insertMcsIrWebProcessDocDto()");
        }

        /// <summary>
        /// insert Record in MCS_IR_WEB_PROCESS_DOC_TABLE
        /// </summary>
        /// <param name="McsIrWebProcessDocDtos"></param>
        public void insertMcsIrWebProcessDocDtos(List<McsIrWebProcessDocDto> McsIrWebProcessDocDtos)
        {
            // Logs at info level, unlike the single insert, which logs at debug.
            logger.info("Entering in McsIrWebProcessDocServiceImpl.insertMcsIrWebProcessDocDtos()");
            try
            {
                // Items are inserted in list order, one DAO call per row. A failure partway
                // through rethrows at once, and this method does nothing to undo rows already
                // inserted. A null list fails inside the try and is wrapped.
                foreach (McsIrWebProcessDocDto item in McsIrWebProcessDocDtos)
                {

                    // The test looks for a bare comma, but the split uses comma plus space. For
                    // "A, B" the split gives "A" and "B", two rows. For "A,B" it gives the single
                    // piece "A,B", one row with the comma kept.
                    if (!string.IsNullOrEmpty(item.DocType) && item.DocType.Contains(","))
                    {
                        // Empty pieces are kept by this Split overload: "A, , B" splits into "A",
                        // "" and "B", and the check below drops the empty middle one.
                        string[] result = item.DocType.Split(", ");

                        for (int i = 0; i < result.Length; i++)
                        {
                            // Whitespace is stripped only for this test, so a piece such as " " is
                            // skipped. A kept piece is stored as split: "A,  B" gives "A" and "
                            // B", with the leading space kept.
                            if (!string.IsNullOrEmpty(sWhitespace.Replace(result[i], "")))
                            {
                                // The caller's DTO is overwritten for each piece and inserted
                                // again. After the loop the item in the caller's list holds the
                                // last non-blank piece and not its original comma-separated value.
                                item.DocType = result[i];
                                _mcsIrWebProcessDocDao.insertMcsIrWebProcessDocDto(item);
                            }
                        }
                    }
                    else
                    {
                        // Null or empty DocType, or one without a comma, is inserted once as
                        // given.
                        _mcsIrWebProcessDocDao.insertMcsIrWebProcessDocDto(item);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessDocServiceImpl.insertMcsIrWebProcessDocDtos() from database.", exception);
                throw new Exception("Exception while Fetching McsIrWebProcessDocServiceImpl.insertMcsIrWebProcessDocDtos() from database." + exception.Message, exception);
            }
            // Like the entry log, this uses info level.
            logger.info("Ending of McsIrWebProcessDocServiceImpl.insertMcsIrWebProcessDocDtos()");
        }

        /// <summary>
        /// update Record in MCS_IR_WEB_PROCESS_DOC_TABLE
        /// </summary>
        /// <param name="McsIrWebProcessDocDto"></param>
        public void updateMcsIrWebProcessDocStatusDto(McsIrWebProcessDocDto McsIrWebProcessDocDto)
        {
            // The log and exception texts name the full update method, so log lines from the two
            // update methods look the same.
            logger.debug("Entering in McsIrWebProcessDocServiceImpl.updateMcsIrWebProcessDocDto()");
            try
            {
                // Goes to the DAO's status-specific update, not the general one used below; which
                // columns change is decided there.
                _mcsIrWebProcessDocDao.updateMcsIrWebProcessDocStatusDto(McsIrWebProcessDocDto);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessDocServiceImpl.updateMcsIrWebProcessDocDto() from database.", exception);
                throw new Exception("Exception while Fetching McsIrWebProcessDocServiceImpl.updateMcsIrWebProcessDocDto() from database." + exception.Message, exception);
            }
            logger.debug("Ending of McsIrWebProcessDocServiceImpl.updateMcsIrWebProcessDocDto()");
        }
        /// <summary>
        /// update Record in MCS_IR_WEB_PROCESS_DOC_TABLE
        /// </summary>
        /// <param name="McsIrWebProcessDocDto"></param>
        public void updateMcsIrWebProcessDocDto(McsIrWebProcessDocDto McsIrWebProcessDocDto)
        {
            logger.debug("Entering in McsIrWebProcessDocServiceImpl.updateMcsIrWebProcessDocDto()");
            try
            {
                // Passes the whole DTO to the DAO's general update.
                _mcsIrWebProcessDocDao.updateMcsIrWebProcessDocDto(McsIrWebProcessDocDto);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessDocServiceImpl.updateMcsIrWebProcessDocDto() from database.", exception);
                throw new Exception("Exception while Fetching McsIrWebProcessDocServiceImpl.updateMcsIrWebProcessDocDto() from database." + exception.Message, exception);
            }
            logger.debug("Ending of McsIrWebProcessDocServiceImpl.updateMcsIrWebProcessDocDto()");
        }
        /// <summary>
        /// delete Record from MCS_IR_WEB_PROCESS_DOC_TABLE
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="docType"></param>
        /// <param name="flExpCcyy"></param>
        /// <param name="flExpMm"></param>
        /// <param name="flNbr"></param>
        /// <param name="supNbr"></param>
        /// <param name="uid1"></param>
        /// <param name="vinId"></param>
        public void deleteMcsIrWebProcessDocDto(int accountNbr, string docType, short flExpCcyy, short flExpMm, short flNbr, short supNbr, int uid1, string vinId)
        {
            logger.info("Entering in McsIrWebProcessDocServiceImpl.deleteMcsIrWebProcessDocDto()");

            bool IsTransComplete = false;
            try
            {
                IsTransComplete = true;

                // All eight values are handed to the DAO in the order received; DAO failures are
                // wrapped like the other methods.
                _mcsIrWebProcessDocDao.deleteMcsIrWebProcessDocDto(accountNbr, docType, flExpCcyy, flExpMm, flNbr, supNbr, uid1, vinId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessDocServiceImpl.deleteMcsIrWebProcessDocDto() from database.", exception);
                throw new Exception("Exception while Fetching McsIrWebProcessDocServiceImpl.deleteMcsIrWebProcessDocDto() from database." + exception.Message, exception);
            }
            finally
            {
                if (IsTransComplete)
                { }
            }
            logger.info("Ending of McsIrWebProcessDocServiceImpl.deleteMcsIrWebProcessDocDto()");
        }

        /// <summary>
        ///  get Record from MCS_IR_WEB_PROCESS_DOC_TABLE by AccountNumer,Flexpcyy,Flext and SupNbr
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="flExpCcyy"></param>
        /// <param name="flExpMm"></param>
        /// <param name="flNbr"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        public List<McsIrWebProcessDocDto> fetchMcsIrWebProcessVehDocDtos(int accountNbr, short flExpCcyy,
            short flExpMm, short flNbr, short supNbr, string docType)
        {
            logger.debug("Entering in McsIrWebProcessDocServiceImpl.fetchMcsIrWebProcessVehDocDtos()");
            // Stays null only if the DAO itself returns null, since the failure path rethrows and
            // never reaches the return.
            List<McsIrWebProcessDocDto> McsIrWebProcessDocDtos = null;
            try
            {
                // Unlike the all-documents fetch below, this passes docType as well, so the DAO
                // can narrow the result by document type.
                McsIrWebProcessDocDtos = _mcsIrWebProcessDocDao.fetchMcsIrWebProcessVehDocDtos(accountNbr, flExpCcyy, flExpMm, flNbr, supNbr, docType);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessDocServiceImpl.fetchMcsIrWebProcessVehDocDtos() from database.", exception);
                throw new Exception("Exception while Fetching McsIrWebProcessDocServiceImpl.fetchMcsIrWebProcessVehDocDtos() from database." + exception.Message, exception);
            }
            finally
            { }
            logger.debug("Ending of McsIrWebProcessDocServiceImpl.fetchMcsIrWebProcessVehDocDtos()");
            // The DAO's list is returned as is; it is not copied and a null result is not turned
            // into an empty list.
            return McsIrWebProcessDocDtos;
        }

        /// <summary>
        ///  get Record from MCS_IR_WEB_PROCESS_DOC_TABLE by AccountNumer,Flexpcyy,Flext and SupNbr
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="flExpCcyy"></param>
        /// <param name="flExpMm"></param>
        /// <param name="flNbr"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        public List<McsIrWebProcessDocDto> fetchMcsIrpWebProcessDocForALLDocument(int accountNbr, short flExpCcyy,
           short flExpMm, short flNbr, short supNbr)
        {
            logger.debug("Entering in McsIrWebProcessDocServiceImpl.fetchMcsIrpWebProcessDocForALLDocument()");
            List<McsIrWebProcessDocDto> McsIrWebProcessDocDtos = null;
            try
            {

                // Same key as the fetch above but without docType, so the DAO query is not
                // narrowed by document type.
                McsIrWebProcessDocDtos = _mcsIrWebProcessDocDao.fetchMcsIrpWebProcessDocForALLDocument(accountNbr, flExpCcyy, flExpMm, flNbr, supNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessDocServiceImpl.fetchMcsIrpWebProcessDocForALLDocument() from database.", exception);
                throw new Exception("Exception while Fetching McsIrWebProcessDocServiceImpl.fetchMcsIrpWebProcessDocForALLDocument() from database." + exception.Message, exception);
            }
            finally
            { }
            logger.debug("Ending of McsIrWebProcessDocServiceImpl.fetchMcsIrpWebProcessDocForALLDocument()");
            // Returned without copying, like the other fetches.
            return McsIrWebProcessDocDtos;
        }

        /// <summary>
        ///  get Record from MCS_IR_WEB_PROCESS_DOC_TABLE by AccountNumer,Flexpcyy,Flext and SupNbr
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="flExpCcyy"></param>
        /// <param name="flExpMm"></param>
        /// <param name="flNbr"></param>
        /// <param name="supNbr"></param>
        /// <param name="uid1"></param>
        /// <param name="vinId"></param>
        /// <returns></returns>
        public List<McsIrWebProcessDocDto> getMcsIrWebProcessFleetSupportDocDtos(int accountNbr, string docType, short flExpCcyy,
           short flNbr, short supNbr, int uid1, short flExpMm, string vinId, bool isFromSubmitScreen = false)
        {
            // Declared before the try so the value assigned inside it can be returned after the
            // catch.
            List<McsIrWebProcessDocDto> McsIrWebProcessDocDtos = null;

            logger.debug("Entering in McsIrWebProcessDocServiceImpl.getMcsIrWebProcessFleetSupportDocDtos()");
            try
            {
                // Parameter order differs from the other fetches: docType comes second and flExpMm
                // comes after uid1. Since flExpCcyy, flNbr, supNbr and flExpMm are all short, a
                // positional caller that swaps them still compiles. isFromSubmitScreen defaults to
                // false and is forwarded unchanged.
                McsIrWebProcessDocDtos = _mcsIrWebProcessDocDao.getMcsIrWebProcessFleetSupportDocDtos(accountNbr, docType, flExpCcyy, flNbr, supNbr, uid1, flExpMm, vinId, isFromSubmitScreen);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessDocServiceImpl.getMcsIrWebProcessFleetSupportDocDtos() from database.", exception);
                throw new Exception("Exception while Fetching McsIrWebProcessDocServiceImpl.getMcsIrWebProcessFleetSupportDocDtos() from database." + exception.Message, exception);
            }
            logger.debug("Ending of McsIrWebProcessDocServiceImpl.getMcsIrWebProcessFleetSupportDocDtos()");

            return McsIrWebProcessDocDtos;
        }

        /// <summary>
        /// Selects by service location only; the counting itself is done by the DAO and is returned
        /// as the same DTO type the other queries use.
        /// </summary>
        public List<McsIrWebProcessDocDto> getMcsIrWebProcessMetricsCount(string serviceLocation)
        {
            List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtos = null;
            logger.debug("Entering in McsIrWebProcessDocServiceImpl.getMcsIrWebProcessMetricsCount()");
            try
            {
                // The service location string is passed without checks, so null or empty values
                // reach the DAO as given.
                mcsIrWebProcessDocDtos = _mcsIrWebProcessDocDao.getMcsIrWebProcessMetricsCount(serviceLocation);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessDocServiceImpl.getMcsIrWebProcessMetricsCount() from database.", exception);
                throw new Exception("Exception while Fetching McsIrWebProcessDocServiceImpl.getMcsIrWebProcessMetricsCount() from database." + exception.Message, exception);
            }
            logger.debug("Ending of McsIrWebProcessDocServiceImpl.getMcsIrWebProcessMetricsCount()");

            return mcsIrWebProcessDocDtos;
        }

        public List<WidgetsVO> getRenewalSubmissionMonthlyCount(string serviceLocation)
        {
            // The log and exception texts here and in the next method use the DashboardServiceImpl
            // name, so their log lines appear under that name and not this service's.
            logger.debug("Entering DashboardServiceImpl.getRenewalSubmissionMonthlyCount()");
            List<WidgetsVO> WidgetsVO = null;
            try
            {
                WidgetsVO = _mcsIrWebProcessDocDao.getRenewalSubmissionMonthlyCount(serviceLocation);
            }
            catch (Exception exception)
            {
                // The exception is concatenated into the message instead of being passed as a
                // separate argument, so the log gets its ToString text, which includes type,
                // message and stack trace.
                logger.fatal("Exception in DashboardServiceImpl.getRenewalSubmissionMonthlyCount():" + exception);
                throw new Exception("Exception in DashboardServiceImpl.getRenewalSubmissionMonthlyCount():" + exception.Message, exception);
            }
            logger.debug("Exiting DashboardServiceImpl.getRenewalSubmissionMonthlyCount()");
            // Returned as received from the DAO; null passes through.
            return WidgetsVO;
        }

        public List<WidgetsVO> getTransactionDistributionDto(string serviceLocation)
        {
            logger.debug("Entering DashboardServiceImpl.getTransactionDistributionDto()");
            List<WidgetsVO> WidgetsVO = null;
            try
            {
                // Like the monthly count above, this forwards the service location and returns the
                // DAO's widget list unchanged.
                WidgetsVO = _mcsIrWebProcessDocDao.getTransactionDistributionDto(serviceLocation);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in DashboardServiceImpl.getTransactionDistributionDto():" + exception);
                // As above, the rethrown Exception keeps the original as InnerException and
                // appends its message to the fixed text.
                throw new Exception("Exception in DashboardServiceImpl.getTransactionDistributionDto():" + exception.Message, exception);
            }
            logger.debug("Exiting DashboardServiceImpl.getTransactionDistributionDto()");
            return WidgetsVO;
        }

    }
}
