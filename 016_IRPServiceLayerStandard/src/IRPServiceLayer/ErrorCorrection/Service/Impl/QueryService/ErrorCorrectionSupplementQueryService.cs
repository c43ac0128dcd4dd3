/*
 * Offers a single lookup of the correction supplement that an error-correction search finds for a
 * fleet registration and correction uid. It delegates to CorrectionSupplementDao and, on failure,
 * logs the exception as fatal and rethrows it wrapped with the method name.
 */
using IRPDataLayer.ErrorCorrection.Dao;
using System;
using System.Linq;

namespace IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService
{
    public class ErrorCorrectionSupplementQueryService : IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionSupplementQueryService
    {
        /// <summary>
        /// Unlike the static logger of the other query service, this one is created per instance.
        /// </summary>
        private Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(ErrorCorrectionSupplementQueryService));
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionSupplementDao _correctionSupplementDao = null;

        /// <summary>
        /// Stores the DAO without a null check; a null DAO surfaces as a wrapped exception on the
        /// first lookup.
        /// </summary>
        public ErrorCorrectionSupplementQueryService(IRPDataLayer.ErrorCorrection.Dao.CorrectionSupplementDao correctionSupplementDao)
        {
            _correctionSupplementDao = correctionSupplementDao;
        }

        /// <summary>
        /// Returns the DAO result as is; the initial null is returned only if the DAO returns null,
        /// because any exception is rethrown.
        /// </summary>
        public Utility.Standard.Dto.Errorcorrection.CorrectionSupplementDto fetchErrorCorrectionSearchSupplementFor(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering at ErrorCorrectionSupplementQueryService.fetchErrorCorrectionSearchSupplementFor()");

            Utility.Standard.Dto.Errorcorrection.CorrectionSupplementDto correctionSupplementDto = null;           

            try
            {
                correctionSupplementDto = _correctionSupplementDao.fetchErrorCorrectionSearchSupplementFor(accountNbr, fltNbr, fltExpCcYy, fltExpMm, corUid);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionSupplementQueryService.fetchErrorCorrectionSearchSupplementFor() from database.", ex);
                throw new Exception("Exception while fetching ErrorCorrectionSupplementQueryService.fetchErrorCorrectionSearchSupplementFor() from database." + ex.Message, ex);
            }
            finally
            {

            }

            logger.debug("Exiting ErrorCorrectionSupplementQueryService.fetchErrorCorrectionSearchSupplementFor()");


            return correctionSupplementDto;
        }
    }
}
