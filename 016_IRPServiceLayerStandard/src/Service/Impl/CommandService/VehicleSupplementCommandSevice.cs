/*
 * Builds supplements for a fleet and moves vehicles into them. newSupplement inserts a supplement
 * row and stores the new session and supplement numbers on the SessionContext.
 * transferVehicleToNewSupplement reads that supplement number back from the context and, for each
 * chosen vehicle, copies its registrant row, owner and mailing address rows and vehicle-supplement
 * row under the new supplement, branching on the context's IRP function code. Each DAO write is
 * paired with an IrpTransLog entry, and override and service events go to the ActivityLog. getGVW,
 * CallE12Inquiry and the document helpers cover weight lookup, a plate inquiry through the UIC
 * connector, and moving document links from one supplement to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using IRP = Utility.Standard.Dto.IRP;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Keeps no per-call state in its fields. Every method works from the SessionContext passed in
    /// and writes back into it: session number, supplement number, transaction id, MailingMethodF
    /// and CurrentData.
    /// </summary>
    public class VehicleSupplementCommandSevice : IVehicleSupplementCommandSevice
    {
        private SupplementDao _supplementDao;
        private MileageDao _mileageDao;
        private WeightGroupDao _weightGroupDao;
        private RegistrantDao _registrantDao;
        private McsIrRegOwnerAddrDao _mcsIrRegOwnerAddrDao;
        private FleetDao _fleetDao;
        private SessionNbrDao _sessionNbrDao;
        private VehicleSupplementDao _vehicleSupplementDao;
        private FleetVehicleDao _fleetVehicleDao;
        private VehicleDao _vehicleDao;
        private FleetHistDao _fleetHistDao;
        private WebProcessingDao _webProcessingDao;
        private WeightGroupSelectionDao _weightGroupSelectionDao;
        /// <summary>
        /// Every DAO write in this class is followed or preceded by an insertTransLog call that
        /// names the table and an action letter (I, U or D). A "B" entry carries the row as it
        /// stood before an update or delete; an "A" entry carries the row as written.
        /// </summary>
        private readonly IrpTransLog _irpTransLog;
        private readonly ActivityLog _activityLog;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        private readonly McsIrWebProcessDao _mcsIrWebProcessDao;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly IMcsSessionActivityCommandService _iMcsSessionActivityCommandService;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        /// <summary>
        /// Static, so all instances share one logger. Entry and exit are logged at debug or info
        /// level, and failures at fatal level before they are rethrown.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(VehicleSupplementCommandSevice));


        /// <summary>
        /// Stores the injected DAOs and services and does nothing else, so the instance is ready to
        /// use once it is built.
        /// </summary>
        public VehicleSupplementCommandSevice(FleetDao fleetDao, FleetVehicleDao fleetVehicleDao, FleetHistDao fleetHistDao, PhxRegFailDao phxRegFailDao, MileageDao mileageDao, IrpTransLog irpTransLog, RegistrantDao registrantDao, SupplementDao supplementDao, VehicleDao vehicleDao, VehicleSupplementDao vehicleSupplementDao, WeightGroupDao weightGroupDao, WebProcessingDao webProcessingDao, WeightGroupSelectionDao weightGroupSelectionDao, ActivityLog activityLog, SessionNbrDao sessionNbrDao, McsIrRegOwnerAddrDao mcsIrRegOwnerAddrDao, McsDocumentRelIrpDao mcsDocumentRelIrpDao, McsDocumentDao mcsDocumentDao, IMcsSessionActivityCommandService iMcsSessionActivityCommandService, McsIrWebProcessDao mcsIrWebProcessDao, McsDocumentDao mcsDocumentDaosessionNbrDao, IUICConnectorQueryService iUICConnectorQueryService)
        {
            _supplementDao = supplementDao;
            _mileageDao = mileageDao;
            _weightGroupDao = weightGroupDao;
            _registrantDao = registrantDao;
            _mcsIrRegOwnerAddrDao = mcsIrRegOwnerAddrDao;
            _fleetDao = fleetDao;
            _sessionNbrDao = sessionNbrDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _fleetVehicleDao = fleetVehicleDao;
            _vehicleDao = vehicleDao;
            _fleetHistDao = fleetHistDao;
            _webProcessingDao = webProcessingDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _irpTransLog = irpTransLog;
            _activityLog = activityLog;
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _mcsIrWebProcessDao = mcsIrWebProcessDao;
            _mcsDocumentDao = mcsDocumentDao;
            _iMcsSessionActivityCommandService = iMcsSessionActivityCommandService;
            _iUICConnectorQueryService = iUICConnectorQueryService;
        }
        /// <summary>
        /// Runs through the fleet's active vehicles and, for each one, inserts a new registrant
        /// row, copies the address rows and inserts a vehicle-supplement row under the context's
        /// supplement number. The function code (RTG, RST, RCC, AJU) decides which fields are reset
        /// and which are taken from vehiclesDetail. Any failure is wrapped and rethrown, and
        /// nothing written before the failure is undone here.
        /// </summary>
        public void transferVehicleToNewSupplement(SessionContext irpSessionContext, String sessionId, List<IRP.VehicleSuppSearchDto> vehiclesDetail)
        {
            logger.debug("Entering VehicleSupplementCommandSevice.transferVehicleToNewSupplement()");

            // Stays null when RCC has no vehicle ids. The loop below tests for null, so in that
            // case it writes no rows.
            FleetVehicleDto[] fleetVehicleList = null;

            // The loop writes through this local copy of the shared trans-log writer.
            IrpTransLog irpTransLog = _irpTransLog;
            int accountNbr = irpSessionContext.getAccountNumber();
            short fleetNbr = irpSessionContext.getFleetNumber();
            short fleetExpYr = irpSessionContext.getFleetExpCcYy();
            short fleetExpMonth = irpSessionContext.getFleetExpMm();
            short suppNbr = irpSessionContext.getSupplementNbr();
            string userId = ((BaseSessionContext)irpSessionContext).getUserId();

            try
            {
                // Builds a quoted, comma-separated id list for the duplicate-plate queries. For
                // example, ids 101 and 102 give '101','102'. A null or empty vehiclesDetail gives
                // an empty string.
                String concatenatedVehIds = "";
                if (vehiclesDetail != null)
                {
                    for (int i = 0; i < vehiclesDetail.Count; i++)
                    {
                        IRP.VehicleSuppSearchDto vehicleSuppSearch = vehiclesDetail[i];
                        if (i != (vehiclesDetail.Count - 1))
                        {
                            concatenatedVehIds = concatenatedVehIds + "'" + vehicleSuppSearch.getVehId().ToString() + "',";
                        }
                        else
                        {
                            concatenatedVehIds = concatenatedVehIds + "'" + vehicleSuppSearch.getVehId().ToString() + "'";
                        }
                    }
                }

                // Recorded later as each row's SrvcTypeInd, so any function other than RTG, RST or
                // RCC is stored as AJU.
                string irpFunction = "AJU";

                // These checks use the case-sensitive Equals. RTG, RST and RCC fetch only the
                // listed vehicles through fetchActiveVehicleDupPlate. Every other function fetches
                // all active vehicles of the fleet, whatever vehiclesDetail holds.
                if (irpSessionContext.getIrpFunction().Equals("RTG"))
                {
                    irpFunction = "RTG";

                    fleetVehicleList = _fleetVehicleDao.fetchActiveVehicleDupPlate(accountNbr, fleetNbr, fleetExpYr, fleetExpMonth, concatenatedVehIds);
                }
                else if (irpSessionContext.getIrpFunction().Equals("RST"))
                {
                    irpFunction = "RST";
                    fleetVehicleList = _fleetVehicleDao.fetchActiveVehicleDupPlate(accountNbr, fleetNbr, fleetExpYr, fleetExpMonth, concatenatedVehIds);
                }
                else if (irpSessionContext.getIrpFunction().Equals("RCC"))
                {
                    irpFunction = "RCC";
                    if (StringUtil.isNotBlank(concatenatedVehIds))
                        fleetVehicleList = _fleetVehicleDao.fetchActiveVehicleDupPlate(accountNbr, fleetNbr, fleetExpYr, fleetExpMonth, concatenatedVehIds);
                }
                else
                    fleetVehicleList = _fleetVehicleDao.fetchActiveVehicle(accountNbr, fleetNbr, fleetExpYr, fleetExpMonth);
               

                // Fetched once before the loop. Its FltType decides the permanent-trailer cases
                // for every vehicle.
                FleetDto fleet = _fleetDao.fetchFleet(accountNbr, fleetNbr, fleetExpYr, fleetExpMonth);

                // Loaded by the same account, fleet, expiry and supplement keys that the new
                // vehicle rows will use. Later, each vehicle row takes its effective date from
                // this supplement.
                SupplementDto supplementToUpdate = _supplementDao.getSupplement(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                if (supplementToUpdate != null)
                {
                    // Moves a supplement in state "I" to state "F" and stamps the user, time and
                    // office. A supplement in any other state keeps its state.
                    if (StringUtil.equalsIgnoreCase(supplementToUpdate.getSuppStateInd(), "I"))
                    {
                        supplementToUpdate.setSuppStateInd("F");
                        supplementToUpdate.setLastUpdUserId(userId);
                        supplementToUpdate.setLastUpdTs(DateTime.Now);
                        supplementToUpdate.OfficeId = irpSessionContext.OfficeId;
                        _supplementDao.updateSupplementFor(supplementToUpdate);
                    }

                    // An NSF or RPT value left in CurrentData becomes the manual adjustment
                    // reason. The supplement is saved a second time with that value.
                    if (irpSessionContext.CurrentData != null && StringUtil.equalsIgnoreCaseOr(irpSessionContext.CurrentData.ToString(), new string[] { "NSF", "RPT" }))
                    {
                        supplementToUpdate.ManualAdjReason = irpSessionContext.CurrentData.ToString();
                        if (irpSessionContext.CurrentData2 != null)
                        {
                            int out1 = 0;
                            // VehQ changes only when CurrentData2 parses as an integer. For
                            // example, "12" sets VehQ to 12, while "abc" leaves VehQ as it was.
                            bool parseResults = Int32.TryParse(irpSessionContext.CurrentData2, out out1);
                            if (parseResults)
                            {
                                supplementToUpdate.VehQ = StringUtil.ConvertToShort(irpSessionContext.CurrentData2.ToString());
                            }
                        }

                        supplementToUpdate.setLastUpdUserId(userId);
                        supplementToUpdate.setLastUpdTs(DateTime.Now);
                        supplementToUpdate.OfficeId = irpSessionContext.OfficeId;
                        _supplementDao.updateSupplementFor(supplementToUpdate);

                        // Both values are cleared once applied, so a later call with the same
                        // context does not apply them again.
                        irpSessionContext.CurrentData = null;
                        irpSessionContext.CurrentData2 = null;
                    }
                }

                // Each pass handles one FleetVehicleDto. regId starts as the vehicle's current
                // registrant id and is replaced by a new id in the four function branches.
                for (int pp = 0; fleetVehicleList != null && pp < fleetVehicleList.Length; pp++)
                {
                    FleetVehicleDto fleetVehicleToSuppliment = null;

                    fleetVehicleToSuppliment = fleetVehicleList[pp];
                    int regId = fleetVehicleToSuppliment.getRegId();
                    int seqNo = fleetVehicleToSuppliment.getSeqNo();
                    int vehId = fleetVehicleToSuppliment.getVehId();
                    // In the RTG branch the registrant is cloned with fresh plate, sticker, cab
                    // card and temporary-authority fields. An E12 inquiry may run first.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RTG"))
                    {
                        // The transaction id is reset for each vehicle. Every trans-log entry for
                        // this vehicle then uses the id the context holds after the reset.
                        irpSessionContext.setTransectionId(0);
                        RegistrantDto registranToResetTags = _registrantDao.fetchRegistrantDetails(regId);
                        VehicleDto vehinfo = _vehicleDao.getAllVehicleDetails(vehId);

                        // Address type "P" feeds the owner copy and "M" the mailing copy. Both are
                        // looked up by the old registrant id before that id is replaced.
                        McsIrRegOwnerAddrDto ownerAddr = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", registranToResetTags.RegID);
                        McsIrRegOwnerAddrDto mailingAddr = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", registranToResetTags.RegID);

                        // A registrant already marked transferred is skipped completely. No
                        // registrant, address or vehicle-supplement row is written for it, and no
                        // activity is logged.
                        if (registranToResetTags != null && StringUtil.equalsIgnoreCase(registranToResetTags.RegStsCd, RegistrantDto.RegistrationStatus.TRANSFERRED))
                            continue;

                        if (registranToResetTags != null)
                        {
                            string currentDate = null;
                            // call_E12 stays true unless CcPermnentF is "Y" and the registrant was
                            // last updated today. For example, with CcPermnentF "Y" and a
                            // LastUpdTs dated today, the inquiry is skipped.
                            bool call_E12 = true;
                            var lastUpdDate = registranToResetTags.LastUpdTs;
                            if (registranToResetTags.LastUpdTs.ToString("dd/MM/yyyy") != "")
                            {
                                currentDate = registranToResetTags.LastUpdTs.ToString("dd/MM/yyyy");
                            }
                            else
                            {
                                currentDate = "";
                            }
                            string todaysDate = System.DateTime.Now.ToString("dd/MM/yyyy");
                            if (StringUtil.equalsIgnoreCase(registranToResetTags.CcPermnentF, "Y") && currentDate == todaysDate)
                                call_E12 = false;
                            // Inside this branch the function is already RTG, so call_E12 alone
                            // decides whether the inquiry runs.
                            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.IrpFunction, new string[] { "RTG" }))
                            {
                                // CallE12Inquiry writes CcPermnentF on this same registrant
                                // object, so the value is stored with the insert below.
                                if (call_E12)
                                    CallE12Inquiry(registranToResetTags, vehinfo, irpSessionContext);
                            }

                        }

                        VehicleSuppSearchDto record = null;
                        // Takes the first vehiclesDetail entry with this vehicle's id. Its
                        // Remanufacture, ExistingPlate and Personalized_F values drive the plate
                        // handling.
                        record = vehiclesDetail.FirstOrDefault(a => a.VehId == vehId);

                        // Net plate outcome, traced through this block and the two below. A
                        // remanufactured vehicle keeps its plate. Any other vehicle ends with an
                        // empty plate. In either case, Personalized_F "Y" (compared
                        // case-sensitively) ends with ExistingPlate.
                        if (!StringUtil.equalsIgnoreCase(record.Remanufacture, "Y"))
                        {
                            registranToResetTags.setPlateNbr(record.ExistingPlate);
                            registranToResetTags.setPlateType("");
                           
                        }

                        // With no existing plate selected, the sticker number is cleared as well.
                        if (!(StringUtil.isNotBlank(record.ExistingPlate)))
                        {
                            registranToResetTags.setStkrNbr("");
                        }

                        registranToResetTags.setRegSttsCd("");

                        // Gets a fresh registrant id. The new row is inserted under this id, the
                        // address copies point to it, and the vehicle-supplement row carries it
                        // through regId.
                        regId = _registrantDao.getRegId();


                        // Issue dates are reset to DateTime.MinValue, and temporary-authority
                        // number and dates are cleared. This leaves the clone with nothing issued
                        // under the new supplement.
                        registranToResetTags.setCabCardIssDt(DateTime.MinValue);
                        registranToResetTags.setRegId(regId);
                        registranToResetTags.setSupNo(suppNbr);
                        registranToResetTags.setTmpAuthNbr("");
                        registranToResetTags.setTmpAuthIssDt(DateTime.MinValue);
                        registranToResetTags.setTmpAuthEffDt(DateTime.MinValue);
                        registranToResetTags.setTmpAuthExpDt(DateTime.MinValue);
                        registranToResetTags.CabCardNbr = string.Empty;
                        if (!StringUtil.equalsIgnoreCase(record.Remanufacture, "Y"))
                        {
                            registranToResetTags.PlateNbr = string.Empty;
                        }
                        if (record.Personalized_F == "Y")
                        {
                            registranToResetTags.PlateNbr = record.ExistingPlate;
                        }
                        registranToResetTags.CabCardIssueDate = DateTime.MinValue;
                        registranToResetTags.RegIssueDate = DateTime.MinValue;
                        registranToResetTags.setLastUpdUserId(userId);
                        registranToResetTags.setLastUpdTs(DateTime.Now);
                        registranToResetTags.OfficeId = irpSessionContext.OfficeId;                       registranToResetTags.setRegIssDt(DateTime.MinValue);
                        registranToResetTags.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                        registranToResetTags.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                        // The registrant is inserted first, so its RegID is set before the address
                        // copies below reference it.
                        _registrantDao.insertRegistrant(registranToResetTags);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG, "I", "A", "IVEH", registranToResetTags.getString());

                        // Copies the owner address row to the new registrant id, stamped with the
                        // current user, office and workstation. Nothing is copied when the old
                        // registrant had no such row.
                        if (ownerAddr != null)
                        {
                            ownerAddr.RegId = registranToResetTags.RegID;
                            ownerAddr.LastUpdTs = System.DateTime.Now;
                            ownerAddr.LastUpdUserid = ((BaseSessionContext)irpSessionContext).UserId;
                            ownerAddr.OfficeId = irpSessionContext.OfficeId;
                            ownerAddr.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(ownerAddr);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", "IVEH", ownerAddr.getString());

                        }

                        // Does the same for the mailing address row, so the new registrant has the
                        // same address set as the old one.
                        if (mailingAddr != null)
                        {
                            mailingAddr.RegId = registranToResetTags.RegID;
                            mailingAddr.LastUpdTs = System.DateTime.Now;
                            mailingAddr.LastUpdUserid = ((BaseSessionContext)irpSessionContext).UserId;
                            mailingAddr.OfficeId = irpSessionContext.OfficeId;
                            mailingAddr.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mailingAddr);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", "IVEH", mailingAddr.getString());

                        }

                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RST"))
                    {
                        // In the RST branch the registrant is cloned with the sticker and status
                        // cleared. The plate is kept. No transferred-status check or E12 inquiry
                        // runs here.
                        irpSessionContext.setTransectionId(0);
                        VehicleSuppSearchDto record = null;
                        record = vehiclesDetail.FirstOrDefault(a => a.VehId == vehId);

                        RegistrantDto registranToResetTags = _registrantDao.fetchRegistrantDetails(regId);
                        McsIrRegOwnerAddrDto ownerAddr = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", registranToResetTags.RegID);
                        McsIrRegOwnerAddrDto mailingAddr = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", registranToResetTags.RegID);

                        registranToResetTags.setStkrNbr("");
                        registranToResetTags.setRegSttsCd("");

                        regId = _registrantDao.getRegId();
                        // For base jurisdiction ID, a permanent trailer fleet takes
                        // VehicleVerificationDate from the vehicle detail and keeps its cab card
                        // issue date. Every other RST case clears the cab card issue date.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "RST")
                           && fleet != null && StringUtil.equalsIgnoreCase(fleet.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                        {
                            registranToResetTags.VehicleVerificationDate = record.VehicleVerificationDate;
                        }
                        else
                        {
                            registranToResetTags.setCabCardIssDt(DateTime.MinValue);
                        }
                        registranToResetTags.setRegId(regId);
                        registranToResetTags.setSupNo(suppNbr);
                        registranToResetTags.setTmpAuthNbr("");
                        registranToResetTags.setTmpAuthIssDt(DateTime.MinValue);
                        registranToResetTags.setTmpAuthEffDt(DateTime.MinValue);
                        registranToResetTags.setTmpAuthExpDt(DateTime.MinValue);
                        registranToResetTags.RegIssueDate = DateTime.MinValue;
                        registranToResetTags.setLastUpdUserId(userId);
                        registranToResetTags.setLastUpdTs(DateTime.Now);
                        registranToResetTags.OfficeId = irpSessionContext.OfficeId;
                        registranToResetTags.setRegIssDt(DateTime.MinValue);
                        registranToResetTags.WorkstationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                        registranToResetTags.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                        registranToResetTags.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                        _registrantDao.insertRegistrant(registranToResetTags);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG, "I", "A", "IVEH", registranToResetTags.getString());

                        if (ownerAddr != null)
                        {
                            ownerAddr.RegId = registranToResetTags.RegID;
                            ownerAddr.LastUpdTs = System.DateTime.Now;
                            ownerAddr.LastUpdUserid = ((BaseSessionContext)irpSessionContext).UserId;
                            ownerAddr.OfficeId = irpSessionContext.OfficeId;
                            ownerAddr.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(ownerAddr);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", "IVEH", ownerAddr.getString());

                        }

                        if (mailingAddr != null)
                        {
                            mailingAddr.RegId = registranToResetTags.RegID;
                            mailingAddr.LastUpdTs = System.DateTime.Now;
                            mailingAddr.LastUpdUserid = ((BaseSessionContext)irpSessionContext).UserId;
                            mailingAddr.OfficeId = irpSessionContext.OfficeId;
                            mailingAddr.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mailingAddr);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", "IVEH", mailingAddr.getString());

                        }

                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RCC"))
                    {
                        irpSessionContext.setTransectionId(0);
                        // In the RCC branch the registrant is cloned with cab card, MV and
                        // temporary-authority fields reset. Sticker fields are reset only when a
                        // decal is requested.
                        RegistrantDto registrationDto = _registrantDao.fetchRegistrantDetails(regId);
                        //lets add new reg record
                        McsIrRegOwnerAddrDto ownerAddr = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", registrationDto.getRegId());
                        McsIrRegOwnerAddrDto mailingAddr = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", registrationDto.getRegId());
                        // Only the exact code "TRN" is skipped here. The address lookups above
                        // have already run for that vehicle.
                        if (registrationDto != null && registrationDto.RegStsCd == "TRN")
                            continue;


                        regId = _registrantDao.getRegId();
                        registrationDto.setRegId(regId);
                        registrationDto.setSupNo(suppNbr);
                        registrationDto.setTmpAuthNbr("");

                        registrationDto.setTmpAuthIssDt(DateTime.MinValue);
                        registrationDto.setTmpAuthEffDt(DateTime.MinValue);
                        registrationDto.setTmpAuthExpDt(DateTime.MinValue);
                        registrationDto.setCabCardIssDt(DateTime.MinValue);
                        // The ProvideTear value is taken from the last matching vehiclesDetail
                        // entry, because getWhatYouWant does not stop at the first match for that
                        // key.
                        string withoutTearSelction = getWhatYouWant(vehiclesDetail, vehId, "ProvideTear");
                        // The cab card issue date is first cleared and then set to now when the
                        // registrant has no plate or ProvideTear is "Y". For example, a blank
                        // PlateNbr gives today's date even when ProvideTear is "N".
                        if (StringUtil.isBlank(registrationDto.PlateNbr) || StringUtil.equalsIgnoreCase(withoutTearSelction, "Y"))
                        {
                            registrationDto.setCabCardIssDt(DateTime.Now);
                        }
                        registrationDto.CabCardNbr = string.Empty;
                        registrationDto.RegIssueDate = DateTime.MinValue;
                        registrationDto.setLastUpdUserId(userId);
                        registrationDto.setLastUpdTs(DateTime.Now);
                        registrationDto.OfficeId = irpSessionContext.OfficeId;
                        registrationDto.MV1 = "";
                        registrationDto.MV2 = "";
                        registrationDto.MVIssueDt = DateTime.MinValue;

                        registrationDto.WorkstationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                        registrationDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                        registrationDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                        // Matches vehiclesDetail by the registrant's VehicleID. If any entry for
                        // that vehicle asks for a decal, the sticker number, issue date and year
                        // are cleared.
                        if (vehiclesDetail.Where(a => a.VehId == registrationDto.VehicleID).Any(b => StringUtil.equalsIgnoreCase(b.Decal, "Y")))
                        {
                            registrationDto.StkrNbr = string.Empty;
                            registrationDto.StickerIssueDt = DateTime.MinValue;
                            registrationDto.StickerCcYy = string.Empty;
                        }
                        _registrantDao.insertRegistrant(registrationDto);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG, "I", "A", "IVEH", registrationDto.getString());

                        if (ownerAddr != null)
                        {
                            ownerAddr.RegId = registrationDto.RegID;
                            ownerAddr.LastUpdTs = System.DateTime.Now;
                            ownerAddr.LastUpdUserid = ((BaseSessionContext)irpSessionContext).UserId;
                            ownerAddr.OfficeId = irpSessionContext.OfficeId;
                            ownerAddr.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(ownerAddr);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", "IVEH", ownerAddr.getString());

                        }

                        if (mailingAddr != null)
                        {
                            mailingAddr.RegId = registrationDto.RegID;
                            mailingAddr.LastUpdTs = System.DateTime.Now;
                            mailingAddr.LastUpdUserid = ((BaseSessionContext)irpSessionContext).UserId;
                            mailingAddr.OfficeId = irpSessionContext.OfficeId;
                            mailingAddr.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mailingAddr);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", "IVEH", mailingAddr.getString());

                        }

                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AJU"))
                    {
                        // In the AJU branch the address types "G" and "O" are copied instead of
                        // "P" and "M". Plate and sticker fields stay as they were in the cloned
                        // registrant.
                        RegistrantDto registranToUnlock = _registrantDao.fetchRegistrantDetails(regId);
                        McsIrRegOwnerAddrDto ownerAddr = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("G", registranToUnlock.RegID);
                        McsIrRegOwnerAddrDto mailingAddr = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("O", registranToUnlock.RegID);

                        if (registranToUnlock != null && registranToUnlock.RegStsCd == "TRN")
                            continue;

                        // As in the other branches, the new id replaces regId, so the
                        // vehicle-supplement row points to the new registrant.
                        regId = _registrantDao.getRegId();
                        registranToUnlock.setRegId(regId);
                        registranToUnlock.setSupNo(suppNbr);
                        registranToUnlock.setTmpAuthNbr("");
                        registranToUnlock.setTmpAuthIssDt(DateTime.MinValue);
                        registranToUnlock.setTmpAuthEffDt(DateTime.MinValue);
                        registranToUnlock.setTmpAuthExpDt(DateTime.MinValue);
                        registranToUnlock.CabCardNbr = string.Empty;
                        registranToUnlock.CabCardIssueDate = DateTime.MinValue;
                        registranToUnlock.RegIssueDate = DateTime.MinValue;
                        registranToUnlock.setLastUpdUserId(userId);
                        registranToUnlock.setLastUpdTs(DateTime.Now);
                        registranToUnlock.OfficeId = irpSessionContext.OfficeId;
                        registranToUnlock.WorkstationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                        registranToUnlock.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                        registranToUnlock.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                        _registrantDao.insertRegistrant(registranToUnlock);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG, "I", "A", "IVEH", registranToUnlock.getString());

                        if (ownerAddr != null)
                        {
                            ownerAddr.RegId = registranToUnlock.RegID;
                            ownerAddr.LastUpdTs = System.DateTime.Now;
                            ownerAddr.LastUpdUserid = ((BaseSessionContext)irpSessionContext).UserId;
                            ownerAddr.OfficeId = irpSessionContext.OfficeId;
                            ownerAddr.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(ownerAddr);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", "IVEH", ownerAddr.getString());

                        }

                        if (mailingAddr != null)
                        {
                            mailingAddr.RegId = registranToUnlock.RegID;
                            mailingAddr.LastUpdTs = System.DateTime.Now;
                            mailingAddr.LastUpdUserid = ((BaseSessionContext)irpSessionContext).UserId;
                            mailingAddr.OfficeId = irpSessionContext.OfficeId;
                            mailingAddr.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mailingAddr);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", "IVEH", mailingAddr.getString());

                        }
                    }


                    // Built for every vehicle the loop does not skip, including functions outside
                    // the four branches. In those cases regId is still the vehicle's original
                    // registrant id.
                    VehicleSupplementDto vehicleSupplementDto = new VehicleSupplementDto();
                    // The earlier vehicle-supplement row for this vehicle and sequence. Many lines
                    // below read it directly, so a vehicle needs such a row for the copy to go
                    // ahead.
                    VehicleSupplementDto oldVehicleSupplementDto = _vehicleSupplementDao.prevVehSupDtoForWtGrpNo(accountNbr, fleetNbr, fleetExpYr, fleetExpMonth, irpSessionContext.getSupplementNbr(), vehId, seqNo);
                    string cabCardF = "";
                    string cabCardPrintF = "";
                    string invAssignF = "";
                    // Defaults used by the functions that do not read vehiclesDetail. For example,
                    // the AJU path keeps newStkrF "N" and remanufacture empty.
                    string stkrAssignF = "N";
                    string admF = string.Empty;
                    string tfrPlateType = "";
                    string tfrPlateCcYy = "";
                    short tfrFrmFleetCcYy = 0;
                    short tfrFrmFleetMm = 0;
                    string mfrmUpdtF = "";
                    string mfrmPayId = "";
                    string oldMfrmPayId = "";
                    string distinctiveTagF = "";
                    string weightIncrF = "";
                    string vehUsedF = oldVehicleSupplementDto.VehUsedF;
                    string tfr180DayF = "";
                    string tfrPlateNbr = "";
                    int tfrFrmAcNbr = 0;
                    Int16 tfrFrmFleetNbr = 0;
                    Int16 tfrFrmSupNbr = 0;
                    string cntyPlateNbr = "";
                    string delReasonInd = "";
                    DateTime delDt = DateTime.MinValue;
                    DateTime createTs = DateTime.Now;
                    string createUserId = userId;
                    DateTime vehSupEffDt = DateTime.Now;
                    string manualFeeReasonCd = "";
                    string overrideF = "";
                    string tmpAuthF = "N";
                    string emailAddr = "N";
                    string newStkrF = "N";
                    string personalizedF = string.Empty;
                    string remanufacture = string.Empty;
                    string existingPlateF = string.Empty;
                    string personalizedPlateF = string.Empty;

                    // Per-vehicle choices are read from vehiclesDetail through getWhatYouWant. A
                    // key with no matching vehicle, or no matching name, gives null.
                    if (irpSessionContext.getIrpFunction().Equals("RTG") || irpSessionContext.getIrpFunction().Equals("RST") || irpSessionContext.getIrpFunction().Equals("RCC"))
                    {
                        delReasonInd = getWhatYouWant(vehiclesDetail, vehId, "delReason");
                        overrideF = getWhatYouWant(vehiclesDetail, vehId, "feeOverride");
                        manualFeeReasonCd = getWhatYouWant(vehiclesDetail, vehId, "StckrFeeOverride");
                        tmpAuthF = getWhatYouWant(vehiclesDetail, vehId, "tags");
                        newStkrF = getWhatYouWant(vehiclesDetail, vehId, "decal");                        
                        existingPlateF = getWhatYouWant(vehiclesDetail, vehId, "useExistinfF");
                        personalizedF = getWhatYouWant(vehiclesDetail, vehId, "existingPlateNO");
                        // emailAddr holds the ProvideTear flag. It is stored as TmpAuthF a few
                        // lines further down.
                        emailAddr = getWhatYouWant(vehiclesDetail, vehId, "ProvideTear");
                        personalizedPlateF = getWhatYouWant(vehiclesDetail, vehId, "PersonalF");
                        mfrmUpdtF = getWhatYouWant(vehiclesDetail, vehId, "cabCardFeeOverride");
                    }
                    if (irpSessionContext.getIrpFunction().Equals("RTG"))
                    {
                        remanufacture = getWhatYouWant(vehiclesDetail, vehId, "Remanufacture");
                    }

                    vehicleSupplementDto.setAccountNo(accountNbr);
                    vehicleSupplementDto.setFleetNo(fleetNbr);
                    vehicleSupplementDto.setFltExpCcYy(fleetExpYr);
                    vehicleSupplementDto.setFltExpMm(fleetExpMonth);
                    // Holds the new registrant id for RTG, RST, RCC and AJU vehicles, because each
                    // of those branches replaces regId before this point.
                    vehicleSupplementDto.setRegId(regId);
                    vehicleSupplementDto.setVehId(vehId);
                    vehicleSupplementDto.setSeqNo(seqNo);
                    vehicleSupplementDto.setVehicleSrvcTs(System.DateTime.Now);
                    vehicleSupplementDto.setSupNo(suppNbr);
                    vehicleSupplementDto.setCabCardF(cabCardF);
                    vehicleSupplementDto.setCabCardPrintf(cabCardPrintF);
                    vehicleSupplementDto.setInvAssignf(invAssignF);
                    vehicleSupplementDto.setStkrAssignF(stkrAssignF);
                    vehicleSupplementDto.setAdmF(mfrmUpdtF);
                    vehicleSupplementDto.setTfrPlateType(tfrPlateType);
                    vehicleSupplementDto.setTfrPlateCcYy(tfrPlateCcYy);
                    vehicleSupplementDto.setTfrFrmFleetCcYy(tfrFrmFleetCcYy);
                    vehicleSupplementDto.setTfrFrmFleetMm(tfrFrmFleetMm);
                    vehicleSupplementDto.setMfrmUpdtF(admF);
                    vehicleSupplementDto.setMfrmPayId(mfrmPayId);
                    vehicleSupplementDto.setOldMfrmPayId(oldMfrmPayId);
                    vehicleSupplementDto.setDistinctiveTagF(distinctiveTagF);
                    vehicleSupplementDto.setWgtIncrsF(weightIncrF);
                    vehicleSupplementDto.setVehUsedF(vehUsedF);
                    vehicleSupplementDto.setTfr180DayF(tfr180DayF);
                    vehicleSupplementDto.setTfrPlateNbr(tfrPlateNbr);
                    vehicleSupplementDto.setTfrFrmAcNbr(tfrFrmAcNbr);
                    vehicleSupplementDto.setTfrFrmFleetNbr(tfrFrmFleetNbr);
                    vehicleSupplementDto.setTfrFrmSupNbr(tfrFrmSupNbr);
                    vehicleSupplementDto.setCntyPlateNbr(cntyPlateNbr);
                    vehicleSupplementDto.setDelReasonInd(delReasonInd);
                    // The row's effective date is the supplement's effective date, not the
                    // creation time held in the local vehSupEffDt.
                    vehicleSupplementDto.setVehSupEffDt(supplementToUpdate.getSuppEffDate());
                    vehicleSupplementDto.setDelDt(delDt);
                    vehicleSupplementDto.setCreateTs(createTs);
                    vehicleSupplementDto.setCreateUserId(createUserId);
                    vehicleSupplementDto.LEASEType= oldVehicleSupplementDto.LEASEType;
                    vehicleSupplementDto.LuggageF = oldVehicleSupplementDto.LuggageF;
                    vehicleSupplementDto.HorsePower = oldVehicleSupplementDto.HorsePower;
                    vehicleSupplementDto.Remanufacture = remanufacture;
                    vehicleSupplementDto.Mileage = oldVehicleSupplementDto.Mileage;
                    vehicleSupplementDto.MileageType = oldVehicleSupplementDto.MileageType;
                    vehicleSupplementDto.CountyCode = oldVehicleSupplementDto.CountyCode;
                    vehicleSupplementDto.OperationTypeCode = oldVehicleSupplementDto.OperationTypeCode;
                    vehicleSupplementDto.HighwayDistCode = oldVehicleSupplementDto.HighwayDistCode;
                    // Set here and again just before the insert for RTG, RST and RCC, so the
                    // stored id is the one the context holds at insert time.
                    vehicleSupplementDto.setSrvcTransId(irpSessionContext.getTransectionId());
                    vehicleSupplementDto.setSrvcTypeInd(irpFunction);
                    vehicleSupplementDto.setLastUpdTs(System.DateTime.Now);
                    vehicleSupplementDto.setLastUpdUserId(userId);
                    vehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
                    vehicleSupplementDto.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                    vehicleSupplementDto.setTmpAuthF(emailAddr);
                    // A blank earlier value becomes "N". The RTG, RCC and RST blocks below replace
                    // it with the value from vehiclesDetail.
                    vehicleSupplementDto.TearFeeOvrrd = StringUtil.isBlank(oldVehicleSupplementDto.TearFeeOvrrd) ? "N" : oldVehicleSupplementDto.TearFeeOvrrd;
                    // For RTG, the plate flags come from the user's choices. For example,
                    // existingPlateF "Y" with personalizedPlateF "N" gives NewPlateF "N". Two
                    // blank flags give "Y".
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RTG"))
                    {
                        vehicleSupplementDto.setPersonalizedF(personalizedPlateF);
                        vehicleSupplementDto.ExistingPlateF = existingPlateF;
                        vehicleSupplementDto.ExistingPlateNbr = personalizedF;
                        //For RTG calculate the newPlateF
                        if (StringUtil.equalsIgnoreCaseOr("Y", new string[] { existingPlateF, personalizedPlateF }))
                        {
                            vehicleSupplementDto.NewPlateF = "N";
                        }
                        else
                        {
                            vehicleSupplementDto.NewPlateF = "Y";
                        }

                        vehicleSupplementDto.NewStkrF = "";
                    }
                    else
                    {
                        // Every other function carries the personalized and existing-plate values
                        // over from the earlier row.
                        vehicleSupplementDto.PersonalizedF = oldVehicleSupplementDto.PersonalizedF;
                        vehicleSupplementDto.ExistingPlateF = oldVehicleSupplementDto.ExistingPlateF;
                        vehicleSupplementDto.ExistingPlateNbr = oldVehicleSupplementDto.ExistingPlateNbr;

                    }
                    // For RTG, TmpAuthF is re-read from ProvideTear. A "Y" gives 30
                    // temporary-authority days.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RTG"))
                    {
                        vehicleSupplementDto.TearFeeOvrrd = getWhatYouWant(vehiclesDetail, vehId, "TearFeeOverrd");
                        vehicleSupplementDto.TmpAuthF = getWhatYouWant(vehiclesDetail, vehId, "ProvideTear");
                        if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.TmpAuthF, "Y"))
                            vehicleSupplementDto.setTmpAuthDaysNbr(30);
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AJU"))
                    {
                        vehicleSupplementDto.TearFeeOvrrd = "N";
                        vehicleSupplementDto.TmpAuthF = "N";
                        if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.TmpAuthF, "Y"))
                            vehicleSupplementDto.setTmpAuthDaysNbr(30);
                        else
                            vehicleSupplementDto.setTmpAuthDaysNbr(0);

                    }
                 
                    

                    // These status flags and comments are carried over unchanged from the earlier
                    // vehicle-supplement row.
                    String advalorenF = oldVehicleSupplementDto.getAdvalorenF();
                    String cabCardReturnF = oldVehicleSupplementDto.getCabCardReturnF();
                    String titleF = oldVehicleSupplementDto.getTitleF();
                    String plateReturnedF = oldVehicleSupplementDto.getPlateReturnedF();
                    String fedVehUseTaxF = oldVehicleSupplementDto.getFedVehUseTaxF();
                    String salesTaxF = oldVehicleSupplementDto.getSalesTaxF();
                    String nonUseF = oldVehicleSupplementDto.getNonUseF();
                    String chngSupEffDTF = oldVehicleSupplementDto.getChngSupEffDTF();
                    String moreDocsF = oldVehicleSupplementDto.getMoreDocsF();
                    String comments = oldVehicleSupplementDto.getComments();
                    String lesseeCustNo = oldVehicleSupplementDto.getLesseeCust();

                    vehicleSupplementDto.setAdvalorenF(advalorenF);
                    vehicleSupplementDto.setCabCardReturnF(cabCardReturnF);
                    vehicleSupplementDto.setTitleF(titleF);
                    vehicleSupplementDto.setPlateReturnedF(plateReturnedF);
                    vehicleSupplementDto.setFedVehUseTaxF(fedVehUseTaxF);
                    vehicleSupplementDto.setSalesTaxF(salesTaxF);
                    vehicleSupplementDto.setNonUseF(nonUseF);
                    vehicleSupplementDto.setChngSupEffDTF(chngSupEffDTF);
                    vehicleSupplementDto.setOverrideF("");


                    vehicleSupplementDto.setMoreDocsF(moreDocsF);
                    vehicleSupplementDto.setComments(comments);
                    // The back-registration expiry is kept from the earlier row. Back weight,
                    // month counts, registration expiry and county weight start at zero or empty.
                    vehicleSupplementDto.setBackRegExpCcYyMm(oldVehicleSupplementDto.getBackRegExpCcYyMm());
                    vehicleSupplementDto.setBackWgt(0);
                    vehicleSupplementDto.setBackMonthQ(0);
                    vehicleSupplementDto.setRegExpCcYyMm("");
                    vehicleSupplementDto.setRegMonthQ(0);
                    vehicleSupplementDto.setCntyWgt(0);

                    String citationF = oldVehicleSupplementDto.getCitationF();
                    String chngOwnerF = oldVehicleSupplementDto.getChngOwnerF();
                    String mcoF = oldVehicleSupplementDto.getMcoF();
                    String calrarioTrlF = oldVehicleSupplementDto.getCalrarioTrlF();
                    String ralrorelSpecialTrkInd = oldVehicleSupplementDto.getRalrorelSpecialTrkInd();
                    String mfrUpdtF = oldVehicleSupplementDto.getMfrmUpdtF();
                    String calrarioF = oldVehicleSupplementDto.getCalrarioF();

                    vehicleSupplementDto.setCitationF(citationF);
                    vehicleSupplementDto.setChngOwnerF(chngOwnerF);
                    vehicleSupplementDto.setFeeCompInd(oldVehicleSupplementDto.getFeeCompInd());
                    vehicleSupplementDto.setOtherStatePlateNo(oldVehicleSupplementDto.getOtherStatePlateNo());
                    vehicleSupplementDto.setDealerName(oldVehicleSupplementDto.getDealerName());
                    vehicleSupplementDto.setDealerPlateState(oldVehicleSupplementDto.getDealerPlateState());
                    vehicleSupplementDto.setOtherStateExpDate(oldVehicleSupplementDto.getOtherStateExpDate());
                    vehicleSupplementDto.setMcoF(mcoF);
                    vehicleSupplementDto.setCalrarioTrlF(calrarioTrlF);
                    vehicleSupplementDto.setCalrarioF(calrarioF);
                    vehicleSupplementDto.setRalrorelSpecialTrkInd(ralrorelSpecialTrkInd);
                    vehicleSupplementDto.setMfrmUpdtF(mfrUpdtF);
                    vehicleSupplementDto.CalrarioSptruckF = oldVehicleSupplementDto.CalrarioSptruckF;
                    vehicleSupplementDto.ChangePurchaseDateF = oldVehicleSupplementDto.ChangePurchaseDateF;
                    vehicleSupplementDto.BaseJurCreditWaiveF = oldVehicleSupplementDto.BaseJurCreditWaiveF;
                    vehicleSupplementDto.setSafeF(oldVehicleSupplementDto.getSafeF());
                    vehicleSupplementDto.setCntyPlateType(oldVehicleSupplementDto.getCntyPlateType());
                    vehicleSupplementDto.setOtherDocF(oldVehicleSupplementDto.getOtherDocF());
                    vehicleSupplementDto.setTrlFeeInvDate(oldVehicleSupplementDto.getTrlFeeInvDate());
                    vehicleSupplementDto.setLesseeCustNo(lesseeCustNo);
                    vehicleSupplementDto.setLatePenaltyFlag("N");
                   



                    // For RTG, the helper leaves NewPlateF at "Y" only when neither existing nor
                    // personalized plate is "Y". The sticker flag then copies that plate flag.
                    if (irpSessionContext.getIrpFunction().Equals("RTG") || irpSessionContext.getIrpFunction().Equals("RST") || irpSessionContext.getIrpFunction().Equals("RCC"))
                    {
                        vehicleSupplementDto = addNewPlateFlagInVehSupDto(vehicleSupplementDto, irpSessionContext);
                        vehicleSupplementDto = addNewStickerFlagInVehSupDto(vehicleSupplementDto, irpSessionContext);
                        if (irpSessionContext.getIrpFunction().Equals("RTG"))
                        {
                            newStkrF = vehicleSupplementDto.NewPlateF;
                        }
                    }
                    else
                    {
                        // Outside the three functions the old plate flag is carried over, with "A"
                        // turned into "N". For example, "A" becomes "N" and "Y" stays "Y".
                        vehicleSupplementDto.NewPlateF = oldVehicleSupplementDto.NewPlateF.Equals("A") ? "N" : oldVehicleSupplementDto.NewPlateF;
                    }

                    // This replaces any NewStkrF set earlier in the loop. A permanent trailer
                    // fleet always gets "N". Otherwise the flag is the plate flag for RTG, the
                    // decal choice for RST and RCC, and "N" for the remaining functions.
                    if (StringUtil.equalsIgnoreCase(fleet.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                    {
                        vehicleSupplementDto.setNewStkrF("N");
                    }
                    else
                    {

                        vehicleSupplementDto.setNewStkrF(newStkrF);
                    }

                    vehicleSupplementDto.ShortTermLeageFlag = oldVehicleSupplementDto.ShortTermLeageFlag;
                    vehicleSupplementDto.ForReporting = oldVehicleSupplementDto.ForReporting;
                    vehicleSupplementDto.WaiveF = oldVehicleSupplementDto.WaiveF;

                    // Exemption, replacement-charge, sticker-override and purchase fields start
                    // empty on every new row.
                    vehicleSupplementDto.HstExemptionCd = "";
                    vehicleSupplementDto.ChargeReplaceVehiclePermitF = "";
                    vehicleSupplementDto.ChargeReplaceValueStickerF = "";
                    vehicleSupplementDto.StickerFeeOverride = "";
                    vehicleSupplementDto.PurchLoc = "";
                    vehicleSupplementDto.HstSalesTypeInd = "";
                    vehicleSupplementDto.InvAssignf = "";
                    vehicleSupplementDto.HVUTTyp = oldVehicleSupplementDto.HVUTTyp;
                    vehicleSupplementDto.CntyPlateType = oldVehicleSupplementDto.CntyPlateType;
                    // A blank or whitespace override flag becomes "N". Trim is called directly, so
                    // the earlier values must not be null.
                    vehicleSupplementDto.PltFeeOvrrdF = oldVehicleSupplementDto.PltFeeOvrrdF.Trim() == "" ? "N" : oldVehicleSupplementDto.PltFeeOvrrdF;
                    vehicleSupplementDto.CabCardFeeOvrrdF = oldVehicleSupplementDto.CabCardFeeOvrrdF.Trim() == "" ? "N" : oldVehicleSupplementDto.CabCardFeeOvrrdF;
                    vehicleSupplementDto.CalrarioSptruckF = oldVehicleSupplementDto.CalrarioSptruckF;
                    vehicleSupplementDto.ChangePurchaseDateF = oldVehicleSupplementDto.ChangePurchaseDateF;
                    vehicleSupplementDto.BaseJurCreditWaiveF = oldVehicleSupplementDto.BaseJurCreditWaiveF;
                    // Inspection and parking fees are carried over only for functions other than
                    // RTG, RST and RCC. For those three, the new row leaves these fields unset.
                    if (!(StringUtil.equalsIgnoreCaseOr(irpSessionContext.IrpFunction, new string[] { "RTG", "RST", "RCC" })))
                    {
                        vehicleSupplementDto.InspectionFeeOvrrd = oldVehicleSupplementDto.InspectionFeeOvrrd;
                        vehicleSupplementDto.ReInspectionFeeOvrrd = oldVehicleSupplementDto.ReInspectionFeeOvrrd;
                        vehicleSupplementDto.LateInspectionFeeOvrrd = oldVehicleSupplementDto.LateInspectionFeeOvrrd;
                        vehicleSupplementDto.InspectionFee = oldVehicleSupplementDto.InspectionFee;
                        vehicleSupplementDto.ReInspectionFee = oldVehicleSupplementDto.ReInspectionFee;
                        vehicleSupplementDto.LateInspectionFee = oldVehicleSupplementDto.LateInspectionFee;
                        vehicleSupplementDto.OriginalInspectionFee = oldVehicleSupplementDto.OriginalInspectionFee;
                        vehicleSupplementDto.OriginalReInspectionFee = oldVehicleSupplementDto.OriginalReInspectionFee;
                        vehicleSupplementDto.OriginalLateInspectionFee = oldVehicleSupplementDto.OriginalLateInspectionFee;
                        vehicleSupplementDto.ParkingFee = oldVehicleSupplementDto.ParkingFee;
                    }

                    // For RTG and RCC, the tear-fee and cab-card overrides come from
                    // vehiclesDetail, and the plate override from the feeOverride choice read
                    // earlier.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RTG") || StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RCC"))
                    {
                        vehicleSupplementDto.TearFeeOvrrd = getWhatYouWant(vehiclesDetail, vehId, "TearFeeOverrd");
                        vehicleSupplementDto.CabCardFeeOvrrdF = getWhatYouWant(vehiclesDetail, vehId, "cabCardFeeOverride");
                        vehicleSupplementDto.PltFeeOvrrdF = overrideF;
                    }
                    else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RST"))
                    {
                        vehicleSupplementDto.AdmF = "N";
                        vehicleSupplementDto.TearFeeOvrrd = getWhatYouWant(vehiclesDetail, vehId, "TearFeeOverrd");
                        vehicleSupplementDto.StickerFeeOverride = manualFeeReasonCd;
                        vehicleSupplementDto.CabCardFeeOvrrdF = getWhatYouWant(vehiclesDetail, vehId, "cabCardFeeOverride");
                        vehicleSupplementDto.PltFeeOvrrdF = "N";
                    }
                    // AJU clears the plate and cab-card overrides. None of the override activity
                    // entries below is written for them.
                    if (irpSessionContext.getIrpFunction() == "AJU")
                    {


                        vehicleSupplementDto.PltFeeOvrrdF = "N";
                        vehicleSupplementDto.CabCardFeeOvrrdF = "N";
                    }
                    // The same blank-to-"N" rule as above. ActualDistanceVerified becomes "N" only
                    // when it is exactly empty.
                    vehicleSupplementDto.CntyUseTaxExempt = oldVehicleSupplementDto.CntyUseTaxExempt.Trim() == "" ? "N" : oldVehicleSupplementDto.CntyUseTaxExempt;
                    vehicleSupplementDto.LEASEType = oldVehicleSupplementDto.LEASEType;
                    vehicleSupplementDto.ActualDistanceVerified = oldVehicleSupplementDto.ActualDistanceVerified == "" ? "N" : oldVehicleSupplementDto.ActualDistanceVerified;
                    vehicleSupplementDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                    vehicleSupplementDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                    // For the three function codes, the trans-log entry is written before the
                    // insert and tagged IVEH. All other functions insert first and log with a
                    // blank tag.
                    if (irpSessionContext.getIrpFunction().Equals("RTG") || irpSessionContext.getIrpFunction().Equals("RST") || irpSessionContext.getIrpFunction().Equals("RCC"))
                    {
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_VEH_SUPP, "I", "A", "IVEH", vehicleSupplementDto.getString());
                        vehicleSupplementDto.setSrvcTransId(irpSessionContext.getTransectionId());
                        _vehicleSupplementDao.insertVehicleSupplement(vehicleSupplementDto);
                    }
                    else
                    {
                        _vehicleSupplementDao.insertVehicleSupplement(vehicleSupplementDto);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_VEH_SUPP, "I", "A", GenServiceLayer.Standard.Util.TransLog.BLANK, vehicleSupplementDto.getString());
                    }


                    string remoteAddr = ((BaseSessionContext)irpSessionContext).IPAddress;
                    // One activity entry is written for each override flag that is exactly "Y".
                    // The comparison is case-sensitive, so "y" logs nothing.
                    if (vehicleSupplementDto.TearFeeOvrrd == "Y")
                    {
                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), ((BaseSessionContext)irpSessionContext).getUserId(), irpSessionContext.getOfficeId(), ((BaseSessionContext)irpSessionContext).getWorkstationId(), remoteAddr, "TA OVERRIDE", vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, irpSessionContext);
                    }
                    if (vehicleSupplementDto.CabCardFeeOvrrdF == "Y")
                    {
                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), ((BaseSessionContext)irpSessionContext).getUserId(), irpSessionContext.getOfficeId(), ((BaseSessionContext)irpSessionContext).getWorkstationId(), remoteAddr, "CAB CARD OVERRIDE", vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, irpSessionContext);
                    }
                    if (vehicleSupplementDto.PltFeeOvrrdF == "Y")
                    {
                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), ((BaseSessionContext)irpSessionContext).getUserId(), irpSessionContext.getOfficeId(), ((BaseSessionContext)irpSessionContext).getWorkstationId(), remoteAddr, "PLATE OVERRIDE", vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, irpSessionContext);
                    }							
                    if (vehicleSupplementDto.StickerFeeOverride == "Y")
                    {
                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), ((BaseSessionContext)irpSessionContext).getUserId(), irpSessionContext.getOfficeId(), ((BaseSessionContext)irpSessionContext).getWorkstationId(), remoteAddr, "STICKER OVERRIDE", vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, irpSessionContext);
                    }
					

                    // Sets the per-vehicle service activity code, such as SRV_RTG. For a function
                    // outside the four, the entry is written with an empty code.
                    string onlineServices = string.Empty;
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AJU"))
                    {
                        onlineServices = "SRV_AJU";
                    }
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RTG"))
                    {
                        onlineServices = "SRV_RTG";
                    }
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RST"))
                    {
                        onlineServices = "SRV_RST";
                    }
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RCC"))
                    {
                        onlineServices = "SRV_RCC";
                    }
                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), ((BaseSessionContext)irpSessionContext).getUserId(), irpSessionContext.getOfficeId(), ((BaseSessionContext)irpSessionContext).getWorkstationId(), remoteAddr, onlineServices, vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, irpSessionContext);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown with the original as its inner exception.
                // Rows already inserted for earlier vehicles stay in place.
                logger.fatal("Exception at VehicleSupplementCommandSevice.transferVehicleToNewSupplement() while transfering Supplement : " + ex.Message);
                throw new Exception("Exception at VehicleSupplementCommandSevice.transferVehicleToNewSupplement() while transfering Supplement : " + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting VehicleSupplementCommandSevice.transferVehicleToNewSupplement()");
        }

        /// <summary>
        /// Returns a field of the vehiclesDetail entry whose VehId matches, picked by the key
        /// string. It returns null when vehiclesDetail is null, no entry matches, or the key is not
        /// one it knows.
        /// </summary>
        private string getWhatYouWant(List<IRP.VehicleSuppSearchDto> vehiclesDetail, int vehId, string whatYouWant)
        {
            String whatYouWantString = null;
            if (vehiclesDetail != null)
            {
                for (int i = 0; i < vehiclesDetail.Count; i++)
                {
                    IRP.VehicleSuppSearchDto vehicleSuppSearch = vehiclesDetail[i];
                    if (vehicleSuppSearch.getVehId() == vehId)
                    {
                        if (whatYouWant.Equals("tags"))
                        {
                            whatYouWantString = vehicleSuppSearch.getTags();
                            return whatYouWantString;
                        }
                        else if (whatYouWant.Equals("feeOverride"))
                        {
                            whatYouWantString = vehicleSuppSearch.getFeeOverride();
                            return whatYouWantString;
                        }
                        else if (whatYouWant.Equals("decal"))
                        {
                            whatYouWantString = vehicleSuppSearch.getDecal();
                            return whatYouWantString;
                        }
                        else if (whatYouWant.Equals("delReason"))
                        {
                            whatYouWantString = vehicleSuppSearch.getReasonCode();
                            return whatYouWantString;
                        }
                        else if (whatYouWant.Equals("useExistinfF"))
                        {
                            whatYouWantString = vehicleSuppSearch.UseExistPlateF;
                            return whatYouWantString;
                        }
                        else if (whatYouWant.Equals("existingPlateNO"))
                        {
                            whatYouWantString = vehicleSuppSearch.ExistingPlate;
                            return whatYouWantString;
                        }
                        else if (whatYouWant.Equals("overrideF"))
                        {
                            whatYouWantString = vehicleSuppSearch.FeeOverride;
                            return whatYouWantString;
                        }
                        else if (whatYouWant.Equals("TearFeeOverrd"))
                        {
                            whatYouWantString = vehicleSuppSearch.TearFeeOvrrd;
                            return whatYouWantString;
                        }
                        else if (whatYouWant.Equals("cabCardFeeOverride"))
                        {
                            whatYouWantString = vehicleSuppSearch.CabCardFeeOverride;
                            return whatYouWantString;
                        }
                        else if (whatYouWant.Equals("ProvideTear"))
                        {
                            // This key and the three after it do not return at once. The loop goes
                            // on, so the last entry with this vehicle id gives the value.
                            whatYouWantString = vehicleSuppSearch.TmpAuthF;
                        }
                        else if (whatYouWant.Equals("StckrFeeOverride"))
                        {
                            whatYouWantString = vehicleSuppSearch.StckrFeeOverride;
                        }
                        else if (whatYouWant.Equals("PersonalF"))
                        {
                            whatYouWantString = vehicleSuppSearch.Personalized_F;
                        }
                        else if (whatYouWant.Equals("Remanufacture"))
                        {
                            whatYouWantString = vehicleSuppSearch.Remanufacture;

                        }
                    }
                }
            }
            return whatYouWantString;
        }
        /// <summary>
        /// Check before insert/update
        /// </summary>
        private VehicleSupplementDto addNewPlateFlagInVehSupDto(VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext)
        {
            // Sets NewPlateF from the function code. AJU, CWT, DEV, RCC, CVF, CVN, CFF, CFN, RST
            // and AFF give "N", and RWC, RNC, AFL, AAC, AVE and XFF give "Y". Any other code
            // leaves the flag as it came in.
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AJU", "CWT", "DEV", "RCC" }))
            {
                vehicleSupplementDto.setNewPlateF("N");
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "CVF", "CVN", "CFF", "CFN", "RST" }))
            {
                vehicleSupplementDto.setNewPlateF("N");
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "RWC", "RNC" }))
            {
                vehicleSupplementDto.setNewPlateF("Y");
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AFL", "AAC", "AVE" }))
            {
                vehicleSupplementDto.setNewPlateF("Y");
            }
            // For RTG the flag becomes "N" only when ExistingPlateF or PersonalizedF is "Y".
            // Otherwise it keeps the value already on the dto. Equals is called on both, so they
            // must not be null.
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "RTG" }))
            {
                if (vehicleSupplementDto.ExistingPlateF.Equals("Y"))
                {
                    vehicleSupplementDto.setNewPlateF("N");
                }
                else if (vehicleSupplementDto.PersonalizedF.Equals("Y"))
                {
                    vehicleSupplementDto.setNewPlateF("N");
                }
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "XFF" }))
            {
                vehicleSupplementDto.setNewPlateF("Y");
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AFF" }))
            {
                vehicleSupplementDto.setNewPlateF("N");
            }
            return vehicleSupplementDto;
        }

        /// <summary>
        /// Check before insert/update
        /// </summary>
        private VehicleSupplementDto addNewStickerFlagInVehSupDto(VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext)
        {
            // Clears NewStkrF for AJU, CWT, DEV, AXV, RCC, CVF, CVN, CFF and CFN. Every other code
            // returns the dto with its sticker flag unchanged.
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AJU", "CWT", "DEV", "AXV","RCC" }))
            {
                vehicleSupplementDto.setNewStkrF("");
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "CVF", "CVN", "CFF", "CFN" }))
            {
                vehicleSupplementDto.setNewStkrF("");
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "RWC", "RNC" }))
            {

            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AFL", "AAC", "AVE", "RTG", "RST" }))
            {

            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "XFF" }))
            {

            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AFF" }))
            {

            }
            return vehicleSupplementDto;
        }

        /// <summary>
        /// Copies the VEH document links of a vehicle's earlier supplement into the context's
        /// current supplement. flag decides which way an HVUT document's status is switched.
        /// </summary>
        private void insertDocumentDetailsFromPrevSupplement(SessionContext context, int vehId, bool flag)
        {
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();
            // The earlier vehicle-supplement row supplies the keys for loading its document links.
            VehicleSupplementDto vehicleSupplement = _vehicleSupplementDao.prevVehSupDtoForVehiTransInquiry(context.AccountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), vehId, context.getSupplementNbr());
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoMatches = this._mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(vehicleSupplement.AccountNo, vehicleSupplement.FleetNo, vehicleSupplement.FltExpYr, vehicleSupplement.FltExpM, vehicleSupplement.SuppNo, vehicleSupplement.VehID, "VEH");
            List<McsDocumentDto> mcsDocumentDtos = new List<McsDocumentDto>();
            for (int i = 0; i < mcsDocumentRelIrpDtoMatches.Count; i++)
            {
                // Re-keys the loaded link in place. The returned object is the same instance as
                // the list entry, so both now carry the current supplement's keys.
                McsDocumentRelIrpDto mcsDocumentRelIrpDto = this.getDocumentRelIrpDto(mcsDocumentRelIrpDtoMatches[i], context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr);
                // The document has to be loaded before DocNbr is set to 0, because the lookup uses
                // the earlier DocNbr.
                McsDocumentDto mcsDocumentDto = this._mcsDocumentDao.getMcsDocumentDto(mcsDocumentRelIrpDtoMatches[i].DocNbr);
                // Both numbers are set to 0 so that insertUpdateDocuments treats unmatched entries
                // as new rows.
                mcsDocumentRelIrpDto.DocNbr = 0;
                mcsDocumentDto.DocNbr = 0;

                // With flag true, an HVUT document in status "N" becomes "O". With flag false, one
                // in "O" becomes "N". Other types and statuses pass through unchanged.
                if (flag && mcsDocumentRelIrpDtoMatches[i].DocType == "HVUT" && mcsDocumentDto.DocStatInd == "N")
                {
                    mcsDocumentDto.DocStatInd = "O";
                }

                if (!flag && mcsDocumentRelIrpDtoMatches[i].DocType == "HVUT" && mcsDocumentDto.DocStatInd == "O")
                {
                    mcsDocumentDto.DocStatInd = "N";
                }

                mcsDocumentDtos.Add(mcsDocumentDto);
                mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDto);
            }
            this.insertUpdateDocuments(mcsDocumentRelIrpDtos, mcsDocumentDtos, context, vehId);
        }


        /// <summary>
        /// Writes the five supplement keys onto the given link and returns that same object rather
        /// than a copy.
        /// </summary>
        private McsDocumentRelIrpDto getDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocRelIrpDto, int can, short flnbr, short FlExpCcyy, short FlExpMm, short SupNbr)
        {
            mcsDocRelIrpDto.AccountNbr = can;
            mcsDocRelIrpDto.FlNbr = flnbr;
            mcsDocRelIrpDto.FlExpCcyy = FlExpCcyy;
            mcsDocRelIrpDto.FlExpMm = FlExpMm;
            mcsDocRelIrpDto.SupNbr = SupNbr;
            return mcsDocRelIrpDto;
        }

        /// <summary>
        /// Syncs a vehicle's VEH document links and documents for the context's supplement with the
        /// given lists. It updates links whose DocType already exists, inserts the rest, and
        /// deletes existing links whose DocType is not in the list.
        /// </summary>
        public void insertUpdateDocuments(List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos, List<McsDocumentDto> mcsDocumentDtos, SessionContext context, int vehId)
        {
            IrpTransLog irpTransLog = this._irpTransLog;
            logger.info("Entering VehicleSupplementCommandSevice.insertUpdateDocuments()");
            try
            {

                // The links already stored for this supplement and vehicle. The new list is
                // matched against them by DocType.
                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoMatches = this._mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr, vehId, "VEH");
                foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDtoNew in mcsDocumentRelIrpDtos)
                {
                    bool matchFound = false;
                    foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDtoMatch in mcsDocumentRelIrpDtoMatches)
                    {
                        // The first stored link with the same DocType, compared without case,
                        // gives its DocNbr to the new link. The new link is then saved as an
                        // update, with a before and after log entry.
                        if (StringUtil.equalsIgnoreCase(mcsDocumentRelIrpDtoMatch.DocType, mcsDocumentRelIrpDtoNew.DocType))
                        {
                            matchFound = true;
                            mcsDocumentRelIrpDtoNew.DocNbr = mcsDocumentRelIrpDtoMatch.DocNbr;
                            irpTransLog.insertTransLog(context, context.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "B", TransLog.VEHICLE, mcsDocumentRelIrpDtoMatch.getString());
                            this._mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoNew);
                            irpTransLog.insertTransLog(context, context.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "A", TransLog.VEHICLE, mcsDocumentRelIrpDtoNew.getString());
                            break;
                        }
                    }
                    // The first document of the same DocType takes the link's DocNbr. It is
                    // updated only when a stored document with that number exists.
                    foreach (McsDocumentDto mcsDocumnetMatched in mcsDocumentDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(mcsDocumnetMatched.DocType, mcsDocumentRelIrpDtoNew.DocType))
                        {
                            mcsDocumnetMatched.DocNbr = mcsDocumentRelIrpDtoNew.DocNbr;

                            McsDocumentDto mcsDocumentDtoOld = this._mcsDocumentDao.getMcsDocumentDto(mcsDocumentRelIrpDtoNew.DocNbr);
                            if (mcsDocumentDtoOld != null)
                            {
                                irpTransLog.insertTransLog(context, context.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_DOCUMENT, "U", "B", TransLog.VEHICLE, mcsDocumentDtoOld.getString());
                                this._mcsDocumentDao.updateMcsDocumentDto(mcsDocumnetMatched);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_DOCUMENT, "U", "A", TransLog.VEHICLE, mcsDocumnetMatched.getString());
                                logger.info("McsDocumentDtoBefore : " + mcsDocumentDtoOld.getString() + " ,McsDocumentDtoAfter : " + mcsDocumnetMatched.getString());
                            }
                            break;
                        }

                    }
                    // With no stored link of that DocType, the document whose DocNbr text equals
                    // the link's DocNbr is inserted. The link is then inserted with that
                    // document's DocNbr and the context's supplement number.
                    if (!matchFound)
                    {
                        foreach (McsDocumentDto mcsDocumnetMatched in mcsDocumentDtos)
                        {
                            if (StringUtil.equalsIgnoreCase(mcsDocumnetMatched.DocNbr.ToString(), mcsDocumentRelIrpDtoNew.DocNbr.ToString()))
                            {
                                mcsDocumnetMatched.DocNbr = 0;
                                this._mcsDocumentDao.insertMcsDocumentDto(mcsDocumnetMatched);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_DOCUMENT, "I", "A", TransLog.VEHICLE, mcsDocumnetMatched.getString());
                                logger.info("McsDocumentDto insert : " + mcsDocumnetMatched.getString());
                                mcsDocumentRelIrpDtoNew.DocNbr = mcsDocumnetMatched.DocNbr;
                                mcsDocumentRelIrpDtoNew.SupNbr = context.SupplementNbr;
                                this._mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoNew);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A", TransLog.VEHICLE, mcsDocumentRelIrpDtoNew.getString());
                                break;
                            }
                        }
                    }
                }

                // Any stored link whose DocType is missing from the new list is deleted, together
                // with its document. The before-images are logged first.
                foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDtoMatch in mcsDocumentRelIrpDtoMatches)
                {
                    bool docTypeFound = false;
                    foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDtonew in mcsDocumentRelIrpDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(mcsDocumentRelIrpDtoMatch.DocType, mcsDocumentRelIrpDtonew.DocType))
                        {
                            docTypeFound = true;
                            break;
                        }
                    }
                    if (!docTypeFound)
                    {
                        McsDocumentRelIrpDto mcsDocumentRelIrpDtoOld = this._mcsDocumentRelIrpDao.getMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoMatch.DocNbr);
                        irpTransLog.insertTransLog(context, context.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_DOCUMENT_REL_IRP, "D", "B", TransLog.VEHICLE, mcsDocumentRelIrpDtoOld.getString());
                        this._mcsDocumentRelIrpDao.deleteMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoMatch.DocNbr);
                        McsDocumentDto mcsDocumentDtoOld = this._mcsDocumentDao.getMcsDocumentDto(mcsDocumentRelIrpDtoMatch.DocNbr);
                        irpTransLog.insertTransLog(context, context.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_DOCUMENT, "D", "B", TransLog.VEHICLE, mcsDocumentDtoOld.getString());
                        this._mcsDocumentDao.deleteMcsDocumentDto(mcsDocumentRelIrpDtoMatch.DocNbr);
                    }

                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleSupplementCommandSevice.insertUpdateDocuments():" + ex);
                throw new Exception("Exception in VehicleSupplementCommandSevice.insertUpdateDocuments():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.info("Exiting VehicleSupplementCommandSevice.insertUpdateDocuments()");
        }

        /// <summary>
        /// This method creates new supplement and inserts it in the db
        /// </summary>
        public void newSupplement(SessionContext irpSessionContext, DateTime suffEffDt, string remoteAddr)
        {
            logger.debug("entering VehicleSupplementCommandSevice.newSupplement()");
            IrpTransLog irpTransLog = this._irpTransLog;
            try
            {

                string activityType = string.Empty;
               
                    // The activity code is "SUP_" plus the function code, cut to at most 35
                    // characters. For example, AVE gives SUP_AVE.
                    activityType =  "SUP_" + irpSessionContext.IrpFunction;
                    activityType = activityType.Substring(0, activityType.Length > 35 ? 35 : activityType.Length);

                
             

                string irpFunction = irpSessionContext.getIrpFunction();
                int accountNbr = irpSessionContext.getAccountNumber();
                short fleetNbr = irpSessionContext.getFleetNumber();
                short fleetExpMonth = irpSessionContext.getFleetExpMm();
                short fleetExpYr = irpSessionContext.getFleetExpCcYy();
                if (StringUtil.equalsIgnoreCaseOr(irpFunction, new string[] { "AFF", "SFN" }))
                {
                }
                // Sets the trans-log tag: IVEH for AFF, the micro-payment tag for SHP, and a
                // single space for any other function.
                string table = " ";
                int sessionNbr = irpSessionContext.getSessionNbr();
                // Every function except AFF gets a new session number and a transaction id of 0.
                // AFF keeps the session number already on the context.
                if (!StringUtil.equalsIgnoreCase(irpFunction, "AFF"))
                {
                    sessionNbr = this._sessionNbrDao.getNewSessionNbr();
                    irpSessionContext.setTransectionId(0);

                    if (StringUtil.equalsIgnoreCase(irpFunction, "SHP"))
                    {
                        table = GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS;
                    }
                }
                else
                {
                    table = "IVEH";
                }
                // The session and supplement numbers are written back to the context.
                // transferVehicleToNewSupplement reads the supplement number from there.
                irpSessionContext.setSessionNbr(sessionNbr);
                // The supplement number is allocated per account, fleet and expiry before the row
                // is built.
                short suppNbr = this._supplementDao.getNewSupplementNbr(accountNbr, fleetNbr, fleetExpYr, fleetExpMonth);
                irpSessionContext.setSupplementNbr(suppNbr);
                SupplementDto supplementDto = new SupplementDto();
                supplementDto.setAccountNbr(accountNbr);
                supplementDto.setFltNbr(fleetNbr);
                supplementDto.setFltExpCcYy(fleetExpYr);
                supplementDto.setFltExpMm(fleetExpMonth);
                supplementDto.setSuppNbr(suppNbr);
                // The mailing method is moved from the context to the supplement, and the context
                // value is cleared so it is used only once.
                supplementDto.MailF = irpSessionContext.MailingMethodF;
                irpSessionContext.MailingMethodF = string.Empty;
                supplementDto.setSuppTypeInd(irpFunction);
                supplementDto.setSuppEffDate(suffEffDt);
                // New supplements start in state "O". transferVehicleToNewSupplement changes the
                // state only when it is "I".
                supplementDto.setSuppStateInd("O");
                supplementDto.setSessionNbr(sessionNbr);
                // Only AVE with the action VEHICLE REINSTATEMENT marks NonUseF with the
                // reinstatement constant. All other supplements get an empty value.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "AVE") && StringUtil.equalsIgnoreCase(irpSessionContext.Action, "VEHICLE REINSTATEMENT"))
                {
                    supplementDto.NonUseF = Constants.Reinstatement;
                }
                else
                {
                    supplementDto.NonUseF = string.Empty;
                }
                supplementDto.setCreateTS(System.DateTime.Now);
                string userId = ((BaseSessionContext)irpSessionContext).getUserId();
                supplementDto.setCreateUserId(userId);
                supplementDto.setLastUpdUserId(userId);
                supplementDto.setLastUpdTs(System.DateTime.Now);
                supplementDto.OfficeId = irpSessionContext.OfficeId;
                // Optional text fields are given a single space and the adjustment amount zero.
                supplementDto.setRadio(" ");
                supplementDto.setManualAdjAmt(0.0m);
                supplementDto.setManualAdjReason(" ");
                supplementDto.setFeesOverrideReason(" ");
                supplementDto.setShipChk(" ");
                supplementDto.setInvoiceNbrInd(0);
                supplementDto.setAPPEAL_F(" ");
                supplementDto.setRplFeeOverF(" ");
                supplementDto.PenaltyOverF = " ";
                supplementDto.OfficeId = irpSessionContext.OfficeId;
                // The fleet's current type and commodity class are stored as the supplement's old
                // values. The fleet must exist for this to work.
                FleetDto fleetDto = this._fleetDao.fetchFleet(accountNbr, fleetNbr, fleetExpYr, fleetExpMonth);
                supplementDto.setOldCarrierTypeInd(fleetDto.getFltType());
                supplementDto.setOldCommdtClassInd(fleetDto.getCommodityClass());
                supplementDto.setPaymentOption(" ");
                supplementDto.PickupLocation = "";
                supplementDto.ElecDeliveryType = "";
                supplementDto.QuatPaymF = "N";
                supplementDto.PwrAttorneyF = "N";
                supplementDto.CabCardF = "N";
                supplementDto.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                supplementDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                supplementDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                _supplementDao.insertSupplement(supplementDto);
                // AFF writes no trans-log entry here and no session activity below. The trans-log
                // entry uses the table tag chosen above.
                if (!StringUtil.equalsIgnoreCase(irpFunction, "AFF"))
                {
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_SUP, "I", "A", table, supplementDto.getString());
                }
                if (Constants.isSupplementlockingAllowed && !StringUtil.equalsIgnoreCase(irpFunction, "AFF"))
                {
                    _iMcsSessionActivityCommandService.addSessionActivityForSupplement(supplementDto, irpSessionContext, 0);
                }
                ActivityLog activityLog = this._activityLog;
                // An external session also gets a web-process row with status INP. Its service
                // location is the office for base jurisdiction ID and the fleet's location
                // otherwise.
                if (!((BaseSessionContext)irpSessionContext).IsInternal)
                {
                    McsIrWebProcessDto mcsIrWebProcessDto = new McsIrWebProcessDto();
                    DateTime nowTime = System.DateTime.Now;
                    if (!((BaseSessionContext)irpSessionContext).IsInternal)
                    {
                        mcsIrWebProcessDto.AccountNbr = supplementDto.getAccountNbr();
                        mcsIrWebProcessDto.FlNbr = supplementDto.getFltNbr();
                        mcsIrWebProcessDto.FlExpCcyy = supplementDto.getFltExpCcYy();
                        mcsIrWebProcessDto.FlExpMm = supplementDto.getFltExpMm();
                        mcsIrWebProcessDto.SupNbr = supplementDto.getSuppNbr();
                        mcsIrWebProcessDto.SubmittedDt = nowTime;
                        mcsIrWebProcessDto.WebUserid = ((BaseSessionContext)irpSessionContext).getUserId();
                        mcsIrWebProcessDto.McsComment = " ";
                        mcsIrWebProcessDto.Imagefile = " ";
                        mcsIrWebProcessDto.LastUpdTs = nowTime;
                        mcsIrWebProcessDto.CreateTs = nowTime;
                        mcsIrWebProcessDto.StatusInd = "INP";
                        mcsIrWebProcessDto.SupTypeInd = irpSessionContext.getIrpFunction();
                        mcsIrWebProcessDto.AppTypeInd = irpSessionContext.IsTrailerFleet ? Utility.Standard.Util.Constants.CMV_FLEET_TYPES.RESTRICTED : Utility.Standard.Util.Constants.CMV_FLEET_TYPES.IRP;
                        mcsIrWebProcessDto.SrvcLocation = StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") ? irpSessionContext.OfficeId : fleetDto.SrvcLocation;
                        mcsIrWebProcessDto.OfficeId = irpSessionContext.getOfficeId();
                        mcsIrWebProcessDto.LastUpdUserid = ((BaseSessionContext)irpSessionContext).getUserId();
                        this._mcsIrWebProcessDao.insertMcsIrWebProcessDto(mcsIrWebProcessDto);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_WEB_PROCESS, "I", "A", table, mcsIrWebProcessDto.getString());
                        // Inside this block the session is never internal, so the activity code
                        // always comes out as EXT_SUBMIT.
                        activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), userId, irpSessionContext.getOfficeId(), ((BaseSessionContext)irpSessionContext).getWorkstationId(), remoteAddr, ((BaseSessionContext)irpSessionContext).IsInternal ? "INT_SUBMIT" : "EXT_SUBMIT", mcsIrWebProcessDto.AccountNbr, mcsIrWebProcessDto.FlNbr, mcsIrWebProcessDto.FlExpCcyy, mcsIrWebProcessDto.FlExpMm, mcsIrWebProcessDto.SupNbr, mcsIrWebProcessDto.Uid1, mcsIrWebProcessDto.StatusInd, irpSessionContext);
                    }
                }
                // Every function except AFF also logs the SUP_ activity code with the new
                // supplement number.
                if (!StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AFF"))
                    activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), userId, irpSessionContext.getOfficeId(), ((BaseSessionContext)irpSessionContext).getWorkstationId(), remoteAddr, activityType, accountNbr, fleetNbr, fleetExpYr, fleetExpMonth, suppNbr, 0, "", irpSessionContext);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleSupplementCommandSevice.newSupplement() while inserting Supplement : " + ex);
                throw new Exception("Exception at VehicleSupplementCommandSevice.newSupplement() while inserting Supplement : " + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("exiting VehicleSupplementCommandSevice.newSupplement()");
        }

        /// <summary>
        /// Returns a weight for one weight group. A nonzero selected weight comes first, then the
        /// group's maximum gross weight, and 0 when neither row exists.
        /// </summary>
        public int getGVW(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int weightGroupNbr, string baseJuris)
        {
            logger.debug("Entering VehicleSupplementCommandSevice.getGVW()");
            int gvw = 0;
            try
            { 
                WeightGroupDto weightGroupDto = this._weightGroupDao.fetchWeightGroup(accountNbr, fltNbr, weightGroupNbr, fltExpYear, fltExpMonth, supNbr);
                WeightDto weightSelectionDto = this._weightGroupSelectionDao.fetchWeightGroupSelection(accountNbr, fltNbr, weightGroupNbr, baseJuris, fltExpYear, fltExpMonth, supNbr);
                // Base jurisdictions with country code CA use the kilogram fields, and all others
                // use WgtQ and MaxGrossWgtQ. For example, a selection of 0 kg and a group maximum
                // of 36000 kg give 36000.
                if (Constants.AppUtil.getCountryCode(baseJuris) == "CA")
                {
                    
                    if(weightSelectionDto!=null && weightSelectionDto.WgtKgs!=0)
                    {
                        gvw = weightSelectionDto.WgtKgs;
                    }
                    else
                    {
                        if (weightGroupDto != null)
                        {
                            gvw = weightGroupDto.MaxGrossWgtKgs;
                        }
                    }

                   
                }
                else
                {
                    if (weightSelectionDto != null && weightSelectionDto.getWgtQ() != 0)
                    {
                        gvw = weightSelectionDto.getWgtQ();
                    }
                    else
                    {
                        if (weightGroupDto != null)
                        {
                            gvw = weightGroupDto.getMaxGrossWgtQ();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleSupplementCommandSevice.getGVW():" + ex.Message, ex);
                throw new Exception("Exception at VehicleSupplementCommandSevice.getGVW():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting VehicleSupplementCommandSevice.getGVW()");
            return gvw;
        }
        /// <summary>
        /// Sends a GetPlateAttachEnquiryInfo request through the UIC connector for one vehicle. The
        /// reply sets CcPermnentF on the registrant that the caller inserts next.
        /// </summary>
        public void CallE12Inquiry(RegistrantDto registrantDto, VehicleDto vehicleDto, SessionContext webContext)
        {
            // The registrant's weight group supplies the maximum gross weight in kilograms for the
            // request, and the fleet supplies the RIN.
            WeightGroupDto weightGroupDto = this._weightGroupDao.fetchWeightGroup(webContext.AccountNumber, webContext.FleetNumber, Convert.ToInt32(registrantDto.WeightGroupNo), webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            FleetDto fleetDto = this._fleetDao.fetchFleet(StringUtil.ConvertToInt(webContext.AccountNumber), StringUtil.ConvertToShort(webContext.FleetNumber), StringUtil.ConvertToShort(webContext.FleetExpCcYy), StringUtil.ConvertToShort(webContext.FleetExpMm));
            // The request asks about a new plate with an empty plate number, keyed by the
            // vehicle's system VIN from PhoenixVehId.
            LcsVehicleDto lcsDto = new LcsVehicleDto()
            {
                SystemVin = Convert.ToInt32(vehicleDto.PhoenixVehId),

                LcsPlateInfo = new LcsPlateDto()
                {
                    NewPlateInd = "Y",
                    Plate = string.Empty,
                    RgwNum = weightGroupDto.MaxGrossWgtKgs.ToString(),
                    Rin = fleetDto.FlFleetRin
                }
            };

            AppErrors _appErrors = new AppErrors();
            LcsVehicleDto _lcsVehicleDto = new LcsVehicleDto();

            UICInput uicInput = null;
            UICOutput uicOutput = null;
            GetPlateAttachEnquiryInfoRequest getPlateAttachEnquiryDataRequest = new GetPlateAttachEnquiryInfoRequest()
            {
                lcsVehicleInfo = lcsDto,
                appErrors = _appErrors,
                mainFrameUserId = webContext.MainFrameUserId
            };
            uicInput = new UICInput()
            {
                ParameterDto = getPlateAttachEnquiryDataRequest,
                InterfaceName = "VELLENOService",
                UNAME = ((BaseSessionContext)webContext).UserId,
                OperationName = "GetPlateAttachEnquiryInfo"
            };
            // When the connector returns null, CcPermnentF is left as it was.
            uicOutput = this._iUICConnectorQueryService.execute(uicInput, webContext);
            if (uicOutput != null)
            {
                // Errors or messages from the reply are gathered into the local _appErrors object
                // only.
                if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                {
                    _appErrors.addAppErrors(uicOutput.AppErrors);
                }
                else if (Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null)
                {
                    _appErrors.addAppErrors(uicOutput.AppErrors);
                }
                // A reply whose VICNRequiredInd is "Y" (compared without case) stores that value.
                // Any other reply, or a reply with no response dto, stores "N".
                if (uicOutput.ResponseDto != null)
                {
                    _lcsVehicleDto = (LcsVehicleDto)uicOutput.ResponseDto;
                    if (StringUtil.equalsIgnoreCase(_lcsVehicleDto.VICNRequiredInd, "Y"))
                    {
                        registrantDto.CcPermnentF = _lcsVehicleDto.VICNRequiredInd;
                        if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AVE", "AAC", "AFL" }))
                        {
                           
                        }
                    }
                    else
                        registrantDto.CcPermnentF = "N";
                }
                else
                {
                    registrantDto.CcPermnentF = "N";
                }
            }

        }
               
    }
}
