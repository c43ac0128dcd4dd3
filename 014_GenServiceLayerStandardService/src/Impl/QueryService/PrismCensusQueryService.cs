/*
 * Loads fixed-width census and carrier/vehicle text files into database tables through
 * PrismCensusDao, and checks a carrier's USDOT number against the stored rows to build AppErrors
 * for callers. DumpCensusFileDetails imports census data in batches of up to 50 records parsed by
 * GetPrismCensusDtosFromFile. DumpCarrierNVehicleFileDetails reads one line at a time through
 * ReadFromPrismCarrierVehicle, each inside its own transaction scope. Both imports choose between
 * refresh mode (delete everything, then insert) and incremental mode (look up each record, then
 * update or insert). The validation methods read stored census or carrier rows and pick AppError
 * flags from the module name, the session's internal flag, its IrpFunction and a configured
 * override setting; ValidateForSafetyCheckForCarrier also writes a safety-check row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Transactions;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System.Data;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// The instance holds only injected dependencies and keeps no per-call state, so its public
    /// methods do not depend on being called in any order; each import method owns and closes the
    /// file it opens.
    /// </summary>
    public class PrismCensusQueryService : IPrismCensusQueryService
    {
        /// <summary>
        /// Shared by all instances; methods log entry and exit at debug level and log at fatal
        /// level just before wrapping and rethrowing an exception.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PrismCensusQueryService));

        /// <summary>
        /// Every database read, insert, update and delete in this class goes through this DAO; the
        /// service adds only logging, exception wrapping and the import and validation rules.
        /// </summary>
        private readonly PrismCensusDao _PrismCensusDao;
        /// <summary>
        /// Used only in ValidateForSafetyCheckForCarrier, to turn a carrier's MCSIP step into the
        /// description text placed in the GEN1151 message.
        /// </summary>
        private readonly ICViewQueryService _cViewQueryService;
        /// <summary>
        /// Supplies message templates by key through ErrorMessages; callers fill the placeholders
        /// with string.Format, so the argument order passed here must match each template.
        /// </summary>
        private readonly IUtilSettings utilSettings;
		
        /// <summary>
        /// Stores the dependencies without checking them; a null argument would only show up as a
        /// NullReferenceException on first use, which the calling method's catch then wraps.
        /// </summary>
        public PrismCensusQueryService(PrismCensusDao prismCensusDao,ICViewQueryService cViewQueryService,IUtilSettings utilSettings )
		{
            _PrismCensusDao = prismCensusDao;
           _cViewQueryService = cViewQueryService;
           this.utilSettings = utilSettings;
		}

        /// <summary>
        /// Parses at most 50 lines from the current reader position into PrismCensusDto objects and
        /// leaves the reader positioned after the last line consumed, so a caller can call it
        /// repeatedly until EndOfStream to work through a file in batches. Any parse failure (a
        /// short line, a non-numeric USDOT field, an impossible date) ends the whole call with a
        /// wrapped exception, and the records parsed so far in that batch are discarded with it.
        /// </summary>
        public List<PrismCensusDto> GetPrismCensusDtosFromFile(StreamReader rdr)
        {
            logger.debug("Entering PrismCensusServiceImpl.GetPrismCensusDtosFromFile()");
            List<PrismCensusDto> prismCensusDtos = new List<PrismCensusDto>();

            try
            {
                string FILE_TYPE = "";
                string RECORD_TYPE = "";
                string USDOT_NBR = "";
                string ICC_NBR1 = "";
                string ICC_NBR2 = "";
                string ICC_NBR3 = "";
                string TIN_TYPE = "";
                string TIN_NBR = "";
                string LEGAL_NAME = "";
                string DBA_NAME = "";
                string PHYS_STREET = "";
                string PHYS_CITY = "";
                string PHYS_STATE_CD = "";
                string PHYS_ZIP_CD1 = "";
                string PHYS_ZIP_CD2 = "";
                string PHYS_COUNTY_CD = "";
                string OFF_PHONE_NBR = "";
                string MAIL_STREET = "";
                string MAIL_CITY = "";
                string MAIL_STATE_CD = "";
                string MAIL_ZIP_CD1 = "";
                string MAIL_ZIP_CD2 = "";
                string MAIL_COUNTY_CD = "";
                string CARRIER_STATUS_CD = "";
                string CREATED_DT = "";
                string ADDED_DT = "";
                string UPDATED_DT = "";
                string USER_ID = "";
                string CARRIER_TYPE = "";
                string INTERSTATE = "";
                string INTERSTATE_HAZ = "";
                string INTRASTATE = "";
                string INTRASTATE_HAZ = "";
                string MCSIP_STEP = "";
                string MCSIP_DT = "";
                string SAFESTAT_SCORE = "";
                string SAFESTAT_DATE = "";
                string NAME_ALPHA = "";
                string MCS150_UPD_DATE = "";
                // Counts the records added in this call; the limit below is checked against it
                // before each line is read.
                int i = 0;
                while (!rdr.EndOfStream)
                {
                    // Stops after the 50th record, even if more lines remain; those lines stay
                    // unread in the reader, and DumpCensusFileDetails picks them up on its next
                    // call.
                    if (i == 50)
                    {
                        break;
                    }

                    // ReadLine does not return null here because the loop condition already
                    // checked EndOfStream; an empty line still reaches the field extraction and
                    // makes the first Substring throw.
                    string line = rdr.ReadLine();
                    // Each line is cut from offset zero, and getSubString advances posStart by
                    // each field's width. The order of the calls below therefore defines the
                    // record layout, so inserting, removing or resizing one field shifts every
                    // field after it.
                    int posStart = 0;
                    PrismCensusDto prismCensusDto = new PrismCensusDto();
                    // Worked offsets: FILE_TYPE is at 0 and RECORD_TYPE at 1, USDOT_NBR covers
                    // 2–8, the three ICC numbers start at 9, 17 and 25, TIN_TYPE is at 33, TIN_NBR
                    // at 34, LEGAL_NAME at 43, DBA_NAME at 98 and PHYS_STREET at 153. Further on,
                    // CREATED_DT starts at 304, NAME_ALPHA at 362, and MCS150_UPD_DATE takes
                    // everything from 379. A line shorter than 379 characters therefore throws
                    // ArgumentOutOfRangeException.
                    FILE_TYPE = getSubString(line, ref posStart, 1);
                    prismCensusDto.FILE_TYPE = FILE_TYPE;
                    RECORD_TYPE = getSubString(line, ref posStart, 1);
                    prismCensusDto.RECORD_TYPE = RECORD_TYPE;
                    USDOT_NBR = getSubString(line, ref posStart, 7);
                    // Convert.ToInt32 accepts surrounding spaces in the 7-character field but
                    // throws FormatException if the field is blank or holds a non-digit; only
                    // USDOT_NBR is converted to a number, and the other numeric-looking fields
                    // stay text.
                    prismCensusDto.USDOT_NBR = Convert.ToInt32(USDOT_NBR);
                    ICC_NBR1 = getSubString(line, ref posStart, 8);
                    prismCensusDto.ICC_NBR1 = ICC_NBR1;
                    ICC_NBR2 = getSubString(line, ref posStart, 8);
                    prismCensusDto.ICC_NBR2 = ICC_NBR2;
                    ICC_NBR3 = getSubString(line, ref posStart, 8);
                    prismCensusDto.ICC_NBR3 = ICC_NBR3;
                    TIN_TYPE = getSubString(line, ref posStart, 1);
                    prismCensusDto.TIN_TYPE = TIN_TYPE;
                    TIN_NBR = getSubString(line, ref posStart, 9);
                    prismCensusDto.TIN_NBR = TIN_NBR;
                    LEGAL_NAME = getSubString(line, ref posStart, 55);
                    prismCensusDto.LEGAL_NAME = LEGAL_NAME;
                    DBA_NAME = getSubString(line, ref posStart, 55);
                    prismCensusDto.DBA_NAME = DBA_NAME;
                    PHYS_STREET = getSubString(line, ref posStart, 30);
                    prismCensusDto.PHYS_STREET = PHYS_STREET;
                    PHYS_CITY = getSubString(line, ref posStart, 25);
                    prismCensusDto.PHYS_CITY = PHYS_CITY;
                    PHYS_STATE_CD = getSubString(line, ref posStart, 2);
                    prismCensusDto.PHYS_STATE_CD = PHYS_STATE_CD;
                    PHYS_ZIP_CD1 = getSubString(line, ref posStart, 5);
                    PHYS_ZIP_CD2 = getSubString(line, ref posStart, 5);
                    // The two 5-character zip parts are joined without a separator into one
                    // 10-character value, so padding spaces in either part are kept.
                    prismCensusDto.PHYS_ZIP_CD = PHYS_ZIP_CD1 + PHYS_ZIP_CD2;
                    PHYS_COUNTY_CD = getSubString(line, ref posStart, 3);
                    prismCensusDto.PHYS_COUNTY_CD = PHYS_COUNTY_CD;
                    OFF_PHONE_NBR = getSubString(line, ref posStart, 10);
                    prismCensusDto.OFF_PHONE_NBR = OFF_PHONE_NBR;
                    MAIL_STREET = getSubString(line, ref posStart, 30);
                    prismCensusDto.MAIL_STREET = MAIL_STREET;
                    MAIL_CITY = getSubString(line, ref posStart, 25);
                    prismCensusDto.MAIL_CITY = MAIL_CITY;
                    MAIL_STATE_CD = getSubString(line, ref posStart, 2);
                    prismCensusDto.MAIL_STATE_CD = MAIL_STATE_CD;
                    MAIL_ZIP_CD1 = getSubString(line, ref posStart, 5);
                    MAIL_ZIP_CD2 = getSubString(line, ref posStart, 5);
                    prismCensusDto.MAIL_ZIP_CD = MAIL_ZIP_CD1 + MAIL_ZIP_CD2;
                    MAIL_COUNTY_CD = getSubString(line, ref posStart, 3);
                    prismCensusDto.MAIL_COUNTY_CD = MAIL_COUNTY_CD;
                    CARRIER_STATUS_CD = getSubString(line, ref posStart, 1);
                    prismCensusDto.CARRIER_STATUS_CD = CARRIER_STATUS_CD;
                    CREATED_DT = getSubString(line, ref posStart, 8);
                    // toDate returns DateTime.MinValue for blank, all-zero or non-numeric
                    // 8-character fields instead of failing, so those records still import with a
                    // minimum date.
                    prismCensusDto.CREATED_DT = toDate(CREATED_DT);
                    ADDED_DT = getSubString(line, ref posStart, 8);
                    prismCensusDto.ADDED_DT = toDate(ADDED_DT);
                    UPDATED_DT = getSubString(line, ref posStart, 8);
                    prismCensusDto.UPDATED_DT = toDate(UPDATED_DT);
                    USER_ID = getSubString(line, ref posStart, 8);
                    prismCensusDto.USER_ID = USER_ID;
                    CARRIER_TYPE = getSubString(line, ref posStart, 1);
                    prismCensusDto.CARRIER_TYPE = CARRIER_TYPE;
                    INTERSTATE = getSubString(line, ref posStart, 1);
                    prismCensusDto.INTERSTATE = INTERSTATE;
                    INTERSTATE_HAZ = getSubString(line, ref posStart, 1);
                    prismCensusDto.INTERSTATE_HAZ = INTERSTATE_HAZ;
                    INTRASTATE = getSubString(line, ref posStart, 1);
                    prismCensusDto.INTRASTATE = INTRASTATE;
                    INTRASTATE_HAZ = getSubString(line, ref posStart, 1);
                    prismCensusDto.INTRASTATE_HAZ = INTRASTATE_HAZ;
                    MCSIP_STEP = getSubString(line, ref posStart, 2);
                    prismCensusDto.MCSIP_STEP = MCSIP_STEP;
                    MCSIP_DT = getSubString(line, ref posStart, 8);
                    prismCensusDto.MCSIP_DT = toDate(MCSIP_DT);
                    SAFESTAT_SCORE = getSubString(line, ref posStart, 3);
                    prismCensusDto.SAFESTAT_SCORE = SAFESTAT_SCORE;
                    SAFESTAT_DATE = getSubString(line, ref posStart, 8);
                    prismCensusDto.SAFESTAT_DATE = toDate(SAFESTAT_DATE);
                    NAME_ALPHA = getSubString(line, ref posStart, 17);
                    prismCensusDto.NAME_ALPHA = NAME_ALPHA;
                    // The last field has no fixed width: Substring(posStart) takes the rest of the
                    // line. toDate only parses it if it trims to exactly 8 characters; an exactly
                    // 379-character line gives an empty string and so DateTime.MinValue.
                    MCS150_UPD_DATE = line.Substring(posStart);
                    prismCensusDto.MCS150_UPD_DATE = toDate(MCS150_UPD_DATE);
                    prismCensusDtos.Add(prismCensusDto);
                    i++;
                }
            }
            catch (Exception e)
            {
                // Every failure, whether from parsing or I/O, is logged and rethrown wrapped in a
                // plain Exception with the original as InnerException; callers cannot catch
                // specific types such as FormatException without unwrapping it.
                logger.fatal("Exception while fetching PrismCensusServiceImpl.GetPrismCensusDtosFromFile() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.GetPrismCensusDtosFromFile() from database." + e.Message, e);
            }
            finally
            {
            }

            logger.debug("Exiting PrismCensusServiceImpl.GetPrismCensusDtosFromFile()");
            return prismCensusDtos;
        }

        /// <summary>
        /// Returns the j characters starting at i and moves i past them through the ref parameter,
        /// so consecutive calls read adjacent fields. For example, with i = 2 and j = 7 it returns
        /// characters 2–8 and leaves i at 9. It throws if i + j exceeds the line length.
        /// </summary>
        private string getSubString(string line, ref int i, int j)
        {
            string s = line.Substring(i, j);
            i = i + j;
            return s;
        }

        /// <summary>
        /// Runs the census existence check first and then the safety check, merging the
        /// safety-check errors into the census result. Both always run, so a missing census row
        /// does not skip the safety check and its possible insert of a safety-check row.
        /// </summary>
        public AppErrors validateForPrismCensusNCarrier(int US_DOT_NBR, String TIN_NBR, String ModuleName, SessionContext context)
        {
           logger.debug("Entering PrismCensusServiceImpl.validateForPrismCensusNCarrier()");
            AppErrors apperrors = new AppErrors();
            try
            {
               
                // The returned AppErrors from the census check becomes the accumulator, replacing
                // the instance created above, and addAppErrors appends the safety-check results to
                // it.
                apperrors = ValidateUSDOTForCensus(US_DOT_NBR, TIN_NBR, context);
                apperrors.addAppErrors(ValidateForSafetyCheckForCarrier(US_DOT_NBR, TIN_NBR, ModuleName, context));

            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.validateForPrismCensusNCarrier() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.validateForPrismCensusNCarrier() from database." + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting PrismCensusServiceImpl.validateForPrismCensusNCarrier()");
            return apperrors;
        }
  		/// <summary>
  		/// Produces at most one AppError for a carrier whose stored row has TARGET_HIST_IND "T" and
  		/// an MCSIP step other than "59", and only when a description for that step is found. In
  		/// that same case it also records a safety-check row built from the session, unless a
  		/// matching one already exists. If there is no carrier row, or either condition fails, it
  		/// returns an empty AppErrors and writes nothing.
  		/// </summary>
  		public AppErrors ValidateForSafetyCheckForCarrier(int US_DOT_NBR, String TIN_NBR, string ModuleName, SessionContext irpSessionContext)
        {
            logger.debug("Entering PrismCensusServiceImpl.ValidateForSafetyCheckForCarrier()");
            AppErrors apperrors = new AppErrors();
            AppError apperror = null;
            try
            {
                // Looks the carrier up by USDOT number only; TIN_NBR plays no part in the lookup
                // and is used only when the safety-check row is filled in.
                PrismCarrierDto prismCarrierDto = _PrismCensusDao.checkPrismCarrier(US_DOT_NBR);
                var errorDescription = "";
                if (prismCarrierDto != null)
                {
                    // Both comparisons ignore case, so "t" also qualifies; a null MCSIP_STEP does
                    // not match "59" and so passes the second test.
                    if (StringUtil.equalsIgnoreCaseOr(prismCarrierDto.TARGET_HIST_IND, new string[] { "T" }) && !StringUtil.equalsIgnoreCaseOr(prismCarrierDto.MCSIP_STEP, new string[] { "59" }))
                    {
                        // The description becomes the first format argument of the GEN1151
                        // message; the USDOT number, as text, is the second.
                        errorDescription = _cViewQueryService.getErrorDetails(prismCarrierDto.MCSIP_STEP);
                        // Only an exactly empty description skips the block; a null result is not
                        // equal to "" and still proceeds to build the error.
                        if (errorDescription != "")
                        {
                            // For internal sessions the module name decides the error. Modules "A"
                            // and "F" get a two-argument AppError, and "V" gets an override error
                            // whose flags depend on VRE. For any other module apperror stays null,
                            // so no error is added, but the safety-check row below is still
                            // written.
                            if (irpSessionContext.IsInternal)
                            {
                                if (StringUtil.equalsIgnoreCaseOr(ModuleName, new string[] { "A", "F" }))
                                {
                                    apperror = new AppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1151), errorDescription, US_DOT_NBR.ToString()), false);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(ModuleName, new string[] { "V" }))
                                {
                                    // In module "V", the VRE function gets both boolean flags
                                    // false; any other function gets both true.
                                    if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                                    {
                                        apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1151), errorDescription, US_DOT_NBR.ToString()), false, false, irpSessionContext.IsInternal);
                                    }
                                    else
                                    {
                                        apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1151), errorDescription, US_DOT_NBR.ToString()), true, true, irpSessionContext.IsInternal);
                                    }
                                }
                                
                            }
                            else
                            {
                                // External sessions get flags (true, false) when the configured
                                // override setting reads "N" or the module is "B", and (true,
                                // true) otherwise.
                                if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.OverrideCViewPrismValidationCheckFlag(Constants.OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N") ||
                                    StringUtil.equalsIgnoreCase(ModuleName, "B"))
                                {
                                    apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1151), errorDescription, US_DOT_NBR.ToString()), true, false, irpSessionContext.IsInternal);
                                }
                                else
                                {
                                    apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1151), errorDescription, US_DOT_NBR.ToString()), true, true, irpSessionContext.IsInternal);
                                }
                                // A VRE function replaces whatever the branch above chose with a
                                // (false, false) error, so for external sessions under VRE neither
                                // the override setting nor the module changes the outcome.
                                if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                                {
                                    apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1151), errorDescription, US_DOT_NBR.ToString()), false, false, irpSessionContext.IsInternal);
                                }
                            }

                            //Added for error Severity
                            if (apperror != null)
                            {
                                // The error is added before the safety-check row is written. If
                                // the insert below throws, the whole method rethrows and this
                                // AppErrors is never returned.
                                apperrors.addAppError(apperror);
                            }
                            // One timestamp feeds both the entry date (date part only) and the
                            // last-update timestamp, so the two always agree within a row.
                            DateTime entryDateTime = DateTime.Now;
                            SafetyCheckDto safetyCheckDto = new SafetyCheckDto();
                            // Convert.ToInt32 throws if the session's AccountNumber is
                            // non-numeric; the outer catch then wraps the exception, after the
                            // AppError has already been built.
                            safetyCheckDto.setAccountNbr(Convert.ToInt32(irpSessionContext.AccountNumber));
                            safetyCheckDto.setEntryDt(entryDateTime.Date);
                            safetyCheckDto.setFltExpCcYy(irpSessionContext.getFleetExpCcYy());
                            safetyCheckDto.setFltExpmm(irpSessionContext.getFleetExpMm());
                            safetyCheckDto.setFleetNbr(irpSessionContext.getFleetNumber());
                            safetyCheckDto.setLastUpdTs(entryDateTime);
                            safetyCheckDto.setLastUpdUserId(irpSessionContext.getUserId());
                            safetyCheckDto.MCS_COMMENT = "";
                            safetyCheckDto.setMcsipF("");
                            // MCSIP_STEP is stored as text on the carrier row but converted to a
                            // number here; a blank or non-numeric step makes this conversion
                            // throw.
                            safetyCheckDto.setMcsipLevel(Convert.ToInt32(prismCarrierDto.MCSIP_STEP));
                            safetyCheckDto.setOperationType("   ");
                            safetyCheckDto.setTin(TIN_NBR.ToString());
                            // The UID comes from getMaxUid, read just before the insert, so any
                            // value the DAO derives from it depends on what is stored at that
                            // moment.
                            safetyCheckDto.setUID1(_PrismCensusDao.getMaxUid());
                            safetyCheckDto.setUsdotNo(US_DOT_NBR);
                            safetyCheckDto.setVINId("");
                            // getSafetyCheckDto is used as an existence check for a row matching
                            // this one; the new row is inserted only when it returns null, so
                            // repeating the same validation does not add a second row for an
                            // existing match.
                            SafetyCheckDto repeatedDto = _PrismCensusDao.getSafetyCheckDto(safetyCheckDto);
                            if (repeatedDto == null)
                            {
                                _PrismCensusDao.insertInToSafety(safetyCheckDto);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.ValidateForSafetyCheckForCarrier() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.ValidateForSafetyCheckForCarrier() from database." + e.Message, e);
            }
            logger.debug("Exiting PrismCensusServiceImpl.ValidateForSafetyCheckForCarrier()");
            return apperrors;
        }

        /// <summary>
        /// Thin wrapper over the DAO lookup by USDOT number alone. It returns whatever the DAO
        /// returns, including null when no row matches, and wraps any exception in a plain
        /// Exception; the import and validation code calls it instead of the DAO directly.
        /// </summary>
        public PrismCensusDto checkPrismCensus(int USDOT_NBR)
        {
            logger.debug("Entering PrismCensusServiceImpl.checkPrismCensus()");
            PrismCensusDto prismCensusDto = null;
            try
            {
                prismCensusDto = _PrismCensusDao.checkPrismCensus(USDOT_NBR);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.checkPrismCensus() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.checkPrismCensus() from database." + e.Message, e);
            }
            logger.debug("Exiting PrismCensusServiceImpl.checkPrismCensus()");
            return prismCensusDto;
        }

        /// <summary>
        /// Same wrapper pattern for carrier rows, keyed by USDOT number only;
        /// DumpCarrierNVehicleFileDetails uses the result to decide between updating an existing
        /// carrier and inserting a new one.
        /// </summary>
        public PrismCarrierDto checkPrismCarrier(int USDOT_NBR)
        {
            logger.debug("Entering PrismCensusServiceImpl.checkPrismCarrier()");
            PrismCarrierDto prismCarrierDto = null;
            try
            {
                prismCarrierDto = _PrismCensusDao.checkPrismCarrier(USDOT_NBR);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.checkPrismCarrier() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.checkPrismCarrier() from database." + e.Message, e);
            }
            logger.debug("Exiting PrismCensusServiceImpl.checkPrismCarrier()");
            return prismCarrierDto;
        }

        /// <summary>
        /// Same wrapper pattern for vehicle rows, keyed by USDOT number, VIN, plate number and
        /// registration jurisdiction together; the incremental vehicle import deletes the match it
        /// returns before inserting the replacement.
        /// </summary>
        public PrismVehicleDto checkPrismVehicleForRegJur(int USDOT_NBR, String VIN, String PLATE_NBR, String REG_JUR )
        {
            logger.debug("Entering PrismCensusServiceImpl.checkPrismVehicleForRegJur()");
            PrismVehicleDto prismVehicleDto = null;
            try
            {
                prismVehicleDto = _PrismCensusDao.checkPrismVehicleForRegJur(USDOT_NBR, VIN, PLATE_NBR, REG_JUR);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.checkPrismVehicleForRegJur() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.checkPrismVehicleForRegJur() from database." + e.Message, e);
            }
            logger.debug("Exiting PrismCensusServiceImpl.checkPrismVehicleForRegJur()");
            return prismVehicleDto;
        }

        /// <summary>
        /// Returns one page of census rows as a DataSet for the given filters and sort. totalCount
        /// is in/out: passing 0 makes it count first, and passing a previous count skips the count
        /// query. On a database timeout it returns null with isTimeOut set instead of throwing.
        /// </summary>
        public DataSet fetchPrismCensusDtos(int pageIndex, int pageSize, String sortExpression, SortDirection direction, Int32 tin, Int32 usdotNo, String dbaName, String phyZipCode, out bool isTimeOut,ref Int32 totalCount,String legalName)
        {

            logger.debug("Entering PrismCensusServiceImpl.fetchPrismCensusDtos()");
            DataSet ds = null;
            isTimeOut = false;
            try
            {
                // A search that really has zero matches comes back as 0 and is recounted on every
                // later page request, because 0 is also the value that asks for a count.
                if (totalCount == 0)
                {
                    totalCount = _PrismCensusDao.fetchPrismCensusDtosCount(tin, usdotNo, dbaName, phyZipCode, legalName);
                }

                // The page query gets the same filters as the count query, so the two stay
                // consistent as long as both DAO methods apply them the same way.
                ds = _PrismCensusDao.fetchPrismCensusDtos(pageIndex, pageSize, sortExpression, direction, tin, usdotNo, dbaName, phyZipCode, legalName);

            }

            catch (DaoException e)
            {
                // A timeout leaves ds null and is reported only through isTimeOut. If the timeout
                // happened in the count query, totalCount also stays 0, so the next call counts
                // again.
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at PrismCensusServiceImpl.fetchPrismCensusDtos() from database : ", e);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at PrismCensusServiceImpl.fetchPrismCensusDtos() from database : ", e);
                    // An exception thrown inside this catch block is not caught by the following
                    // catch (Exception), so non-timeout DaoExceptions are wrapped only once before
                    // leaving the method.
                    throw new Exception("Exception at PrismCensusServiceImpl.fetchPrismCensusDtos() from database : " + e.Message, e);

                }

            }

            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.fetchPrismCensusDtos() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.fetchPrismCensusDtos() from database." + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting PrismCensusServiceImpl.fetchPrismCensusDtos()");
            return ds;
        }


        /// <summary>
        /// Same paging, counting and timeout contract as fetchPrismCensusDtos, for carrier rows
        /// with an added targetHistInd filter and no legal-name filter.
        /// </summary>
        public DataSet fetchPrismCarrierDtos(int pageIndex, int pageSize, String sortExpression, SortDirection direction, Int32 tin, Int32 usdotNo, String dbaName, String phyZipCode, String targetHistInd, out bool isTimeOut,ref Int32 totalCount)
        {

            logger.debug("Entering PrismCensusServiceImpl.fetchPrismCarrierDtos()");
            DataSet ds = null;
            isTimeOut = false;

            try
            {
                if (totalCount == 0)
                {
                    totalCount = _PrismCensusDao.fetchPrismCarrierDtosCount(tin, usdotNo, dbaName, phyZipCode, targetHistInd);
                }

                ds = _PrismCensusDao.fetchPrismCarrierDtos(pageIndex, pageSize, sortExpression, direction, tin, usdotNo, dbaName, phyZipCode, targetHistInd);

            }
            catch (DaoException e)
            {
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at PrismCensusServiceImpl.fetchPrismCarrierDtos() from database : ", e);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at PrismCensusServiceImpl.fetchPrismCarrierDtos() from database : ", e);
                    throw new Exception("Exception at PrismCensusServiceImpl.fetchPrismCarrierDtos() from database : " + e.Message, e);

                }

            }

            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.fetchPrismCarrierDtos() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.fetchPrismCarrierDtos() from database." + e.Message, e);
            }
            finally
            {
            }

            logger.debug("Exiting PrismCensusServiceImpl.fetchPrismCarrierDtos()");
            return ds;
        }


        /// <summary>
        /// Same paging, counting and timeout contract again, for vehicle rows filtered by USDOT
        /// number, VIN, plate, jurisdiction and targetHistInd.
        /// </summary>
        public DataSet fetchVehicleCensusDtos(int pageindex, int pagesize, string sortexpression, SortDirection direction, int usdotNo, string vin, string plateNbr, string regJur, string targetHistInd, out bool isTimeOut,ref Int32 totalCount)
        {

            logger.debug("Entering PrismCensusServiceImpl.fetchVehicleCensusDtos()");
            DataSet ds = null;
            isTimeOut = false;
            try
            {
                if (totalCount == 0)
                {
                    totalCount = _PrismCensusDao.fetchVehicleCensusDtosCount(usdotNo, vin, plateNbr, regJur, targetHistInd);
                }
                ds = _PrismCensusDao.fetchVehicleCensusDtos(pageindex, pagesize, sortexpression, direction, usdotNo, vin, plateNbr, regJur, targetHistInd);
            }

            catch (DaoException e)
            {
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at PrismCensusServiceImpl.fetchVehicleCensusDtos() from database : ", e);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at PrismCensusServiceImpl.fetchVehicleCensusDtos() from database : ", e);
                    throw new Exception("Exception at PrismCensusServiceImpl.fetchVehicleCensusDtos() from database : " + e.Message, e);

                }

            }

            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.fetchVehicleCensusDtos() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.fetchVehicleCensusDtos() from database." + e.Message, e);
            }
            finally
            {
            }

            logger.debug("Exiting PrismCensusServiceImpl.fetchVehicleCensusDtos()");
            return ds;
        }

        public AppErrors validateForPrismCensus(int US_DOT_NBR, String TIN_NBR)
        {
            logger.debug("Entering PrismCensusServiceImpl.validateForPrismCensus()");
            AppErrors apperrors = new AppErrors();
            try
            {
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
            }
            logger.debug("Exiting PrismCensusServiceImpl.validateForPrismCensus()");
            return apperrors;
        }

        /// <summary>
        /// Adds one IRPACC15 error when no census row matches both the USDOT number and the TIN. It
        /// differs from ValidateUSDOTForCensus, which matches on USDOT alone and also applies the
        /// VRE rule.
        /// </summary>
        public AppErrors ValidateForCensus(int US_DOT_NBR, string TIN_NBR, SessionContext context)
        {
            logger.debug("Entering PrismCensusServiceImpl.ValidateForCensus()");
            AppErrors apperrors = new AppErrors();
            PrismCensusDto prismCensusDto = null;

            AppError apperror = null;
            try
            {
                // This is the two-key DAO overload; the checkPrismCensus service wrapper only
                // passes the USDOT number.
                prismCensusDto = _PrismCensusDao.checkPrismCensus(US_DOT_NBR, TIN_NBR);
                if (prismCensusDto == null)
                {
                    // With the override setting at "N" the error gets flags (true, false); with
                    // any other value it gets (true, true). The function in the session does not
                    // change the choice here.
                    if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.OverrideCViewPrismValidationCheckFlag(Constants.OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N"))
                    {
                        apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPACC15), US_DOT_NBR), true, false, context.IsInternal);
                    }
                    else
                    {
                        apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPACC15), US_DOT_NBR), true, true, context.IsInternal);
                    }
                    apperrors.addAppError(apperror);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.ValidateForCensus() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.ValidateForCensus() from database." + e.Message, e);
            }
            logger.debug("Exiting PrismCensusServiceImpl.ValidateForCensus()");
            return apperrors;
        }

        /// <summary>
        /// Imports a census file in batches of up to 50 records. In refresh mode it deletes all
        /// census rows first and then inserts each record. In incremental mode it updates a stored
        /// record only when the file's CREATED_DT date is later, and inserts records that have no
        /// stored row. A failure on a single record is logged in the response and the run
        /// continues. A parse failure or other error outside the per-record handlers aborts the run
        /// and throws, and rows from earlier batches stay as written, since this method opens no
        /// transaction.
        /// </summary>
        public BatchResponse DumpCensusFileDetails(string censusFilePathWithExtension, Boolean refreshModeFlag, SessionContext context)
        {
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = true;
            FileStream fs = null;
            StreamReader sr = null;
            // Hold the USDOT number and TIN of the last record written successfully, for the
            // summary line in finally; they keep their initial values if nothing was written.
            int usdotNo = 0;
            String tin = "";
            // Holds the text of the record currently being processed, set before each insert or
            // update, so error messages can show the record that failed.
            String censusRecord = "";
            // Cleared only when the file is missing, which suppresses the "last record" line in
            // finally for a run that never read anything.
            Boolean fileFlag = true;
            try
            {
                batchResponse.AddPara("censusFilePathWithExtension", censusFilePathWithExtension);
                batchResponse.AddPara("refreshModeFlag", refreshModeFlag);
                batchResponse.Info.AppendLine("Entering PrismCensusServiceImpl.DumpCensusFileDetails()");
                // A missing file is reported in the response rather than thrown: SuccessFlag is
                // false and the method returns normally.
                if (!System.IO.File.Exists(censusFilePathWithExtension))
                {
                    batchResponse.Info.AppendLine("ERROR : FILE DOES NOT EXIST");
                    batchResponse.SuccessFlag = false;
                    fileFlag = false;
                }
                else
                {
                    // The stream is opened for reading only; finally closes the reader and
                    // disposes the stream even when the method throws.
                    fs = System.IO.File.Open(censusFilePathWithExtension, FileMode.Open, FileAccess.Read);
                    sr = new StreamReader(fs);

                    if (refreshModeFlag == true)
                    {
                        batchResponse.Info.AppendLine("In Refresh Mode");
                        // All census rows are deleted before the first line is read. Any later
                        // parse error therefore leaves only the batches inserted before it, and an
                        // empty file leaves the table empty.
                        _PrismCensusDao.deletePrismCensusRecords();
                    }
                    else
                    {
                        batchResponse.Info.AppendLine("In Incremental Mode");
                    }
                    //while reading the create and add date we got the date as 00000000 and hence we were not able to parse the same.
                    while (!sr.EndOfStream)
                    {
                        // Each call consumes up to 50 lines, so a file of 120 lines is handled as
                        // batches of 50, 50 and 20; a parse error in any line throws out of this
                        // loop to the outer catch.
                        List<PrismCensusDto> prismCensusDtos = GetPrismCensusDtosFromFile(sr);
                        if (prismCensusDtos != null && prismCensusDtos.Count > 0)
                        {
                            // TotalRecords counts every parsed record, while SuccessRecords counts
                            // only those inserted or updated, so skipped duplicates, records that
                            // are not newer and failures make up the difference.
                            batchResponse.TotalRecords += prismCensusDtos.Count;
                            if (refreshModeFlag == true)
                            {
                                // Every record in the batch gets the same timestamp and the fixed
                                // user id "CENSUSPROCESS".
                                DateTime dateTime = DateTime.Now;
                                String strUserid = "CENSUSPROCESS";
                                for (int index = 0; index < prismCensusDtos.Count; index++)
                                {
                                    try
                                    {
                                        // The record text is captured before its fields are
                                        // changed, so messages show the record as it was read from
                                        // the file.
                                        censusRecord = SerializationUtil.InvokeMethods(prismCensusDtos[index]);
                                        prismCensusDtos[index].LAST_UPD_TS = dateTime;
                                        prismCensusDtos[index].LAST_UPD_USERID = strUserid;
                                        // Only the refresh branch sets WorkStationId; the
                                        // incremental branch below does not touch it.
                                        prismCensusDtos[index].WorkStationId = context.WorkstationId;
                                        _PrismCensusDao.insertPrismCensusDto(prismCensusDtos[index]);
                                        usdotNo = prismCensusDtos[index].USDOT_NBR;
                                        tin = prismCensusDtos[index].TIN_NBR;
                                        batchResponse.SuccessRecords++;
                                    }
                                    catch (System.Data.SqlClient.SqlException ex)
                                    {
                                        // SQL Server raises error 2627 for a primary-key or
                                        // unique-constraint violation; such records are only noted
                                        // as duplicates in Info, while other SQL errors are also
                                        // added with InsertException.
                                        if (ex.Number == 2627)
                                        {
                                            batchResponse.Info.AppendLine("Duplicate records - Failed to insert :" + censusRecord);
                                        }
                                        else
                                        {
                                            batchResponse.Info.AppendLine("Data while error:" + censusRecord);
                                            batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCensusFileDetails() : " + ex.Message);
                                            batchResponse.InsertException(ex);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // Exceptions other than SqlException are recorded and the
                                        // loop moves on to the next record.
                                        batchResponse.Info.AppendLine("Data while error:" + censusRecord);
                                        batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCensusFileDetails() : " + e.Message);
                                        batchResponse.InsertException(e);
                                    }                                    
                                }
                            }
                            else
                            {
                                PrismCensusDto prismCensus = null;
                                DateTime dateTime = DateTime.Now;
                                String strUserid = "CENSUSPROCESS";
                                for (int index = 0; index < prismCensusDtos.Count; index++)
                                {
                                    try
                                    {
                                        censusRecord = SerializationUtil.InvokeMethods(prismCensusDtos[index]);

                                        // Looks up the stored row by USDOT number only. An
                                        // exception from this service wrapper arrives as a plain
                                        // Exception, so it is handled by the general catch below
                                        // and never treated as a duplicate.
                                        prismCensus = checkPrismCensus(prismCensusDtos[index].USDOT_NBR);
                                        prismCensusDtos[index].LAST_UPD_TS = dateTime;
                                        prismCensusDtos[index].LAST_UPD_USERID = strUserid;
                                        if (prismCensus != null)
                                        {
                                            //There may be multiple records of the carrier with same USDOT and TIN.
                                            //.. We are updating the latest record if created date has changed.
                                            if (prismCensusDtos[index].CREATED_DT.Date > prismCensus.CREATED_DT.Date)
                                            {
                                                // The comparison is strictly "later than", and
                                                // time-of-day is dropped on both sides. A file
                                                // record with an equal or earlier date, or one whose
                                                // date parsed to DateTime.MinValue, is skipped
                                                // silently and not counted as a success.
                                                _PrismCensusDao.update(prismCensusDtos[index]);
                                                batchResponse.SuccessRecords++;
                                            }
                                        }
                                        else
                                        {
                                            // Records without a stored row are inserted; the USDOT
                                            // number and TIN recorded below are updated for
                                            // skipped records as well.
                                            _PrismCensusDao.insertPrismCensusDto(prismCensusDtos[index]);
                                            batchResponse.SuccessRecords++;
                                        }
                                        usdotNo = prismCensusDtos[index].USDOT_NBR;
                                        tin = prismCensusDtos[index].TIN_NBR;
                                    }
                                    catch (System.Data.SqlClient.SqlException ex)
                                    {
                                        if (ex.Number == 2627)
                                        {
                                            batchResponse.Info.AppendLine("Duplicate records - Failed to insert :" + censusRecord);
                                        }
                                        else
                                        {
                                            batchResponse.Info.AppendLine("Data while error:" + censusRecord);
                                            batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCensusFileDetails() : " + ex.Message);
                                            batchResponse.InsertException(ex);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        batchResponse.Info.AppendLine("Data while error:" + censusRecord);
                                        batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCensusFileDetails() : " + e.Message);
                                        batchResponse.InsertException(e);
                                    }
                                    
                                }
                            }
                            // Set after every batch regardless of per-record failures; whether
                            // records failed shows only in Info, the exception list and the gap
                            // between TotalRecords and SuccessRecords.
                            batchResponse.SuccessFlag = true;
                        }
                        else
                        {
                            batchResponse.Info.Append(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1000));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The response is filled with error details, but because the method rethrows, the
                // caller receives only the wrapped exception and not this BatchResponse.
                batchResponse.Info.AppendLine("Data while error:" + censusRecord);
                batchResponse.SuccessFlag = false;
                batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCensusFileDetails() : " + e.Message);
                batchResponse.InsertException(e);
                throw new Exception("Expeption in PrismCensusServiceImpl.DumpCensusFileDetails():" + e.Message, e);
            }
            finally
            {
                // Runs on success, on a missing file and on rethrow alike. The reader is closed
                // before the stream it wraps is disposed.
                if (fileFlag == true)
                {
                    batchResponse.Info.AppendLine("Last record fetched Usdot-" + usdotNo + ",Tin-" + tin);
                }
                batchResponse.Info.AppendLine("Exiting PrismCensusServiceImpl.DumpCensusFileDetails():");
                if(sr != null) sr.Close();
                if(fs != null) fs.Dispose();
            }
            return batchResponse;
        }


        /// <summary>
        /// Imports both the Prism Carrier and Prism Vehicle Record from File - P3TARG.test
        /// </summary>
        /// <param name="carrierNVehicleFilePathWithExtension"></param>
        /// <param name="refreshModeFlag"></param>
        /// <returns></returns>
        public BatchResponse DumpCarrierNVehicleFileDetails(string carrierNVehicleFilePathWithExtension, Boolean refreshModeFlag)
        {
            // Imports a file that mixes carrier lines and vehicle lines, one line per transaction
            // scope. Carriers are tagged "T". In incremental mode an existing carrier is only
            // re-tagged "H", and an existing vehicle is deleted and re-inserted. As in the census
            // import, single-record failures are logged and skipped, and other errors abort the
            // run and rethrow.
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = true;
            FileStream fs = null;
            StreamReader sr = null;

            // These counters work per line: TotalRecords goes up by one for each line that
            // produced a carrier or a vehicle, and SuccessRecords by one for each record written.
            batchResponse.TotalRecords = 0;
            batchResponse.SuccessRecords = 0;

            // Hold the last carrier and vehicle written, for the summary lines in finally; the
            // carrier TIN is an int here, unlike the string TIN in the census import.
            int usdotNoCarrier = 0;
            int tinCarrier = 0;
            int usdotNoVehile = 0;
            string vinVehicle = "";
            string userID = "CENSUSPROCESS";
            // Captured once, so every carrier and vehicle written in the run shares the same
            // LAST_UPD_TS and TARGET_HIST_DT.
            DateTime lastUpdTimeStamp = DateTime.Now;
            Boolean fileFlag = true;
            String insertedRecord = "";
            try
            {
                batchResponse.AddPara("carrierNVehicleFilePathWithExtension", carrierNVehicleFilePathWithExtension);
                batchResponse.AddPara("refreshModeFlag", refreshModeFlag);
                batchResponse.Info.AppendLine("Entering PrismCensusServiceImpl.DumpCarrierNVehicleFileDetails()");
                if (!System.IO.File.Exists(carrierNVehicleFilePathWithExtension))
                {
                    batchResponse.Info.AppendLine("ERROR : FILE DOES NOT EXIST");
                    batchResponse.SuccessFlag = false;
                    fileFlag = false;
                }
                else
                {
                    fs = System.IO.File.Open(carrierNVehicleFilePathWithExtension, FileMode.Open, FileAccess.Read);
                    sr = new StreamReader(fs);

                    if (refreshModeFlag == true)
                    {
                        batchResponse.Info.AppendLine("In Refresh Mode");
                        // The tables are cleared only if the file has at least one byte, so
                        // refresh mode with an empty file leaves the existing carrier and vehicle
                        // rows in place.
                        if (fs.Length != Convert.ToInt64("0"))
                        {
                            // Both deletes run before the loop and outside any transaction scope
                            // opened below, so a later failure inside a scope does not restore the
                            // deleted rows.
                            _PrismCensusDao.deletePrismCarrierRecords();
                            _PrismCensusDao.deletePrismVehicleRecords();
                        }
                    }
                    else
                    {
                        batchResponse.Info.AppendLine("In Incremental Mode");
                    }

                    //while reading the create and add date we got the date as 00000000 and hence we were not able to parse the same.
                    List<PrismCarrierDto> prismCarrierDtos = new List<PrismCarrierDto>();
                    List<PrismVehicleDto> prismVehicleDtos = new List<PrismVehicleDto>();
                    // One options object is reused for every scope; the isolation level and the
                    // timeout in minutes from the settings are reassigned on each pass, with the
                    // same values each time.
                    TransactionOptions transactionOptions = new TransactionOptions();
                    while (!sr.EndOfStream)
                    {
                        //Set the transaction options - This will overcome the Transaction timeout exception.
                    transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                    transactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

                        // TransactionScopeOption.Required joins an ambient transaction if the
                        // caller already has one; in that case Complete here does not commit by
                        // itself, and the outer transaction decides.
                        using (TransactionScope transactionHandle = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                        {
                            // Reads exactly one line into whichever list matches its record type.
                            // An empty line or an unknown type leaves both lists empty, so nothing
                            // is written for it and the scope still completes.
                            ReadFromPrismCarrierVehicle(sr, prismCarrierDtos, prismVehicleDtos);
                            if (prismCarrierDtos.Count > 0)
                            {
                                // Counts the line rather than the records; with one line read per
                                // pass, the list holds at most one carrier.
                                batchResponse.TotalRecords += 1;
                                if (refreshModeFlag == true)
                                {
                                    for (int index = 0; index < prismCarrierDtos.Count; index++)
                                    {
                                        try
                                        {
                                            insertedRecord = SerializationUtil.InvokeMethods(prismCarrierDtos[index]);
                                            prismCarrierDtos[index].LAST_UPD_TS = lastUpdTimeStamp;
                                            prismCarrierDtos[index].LAST_UPD_USERID = userID;
                                            prismCarrierDtos[index].TARGET_HIST_DT = lastUpdTimeStamp;
                                            // A freshly loaded carrier is always tagged "T", which
                                            // is the value ValidateForSafetyCheckForCarrier looks
                                            // for.
                                            prismCarrierDtos[index].TARGET_HIST_IND = "T";
                                            _PrismCensusDao.insertPrismCarrierDto(prismCarrierDtos[index]);
                                            usdotNoCarrier = prismCarrierDtos[index].US_DOT_NBR;
                                            tinCarrier = prismCarrierDtos[index].TIN;
                                            batchResponse.SuccessRecords++;
                                        }
                                        catch (System.Data.SqlClient.SqlException ex)
                                        {
                                            // Error 2627 is SQL Server's unique-key violation and
                                            // is logged as a duplicate. Because this handler
                                            // swallows it, the scope below still completes.
                                            if (ex.Number == 2627)
                                            {
                                                batchResponse.Info.AppendLine("Duplicate records - Failed to insert :" + insertedRecord);
                                            }
                                            else
                                            {
                                                batchResponse.Info.AppendLine("Data while error:" + insertedRecord);
                                                batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCarrierNVehicleFileDetails() : " + ex.Message);
                                                batchResponse.InsertException(ex);
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            batchResponse.Info.AppendLine("Data while error:" + insertedRecord);
                                            batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCarrierNVehicleFileDetails() : " + e.Message);
                                            batchResponse.InsertException(e);
                                        }

                                    }
                                }
                                else
                                {
                                    PrismCarrierDto prismCarrier = null;
                                    for (int index = 0; index < prismCarrierDtos.Count; index++)
                                    {
                                        try
                                        {
                                            insertedRecord = SerializationUtil.InvokeMethods(prismCarrierDtos[index]);

                                            prismCarrierDtos[index].LAST_UPD_TS = lastUpdTimeStamp;
                                            prismCarrierDtos[index].LAST_UPD_USERID = userID;
                                            prismCarrierDtos[index].TARGET_HIST_DT = lastUpdTimeStamp;
                                            prismCarrierDtos[index].TARGET_HIST_IND = "T";
                                            
                                            // Looked up by USDOT number only. When a stored
                                            // carrier exists, only that row is changed and the new
                                            // file record itself is not written.
                                            prismCarrier = checkPrismCarrier(prismCarrierDtos[index].US_DOT_NBR);
                                            if (prismCarrier != null)
                                            {
                                                // The stored carrier is moved from "T" to "H" and
                                                // its timestamp refreshed; its other stored fields
                                                // are left as they were, and the file record's new
                                                // values are not applied.
                                                prismCarrier.TARGET_HIST_IND = "H";
                                                prismCarrier.LAST_UPD_TS = lastUpdTimeStamp;
                                                //Updating the Target History ind to "H" when the target already exists
                                                _PrismCensusDao.updateCarrier(prismCarrier);
                                                batchResponse.SuccessRecords++;
                                            }
                                            else
                                            {
                                                // A carrier with no stored row is inserted, already
                                                // tagged "T" with the run timestamp.
                                                _PrismCensusDao.insertPrismCarrierDto(prismCarrierDtos[index]);
                                                batchResponse.SuccessRecords++;
                                            }
                                            usdotNoCarrier = prismCarrierDtos[index].US_DOT_NBR;
                                            tinCarrier = prismCarrierDtos[index].TIN;
                                        }
                                        catch (System.Data.SqlClient.SqlException ex)
                                        {
                                            if (ex.Number == 2627)
                                            {
                                                batchResponse.Info.AppendLine("Duplicate records - Failed to insert :" + insertedRecord);
                                            }
                                            else
                                            {
                                                batchResponse.Info.AppendLine("Data while error:" + insertedRecord);
                                                batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCarrierNVehicleFileDetails() : " + ex.Message);
                                                batchResponse.InsertException(ex);
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            batchResponse.Info.AppendLine("Data while error:" + insertedRecord);
                                            batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCarrierNVehicleFileDetails() : " + e.Message);
                                            batchResponse.InsertException(e);
                                        }

                                    }
                                }

                            }
                            // Checked independently of the carrier block; since a line is either
                            // "C" or "V", at most one of the two blocks does work on any pass.
                            if (prismVehicleDtos.Count > 0)
                            {
                                batchResponse.TotalRecords += 1;
                                if (refreshModeFlag == true)
                                {
                                    for (int index = 0; index < prismVehicleDtos.Count; index++)
                                    {
                                        try
                                        {
                                            insertedRecord = SerializationUtil.InvokeMethods(prismVehicleDtos[index]);
                                            prismVehicleDtos[index].TARGET_HIST_DT = lastUpdTimeStamp;
                                            prismVehicleDtos[index].TARGET_HIST_IND = "T";
                                            prismVehicleDtos[index].LAST_UPD_TS = lastUpdTimeStamp;
                                            prismVehicleDtos[index].LAST_UPD_USERID = userID;
                                            // SuccessRecords is counted before the USDOT number
                                            // and VIN trackers are updated; a failed insert
                                            // changes neither.
                                            _PrismCensusDao.insertPrismVehicleDto(prismVehicleDtos[index]);
                                            batchResponse.SuccessRecords++;
                                            usdotNoVehile = prismVehicleDtos[index].US_DOT_NBR;
                                            vinVehicle = prismVehicleDtos[index].VIN;
                                        }
                                        catch (System.Data.SqlClient.SqlException ex)
                                        {
                                            if (ex.Number == 2627)
                                            {
                                                batchResponse.Info.AppendLine("Duplicate records - Failed to insert :" + insertedRecord);
                                            }
                                            else
                                            {
                                                batchResponse.Info.AppendLine("Data while error:" + insertedRecord);
                                                batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCarrierNVehicleFileDetails() : " + ex.Message);
                                                batchResponse.InsertException(ex);
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            batchResponse.Info.AppendLine("Data while error:" + insertedRecord);
                                            batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCarrierNVehicleFileDetails() : " + e.Message);
                                            batchResponse.InsertException(e);
                                        }
                                    }
                                }
                                else
                                {
                                    PrismVehicleDto prismVehicle = null;
                                    for (int index = 0; index < prismVehicleDtos.Count; index++)
                                    {
                                        try
                                        {
                                            insertedRecord = SerializationUtil.InvokeMethods(prismVehicleDtos[index]);

                                            prismVehicleDtos[index].LAST_UPD_TS = lastUpdTimeStamp;
                                            prismVehicleDtos[index].LAST_UPD_USERID = userID;
                                            prismVehicleDtos[index].TARGET_HIST_IND = "T";
                                            prismVehicleDtos[index].TARGET_HIST_DT = lastUpdTimeStamp;
                                            // The match needs all four keys. A vehicle with a
                                            // different plate or jurisdiction is treated as new
                                            // and inserted beside the existing rows for the same
                                            // VIN.
                                            prismVehicle = checkPrismVehicleForRegJur(prismVehicleDtos[index].US_DOT_NBR, prismVehicleDtos[index].VIN, prismVehicleDtos[index].PLATE_NBR, prismVehicleDtos[index].REG_JUR);
                                            if (prismVehicle != null)
                                            {
                                                // Delete and insert run in the same transaction
                                                // scope, so if the insert fails and an exception
                                                // escapes the scope without Complete, the delete is
                                                // rolled back too; the catches below, however,
                                                // swallow most failures.
                                                _PrismCensusDao.deletePrismVehicleDto(prismVehicle);
                                            }
                                            // Runs whether or not a match was deleted, so an
                                            // incremental vehicle load always inserts the file
                                            // record.
                                            _PrismCensusDao.insertPrismVehicleDto(prismVehicleDtos[index]);
                                            batchResponse.SuccessRecords++;

                                            usdotNoVehile = prismVehicleDtos[index].US_DOT_NBR;
                                            vinVehicle = prismVehicleDtos[index].VIN;
                                        }
                                        catch (System.Data.SqlClient.SqlException ex)
                                        {
                                            if (ex.Number == 2627)
                                            {
                                                // Duplicate vehicles in incremental mode are logged
                                                // under a different label from the other branches,
                                                // which matters to anything that searches Info for
                                                // the text.
                                                batchResponse.Info.AppendLine("Failed Record :" + insertedRecord);
                                            }
                                            else
                                            {
                                                batchResponse.Info.AppendLine("Data while error:" + insertedRecord);
                                                batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCarrierNVehicleFileDetails() : " + ex.Message);
                                                batchResponse.InsertException(ex);
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            batchResponse.Info.AppendLine("Data while error:" + insertedRecord);
                                            batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCarrierNVehicleFileDetails() : " + e.Message);
                                            batchResponse.InsertException(e);
                                        }

                                    }
                                }

                            }
                            // The lists are reused across passes and must be cleared here;
                            // otherwise the next line's pass would write the same records again.
                            prismCarrierDtos.Clear();
                            prismVehicleDtos.Clear();
                            // Commits this line's work, unless an ambient transaction is active.
                            // An exception that escapes before this point disposes the scope
                            // without Complete and rolls back only this line, while earlier lines
                            // stay committed.
                            transactionHandle.Complete();
                            batchResponse.SuccessFlag = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Reached for failures outside the per-record handlers, such as a malformed line
                // in ReadFromPrismCarrierVehicle or the delete calls. The response is filled in
                // but lost to the caller, because the method rethrows.
                batchResponse.SuccessFlag = false;
                batchResponse.Info.AppendLine("Data while error:" + insertedRecord);
                batchResponse.Info.Append("Exception occured at PrismCensusServiceImpl.DumpCarrierNVehicleFileDetails() : " + e.Message);
                batchResponse.InsertException(e);
                throw new Exception("Expeption in PrismCensusServiceImpl.DumpCarrierNVehicleFileDetails():" + e.Message, e);
            }
            finally
            {
                // Both summary lines are written even if only one kind of record appeared; the
                // other shows its initial values, 0 and an empty string.
                if (fileFlag == true)
                {
                    batchResponse.Info.AppendLine("Last Carrier record updated Usdot-" + usdotNoCarrier + ",Tin-" + tinCarrier);
                    batchResponse.Info.AppendLine("Last Vehicle record updated Usdot-" + usdotNoVehile + ",Vin-" + vinVehicle);

                }
                batchResponse.Info.AppendLine("Exiting PrismCensusServiceImpl.DumpCarrierNVehicleFileDetails():");
                if (sr != null) sr.Close();
                if (fs != null) fs.Dispose();

            }
            return batchResponse;
        }

        /// <summary>
        /// This method will help us to process the Car and Veh files simultaneously.
        /// </summary>
        /// <param name="rdr"></param>
        /// <param name="prismCarrierDtos"></param>
        /// <param name="prismVehicleDtos"></param>
        private void ReadFromPrismCarrierVehicle(StreamReader rdr,List<PrismCarrierDto> prismCarrierDtos,List<PrismVehicleDto> prismVehicleDtos)
        {

            // Reads at most one line per call and appends a carrier or a vehicle to the matching
            // list according to the character at index 1. The two record types have different
            // fixed layouts read at absolute offsets, not through getSubString.
            string FILE_TYPE = "";
            string RECORD_TYPE = "";

            #region Prism Carrier Variable
            var US_DOT_NBR = 0;
            var LEGAL_NAME = "";
            var DBA_NAME = "";
            var PHYS_STREET = "";
            var PHYS_CITY = "";
            var PHYS_COUNTY_CD = "";
            var PHYS_STATE_CD = "";
            var PHYS_ZIP_CD = "";
            var MCSIP_STEP = "";
            var MCSIP_STEP_DT = DateTime.MinValue;
            var SAFE_STAT_IND = "";
            var SAFE_STAT_DT = DateTime.MinValue;
            var TIN_TYPE = "";
            var TIN = 0;
            var CREATED_DT = DateTime.MinValue;
            var MCMIS_LAST_UPD_DT = DateTime.MinValue;
            var MCMIS_LAST_UPD_USERID = "";
            #endregion

            #region Prism Vehicle Variable
            var VIN = "";
            var PLATE_NBR = "";
            var REG_JUR = "";
            var REG_EFFECTIVE_DT = DateTime.MinValue;
            var REG_EXPIRY_DT = DateTime.MinValue;
            var MAKE = "";
            var MODEL_YEAR = 0;
            var CAR_FILE_CREATED_DT = DateTime.MinValue;
            var VEH_FILE_CREATED_DT = DateTime.MinValue;
            #endregion

            int i = 0;
            while (!rdr.EndOfStream)
            {
                // The limit of one line means each caller pass, and so each transaction scope,
                // covers exactly one line of the file.
                if (i == 1)
                {
                    break;
                }
                string recordType = "";
                string line = rdr.ReadLine();
                // An empty line is skipped but still counts toward the limit, so that pass writes
                // nothing.
                if (line.Length > 0)
                {
                    // A line of exactly one character throws here, because Substring(1, 1) needs
                    // at least two characters; types other than "C" and "V" are ignored.
                    recordType = line.Substring(1, 1);
                    if (StringUtil.equals(recordType, "C"))
                    {
                        PrismCarrierDto prismCarrierDto = new PrismCarrierDto();

                        FILE_TYPE = line.Substring(0, 1);
                        prismCarrierDto.FILE_TYPE = FILE_TYPE;

                        RECORD_TYPE = line.Substring(1, 1);
                        prismCarrierDto.RECORD_TYPE = RECORD_TYPE;

                        prismCarrierDto.MCSIP_FLAG = string.Empty;

                        // Carrier layout: USDOT number at 2–8, LEGAL_NAME at 9, DBA_NAME at 64,
                        // PHYS_STREET at 119, city at 149, county at 174, state at 177 and a
                        // single 10-character zip at 179. The layout runs up to
                        // MCMIS_LAST_UPD_USERID at 236–243, so a carrier line needs at least 244
                        // characters.
                        US_DOT_NBR = Convert.ToInt32(line.Substring(2, 7));
                        prismCarrierDto.US_DOT_NBR = US_DOT_NBR;

                        LEGAL_NAME = line.Substring(9, 55);
                        prismCarrierDto.LEGAL_NAME = LEGAL_NAME;

                        DBA_NAME = line.Substring(64, 55);
                        prismCarrierDto.DBA_NAME = DBA_NAME;

                        PHYS_STREET = line.Substring(119, 30);
                        prismCarrierDto.PHYS_STREET = PHYS_STREET;

                        PHYS_CITY = line.Substring(149, 25);
                        prismCarrierDto.PHYS_CITY = PHYS_CITY;

                        PHYS_COUNTY_CD = line.Substring(174, 3);
                        prismCarrierDto.PHYS_COUNTY_CD = PHYS_COUNTY_CD;

                        PHYS_STATE_CD = line.Substring(177, 2);
                        prismCarrierDto.PHYS_STATE_CD = PHYS_STATE_CD;

                        // Unlike the census layout, the zip here is one 10-character field, and
                        // county comes before state.
                        PHYS_ZIP_CD = line.Substring(179, 10);
                        prismCarrierDto.PHYS_ZIP_CD = PHYS_ZIP_CD;

                        MCSIP_STEP = line.Substring(189, 2);
                        prismCarrierDto.MCSIP_STEP = MCSIP_STEP;

                        MCSIP_STEP_DT = toDate(line.Substring(191, 8));
                        prismCarrierDto.MCSIP_STEP_DT = MCSIP_STEP_DT;

                        SAFE_STAT_IND = line.Substring(199, 3);
                        prismCarrierDto.SAFE_STAT_IND = SAFE_STAT_IND;

                        SAFE_STAT_DT = toDate(line.Substring(202, 8));
                        prismCarrierDto.SAFE_STAT_DT = SAFE_STAT_DT;

                        TIN_TYPE = line.Substring(210, 1);
                        prismCarrierDto.TIN_TYPE = TIN_TYPE;

                        // A 9-digit TIN is at most 999,999,999, which fits in an int; a blank or
                        // non-numeric field throws FormatException.
                        TIN = Convert.ToInt32(line.Substring(211, 9));
                        prismCarrierDto.TIN = TIN;

                        CREATED_DT = toDate(line.Substring(220, 8));
                        prismCarrierDto.CREATED_DT = CREATED_DT;

                        MCMIS_LAST_UPD_DT = toDate(line.Substring(228, 8));
                        prismCarrierDto.MCMIS_LAST_UPD_DT = MCMIS_LAST_UPD_DT;

                        MCMIS_LAST_UPD_USERID = line.Substring(236, 8);
                        prismCarrierDto.MCMIS_LAST_UPD_USERID = MCMIS_LAST_UPD_USERID;

                        prismCarrierDtos.Add(prismCarrierDto);

                    }
                    else if (StringUtil.equals(recordType, "V"))
                    {
                        // Vehicle layout: USDOT number at 2–8, VIN at 9 (17 characters), plate at
                        // 26 (10), jurisdiction at 36 (2), then dates, make and model year, ending
                        // with VEH_FILE_CREATED_DT at 70–77, so a vehicle line needs at least 78
                        // characters.
                        PrismVehicleDto prismVehicleDto = new PrismVehicleDto();

                        FILE_TYPE = line.Substring(0, 1);
                        prismVehicleDto.FILE_TYPE = FILE_TYPE;

                        RECORD_TYPE = line.Substring(1, 1);
                        prismVehicleDto.RECORD_TYPE = RECORD_TYPE;

                        US_DOT_NBR = Convert.ToInt32(line.Substring(2, 7));
                        prismVehicleDto.US_DOT_NBR = US_DOT_NBR;

                        VIN = line.Substring(9, 17);
                        prismVehicleDto.VIN = VIN;

                        PLATE_NBR = line.Substring(26, 10);
                        prismVehicleDto.PLATE_NBR = PLATE_NBR;

                        REG_JUR = line.Substring(36, 2);
                        prismVehicleDto.REG_JUR = REG_JUR;

                        REG_EFFECTIVE_DT = toDate(line.Substring(38, 8));
                        prismVehicleDto.REG_EFFECTIVE_DT = REG_EFFECTIVE_DT;

                        REG_EXPIRY_DT = toDate(line.Substring(46, 8));
                        prismVehicleDto.REG_EXPIRY_DT = REG_EXPIRY_DT;

                        MAKE = line.Substring(54, 4);
                        prismVehicleDto.MAKE = MAKE;

                        // The 4-character model year must be numeric; blanks throw
                        // FormatException, which aborts the whole import through the caller's
                        // outer catch.
                        MODEL_YEAR = Convert.ToInt32(line.Substring(58, 4));
                        prismVehicleDto.MODEL_YEAR = MODEL_YEAR;

                        CAR_FILE_CREATED_DT = toDate(line.Substring(62, 8));
                        prismVehicleDto.CAR_FILE_CREATED_DT = CAR_FILE_CREATED_DT;

                        VEH_FILE_CREATED_DT = toDate(line.Substring(70, 8));
                        prismVehicleDto.VEH_FILE_CREATED_DT = VEH_FILE_CREATED_DT;

                        prismVehicleDtos.Add(prismVehicleDto);
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Wrapper over the DAO carrier lookup by USDOT number and a target date passed through as
        /// a string; no other code in this class calls it.
        /// </summary>
        public PrismCarrierDto checkPrismCarrierForTargetDate(int USDOT_NBR, string TARGET_DT)
        {
            logger.debug("Entering PrismCensusServiceImpl.checkPrismCarrierForTargetDate()");
            PrismCarrierDto prismCarrierDto = null;
            try
            {
                prismCarrierDto = _PrismCensusDao.checkPrismCarrierForTargetDate(USDOT_NBR, TARGET_DT);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.checkPrismCarrierForTargetDate() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.checkPrismCarrierForTargetDate() from database." + e.Message, e);
            }
            logger.debug("Exiting PrismCensusServiceImpl.checkPrismCarrierForTargetDate()");
            return prismCarrierDto;
        }

        /// <summary>
        /// Runs three independent checks on a census record and adds one error for each that
        /// applies: carrier type "R" or "S" (IRPVEH229), status other than "A" (IRPVEH230), and
        /// INTRASTATE "C" (IRPVEH231). For example, a record with type "S", status "I" and
        /// INTRASTATE "C" yields three errors. A null record throws NullReferenceException, which
        /// is wrapped.
        /// </summary>
        public AppErrors checkForCarrierTypeStatusIntrastate(PrismCensusDto prismCensusDto, string ModuleName, SessionContext irpSessionContext)
        {
            logger.debug("Entering PrismCensusServiceImpl.checkForCarrierTypeStatusIntrastate()");
            AppErrors apperrors = new AppErrors();
            try
            {
                // Module "V" gets override errors whose flags come from the override setting and
                // the function; other modules get plain AppErrors, with an explicit false flag
                // only under VRE.
                if (StringUtil.equalsIgnoreCaseOr(prismCensusDto.CARRIER_TYPE, new string[] { "R", "S" }))
                {
                    if (StringUtil.equalsIgnoreCaseOr(ModuleName, new string[] { "V" }))
                    {
                        if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.OverrideCViewPrismValidationCheckFlag(Constants.OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N"))
                        {
                            // With the override setting at "N", VRE yields flags (false, false)
                            // and any other function (true, false).
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                            {
                                apperrors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH229), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), false, false, irpSessionContext.IsInternal));
                            }
                            else
                            {
                                apperrors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH229), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), true, false, irpSessionContext.IsInternal));
                            }
                        }
                        else
                        {
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                            {
                                apperrors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH229), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), false, false, irpSessionContext.IsInternal));
                            }
                            else
                            {
                                apperrors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH229), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), true, true, irpSessionContext.IsInternal));
                            }
                        }
                    }
                    else
                    {
                        // Outside module "V" the override setting is not consulted; only the VRE
                        // function changes the constructor used.
                        if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                        {
                            apperrors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH229), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), false));
                        }
                        else
                        {
                            apperrors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH229), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR)));
                        }
                    }
                }
                // Any status other than "A", including null or blank, triggers this error; the
                // comparison ignores case.
                if (!StringUtil.equalsIgnoreCase(prismCensusDto.CARRIER_STATUS_CD, "A"))
                {
                    AppError apperror = null;
                    if (StringUtil.equalsIgnoreCaseOr(ModuleName, new string[] { "V" }))
                    {
                        if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.OverrideCViewPrismValidationCheckFlag(Constants.OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N"))
                        {
                            apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH230), prismCensusDto.USDOT_NBR), true, false, irpSessionContext.IsInternal);
                        }
                        else
                        {
                            apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH230), prismCensusDto.USDOT_NBR), true, true, irpSessionContext.IsInternal);
                        }
                    }
                    else
                    {
                        apperror = new AppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH230), prismCensusDto.USDOT_NBR));
                    }
                    // VRE replaces the error chosen above with a (false, false) override error,
                    // whatever the module or setting.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                    {
                        apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH230), prismCensusDto.USDOT_NBR), false, false, irpSessionContext.IsInternal);
                    }
                    apperrors.addAppError(apperror);
                }
                // Same selection as the status check, with the IRPVEH231 message and only the
                // USDOT number as format argument.
                if (StringUtil.equalsIgnoreCase(prismCensusDto.INTRASTATE, "C"))
                {
                    AppError apperror = null;
                    if (StringUtil.equalsIgnoreCaseOr(ModuleName, new string[] { "V" }))
                    {
                        if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.OverrideCViewPrismValidationCheckFlag(Constants.OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N"))
                        {
                            apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH231), prismCensusDto.USDOT_NBR), true, false, irpSessionContext.IsInternal);
                        }
                        else
                        {
                            apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH231), prismCensusDto.USDOT_NBR), true, true, irpSessionContext.IsInternal);
                        }
                    }
                    else
                    {
                        apperror = new AppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH231), prismCensusDto.USDOT_NBR));
                    }
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                    {
                        apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH231), prismCensusDto.USDOT_NBR), false, false, irpSessionContext.IsInternal);
                    }
                    apperrors.addAppError(apperror);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.checkForCarrierTypeStatusIntrastate() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.checkForCarrierTypeStatusIntrastate() from database." + e.Message, e);
            }
            logger.debug("Exiting PrismCensusServiceImpl.checkForCarrierTypeStatusIntrastate()");
            return apperrors;
        }

        /// <summary>
        /// Checks carrier type "S" (IRPVEH187) and a status other than "A" (IRPVEH188), but only
        /// for modules "A", "F" and "C"; every other module gets an empty result.
        /// </summary>
        public AppErrors checkForCarrierTypeStatus(PrismCensusDto prismCensusDto, string ModuleName, SessionContext irpSessionContext)
        {
            logger.debug("Entering PrismCensusServiceImpl.checkForCarrierTypeStatus()");
            AppErrors apperrors = new AppErrors();
            try
            {
                // Internal sessions always get the two-argument AppError with false, whatever the
                // function.
                if (irpSessionContext.IsInternal)
                {
                    if (StringUtil.equalsIgnoreCaseOr(ModuleName, new string[] { "A", "F", "C" }))
                    {
                        if (StringUtil.equalsIgnoreCase(prismCensusDto.CARRIER_TYPE, "S"))
                        {
                            apperrors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH187), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), false));
                        }
                        if (!StringUtil.equalsIgnoreCase(prismCensusDto.CARRIER_STATUS_CD, "A"))
                        {
                            apperrors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH188), prismCensusDto.USDOT_NBR), false));
                        }
                    }

                }
                else
                {
                    // External sessions get the false flag only under VRE; otherwise the
                    // one-argument constructor is used.
                    if (StringUtil.equalsIgnoreCaseOr(ModuleName, new string[] { "A", "F", "C" }))
                    {
                        if (StringUtil.equalsIgnoreCase(prismCensusDto.CARRIER_TYPE, "S"))
                        {
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                            {
                                apperrors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH187), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), false));
                            }
                            else
                            {
                                apperrors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH187), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR)));
                            }
                        }
                        if (!StringUtil.equalsIgnoreCase(prismCensusDto.CARRIER_STATUS_CD, "A"))
                        {
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                            {
                                apperrors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH188), prismCensusDto.USDOT_NBR), false));
                            }
                            else
                            {
                                apperrors.addAppError(new AppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH188), prismCensusDto.USDOT_NBR)));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.checkForCarrierTypeStatus() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.checkForCarrierTypeStatus database." + e.Message, e);
            }
            logger.debug("Exiting PrismCensusServiceImpl.checkForCarrierTypeStatus()");
            return apperrors;
        }

        /// <summary>
        /// Converts an 8-character yyyymmdd string into a date, returning DateTime.MinValue
        /// whenever the input is blank, does not trim to 8 characters, has a non-numeric part or
        /// has a zero part. For example, "00000000" gives year 0, so the result is MinValue.
        /// </summary>
        private DateTime toDate(string strDate)
        {
            DateTime dtResult = DateTime.MinValue;
            int yr = 0;
            int mth = 0;
            int day = 0;
            // The length checks use the trimmed value, but the parts are cut from the untrimmed
            // string at 0–3, 4–5 and 6–7. A null string throws NullReferenceException.
            if (strDate.Trim().Length > 0)
            {
                if (strDate.Trim().Length == 8)
                {
                    // A non-numeric part stays 0 instead of throwing, and the zero then fails the
                    // check below.
                    if (StringUtil.isNumeric(strDate.Substring(0, 4)))
                    {
                        yr = Convert.ToInt32(strDate.Substring(0, 4));
                    }
                    if (StringUtil.isNumeric(strDate.Substring(4, 2)))
                    {
                        mth = Convert.ToInt32(strDate.Substring(4, 2));
                    }
                    if (StringUtil.isNumeric(strDate.Substring(6, 2)))
                    {
                        day = Convert.ToInt32(strDate.Substring(6, 2));
                    }

                    // This only rules out zero parts. Out-of-range values such as month 13 or day
                    // 31 in a 30-day month reach the DateTime constructor and throw
                    // ArgumentOutOfRangeException, which aborts the calling parse.
                    if (yr > 0 && mth > 0 && day > 0)
                    {
                        dtResult = new DateTime(yr, mth, day);
                    }
                }
            }
            return dtResult;
        }

        /// <summary>
        /// Adds one IRPACC15 error when no census row exists for the USDOT number alone. Flags
        /// follow the override setting, and the VRE function always replaces them with false,
        /// false; TIN_NBR is not used.
        /// </summary>
        public AppErrors ValidateUSDOTForCensus(int US_DOT_NBR, String TIN_NBR, SessionContext context)
        {
            logger.debug("Entering PrismCensusServiceImpl.ValidateUSDOTForCensus()");
            AppErrors apperrors = new AppErrors();
            AppError apperror = null;
            try
            {
                // Goes through the service wrapper, so a DAO failure is wrapped once there and
                // again by this method's catch.
                PrismCensusDto prismCensusDto = checkPrismCensus(US_DOT_NBR);
                if (prismCensusDto == null)
                {
                    if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.OverrideCViewPrismValidationCheckFlag(Constants.OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N"))
                    {
                        apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPACC15), US_DOT_NBR), true, false, context.IsInternal);
                    }
                    else
                    {
                        apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPACC15), US_DOT_NBR), true, true, context.IsInternal);
                    }
                    // Applied after the override-setting choice, so under VRE the setting has no
                    // effect on the error that is added.
                    if (StringUtil.equalsIgnoreCase(context.IrpFunction, "VRE"))
                    {
                        apperror = new AppError("CVIEW/PRISM OVERRIDE", string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.IRPACC15), US_DOT_NBR), false, false, context.IsInternal);
                    }
                }
                //Added for error Severity
                if (apperror != null)
                {
                    apperrors.addAppError(apperror);
                }



            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.ValidateUSDOTForCensus() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.ValidateUSDOTForCensus() from database." + e.Message, e);
            }
            logger.debug("Exiting PrismCensusServiceImpl.ValidateUSDOTForCensus()");
            return apperrors;
        }
	}
}
