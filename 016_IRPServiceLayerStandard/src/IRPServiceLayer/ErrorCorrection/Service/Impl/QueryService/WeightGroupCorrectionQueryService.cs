/*
 * Provides read-only lookups of weight groups, per-jurisdiction weight selections and mileage for
 * a correction, given a carrier account, fleet, fleet expiry year and month, and usually a
 * supplement number or correction id. Each public method logs entry at debug level and hands the
 * same key values to one injected data-access object. Two lookups first ask a correction DAO and
 * ask an original-copy DAO only when the first answer is missing. Any exception raised inside a
 * lookup is logged at fatal level and rethrown as a plain Exception that wraps it. The DAOs are
 * set once in the constructor and shared by every method; no call order between methods is needed.
 */
using Utility.Standard.Util;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using Utility.Standard.Dto.IRP;
using System;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService
{
    /// <summary>
    /// Stateless query facade: apart from the static logger, its only state is the DAO references,
    /// so one instance can serve repeated calls.
    /// </summary>
    public class WeightGroupCorrectionQueryService : IWeightGroupCorrectionQueryService
    {

        /// <summary>
        /// Static, so every instance writes through the same logger.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(WeightGroupCorrectionQueryService));

        //QUERY DAO'S
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalWeightDao _correctionOriginalWeightDao = null;
        /// <summary>
        /// Each DAO field is readonly and is set only by the constructor, so the null initializers
        /// are always replaced by whatever the caller passed in.
        /// </summary>
        private readonly IRPDataLayer.Standard.Dao.WeightGroupDao _weightGroupDao = null;
        private readonly IRPDataLayer.Standard.Dao.WeightGroupSelectionDao _weightGroupSelectionDao = null;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalWeightGroupDao _correctionOriginalWeightGroupDao = null;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionWeightDao _correctionWeightDao = null;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionWeightGroupDao _correctionWeightGroupDao = null;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionDao _correctionDao = null;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionMileageDao _correctionMileageDao = null;
        private readonly IRPDataLayer.Standard.Dao.MileageDao _mileageDao = null;
        private readonly IRPDataLayer.Standard.Dao.SupplementDao _supplementDao = null;

        /// <summary>
        /// Stores each injected DAO without checking it. A null argument does not fail here; it
        /// fails later, when a method uses that DAO. The resulting NullReferenceException is then
        /// caught and wrapped like any other lookup error.
        /// </summary>
        public WeightGroupCorrectionQueryService(IRPDataLayer.Standard.Dao.MileageDao mileageDao,
                                     IRPDataLayer.Standard.Dao.SupplementDao supplementDao,
                                     IRPDataLayer.Standard.Dao.WeightGroupDao weightGroupDao,
                                     IRPDataLayer.Standard.Dao.WeightGroupSelectionDao weightGroupSelectionDao,
                                     IRPDataLayer.ErrorCorrection.Dao.CorrectionDao correctionDao,
                                     IRPDataLayer.ErrorCorrection.Dao.CorrectionMileageDao correctionMileageDao,
                                     IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalWeightDao correctionOriginalWeightDao,
                                     IRPDataLayer.ErrorCorrection.Dao.CorrectionOriginalWeightGroupDao correctionOriginalWeightGroupDao,
                                     IRPDataLayer.ErrorCorrection.Dao.CorrectionWeightDao correctionWeightDao,
                                     IRPDataLayer.ErrorCorrection.Dao.CorrectionWeightGroupDao correctionWeightGroupDao)

        {
            _correctionOriginalWeightDao = correctionOriginalWeightDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _correctionOriginalWeightGroupDao = correctionOriginalWeightGroupDao;
            _weightGroupDao = weightGroupDao;
            _correctionWeightDao = correctionWeightDao;
            _correctionWeightGroupDao = correctionWeightGroupDao;
            _correctionDao = correctionDao;
            _supplementDao = supplementDao;
            _correctionMileageDao = correctionMileageDao;
            _mileageDao = mileageDao;
        }

        /// <summary>
        /// Returns every weight group stored for the fleet, expiry period and supplement. The DAO
        /// result is passed back unchanged, so callers must handle both null and an empty array.
        /// </summary>
        public WeightGroupDto[] getWeightGroup(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            Applogger.debug("Entering WeightGroupCorrectionQueryService.getWeightGroup(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");

            // Stays null only if the DAO returns null, because any exception leaves the method by
            // the throw below.
            WeightGroupDto[] weightGroupDtoList = null;

            try
            {
                weightGroupDtoList = _weightGroupDao.fetchWeightGroup(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, supNbr);

            }
            catch (Exception e)
            {
                // Logging here and rethrowing means the fatal entry is written even if a caller
                // later swallows the exception.
                Applogger.fatal("Exception at WeightGroupCorrectionQueryService.getWeightGroup() while fetching WeightGroup : ", e);
                // Wraps the error in a plain Exception whose message ends with the inner message.
                // The original stays in InnerException, so callers that need the specific
                // exception type must look there.
                throw new Exception("Exception at WeightGroupCorrectionQueryService.getWeightGroup() while fetching WeightGroup : " + e.Message, e);
            }

            Applogger.debug("exiting WeightGroupCorrectionQueryService.getWeightGroup(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");
            return weightGroupDtoList;
        }

        /// <summary>
        /// Overload with a weight number, which narrows the lookup to one weight group and returns
        /// a single DTO instead of an array; the result may be null.
        /// </summary>
        public WeightGroupDto getWeightGroup(int carrierAcNbr, short fleetNbr, int weightNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            Applogger.debug("entering WeightGroupCorrectionQueryService.getWeightGroup()");

            WeightGroupDto weightGroupDto = null;

            try
            {
                weightGroupDto = _weightGroupDao.fetchWeightGroup(carrierAcNbr, fleetNbr, weightNbr, flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupCorrectionQueryService.getWeightGroup() while fetching WeightGroup : ", e);

                throw new System.Exception("Exception at WeightGroupCorrectionQueryService.getWeightGroup() while fetching WeightGroup : " + e.Message, e);
            }

            Applogger.debug("exiting WeightGroupCorrectionQueryService.getWeightGroup()");
            return weightGroupDto;
        }

        /// <summary>
        /// Reads one jurisdiction's weight selection within a weight group. The jurisdiction string
        /// goes to the selection DAO as given, without trimming or case changes.
        /// </summary>
        public WeightDto fetchWeightOfJuris(int carrierAcNbr, short fleetNbr, int weightGroupNbr, string juris, short flExpCcYy, short flExpMm, short supNbr)
        {
            Applogger.debug("entering WeightGroupCorrectionQueryService.fetchWeightOfJuris()");

            WeightDto weightDto = null;

            try
            {
                weightDto = _weightGroupSelectionDao.fetchWeightGroupSelection(carrierAcNbr, fleetNbr, weightGroupNbr, juris, flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupCorrectionQueryService.fetchWeightOfJuris()  : ", e);
                throw new System.Exception("Exception at WeightGroupCorrectionQueryService.fetchWeightOfJuris()  : " + e.Message, e);
            }

            Applogger.debug("exiting WeightGroupCorrectionQueryService.fetchWeightOfJuris()");

            return weightDto;
        }

        /// <summary>
        /// Prefers the corrected selection for this correction id and falls back to the original
        /// copy only when none exists.
        /// </summary>
        public CorrectionWeightDto fetchWeightOfJurisDetails(int carrierAcNbr, short fleetNbr, int weightGroupNbr, string juris, short flExpCcYy, short flExpMm, short supNbr, int corUid)
        {
            Applogger.debug("entering WeightGroupCorrectionQueryService.fetchWeightOfJurisDetails()");

            CorrectionWeightDto weightDto = null;

            try
            {
                weightDto = _correctionWeightDao.fetchWeightGroupSelection(carrierAcNbr, fleetNbr, weightGroupNbr, juris, flExpCcYy, flExpMm, supNbr, corUid);

                // Only a null result triggers the fallback. A returned DTO with blank fields is
                // kept as is and the original DAO is never queried.
                if (weightDto == null)
                {
                    // Queries with the same key values, corUid included, so the fallback reads the
                    // original copy stored under the same correction. If both DAOs return null,
                    // null is returned.
                    weightDto = _correctionOriginalWeightDao.fetchWeightGroupSelection(carrierAcNbr, fleetNbr, weightGroupNbr, juris, flExpCcYy, flExpMm, supNbr, corUid);
                }

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupCorrectionQueryService.fetchWeightOfJurisDetails()  : ", e);
                throw new System.Exception("Exception at WeightGroupCorrectionQueryService.fetchWeightOfJurisDetails()  : " + e.Message, e);
            }

            Applogger.debug("exiting WeightGroupCorrectionQueryService.fetchWeightOfJurisDetails()");

            return weightDto;
        }

        /// <summary>
        /// Asks the selection DAO for a single WeightDto by fleet, period and supplement, without a
        /// weight group or jurisdiction. The local name says group, but the type returned is a
        /// weight selection DTO.
        /// </summary>
        public WeightDto getWeightGroupForEod(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            Applogger.debug("entering WeightGroupCorrectionQueryService.getWeightGroupForEod()");

            WeightDto weightGroupDto = null;

            try
            {
                weightGroupDto = _weightGroupSelectionDao.fetchWeightGroupEod(carrierAcNbr, fleetNbr,
                                                                              flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupCorrectionQueryService.getWeightGroupForEod() while fetching WeightGroup : ", e);

                throw new System.Exception("Exception at WeightGroupCorrectionQueryService.getWeightGroupForEod() while fetching WeightGroup : " + e.Message, e);
            }

            Applogger.debug("exiting WeightGroupCorrectionQueryService.getWeightGroupForEod()");
            return weightGroupDto;
        }

        /// <summary>
        /// Reads only the original-copy weight DAO for the correction and has no fallback. Compare
        /// fetchCorrectionWeight below, which reads the corrected weights with the same key values.
        /// </summary>
        public Utility.Standard.Dto.Errorcorrection.CorrectionWeightDto[] fetchWeight(int carrierAcNbr,
                                         short fleetNbr,
                                          short flExpCcYy, short flExpMm, int corUid)
        {
            Applogger.debug("Entering WeightGroupCorrectionQueryService.fetchWeight(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");

            CorrectionWeightDto[] weightGroupDtoList = null;

            try
            {
                // The supplement number takes no part here; corUid together with the fleet and
                // period keys selects the rows.
                weightGroupDtoList = _correctionOriginalWeightDao.getWeightDetails(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, corUid);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupCorrectionQueryService.fetchWeight() while fetching WeightGroup : ", e);
                throw new Exception("Exception at WeightGroupCorrectionQueryService.fetchWeight() while fetching WeightGroup : " + e.Message, e);
            }

            Applogger.debug("exiting WeightGroupCorrectionQueryService.fetchWeight(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");
            return weightGroupDtoList;
        }

        /// <summary>
        /// Counterpart of fetchWeight for weight groups: it reads the original-copy group DAO only,
        /// keyed by corUid.
        /// </summary>
        public Utility.Standard.Dto.Errorcorrection.CorrectionWeightGroupDto[] fetchWeightGroup(int carrierAcNbr,
                                             short fleetNbr,
                                              short flExpCcYy, short flExpMm, int corUid)
        {
            Applogger.debug("Entering WeightGroupCorrectionQueryService.fetchWeightGroup(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");

            CorrectionWeightGroupDto[] weightGroupDtoList = null;

            try
            {
                weightGroupDtoList = _correctionOriginalWeightGroupDao.getWeightDetails(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, corUid);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupCorrectionQueryService.fetchWeightGroup() while fetching WeightGroup : ", e);
                throw new Exception("Exception at WeightGroupCorrectionQueryService.fetchWeightGroup() while fetching WeightGroup : " + e.Message, e);
            }

            Applogger.debug("exiting WeightGroupCorrectionQueryService.fetchWeightGroup(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");
            return weightGroupDtoList;
        }

        /// <summary>
        /// Returns corrected weight groups for the correction, falling back to the original copy.
        /// Unlike fetchWeightOfJurisDetails, an empty answer also counts as missing.
        /// </summary>
        public Utility.Standard.Dto.Errorcorrection.CorrectionWeightGroupDto[] getWeightGroupForDetails(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr, int corUid)
        {
            Applogger.debug("Entering WeightGroupCorrectionQueryService.getWeightGroupForDetails(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");

            CorrectionWeightGroupDto[] weightGroupDtoList = null;

            try
            {
                weightGroupDtoList = _correctionWeightGroupDao.fetchWeightGroupDetails(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, supNbr, corUid);

                // Example: if the correction DAO returns a zero-length array, the original DAO is
                // queried and its result is returned even when it is null or also empty. A
                // non-empty corrected array, even with one element, suppresses the fallback
                // entirely.
                if (weightGroupDtoList == null || weightGroupDtoList.Length == 0)
                {
                    weightGroupDtoList = _correctionOriginalWeightGroupDao.fetchWeightGroupDetails(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, supNbr, corUid);
                }

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupCorrectionQueryService.getWeightGroupForDetails() while fetching WeightGroup : ", e);

                throw new System.Exception("Exception at WeightGroupCorrectionQueryService.getWeightGroupForDetails() while fetching WeightGroup : " + e.Message, e);
            }

            Applogger.debug("exiting WeightGroupCorrectionQueryService.getWeightGroupForDetails(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");
            return weightGroupDtoList;
        }

        /// <summary>
        /// Reads mileage rows for the correction through the correction mileage DAO only, keyed by
        /// fleet, period, supplement and corUid.
        /// </summary>
        public CorrectionMileageDto[] searchMileage(int carrierAcNbr, short fleetNbr, short fleetCcYy, short fleetMm, short supNo, int corUid)
        {
            CorrectionMileageDto[] correctionMileageDto = null;

            Applogger.debug("entering WeightGroupCorrectionQueryService.searchMileage()");

            try
            {
                // The DAO result is returned unchanged, so null and empty arrays both reach the
                // caller.
                correctionMileageDto = _correctionMileageDao.searchMileage(carrierAcNbr, fleetNbr, fleetCcYy, fleetMm, supNo, corUid);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupCorrectionQueryService.searchMileage() while fetching Mileage : ", e);

                throw new System.Exception("Exception at WeightGroupCorrectionQueryService.searchMileage() while fetching Mileage : " + e.Message, e);
            }

            Applogger.debug("exiting WeightGroupCorrectionQueryService.searchMileage()");
            return correctionMileageDto;
        }

        /// <summary>
        /// Reads the corrected weights for the correction, with no fallback to the original copy; a
        /// null or empty result is returned as is.
        /// </summary>
        public CorrectionWeightDto[] fetchCorrectionWeight(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, int corUid)
        {
            Applogger.debug("Entering WeightGroupCorrectionQueryService.fetchCorrectionWeight(AccNbr,FltNbr,FltExpYr,FltExpMm,SuppNbr)");

            CorrectionWeightDto[] correctionWeightDtoList = null;

            try
            {
                correctionWeightDtoList = _correctionWeightDao.fetchCorrectionWeight(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, corUid);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupCorrectionQueryService.fetchCorrectionWeight() while fetching WeightGroup : ", e);
                throw new Exception("Exception at WeightGroupCorrectionQueryService.fetchCorrectionWeight() while fetching WeightGroup : " + e.Message, e);
            }

            return correctionWeightDtoList;
        }

        /// <summary>
        /// Passes the key values straight to the correction weight group DAO method of the same
        /// name and returns its array unchanged. Errors are wrapped the same way as in the other
        /// lookups.
        /// </summary>
        public CorrectionWeightGroupDto[] fetchVehCorrWeightGroupForMaxGrossWgt0(int carrierAcNbr,
                                short fleetNbr, short flExpCcYy, short flExpMm, int corUid)
        {
            Applogger.debug("Entering WeightGroupServiceImpl.fetchVehCorrWeightGroupForMaxGrossWgt0()");

            CorrectionWeightGroupDto[] CorrectionWeightGroupDtoList = null;

            try
            {
                CorrectionWeightGroupDtoList = _correctionWeightGroupDao.fetchVehCorrWeightGroupForMaxGrossWgt0(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, corUid);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupServiceImpl.fetchVehCorrWeightGroupForMaxGrossWgt0() while deleting Weight ErrorCode : ", e);

                throw new System.Exception("Exception at WeightGroupServiceImpl.fetchVehCorrWeightGroupForMaxGrossWgt0() while deleting Weight. ErrorCode : " + e.Message, e);
            }

            Applogger.debug("Exiting WeightGroupServiceImpl.fetchVehCorrWeightGroupForMaxGrossWgt0()");
            return CorrectionWeightGroupDtoList;
        }

     }
}
