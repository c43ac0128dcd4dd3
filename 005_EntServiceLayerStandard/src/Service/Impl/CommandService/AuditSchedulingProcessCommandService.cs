/*
 * Builds and scores audit samples of accounts and fleets. A sampling header is inserted, candidate
 * detail rows are picked through the scheduling DAO according to the sample type, their mileage is
 * stored, and the rows are later scored against named selection criteria. Scores are written in
 * one of two forms: scheduling results, which come from a forward walk over consecutive yearly
 * rows or from a falling 100, 99.99, ... rank per account size, or calculation details, whose
 * unweighted point is a ratio of per-row counts filled in by aggregationFunction. The header's
 * status indicator is set here to M after aggregation, C after the analysis pass, R for reports
 * and T for tracking. The service keeps no state of its own beyond the injected DAOs and services,
 * and most methods log a failure and then rethrow it wrapped in a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.Impl.QueryService;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Vo.Enterprise;
using NPOI.XSSF.UserModel;
using NPOI.SS.Util;
using NPOI.SS.UserModel;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class AuditSchedulingProcessCommandService : IAuditSchedulingProcessCommandService
    {
        /// <summary>
        /// Shared by every instance. Each method logs an "Entering" debug line, and most also log a
        /// fatal line with the exception before rethrowing it wrapped.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AuditSchedulingProcessCommandService));
        private readonly AuditSchedulingProcessDao _auditSchedulingProcessDao;
        private readonly AuditSelectionIrpMlgDao _auditIrpMlgDao;
        private readonly AuditSelectionCriteriaDao _auditSelectionCriteriaDao;
        private readonly AuditSamplingDao _auditSamplingDao;
        private readonly AuditSelectionIrpDtlsDao _auditSelectionIrpDtlsDao;
        private readonly AuditSelectionCriteriaDtlsDao _auditSelectionCriteriaDtlsDao;
        private readonly AuditSelectionAnalysisDao _auditSelectionAnalysisDao;
        private readonly AuditSelectionCalcDtlsDao _auditSelectionCalcDtlsDao;
        private readonly AuditSelectionMiscellaneousDao _auditSelectionMiscellaneousDao;
        private readonly IAuditSamplingCommandService _auditSamplingCommandService;
        private readonly IAuditSelectionCriteriaDtlsQueryService _auditSelectionCriteriaDtlsQueryService;
        private readonly IAuditSelectionIrpDtlsCommandService _auditSelectionIrpDtlsCommandService;
        private readonly IAuditSchedulingResultCommandService _auditSchedulingResultCommandService;

        /// <summary>
        /// Stores each collaborator exactly as given. The criteria-details query service arrives as
        /// the concrete class and is kept through its interface. Only
        /// processAdditionalJurLessDistance reads criteria details through that service; the other
        /// scorers read them through the DAO.
        /// </summary>
        public AuditSchedulingProcessCommandService(AuditSchedulingProcessDao auditSchedulingProcessDao,
            AuditSelectionIrpMlgDao auditIrpMlgDao,
            AuditSamplingDao auditSamplingDao,
            AuditSelectionCriteriaDao auditSelectionCriteriaDao,
            AuditSelectionIrpDtlsDao auditSelectionIrpDtlsDao,
            AuditSelectionCriteriaDtlsDao auditSelectionCriteriaDtlsDao,
            AuditSelectionAnalysisDao auditSelectionAnalysisDao,
            AuditSelectionCalcDtlsDao auditSelectionCalcDtlsDao,
            AuditSelectionMiscellaneousDao auditSelectionMiscellaneousDao,
            IAuditSamplingCommandService auditSamplingCommandService,
            IAuditSelectionIrpDtlsCommandService auditSelectionIrpDtlsCommandService,
            AuditSelectionCriteriaDtlsQueryService auditSelectionCriteriaDtlsQueryService,
            IAuditSchedulingResultCommandService auditSchedulingResultCommandService)
        {
            _auditSchedulingProcessDao = auditSchedulingProcessDao;
            _auditIrpMlgDao = auditIrpMlgDao;
            _auditSelectionCriteriaDao = auditSelectionCriteriaDao;
            _auditSamplingDao = auditSamplingDao;
            _auditSelectionIrpDtlsDao = auditSelectionIrpDtlsDao;
            _auditSelectionCriteriaDtlsDao = auditSelectionCriteriaDtlsDao;
            _auditSelectionAnalysisDao = auditSelectionAnalysisDao;
            _auditSelectionCalcDtlsDao = auditSelectionCalcDtlsDao;
            _auditSelectionMiscellaneousDao = auditSelectionMiscellaneousDao;
            _auditSelectionIrpDtlsCommandService = auditSelectionIrpDtlsCommandService;
            _auditSamplingCommandService = auditSamplingCommandService;
            _auditSelectionCriteriaDtlsQueryService = auditSelectionCriteriaDtlsQueryService;
            _auditSchedulingResultCommandService = auditSchedulingResultCommandService;
        }

        /// <summary>
        /// Creates a sample from the header's year range and sample type. The header is inserted
        /// only when getSmallMediumLargeAccount finds candidate rows. Each candidate is then
        /// stamped with the new sample id, the user and the workstation, its mileage rows are
        /// inserted, and the detail row itself is inserted. The same header object is returned
        /// either way, so callers tell an empty result from a real sample by its sample id.
        /// </summary>
        public McsAuditSamplingDto loadSamplingData(McsAuditSamplingDto mcsAuditSamplingDto, string WorkStationId)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.loadSamplingData()");
            try
            {
                // -1 is the sample id left on the returned header when no candidates are found and
                // nothing is written.
                int sampleid = -1;
                mcsAuditSamplingDto.setSampleId(sampleid);
                List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsDtos = getSmallMediumLargeAccount(mcsAuditSamplingDto);
                if (auditSelectionIrpDtlsDtos != null && auditSelectionIrpDtlsDtos.Count > 0)
                {
                    // The id returned by the header insert is copied onto the header and onto
                    // every detail row, so each row written below belongs to this sample.
                    sampleid = _auditSamplingCommandService.insertMcsAuditSamplingDto(mcsAuditSamplingDto, WorkStationId);
                    mcsAuditSamplingDto.setSampleId(sampleid);
                    foreach (AuditSelectionIrpDtlsVO dto in auditSelectionIrpDtlsDtos)
                    {
                        dto.setSampleId(sampleid);
                        dto.setLastUpdTs(DateTime.Now);
                        dto.setLastUpdUserid(mcsAuditSamplingDto.getLastUpdUserid());
                        dto.WorkStationId =WorkStationId;
                        // Compared without regard to case, so "irp" also takes the IRP mileage
                        // path. Any other application value, including null, goes to the IFTA path
                        // with a quarter window.
                        if (StringUtil.equalsIgnoreCase(mcsAuditSamplingDto.getApplication(), "IRP"))
                        {
                            _auditIrpMlgDao.insertAuditSelectionIrpMlgDtos(dto);
                        }
                        else
                        {
                            int fromYear = 1;
                            int toYear = 4;
                            // Picks the quarter window. A row in the first year starts at
                            // FromReturnQtr, a row in the last year ends at ToReturnQtr, and any
                            // year in between covers quarters 1 to 4. For a range of 2020 Q3 to
                            // 2021 Q2, the 2020 row gets 3..4 and the 2021 row gets 1..2. When
                            // from and to years are the same, both bounds apply.
                            fromYear = dto.FlExpCcyy.Equals(mcsAuditSamplingDto.FromCcyy) ? mcsAuditSamplingDto.FromReturnQtr : fromYear;
                            toYear = dto.FlExpCcyy.Equals(mcsAuditSamplingDto.ToCcyy) ? mcsAuditSamplingDto.ToReturnQtr : toYear;
                            _auditIrpMlgDao.insertAuditSelectionIrpMlgDtosIfta(dto, fromYear, toYear, mcsAuditSamplingDto.FuelType);
                        }
                        // The detail row is inserted after its mileage rows, once per candidate.
                        _auditSelectionIrpDtlsCommandService.insertMcsAuditSelectionIrpDtlsDto(dto);
                    }
                    // The header is written again after all rows are in, so that fields set on the
                    // DTO since its insert, such as the sample id, are saved.
                    _auditSamplingDao.updateMcsAuditSamplingDto(mcsAuditSamplingDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.loadSamplingData() ", ex);
                // Wraps the failure in a plain Exception whose message appends the original
                // message and keeps the original as InnerException. Nested calls wrap again, so
                // the messages chain outward.
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.loadSamplingData() from database." + ex.Message, ex);
            }
            finally { }

            return mcsAuditSamplingDto;
        }

        /// <summary>
        /// Scores an existing sample into scheduling results. It first ranks accounts by size, then
        /// loads the sample's detail rows and the criteria for the header's application. For each
        /// row whose fleet expiry year equals ToCcyy, it runs every criterion against that row, and
        /// the distance scorers read forward from that row's position.
        /// </summary>
        public void processData(int sampleId)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.processData()");
            long time = DateTime.Now.Millisecond;
            try
            {
                McsAuditSamplingDto samplingDto = _auditSamplingDao.getMcsAuditSamplingDto(sampleId);
                // Size ranking runs before the per-criterion pass and writes its own results,
                // independent of the loop below.
                initializeSmallMediumLargeAccount(samplingDto);
                Dictionary<int, int> analysisDictionary = new Dictionary<int, int>();
                // The list order matters: the distance scorers step forward from index i and
                // expect the earlier-year rows of the same account and fleet to follow right after
                // the ToCcyy row.
                List<AuditSelectionIrpDtlsVO> irpDtls = _auditSelectionIrpDtlsDao.getMcsAuditSelectionIrpDtlsDtos(sampleId);
                // Criteria are loaded per application, so IRP and IFTA samples are scored against
                // different criterion sets.
                List<McsAuditSelectionCriteriaDto> lsCriteriaDtos = _auditSelectionCriteriaDao.getMcsAuditSelectionCriteriaDtos(samplingDto.Application);
                bool isFirst = true;
                for (int i = 0; i < irpDtls.Count; i++)
                {
                    AuditSelectionIrpDtlsVO irpDtlDto = irpDtls[i];
                    // Only the latest-year row of each account and fleet starts a scoring pass.
                    // Rows for earlier years are visited only by the forward walks inside the
                    // scorers.
                    if (irpDtlDto.getFlExpCcyy() == samplingDto.getToCcyy())
                    {
                        for (int j = 0; j < lsCriteriaDtos.Count; j++)
                        {
                            McsAuditSelectionCriteriaDto cdAuditSelectionCriteriaDto = lsCriteriaDtos[j];
                            // Names are matched without regard to case. A criterion whose name
                            // matches none of these branches is not scored here, but it still gets
                            // its analysis id looked up below.
                            if (StringUtil.equalsIgnoreCaseOr(cdAuditSelectionCriteriaDto.getName(), new String[] { "Small Account", "Medium Account", "Large Account" }))
                            {
                                processSmallMediumLargeAccount(cdAuditSelectionCriteriaDto, irpDtlDto.getDetailId(), sampleId);
                            }
                            else if (StringUtil.equalsIgnoreCase(cdAuditSelectionCriteriaDto.getName(), "Identical actual dist"))
                            {
                                // i is passed by value, so the scorer's forward walk does not move
                                // this loop's position.
                                processIdenticalActualDistance(cdAuditSelectionCriteriaDto, samplingDto, irpDtls, i);
                            }
                            else if (StringUtil.equalsIgnoreCase(cdAuditSelectionCriteriaDto.getName(), "Additional jur less dist"))
                            {
                                processAdditionalJurLessDistance(cdAuditSelectionCriteriaDto, samplingDto, irpDtls, i);
                            }
                            else if (StringUtil.equalsIgnoreCase(cdAuditSelectionCriteriaDto.getName(), "Audited recently"))
                            {
                                processAuditedRecently(cdAuditSelectionCriteriaDto, samplingDto, irpDtls, i);
                            }
                            else if (StringUtil.equalsIgnoreCase(cdAuditSelectionCriteriaDto.getName(), "Identical estimated dist"))
                            {
                                processIdenticalEstimatedDistance(cdAuditSelectionCriteriaDto, samplingDto, irpDtls, i);
                            }

                            // The analysis id for each criterion is read from criteria details
                            // once, during the first qualifying row, and cached by criterion id.
                            // Later rows read it from the dictionary instead of querying again.
                            if (isFirst)
                            {
                                McsAuditSelectionCriteriaDtlsDto dtlsDto = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDtlsDto(sampleId, cdAuditSelectionCriteriaDto.getCriteriaId());
                                analysisDictionary.Add(cdAuditSelectionCriteriaDto.getCriteriaId(), dtlsDto.getAnalysisId());
                            }
                            McsAuditSelectionOutputDto outputDto = new McsAuditSelectionOutputDto();
                            outputDto.setAnalysisId(analysisDictionary[cdAuditSelectionCriteriaDto.getCriteriaId()]);
                            outputDto.setDetailId(irpDtlDto.getDetailId());
                            outputDto.setLastUpdTs(DateTime.Now);
                            outputDto.setLastUpdUserid(irpDtlDto.getLastUpdUserid());
                            outputDto.setSampleId(sampleId);
                        }
                        // Cleared only after a qualifying row has been through every criterion, so
                        // the cache is filled from exactly one row.
                        isFirst = false;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.processData() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.processData() from database." + e.Message, e);
            }
            finally { }
        }

        /// <summary>
        /// Creates a sample and its chosen criteria together, then selects and enriches candidate
        /// rows. Every criteria-details entry is stamped with the new sample id before insert. Only
        /// candidates in the requested county, or all candidates when the county is "ALL", are
        /// enriched, inserted and returned. The returned rows carry the detail ids assigned on
        /// insert.
        /// </summary>
        public List<AuditSelectionIrpDtlsVO> loadSampleData(McsAuditSelectionCriteriaDtlsDto[] auditSelectionCriteriaDtlsDtos, McsAuditSamplingDto mcsAuditSamplingDto, string WorkStationId)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.loadSampleData()");
            long time = DateTime.Now.Millisecond;
            List<AuditSelectionIrpDtlsVO> auditSelIrpdtos = new List<AuditSelectionIrpDtlsVO>();
            try
            {
                // The header is inserted before the criteria details, because they need the sample
                // id it returns.
                Int32 sampleId = _auditSamplingCommandService.insertMcsAuditSamplingDto(mcsAuditSamplingDto, WorkStationId);
                for (int i = 0; i < auditSelectionCriteriaDtlsDtos.Length; i++)
                {
                    McsAuditSelectionCriteriaDtlsDto dtlsDto = auditSelectionCriteriaDtlsDtos[i];
                    // Mutates the caller's array entries in place, so after the call they carry
                    // the sample id, user and timestamp.
                    dtlsDto.setSampleId(sampleId);
                    dtlsDto.setLastUpdUserid(mcsAuditSamplingDto.getLastUpdUserid());
                    dtlsDto.setLastUpdTs(DateTime.Now);
                    _auditSelectionCriteriaDtlsDao.insertMcsAuditSelectionCriteriaDtlsDto(dtlsDto);
                }
                // Chooses the stratified, random or nth-record pick according to the header's
                // sample type.
                List<AuditSelectionIrpDtlsVO> irpDtlsDtos = getSmallMediumLargeAccount(mcsAuditSamplingDto);
                for (int i = 0; i < irpDtlsDtos.Count; i++)
                {
                    AuditSelectionIrpDtlsVO irpDtlsDto = irpDtlsDtos[i];
                    // The county check is case-insensitive on both sides. With county "ALL", every
                    // candidate passes. With county "X", only candidates whose county code equals
                    // "x" or "X" pass. Candidates that fail are neither inserted nor returned.
                    if (StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()) || StringUtil.equalsIgnoreCase(irpDtlsDto.getCntyCd(), mcsAuditSamplingDto.getCntyCd()))
                    {
                        // Each put* call returns the DTO to use from then on, so the result is
                        // reassigned before the next call. The four enrichments run in this fixed
                        // order.
                        irpDtlsDto = _auditSchedulingProcessDao.putFleetDetails(irpDtlsDto);
                        irpDtlsDto = _auditSchedulingProcessDao.putMileageDetails(irpDtlsDto);
                        irpDtlsDto = _auditSchedulingProcessDao.putVehicleDetails(irpDtlsDto);
                        irpDtlsDto = _auditSchedulingProcessDao.putSupplementDetails(irpDtlsDto);
                        irpDtlsDto.setSampleId(sampleId);
                        // Rows chosen through this path are marked with selection flag "Y" before
                        // insert.
                        irpDtlsDto.setSelectionF("Y");
                        irpDtlsDto.setLastUpdUserid(mcsAuditSamplingDto.getLastUpdUserid());
                        irpDtlsDto.setLastUpdTs(DateTime.Now);
                        // The detail id generated on insert is written back onto the row, so
                        // callers can refer to it in later updates or deletes.
                        int detailId = _auditSelectionIrpDtlsCommandService.insertMcsAuditSelectionIrpDtlsDto(irpDtlsDto);
                        irpDtlsDto.setDetailId(detailId);
                        auditSelIrpdtos.Add(irpDtlsDto);
                    }

                }
                return auditSelIrpdtos;

            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.loadSampleData() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.loadSampleData() from database." + e.Message, e);
            }
            finally { }

        }


        /// <summary>
        /// Scores how far the last audit year is from the sample's last year, as minus the absolute
        /// gap. Last audited 2018 with ToCcyy 2021 gives -3. Last audited 2023 gives -(2023-2021) =
        /// -2. A year equal to ToCcyy gives 0, and so does a last audited year of 0, which stands
        /// for no recorded audit.
        /// </summary>
        private double unWgtPtForAuditedRecently(McsAuditSamplingDto mcsAuditSamplingDto, AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtForAuditedRecently()");
            double unWgtPt = 0.0;
            try
            {

                // A zero year skips the subtraction and leaves the score at 0.0.
                if (auditSelectionIrpDtlsDto.getLastAuditedCcyy() == 0)
                {

                }
                else
                    if ((Convert.ToInt32(auditSelectionIrpDtlsDto.getLastAuditedCcyy()) - mcsAuditSamplingDto.getToCcyy()) > 0)
                    {
                        unWgtPt = (Convert.ToInt32(auditSelectionIrpDtlsDto.getLastAuditedCcyy()) - mcsAuditSamplingDto.getToCcyy()) * -1.0;
                    }
                    else
                    {
                        unWgtPt = Convert.ToInt32(auditSelectionIrpDtlsDto.getLastAuditedCcyy()) - mcsAuditSamplingDto.getToCcyy();
                    }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtForAuditedRecently() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtForAuditedRecently() from database." + e.Message, e);
            }
            return unWgtPt;
        }

        /// <summary>
        /// Adds one score step for a qualifying year: toYr - FlExpCcyy + 1. Callers pass ToCcyy as
        /// toYr, so a row in the last year adds 1 and each earlier year adds one more. With ToCcyy
        /// 2021, rows for 2021, 2020 and 2019 add 1, 2 and 3.
        /// </summary>
        private double unWgtPtForAdditionalJurLessDistance(double unWgtPt, int toYr, AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDtoTemp)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtForAdditionalJurLessDistance()");
            try
            {
                unWgtPt += toYr - auditSelectionIrpDtlsDtoTemp.getFlExpCcyy() + 1;
                return unWgtPt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtForAdditionalJurLessDistance() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtForAdditionalJurLessDistance() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Same step as the additional-jurisdiction case: adds ToCcyy - FlExpCcyy + 1, as passed by
        /// the caller, to the running total, so qualifying rows further back in time add more.
        /// </summary>
        private double unWgtPtForIdenticalActualDistance(double unWgtPt, int toYr, AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDtoTemp)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtForIdenticalActualDistance()");
            try
            {
                unWgtPt += toYr - auditSelectionIrpDtlsDtoTemp.getFlExpCcyy() + 1;
                return unWgtPt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtForIdenticalActualDistance() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtForIdenticalActualDistance() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Same step again: adds toYr - FlExpCcyy + 1. With toYr 2021 and a 2020 row, it adds 2.
        /// </summary>
        private double unWgtPtForIdenticalEstimatedDistance(double unWgtPt, int toYr, AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDtoTemp)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtForIdenticalEstimatedDistance()");
            try
            {
                unWgtPt += toYr - auditSelectionIrpDtlsDtoTemp.getFlExpCcyy() + 1;
                return unWgtPt;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtForIdenticalEstimatedDistance() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtForIdenticalEstimatedDistance() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Produces the next rank in a falling sequence. The Double.MaxValue sentinel maps to 100,
        /// and every later call subtracts 0.01. Starting from the sentinel, successive calls give
        /// 100, 99.99, 99.98 and so on, so earlier rows in a size group rank higher.
        /// </summary>
        private double unWgtPtForSmallMediumLarge(double unWgtPoint)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtForSmallMediumLarge()");
            double len = 0.01;
            try
            {
                // Double.MaxValue is the starting value that initializeSmallMediumLargeAccount
                // passes in, so the first ranked row always gets 100.
                if (unWgtPoint == Double.MaxValue)
                {
                    return 100;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtForSmallMediumLarge() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtForSmallMediumLarge() from database." + e.Message, e);
            }
            return unWgtPoint - len;
        }

        /// <summary>
        /// Scores the "Identical estimated dist" criterion for the row at index i. It walks forward
        /// over up to ToCcyy - FromCcyy + 1 consecutive rows of the same account and fleet, and
        /// adds a year-based step for each row whose current estimated mileage does not exceed the
        /// earlier figure. It then writes one scheduling result whose weighted point is the sum
        /// times the criterion's weight for this sample.
        /// </summary>
        private void processIdenticalEstimatedDistance(McsAuditSelectionCriteriaDto cdAuditSelectionCriteriaDto,
            McsAuditSamplingDto mcsAuditSamplingDto,
                    List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsDtos, int i)
        {

            logger.debug("Entering in AuditSchedulingProcessServiceImpl.processIdenticalEstimatedDistance()");
            try
            {
                // The weight comes from the criteria details saved for this sample and criterion,
                // looked up by sample id and criterion id.
                McsAuditSelectionCriteriaDtlsDto auditSelectionCriteriaDtlsDto = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDtlsDto(mcsAuditSamplingDto.getSampleId(), cdAuditSelectionCriteriaDto.getCriteriaId());
                AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDtoTemp = auditSelectionIrpDtlsDtos[i];
                double unWgtPt = 0;
                // toYr holds FromCcyy and ItrCount holds ToCcyy. Only ItrCount is passed on as the
                // step's year, and the two together set the walk length.
                int toYr = mcsAuditSamplingDto.getFromCcyy();
                int ItrCount = mcsAuditSamplingDto.getToCcyy();
                // Walk length is ToCcyy - FromCcyy + 1. A range of 2019 to 2021 visits at most 3
                // rows: i, i+1 and i+2. Both k and i advance on each pass.
                for (int k = 0; k < ItrCount - toYr + 1; k++, i++)
                {
                    AuditSelectionIrpDtlsVO dto = auditSelectionIrpDtlsDtos[i];
                    // From the second row on, the walk stops as soon as the account number or
                    // fleet number differs from the starting row, so rows of a neighbouring fleet
                    // are never counted.
                    if (k != 0 && (dto.getAccountNbr() != auditSelectionIrpDtlsDtoTemp.getAccountNbr() || dto.getFlNbr() != auditSelectionIrpDtlsDtoTemp.getFlNbr()))
                    {
                        break;
                    }
                    // A row qualifies when MlgE1Q + MlgE2Q is not greater than MlgE1BeforeCnt +
                    // MlgE2BeforeCnt. For example, 10 + 5 against 8 + 7 qualifies, because 15 is
                    // not greater than 15.
                    if (!((dto.MlgE1Q + dto.MlgE2Q) > dto.MlgE1BeforeCnt + dto.MlgE2BeforeCnt))
                    {
                        unWgtPt = unWgtPtForIdenticalEstimatedDistance(unWgtPt, ItrCount, dto);
                    }
                    // Stops after the last row in the list, so the walk never reads past the end
                    // even when fewer yearly rows follow than the range allows.
                    if (auditSelectionIrpDtlsDtos.Count == (i + 1))
                    {
                        break;
                    }
                }
                McsAuditSchedulingResultDto mcsAuditSchedulingResultDto = new McsAuditSchedulingResultDto();
                mcsAuditSchedulingResultDto.setCriteriaId(cdAuditSelectionCriteriaDto.getCriteriaId());
                // The double total is converted to decimal before weighting, so the weighted point
                // is computed in decimal arithmetic.
                mcsAuditSchedulingResultDto.UnWgtPoint = (decimal)unWgtPt;
                // Weighted point = unweighted point × Wgt. A total of 6 with weight 2.5 stores 15.
                mcsAuditSchedulingResultDto.setWgtPoint(mcsAuditSchedulingResultDto.getUnWgtPoint() * auditSelectionCriteriaDtlsDto.Wgt);
                mcsAuditSchedulingResultDto.setDetailId(auditSelectionIrpDtlsDtoTemp.getDetailId());
                mcsAuditSchedulingResultDto.setLastUpdUserid(auditSelectionIrpDtlsDtoTemp.getLastUpdUserid());
                mcsAuditSchedulingResultDto.setLastUpdTs(DateTime.Now);
                _auditSchedulingResultCommandService.insertMcsAuditSchedulingResultDto(mcsAuditSchedulingResultDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.processIdenticalEstimatedDistance() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.processIdenticalEstimatedDistance() from database." + e.Message, e);
            }
        }
        /// <summary>
        /// Scores the "Audited recently" criterion for the row at index i alone, with no forward
        /// walk, and writes one weighted scheduling result for that row's detail id.
        /// </summary>
        private void processAuditedRecently(McsAuditSelectionCriteriaDto cdAuditSelectionCriteriaDto,
             McsAuditSamplingDto mcsAuditSamplingDto,
                     List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsDtos, int i)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.processAuditedRecently()");
            try
            {
                McsAuditSelectionCriteriaDtlsDto auditSelectionCriteriaDtlsDto = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDtlsDto(mcsAuditSamplingDto.getSampleId(), cdAuditSelectionCriteriaDto.getCriteriaId());
                AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDtoTemp = auditSelectionIrpDtlsDtos[i];
                double unWgtPt = 0;
                // The score is minus the gap between the row's last audited year and ToCcyy, or 0
                // when no audit year is recorded.
                unWgtPt = unWgtPtForAuditedRecently(mcsAuditSamplingDto, auditSelectionIrpDtlsDtoTemp);
                McsAuditSchedulingResultDto mcsAuditSchedulingResultDto = new McsAuditSchedulingResultDto();
                mcsAuditSchedulingResultDto.setCriteriaId(cdAuditSelectionCriteriaDto.getCriteriaId());
                mcsAuditSchedulingResultDto.setUnWgtPoint((decimal)unWgtPt);
                // Weighted point = score × weight. A score of -3 with weight 2 stores -6.
                mcsAuditSchedulingResultDto.setWgtPoint(mcsAuditSchedulingResultDto.getUnWgtPoint() * auditSelectionCriteriaDtlsDto.getWgt());
                mcsAuditSchedulingResultDto.setDetailId(auditSelectionIrpDtlsDtoTemp.getDetailId());
                mcsAuditSchedulingResultDto.setLastUpdUserid(auditSelectionIrpDtlsDtoTemp.getLastUpdUserid());
                mcsAuditSchedulingResultDto.setLastUpdTs(DateTime.Now);
                _auditSchedulingResultCommandService.insertMcsAuditSchedulingResultDto(mcsAuditSchedulingResultDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.processAuditedRecently() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.processAuditedRecently() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Scores the "Additional jur less dist" criterion with the same bounded forward walk as
        /// the other distance scorers. A year qualifies when total mileage across the A, E1 and E2
        /// types did not rise above the earlier figure while the jurisdiction count did not fall.
        /// </summary>
        private void processAdditionalJurLessDistance(McsAuditSelectionCriteriaDto cdAuditSelectionCriteriaDto,
              McsAuditSamplingDto mcsAuditSamplingDto,
                      List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsDtos, int i)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.processAdditionalJurLessDistance()");
            try
            {
                // Weight lookup here goes through the query service rather than the DAO, keyed by
                // sample id and criterion id.
                McsAuditSelectionCriteriaDtlsDto auditSelectionCriteriaDtlsDto = _auditSelectionCriteriaDtlsQueryService.getMcsAuditSelectionCriteriaDtlsDto(mcsAuditSamplingDto.getSampleId(), cdAuditSelectionCriteriaDto.getCriteriaId());
                AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDtoTemp = auditSelectionIrpDtlsDtos[i];
                double unWgtPt = 0;
                int toYr = mcsAuditSamplingDto.getFromCcyy();
                int ItrCount = mcsAuditSamplingDto.getToCcyy();
                // Same bound as the other scorers: at most ToCcyy - FromCcyy + 1 rows, starting at
                // i.
                for (int k = 0; k < ItrCount - toYr + 1; k++, i++)
                {
                    AuditSelectionIrpDtlsVO dto = auditSelectionIrpDtlsDtos[i];
                    if (k != 0 && (dto.getAccountNbr() != auditSelectionIrpDtlsDtoTemp.getAccountNbr() || dto.getFlNbr() != auditSelectionIrpDtlsDtoTemp.getFlNbr()))
                    {
                        break;
                    }
                    // Current mileage summed over the three mileage types: actual (A) plus the two
                    // estimated types (E1, E2).
                    double mlgQ = dto.MlgAQ + dto.MlgE1Q + dto.MlgE2Q;
                    double mlgBeforeCnt = dto.MlgABeforeCnt + dto.MlgE1BeforeCnt + dto.MlgE2BeforeCnt;
                    double totalJurCnt = dto.TotalAJurCnt + dto.TotalE1JurCnt + dto.TotalE2JurCnt;
                    // Earlier jurisdiction count summed over the same three types, for comparison
                    // with totalJurCnt.
                    double tatalJurBeforeCnt = dto.TotalAJurBeforeCnt + dto.TotalE1JurBeforeCnt + dto.TotalE2JurBeforeCnt;
                    // Both conditions must hold. For example, mileage 900 against 1000 earlier and
                    // jurisdictions 6 against 5 earlier qualifies. Mileage 1100 against 1000 does
                    // not, whatever the jurisdiction counts.
                    if (mlgQ <= mlgBeforeCnt  && totalJurCnt >= tatalJurBeforeCnt)
                    {
                        unWgtPt = unWgtPtForAdditionalJurLessDistance(unWgtPt, ItrCount, dto);
                    }
                    if (auditSelectionIrpDtlsDtos.Count == (i + 1))
                    {
                        break;
                    }
                }
                McsAuditSchedulingResultDto mcsAuditSchedulingResultDto = new McsAuditSchedulingResultDto();
                mcsAuditSchedulingResultDto.setCriteriaId(cdAuditSelectionCriteriaDto.getCriteriaId());
                mcsAuditSchedulingResultDto.setUnWgtPoint((decimal)unWgtPt);
                mcsAuditSchedulingResultDto.setWgtPoint(mcsAuditSchedulingResultDto.getUnWgtPoint() * auditSelectionCriteriaDtlsDto.getWgt());
                mcsAuditSchedulingResultDto.setDetailId(auditSelectionIrpDtlsDtoTemp.getDetailId());
                mcsAuditSchedulingResultDto.setLastUpdUserid(auditSelectionIrpDtlsDtoTemp.getLastUpdUserid());
                mcsAuditSchedulingResultDto.setLastUpdTs(DateTime.Now);
                _auditSchedulingResultCommandService.insertMcsAuditSchedulingResultDto(mcsAuditSchedulingResultDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.processAdditionalJurLessDistance() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.processAdditionalJurLessDistance() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Scores the "Identical actual dist" criterion with the same forward walk. Only
        /// actual-type mileage is compared: a year qualifies when MlgAQ is not above MlgABeforeCnt.
        /// </summary>
        private void processIdenticalActualDistance(McsAuditSelectionCriteriaDto cdAuditSelectionCriteriaDto,
            McsAuditSamplingDto mcsAuditSamplingDto,
                    List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsDtos, int i)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.processIdenticalActualDistance()");
            try
            {
                McsAuditSelectionCriteriaDtlsDto auditSelectionCriteriaDtlsDto = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDtlsDto(mcsAuditSamplingDto.getSampleId(), cdAuditSelectionCriteriaDto.getCriteriaId());
                AuditSelectionIrpDtlsVO auditSelectionIrpDtlsTemp = auditSelectionIrpDtlsDtos[i];
                double unWgtPt = 0;
                int toYr = mcsAuditSamplingDto.getFromCcyy();
                int ItrCount = mcsAuditSamplingDto.getToCcyy();
                for (int k = 0; k < ItrCount - toYr + 1; k++, i++)
                {
                    AuditSelectionIrpDtlsVO dto = auditSelectionIrpDtlsDtos[i];
                    if (k != 0 && (dto.getAccountNbr() != auditSelectionIrpDtlsTemp.getAccountNbr() || dto.getFlNbr() != auditSelectionIrpDtlsTemp.getFlNbr()))
                    {
                        break;
                    }
                    // Equal values qualify, so MlgAQ 500 with MlgABeforeCnt 500 adds a step.
                    if (!((dto.MlgAQ) > dto.MlgABeforeCnt))
                    {
                        unWgtPt = unWgtPtForIdenticalActualDistance(unWgtPt, ItrCount, dto);
                    }
                    if (auditSelectionIrpDtlsDtos.Count == (i + 1))
                    {
                        break;
                    }
                }
                McsAuditSchedulingResultDto mcsAuditSchedulingResultDto = new McsAuditSchedulingResultDto();
                mcsAuditSchedulingResultDto.setCriteriaId(cdAuditSelectionCriteriaDto.getCriteriaId());
                mcsAuditSchedulingResultDto.setUnWgtPoint((decimal)unWgtPt);
                // Weighted point = summed unweighted point × this sample's weight for the
                // criterion.
                mcsAuditSchedulingResultDto.setWgtPoint(mcsAuditSchedulingResultDto.getUnWgtPoint() * auditSelectionCriteriaDtlsDto.getWgt());
                mcsAuditSchedulingResultDto.setDetailId(auditSelectionIrpDtlsTemp.getDetailId());
                mcsAuditSchedulingResultDto.setLastUpdUserid(auditSelectionIrpDtlsTemp.getLastUpdUserid());
                mcsAuditSchedulingResultDto.setLastUpdTs(DateTime.Now);
                _auditSchedulingResultCommandService.insertMcsAuditSchedulingResultDto(mcsAuditSchedulingResultDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.processIdenticalActualDistance() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.processIdenticalActualDistance() from database." + e.Message, e);
            }
        }

        private void processSmallMediumLargeAccount(McsAuditSelectionCriteriaDto cdAuditSelectionCriteriaDto, int detailId, int sampleId)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.processSmallMediumLargeAccount()");
            try
            {
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.processSmallMediumLargeAccount() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.processSmallMediumLargeAccount() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Writes a rank-based scheduling result for every latest-year row in each size group. The
        /// groups are taken in order small, medium, large, and each is tied to the criterion named
        /// "Small Account", "Medium Account" or "Large Account" for the header's application.
        /// </summary>
        private void initializeSmallMediumLargeAccount(McsAuditSamplingDto mcsAuditSamplingDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.initializeSmallMediumLargeAccount()");
            try
            {
                string[] criterias = { "S", "M", "L" };
                List<McsAuditSelectionCriteriaDto> list = _auditSelectionCriteriaDao.getMcsAuditSelectionCriteriaDtos(mcsAuditSamplingDto.Application);
                int sId = 0;
                int mId = 0;
                int lId = 0;
                // Finds the criterion id for each size by name, without regard to case. A size
                // whose criterion is absent keeps id 0, and its results are written with criterion
                // id 0.
                for (int i = 0; i < list.Count; i++)
                {
                    McsAuditSelectionCriteriaDto cdAuditSelectionCriteriaDto = list[i];
                    if (StringUtil.equalsIgnoreCase(cdAuditSelectionCriteriaDto.getName(), "Small Account"))
                    {
                        sId = cdAuditSelectionCriteriaDto.getCriteriaId();
                    }
                    else if (StringUtil.equalsIgnoreCase(cdAuditSelectionCriteriaDto.getName(), "Medium Account"))
                    {
                        mId = cdAuditSelectionCriteriaDto.getCriteriaId();
                    }
                    else if (StringUtil.equalsIgnoreCase(cdAuditSelectionCriteriaDto.getName(), "Large Account"))
                    {
                        lId = cdAuditSelectionCriteriaDto.getCriteriaId();
                    }
                }
                for (int i = 0; i < criterias.Length; i++)
                {
                    string criteriaFor = criterias[i];
                    int criteriaId = 0;
                    if (StringUtil.equalsIgnoreCase(criteriaFor, "S"))
                    {
                        criteriaId = sId;
                    }
                    else if (StringUtil.equalsIgnoreCase(criteriaFor, "M"))
                    {
                        criteriaId = mId;
                    }
                    else if (StringUtil.equalsIgnoreCase(criteriaFor, "L"))
                    {
                        criteriaId = lId;
                    }
                    // Rows are fetched per size code ("S", "M" or "L") for this sample. These are
                    // the size flags set by setAuditIrpDtlsMlgQAndSizeF.
                    List<AuditSelectionIrpDtlsVO> irpDtls = _auditSelectionIrpDtlsDao.getMcsAuditSelectionIrpDtlsDtos(mcsAuditSamplingDto.getSampleId(), criteriaFor);
                    // The rank restarts for each size group, so the first qualifying row of every
                    // group gets 100.
                    double unWgtPt = Double.MaxValue;

                    for (int j = 0; j < irpDtls.Count; j++)
                    {
                        AuditSelectionIrpDtlsVO irpDtlDto = irpDtls[j];
                        // Only rows whose expiry year equals ToCcyy take a rank, so earlier-year
                        // rows neither get a result nor lower the next row's rank.
                        if (irpDtlDto.getFlExpCcyy() == mcsAuditSamplingDto.getToCcyy())
                        {
                            unWgtPt = unWgtPtForSmallMediumLarge(unWgtPt);
                            McsAuditSchedulingResultDto mcsAuditSchedulingResultDto = new McsAuditSchedulingResultDto();
                            mcsAuditSchedulingResultDto.setCriteriaId(criteriaId);
                            mcsAuditSchedulingResultDto.setUnWgtPoint((decimal)unWgtPt);
                            // The weighted point is left at 0 for size results; only the
                            // unweighted rank carries the score.
                            mcsAuditSchedulingResultDto.setWgtPoint(0);
                            mcsAuditSchedulingResultDto.setDetailId(irpDtlDto.getDetailId());
                            mcsAuditSchedulingResultDto.setLastUpdUserid(irpDtlDto.getLastUpdUserid());
                            mcsAuditSchedulingResultDto.setLastUpdTs(DateTime.Now);
                            _auditSchedulingResultCommandService.insertMcsAuditSchedulingResultDto(mcsAuditSchedulingResultDto);
                           
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.initializeSmallMediumLargeAccount() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.initializeSmallMediumLargeAccount() from database." + e.Message, e);
            }
        }
        private void addToAuditSelIrpDtos(List<AuditSelectionIrpDtlsVO> auditSelIrpdtos,int accountNbr,short fleetNo ,short fleetExpCcYy, AuditSelectionIrpDtlsVO irpDtlsDto)
        {
            // Get all fleetDetails based on accountNbr and fleetNo for the latest year. Add all these to the list auditSelIrpdtos.
            FleetDto[] fleetDtos = _auditSelectionMiscellaneousDao.getFleetDtoForMaxYear(accountNbr, fleetNo, fleetExpCcYy, 0, "ACCOUNT_NBR", SortDirection.ASCENDING);
            foreach (FleetDto fleetDto in fleetDtos)
            {
                AuditSelectionIrpDtlsVO dto = irpDtlsDto;
                dto.setFlNbr(fleetDto.getFleetNbr());
                auditSelIrpdtos.Add(dto);
            }
        }

        /// <summary>
        /// Stamps each criteria-details entry with the header's sample id, the user, the analysis
        /// id and the workstation, then inserts them one by one. The analysis row must already
        /// exist so the id is valid.
        /// </summary>
        private void insertIntoAuditSelectionCriteria(McsAuditSelectionCriteriaDtlsDto[] auditSelectionCriteriaDtlsDtos, McsAuditSamplingDto mcsAuditSamplingDto,  AuditSelectionAnalysisDto analysisDto, string WorkstationId)
        {
            Int32 sampleId = mcsAuditSamplingDto.getSampleId();
            for (int j = 0; j < auditSelectionCriteriaDtlsDtos.Length; j++)
            {
                McsAuditSelectionCriteriaDtlsDto dtlsDto = auditSelectionCriteriaDtlsDtos[j];
                dtlsDto.setSampleId(sampleId);
                dtlsDto.setLastUpdUserid(mcsAuditSamplingDto.getLastUpdUserid());
                dtlsDto.setLastUpdTs(DateTime.Now);
                dtlsDto.setAnalysisId(analysisDto.getAnalysisId());
                dtlsDto.WorkStationId = WorkstationId;
                _auditSelectionCriteriaDtlsDao.insertMcsAuditSelectionCriteriaDtlsDto(dtlsDto);
            }
        }

        /// <summary>
        /// Computes one calculation-detail row for a criterion and a detail row. The unweighted
        /// point is chosen by exact, case-sensitive criterion name, and it stays 0 when the weight
        /// is not positive or no name matches. The weighted point is unweighted × weight, and both
        /// are inserted through convertToAuditCalculationDto.
        /// </summary>
        private void processCriteriaWeightage(McsAuditSelectionCriteriaDto cdAuditSelectionCriteriaDto,
            McsAuditSamplingDto mcsAuditSamplingDto,
                    AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto, long analysisid)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.processCriteriaWeightage()");
            try
            {
                McsAuditSelectionCriteriaDtlsDto auditSelectionCriteriaDtlsDto = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDtlsDto(cdAuditSelectionCriteriaDto.getCriteriaId(), mcsAuditSamplingDto.getSampleId());
                double dUnWgtPoint = 0.00;
                double dWgtPoint = 0.00;
                /* this will check the wgt of critria . if more than 0 it will process critria weightage
                 * */
                if (auditSelectionCriteriaDtlsDto.Wgt > 0)
                {
                    // Unlike processData, these names are compared with case, so "identical actual
                    // dist" would not match "Identical Actual Dist".
                    if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Identical Actual Dist"))
                        dUnWgtPoint = unWgtPtForIdenticalActualDistance(auditSelectionIrpDtlsDto);
                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Identical Estimated Dist"))
                        dUnWgtPoint = unWgtPtIdenticalEstimatedDistanceWithPrevYear(auditSelectionIrpDtlsDto);
                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Audited Recently"))
                        dUnWgtPoint = unWgtPtAuditedYear(auditSelectionIrpDtlsDto);
                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Mil div by 5"))
                        dUnWgtPoint = unWgtPtMileageDivisibleBy5(auditSelectionIrpDtlsDto);
                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Mil div by 10"))
                        dUnWgtPoint = unWgtPtMileageDivisibleBy10(auditSelectionIrpDtlsDto);
                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Mil div by 100"))
                        dUnWgtPoint = unWgtPtMileageDivisibleBy100(auditSelectionIrpDtlsDto);
                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Per div by 100"))
                        dUnWgtPoint = unWgtPtPercentageDivisibleBy100(auditSelectionIrpDtlsDto);
                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Same Juris"))
                        dUnWgtPoint = unWgtPtsameAddJurcnt(auditSelectionIrpDtlsDto);
                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Add Jur 10 percent"))
                        dUnWgtPoint = unWgtPtAddJurcntvariance(auditSelectionIrpDtlsDto);
                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Act Mil equals Est Mil"))
                        dUnWgtPoint = unWgtPtsameEstmil(auditSelectionIrpDtlsDto);
                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "Flt with unit and IF mil"))
                        dUnWgtPoint = (auditSelectionIrpDtlsDto.getSelectionF().Equals("Y")) ? 1 : 0;
                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "mileage per veh ratio"))
                    {
                        // Average mileage per vehicle for this row: MlgSum / TotalUnit, or 0 when
                        // the row has no units. 1000 miles over 2 units gives 500.
                        decimal trxsum = ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).TotalUnit > 0 ? (decimal)((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).MlgSum / ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).TotalUnit : 0;
                        // Distance of the row's ratio from the sample average, scaled by the
                        // sample maximum: |trxsum - TotalMilprVeh| / MaxMilprVeh. With 500, an
                        // average of 480 and a maximum of 500, this gives 0.04. A maximum of 0
                        // gives 0. Both sample figures are set by updateAuditSelection.
                        dUnWgtPoint = mcsAuditSamplingDto.MaxMilprVeh > 0 ? (double)((Math.Abs((trxsum - mcsAuditSamplingDto.TotalMilprVeh))) / mcsAuditSamplingDto.MaxMilprVeh) : (double)0;
                    }
                    else if (StringUtil.equals(cdAuditSelectionCriteriaDto.getName(), "base jur % less"))
                        dUnWgtPoint = ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).getBasePercentLowerF().Equals("Y") ? 1 : 0;
                }

                // Computed even when the weight is not positive, in which case the unweighted
                // point is 0 and so the weighted point is 0 too.
                dWgtPoint = dUnWgtPoint * (double)auditSelectionCriteriaDtlsDto.Wgt;
                if (dUnWgtPoint > 0)
                    logger.debug("AuditSchedulingProcessServiceImpl.processCriteriaWeightage() : This must have some value");
                // Every call inserts one calculation row, including rows whose points are both
                // zero.
                McsAuditSelectionCalcDtlsDto mcsAuditSelectionCalcDtlsDto = convertToAuditCalculationDto(cdAuditSelectionCriteriaDto, auditSelectionCriteriaDtlsDto, auditSelectionIrpDtlsDto, dUnWgtPoint, dWgtPoint,mcsAuditSamplingDto);
                _auditSelectionCalcDtlsDao.insertMcsAuditSelectionCalcDtlsDto(mcsAuditSelectionCalcDtlsDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.processCriteriaWeightage() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.processCriteriaWeightage() from database." + e.Message, e);
            }


        }

        /// <summary>
        /// Ratio of actual-type jurisdictions matching the previous year to this year's actual-type
        /// jurisdictions. For example, 3 matches out of 4 gives 0.75. A zero denominator gives 0
        /// instead of dividing.
        /// </summary>
        private double unWgtPtForIdenticalActualDistance(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtForIdenticalActualDistance()");
            try
            {
                double dPoint = 0.00;
                double TotalPreYrMtchCnt = auditSelectionIrpDtlsDto.getPrevYrAJurMtchCnt();
                double TotalYrMtchCnt = auditSelectionIrpDtlsDto.getTotalYrAJurCnt();
                if (TotalYrMtchCnt == 0) dPoint = 0.00;
                else dPoint = TotalPreYrMtchCnt / TotalYrMtchCnt;
                return dPoint;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtForIdenticalActualDistance() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtForIdenticalActualDistance() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Same ratio for the estimated types, with E1 and E2 summed on both sides. For example, (2
        /// + 1) matches over (4 + 2) jurisdictions gives 0.5. A zero denominator gives 0.
        /// </summary>
        private double unWgtPtIdenticalEstimatedDistanceWithPrevYear(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtIdenticalEstimatedDistanceWithPrevYear()");
            try
            {
                double dPoint = 0.00;
                double totalPreYrE2JurMtchCnt = auditSelectionIrpDtlsDto.getPrevYrE1JurMtchCnt() +
                        auditSelectionIrpDtlsDto.getPrevYrE2JurMtchCnt();
                double totalYrE2JurMtchCnt = auditSelectionIrpDtlsDto.getTotalYrE1JurCnt() +
                        auditSelectionIrpDtlsDto.getTotalYrE2JurCnt();
                if (totalYrE2JurMtchCnt == 0) dPoint = 0.00;
                else dPoint = totalPreYrE2JurMtchCnt / totalYrE2JurMtchCnt;
                return dPoint;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtIdenticalEstimatedDistanceWithPrevYear() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtIdenticalEstimatedDistanceWithPrevYear() from database." + e.Message, e);
            }
        }

        private double unWgtPtAuditedYear(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtAuditedYear()");
            try
            {
                double dPoint = 0.00;
                return dPoint;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtAuditedYear() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtAuditedYear() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Share of jurisdictions whose mileage is counted as divisible by 5: TotalMd5JurCnt /
        /// TotalJurCnt. For example, 2 of 8 gives 0.25, and 0 jurisdictions gives 0.
        /// </summary>
        private double unWgtPtMileageDivisibleBy5(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtMileageDivisibleBy5()");
            try
            {
                double dPoint = 0.00;
                double MileageDiv5Cnt = auditSelectionIrpDtlsDto.getTotalMd5JurCnt();
                double totalMLGCnt = auditSelectionIrpDtlsDto.getTotalJurCnt();
                if (totalMLGCnt == 0) dPoint = 0.00;
                else dPoint = MileageDiv5Cnt / totalMLGCnt;
                return dPoint;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtMileageDivisibleBy5() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtMileageDivisibleBy5() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Share counted as divisible by 10: TotalMd10JurCnt / TotalJurCnt, or 0 when there are no
        /// jurisdictions.
        /// </summary>
        private double unWgtPtMileageDivisibleBy10(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtMileageDivisibleBy10()");
            try
            {
                double dPoint = 0.00;
                double milageDiv10Cnt = auditSelectionIrpDtlsDto.getTotalMd10JurCnt();
                double totalMilageCnt = auditSelectionIrpDtlsDto.getTotalJurCnt();
                if (totalMilageCnt == 0) dPoint = 0.00;
                else dPoint = milageDiv10Cnt / totalMilageCnt;
                return dPoint;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtMileageDivisibleBy10() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtMileageDivisibleBy10() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Share counted as divisible by 100: TotalMd100JurCnt / TotalJurCnt, or 0 when there are
        /// no jurisdictions.
        /// </summary>
        private double unWgtPtMileageDivisibleBy100(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtMileageDivisibleBy100()");
            try
            {
                double dPoint = 0.00;
                double milageDiv100Cnt = auditSelectionIrpDtlsDto.getTotalMd100JurCnt();
                double totalMilageCnt = auditSelectionIrpDtlsDto.getTotalJurCnt();
                if (totalMilageCnt == 0) dPoint = 0.00;
                else dPoint = milageDiv100Cnt / totalMilageCnt;
                return dPoint;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtMileageDivisibleBy100() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtMileageDivisibleBy100() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Share of jurisdictions in the percentage-divisible-by-100 count: TotalPd100JurCnt /
        /// TotalJurCnt. For example, 1 of 4 gives 0.25, and 0 jurisdictions gives 0.
        /// </summary>
        private double unWgtPtPercentageDivisibleBy100(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtPercentageDivisibleBy100()");
            try
            {
                double dPoint = 0.00;
                double per100JurCnt = auditSelectionIrpDtlsDto.getTotalPd100JurCnt();
                double totalActualMilCnt = auditSelectionIrpDtlsDto.getTotalJurCnt();
                if (totalActualMilCnt == 0) dPoint = 0.00;
                else dPoint = per100JurCnt / totalActualMilCnt;
                return dPoint;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtPercentageDivisibleBy100() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtPercentageDivisibleBy100() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Share of this year's additional jurisdictions that match the previous year:
        /// PrevYrAddJurMtchCnt / TotalYrAddJurCnt, or 0 when there are none this year.
        /// </summary>
        private double unWgtPtsameAddJurcnt(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtsameAddJurcnt()");
            try
            {
                double dPoint = 0.00;
                double TotalPreYrMtchCnt = auditSelectionIrpDtlsDto.getPrevYrAddJurMtchCnt();
                double TotalYrMtchCnt = auditSelectionIrpDtlsDto.getTotalYrAddJurCnt();
                if (TotalYrMtchCnt == 0) dPoint = 0.00;
                else dPoint = TotalPreYrMtchCnt / TotalYrMtchCnt;
                return dPoint;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtsameAddJurcnt() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtsameAddJurcnt() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Share of this year's additional jurisdictions in the 10-percent variance count:
        /// TotalYrV10AddJurCnt / TotalYrAddJurCnt, or 0 when the denominator is 0.
        /// </summary>
        private double unWgtPtAddJurcntvariance(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtAddJurcntvariance()");
            try
            {
                double dPoint = 0.00;
                double SameAddJur10PerCnt = auditSelectionIrpDtlsDto.getTotalYrV10AddJurCnt();
                double totalYrAddJur = auditSelectionIrpDtlsDto.getTotalYrAddJurCnt() ;
                if (totalYrAddJur == 0) dPoint = 0.00;
                else dPoint = SameAddJur10PerCnt / totalYrAddJur;
                return dPoint;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtAddJurcntvariance() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtAddJurcntvariance() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// TotalSameEstJurCnt divided by the actual-type jurisdiction count TotalYrAJurCnt, or 0
        /// when that count is 0. For example, 2 of 5 gives 0.4.
        /// </summary>
        private double unWgtPtsameEstmil(McsAuditSelectionIrpDtlsDto auditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.unWgtPtsameEstmil()");
            try
            {
                double dPoint = 0.00;
                double SameActMil = auditSelectionIrpDtlsDto.getTotalSameEstJurCnt();
                double AcMlCnt = auditSelectionIrpDtlsDto.getTotalYrAJurCnt();
                if (AcMlCnt == 0) dPoint = 0.00;
                else dPoint = SameActMil / AcMlCnt;
                return dPoint;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.unWgtPtsameEstmil() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.unWgtPtsameEstmil() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Builds the calculation-detail row. The analysis id, sample id, user and workstation come
        /// from the criteria details, the application comes from the sampling header, and the
        /// detail id comes from the row. Both points are converted from double to decimal.
        /// </summary>
        private McsAuditSelectionCalcDtlsDto convertToAuditCalculationDto(McsAuditSelectionCriteriaDto cdAuditSelectionCriteriaDto,
            McsAuditSelectionCriteriaDtlsDto auditSelectionCriteriaDtlsDto,
            AuditSelectionIrpDtlsVO irpDtlDto,
            double unWgtPoint, double wgtPoint,McsAuditSamplingDto mcsAuditSamplingDto)
        {
            McsAuditSelectionCalcDtlsDto mcsAuditSelectionCalcDtlsDto = new McsAuditSelectionCalcDtlsDto();
            mcsAuditSelectionCalcDtlsDto.setAnalysisId(auditSelectionCriteriaDtlsDto.getAnalysisId());
            mcsAuditSelectionCalcDtlsDto.setSampleId(auditSelectionCriteriaDtlsDto.getSampleId());
            mcsAuditSelectionCalcDtlsDto.setApplication(mcsAuditSamplingDto.getApplication());
            mcsAuditSelectionCalcDtlsDto.setCriteriaId(cdAuditSelectionCriteriaDto.getCriteriaId());
            mcsAuditSelectionCalcDtlsDto.setDetailId(irpDtlDto.getDetailId());
            mcsAuditSelectionCalcDtlsDto.setUnWgtPoint((decimal)unWgtPoint);
            mcsAuditSelectionCalcDtlsDto.setWgtPoint((decimal)wgtPoint);
            mcsAuditSelectionCalcDtlsDto.setLastUpdTs(DateTime.Now);
            mcsAuditSelectionCalcDtlsDto.setLastUpdUserid(auditSelectionCriteriaDtlsDto.getLastUpdUserid());
            mcsAuditSelectionCalcDtlsDto.WorkStationId = auditSelectionCriteriaDtlsDto.WorkStationId;
            return mcsAuditSelectionCalcDtlsDto;
        }

        /// <summary>
        /// Fills in the per-row counts that the ratio scorers and size checks read. Each entry is
        /// treated as McsAuditSelectionIrpDtlsDto, so every element must be of that type. IRP
        /// samples get jurisdiction match counts, IFTA samples get MPG, quarter and mileage counts,
        /// and both get the last audited year. Rows are changed in place, and the same array is
        /// returned.
        /// </summary>
        private AuditSelectionIrpDtlsVO[] aggregationFunction(McsAuditSamplingDto mcsAuditSamplingDto, AuditSelectionIrpDtlsVO[] irpDtls)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.aggregationFunction()");
            try
            {
                // Account numbers already visited. The years-audited count is fetched only for the
                // first row of each account, so later rows of that account keep 0.
                List<int> memory = new List<int>();
                foreach (AuditSelectionIrpDtlsVO dto in irpDtls)
                {
                    Int64 sampleId = dto.getSampleId();
                    int accountNbr = dto.getAccountNbr();
                    short flNbr = dto.getFlNbr();
                    short fltExpCcyy = dto.getFlExpCcyy();
                    short fltExpMonth = dto.FltExpMonth;
                    // The previous-year fleet sets the year and month for the prev-year match
                    // counts. When none is found, both stay 0.
                    FleetDto fleetDto = _auditSelectionMiscellaneousDao.fetchFleetDtoPreviousYear(accountNbr, flNbr, fltExpCcyy, fltExpMonth);
                    short fltExpYear = 0, fltExpMn = 0;
                    if (fleetDto != null)
                    {
                        fltExpYear = fleetDto.FltExpYear;
                        fltExpMn = fleetDto.FltExpMonth;
                    }
                    // Every count starts at 0, so counts that belong to the other application are
                    // stored as 0 on this row.
                    int totalYrAJurCnt = 0, totalYrE1JurCnt = 0, totalYrE2JurCnt = 0, prevYrAJurMtchCnt = 0, prevYrE1JurMtchCnt = 0, prevYrE2JurMtchCnt = 0,
                    totalYrAddJurCnt = 0, prevYrAddJurMtchCnt = 0, totalJurCnt = 0, totalMd5JurCnt = 0, totalMd10JurCnt = 0, totalMd100JurCnt = 0,
                    totalPd100JurCnt = 0, totalSameEstJurCnt = 0, totalYrV10AddJurCnt = 0, basePercentLowerF = 0,
                     addHighMpgCnt = 0, addLowMpgCnt = 0, addStaticMlgCnt = 0, addQtr = 0, clocal = 0, repMilCnt = 0, yearsAuditedCnt = 0;
                    decimal addZeroFuelCnt = 0;
                    string selectionF = "N";
                    // Application is compared with case here, so only exactly "IRP" or "IFTA"
                    // gathers counts. Any other value stores zeros and flag "N".
                    if (mcsAuditSamplingDto.Application.Equals("IRP"))
                    {
                        totalYrAJurCnt = _auditSelectionIrpDtlsDao.getTotalYrAJurCnt(sampleId, accountNbr, flNbr, fltExpCcyy, fltExpMonth);
                        totalYrE1JurCnt = _auditSelectionIrpDtlsDao.getTotalYrE1JurCnt(sampleId, accountNbr, flNbr, fltExpCcyy, fltExpMonth);
                        totalYrE2JurCnt = _auditSelectionIrpDtlsDao.getTotalYrE2JurCnt(sampleId, accountNbr, flNbr, fltExpCcyy, fltExpMonth);
                        prevYrAJurMtchCnt = _auditSelectionIrpDtlsDao.getPrevYrAJurMtchCnt(accountNbr, flNbr, fltExpCcyy, fltExpYear, fltExpMonth, fltExpMn);
                        prevYrE1JurMtchCnt = _auditSelectionIrpDtlsDao.getPrevYrE1JurMtchCnt(accountNbr, flNbr, fltExpCcyy, fltExpYear, fltExpMonth, fltExpMn);
                        prevYrE2JurMtchCnt = _auditSelectionIrpDtlsDao.getPrevYrE2JurMtchCnt(accountNbr, flNbr, fltExpCcyy, fltExpYear, fltExpMonth, fltExpMn);
                        totalYrAddJurCnt = _auditSelectionIrpDtlsDao.getTotalYrAddJurCnt(sampleId, accountNbr, flNbr, fltExpCcyy, fltExpMonth);
                        prevYrAddJurMtchCnt = _auditSelectionIrpDtlsDao.getPrevYrAddJurMtchCnt(sampleId, accountNbr, flNbr, fltExpCcyy, fltExpYear, fltExpMonth, fltExpMn);
                        totalJurCnt = _auditSelectionIrpDtlsDao.getTotalJurCnt(sampleId, accountNbr, flNbr, fltExpCcyy, fltExpMonth);
                        totalMd5JurCnt = _auditSelectionIrpDtlsDao.getTotalMd5JurCnt(sampleId, accountNbr, flNbr, fltExpCcyy, fltExpMonth);
                        totalMd10JurCnt = _auditSelectionIrpDtlsDao.getTotalMd10JurCnt(sampleId, accountNbr, flNbr, fltExpCcyy, fltExpMonth);
                        totalMd100JurCnt = _auditSelectionIrpDtlsDao.getTotalMd100JurCnt(sampleId, accountNbr, flNbr, fltExpCcyy, fltExpMonth);
                        totalPd100JurCnt = _auditSelectionIrpDtlsDao.getTotalPd100JurCnt(accountNbr, flNbr, fltExpCcyy, fltExpMonth);
                        totalSameEstJurCnt = _auditSelectionIrpDtlsDao.getTotalSameEstJurCnt(accountNbr, flNbr, fltExpCcyy, ((McsAuditSelectionIrpDtlsDto)dto).TotalUnit,fltExpMonth);
                        totalYrV10AddJurCnt = _auditSelectionIrpDtlsDao.getTotalyrV10AddJurCnt(accountNbr, flNbr, fltExpCcyy, fltExpMonth);
                        basePercentLowerF = _auditSelectionIrpDtlsDao.getLowerBaseJur(sampleId, accountNbr, flNbr, fltExpCcyy, fltExpMonth);

                        //check whether iftaapp is present in the integrated applications table and calculate the IFTA MANDATORY CRITERIA
                        if (Constants.IsIFTAAppPresent)
                        {
                            // For IRP rows with at least one unit, and only when the integrated
                            // IFTA application is present, the mandatory selection flag comes from
                            // calculateoftamileage. Otherwise it stays "N".
                            selectionF = ((McsAuditSelectionIrpDtlsDto)dto).TotalUnit > 0 ? calculateoftamileage(accountNbr, fltExpCcyy, flNbr, fltExpMonth) : "N";
                        }
                    }
                    if (mcsAuditSamplingDto.Application.Equals("IFTA"))
                    {
                        int from = 1;
                        int end = 4;
                        // Same quarter window as loadSamplingData: FromReturnQtr in the first
                        // year, ToReturnQtr in the last year, and 1 to 4 in between.
                        from = mcsAuditSamplingDto.FromCcyy.Equals(fltExpCcyy) ? mcsAuditSamplingDto.FromReturnQtr : from;
                        end = mcsAuditSamplingDto.ToCcyy.Equals(fltExpCcyy) ? mcsAuditSamplingDto.ToReturnQtr : end;

                        addHighMpgCnt = _auditSelectionIrpDtlsDao.getHighMpgCnt(sampleId, accountNbr, flNbr, fltExpCcyy, mcsAuditSamplingDto.HighMpg, from, end, mcsAuditSamplingDto.FuelType);
                        addLowMpgCnt = _auditSelectionIrpDtlsDao.getLowMpgCnt(sampleId, accountNbr, flNbr, fltExpCcyy, mcsAuditSamplingDto.LowMpg, from, end, mcsAuditSamplingDto.FuelType);
                        addStaticMlgCnt = _auditSelectionIrpDtlsDao.getStaticMilCnt(sampleId, accountNbr, flNbr, fltExpCcyy, from, end, mcsAuditSamplingDto);
                        addZeroFuelCnt = _auditSelectionIrpDtlsDao.getZeroFuelCnt(sampleId, accountNbr, flNbr, fltExpCcyy);
                        addQtr = _auditSelectionIrpDtlsDao.getTotalQtrCnt(sampleId, accountNbr, flNbr, fltExpCcyy, mcsAuditSamplingDto.FuelType, from, end, false);
                        // The same quarter count is called twice, and only its final flag differs.
                        // The true result is stored as TotalMlgQ and the false result as
                        // TotalQtrCnt.
                        clocal = _auditSelectionIrpDtlsDao.getTotalQtrCnt(sampleId, accountNbr, flNbr, fltExpCcyy, mcsAuditSamplingDto.FuelType, from, end, true);
                        repMilCnt = _auditSelectionIrpDtlsDao.getRepMilCnt(sampleId, accountNbr, flNbr, fltExpCcyy);
                        totalMd5JurCnt = _auditSelectionIrpDtlsDao.getTotalMd5JurCnt(sampleId, accountNbr, flNbr, fltExpCcyy, fltExpMonth);
                        totalJurCnt = _auditSelectionIrpDtlsDao.getTotalJurCnt(sampleId, accountNbr, flNbr, fltExpCcyy, fltExpMonth);
                        if (!memory.Contains(accountNbr))
                        {
                            yearsAuditedCnt = _auditSelectionIrpDtlsDao.getRepMilCnt(sampleId, accountNbr);
                            memory.Add(accountNbr);
                        }
                    }
                    ((McsAuditSelectionIrpDtlsDto)dto).setTotalYrAJurCnt((short)totalYrAJurCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setTotalYrE1JurCnt((short)totalYrE1JurCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setTotalYrE2JurCnt((short)totalYrE2JurCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setPrevYrAJurMtchCnt(prevYrAJurMtchCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setPrevYrE1JurMtchCnt(prevYrE1JurMtchCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setPrevYrE2JurMtchCnt(prevYrE2JurMtchCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setTotalYrAddJurCnt((short)totalYrAddJurCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setTotalJurCnt((short)totalJurCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setTotalMd5JurCnt((short)totalMd5JurCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setTotalMd10JurCnt((short)totalMd10JurCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setTotalMd100JurCnt((short)totalMd100JurCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setTotalPd100JurCnt((short)totalPd100JurCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setPrevYrAddJurMtchCnt((short)prevYrAddJurMtchCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setTotalSameEstJurCnt((Int32)(short)totalSameEstJurCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setTotalYrV10AddJurCnt((short)totalYrV10AddJurCnt);
                    ((McsAuditSelectionIrpDtlsDto)dto).setBasePercentLowerF(basePercentLowerF > 0 ? "Y" : "N");
                    // Overwrites the selection flag on every row, including the "Y" set on insert
                    // by loadSampleData.
                    dto.setSelectionF(selectionF);
                    dto.setLastUpdTs(DateTime.Now);
                    dto.setLastUpdUserid(mcsAuditSamplingDto.getLastUpdUserid());
                    ((McsAuditSelectionIrpDtlsDto)dto).TotalHighMpgCnt = addHighMpgCnt;
                    ((McsAuditSelectionIrpDtlsDto)dto).TotalLowMpgCnt = addLowMpgCnt;
                    ((McsAuditSelectionIrpDtlsDto)dto).TotalStaticMpgCnt = addStaticMlgCnt;
                    ((McsAuditSelectionIrpDtlsDto)dto).TotalZeroFuelCnt = addZeroFuelCnt;
                    ((McsAuditSelectionIrpDtlsDto)dto).TotalDistinctJurCnt = totalJurCnt;
                    ((McsAuditSelectionIrpDtlsDto)dto).TotalQtrCnt = addQtr;
                    ((McsAuditSelectionIrpDtlsDto)dto).TotalMlgQ = clocal;
                    ((McsAuditSelectionIrpDtlsDto)dto).TotalRepMilCnt = repMilCnt;
                    ((McsAuditSelectionIrpDtlsDto)dto).YearsAuditedCnt = yearsAuditedCnt;
                    
                    // Only the last audited year is taken from the supplement lookup's result. It
                    // feeds unWgtPtForAuditedRecently.
                    AuditSelectionIrpDtlsVO lastAuditdto  = _auditSchedulingProcessDao.putSupplementDetails(dto);
                    dto.setLastAuditedCcyy(lastAuditdto.getLastAuditedCcyy());
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.aggregationFunction() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.aggregationFunction() from database." + e.Message, e);
            }
            // The returned array is the caller's own array, now carrying the aggregated counts.
            return irpDtls;
        }

        /// <summary>
        /// Decides the IFTA flag from four consecutive quarters of reported mileage: "Y" when their
        /// total is at most 26000, otherwise "N". The quarters are taken from mileage records for
        /// the registration year after flExpyr, and the window depends on the fleet's expiry month.
        /// </summary>
        private String calculateoftamileage(int accountNbr, short flExpyr, short flnbr, short fleetmonth)
        {
            // -1 and flExpyr + 1 are passed as the first two arguments. The rows returned are then
            // filtered by their Reg_YR_CCYY below.
            IfMileageDto[] iftamileages = _auditSelectionMiscellaneousDao.getIfMlgDetailsForRenewal(-1, (short)(flExpyr + 1), accountNbr);
            FleetDto fleet = _auditSelectionMiscellaneousDao.fetchFleetDto(accountNbr, flnbr, flExpyr, fleetmonth);
            long totalMileage = 0;
            foreach (IfMileageDto ifMileageDto in iftamileages)
            {
                // For expiry months 9 to 11, the window is Q3 and Q4 of the year before expiry
                // plus Q1 and Q2 of the expiry year. For a fleet expiring in month 10 of 2022,
                // that is 2021 Q3–Q4 and 2022 Q1–Q2.
                if (StringUtil.equalsIgnoreCaseOr(fleet.getFltExpMonth().ToString(), new string[] { "9", "10", "11" }))
                {
                    if (ifMileageDto.Reg_YR_CCYY == (fleet.FltExpYear - 1))
                    {
                        totalMileage = totalMileage + ifMileageDto.Q3TotalMil + ifMileageDto.Q4TotalMil;
                    }
                    else if (ifMileageDto.Reg_YR_CCYY == fleet.FltExpYear)
                    {
                        totalMileage = totalMileage + ifMileageDto.Q1TotalMil + ifMileageDto.Q2TotalMil;

                    }
                }
                else
                {
                    // For any other month, the window moves back one year. For a fleet expiring in
                    // month 3 of 2022, it is 2020 Q3–Q4 and 2021 Q1–Q2.
                    if (ifMileageDto.Reg_YR_CCYY == fleet.FltExpYear - 2)
                    {
                        totalMileage = totalMileage + ifMileageDto.Q3TotalMil + ifMileageDto.Q4TotalMil;
                    }
                    else if (ifMileageDto.Reg_YR_CCYY == (fleet.FltExpYear - 1))
                    {
                        totalMileage = totalMileage + ifMileageDto.Q1TotalMil + ifMileageDto.Q2TotalMil;
                    }
                }

            }
            // The bound is inclusive: a total of exactly 26000 gives "Y".
            return (totalMileage <= 26000) ? "Y" : "N";
        }
        /// <summary>
        /// Maps a fleet to a new, unsaved detail row for the header's sample, copying the account,
        /// fleet number, expiry month and expiry year, and stamping the user and workstation.
        /// </summary>
        private AuditSelectionIrpDtlsVO convertToAuditIrpDtls(FleetDto fltDto, McsAuditSamplingDto samplingDto, string WorkstationId)
        {
            AuditSelectionIrpDtlsVO outputDto = new AuditSelectionIrpDtlsVO();
            outputDto.setSampleId(samplingDto.getSampleId());
            outputDto.setAccountNbr(fltDto.getAccountNbr());
            outputDto.setFlNbr(fltDto.getFleetNbr());
            outputDto.setFlExpMm(fltDto.getFltExpMonth());
            outputDto.setFlExpCcyy(fltDto.getFltExpYear());
            outputDto.setLastUpdTs(DateTime.Now);
            outputDto.setLastUpdUserid(samplingDto.getLastUpdUserid());
            outputDto.WorkStationId = WorkstationId;
            return outputDto;
        }

        //Function to set mileage and size of the vehicle
        private void setAuditIrpDtlsMlgQAndSizeF(McsAuditSamplingDto mcsAuditSamplingDto, AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto)
        {
            // Kept so the expiry year can be restored after the IFTA and COMBINED lookups, which
            // shift it temporarily.
            short currYear = auditSelectionIrpDtlsDto.getFlExpCcyy();
            if (StringUtil.equals(mcsAuditSamplingDto.getApplication(), ("IRP")))
            {
                // IRP rows take their mileage sum and active-vehicle count. When no vehicle array
                // comes back, the count is set to 0.
                int Mlgsum = _auditSchedulingProcessDao.getIrpMlgSum(auditSelectionIrpDtlsDto);
                FleetVehicleDto[] activeVehicle = _auditSelectionMiscellaneousDao.fetchActiveVehicle(auditSelectionIrpDtlsDto.AccountNbr, auditSelectionIrpDtlsDto.FlNbr, auditSelectionIrpDtlsDto.getFlExpCcyy(), (short)auditSelectionIrpDtlsDto.getFlExpMm());
                ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setMlgSum(Mlgsum);
                ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).TotalUnit = activeVehicle != null ? activeVehicle.Length : 0;
            }
            else if (StringUtil.equals(mcsAuditSamplingDto.getApplication(), ("IFTA")))
            {
                // change year to value - 1
                auditSelectionIrpDtlsDto.setFlExpCcyy((short)(currYear - 1));
                // The DAO reads the year from the DTO itself, so the year is lowered by one just
                // for this call. For a 2022 row, the mileage is summed for 2021.
                int Mlgsum = _auditSchedulingProcessDao.getIftaMlgSum(auditSelectionIrpDtlsDto);
                // The real year is restored at once, so the row is saved and later matched with
                // its own expiry year.
                auditSelectionIrpDtlsDto.setFlExpCcyy(currYear);
                ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setMlgSum(Mlgsum);
            }
            // Adding COMBINED APPLICATION for Miles calculation
            else if (StringUtil.equals(mcsAuditSamplingDto.getApplication(), ("COMBINED")))
            {
                // change year to value - 1
                auditSelectionIrpDtlsDto.setFlExpCcyy((short)(currYear - 1));
                int Mlgsum = _auditSchedulingProcessDao.getIftaMlgSum(auditSelectionIrpDtlsDto);
                auditSelectionIrpDtlsDto.setFlExpCcyy(currYear);
                ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).setMlgSum(Mlgsum);
            }


            //Above calculated the Mlg. Now let us see if we will based our sampling based on the Miles travelled or based on no.of vehicles.
            long milesToUnits = Constants.UtilSettings.AuditSelection_Mileage.Equals("Y") ? ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).getMlgSum() : ((McsAuditSelectionIrpDtlsDto)auditSelectionIrpDtlsDto).TotalUnit;
            // Size is based on mileage when the AuditSelection_Mileage setting is "Y", otherwise
            // on units. The thresholds are exclusive. With low 10 and high 50, a value of 51 gives
            // "L", 9 gives "S", and 10 or 50 give "M".
            if (milesToUnits > mcsAuditSamplingDto.getHighThres())
                auditSelectionIrpDtlsDto.setSizeF("L");
            else if (milesToUnits < mcsAuditSamplingDto.getLowThres())
                auditSelectionIrpDtlsDto.setSizeF("S");
            else
                auditSelectionIrpDtlsDto.setSizeF("M");
        }

        //Function to map mileage to records
        private AuditSelectionIrpMlgDto[] populateIrpMileageRecords(int sampleId, MileageDto[] mileageDtos, String userId, string WorkstationId)
        {
            // Maps each fleet mileage record one-to-one onto a sample mileage row, with the same
            // order and length as the input.
            AuditSelectionIrpMlgDto[] outputDtos = new AuditSelectionIrpMlgDto[mileageDtos.Length];
            for (int i = 0; i < mileageDtos.Length; i++)
            {
                outputDtos[i] = new AuditSelectionIrpMlgDto();
                outputDtos[i].setAccountNbr(mileageDtos[i].getAccountNumber());
                outputDtos[i].setSampleId(sampleId);
                outputDtos[i].setFlExpCcyy(mileageDtos[i].getFltExpYear());
                outputDtos[i].setFlExpMm(mileageDtos[i].getFltExpMonth());
                outputDtos[i].setFlNbr(mileageDtos[i].getFleetNumber());
                outputDtos[i].setJur(mileageDtos[i].getJur());
                outputDtos[i].setMlg(Convert.ToInt32(mileageDtos[i].getMileageNumber()));
                outputDtos[i].setMlgTypeInd(mileageDtos[i].getMileageType());
                outputDtos[i].setPercentage1(mileageDtos[i].getMileagePercentage());
                // Records with a supplement number above 0 are flagged as additional
                // jurisdictions.
                outputDtos[i].setAddJurF(mileageDtos[i].SuppNumber > 0 ? "Y" : "N");
                // IRP mileage rows carry no fuel type and quarter 0. Those fields are filled only
                // on IFTA rows.
                outputDtos[i].FuelType = "";
                outputDtos[i].ReturnQtr = 0;
                outputDtos[i].setLastUpdTs(DateTime.Now);
                outputDtos[i].setLastUpdUserid(userId);
                outputDtos[i].WorkStationId = WorkstationId;
            }
            return outputDtos;
        }

        /// <summary>
        /// Loads the fleet's mileage for its account, fleet number and expiry year, then maps it
        /// into rows for the detail's sample and user.
        /// </summary>
        private AuditSelectionIrpMlgDto[] convertToAuditIrpMlg(AuditSelectionIrpDtlsVO auditSelDto, string WorkstationId)
        {
            MileageDto[] mileageDtos = _auditSelectionMiscellaneousDao.getMileageInformation(auditSelDto.getAccountNbr(), auditSelDto.getFlNbr(), auditSelDto.getFlExpCcyy());
            AuditSelectionIrpMlgDto[] outputDtos = populateIrpMileageRecords(auditSelDto.getSampleId(), mileageDtos, auditSelDto.getLastUpdUserid(), WorkstationId);
            return outputDtos;
        }


        /// <summary>
        /// Runs an analysis over a sample. It creates an analysis row, links the chosen criteria
        /// details to it, lets the calculation DAO compute calculation details for every criterion
        /// of the application, and marks the header complete with status "C".
        /// </summary>
        public void processData(int sampleId, McsAuditSelectionCriteriaDtlsDto[] auditSelectionCriteriaDtlsDtos, string WorkstationId, string UserId)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.processData()");
            try
            {
                McsAuditSamplingDto samplingDto = _auditSamplingDao.getMcsAuditSamplingDto(sampleId);
                List<McsAuditSelectionCriteriaDto> lsCriteriaDtos = _auditSelectionCriteriaDao.getMcsAuditSelectionCriteriaDtos(samplingDto.Application);
                
                AuditSelectionAnalysisDto analysisDto = new AuditSelectionAnalysisDto();
                // The new analysis id is taken before insert, so that the same id can be written
                // to both the analysis row and the criteria details.
                analysisDto.AnalysisId = _auditSelectionCriteriaDtlsDao.getNewAnalysisId();
                analysisDto.setAnalysisNm("Temp Analysis Name");
                analysisDto.setSampleId(sampleId);
                analysisDto.setLastUpdTs(DateTime.Now);
                // The user is read from the first criteria entry, so the array must have at least
                // one element.
                analysisDto.setLastUpdUserid(auditSelectionCriteriaDtlsDtos[0].getLastUpdUserid());
                analysisDto.WorkStationId = WorkstationId;
                // The analysis row is inserted before the criteria details that carry its id.
                _auditSelectionAnalysisDao.insertAuditSelectionAnalysisDto(analysisDto);
                insertIntoAuditSelectionCriteria(auditSelectionCriteriaDtlsDtos, samplingDto, analysisDto, WorkstationId);
                // The per-criterion calculation runs inside this DAO call for the whole criteria
                // list and sample, not row by row in this class.
                _auditSelectionCalcDtlsDao.insertMcsAuditSelectionCalcDtlsDtos(lsCriteriaDtos, samplingDto, UserId, WorkstationId);
                // Status "C", with the status date and update time set, is saved only after all
                // inserts above succeed.
                samplingDto.setSampleStatInd("C".ToString());
                samplingDto.setSampleStatDt(DateTime.Now);
                samplingDto.setLastUpdTs(DateTime.Now);
                _auditSamplingDao.updateMcsAuditSamplingDto(samplingDto);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.processData() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.processData() from database." + e.Message, e);
            }
            finally { }
        }

        /// <summary>
        /// Aggregates per-row counts, saves each row, and stores two mileage-per-vehicle figures on
        /// the header: MaxMilprVeh, the highest row ratio of MlgSum to TotalUnit, and
        /// TotalMilprVeh, total mileage over total units. The header status becomes "M". The
        /// "mileage per veh ratio" criterion reads both figures.
        /// </summary>
        public void updateAuditSelection(McsAuditSamplingDto mcsAuditSamplingDto, AuditSelectionIrpDtlsVO[] auditSelectionIrpDtlsDtos)
        {
            try
            {
                decimal trxmax = 0;
                //Aggregation Function
                AuditSelectionIrpDtlsVO[] updtDtlDtos = aggregationFunction(mcsAuditSamplingDto, auditSelectionIrpDtlsDtos);
                mcsAuditSamplingDto.setSampleStatInd("M".ToString());
                mcsAuditSamplingDto.setSampleStatDt(DateTime.Now);
                mcsAuditSamplingDto.setLastUpdTs(DateTime.Now);
                // Sums over all rows, including rows with no units, so their mileage still counts
                // toward the overall average.
                decimal std = (decimal)updtDtlDtos.Sum(a => ((McsAuditSelectionIrpDtlsDto)a).MlgSum);
                decimal tot = (decimal)updtDtlDtos.Sum(a => ((McsAuditSelectionIrpDtlsDto)a).TotalUnit);

                // Rows with zero units are skipped for the maximum. For rows (1000 miles, 2
                // units), (900, 3) and (500, 0), the ratios are 500 and 300, giving a maximum of
                // 500. The totals are 2400 over 5, giving an average of 480.
                foreach (AuditSelectionIrpDtlsVO irpDtsDto in updtDtlDtos)
                {
                    // Mileage per veh calculation changes
                    trxmax = (((McsAuditSelectionIrpDtlsDto)irpDtsDto).TotalUnit > 0 && trxmax < ((decimal)(((McsAuditSelectionIrpDtlsDto)irpDtsDto).MlgSum) / ((McsAuditSelectionIrpDtlsDto)irpDtsDto).TotalUnit)) ? ((decimal)(((McsAuditSelectionIrpDtlsDto)irpDtsDto).MlgSum) / ((McsAuditSelectionIrpDtlsDto)irpDtsDto).TotalUnit) : trxmax;
                    _auditSelectionIrpDtlsDao.updateMcsAuditSelectionIrpDtlsDto(irpDtsDto);
                }
                mcsAuditSamplingDto.MaxMilprVeh = trxmax;
                // The average falls back to 0 when no row has units, which avoids dividing by
                // zero.
                mcsAuditSamplingDto.TotalMilprVeh = tot > 0 ? std / tot : 0;
                _auditSamplingDao.updateMcsAuditSamplingDto(mcsAuditSamplingDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.updateAuditSelection() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.updateAuditSelection() from database." + e.Message, e);
            }
            finally { }
        }

        

        /// <summary>
        /// Adds fleets to an existing sample. Fleets already in the sample are skipped. Each new
        /// fleet gets its size and mileage computed, and it is inserted with its mileage rows only
        /// when at least one mileage row has type "A". The returned messages say whether nothing
        /// was new, nothing was added, or accounts were added.
        /// </summary>
        public AppErrors addAccount(List<FleetDto> fleetDto, McsAuditSamplingDto samplingDto,string WorkstationId)
        {
            AppErrors output = new AppErrors();
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.addAccount()");
            List<FleetDto> validNaicsDtos = new List<FleetDto>();
            try
            {
                String strSuccess = "";
                foreach (FleetDto dto in fleetDto)
                {
                    // A non-zero count means this account, fleet and year are already in the
                    // sample, so the fleet is left out.
                    int ctr = _auditSelectionIrpDtlsDao.getAccCountForSample(dto.getAccountNbr(), dto.getFleetNbr(), dto.getFltExpYear(), samplingDto.getSampleId());
                    if (ctr == 0)
                    {
                        validNaicsDtos.Add(dto);
                    }
                    else
                    {
                        continue;
                    }
                }
                // When every fleet is already present, only that message is returned and nothing
                // is written.
                if (validNaicsDtos.Count == 0)
                {
                    output.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPAUDSEL05));
                    return output;
                }
                foreach (FleetDto tempFltDto in validNaicsDtos)
                {
                    AuditSelectionIrpDtlsVO auditSelIrpDtlsDto = convertToAuditIrpDtls(tempFltDto, samplingDto, WorkstationId);
                    // Size and mileage are set before the mileage rows are built and before the
                    // detail is inserted, so the stored detail carries its size flag.
                    setAuditIrpDtlsMlgQAndSizeF(samplingDto, auditSelIrpDtlsDto);
                    AuditSelectionIrpMlgDto[] auditSelIrpMlgDtos = convertToAuditIrpMlg(auditSelIrpDtlsDto, WorkstationId);
                    // A fleet with no actual-type mileage rows is skipped entirely: neither its
                    // detail nor its mileage is inserted.
                    int c = auditSelIrpMlgDtos.Where(a => a.MlgTypeInd.Equals("A")).Count();
                    if (c == 0)
                        continue;
                    // The detail is inserted before its mileage rows.
                    _auditSelectionIrpDtlsCommandService.insertMcsAuditSelectionIrpDtlsDto(auditSelIrpDtlsDto);
                    foreach (AuditSelectionIrpMlgDto irpMlgDto in auditSelIrpMlgDtos)
                    {
                        _auditIrpMlgDao.insertAuditSelectionIrpMlgDto(irpMlgDto);
                    }
                    strSuccess += "(" + auditSelIrpDtlsDto.getAccountNbr() + ", " + auditSelIrpDtlsDto.getFlNbr() + ", " + auditSelIrpDtlsDto.getFlExpCcyy() + "), ";
                }
                // An empty success string means every new fleet lacked actual mileage, which
                // produces a different message from "all already present".
                if (strSuccess.Equals(""))
                    output.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPAUDSEL06));
                else
                {
                    strSuccess = "Accounts Added : " + strSuccess;
                    output.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPAUDSEL16));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.addAccount() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.addAccount() from database." + e.Message, e);
            }
            finally { }
            return output;
        }

        /// <summary>
        /// Removes each given row from its sample: the detail row by detail id and sample id, then
        /// its mileage rows by sample, account, fleet, year and month. The success message is added
        /// even when the list is empty.
        /// </summary>
        public AppErrors deleteAuditSelection(List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsList)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.deleteAuditSelection()");
            AppErrors appErrors = new AppErrors();
            try
            {
                String strDelMsg = "";
                for (int i = 0; i < auditSelectionIrpDtlsList.Count; i++)
                {
                    AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto = auditSelectionIrpDtlsList[i];
                    _auditSelectionIrpDtlsDao.deleteMcsAuditSelectionIrpDtlsDto(auditSelectionIrpDtlsDto.getDetailId(), auditSelectionIrpDtlsDto.getSampleId());
                    // Mileage rows are matched by key values rather than by detail id, so the row
                    // must still carry its account, fleet, year and month.
                    _auditIrpMlgDao.deleteAuditSelectionIrpMlgs(auditSelectionIrpDtlsDto.getSampleId(), auditSelectionIrpDtlsDto.getAccountNbr(), auditSelectionIrpDtlsDto.getFlNbr(), auditSelectionIrpDtlsDto.getFlExpCcyy(), (short)auditSelectionIrpDtlsDto.getFlExpMm());
                    strDelMsg += "(" + auditSelectionIrpDtlsDto.getAccountNbr() + ", " + auditSelectionIrpDtlsDto.getFlNbr() + ", " + auditSelectionIrpDtlsDto.getFlExpCcyy() + "), ";
                }
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPAUDSEL15));
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.deleteAuditSelection() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.deleteAuditSelection() from database." + e.Message, e);
            }
            finally { }
            return appErrors;
        }

        /// <summary>
        /// Chooses how candidates are picked by sample type: "S" is stratified, "R" is random and
        /// "N" is nth-record. Each pick receives the year range and the stratification percentage
        /// truncated to int.
        /// </summary>
        List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccount(McsAuditSamplingDto mcsAuditSamplingDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getSmallMediumLargeAccount()");
            try
            {
                // Any other sample type, including null, returns null rather than an empty list.
                List<AuditSelectionIrpDtlsVO> output = null;
                if (StringUtil.equals(mcsAuditSamplingDto.getSampleType(), ("S")))
                {
                    output = _auditSchedulingProcessDao.getSmallMediumLargeAccountForStratification(mcsAuditSamplingDto.getFromCcyy(), mcsAuditSamplingDto.getToCcyy(),
                                        (int)mcsAuditSamplingDto.getStratificationPerc(), mcsAuditSamplingDto, mcsAuditSamplingDto.getApplication());
                }
                else if (StringUtil.equals(mcsAuditSamplingDto.getSampleType(), ("R")))
                {
                    output = _auditSchedulingProcessDao.getSmallMediumLargeAccountForRandom(mcsAuditSamplingDto.getFromCcyy(), mcsAuditSamplingDto.getToCcyy(),
                                        (int)mcsAuditSamplingDto.getStratificationPerc(), mcsAuditSamplingDto, mcsAuditSamplingDto.getApplication());
                }
                else if (StringUtil.equals(mcsAuditSamplingDto.getSampleType(), ("N")))
                {
                    output = _auditSchedulingProcessDao.getSmallMediumLargeAccountForNthRecord(mcsAuditSamplingDto.getFromCcyy(), mcsAuditSamplingDto.getToCcyy(),
                                        (int)mcsAuditSamplingDto.getStratificationPerc(), mcsAuditSamplingDto, mcsAuditSamplingDto.getApplication());
                }
                return output;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.getSmallMediumLargeAccount() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.getSmallMediumLargeAccount() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Reloads the header by id and saves it with status "R", with the status date and update
        /// time set to now.
        /// </summary>
        public void updateMcsAuditSamplingForReport(Int32 sampleId)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.updateMcsAuditSamplingForReport()");
            try
            {
                McsAuditSamplingDto samplingDto = _auditSamplingDao.getMcsAuditSamplingDto(sampleId);
                samplingDto.setSampleStatInd("R".ToString());
                samplingDto.setLastUpdTs(DateTime.Now);
                samplingDto.setSampleStatDt(DateTime.Now);
                _auditSamplingDao.updateMcsAuditSamplingDto(samplingDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.updateMcsAuditSamplingForReport() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.updateMcsAuditSamplingForReport() from database." + e.Message, e);
            }
        }

        public int insertAuditTrackingSamples(List<McsAuditTrackingSampleDto> auditTrackingSampleDtos, McsAuditSamplingDto mcsAuditSamplingDto)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.insertAuditTrackingSamples()");
            int count = 0;
            try
            {
                if (auditTrackingSampleDtos != null && auditTrackingSampleDtos.Count != 0)
                {
                    foreach (McsAuditTrackingSampleDto auditTrackingSampleDto in auditTrackingSampleDtos)
                    {
                        count = 0;
                    }
                }

                // The header is saved with status "T", with the status date and update time set to
                // now.
                mcsAuditSamplingDto.setSampleStatInd("T".ToString());
                mcsAuditSamplingDto.setSampleStatDt(DateTime.Now);
                mcsAuditSamplingDto.setLastUpdTs(DateTime.Now);
                _auditSamplingDao.updateMcsAuditSamplingDto(mcsAuditSamplingDto);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.insertAuditTrackingSamples() ", e);
                throw new Exception("Exception while AuditSchedulingProcessServiceImpl.insertAuditTrackingSamples() from database." + e.Message, e);

            }
            return count;

        }


        /// <summary>
        /// Adds an IFTA account's fleets to a sample. The DAO supplies candidate rows, and rows
        /// already in the sample are skipped. Each new row is inserted with deduplicated tax-return
        /// mileage rows for its quarter window. There is no catch block here, so failures reach the
        /// caller unwrapped.
        /// </summary>
        public AppErrors addAccountIfta(McsAuditSamplingDto mcsAuditSamplingDto, int acc_no, string UserId)
        {
            AppErrors output = new AppErrors();
            List<AuditSelectionIrpDtlsVO> AuditSelecIrpDtlsDto = new List<AuditSelectionIrpDtlsVO>();
            List<AuditSelectionIrpDtlsVO> lAuditIrpDtlsDtos = new List<AuditSelectionIrpDtlsVO>();
            // Candidate rows for the account number come from the scheduling DAO. An empty result
            // leads to the "nothing to add" message at the end.
            lAuditIrpDtlsDtos = _auditSchedulingProcessDao.addAccountIfta(mcsAuditSamplingDto, acc_no, UserId);
            string strSuccess = "";
            if (lAuditIrpDtlsDtos.Count > 0)
            {
                foreach (AuditSelectionIrpDtlsVO Dto in lAuditIrpDtlsDtos)
                {
                    // Same duplicate check as addAccount: account, fleet and expiry year within
                    // this sample.
                    int ctr = _auditSelectionIrpDtlsDao.getAccCountForSample(Dto.AccountNbr, Dto.FlNbr, Dto.FlExpCcyy, mcsAuditSamplingDto.SampleId);
                    if (ctr == 0)
                    {
                        AuditSelecIrpDtlsDto.Add(Dto);
                        AuditSelectionIrpMlgDto[] auditSelIrpMlgDtos = null;
                        // Quarter window: FromReturnQtr in the first year, ToReturnQtr in the last
                        // year, and 1 to 4 otherwise.
                        int from = Dto.FlExpCcyy.Equals(mcsAuditSamplingDto.FromCcyy) ? mcsAuditSamplingDto.FromReturnQtr : 1;
                        int end = Dto.FlExpCcyy.Equals(mcsAuditSamplingDto.ToCcyy) ? mcsAuditSamplingDto.ToReturnQtr : 4;
                        List<IfTaxReturnJurisDto> ifTaxReturnJurisDtos = _auditSelectionMiscellaneousDao.SelectTaxReturnJuris(Dto.getAccountNbr(), Dto.getFlNbr(), Dto.getFlExpCcyy(), from, end, mcsAuditSamplingDto.FuelType);
                        auditSelIrpMlgDtos = populateIftaMileageRecords(mcsAuditSamplingDto, Dto, ifTaxReturnJurisDtos);

                        // The sample id is set before insert, so the detail joins this sample. The
                        // mileage rows already took the id from the header.
                        Dto.SampleId = mcsAuditSamplingDto.SampleId;
                        _auditSelectionIrpDtlsCommandService.insertMcsAuditSelectionIrpDtlsDto(Dto);
                        foreach (AuditSelectionIrpMlgDto irpMlgDto in auditSelIrpMlgDtos)
                        {
                            _auditIrpMlgDao.insertAuditSelectionIrpMlgDto(irpMlgDto);
                        }

                        strSuccess += "(" + Dto.getAccountNbr() + ", " + Dto.getFlNbr() + ", " + Dto.getFlExpCcyy() + "), ";//AccNo,flnbr,flExpyear
                    }
                    else
                    {
                        continue;
                    }
                }
                // When candidates exist, the "accounts added" message is always added. The
                // "already present" message is added alongside it when none of them was new.
                strSuccess = "Accounts Added : " + strSuccess;
                output.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPAUDSEL16));
                if (AuditSelecIrpDtlsDto.Count == 0)
                {
                    output.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPAUDSEL05)));
                }
            }
            else
            {
                output.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPAUDSEL06)));
            }
            return output;

        }


        /// <summary>
        /// Turns tax-return jurisdiction rows into sample mileage rows. The first row for each
        /// combination of account, return year, jurisdiction, quarter and fuel type is kept, and
        /// later repeats are dropped. The expiry month comes from the detail row.
        /// </summary>
        private AuditSelectionIrpMlgDto[] populateIftaMileageRecords(McsAuditSamplingDto mcsAuditSamplingDto, AuditSelectionIrpDtlsVO auditSelDto, List<IfTaxReturnJurisDto> ifTaxReturnJurisDtos)
        {
            List<AuditSelectionIrpMlgDto> auditSelectionIrpMlgDtosList = new List<AuditSelectionIrpMlgDto>();
            List<string> canYrJurQtrFl = new List<string>();
            for (int i = 0; i < ifTaxReturnJurisDtos.Count; i++)
            {
                // The key joins the five values with "#". Two rows with the same key keep only the
                // first one's miles and gallons.
                string comb = ifTaxReturnJurisDtos[i].CAN.ToString() + "#" + ifTaxReturnJurisDtos[i].RETURN_YEAR.ToString()+"#"+
                     ifTaxReturnJurisDtos[i].JUR+"#"+ifTaxReturnJurisDtos[i].RETURN_QTR.ToString()+"#"+ifTaxReturnJurisDtos[i].FUEL_TYPE;
                if (canYrJurQtrFl.Contains(comb))
                    continue;
                else
                {
                    canYrJurQtrFl.Add(comb);

                    AuditSelectionIrpMlgDto outputDto = new AuditSelectionIrpMlgDto();
                    outputDto.setAccountNbr(ifTaxReturnJurisDtos[i].CAN);
                    outputDto.setSampleId(mcsAuditSamplingDto.SampleId);
                    outputDto.setFlExpCcyy((short)ifTaxReturnJurisDtos[i].RETURN_YEAR);
                    // Tax-return rows have no expiry month of their own, so every mileage row
                    // takes the detail's month.
                    outputDto.setFlExpMm(auditSelDto.FltExpMonth);
                    outputDto.setFlNbr((short)ifTaxReturnJurisDtos[i].FL_NBR);
                    outputDto.setJur(ifTaxReturnJurisDtos[i].JUR);
                    outputDto.setMlg(ifTaxReturnJurisDtos[i].TOTAL_MILES);
                    // IFTA rows carry no mileage type or percentage, and are filled with empty
                    // values and 0 instead.
                    outputDto.setMlgTypeInd("");
                    outputDto.setPercentage1(0);
                    outputDto.FuelType = ifTaxReturnJurisDtos[i].FUEL_TYPE;
                    outputDto.TaxableGallons = ifTaxReturnJurisDtos[i].TAXABLE_GALLONS;
                    outputDto.TaxPaidGallons = ifTaxReturnJurisDtos[i].TAX_PAID_GALLONS;
                    outputDto.ReturnQtr =(short)ifTaxReturnJurisDtos[i].RETURN_QTR;
                    outputDto.setAddJurF("");
                    outputDto.setLastUpdTs(DateTime.Now);
                    outputDto.setLastUpdUserid(mcsAuditSamplingDto.LastUpdUserid);
                    auditSelectionIrpMlgDtosList.Add(outputDto);
                }
            }
            return auditSelectionIrpMlgDtosList.ToArray();

        }

    }
}
