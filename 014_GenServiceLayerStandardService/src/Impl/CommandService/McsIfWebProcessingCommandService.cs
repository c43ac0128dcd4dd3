/*
 * Builds a web-processing record from either a supplement or a tax return plus the caller's
 * session, then inserts it. A separate method passes an already filled record straight to an
 * update. The fleet method writes AppTypeInd "F" and the two overloads named for the other type
 * write "T". Each insert reads the clock once and uses it for the created, submitted and
 * last-update times. It picks the web user and service location by whether the session is internal
 * and writes through the web-process DAO. Failures are logged as fatal and rethrown wrapped,
 * keeping the original as inner exception.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsIfWebProcessingCommandService : IMcsIfWebProcessingCommandService
    {
        private readonly McsIfWebProcessDao _McsIfWebProcessDao;
        private readonly ActivityLogDao _ActivityLogDao;
        /// <summary>
        /// Supplies HQOfficeLocation, which becomes the service location for every session that is
        /// not internal.
        /// </summary>
        private readonly IUtilSettings utilSettings;
        private static AppLogger Applogger = new AppLogger(typeof(McsIfWebProcessingCommandService));

        public McsIfWebProcessingCommandService(McsIfWebProcessDao mcsIfWebProcessDao, ActivityLogDao activityLogDao, IUtilSettings utilSettings)
        {
            _McsIfWebProcessDao = mcsIfWebProcessDao;
            _ActivityLogDao = activityLogDao;
            this.utilSettings = utilSettings;
        }


        /// <summary>
        /// When supplementDto is not null it is used and taxReturnDto is ignored; the tax return is
        /// read only when the supplement is null. Each branch overwrites the fields it sets. The
        /// one exception is StatusInd in the supplement branch, which is kept when already set.
        /// Fields no branch touches keep the caller's values. The record is passed by ref and
        /// filled in place, so the caller's variable holds the inserted values afterwards.
        /// </summary>
        public void insertIntoMcsIfWebProcessDto(SessionContext context, IfFleetSupplementDto supplementDto, IfTaxReturnDto taxReturnDto, ref McsIfWebProcessDto mcsIfWebProcessDto)
        {
            Applogger.debug("Entering in McsIfWebProcessingServiceImpl.insertIntoMcsIfWebProcessDto()");
            try
            {
                // This one value is stored in CreatedTs, SubmittedDt and LastUpdTs, so all three
                // are identical within a single insert.
                DateTime date = StringUtil.ConvertToDateTime(DateTime.Now);
                if (supplementDto != null)
                {
                    mcsIfWebProcessDto.Can = supplementDto.Can;
                    // Convert.ToInt16 throws OverflowException for values outside -32768 to 32767,
                    // for example a fleet number of 40000. That lands in the catch and no row is
                    // inserted.
                    mcsIfWebProcessDto.FleetNo = Convert.ToInt16(supplementDto.FlNbr);
                    mcsIfWebProcessDto.ReturnYear = Convert.ToInt16(supplementDto.FlExpCcyy);
                    // Supplement rows carry quarter zero and take their year from FlExpCcyy rather
                    // than from a return.
                    mcsIfWebProcessDto.ReturnQtr = Convert.ToInt16(0);
                    mcsIfWebProcessDto.AmendNbr = Convert.ToInt16(supplementDto.SupNbr);
                    // Only external sessions record a web user; internal sessions store an empty
                    // string, not null.
                    if (!context.IsInternal)
                    {
                        mcsIfWebProcessDto.WebUserId = context.UserId;
                    }
                    else
                    {
                        mcsIfWebProcessDto.WebUserId = string.Empty;
                    }
                    mcsIfWebProcessDto.CreatedTs = date;
                    // Supplement rows store an empty FuelType; the tax-return branch copies
                    // FuelType from the return instead.
                    mcsIfWebProcessDto.FuelType = string.Empty;
                    mcsIfWebProcessDto.SuppTypeInd = supplementDto.SupTypeInd;
                    mcsIfWebProcessDto.AppTypeInd = "F";
                    // A StatusInd the caller already set survives, and only null defaults to
                    // "INP". Both tax-return branches and the location supplement branch set "INP"
                    // unconditionally.
                    if (mcsIfWebProcessDto.StatusInd == null)
                    {
                        mcsIfWebProcessDto.StatusInd = "INP";
                    }
                    mcsIfWebProcessDto.SubmittedDt = date;
                    mcsIfWebProcessDto.Comment = string.Empty;
                    // Internal sessions use their own office, with a null office turned into an
                    // empty string. External sessions use the configured HQ location.
                    if (context.IsInternal)
                    {
                        mcsIfWebProcessDto.SrvcLocation = context.OfficeId ?? string.Empty;
                    }
                    else
                    {
                        mcsIfWebProcessDto.SrvcLocation = utilSettings.HQOfficeLocation;
                    }
                    // WorkstationId and OfficeId are copied from the context as they are, so null
                    // values there are stored as null.
                    mcsIfWebProcessDto.WorkstationId = context.WorkstationId ;
                    mcsIfWebProcessDto.LastUpdTs = date;
                    mcsIfWebProcessDto.LastUpdUserId = context.UserId;
                    mcsIfWebProcessDto.OfficeId = context.OfficeId;
                }
                else if (taxReturnDto != null)
                {
                    mcsIfWebProcessDto.Can = taxReturnDto.Can;
                    mcsIfWebProcessDto.FleetNo = Convert.ToInt16(taxReturnDto.FleetNo);
                    mcsIfWebProcessDto.ReturnYear = Convert.ToInt16(taxReturnDto.ReturnYear);
                    mcsIfWebProcessDto.ReturnQtr = Convert.ToInt16(taxReturnDto.ReturnQtr);
                    mcsIfWebProcessDto.AmendNbr = Convert.ToInt16(taxReturnDto.AmendNbr);
                    if (!context.IsInternal)
                    {
                        // This branch reads the user through context.getUserId(), while the
                        // supplement branch reads context.UserId.
                        mcsIfWebProcessDto.WebUserId = context.getUserId();
                    }
                    else
                    {
                        mcsIfWebProcessDto.WebUserId = string.Empty;
                    }
                    mcsIfWebProcessDto.CreatedTs = date;
                    mcsIfWebProcessDto.FuelType = taxReturnDto.FuelType;
                    // The literal "TAX" marks the row as a tax return, whereas supplement rows
                    // carry the supplement's own SupTypeInd.
                    mcsIfWebProcessDto.SuppTypeInd = "TAX";
                    mcsIfWebProcessDto.AppTypeInd = "F";
                    // Any StatusInd the caller preset is replaced here.
                    mcsIfWebProcessDto.StatusInd = "INP";
                    mcsIfWebProcessDto.SubmittedDt = date;
                    mcsIfWebProcessDto.Comment = string.Empty;
                    if (context.IsInternal)
                    {
                        mcsIfWebProcessDto.SrvcLocation = context.OfficeId ?? string.Empty;
                    }
                    else
                    {
                        mcsIfWebProcessDto.SrvcLocation = utilSettings.HQOfficeLocation;
                    }
                    mcsIfWebProcessDto.WorkstationId = context.WorkstationId;
                    mcsIfWebProcessDto.LastUpdTs = date;
                    mcsIfWebProcessDto.LastUpdUserId = context.UserId;
                    mcsIfWebProcessDto.OfficeId = context.OfficeId;
                }

                // Runs after both branches. When supplementDto and taxReturnDto are both null, no
                // field is set and the caller's record is inserted as passed.
                _McsIfWebProcessDao.insertMcsIfWebProcessDto(mcsIfWebProcessDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching McsIfWebProcessingServiceImpl.insertIntoMcsIfWebProcessDto() from database.", e);
                // An overflow from Convert.ToInt16 or a null context also ends up here, so all
                // such failures reach callers as one general Exception.
                throw new Exception("Exception while Fetching McsIfWebProcessingServiceImpl.insertIntoMcsIfWebProcessDto() from database." + e.Message, e);
            }
            Applogger.debug("Ending of McsIfWebProcessingServiceImpl.insertIntoMcsIfWebProcessDto()");
        }
       

        /// <summary>
        /// Sends the caller's record unchanged; unlike the inserts, no timestamp, user or location
        /// field is filled in.
        /// </summary>
        public void updateMcsIfWebProcessDto(McsIfWebProcessDto mcsIfWebProcessDto)
        {
            Applogger.debug("Entering in McsIfWebProcessingServiceImpl.updateMcsIfWebProcessDto()");
            try
            {
                _McsIfWebProcessDao.updateMcsIfWebProcessDto(mcsIfWebProcessDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching McsIfWebProcessingServiceImpl.updateMcsIfWebProcessDto() from database.", e);
                throw new Exception("Exception while Fetching McsIfWebProcessingServiceImpl.updateMcsIfWebProcessDto() from database." + e.Message, e);
            }
            Applogger.debug("Ending of McsIfWebProcessingServiceImpl.updateMcsIfWebProcessDto()");
        }

        /// <summary>
        /// Takes the same IfTaxReturnDto as the fleet method's tax branch and fills the same
        /// fields, differing only in writing AppTypeInd "T" instead of "F".
        /// </summary>
        public void insertIntoMcsFtWebProcessDto(SessionContext context, IfTaxReturnDto taxReturnDto, ref McsIfWebProcessDto mcsIfWebProcessDto)
        {
            Applogger.debug("Entering in McsIfWebProcessingServiceImpl.insertIntoMcsFtWebProcessDto()");
            try
            {
                DateTime date = StringUtil.ConvertToDateTime(DateTime.Now);
                // With a null taxReturnDto nothing is filled, and the record is inserted exactly
                // as the caller passed it.
                if (taxReturnDto != null)
                {
                    mcsIfWebProcessDto.Can = taxReturnDto.Can;
                    mcsIfWebProcessDto.FleetNo = Convert.ToInt16(taxReturnDto.FleetNo);
                    mcsIfWebProcessDto.ReturnYear = Convert.ToInt16(taxReturnDto.ReturnYear);
                    mcsIfWebProcessDto.ReturnQtr = Convert.ToInt16(taxReturnDto.ReturnQtr);
                    mcsIfWebProcessDto.AmendNbr = Convert.ToInt16(taxReturnDto.AmendNbr);
                    if (!context.IsInternal)
                    {
                        mcsIfWebProcessDto.WebUserId = context.getUserId();
                    }
                    else
                    {
                        mcsIfWebProcessDto.WebUserId = string.Empty;
                    }
                    mcsIfWebProcessDto.CreatedTs = date;
                    mcsIfWebProcessDto.FuelType = taxReturnDto.FuelType;
                    mcsIfWebProcessDto.SuppTypeInd = "TAX";
                    mcsIfWebProcessDto.AppTypeInd = "T";
                    mcsIfWebProcessDto.StatusInd = "INP";
                    mcsIfWebProcessDto.SubmittedDt = date;
                    mcsIfWebProcessDto.Comment = string.Empty;
                    if (context.IsInternal)
                    {
                        mcsIfWebProcessDto.SrvcLocation = context.OfficeId ?? string.Empty;
                    }
                    else
                    {
                        mcsIfWebProcessDto.SrvcLocation = utilSettings.HQOfficeLocation;
                    }
                    mcsIfWebProcessDto.WorkstationId = context.WorkstationId ;
                    mcsIfWebProcessDto.LastUpdTs = date;
                    mcsIfWebProcessDto.LastUpdUserId = context.UserId;
                    mcsIfWebProcessDto.OfficeId = context.OfficeId;
                }
                _McsIfWebProcessDao.insertMcsIfWebProcessDto(mcsIfWebProcessDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching McsIfWebProcessingServiceImpl.insertIntoMcsFtWebProcessDto() from database.", e);
                throw new Exception("Exception while Fetching McsIfWebProcessingServiceImpl.insertIntoMcsFtWebProcessDto() from database." + e.Message, e);
            }
            Applogger.debug("Ending of McsIfWebProcessingServiceImpl.insertIntoMcsFtWebProcessDto()");
        }
        /// <summary>
        /// Same flow as the fleet method but for location supplements and FtTaxReturnDto. The
        /// supplement still takes precedence over the return, the location number is stored in
        /// FleetNo, and AppTypeInd is "T".
        /// </summary>
        public void insertIntoMcsFtWebProcessDto(SessionContext context, FtLocationSupplementDto supplementDto, FtTaxReturnDto taxReturnDto, ref McsIfWebProcessDto mcsIfWebProcessDto)
        {
            Applogger.debug("Entering in McsIfWebProcessingServiceImpl.insertIntoMcsFtWebProcessDto()");
            try
            {
                DateTime date = StringUtil.ConvertToDateTime(DateTime.Now);
                if (supplementDto != null)
                {
                    mcsIfWebProcessDto.Can = supplementDto.Can;
                    // The location number goes into FleetNo, so on "T" rows built here FleetNo
                    // holds a location number rather than a fleet number.
                    mcsIfWebProcessDto.FleetNo = Convert.ToInt16(supplementDto.LocNbr);
                    // Location supplements store zero for both year and quarter. The fleet
                    // supplement branch, by contrast, takes its year from the expiry field.
                    mcsIfWebProcessDto.ReturnYear = Convert.ToInt16(0);
                    mcsIfWebProcessDto.ReturnQtr = Convert.ToInt16(0);
                    mcsIfWebProcessDto.AmendNbr = Convert.ToInt16(supplementDto.SupNbr);
                    if (!context.IsInternal)
                    {
                        mcsIfWebProcessDto.WebUserId = context.UserId;
                    }
                    else
                    {
                        mcsIfWebProcessDto.WebUserId = string.Empty;
                    }
                    mcsIfWebProcessDto.CreatedTs = date;
                    mcsIfWebProcessDto.FuelType = string.Empty;
                    mcsIfWebProcessDto.SuppTypeInd = supplementDto.SupTypeInd;
                    mcsIfWebProcessDto.AppTypeInd = "T";
                    // Unlike the fleet supplement branch, StatusInd is always set to "INP" here,
                    // even if the caller preset it.
                    mcsIfWebProcessDto.StatusInd = "INP";
                    mcsIfWebProcessDto.SubmittedDt = date;
                    mcsIfWebProcessDto.Comment = string.Empty;
                    if (context.IsInternal)
                    {
                        mcsIfWebProcessDto.SrvcLocation = context.OfficeId ?? string.Empty;
                    }
                    else
                    {
                        mcsIfWebProcessDto.SrvcLocation = utilSettings.HQOfficeLocation;
                    }
                    mcsIfWebProcessDto.WorkstationId = context.WorkstationId;
                    mcsIfWebProcessDto.LastUpdTs = date;
                    mcsIfWebProcessDto.LastUpdUserId = context.UserId;
                    mcsIfWebProcessDto.OfficeId = context.OfficeId;
                }
                else if (taxReturnDto != null)
                {
                    mcsIfWebProcessDto.Can = taxReturnDto.Can;
                    // FleetNo again receives the return's location number, which must also fit in
                    // a short.
                    mcsIfWebProcessDto.FleetNo = Convert.ToInt16(taxReturnDto.LocNo);
                    mcsIfWebProcessDto.ReturnYear = Convert.ToInt16(taxReturnDto.ReturnYear);
                    mcsIfWebProcessDto.ReturnQtr = Convert.ToInt16(taxReturnDto.ReturnQtr);
                    mcsIfWebProcessDto.AmendNbr = Convert.ToInt16(taxReturnDto.AmendNbr);
                    if (!context.IsInternal)
                    {
                        mcsIfWebProcessDto.WebUserId = context.getUserId();
                    }
                    else
                    {
                        mcsIfWebProcessDto.WebUserId = string.Empty;
                    }
                    mcsIfWebProcessDto.CreatedTs = date;
                    mcsIfWebProcessDto.FuelType = taxReturnDto.FuelType;
                    mcsIfWebProcessDto.SuppTypeInd = "TAX";
                    mcsIfWebProcessDto.AppTypeInd = "T";
                    mcsIfWebProcessDto.StatusInd = "INP";
                    mcsIfWebProcessDto.SubmittedDt = date;
                    mcsIfWebProcessDto.Comment = string.Empty;
                    if (context.IsInternal)
                    {
                        mcsIfWebProcessDto.SrvcLocation = context.OfficeId ?? string.Empty;
                    }
                    else
                    {
                        mcsIfWebProcessDto.SrvcLocation = utilSettings.HQOfficeLocation;
                    }
                    mcsIfWebProcessDto.WorkstationId = context.WorkstationId;
                    mcsIfWebProcessDto.LastUpdTs = date;
                    mcsIfWebProcessDto.LastUpdUserId = context.UserId;
                    mcsIfWebProcessDto.OfficeId = context.OfficeId;
                }
                // Also runs when both inputs are null, inserting the caller's record without any
                // of the fields above being set.
                _McsIfWebProcessDao.insertMcsIfWebProcessDto(mcsIfWebProcessDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching McsIfWebProcessingServiceImpl.insertIntoMcsFtWebProcessDto() from database.", e);
                throw new Exception("Exception while Fetching McsIfWebProcessingServiceImpl.insertIntoMcsFtWebProcessDto() from database." + e.Message, e);
            }
            Applogger.debug("Ending of McsIfWebProcessingServiceImpl.insertIntoMcsFtWebProcessDto()");
        }
    }
}
