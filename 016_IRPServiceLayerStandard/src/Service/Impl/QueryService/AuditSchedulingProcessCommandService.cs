/*
 * Builds and maintains audit selection samples: it picks candidate accounts for a sample, saves
 * the sample header with its detail and mileage rows, adds and removes accounts, aggregates
 * per-fleet jurisdiction counts and mileage-per-vehicle figures, and moves the sample through
 * status codes. Every public method works only on the DTOs passed in or loaded through the
 * injected DAOs and command services, and it often changes those DTOs in place before saving them.
 * A sample header is inserted first, and its generated id then stamps each detail and mileage row.
 * updateAuditSelection sets status M and stores the maximum and pooled mileage-per-vehicle figures
 * on the sample. processData then records an analysis with its criteria rows, has the calculation
 * DAO insert the calculation rows, and sets status C. updateMcsAuditSamplingForReport and
 * insertAuditTrackingSamples set status R and T.
 */
using Utility.Standard.Dto.Enterprise;
using GenDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Vo.Enterprise;

using AuditSamplingDao = EntDataLayer.Standard.Dao.AuditSamplingDao;
using AuditSelectionCalcDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionCalcDtlsDao;
using AuditSelectionCriteriaDao = EntDataLayer.Standard.Dao.AuditSelectionCriteriaDao;
using AuditSelectionCriteriaDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionCriteriaDtlsDao;
using AuditSelectionIrpDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionIrpDtlsDao;
namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Holds no per-call state: every field is a readonly dependency set once in the constructor,
    /// so concurrent calls share only these DAO and service references and the static logger.
    /// </summary>
    public class AuditSchedulingProcessCommandService : IAuditSchedulingProcessCommandService
    {
        private readonly AuditSchedulingProcessDao _auditSchedulingProcessDao;
        private readonly MileageDao _mileageDao;
        private readonly AuditSelectionIrpMlgDao _auditSelectionIrpMlgDao;
        private readonly FleetDao _fleetDao;
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly AuditSamplingDao _auditSamplingDao;
        private readonly AuditSelectionAnalysisDao _auditSelectionAnalysisDao;
        private readonly AuditSelectionCalcDtlsDao _auditSelectionCalcDtlsDao;
        private readonly AuditSelectionCriteriaDao _auditSelectionCriteriaDao;
        private readonly AuditSelectionCriteriaDtlsDao _auditSelectionCriteriaDtlsDao;
        private readonly AuditSelectionIrpDtlsDao _auditSelectionIrpDtlsDao;
        private readonly IFTAMileageDao _iFTAMileageDao;
        private readonly IAuditSamplingCommandService _iAuditSamplingCommandService;
        private readonly IAuditSelectionIrpDtlsCommandService _iAuditSelectionIrpDtlsCommandService;
        private readonly AddressDao _addressDao;

        /// <summary>
        /// Static, so one logger instance is shared by all instances of this service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AuditSchedulingProcessCommandService));

        /// <summary>
        /// The parameters are not checked for null, so a missing dependency only shows up as an
        /// exception inside the first method that uses it. The fleet vehicle DAO comes after the
        /// IRP details DAO in the parameter list, which differs from the field order; a caller must
        /// follow this parameter order.
        /// </summary>
        public AuditSchedulingProcessCommandService(AuditSchedulingProcessDao auditSchedulingProcessDao,
            MileageDao mileageDao,
            AuditSelectionIrpMlgDao auditSelectionIrpMlgDao,
            FleetDao fleetDao,
            AuditSamplingDao auditSamplingDao,
            AuditSelectionAnalysisDao auditSelectionAnalysisDao,
            AuditSelectionCalcDtlsDao auditSelectionCalcDtlsDao,
            AuditSelectionCriteriaDao auditSelectionCriteriaDao,
            AuditSelectionCriteriaDtlsDao auditSelectionCriteriaDtlsDao,
            AuditSelectionIrpDtlsDao auditSelectionIrpDtlsDao,
            FleetVehicleDao fleetVehicleDao,
            IFTAMileageDao iFTAMileageDao,
            IAuditSamplingCommandService iAuditSamplingCommandService,
            IAuditSelectionIrpDtlsCommandService iAuditSelectionIrpDtlsCommandService,
            AddressDao addressDao
            )
        {
            _addressDao = addressDao;
            _iAuditSamplingCommandService = iAuditSamplingCommandService;
            _iAuditSelectionIrpDtlsCommandService = iAuditSelectionIrpDtlsCommandService;
            _auditSchedulingProcessDao = auditSchedulingProcessDao;
            _mileageDao = mileageDao;
            _auditSelectionIrpMlgDao = auditSelectionIrpMlgDao;
            _fleetDao = fleetDao;
            _auditSamplingDao = auditSamplingDao;
            _auditSelectionAnalysisDao = auditSelectionAnalysisDao;
            _auditSelectionCalcDtlsDao = auditSelectionCalcDtlsDao;
            _auditSelectionCriteriaDao = auditSelectionCriteriaDao;
            _auditSelectionCriteriaDtlsDao = auditSelectionCriteriaDtlsDao;
            _auditSelectionIrpDtlsDao = auditSelectionIrpDtlsDao;
            _fleetVehicleDao = fleetVehicleDao;
            _iFTAMileageDao = iFTAMileageDao;
        }


        /*
         * takes the McsAuditSamplingDto as input and gets the small, medium and large accounts for the sample
         * if any account is found, saves the sample in MCS_AUDIT_SAMPLING
         * for IFTA and COMBINED applications collects the details for every year of the range
         * inserts the mileage and detail records of each account and updates the sample
         */
        public McsAuditSamplingDto loadSamplingData(McsAuditSamplingDto mcsAuditSamplingDto, string WorkstationId)
        {
            // On return, the sample DTO's id is -1 when no candidate account was found and nothing
            // was saved; otherwise it holds the id generated by the sample insert.
            logger.debug("Entering in AuditSchedulingProcessCommandService.loadSamplingData()");
            try
            {
                // Sets -1 before any lookup so that an empty candidate list still returns a DTO
                // whose id marks that no sample row exists.
                int sampleid = -1;
                mcsAuditSamplingDto.setSampleId(sampleid);
                // Candidates are chosen by sample type through getSmallMediumLargeAccount, which
                // returns null for a type other than S, R or N; the null check below treats that
                // like an empty result.
                List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsDtosTemp = getSmallMediumLargeAccount(mcsAuditSamplingDto);
                if (null != auditSelectionIrpDtlsDtosTemp && auditSelectionIrpDtlsDtosTemp.Count > 0)
                {
                    // The header is inserted before any detail so its generated id can be stamped
                    // on every detail and mileage row in the loop further down.
                    sampleid = _iAuditSamplingCommandService.insertMcsAuditSamplingDto(mcsAuditSamplingDto, WorkstationId);
                    mcsAuditSamplingDto.setSampleId(sampleid);

                    List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsDtos = null;
                    // The application code is compared without regard to case here. For IFTA and
                    // COMBINED each candidate is expanded into one entry per year of the range;
                    // every other application uses the candidates as they are.
                    if (StringUtil.equalsIgnoreCaseOr(mcsAuditSamplingDto.getApplication(), "IFTA", "COMBINED"))
                    {
                        int fromYr = mcsAuditSamplingDto.getFromCcyy();
                        int toYr = mcsAuditSamplingDto.getToCcyy();
                        auditSelectionIrpDtlsDtos = new List<AuditSelectionIrpDtlsVO>();
                        // Covers the years from fromYr up to but excluding toYr, reading each
                        // account's detail for that year from the DAO; toYr itself is added after
                        // the loop from the candidate records. Example: from 2019 to 2021 gives
                        // DAO rows for 2019 and 2020, then the candidates for 2021. If fromYr is
                        // not below toYr, the loop does not run and only toYr entries are added.
                        while (fromYr < toYr)
                        {
                            foreach (AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto in auditSelectionIrpDtlsDtosTemp)
                            {
                                // The sample DTO is passed by ref, so the DAO can replace the
                                // reference that this method later updates and returns. A null
                                // result means no detail for that account and year, and that year
                                // is skipped for the account.
                                AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDtoTemp = _auditSchedulingProcessDao.getIrpDtlForAccount(fromYr, auditSelectionIrpDtlsDto.getAccountNbr(), ref mcsAuditSamplingDto);
                                if (null != auditSelectionIrpDtlsDtoTemp)
                                {
                                    // The year is narrowed to short to match the fleet expiry year
                                    // parameter of addToAuditSelIrpDtos.
                                    addToAuditSelIrpDtos(auditSelectionIrpDtlsDtos, auditSelectionIrpDtlsDto.getAccountNbr(), auditSelectionIrpDtlsDto.getFlNbr(), (short)fromYr, auditSelectionIrpDtlsDtoTemp);
                                }
                            }
                            fromYr++;
                        }
                        foreach (AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto in auditSelectionIrpDtlsDtosTemp)
                        {
                            // For the final year the candidate record itself is passed, so its own
                            // values are used rather than a DAO lookup.
                            addToAuditSelIrpDtos(auditSelectionIrpDtlsDtos, auditSelectionIrpDtlsDto.getAccountNbr(), auditSelectionIrpDtlsDto.getFlNbr(), (short)toYr, auditSelectionIrpDtlsDto);
                        }
                    }
                    else
                    {
                        auditSelectionIrpDtlsDtos = auditSelectionIrpDtlsDtosTemp;
                    }

                    // Each row gets the sample id, user, workstation and current time before
                    // saving. The mileage rows for the record are inserted before its detail row.
                    foreach (AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto in auditSelectionIrpDtlsDtos)
                    {
                        auditSelectionIrpDtlsDto.setSampleId(sampleid);
                        auditSelectionIrpDtlsDto.setLastUpdTs(DateTime.Now);
                        auditSelectionIrpDtlsDto.setLastUpdUserid(mcsAuditSamplingDto.getLastUpdUserid());
                        auditSelectionIrpDtlsDto.WorkStationId = WorkstationId;
                        _auditSelectionIrpMlgDao.insertAuditSelectionIrpMlgDtos(auditSelectionIrpDtlsDto);
                        _iAuditSelectionIrpDtlsCommandService.insertMcsAuditSelectionIrpDtlsDto(auditSelectionIrpDtlsDto);
                    }
                    // The header is updated last, so any values the DAO set on the sample during
                    // the per-year lookups are saved too.
                    _auditSamplingDao.updateMcsAuditSamplingDto(mcsAuditSamplingDto);
                }
            }
            catch (Exception e)
            {
                // Every failure is logged, then rethrown as a plain Exception whose message has a
                // fixed prefix, with the original kept as the inner exception; other methods in
                // this class follow the same pattern.
                logger.fatal("Exception in AuditSchedulingProcessCommandService.loadSamplingData() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.loadSamplingData() from database." + e.Message, e);
            }
            finally
            {

            }

            return mcsAuditSamplingDto;
        }

        /*
         * takes the array of McsAuditSelectionCriteriaDtlsDto, McsAuditSamplingDto and workstation id as input
         * then calls getSmallMediumLargeAccount of AuditSchedulingProcessDao for getting AuditSelectionIrpDtlsDto
         * then calls getAddressDetail of AddressDao for assigning value of county into AuditSelectionIrpDtlsDto
         * then calls insertMcsAuditSelectionIrpDtlsDto of ICommand and inserts the records
         * 
         * returns the array of AuditSelectionIrpDtlsDto   
         */
        public List<AuditSelectionIrpDtlsVO> loadSampleData(McsAuditSelectionCriteriaDtlsDto[] auditSelectionCriteriaDtlsDtos, McsAuditSamplingDto mcsAuditSamplingDto, string workstationId)
        {
            // Unlike loadSamplingData, this inserts the sample header first and without
            // conditions, so a sample row exists even when no account passes the county filter.
            // Only the records actually inserted are returned, each with its new detail id.
            logger.debug("Entering in AuditSchedulingProcessCommandService.loadSampleData()");
            long startMillis = DateTime.Now.Millisecond;
            List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsDtosList = new List<AuditSelectionIrpDtlsVO>();
            try
            {
                // The generated sample id is stamped on every criteria detail and every inserted
                // IRP detail below.
                int sampleId = _iAuditSamplingCommandService.insertMcsAuditSamplingDto(mcsAuditSamplingDto, workstationId);
                // Each criteria detail is saved against the new sample with the sample's user and
                // the current time. A null array throws here, and the exception is wrapped by the
                // catch below.
                for (int i = 0; i < auditSelectionCriteriaDtlsDtos.Length; i++)
                {
                    McsAuditSelectionCriteriaDtlsDto auditSelectionCriteriaDtlsDto = auditSelectionCriteriaDtlsDtos[i];
                    auditSelectionCriteriaDtlsDto.setSampleId(sampleId);
                    auditSelectionCriteriaDtlsDto.setLastUpdUserid(mcsAuditSamplingDto.getLastUpdUserid());
                    auditSelectionCriteriaDtlsDto.setLastUpdTs(DateTime.Now);
                    _auditSelectionCriteriaDtlsDao.insertMcsAuditSelectionCriteriaDtlsDto(auditSelectionCriteriaDtlsDto);
                }
                // The sample type must be S, R or N; otherwise the list is null and the Count
                // access throws, which surfaces as the wrapped exception.
                List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsDtos = getSmallMediumLargeAccount(mcsAuditSamplingDto);
                for (int i = 0; i < auditSelectionIrpDtlsDtos.Count; i++)
                {
                    AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto = auditSelectionIrpDtlsDtos[i];
                    // A county code of "ALL" (any case) keeps every record; otherwise only records
                    // whose county code matches the sample's county, ignoring case, go on. The
                    // filter reads the record's county before the address lookup below overwrites
                    // it, so this order matters.
                    if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()) && !StringUtil.equalsIgnoreCase(auditSelectionIrpDtlsDto.getCntyCd(), mcsAuditSamplingDto.getCntyCd())) { continue; }
                    // Reads the address for the record's account, fleet, expiry year and month
                    // using a fixed address type and the IRP application code; the county code of
                    // that address replaces the record's own.
                    AddressDto addressDto = _addressDao.getAddressDetail(auditSelectionIrpDtlsDto.AccountNbr, auditSelectionIrpDtlsDto.FlNbr, auditSelectionIrpDtlsDto.FlExpCcyy, auditSelectionIrpDtlsDto.FltExpMonth, "P", EntClientDto.APP_IRP);
                    auditSelectionIrpDtlsDto.Cntycd = addressDto.CountyCode;

                    // Each DAO call returns the record, and the result is reassigned, so whatever
                    // instance the DAO returns is the one that is stamped and inserted. Mileage,
                    // vehicle and supplement details are added in that order.
                    auditSelectionIrpDtlsDto = _auditSchedulingProcessDao.putMileageDetails(auditSelectionIrpDtlsDto);
                    auditSelectionIrpDtlsDto = _auditSchedulingProcessDao.putVehicleDetails(auditSelectionIrpDtlsDto);
                    auditSelectionIrpDtlsDto = _auditSchedulingProcessDao.putSupplementDetails(auditSelectionIrpDtlsDto);
                    auditSelectionIrpDtlsDto.setSampleId(sampleId);
                    auditSelectionIrpDtlsDto.setSelectionF("Y");
                    auditSelectionIrpDtlsDto.setLastUpdUserid(mcsAuditSamplingDto.getLastUpdUserid());
                    auditSelectionIrpDtlsDto.setLastUpdTs(DateTime.Now);

                    // The insert returns the new detail id, which is kept on the record so callers
                    // can later update or delete it; deleteAuditSelection deletes by detail id and
                    // sample id.
                    int detailId = _iAuditSelectionIrpDtlsCommandService.insertMcsAuditSelectionIrpDtlsDto(auditSelectionIrpDtlsDto);
                    auditSelectionIrpDtlsDto.setDetailId(detailId);
                    auditSelectionIrpDtlsDtosList.Add(auditSelectionIrpDtlsDto);
                }
                return auditSelectionIrpDtlsDtosList;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.loadSampleData() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.loadSampleData() from database." + e.Message, e);
            }
            finally
            {

            }
        }

        /*
        * takes the McsAuditSamplingDto and AuditSelectionIrpDtlsDto as input
        * returns the double value indicating that this account is audited recently or not              
        */
        private double unWgtPtForAuditedRecently(McsAuditSamplingDto mcsAuditSamplingDto, AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto)
        {
            // Returns 0 when the last audited year is 0. Otherwise both branches give the negative
            // of the distance between the last audited year and the sample's end year. Example:
            // last audited 2019 with end year 2021 gives -2, and last audited 2023 with end year
            // 2021 also gives -2.
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtForAuditedRecently()");
            double unWgtPt = 0;
            try
            {
                if (auditSelectionIrpDtlsDto.getLastAuditedCcyy() == 0)
                {
                }
                else if ((auditSelectionIrpDtlsDto.getLastAuditedCcyy() - mcsAuditSamplingDto.getToCcyy()) > 0)
                {
                    unWgtPt = -1 * (auditSelectionIrpDtlsDto.getLastAuditedCcyy() - mcsAuditSamplingDto.getToCcyy());
                }
                else
                {
                    unWgtPt = auditSelectionIrpDtlsDto.getLastAuditedCcyy() - mcsAuditSamplingDto.getToCcyy();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtForAuditedRecently() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtForAuditedRecently() from database." + e.Message, e);
            }
            return unWgtPt;
        }

        /// <summary>
        /// Adds the number of years from the fleet expiry year through toYr, both ends included, to
        /// the incoming points. Example: points 1, toYr 2022, expiry 2020 gives 1 + (2022 - 2020) +
        /// 1 = 4. A fleet expiring after toYr lowers the total, e.g. expiry 2023 adds 0.
        /// </summary>
        private double unWgtPtForAdditionalJurLessDistance(double unWgtPt, int toYr, AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDtoTemp)
        {
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtForAdditionalJurLessDistance()");
            try
            {
                unWgtPt += (toYr - auditSelectionIrpDtlsDtoTemp.getFlExpCcyy()) + 1;
                return unWgtPt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtForAdditionalJurLessDistance() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtForAdditionalJurLessDistance() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Uses the same formula as unWgtPtForAdditionalJurLessDistance: the incoming points plus
        /// the inclusive count of years from the fleet expiry year to toYr, e.g. 0 + (2021 - 2021)
        /// + 1 = 1.
        /// </summary>
        private double unWgtPtForIdenticalActualDistance(double unWgtPt, int toYr, AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDtoTemp)
        {
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtForIdenticalActualDistance()");
            try
            {
                unWgtPt += (toYr - auditSelectionIrpDtlsDtoTemp.getFlExpCcyy()) + 1;
                return unWgtPt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtForIdenticalActualDistance() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtForIdenticalActualDistance() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Again the incoming points plus (toYr - expiry year) + 1; with points 2, toYr 2022 and
        /// expiry 2021 the result is 4.
        /// </summary>
        private double unWgtPtForIdenticalEstimatedDistance(double unWgtPt, int toYr, AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDtoTemp)
        {
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtForIdenticalEstimatedDistance()");
            try
            {
                unWgtPt += (toYr - auditSelectionIrpDtlsDtoTemp.getFlExpCcyy()) + 1;
                return unWgtPt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtForIdenticalEstimatedDistance() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtForIdenticalEstimatedDistance() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Exactly double.MaxValue maps to 100; any other input is lowered by 0.01, so 5 becomes
        /// 4.99 and 0 becomes -0.01.
        /// </summary>
        private double unWgtPtForSmallMediumLarge(double unWgtPoint)
        {
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtForSmallMediumLarge()");
            double GAPPoints = 0.01;
            try
            {
                if (unWgtPoint == double.MaxValue)
                {
                    return 100;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtForSmallMediumLarge() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtForSmallMediumLarge() from database." + e.Message, e);
            }
            return unWgtPoint - GAPPoints;
        }

        /*
         * takes the List of AuditSelectionIrpDtlsDto, FleetDto and year as input
         * adds all the IrpDtlsDtos to List of AuditSelectionIrpDtlsDto based on FleetDto information          
         */
        private void addToAuditSelIrpDtos(List<AuditSelectionIrpDtlsVO> auditSelIrpdtos, int accountNbr, short fleetNo, short fleetExpCcYy, AuditSelectionIrpDtlsVO irpDtlsDto)
        {
            // Looks up the fleets for the given account, fleet number and expiry year, sorted
            // ascending by account number. For each fleet returned, the fleet number is set on the
            // record passed in and the record is added to the list, so no fleets means nothing is
            // added.
            FleetDto[] fltDtos = _fleetDao.getFleetDtoForMaxYear(accountNbr, fleetNo, fleetExpCcYy, 0, "ACCOUNT_NBR", SortDirection.Ascending);
            foreach (FleetDto fleetDto in fltDtos)
            {
                AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto = irpDtlsDto;
                auditSelectionIrpDtlsDto.setFlNbr(fleetDto.getFleetNbr());
                auditSelIrpdtos.Add(auditSelectionIrpDtlsDto);
            }
        }

        /*
         * takes the array of McsAuditSelectionCriteriaDtlsDto, McsAuditSamplingDto and the analysis as input
         * sets sample id, analysis id and update details on each record
         * then calls insertMcsAuditSelectionCriteriaDtlsDto of AuditSelectionCriteriaDtlsDao and inserts the records
         */
        private void insertIntoAuditSelectionCriteria(McsAuditSelectionCriteriaDtlsDto[] auditSelectionCriteriaDtlsDtos, McsAuditSamplingDto mcsAuditSamplingDto,
            AuditSelectionAnalysisDto analysisDto,
            string WorkstationId)
        {
            // The sample id comes from the sample DTO, so the sample must already be saved. Each
            // row also gets the id of the analysis inserted just before this call in processData,
            // which links the criteria rows to that analysis.
            int sampleId = mcsAuditSamplingDto.getSampleId();
            for (int i = 0; i < auditSelectionCriteriaDtlsDtos.Length; i++)
            {
                McsAuditSelectionCriteriaDtlsDto auditSelectionCriteriaDtlsDto = auditSelectionCriteriaDtlsDtos[i];
                auditSelectionCriteriaDtlsDto.setSampleId(sampleId);
                auditSelectionCriteriaDtlsDto.setLastUpdUserid(mcsAuditSamplingDto.getLastUpdUserid());
                auditSelectionCriteriaDtlsDto.setLastUpdTs(DateTime.Now);
                auditSelectionCriteriaDtlsDto.setAnalysisId(analysisDto.getAnalysisId());
                auditSelectionCriteriaDtlsDto.WorkStationId = WorkstationId;
                _auditSelectionCriteriaDtlsDao.insertMcsAuditSelectionCriteriaDtlsDto(auditSelectionCriteriaDtlsDto);
            }
        }

        /*
         * takes the McsAuditSelectionCriteriaDto, McsAuditSamplingDto, AuditSelectionIrpDtlsDto and analysis id as input
         * then calls insertMcsAuditSelectionCalcDtlsDto of AuditSelectionCalcDtlsDao
         */
        private void processCriteriaWeightage(McsAuditSelectionCriteriaDto cdAuditSelectionCriteriaDto, McsAuditSamplingDto mcsAuditSamplingDto, AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto, long analysisid)
        {
            // Builds one calculation row for a single criterion and detail record: it loads the
            // saved criteria detail for this criterion and sample, computes an unweighted point
            // chosen by the criterion's name, multiplies it by the saved weight and inserts the
            // result. A weight of zero or less, or a name that matches no branch, leaves the
            // unweighted point at 0, but a row is still inserted.
            logger.debug("Entering in AuditSchedulingProcessCommandService.processCriteriaWeightage()");
            try
            {
                // The saved criteria detail supplies both the weight used below and, through
                // convertToAuditCalculationDto, the analysis id, sample id, user and workstation
                // of the calculation row.
                McsAuditSelectionCriteriaDtlsDto auditSelectionCriteriaDtlsDto = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDtlsDto(cdAuditSelectionCriteriaDto.getCriteriaId(), mcsAuditSamplingDto.getSampleId());
                double unWgtPoint = 0.0;
                double wgtPt = 0.0;
                if (auditSelectionCriteriaDtlsDto.Wgt > 0)
                {
                    if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Identical Actual Dist"))
                        unWgtPoint = unWgtPtForIdenticalActualDistance((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto);

                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Identical Estimated Dist"))
                        unWgtPoint = unWgtPtIdenticalEstimatedDistanceWithPrevYear(auditSelectionIrpDtlsDto);

                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Audited Recently"))
                        unWgtPoint = unWgtPtAuditedYear(auditSelectionIrpDtlsDto);

                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Mil div by 5"))
                        unWgtPoint = unWgtPtMileageDivisibleBy5(auditSelectionIrpDtlsDto);

                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Mil div by 10"))
                        unWgtPoint = unWgtPtMileageDivisibleBy10(auditSelectionIrpDtlsDto);

                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Mil div by 100"))
                        unWgtPoint = unWgtPtMileageDivisibleBy100(auditSelectionIrpDtlsDto);

                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Per div by 100"))
                        unWgtPoint = unWgtPtPercentageDivisibleBy100(auditSelectionIrpDtlsDto);

                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Same Juris"))
                        unWgtPoint = unWgtPtsameAddJurcnt(auditSelectionIrpDtlsDto);

                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Add Jur 10 percent"))
                        unWgtPoint = unWgtPtAddJurcntvariance(auditSelectionIrpDtlsDto);

                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Act Mil equals Est Mil"))
                        unWgtPoint = unWgtPtsameEstmil(auditSelectionIrpDtlsDto);

                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Flt with unit and IF mil"))
                        unWgtPoint = auditSelectionIrpDtlsDto.getSelectionF().Equals("Y") ? 1 : 0;

                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "mileage per veh ratio"))
                    {
                        // Mileage per vehicle is MlgSum / TotalUnit, or 0 when there are no units.
                        // The point is its distance from the sample's pooled average divided by
                        // the sample maximum, both set by updateAuditSelection. Example: 120000
                        // miles over 4 units is 30000; with an average of 25000 and a maximum of
                        // 40000 the point is 5000 / 40000 = 0.125. A maximum of 0 gives 0 instead
                        // of dividing.
                        decimal MilPerVeh = ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).TotalUnit > 0 ? (decimal)((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).MlgSum / (decimal)((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).TotalUnit : decimal.Zero;
                        unWgtPoint = mcsAuditSamplingDto.MaxMilprVeh > decimal.Zero ? (double)(double)(Math.Abs(MilPerVeh - mcsAuditSamplingDto.TotalMilprVeh) / mcsAuditSamplingDto.MaxMilprVeh) : 0;
                    }
                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "base jur % less"))
                        unWgtPoint = ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).getBasePercentLowerF().Equals("Y") ? 1 : 0;
                }
                // The weighted point is the unweighted point times the saved weight; e.g. 0.125
                // with weight 10 gives 1.25.
                wgtPt = unWgtPoint * (double)(double)auditSelectionCriteriaDtlsDto.Wgt;

                if (unWgtPoint > 0)
                    logger.debug("AuditSchedulingProcessCommandService.processCriteriaWeightage() : This must have some value");
                // One calculation row is inserted per call, carrying both the unweighted and the
                // weighted point.
                McsAuditSelectionCalcDtlsDto auditSelectionCalcDtlsDto = convertToAuditCalculationDto(cdAuditSelectionCriteriaDto, auditSelectionCriteriaDtlsDto, auditSelectionIrpDtlsDto, unWgtPoint, wgtPt, mcsAuditSamplingDto);
                _auditSelectionCalcDtlsDao.insertMcsAuditSelectionCalcDtlsDto(auditSelectionCalcDtlsDto);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.processCriteriaWeightage() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.processCriteriaWeightage() from database." + e.Message, e);
            }
        }

        private double unWgtPtForIdenticalActualDistance(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            // Divides the previous-year actual-jurisdiction match count by the total
            // actual-jurisdiction count; both are set by aggregationFunction. Example: 3 matches
            // out of 4 gives 0.75.
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtForIdenticalActualDistance()");
            try
            {
                double unWgtPt = 0;
                double totalJurIdentifiedC = auditSelectionIrpDtlsDto.getPrevYrAJurMtchCnt();
                double totalJur = auditSelectionIrpDtlsDto.getTotalYrAJurCnt();
                // Dividing doubles by zero gives Infinity or NaN instead of throwing, and either
                // would later fail the decimal conversion in convertToAuditCalculationDto, so a
                // zero total returns 0.
                if (totalJur == 0)
                    unWgtPt = 0.0;
                else
                    unWgtPt = (double)totalJurIdentifiedC / (double)totalJur;
                return unWgtPt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtForIdenticalActualDistance() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtForIdenticalActualDistance() from database." + e.Message, e);
            }
        }

        private double unWgtPtIdenticalEstimatedDistanceWithPrevYear(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            // Pools both estimate groups before dividing: (E1 matches + E2 matches) / (E1 total +
            // E2 total). Example: (2 + 1) / (3 + 3) = 0.5; a combined total of 0 returns 0.
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtIdenticalEstimatedDistanceWithPrevYear()");
            try
            {
                double unWgtPt = 0;
                double totalJurIdentified = (double)auditSelectionIrpDtlsDto.getPrevYrE1JurMtchCnt() + (double)auditSelectionIrpDtlsDto.getPrevYrE2JurMtchCnt();
                double totalJur = auditSelectionIrpDtlsDto.getTotalYrE1JurCnt() + auditSelectionIrpDtlsDto.getTotalYrE2JurCnt();
                if (totalJur == 0)
                    unWgtPt = 0.0;
                else
                    unWgtPt = (double)totalJurIdentified / (double)totalJur;
                return unWgtPt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtIdenticalEstimatedDistanceWithPrevYear() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtIdenticalEstimatedDistanceWithPrevYear() from database." + e.Message, e);
            }
        }

        private double unWgtPtAuditedYear(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtAuditedYear()");
            try
            {
                double unWgtPt = 0;
                return unWgtPt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtAuditedYear() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtAuditedYear() from database." + e.Message, e);
            }
        }

        private double unWgtPtMileageDivisibleBy5(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            // Divides the record's TotalMd5JurCnt by its TotalJurCnt; e.g. 2 of 8 gives 0.25. A
            // zero divisor returns 0 to avoid an Infinity or NaN result.
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtMileageDivisibleBy5()");
            try
            {
                double unWgtPt = 0;
                double totalMilDivident = auditSelectionIrpDtlsDto.getTotalMd5JurCnt();
                double divisor = auditSelectionIrpDtlsDto.getTotalJurCnt();
                if (divisor == 0)
                    unWgtPt = 0.0;
                else
                    unWgtPt = (double)totalMilDivident / (double)divisor;
                return unWgtPt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtMileageDivisibleBy5() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtMileageDivisibleBy5() from database." + e.Message, e);
            }
        }

        private double unWgtPtMileageDivisibleBy10(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            // Divides TotalMd10JurCnt by TotalJurCnt, with 0 for a zero divisor; e.g. 1 of 4 gives
            // 0.25.
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtMileageDivisibleBy10()");
            try
            {
                double unWgtpt = 0;
                double totalMilDivident = auditSelectionIrpDtlsDto.getTotalMd10JurCnt();
                double divisor = auditSelectionIrpDtlsDto.getTotalJurCnt();
                if (divisor == 0)
                    unWgtpt = 0.0;
                else
                    unWgtpt = (double)totalMilDivident / (double)divisor;
                return unWgtpt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtMileageDivisibleBy10() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtMileageDivisibleBy10() from database." + e.Message, e);
            }
        }

        private double unWgtPtMileageDivisibleBy100(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            // Divides TotalMd100JurCnt by TotalJurCnt, with 0 when TotalJurCnt is 0; e.g. 3 of 6
            // gives 0.5.
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtMileageDivisibleBy100()");
            try
            {
                double totalMilDivident = auditSelectionIrpDtlsDto.getTotalMd100JurCnt();
                double divisor = auditSelectionIrpDtlsDto.getTotalJurCnt();
                double unWgtpt = 0;
                if (divisor == 0)
                    unWgtpt = 0.0;
                else
                    unWgtpt = (double)totalMilDivident / (double)divisor;
                return unWgtpt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtMileageDivisibleBy100() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtMileageDivisibleBy100() from database." + e.Message, e);
            }
        }

        private double unWgtPtPercentageDivisibleBy100(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            // Divides TotalPd100JurCnt by TotalJurCnt, with 0 when TotalJurCnt is 0; e.g. 5 of 10
            // gives 0.5.
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtPercentageDivisibleBy100()");
            try
            {
                double totalPerDivident = auditSelectionIrpDtlsDto.getTotalPd100JurCnt();
                double divisor = auditSelectionIrpDtlsDto.getTotalJurCnt();
                double unWgtpt = 0;
                if (divisor == 0)
                    unWgtpt = 0.0;
                else
                    unWgtpt = (double)totalPerDivident / (double)divisor;
                return unWgtpt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtPercentageDivisibleBy100() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtPercentageDivisibleBy100() from database." + e.Message, e);
            }
        }

        private double unWgtPtsameAddJurcnt(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            // Divides the previous-year additional-jurisdiction match count by the total
            // additional-jurisdiction count for the year; e.g. 1 of 2 gives 0.5, and a total of 0
            // gives 0.
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtsameAddJurcnt()");
            try
            {
                double unWgtpt = 0;
                double totalJurIdentified = (double)auditSelectionIrpDtlsDto.getPrevYrAddJurMtchCnt();
                double totalJur = (double)auditSelectionIrpDtlsDto.getTotalYrAddJurCnt();
                if (totalJur == 0)
                    unWgtpt = 0.0;
                else
                    unWgtpt = totalJurIdentified / totalJur;
                return unWgtpt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtsameAddJurcnt() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtsameAddJurcnt() from database." + e.Message, e);
            }
        }

        private double unWgtPtAddJurcntvariance(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            // Divides TotalYrV10AddJurCnt by the same additional-jurisdiction total as
            // unWgtPtsameAddJurcnt; e.g. 3 of 4 gives 0.75, and a total of 0 gives 0.
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtAddJurcntvariance()");
            try
            {
                double unWgtpt = 0;
                double totalJurIdentified = (double)auditSelectionIrpDtlsDto.getTotalYrV10AddJurCnt();
                double totalJur = (double)auditSelectionIrpDtlsDto.getTotalYrAddJurCnt();
                if (totalJur == 0)
                    unWgtpt = 0.0;
                else
                    unWgtpt = totalJurIdentified / totalJur;
                return unWgtpt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtAddJurcntvariance() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtAddJurcntvariance() from database." + e.Message, e);
            }
        }

        private double unWgtPtsameEstmil(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            // Divides TotalSameEstJurCnt by the actual-jurisdiction total TotalYrAJurCnt; e.g. 2
            // of 5 gives 0.4, and a total of 0 gives 0.
            logger.debug("Entering in AuditSchedulingProcessCommandService.unWgtPtsameEstmil()");
            try
            {
                double unWgtpt = 0;
                double totalJurIdentified = (double)auditSelectionIrpDtlsDto.getTotalSameEstJurCnt();
                double totalJur = (double)auditSelectionIrpDtlsDto.getTotalYrAJurCnt();
                if (totalJur == 0)
                    unWgtpt = 0.0;
                else
                    unWgtpt = totalJurIdentified / totalJur;
                return unWgtpt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.unWgtPtsameEstmil() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.unWgtPtsameEstmil() from database." + e.Message, e);
            }
        }

        /*
         * takes McsAuditSelectionCriteriaDto, McsAuditSelectionCriteriaDtlsDto, AuditSelectionIrpDtlsDto, unWgtPoint, wgtPoint
         * and McsAuditSamplingDto as input
         * prepare the McsAuditSelectionCalcDtlsDto and returns same
         */
        private McsAuditSelectionCalcDtlsDto convertToAuditCalculationDto(McsAuditSelectionCriteriaDto cdAuditSelectionCriteriaDto, McsAuditSelectionCriteriaDtlsDto auditSelectionCriteriaDtlsDto, AuditSelectionIrpDtlsVO irpDtlDto, double unWgtPoint, double wgtPoint, McsAuditSamplingDto mcsAuditSamplingDto)
        {
            // The analysis id, sample id, user and workstation come from the saved criteria detail
            // rather than from the sample DTO; only the application comes from the sample. Casting
            // a double to decimal throws OverflowException for NaN, Infinity or values beyond
            // decimal's range, which is why the point helpers return 0 rather than dividing by
            // zero.
            McsAuditSelectionCalcDtlsDto auditSelectionCalcDtlsDto = new McsAuditSelectionCalcDtlsDto();
            auditSelectionCalcDtlsDto.setAnalysisId(auditSelectionCriteriaDtlsDto.getAnalysisId());
            auditSelectionCalcDtlsDto.setSampleId(auditSelectionCriteriaDtlsDto.getSampleId());
            auditSelectionCalcDtlsDto.setApplication(mcsAuditSamplingDto.getApplication());
            auditSelectionCalcDtlsDto.setCriteriaId(cdAuditSelectionCriteriaDto.getCriteriaId());
            auditSelectionCalcDtlsDto.setDetailId(irpDtlDto.getDetailId());
            auditSelectionCalcDtlsDto.setUnWgtPoint((decimal)unWgtPoint);
            auditSelectionCalcDtlsDto.setWgtPoint((decimal)wgtPoint);
            auditSelectionCalcDtlsDto.setLastUpdTs(DateTime.Now);
            auditSelectionCalcDtlsDto.setLastUpdUserid(auditSelectionCriteriaDtlsDto.getLastUpdUserid());
            auditSelectionCalcDtlsDto.WorkStationId = auditSelectionCriteriaDtlsDto.WorkStationId;
            return auditSelectionCalcDtlsDto;
        }

        /*
         * takes the McsAuditSamplingDto and the array of AuditSelectionIrpDtlsDto as input
         * for each detail gets the jurisdiction counts of the current and previous fleet year from AuditSelectionIrpDtlsDao
         * sets the counts, selection flag, base percentage flag, update details and last audited year on the detail
         * returns the same array
         */
        private AuditSelectionIrpDtlsVO[] aggregationFunction(McsAuditSamplingDto mcsAuditSamplingDto, AuditSelectionIrpDtlsVO[] irpDtls)
        {
            // Changes every record of the array in place and returns the same array. Each record
            // must be an McsAuditSelectionIrpDtlsDto, because the counts are written through that
            // type, and its sample, account, fleet and expiry keys must already be set.
            logger.debug("Entering in AuditSchedulingProcessCommandService.aggregationFunction()");
            try
            {
                foreach (AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto in irpDtls)
                {
                    // These keys identify the fleet year being analysed; the sample id scopes only
                    // the DAO queries that take it as a parameter.
                    Int64 sampleId = auditSelectionIrpDtlsDto.getSampleId();
                    int accountNbr = auditSelectionIrpDtlsDto.getAccountNbr();
                    short flNbr = auditSelectionIrpDtlsDto.getFlNbr();
                    short flexpccyy = auditSelectionIrpDtlsDto.getFlExpCcyy();
                    short fltExpMonth = auditSelectionIrpDtlsDto.FltExpMonth;
                    // If no previous fleet year is found, the previous year and month stay 0, and
                    // those zeros are what the previous-year match queries below receive.
                    FleetDto fleetDto = _fleetDao.fetchFleetDtoPreviousYear(accountNbr, flNbr, flexpccyy, fltExpMonth);
                    short flexpccyy1 = 0, fltExpMonth1 = 0;
                    if (fleetDto != null)
                    {
                        flexpccyy1 = fleetDto.FltExpYear;
                        fltExpMonth1 = fleetDto.FltExpMonth;
                    }
                    // Each query returns one count for this fleet year. The queries that take the
                    // sample id are limited by it, while the previous-year actual and estimate
                    // matches, the Pd100, same-estimate and V10 counts are keyed by account, fleet
                    // and expiry only. The same-estimate query also receives the record's
                    // TotalUnit, so that value must be set before this runs.
                    int totalJurAnalyzed = _auditSelectionIrpDtlsDao.getTotalYrAJurCnt(sampleId, accountNbr, flNbr, flexpccyy, fltExpMonth);
                    int totalJurE1Analyzed = _auditSelectionIrpDtlsDao.getTotalYrE1JurCnt(sampleId, accountNbr, flNbr, flexpccyy, fltExpMonth);
                    int totalJurE2Analyzed = _auditSelectionIrpDtlsDao.getTotalYrE2JurCnt(sampleId, accountNbr, flNbr, flexpccyy, fltExpMonth);
                    int prevYrAJurMtchCnt = _auditSelectionIrpDtlsDao.getPrevYrAJurMtchCnt(accountNbr, flNbr, flexpccyy, flexpccyy1, fltExpMonth, fltExpMonth1);//getPrevYrAJurMtchCnt
                    int prevYrE1JurMtchCnt = _auditSelectionIrpDtlsDao.getPrevYrE1JurMtchCnt(accountNbr, flNbr, flexpccyy, flexpccyy1, fltExpMonth, fltExpMonth1);//getPrevYrE1JurMtchCnt
                    int prevYrE2JurMtchCnt = _auditSelectionIrpDtlsDao.getPrevYrE2JurMtchCnt(accountNbr, flNbr, flexpccyy, flexpccyy1, fltExpMonth, fltExpMonth1);//getPrevYrE2JurMtchCnt
                    int totalYrAddJurAnalyzed = _auditSelectionIrpDtlsDao.getTotalYrAddJurCnt(sampleId, accountNbr, flNbr, flexpccyy, fltExpMonth);//getTotalYrAddJurCnt
                    int prevYrAddJurMtchCnt = _auditSelectionIrpDtlsDao.getPrevYrAddJurMtchCnt(sampleId, accountNbr, flNbr, flexpccyy, flexpccyy1, fltExpMonth, fltExpMonth1);//getPrevYrAddJurMtchCnt
                    int totalJurCnt = _auditSelectionIrpDtlsDao.getTotalJurCnt(sampleId, accountNbr, flNbr, flexpccyy, fltExpMonth);//getTotalJurCnt
                    int totalMilSameAsPrevYrCnt = _auditSelectionIrpDtlsDao.getTotalMd5JurCnt(sampleId, accountNbr, flNbr, flexpccyy, fltExpMonth);//getTotalMd5JurCnt
                    int totalMilDiv10Cnt = _auditSelectionIrpDtlsDao.getTotalMd10JurCnt(sampleId, accountNbr, flNbr, flexpccyy, fltExpMonth);//getTotalMd10JurCnt
                    int totalMilDiv100Cnt = _auditSelectionIrpDtlsDao.getTotalMd100JurCnt(sampleId, accountNbr, flNbr, flexpccyy, fltExpMonth);//getTotalMd100JurCnt
                    int totalPerDiv100Cnt = _auditSelectionIrpDtlsDao.getTotalPd100JurCnt(accountNbr, flNbr, flexpccyy, fltExpMonth);//getTotalPd100JurCnt
                    int totalsameEstJurCnt = _auditSelectionIrpDtlsDao.getTotalSameEstJurCnt(accountNbr, flNbr, flexpccyy, ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).TotalUnit, fltExpMonth);
                    int totalyrv10AddJurCnt = _auditSelectionIrpDtlsDao.getTotalyrV10AddJurCnt(accountNbr, flNbr, flexpccyy, fltExpMonth);//getTotalyrV10AddJurCnt
                    // Any positive result sets the base-percent-lower flag to Y further down; 0
                    // sets N.
                    int judisPercentageLow = _auditSelectionIrpDtlsDao.getLowerBaseJur(sampleId, accountNbr, flNbr, flexpccyy, fltExpMonth);

                    // A fleet with no units gets N without reading any IFTA mileage. Otherwise
                    // calculateoftamileage decides from the fleet's six-month IFTA total. Most
                    // counts below are narrowed to short when stored; the previous-year actual, E1
                    // and E2 match counts are stored as int.
                    string selectionF = ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).TotalUnit > 0 ? calculateoftamileage(accountNbr, flexpccyy, flNbr, fltExpMonth) : "N";

                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setTotalYrAJurCnt((short)totalJurAnalyzed);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setTotalYrE1JurCnt((short)totalJurE1Analyzed);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setTotalYrE2JurCnt((short)totalJurE2Analyzed);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setPrevYrAJurMtchCnt(prevYrAJurMtchCnt);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setPrevYrE1JurMtchCnt(prevYrE1JurMtchCnt);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setPrevYrE2JurMtchCnt(prevYrE2JurMtchCnt);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setTotalYrAddJurCnt((short)totalYrAddJurAnalyzed);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setTotalJurCnt((short)totalJurCnt);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setTotalMd5JurCnt((short)totalMilSameAsPrevYrCnt);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setTotalMd10JurCnt((short)totalMilDiv10Cnt);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setTotalMd100JurCnt((short)totalMilDiv100Cnt);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setTotalPd100JurCnt((short)totalPerDiv100Cnt);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setPrevYrAddJurMtchCnt((short)prevYrAddJurMtchCnt);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setTotalSameEstJurCnt((short)totalsameEstJurCnt);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setTotalYrV10AddJurCnt((short)totalyrv10AddJurCnt);
                    ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setBasePercentLowerF(judisPercentageLow > 0 ? "Y" : "N");
                    auditSelectionIrpDtlsDto.setSelectionF(selectionF);
                    auditSelectionIrpDtlsDto.setLastUpdTs(DateTime.Now);
                    auditSelectionIrpDtlsDto.setLastUpdUserid(mcsAuditSamplingDto.getLastUpdUserid());

                    // The supplement lookup is used here only to read the last audited year; that
                    // single value is copied from the returned record onto the one being
                    // aggregated.
                    AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDtoTemp = _auditSchedulingProcessDao.putSupplementDetails(auditSelectionIrpDtlsDto);
                    auditSelectionIrpDtlsDto.setLastAuditedCcyy(auditSelectionIrpDtlsDtoTemp.getLastAuditedCcyy());
                    
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.aggregationFunction() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.aggregationFunction() from database." + e.Message, e);
            }
            // The input array is returned as is, already changed, so callers may use either
            // reference.
            return irpDtls;
        }
        /// <summary>
        /// Returns Y when the fleet's IFTA mileage over a two-quarter-plus-two-quarter window is at
        /// most 26000, otherwise N.
        /// </summary>
        private string calculateoftamileage(int accountNbr, short flExpyr, short flnbr, short fleetmonth)
        {
            // Reads IFTA mileage for the account for the year after the fleet expiry year; the
            // first argument is passed as -1.
            IfMileageDto[] ifmlgdtos = _iFTAMileageDao.getIfMlgDetailsForRenewal(-1, (short)(flExpyr + 1), accountNbr);
            // The fleet is read again to get its stored expiry month and year, and those, not the
            // parameters, choose the quarters below.
            FleetDto fltDto = _fleetDao.fetchFleetDto(accountNbr, flnbr, flExpyr, fleetmonth);
            long totalIfmlgToCalc = 0;
            foreach (IfMileageDto ifmlgDto in ifmlgdtos)
            {
                // For expiry months 9, 10 or 11 the window is Q3+Q4 of the year before expiry plus
                // Q1+Q2 of the expiry year. For any other month it moves one year earlier.
                // Example: expiry 10/2023 sums Q3+Q4 of 2022 and Q1+Q2 of 2023, while expiry
                // 3/2023 sums Q3+Q4 of 2021 and Q1+Q2 of 2022.
                if (StringUtil.equalsIgnoreCaseOr(((int)fltDto.getFltExpMonth()).ToString(), "9", "10", "11"))
                {
                    if (ifmlgDto.Reg_YR_CCYY == (fltDto.FltExpYear - 1))
                    {
                        totalIfmlgToCalc += ifmlgDto.Q3TotalMil + ifmlgDto.Q4TotalMil;
                    }
                    else if (ifmlgDto.Reg_YR_CCYY == fltDto.FltExpYear)
                    {
                        totalIfmlgToCalc += ifmlgDto.Q1TotalMil + ifmlgDto.Q2TotalMil;
                    }
                }
                else
                {
                    if (ifmlgDto.Reg_YR_CCYY == (fltDto.FltExpYear - 2))
                    {
                        totalIfmlgToCalc += ifmlgDto.Q3TotalMil + ifmlgDto.Q4TotalMil;
                    }
                    else if (ifmlgDto.Reg_YR_CCYY == (fltDto.FltExpYear - 1))
                    {
                        totalIfmlgToCalc += ifmlgDto.Q1TotalMil + ifmlgDto.Q2TotalMil;
                    }
                }
            }
            // The limit includes 26000 itself: a total of exactly 26000 gives Y, and 26001 gives
            // N. No matching mileage rows give a total of 0 and therefore Y.
            return totalIfmlgToCalc <= 26000 ? "Y" : "N";
        }
        /*
         * takes the FleetDto, McsAuditSamplingDto and workstation id as input
         * prepares AuditSelectionIrpDtlsDto
         * returns A prepared AuditSelectionIrpDtlsDto from FleetDto 
         */
        private AuditSelectionIrpDtlsVO convertToAuditIrpDtls(FleetDto fltDto, McsAuditSamplingDto samplingDto, string workstationId)
        {
            // Only the sample id, key fields and update stamps are filled in; the detail id is set
            // when the record is inserted, and mileage, units and size are filled in by
            // setAuditIrpDtlsMlgQAndSizeF.
            AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto = new AuditSelectionIrpDtlsVO();
            auditSelectionIrpDtlsDto.setSampleId(samplingDto.getSampleId());
            auditSelectionIrpDtlsDto.setAccountNbr(fltDto.getAccountNbr());
            auditSelectionIrpDtlsDto.setFlNbr(fltDto.getFleetNbr());
            auditSelectionIrpDtlsDto.setFlExpMm(fltDto.getFltExpMonth());
            auditSelectionIrpDtlsDto.setFlExpCcyy(fltDto.getFltExpYear());
            auditSelectionIrpDtlsDto.setLastUpdTs(DateTime.Now);
            auditSelectionIrpDtlsDto.setLastUpdUserid(samplingDto.getLastUpdUserid());
            auditSelectionIrpDtlsDto.WorkStationId = workstationId;
            return auditSelectionIrpDtlsDto;
        }

        /*
         * takes the McsAuditSamplingDto and AuditSelectionIrpDtlsDto as input
         * gets the mileage sum (and for IRP the number of active vehicles) of the fleet through AuditSchedulingProcessDao and FleetVehicleDao
         * sets MlgSum, TotalUnit and the size flag of AuditSelectionIrpDtlsDto against the sample thresholds
        */
        private void setAuditIrpDtlsMlgQAndSizeF(McsAuditSamplingDto mcsAuditSamplingDto, AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto)
        {
            // The original expiry year is kept so it can be restored after the IFTA queries, which
            // read the year from the record itself.
            short fleetExpCcyy = auditSelectionIrpDtlsDto.getFlExpCcyy();
            // The application is compared with StringUtil.equals here, not with the ignore-case
            // helper used in loadSamplingData. An application other than IRP, IFTA or COMBINED
            // leaves MlgSum and TotalUnit as they were before the size check.
            if (StringUtil.equals(mcsAuditSamplingDto.getApplication(), "IRP"))
            {
                int mlgTotalforFleet = _auditSchedulingProcessDao.getIrpMlgSum(auditSelectionIrpDtlsDto);
                // TotalUnit is the number of active vehicles returned for the fleet year, and 0
                // when the DAO returns null. Only the IRP branch sets it.
                FleetVehicleDto[] fleetVehicleDtoArray = _fleetVehicleDao.fetchActiveVehicle(auditSelectionIrpDtlsDto.AccountNbr, auditSelectionIrpDtlsDto.FlNbr, auditSelectionIrpDtlsDto.getFlExpCcyy(), (short)auditSelectionIrpDtlsDto.getFlExpMm());
                ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setMlgSum(mlgTotalforFleet);
                ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).TotalUnit = fleetVehicleDtoArray != null ? fleetVehicleDtoArray.Length : 0;
            }
            else if (StringUtil.equals(mcsAuditSamplingDto.getApplication(), "IFTA"))
            {
                // The record is the query parameter, so its expiry year is lowered by one for the
                // IFTA sum and then restored at once; without the restore the detail would be
                // inserted with the wrong year. Example: 2023 is queried as 2022 and saved as
                // 2023.
                auditSelectionIrpDtlsDto.setFlExpCcyy((short)(fleetExpCcyy - 1));
                int mlgTotalforFleet = _auditSchedulingProcessDao.getIftaMlgSum(auditSelectionIrpDtlsDto);
                auditSelectionIrpDtlsDto.setFlExpCcyy(fleetExpCcyy);
                ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setMlgSum(mlgTotalforFleet);
            }
            else if (StringUtil.equals(mcsAuditSamplingDto.getApplication(), "COMBINED"))
            {
                // COMBINED uses only the IFTA mileage sum, with the same one-year shift and
                // restore as the IFTA branch.
                auditSelectionIrpDtlsDto.setFlExpCcyy((short)(fleetExpCcyy - 1));
                int mlgIftaTotalforFleet = _auditSchedulingProcessDao.getIftaMlgSum(auditSelectionIrpDtlsDto);
                auditSelectionIrpDtlsDto.setFlExpCcyy(fleetExpCcyy);
                ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setMlgSum(mlgIftaTotalforFleet);
            }

            // The setting decides whether size is measured by mileage or by vehicle count.
            long totalMlgOrVeh = Constants.UtilSettings.AuditSelection_Mileage.Equals("Y") ? ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).getMlgSum() : ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).TotalUnit;
            // Above the high limit gives L, below the low limit gives S, and anything else,
            // including values equal to either limit, gives M. Example: with limits 10 and 50, 51
            // gives L, 50 gives M, 10 gives M and 9 gives S.
            if (totalMlgOrVeh > mcsAuditSamplingDto.getHighThres())
                auditSelectionIrpDtlsDto.setSizeF("L");
            else if (totalMlgOrVeh < mcsAuditSamplingDto.getLowThres())
                auditSelectionIrpDtlsDto.setSizeF("S");
            else
                auditSelectionIrpDtlsDto.setSizeF("M");
        }

        /*
         * takes the sample id, McsAuditSelectionCriteriaDtlsDto array, workstation id and user id as input
         * creates a new analysis and inserts it via AuditSelectionAnalysisDao
         * inserts the criteria details via insertIntoAuditSelectionCriteria
         * calls insertMcsAuditSelectionCalcDtlsDtos of AuditSelectionCalcDtlsDao to calculate all criteria in one go
         * sets the sample status to calculation and updates the sample
         */
        public void processData(int sampleId, McsAuditSelectionCriteriaDtlsDto[] auditSelectionCriteriaDtlsDtos, string workstationId, string userID)
        {
            // The first criteria detail must exist because it supplies the analysis user; an empty
            // array throws, and the exception is wrapped below. Steps run in a fixed order:
            // analysis, criteria rows, calculation rows, then the status update, so status C is
            // saved only after the calculation call returns.
            logger.debug("Entering in AuditSchedulingProcessCommandService.processData()");
            try
            {
                // The sample is reloaded from the database by id; its application selects which
                // criteria list the calculation uses.
                McsAuditSamplingDto mcsAuditSamplingDto = _auditSamplingDao.getMcsAuditSamplingDto(sampleId);
                List<McsAuditSelectionCriteriaDto> auditSelectionCriteriasList = _auditSelectionCriteriaDao.getMcsAuditSelectionCriteriaDtos(mcsAuditSamplingDto.Application);
                AuditSelectionAnalysisDto analysisDto = new AuditSelectionAnalysisDto();
                // The analysis id is drawn from the criteria detail DAO before the insert, so the
                // same id can be stamped on the criteria rows below.
                analysisDto.AnalysisId = _auditSelectionCriteriaDtlsDao.getNewAnalysisId();
                // Every analysis created here gets this same fixed name.
                analysisDto.setAnalysisNm("Temp Analysis Name");
                analysisDto.setSampleId(sampleId);
                analysisDto.setLastUpdTs(DateTime.Now);
                analysisDto.setLastUpdUserid(auditSelectionCriteriaDtlsDtos[0].getLastUpdUserid());
                analysisDto.WorkStationId = workstationId;
                // The analysis row is inserted before the criteria rows that carry its id.
                _auditSelectionAnalysisDao.insertAuditSelectionAnalysisDto(analysisDto);
                insertIntoAuditSelectionCriteria(auditSelectionCriteriaDtlsDtos, mcsAuditSamplingDto, analysisDto, workstationId);
                // The calculation rows for every criterion of the application are produced by the
                // DAO in a single call, using the user id passed in rather than the one on the
                // criteria details.
                _auditSelectionCalcDtlsDao.insertMcsAuditSelectionCalcDtlsDtos(auditSelectionCriteriasList, mcsAuditSamplingDto, userID, workstationId);
                mcsAuditSamplingDto.setSampleStatInd("C");
                mcsAuditSamplingDto.setSampleStatDt(DateTime.Now);
                mcsAuditSamplingDto.setLastUpdTs(DateTime.Now);
                _auditSamplingDao.updateMcsAuditSamplingDto(mcsAuditSamplingDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.processData() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.processData() from database." + e.Message, e);
            }
            finally
            {

            }
        }

        /*
         * takes the McsAuditSamplingDto and AuditSelectionIrpDtlsDtos array as input
         * calls aggregationFunction for aggregation of the data
         * updates each AuditSelectionIrpDtlsDto via AuditSelectionIrpDtlsDao
         * sets the maximum and average mileage per vehicle and the mileage status on the sample and updates it
         */
        public void updateAuditSelection(McsAuditSamplingDto mcsAuditSamplingDto, AuditSelectionIrpDtlsVO[] auditSelectionIrpDtlsDtos)
        {
            // Aggregates and saves every detail of the sample, then stores the largest
            // mileage-per-vehicle of any detail and the pooled average on the sample. Every record
            // must be an McsAuditSelectionIrpDtlsDto, since the sums and ratios are read through
            // that type.
            try
            {
                // The running maximum starts at 0, so a sample where no detail has units keeps a
                // maximum of 0.
                decimal maxMileagePerVeh = new decimal();
                // Aggregation runs first so that counts, flags and the last audited year are set
                // before each detail is saved below.
                AuditSelectionIrpDtlsVO[] auditSelectionIrpDtlsDtosTemp = aggregationFunction(mcsAuditSamplingDto, auditSelectionIrpDtlsDtos);
                mcsAuditSamplingDto.setSampleStatInd("M");
                mcsAuditSamplingDto.setSampleStatDt(DateTime.Now);
                mcsAuditSamplingDto.setLastUpdTs(DateTime.Now);
                // Mileage and units are summed over all details, including those with zero units.
                decimal totalMlgForSampleSummary = (decimal)auditSelectionIrpDtlsDtosTemp.Sum(a => ((McsAuditSelectionIrpDtlsDto)a).MlgSum);
                decimal totalUnitForSampleSummary = (decimal)auditSelectionIrpDtlsDtosTemp.Sum(a => ((McsAuditSelectionIrpDtlsDto)a).TotalUnit);
                foreach (AuditSelectionIrpDtlsVO auditSelectionIrpDetailsDto in auditSelectionIrpDtlsDtosTemp)
                {
                    // Keeps the largest MlgSum / TotalUnit, skipping details with no units to
                    // avoid dividing by zero. Example: (100000, 4) gives 25000, (90000, 2) gives
                    // 45000, and (5000, 0) is skipped, so the maximum is 45000. Each detail is
                    // saved in the same pass.
                    maxMileagePerVeh = ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDetailsDto).TotalUnit > 0 && maxMileagePerVeh < (decimal)((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDetailsDto).MlgSum / (decimal)((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDetailsDto).TotalUnit ? (decimal)((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDetailsDto).MlgSum / (decimal)((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDetailsDto).TotalUnit : maxMileagePerVeh;
                    _auditSelectionIrpDtlsDao.updateMcsAuditSelectionIrpDtlsDto(auditSelectionIrpDetailsDto);
                }
                mcsAuditSamplingDto.MaxMilprVeh = maxMileagePerVeh;
                // The average is pooled, total mileage over total units, not a mean of the
                // per-detail ratios. With the example above it is (100000 + 90000 + 5000) / (4 + 2
                // + 0) = 32500. Zero total units give 0.
                mcsAuditSamplingDto.TotalMilprVeh = totalUnitForSampleSummary > decimal.Zero ? totalMlgForSampleSummary / totalUnitForSampleSummary : decimal.Zero;
                // The sample is saved once, after every detail update, carrying status M and both
                // mileage-per-vehicle figures.
                _auditSamplingDao.updateMcsAuditSamplingDto(mcsAuditSamplingDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.updateAuditSelection() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.updateAuditSelection() from database." + e.Message, e);
            }
            finally
            {

            }
        }

        /*
         * Takes the List of FleetDto, McsAuditSamplingDto and WorkStationId as input.
         * skips fleets that are already in the sample.
         * calls convertToAuditIrpDtls to prepare the AuditSelectionIrpDtlsDto based on passed McsAuditSamplingDto and Fleetdto.
         * calls setAuditIrpDtlsMlgQAndSizeF to update value of MlgSum, TotalUnit and SizeF of AuditSelectionIrpDtlsDto.
         * calls convertToAuditIrpMlg to prepare the records of AuditSelectionIrpMlgDto.
         * for fleets with actual mileage inserts the record of MCS_AUDIT_SELECTIONIRP_DTLS and the records of MCS_AUDITSELECTIONIRP_MLG.
         * returns AppErrors.
         */
        public AppErrors addAccount(List<FleetDto> fleetDto, McsAuditSamplingDto samplingDto, string workstationId)
        {
            // Returns an AppErrors that holds either an error message (all fleets already in the
            // sample, or none added) or an application message confirming accounts were added;
            // callers must read the entry to tell which.
            AppErrors appErrors = new AppErrors();
            logger.debug("Entering in AuditSchedulingProcessCommandService.addAccount()");
            List<FleetDto> fleetDtoNewList = new List<FleetDto>();
            try
            {
                string message = "";
                foreach (FleetDto fleet in fleetDto)
                {
                    // A fleet is treated as already present when the sample has any row for its
                    // account, fleet number and expiry year; only fleets with a count of 0 go on.
                    int count = _auditSelectionIrpDtlsDao.getAccCountForSample(fleet.getAccountNbr(), fleet.getFleetNbr(), fleet.getFltExpYear(), samplingDto.getSampleId());
                    if (count == 0)
                    {
                        fleetDtoNewList.Add(fleet);
                    }
                }
                // If every fleet is already in the sample, IRPAUDSEL05 is returned and nothing is
                // inserted.
                if (fleetDtoNewList.Count == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPAUDSEL05));
                    return appErrors;
                }
                foreach (FleetDto fltDto in fleetDtoNewList)
                {
                    AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto = convertToAuditIrpDtls(fltDto, samplingDto, workstationId);
                    // Mileage, units and size must be set before the detail is inserted, and the
                    // expiry year restore in that method keeps the key used by the mileage lookup
                    // below correct.
                    setAuditIrpDtlsMlgQAndSizeF(samplingDto, auditSelectionIrpDtlsDto);
                    AuditSelectionIrpMlgDto[] auditSelIrpMlgDtos = convertToAuditIrpMlg(auditSelectionIrpDtlsDto, workstationId);
                    // Only fleets that have at least one mileage row of type A are saved; any
                    // other fleet is skipped without a message of its own.
                    int mileageCount = auditSelIrpMlgDtos.Where(a => a.MlgTypeInd.Equals("A")).Count();
                    if (mileageCount == 0)
                    {
                        continue;
                    }
                    // The detail row is inserted before its mileage rows, one mileage row per
                    // jurisdiction record built above.
                    _iAuditSelectionIrpDtlsCommandService.insertMcsAuditSelectionIrpDtlsDto(auditSelectionIrpDtlsDto);
                    foreach (AuditSelectionIrpMlgDto auditSelectionIrpMlgDto in auditSelIrpMlgDtos)
                    {
                        _auditSelectionIrpMlgDao.insertAuditSelectionIrpMlgDto(auditSelectionIrpMlgDto);
                    }
                    message += "(" + auditSelectionIrpDtlsDto.getAccountNbr().ToString() + ", " + auditSelectionIrpDtlsDto.getFlNbr().ToString() + ", " + auditSelectionIrpDtlsDto.getFlExpCcyy().ToString() + "), ";
                }
                // If no fleet was inserted, IRPAUDSEL06 is added; otherwise IRPAUDSEL16 is taken
                // from the application messages.
                if (message.Equals("")) appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPAUDSEL06));
                else
                {
                    message = "Accounts Added : " + message;
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPAUDSEL16));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.addAccount() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.addAccount() from database." + e.Message, e);
            }
            finally
            {

            }
            return appErrors;
        }

        /*
         * Takes the List of AuditSelectionIrpDtlsDto and workstation id as input.
         * calls deleteMcsAuditSelectionIrpDtlsDto of AuditSelectionIrpDtlsDao to delete each record of MCS_AUDIT_SELECTIONIRP_DTLS.
         * calls convertToAuditIrpMlg to prepare the records of AuditSelectionIrpMlgDto. 
         * calls deleteAuditSelectionIrpMlgs of AuditSelectionIrpMlgDao to delete each record of MCS_AUDITSELECTIONIRP_MLG.
         * returns AppErrors.
         */
        public AppErrors deleteAuditSelection(List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsList, string workstationId)
        {
            // Each record needs its detail id and sample id, as set by loadSampleData. An
            // exception stops the loop, so records after the failing one are not deleted, and the
            // exception is rethrown wrapped.
            logger.debug("Entering in AuditSchedulingProcessCommandService.deleteAuditSelection()");
            AppErrors appErrors = new AppErrors();
            try
            {
                string message = "";
                for (int i = 0; i < auditSelectionIrpDtlsList.Count; i++)
                {
                    AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto = auditSelectionIrpDtlsList[i];
                    // The detail row is deleted before its mileage rows.
                    _auditSelectionIrpDtlsDao.deleteMcsAuditSelectionIrpDtlsDto(auditSelectionIrpDtlsDto.getDetailId(), auditSelectionIrpDtlsDto.getSampleId());
                    // The mileage keys are rebuilt from the current mileage data for the fleet's
                    // account, fleet number and expiry year, not read back from the saved mileage
                    // rows. Each delete is keyed by sample, account, fleet, expiry year, month and
                    // jurisdiction.
                    AuditSelectionIrpMlgDto[] auditSelIrpMlgDtos = convertToAuditIrpMlg(auditSelectionIrpDtlsDto, workstationId);

                    // A fleet with no current mileage records has only its detail row deleted.
                    if (null != auditSelIrpMlgDtos && auditSelIrpMlgDtos.Length != 0)
                    {
                        for (int j = 0; j < auditSelIrpMlgDtos.Length; j++)
                        {
                            AuditSelectionIrpMlgDto auditSelectionIrpMlgDto = auditSelIrpMlgDtos[j];
                            _auditSelectionIrpMlgDao.deleteAuditSelectionIrpMlgs(auditSelectionIrpMlgDto.getSampleId(), auditSelectionIrpMlgDto.getAccountNbr(), auditSelectionIrpMlgDto.getFlNbr(), auditSelectionIrpMlgDto.getFlExpCcyy(), auditSelectionIrpMlgDto.getFlExpMm(), auditSelectionIrpMlgDto.getJur());
                        }
                    }
                    message += "(" + auditSelectionIrpDtlsDto.getAccountNbr().ToString() + ", " + auditSelectionIrpDtlsDto.getFlNbr().ToString() + ", " + auditSelectionIrpDtlsDto.getFlExpCcyy().ToString() + "), ";
                }
                // The success message IRPAUDSEL15 is added once, after every record has been
                // processed; an empty list also returns it.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPAUDSEL15));
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.deleteAuditSelection() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.deleteAuditSelection() from database." + e.Message, e);
            }
            finally
            {

            }
            return appErrors;
        }

        /*
         * takes the McsAuditSamplingDto as input
         * gets sample size for small, medium and large account              
         */
        private List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccount(McsAuditSamplingDto mcsAuditSamplingDto)
        {
            // All three sample types pass the same arguments (from year, to year, stratification
            // percentage, the sample and its application), and only the DAO method differs.
            // Converting the percentage to int drops any fractional part.
            logger.debug("Entering in AuditSchedulingProcessCommandService.getSmallMediumLargeAccount()");
            try
            {
                List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsDtos = null;
                if (StringUtil.equals(mcsAuditSamplingDto.getSampleType(), "S"))
                {
                    auditSelectionIrpDtlsDtos = _auditSchedulingProcessDao.getSmallMediumLargeAccountForStratification((int)mcsAuditSamplingDto.getFromCcyy(), (int)mcsAuditSamplingDto.getToCcyy(), (int)mcsAuditSamplingDto.getStratificationPerc(), mcsAuditSamplingDto, mcsAuditSamplingDto.getApplication());
                }
                else if (StringUtil.equals(mcsAuditSamplingDto.getSampleType(), "R"))
                {
                    auditSelectionIrpDtlsDtos = _auditSchedulingProcessDao.getSmallMediumLargeAccountForRandom((int)mcsAuditSamplingDto.getFromCcyy(), (int)mcsAuditSamplingDto.getToCcyy(), (int)mcsAuditSamplingDto.getStratificationPerc(), mcsAuditSamplingDto, mcsAuditSamplingDto.getApplication());
                }
                else if (StringUtil.equals(mcsAuditSamplingDto.getSampleType(), "N"))
                {
                    auditSelectionIrpDtlsDtos = _auditSchedulingProcessDao.getSmallMediumLargeAccountForNthRecord((int)mcsAuditSamplingDto.getFromCcyy(), (int)mcsAuditSamplingDto.getToCcyy(), (int)mcsAuditSamplingDto.getStratificationPerc(), mcsAuditSamplingDto, mcsAuditSamplingDto.getApplication());
                }
                // A sample type other than S, R or N returns null; loadSamplingData allows this,
                // but loadSampleData needs a list.
                return auditSelectionIrpDtlsDtos;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.getSmallMediumLargeAccount() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.getSmallMediumLargeAccount() from database." + e.Message, e);
            }
        }

        /*
         * takes the array of MileageDto, sampleId, userId and WorkStationid as input
         * prepares AuditSelectionIrpMlgDto array object and returns the same.
         */
        private AuditSelectionIrpMlgDto[] populateIrpMileageRecords(int sampleId, MileageDto[] mileageDtos, string userId, string workstationId)
        {
            // Maps each mileage record one-to-one, so an empty input gives an empty array. The
            // sample id, user and workstation are the same for every row.
            AuditSelectionIrpMlgDto[] irpMilDtos = new AuditSelectionIrpMlgDto[mileageDtos.Length];
            for (int j = 0; j < mileageDtos.Length; j++)
            {
                irpMilDtos[j] = new AuditSelectionIrpMlgDto();
                irpMilDtos[j].setAccountNbr(mileageDtos[j].getAccountNumber());
                irpMilDtos[j].setSampleId(sampleId);
                irpMilDtos[j].setFlExpCcyy(mileageDtos[j].getFltExpYear());
                irpMilDtos[j].setFlExpMm(mileageDtos[j].getFltExpMonth());
                irpMilDtos[j].setFlNbr(mileageDtos[j].getFleetNumber());
                irpMilDtos[j].setJur(mileageDtos[j].getJur());
                // Convert.ToInt32 throws OverflowException for a value outside the int range, and
                // the caller's catch wraps it.
                irpMilDtos[j].setMlg(Convert.ToInt32(mileageDtos[j].getMileageNumber()));
                irpMilDtos[j].setMlgTypeInd(mileageDtos[j].getMileageType());
                irpMilDtos[j].setPercentage1(mileageDtos[j].getMileagePercentage());
                // The additional-jurisdiction flag is Y when the mileage record has a supplement
                // number above 0, otherwise N.
                irpMilDtos[j].setAddJurF(mileageDtos[j].SuppNumber > 0 ? "Y" : "N");
                irpMilDtos[j].setLastUpdTs(DateTime.Now);
                irpMilDtos[j].setLastUpdUserid(userId);
                irpMilDtos[j].WorkStationId = workstationId;
            }
            return irpMilDtos;
        }

        /*
         * takes the AuditSelectionIrpDtlsDto as input
         * get the mileage records of the fleet
         * then populate the records of IrpMileageRecords
         * return the AuditSelectionIrpMlgDto array   
         */
        private AuditSelectionIrpMlgDto[] convertToAuditIrpMlg(AuditSelectionIrpDtlsVO auditSelDto, string workstationId)
        {
            // The month is not passed to the mileage lookup: rows are selected by account, fleet
            // number and expiry year only.
            MileageDto[] milDtos = _mileageDao.getMileageInformation(auditSelDto.getAccountNbr(), auditSelDto.getFlNbr(), auditSelDto.getFlExpCcyy());
            // The sample id and user come from the detail record, so the detail's sample id must
            // be set before this is called.
            AuditSelectionIrpMlgDto[] irpMilDtos = populateIrpMileageRecords(auditSelDto.getSampleId(), milDtos, auditSelDto.getLastUpdUserid(), workstationId);
            return irpMilDtos;
        }

        /*
         * takes sampleId as input
         * gets the sample, sets its status to report and calls updateMcsAuditSamplingDto of AuditSamplingDao
         */
        public void updateMcsAuditSamplingForReport(int sampleId)
        {
            // Reloads the sample by id instead of taking a DTO, so only the status, status date
            // and update time change, and every other stored value is written back as read.
            logger.debug("Entering in AuditSchedulingProcessCommandService.updateMcsAuditSamplingForReport()");
            try
            {
               
                McsAuditSamplingDto mcsAuditSamplingDto = _auditSamplingDao.getMcsAuditSamplingDto(sampleId);
                mcsAuditSamplingDto.setSampleStatInd("R");
                mcsAuditSamplingDto.setLastUpdTs(DateTime.Now);
                mcsAuditSamplingDto.setSampleStatDt(DateTime.Now);
                _auditSamplingDao.updateMcsAuditSamplingDto(mcsAuditSamplingDto);        
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.updateMcsAuditSamplingForReport() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.updateMcsAuditSamplingForReport() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Saves the passed sample with status T and the current status date, and returns 0.
        /// </summary>
        public int insertAuditTrackingSamples(List<McsAuditTrackingSampleDto> auditTrackingSampleDtos, McsAuditSamplingDto mcsAuditSamplingDto)
        {
            logger.debug("Entering in AuditSchedulingProcessCommandService.insertAuditTrackingSamples()");
            int newSampleId = 0;
            try
            {
                mcsAuditSamplingDto.setSampleStatInd("T");
                mcsAuditSamplingDto.setSampleStatDt(DateTime.Now);
                mcsAuditSamplingDto.setLastUpdTs(DateTime.Now);
                _auditSamplingDao.updateMcsAuditSamplingDto(mcsAuditSamplingDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessCommandService.insertAuditTrackingSamples() ", e);
                throw new Exception("Exception while AuditSchedulingProcessCommandService.insertAuditTrackingSamples() from database." + e.Message, e);
            }
            return newSampleId;
        }
    }
}
