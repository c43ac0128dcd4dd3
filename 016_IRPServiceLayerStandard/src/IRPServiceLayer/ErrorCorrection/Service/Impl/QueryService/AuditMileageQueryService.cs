/*
 * Reads and validates mileage for an error-correction audit of a fleet, taking the account, fleet,
 * expiration month and year, supplement number and correction id from the session context. The
 * fetch methods pull supplement numbers and mileage rows through the DAOs, preferring correction
 * rows and falling back to the original rows when there are none. validate runs validateLevel1
 * first and then uses extractAddedJuris to find jurisdictions absent from the original mileage. It
 * checks each of those against the fleet's weight groups, then runs function-specific supplement
 * checks and FRP fleet type checks. Findings are collected into one AppErrors object, while DAO or
 * lookup failures are logged and rethrown wrapped with the method name.
 */
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto;

namespace IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService
{
    public class AuditMileageQueryService : IAuditMileageQueryService
    {
        AppLogger Applogger = new AppLogger(typeof(AuditMileageQueryService));
        private readonly SupplementDao _supplementDao;
        private readonly CorrectionMileageDao _correctionMileageDao;
        private readonly CorrectionOriginalMileageDao _correctionOriginalMileageDao = null;
        private readonly CorrectionOriginalWeightGroupDao _correctionOriginalWeightGroupDao=null;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly CdJurDao _cdJurDao;
        /// <summary>
        /// Every DAO and the supplement query service arrive by injection, and the null
        /// initializers on the two original-data fields are always overwritten here.
        /// </summary>
        public AuditMileageQueryService(SupplementDao supplementDao, CorrectionMileageDao correctionMileageDao, CorrectionOriginalMileageDao correctionOriginalMileageDao,CorrectionOriginalWeightGroupDao correctionOriginalWeightGroupDao, ISupplementQueryService iSupplementQueryService, CdJurDao cdJurDao)
        {
            _cdJurDao = cdJurDao;
            _iSupplementQueryService = iSupplementQueryService;
            _supplementDao = supplementDao;
            _correctionMileageDao = correctionMileageDao;
            _correctionOriginalMileageDao = correctionOriginalMileageDao;
            _correctionOriginalWeightGroupDao = correctionOriginalWeightGroupDao;
        }
        /// <summary>
        /// Returns the supplement numbers available for auditing the session's fleet. The DAO takes
        /// year before month, so the order of the session values passed matters. A failure is
        /// logged as fatal and rethrown with the method name in the message and the original
        /// exception as the inner exception.
        /// </summary>
        public SupplementDto[] fetchSupNbr(SessionContext irpSessionContext)
        {
            Applogger.debug("Entering from AuditMileageQueryService.fetchSupNbr()");
            SupplementDto[] suppNbReturned = null;
            int accountNumber = Convert.ToInt32(irpSessionContext.getAccountNumber());
            short fleetNumber = irpSessionContext.getFleetNumber();
            short expMonth = irpSessionContext.getFleetExpMm();
            short expYear = irpSessionContext.getFleetExpCcYy();
            try
            {
                suppNbReturned = _supplementDao.fetchSupplementNbrForAudit(accountNumber, fleetNumber, expYear, expMonth);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching AuditMileageQueryService.fetchSupNbr() - ", ex);
                throw new Exception("Exception in AuditMileageQueryService.fetchSupNbr() -" + ex.Message, ex);
            }
            Applogger.debug("Exiting from AuditMileageQueryService.fetchSupNbr()");
            return suppNbReturned;
        }
        /// <summary>
        /// Looks up mileage rows for the session's correction id and the given country code, trying
        /// the correction DAO first. If that yields null or an empty array, the same arguments go
        /// to the original-mileage DAO, so the caller gets either corrected rows or original rows,
        /// never a mix. The result can still be null or empty if both sources return nothing.
        /// </summary>
        public CorrectionMileageDto[] fetchMileageDetails(SessionContext irpSessionContext, string countryCode)
        {
            CorrectionMileageDto[] correctionMileageDetails = null;
            int accountNumber = irpSessionContext.getAccountNumber();
            short fleetNumber = irpSessionContext.getFleetNumber();
            short expMonth = irpSessionContext.getFleetExpMm();
            short expYear = irpSessionContext.getFleetExpCcYy();
            int corUid = irpSessionContext.getCorUid();
            try
            {
                correctionMileageDetails = _correctionMileageDao.getMileageDetails(accountNumber, fleetNumber, expYear, expMonth, corUid, countryCode);
                if (correctionMileageDetails == null || correctionMileageDetails.Length == 0)
                {
                    correctionMileageDetails = _correctionOriginalMileageDao.getMileageDetails(accountNumber, fleetNumber, expYear, expMonth, corUid, countryCode);
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching AuditMileageQueryService.fetchMileageDetails() - ", ex);
                throw new Exception("Exception in AuditMileageQueryService.fetchMileageDetails() -" + ex.Message, ex);
            }
            finally
            {

            }

            Applogger.debug("Exiting from AuditMileageQueryService.fetchMileageDetails()");
            return correctionMileageDetails;

        }

        /// <summary>
        /// Returns the collected errors, and an empty AppErrors means the mileage passed.
        /// oldSuppNbr is the supplement number that the AUD and EOD checks below compare rows
        /// against. The supplement is looked up here separately from the lookup inside
        /// validateLevel1.
        /// </summary>
        public AppErrors validate(List<MileageDto> mileageDtos, SessionContext irpSessionContext)
        {
            Applogger.debug("Entering AuditMileageQueryService.validate()");
            AppErrors irpErrors = new AppErrors();
            short oldSuppNbr = irpSessionContext.getOldSupplementNbr();
            string irpFunction = irpSessionContext.getIrpFunction();

            try
            {
                // Level 1 appends to the same irpErrors, and validation carries on afterwards
                // whatever it found.
                validateLevel1(mileageDtos, irpSessionContext, Constants.UtilSettings.BaseJuris, irpErrors);
                // Only jurisdictions missing from the original mileage reach the weight check
                // below.
                List<String> addedJuris = extractAddedJuris(mileageDtos, irpSessionContext);

                CorrectionWeightGroupDto[] weightGroupDtos = _correctionOriginalWeightGroupDao.fetchWeightGroupFor(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber());
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                // Jurisdiction weight limits are taken as of the supplement's effective date.
                CdJurDto[] cdJurDtos = _cdJurDao.getAllJurisMaxWeightBasedOnEffDate(supplementDto.SuppEffDate);
                String invalidWeigthGroup = "";
                int maxCombinedWeight = 0;

                // The loop is skipped entirely when no jurisdiction limits come back. For each
                // added jurisdiction, the limit comes from the first entry whose trimmed Jur
                // equals it exactly. With no match the limit stays 0, so every weight group with a
                // positive maximum gross weight is reported.
                for (int addedjur = 0; cdJurDtos != null && addedjur < addedJuris.Count; addedjur++)
                {
                    string juriMember = addedJuris[addedjur].ToString();

                    int juriMaxWeight = 0;
                    foreach (CdJurDto cdJur in cdJurDtos)
                    {
                        if (cdJur != null && cdJur.Jur.Trim().Equals(juriMember.Trim()))
                        {
                            juriMaxWeight = Convert.ToInt32(cdJur.MaxWeight);
                            break;
                        }
                    }
                    maxCombinedWeight = Convert.ToInt32(juriMaxWeight);
                    for (int weightgroupind = 0; weightGroupDtos != null && weightgroupind < weightGroupDtos.Length; weightgroupind++)
                    {
                        // Each weight group over the limit appends "group-jurisdiction-limit,".
                        // For example, group 3 with a 40000 maximum gross weight against an added
                        // jurisdiction "XX" limited to 36000 appends "3-XX-36000,". A jurisdiction
                        // submitted twice is checked twice and listed twice.
                        if (maxCombinedWeight < ((WeightGroupDto)weightGroupDtos[weightgroupind]).getMaxGrossWgtQ())
                        {
                            int wgt_group = ((WeightGroupDto)weightGroupDtos[weightgroupind]).getWgtGroupNbr();
                            invalidWeigthGroup = invalidWeigthGroup + wgt_group.ToString() + "-" + juriMember + "-" + maxCombinedWeight.ToString() + ",";

                        }
                    }
                }
                // The text is cut at the last comma and a period is appended, so
                // "3-XX-36000,5-XX-36000," becomes "3-XX-36000,5-XX-36000." after the message
                // text. A single error covers every offending group.
                if (StringUtil.isNotEmpty(invalidWeigthGroup))
                {
                    AppError appError = new AppError("juris", "global.error.msg", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPWGTGRP08) + invalidWeigthGroup.Substring(0, invalidWeigthGroup.LastIndexOf(",")) + ".", "IRP:00010", false);
                    irpErrors.addAppError(appError);
                }
                // For an AUD correction, each row on the base jurisdiction that carries a nonzero
                // supplement number adds its own error naming oldSuppNbr. There is no break, so
                // several such rows give several errors.
                if (StringUtil.equalsIgnoreCase(irpFunction, "AUD"))
                {
                    foreach (MileageDto mm in mileageDtos)
                    {
                        if (mm.getSuppNumber() != 0 && StringUtil.equalsIgnoreCase(mm.getJur(), Constants.UtilSettings.BaseJuris))
                        {
                            AppError appError = new AppError("", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR12) + oldSuppNbr.ToString() + " ", "IRPVH:00001");
                            irpErrors.addAppError(appError);

                        }
                    }

                }
                // For EOD, the first row that meets all three conditions adds a single error and
                // stops the scan: its supplement number differs from oldSuppNbr, its Visibility is
                // not 1, and its trimmed type is not "N".
                if (StringUtil.equalsIgnoreCase(irpFunction, "EOD"))
                {
                    foreach (MileageDto mm in mileageDtos)
                    {
                        if (oldSuppNbr != mm.getSuppNumber() && mm.Visibility != 1 && mm.MileageTypeString.Trim() != "N")
                        {
                            AppError appError = new AppError("", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR47) + oldSuppNbr.ToString()+ ".", "IRPVH:00001");
                            irpErrors.addAppError(appError);
                            break;
                        }
                    }
                }
                // These FRP checks compare MileageTypeString exactly, without trimming or case
                // folding, unlike the EOD and level 1 checks.
                if (irpSessionContext.IsFRPFleet)
                {
                    //if detail is available for either of the below combination then show error
                    // Detail Exists : A,E
                    // Detail Exists : A,E,N
                    if (mileageDtos.Where(a => a.MileageTypeString == "A").Count() > 0 &&
                        mileageDtos.Where(a => a.MileageTypeString == "E").Count() > 0)
                    {
                        // When rows of both type A and type E are present, one error is added
                        // regardless of any other types.
                        irpErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG55));
                    }
                    //if detail is available for any one or more of the below combination then show error
                    // Non FRP Fleet: (N)
                    // Non FRP Fleet: (N,A)           
                    // Non FRP Fleet: (N,A,E)            
                    if (mileageDtos.Any(a => a.MileageTypeString == "N"))
                    {
                        // The jurisdictions of all type N rows are joined with a comma separator
                        // and placed into the message's placeholder. An FRP fleet can receive both
                        // this error and the A/E error.
                        var juris = mileageDtos.Where(a => a.MileageTypeString == "N").Select(a => a.Jur).ToArray();
                        object[] jur = juris;
                        var juri = StringUtil.join(jur, ',');
                        irpErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG56), juri));
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown wrapped, so a lookup failure aborts validation
                // and the errors collected so far never reach the caller.
                Applogger.fatal("Exception in AuditMileageQueryService.validate()--" + ex.ToString());
                throw new Exception("Exception while fetching AuditMileageQueryService.validate() from database." + ex.Message, ex);
            }
            finally
            {

            }

            Applogger.debug("Exiting AuditMileageQueryService.validate()");
            return irpErrors;
        }

        /// <summary>
        /// Returns the jurisdictions of the submitted rows that have no case-insensitive match
        /// among the original mileage of the session's supplement. When the DAO returns null, every
        /// submitted jurisdiction counts as added. The order follows the input list and duplicates
        /// are kept.
        /// </summary>
        public List<String> extractAddedJuris(List<MileageDto> mileageDto, SessionContext irpSessionContext)
        {
            List<String> addedJuris = new List<String>();

            Applogger.debug("Entering AuditMileageQueryService.extractAddedJuris()");
            try
            {
                CorrectionMileageDto[] origMileages = _correctionOriginalMileageDao.getMileageFor(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                if(origMileages != null && mileageDto != null)
                {
                    foreach (MileageDto mileage in mileageDto)
                    {
                        bool existing = false;
                        // This is a linear search, so the cost grows as submitted rows times
                        // original rows.
                        for (int mile = 0; mile < origMileages.Length; mile++)
                        {
                            // Each original row is cast to MileageDto to read its jurisdiction.
                            string jur = ((MileageDto)origMileages[mile]).getJur();
                            if (StringUtil.equalsIgnoreCase(mileage.getJur(), jur))
                            {
                                existing = true;
                                break;
                            }
                        }
                        //Here, we pass only added Juris to calculate the max weight
                        if (!existing)
                        {
                            addedJuris.Add(mileage.getJur());
                        }
                    }
                }
                else
                {

                    foreach (MileageDto mile in mileageDto)
                    {
                        addedJuris.Add(mile.getJur());
                    }
                }    
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in AuditMileageQueryService.extractAddedJuris()--" + ex.ToString());
                throw new Exception("Exception while fetching AuditMileageQueryService.extractAddedJuris() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting AuditMileageQueryService.extractAddedJuris()");
            return addedJuris;
        }
        /**
     * To validate the given MilageDetail[].
     * Validations done is-
     *  1. MilageNumber can't be '0', except for estimated mileage and for actual mileage of FRP fleets.
     *  2. MilageEffMonth can't be greater than supplement effective month within the supplement effective year.
     *  3. For audits, MilageEffYear can't be greater than supplement effective year.
     * @param mileageDetails
     * @param irpSessionContext
     * @param baseJuris
     * @param irpErrors
     */
        public void validateLevel1(List<MileageDto> mileageDetails, SessionContext irpSessionContext, string baseJuris, AppErrors irpErrors)
        {

            // The supplement's effective date bounds the month and year checks below.
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());

            // An empty list adds only the IRPMLG20 error and runs none of the per-row checks.
            if (mileageDetails.Count > 0)
            {
                String juris = "";

                String futureyear = "";

                String invalidyear = "";
                for (int i = 0; i < mileageDetails.Count; i++)
                {

                    // Type N rows are exempt from the zero-mileage check, but the month and year
                    // checks below still apply to them.
                    if (mileageDetails[i].MileageTypeString.ToUpper() != "N")
                    {
                        // A zero mileage passes only for types starting with E after upper-casing,
                        // or for type A on an FRP fleet. Any other zero row has its trimmed
                        // jurisdiction appended as "XX, ".
                        if (mileageDetails[i].getMileageNumber() == 0 && !(mileageDetails[i].MileageTypeString.ToUpper()).StartsWith("E")
                                && !(irpSessionContext.IsFRPFleet && mileageDetails[i].MileageTypeString.ToUpper() == "A"))
                        {

                            juris = juris + (mileageDetails[i].Jur).Trim() + ", ";


                        }

                        if (mileageDetails[i].getMileageNumber() > Int64.MaxValue)
                        {
                            var notValid = new AppError("Mileage.MileageNumber", "errors.required",
                                    Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG16), "IRPFL:00020");
                            irpErrors.addAppError(notValid);
                            break;
                        }
                    }
                    // Only rows in the same year as the supplement's effective date get the month
                    // check. With an effective date in March, a row dated May of that year is
                    // listed, while a row dated May of the previous year is not.
                    if (Convert.ToInt32(mileageDetails[i].getMileageEffYear()) == supplementDto.SuppEffDate.Year)
                    {
                        if (Convert.ToInt32(mileageDetails[i].getMileageEffMonth()) > supplementDto.SuppEffDate.Month)
                        {
                            futureyear = futureyear + mileageDetails[i].Jur.Trim() + ", ";
                        }
                    }

                    // Rows dated in a later year than the supplement are rejected only for AUD,
                    // and other functions accept them.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD"))
                    { 

                        if (supplementDto != null)
                        {
                            if (Convert.ToInt32(mileageDetails[i].getMileageEffYear()) > supplementDto.SuppEffDate.Year)
                            {
                                invalidyear = invalidyear + mileageDetails[i].Jur.Trim() + ", ";
                            }
                        }
                    }
                }


                // Each list ends in ", ". Trim drops the final space and the length minus one
                // drops the comma, so "AB, CD, " becomes "AB, CD". For an empty list the length
                // test is false and no error is added.
                if (juris.Trim().Length > 1)
                {
                    juris = juris.Substring(0, juris.Trim().Length - 1);

                    var invalidMileage = new AppError("Mileage.MileageNumber", "errors.required",
                            String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG15), juris), "IRPFL:00020");
                    irpErrors.addAppError(invalidMileage);

                }
                // The same trimming applies here, and the list fills the message's placeholder, so
                // one error names every later-year jurisdiction.
                if (invalidyear.Trim().Length > 1)
                {
                    invalidyear = invalidyear.Substring(0, invalidyear.Trim().Length - 1);
                    var invalidMileageYears = new AppError("Mileage.MileageYear",
                            "errors.required", String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG29), invalidyear), "IRPFL:00029");

                    irpErrors.addAppError(invalidMileageYears);
                }
                // The same trimming applies here, and one error names every jurisdiction dated
                // after the supplement's effective month.
                if (futureyear.Trim().Length > 1)
                {
                    futureyear = futureyear.Substring(0, futureyear.Trim().Length - 1);
                    var invalidMileageMonths = new AppError("Mileage.MileageMonth",
                            "errors.required", String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG38), futureyear), "IRPMLG38");
                    irpErrors.addAppError(invalidMileageMonths);
                }
            }
            else
            {
                var mileageReq = new AppError("Mileage.BaseJuris",
                        "errors.required", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG20), "IRPFL:00020");
                irpErrors.addAppError(mileageReq);

            }

        }
        /// <summary>
        /// Reads from the original-mileage DAO with the same arguments as fetchMileageDetails,
        /// bypassing correction rows. The local starts as null, so the condition holds on every
        /// call. Failures are wrapped and rethrown in the same way as in the other fetch methods.
        /// </summary>
        public CorrectionMileageDto[] fetchMileageDetailsFromOriginal(SessionContext irpSessionContext, string countryCode)
        {
            CorrectionMileageDto[] correctionMileageDetails = null;
            int accountNumber = irpSessionContext.getAccountNumber();
            short fleetNumber = irpSessionContext.getFleetNumber();
            short expMonth = irpSessionContext.getFleetExpMm();
            short expYear = irpSessionContext.getFleetExpCcYy();
            int corUid = irpSessionContext.getCorUid();
            try
            {

                if (correctionMileageDetails == null || correctionMileageDetails.Length == 0)
                {
                    correctionMileageDetails = _correctionOriginalMileageDao.getMileageDetails(accountNumber, fleetNumber, expYear, expMonth, corUid, countryCode);
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching AuditMileageQueryService.fetchMileageDetailsFromOriginal() - ", ex);
                throw new Exception("Exception in AuditMileageQueryService.fetchMileageDetailsFromOriginal() -" + ex.Message, ex);
            }
            finally
            {

            }

            Applogger.debug("Exiting from AuditMileageQueryService.fetchMileageDetailsFromOriginal()");
            return correctionMileageDetails;
        }

    }
}
