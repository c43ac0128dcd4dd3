/*
 * Writes fleet data for error correction. Most methods pass fleet, fleet history, fleet address or
 * correction-fleet rows to a single DAO, while the transactional updateFleet overload rewrites a
 * fleet together with its addresses and logs. That overload reads the current fleet and its three
 * addresses, inserts a new address row only where the submitted one is new or differs, and updates
 * the fleet. It then records before and after images in the transaction log and adds an activity
 * entry. For the CFF and CFN functions it also moves vehicles to a new supplement when the
 * session's supplement has none. Each public method with a body logs failures at fatal level and
 * rethrows them as an Exception carrying the original as its InnerException.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    /// <summary>
    /// Built with its DAOs, loggers, and the vehicle query and supplement command services, and
    /// keeps no mutable state of its own beyond them.
    /// </summary>
    public class ErrorCorrectionFleetCommandService : IErrorCorrectionFleetCommandService
    {
        private readonly FleetDao _fleetDao = null;
        private readonly FleetHistDao _fleetHistDao = null;
        private readonly AddressDao _addressDao = null;
        private readonly CorrectionOriginalFleetDao _correctionOriginalFleetDao = null;
        private readonly CorrectionFleetDao _correctionFleetDao = null;
        private readonly FleetVehicleDao _fleetVehicleDao = null;
        private readonly VehicleDao _vehicleDao = null;
        private readonly SupplementDao _supplementDao;
        private readonly TempFormDataDao _tempFormDataDao;
        private readonly IrpTransLog _irpTransLog;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly ISupplementCommandService _iSupplementCommandService;
        private readonly TransLog _transLog;
        private readonly ActivityLog _activityLog;

        /// <summary>
        /// An instance field rather than a static one, so each service instance creates its own
        /// logger.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ErrorCorrectionFleetCommandService));

        /// <summary>
        /// Assigns each argument to its readonly field unchanged and without null checks.
        /// </summary>
        public ErrorCorrectionFleetCommandService(
            FleetDao fleetDao, FleetHistDao fleetHistDao, FleetVehicleDao fleetVehicleDao, AddressDao addressDao, IrpTransLog irpTransLog,
            SupplementDao supplementDao, TempFormDataDao tempFormDataDao, VehicleDao vehicleDao,
            CorrectionFleetDao correctionFleetDao, CorrectionOriginalFleetDao correctionOriginalFleetDao,
            IVehicleQueryService iVehicleQueryService, ISupplementCommandService iSupplementCommandService, TransLog transLog, ActivityLog activityLog)
        {
            _transLog = transLog;
            _activityLog = activityLog;
            _iVehicleQueryService = iVehicleQueryService;
            _iSupplementCommandService = iSupplementCommandService;
            _irpTransLog = irpTransLog;
            this._fleetDao = fleetDao;
            this._fleetHistDao = fleetHistDao;
            this._addressDao = addressDao;
            _tempFormDataDao = tempFormDataDao;
            _supplementDao = supplementDao;
            this._correctionOriginalFleetDao = correctionOriginalFleetDao;
            this._correctionFleetDao = correctionFleetDao;
            this._fleetVehicleDao = fleetVehicleDao;
            this._vehicleDao = vehicleDao;
        }


        /// <summary>
        /// Inserts the fleet row exactly as given, and stamps no timestamp, user or office here,
        /// unlike the transactional updateFleet overload.
        /// </summary>
        public void addFleet(FleetDto fltdto)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.addFleet()");
            try
            {
                this._fleetDao.insertFleet(fltdto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while inserting ErrorCorrectionFleetQueryService.addFleet() from database.", ex);
                throw new Exception("Exception while inserting ErrorCorrectionFleetQueryService.addFleet() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionFleetQueryService.addFleet()");
        }

        /// <summary>
        /// Single-argument overload that updates the fleet row with no transaction scope, no
        /// address handling and no before or after images in the transaction log.
        /// </summary>
        public void updateFleet(FleetDto ftDto)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.updateFleet()");
            try
            {
                this._fleetDao.updateFleet(ftDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Updating ErrorCorrectionFleetQueryService.updateFleet() from database.", ex);
                throw new Exception("Exception while Updating ErrorCorrectionFleetQueryService.updateFleet() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionFleetQueryService.updateFleet()");
        }

        /// <summary>
        /// Hands the history dto to the history DAO's setFleetHist, and the DAO decides what gets
        /// written.
        /// </summary>
        public void setFleetHist(FleetHistDto fleetHistDto)
        {
            logger.debug("entering ErrorCorrectionFleetQueryService.setFleetHist()");
            try
            {
                this._fleetHistDao.setFleetHist(fleetHistDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.setFleetHist() from database.", ex);
                throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.setFleetHist() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionFleetQueryService.setFleetHist()");
        }

        public void deleteFleetAddress(int accountNbr, short fleetNo, String addType, DateTime serviceTs)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.deleteFleetAddress()");
            try
            {
                // Always passes the IRP application code from EntClientDto, so only the fleet's
                // IRP address of the given type and service timestamp is targeted.
                _addressDao.deleteFleetAddress(accountNbr, fleetNo, EntClientDto.APP_IRP, addType, serviceTs);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while deleting ErrorCorrectionFleetQueryService.deleteFleetAddress() from database.", ex);
                throw new Exception("Exception while deleting ErrorCorrectionFleetQueryService.deleteFleetAddress() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionFleetQueryService.deleteFleetAddress()");
        }

        /// <summary>
        /// Addresses are never updated in place here: a changed address becomes a new row with a
        /// fresh uid and the current service timestamp, and the existing row is left as it is.
        /// </summary>
        public void updateFleet(SessionContext irpSessionContext, FleetDto fleetDto, AddressDto phyAddr, AddressDto mailAddr, AddressDto shipAddr, String remoteAddr)
        {
            FleetDto oldFleet = new FleetDto();
            DateTime dateTime;
            // ReadCommitted isolation, with a timeout built as TimeSpan(hours 0, minutes, seconds
            // 0), so a TransactionTimeout setting of 5 gives five minutes.
            var txOptions = new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0) };
            try
            {
                // Required joins an ambient transaction if the caller has one and otherwise starts
                // one; if anything throws before Complete, the scope is disposed uncompleted and
                // none of the work enlisted in it commits.
                using (var tsWrite = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    // Captured once, so the inserted addresses, the fleet row and the vehicle
                    // transfer all share the same timestamp.
                    dateTime = System.DateTime.Now;
                    var irpTransLog = _irpTransLog;

                    // Read before the update so the transaction log can record the fleet as it
                    // was; moving this below updateFleet would log the new values as the before
                    // image.
                    oldFleet = _fleetDao.fetchFleet(fleetDto.getAccountNbr(), fleetDto.getFleetNbr(), fleetDto.getFltExpYear(), fleetDto.getFltExpMonth());
                    AddressDto oldPhysAddr = new AddressDto();
                    AddressDto oldMailAddr = new AddressDto();
                    AddressDto oldShipAddr = new AddressDto();
                    // The current address of each type for this fleet and expiry year, with "P"
                    // read into the physical, "M" into the mailing and "S" into the shipping
                    // variable.
                    oldPhysAddr = _addressDao.getAddress(fleetDto.getAccountNbr(), "P", EntClientDto.APP_IRP, fleetDto.getFleetNbr(), fleetDto.getFltExpYear());
                    oldMailAddr = _addressDao.getAddress(fleetDto.getAccountNbr(), "M", EntClientDto.APP_IRP, fleetDto.getFleetNbr(), fleetDto.getFltExpYear());
                    oldShipAddr = _addressDao.getAddress(fleetDto.getAccountNbr(), "S", EntClientDto.APP_IRP, fleetDto.getFleetNbr(), fleetDto.getFltExpYear());

                    // Inserts a physical address when one is submitted and either no current one
                    // exists or any of Line1, Line2, CityCd, CityDesc, CountyCode, JUR or ZIP
                    // differs after trimming, while a null phyAddr never inserts. Example: current
                    // Line1 "5 Oak St" against submitted "5 Oak St  ", with all else equal,
                    // compare equal after Trim, so no row is written. Every compared field on both
                    // sides is trimmed, so none may be null.
                    if (!(phyAddr == null || oldPhysAddr == null || ((phyAddr.Line1.Trim().Equals(oldPhysAddr.Line1.Trim())) && (phyAddr.Line2.Trim().Equals(oldPhysAddr.Line2.Trim())) && (phyAddr.CityCd.Trim().Equals(oldPhysAddr.CityCd.Trim())) && (phyAddr.CityDesc.Trim().Equals(oldPhysAddr.CityDesc.Trim()))
                           && (phyAddr.CountyCode.Trim().Equals(oldPhysAddr.CountyCode.Trim())) && (phyAddr.JUR.Trim().Equals(oldPhysAddr.JUR.Trim())) && (phyAddr.ZIP.Trim().Equals(oldPhysAddr.ZIP.Trim()))))
                        || ((!(phyAddr == null)) && oldPhysAddr == null))
                    {
                        phyAddr.ServiceTs = dateTime;
                        phyAddr.LastUpdTs = dateTime;
                        phyAddr.OfficeId = irpSessionContext.OfficeId;
                        phyAddr.Country = "US";
                        // Uid1 is fetched from the address DAO for each inserted row, so the new
                        // row gets its own key.
                        phyAddr.Uid1 = _addressDao.getNewAddressUid1();

                        _addressDao.insertAddress(phyAddr);
                        // Logs the insert as an after image ("A") of the new address row, with no
                        // before image because no existing row is changed.
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_ADDRESS, "I", "A", "", phyAddr.getString());
                    }

                    // A mailing address is inserted only when submitted with a non-blank Line1,
                    // and then only if there is no current address, the current one has a null
                    // Line1, or any of the seven fields differs after trimming. The null-Line1
                    // test short-circuits ahead of the comparison, so Trim is never called on a
                    // missing current Line1. Example: a submitted blank Line1 writes nothing even
                    // when the current address differs.
                    if (!(mailAddr == null || StringUtil.isBlank(mailAddr.Line1)) && (!(mailAddr == null || (oldMailAddr != null && oldMailAddr.Line1 != null)) || ((!(mailAddr == null || oldMailAddr == null)) &&
                      (!(mailAddr.Line1.Trim().Equals(oldMailAddr.Line1.Trim()) && mailAddr.Line2.Trim().Equals(oldMailAddr.Line2.Trim()) && mailAddr.CityCd.Trim().Equals(oldMailAddr.CityCd.Trim()) && mailAddr.CityDesc.Trim().Equals(oldMailAddr.CityDesc.Trim()) &&
                        mailAddr.CountyCode.Trim().Equals(oldMailAddr.CountyCode.Trim()) && mailAddr.JUR.Trim().Equals(oldMailAddr.JUR.Trim())) || !mailAddr.ZIP.Trim().Equals(oldMailAddr.ZIP.Trim())))))
                    {
                        mailAddr.ServiceTs = dateTime;
                        mailAddr.LastUpdTs = dateTime;
                        mailAddr.OfficeId = irpSessionContext.OfficeId;
                        mailAddr.Country = "US";
                        mailAddr.Uid1 = _addressDao.getNewAddressUid1();

                        _addressDao.insertAddress(mailAddr);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_ADDRESS, "I", "A", "", mailAddr.getString());

                    }

                    // The shipping address follows the same insert rule as the mailing address
                    // above, tested against the current shipping address.
                    if (!(shipAddr == null || StringUtil.isBlank(shipAddr.Line1)) && (!(shipAddr == null || (oldShipAddr != null && oldShipAddr.Line1 != null)) || ((!(shipAddr == null || oldShipAddr == null)) &&
                       (!(shipAddr.Line1.Trim().Equals(oldShipAddr.Line1.Trim()) && shipAddr.Line2.Trim().Equals(oldShipAddr.Line2.Trim()) && shipAddr.CityCd.Trim().Equals(oldShipAddr.CityCd.Trim()) && shipAddr.CityDesc.Trim().Equals(oldShipAddr.CityDesc.Trim()) &&
                             shipAddr.CountyCode.Trim().Equals(oldShipAddr.CountyCode.Trim()) && shipAddr.JUR.Trim().Equals(oldShipAddr.JUR.Trim())) || !shipAddr.ZIP.Trim().Equals(oldShipAddr.ZIP.Trim())))))
                    {
                        shipAddr.ServiceTs = dateTime;
                        shipAddr.LastUpdTs = dateTime;
                        shipAddr.OfficeId = irpSessionContext.OfficeId;
                        shipAddr.Country = "US";
                        shipAddr.Uid1 = _addressDao.getNewAddressUid1();

                        _addressDao.insertAddress(shipAddr);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_ADDRESS, "I", "A", "", shipAddr.getString());
                    }

                    // Stamps the fleet with the shared timestamp and the session's user and office
                    // before the write, so these values also appear in the after image logged
                    // below.
                    fleetDto.LastUpdTs = dateTime;
                    fleetDto.UserId = irpSessionContext.UserId;
                    fleetDto.OfficeId = irpSessionContext.OfficeId;

                    _fleetDao.updateFleet(fleetDto);
                    // The before ("B") image from the earlier read and then the after ("A") image
                    // of the fleet row go into the transaction log under the session's transaction
                    // id.
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId, DBTablesNames.MCS_IR_FL, "U", "B", "", oldFleet.getString());
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId, DBTablesNames.MCS_IR_FL, "U", "A", "", fleetDto.getString());

                    // The activity entry's app type depends on whether the session fleet is
                    // intrastate, and it identifies the fleet by the dto's account, number and
                    // expiry.
                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.getOfficeId(),
                        irpSessionContext.getWorkstationId(), remoteAddr, "UPDATE FLEET",
                                        fleetDto.AccountNbr, fleetDto.getFleetNbr(), fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(),
                                        irpSessionContext);

                    VehicleSupplementDto[] vs = null;
                    var vsQuery = _iVehicleQueryService;
                    // Vehicles are looked up by the session's account, fleet, expiry and
                    // supplement number rather than the dto's keys, so the result depends on the
                    // session pointing at the fleet being edited.
                    vs = vsQuery.fetchVehicleSuppDetails(irpSessionContext.getAccountNumber(),
                                                             irpSessionContext.getFleetNumber(),
                                                             irpSessionContext.getFleetExpCcYy(),
                                                             irpSessionContext.getFleetExpMm(),
                                                             irpSessionContext.getSupplementNbr());

                    // The IRP function is compared ignoring case; for any other function the test
                    // stops before vs.Length is read, but for CFF or CFN vs has to be non-null.
                    // Vehicles are transferred only when the current supplement returned none.
                    if ((StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "CFF")
                                || StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "CFN")) && vs.Length == 0)
                    {
                        var supCmdSrv = _iSupplementCommandService;
                        // The history passed along is built from the fleet as read before the
                        // update, and its service timestamp comes from a fresh DateTime.Now rather
                        // than the shared dateTime.
                        supCmdSrv.transferAllVehicleToNewSupplement(irpSessionContext, fleetDto, convertToFleetHistDto(oldFleet, System.DateTime.Now), dateTime);
                    }

                    // Marks the scope complete, so its work can commit when the scope is disposed
                    // on leaving the using block.
                    tsWrite.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ErrorCorrectionFleetQueryService.updateFleet() " + ex);
                // By the time this runs the scope has already been disposed uncompleted, so the
                // caller gets the message plus the original as InnerException, and nothing from
                // this update has committed.
                throw new Exception("Exception in ErrorCorrectionFleetQueryService.updateFleet() " + ex.Message, ex);
            }
            finally { }

        }

        public void insertFleet4Renewal(SessionContext irpSessionContext, FleetDto fleetDto, AddressDto phyAddr, AddressDto mailAddr, AddressDto shipAddr, AddressDto oneTimeMailingAddr, String remoteAddr){}


        /// <summary>
        /// Writes the correction-fleet row found by the session's account, fleet, expiry year and
        /// month and correction uid: when no such row exists the dto is inserted, and otherwise it
        /// is updated.
        /// </summary>
        public void insertToCorrectionFl(CorrectionFleetDto correctionFleetDto, SessionContext irpSessionContext, List<CommentDtoVO> commentList)
        {
            logger.debug("Entered ErrorCorrectionFleetQueryService.insertToCorrectionFl()");
            TransLog transLog = _transLog;

            try
            {
                int accountNo = irpSessionContext.getAccountNumber();
                short fleetNo = irpSessionContext.getFleetNumber();
                short expYear = irpSessionContext.getFleetExpCcYy();
                short expMonth = irpSessionContext.getFleetExpMm();
                short supNbr = irpSessionContext.getSupplementNbr();
                long transId = irpSessionContext.getTransectionId();

                int correctionUid = irpSessionContext.getCorUid();
                long sessNbr = irpSessionContext.getSessionNbr();

                CorrectionFleetDto fetchedflDto = _correctionFleetDao.getCorrFlDetails(accountNo, fleetNo, expYear, expMonth, correctionUid);

                // A null result means no correction-fleet row exists yet for that key and
                // correction uid.
                if (fetchedflDto == null)
                {
                    this._correctionFleetDao.insert(correctionFleetDto);
                }
                else if (fetchedflDto != null && StringUtil.equalsIgnoreCase(correctionFleetDto.getFltType(), fetchedflDto.getFltType()) && StringUtil.equalsIgnoreCase(correctionFleetDto.getCommodityClass(), fetchedflDto.getCommodityClass()))
                {
                    this._correctionFleetDao.update(correctionFleetDto);

                }
                else
                {
                    this._correctionFleetDao.update(correctionFleetDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.insertToCorrectionFl() - ", ex);
                throw new Exception("Exception in ErrorCorrectionFleetQueryService.insertToCorrectionFl() -" + ex.Message, ex);
            }
            finally
            {

            }

            logger.debug("Entered ErrorCorrectionFleetQueryService.insertToCorrectionFl()");
        }

        /// <summary>
        /// Updates the correction-fleet row directly with no existence check, while
        /// insertToCorrectionFl is the path that inserts the row when it is missing.
        /// </summary>
        public void updateCorrectionFl(CorrectionFleetDto fleetDto)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.updateCorrectionFl()");
            try
            {
                this._correctionFleetDao.update(fleetDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Updating ErrorCorrectionFleetQueryService.updateCorrectionFl() from database.", ex);
                throw new Exception("Exception while Updating ErrorCorrectionFleetQueryService.updateCorrectionFl() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionFleetQueryService.updateCorrectionFl()");
        }

        /// <summary>
        /// Copies the fleet into a history dto and stamps the given service timestamp. Most string
        /// fields are trimmed, so each of them must be non-null, while BondHolder, IftaMileage,
        /// Extension and EmailId are null-checked first.
        /// </summary>
        private FleetHistDto convertToFleetHistDto(FleetDto fleetDto, DateTime fltServiceTs)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.convertToFleetHistDto()");

            FleetHistDto fleethistData = new FleetHistDto();
            try
            {
                fleethistData.setAccountNumber(fleetDto.getAccountNbr());
                fleethistData.setFleetNumber(fleetDto.getFleetNbr());
                fleethistData.setFltExpYear(fleetDto.getFltExpYear());
                fleethistData.setFltExpMonth(fleetDto.getFltExpMonth());
                fleethistData.setFleetEffectiveDate(fleetDto.getFltEffDate());
                fleethistData.setFltExpDay(fleetDto.getFltExpDay());
                fleethistData.setFleetType(fleetDto.getFltType());
                fleethistData.setCommodityClass(fleetDto.getCommodityClass().Trim());
                fleethistData.setDba(fleetDto.getDba().Trim());
                fleethistData.setFleetStatus(fleetDto.getFltStatus().Trim());
                fleethistData.setStatusEffectiveDate(fleetDto.getFltStEffDate());
                // Only a trimmed, exact "Y" counts, so null, "N" or a lower-case "y" all become
                // "N"; IftaMileage below uses the same rule.
                if (fleetDto.getBondHolder() != null && fleetDto.getBondHolder().Trim().Equals("Y"))
                {
                    fleethistData.setBondHolder("Y");
                }
                else
                {
                    fleethistData.setBondHolder("N");
                }
                fleethistData.setNextYearBondF(fleetDto.getNextYearBondF().Trim());
                fleethistData.setWyIntraStF(fleetDto.getWyIntraStF().Trim());
                if (fleetDto.getIftaMileage() != null && fleetDto.getIftaMileage().Trim().Equals("Y"))
                {
                    fleethistData.setIftaMileage("Y");
                }
                else
                {
                    fleethistData.setIftaMileage("N");
                }
                fleethistData.setAllocatedFltF(fleetDto.getAllocatedFltF().Trim());
                fleethistData.setContactPerson(fleetDto.getContactPerson().Trim());
                fleethistData.setPhoneNumber(fleetDto.getPhNbr().Trim());
                // A null or "0" extension is blanked: " 0 " trims to "0" and becomes "", while "12
                // " becomes "12".
                if (fleetDto.getExtension() != null && !fleetDto.getExtension().Trim().Equals("0"))
                    fleethistData.setExtension(fleetDto.getExtension().Trim());
                else
                    fleethistData.setExtension("");
                fleethistData.setFaxNumber(fleetDto.getFaxNbr().Trim());
                fleethistData.setDbaAcronym(fleetDto.getDbaAcronym().Trim());
                fleethistData.setComment(fleetDto.getComment());
                fleethistData.setUsdotNumber(fleetDto.getUsdotNbr());
                fleethistData.setTinNumber(fleetDto.getTinNbr());
                fleethistData.setTinType(fleetDto.getTinType().Trim());
                fleethistData.setRegistrationName(fleetDto.getRegistrationName().Trim());
                fleethistData.setRegAcronym(fleetDto.getRegAcronym().Trim());
                fleethistData.setRenewalRecvD(fleetDto.getRenewalRecvDate());
                fleethistData.setEFillerF(fleetDto.getEFillerF().Trim());
                fleethistData.setGraceD(fleetDto.getNoQuartPaymentDt());
                // A null or all-space email becomes an empty string.
                if (fleetDto.getEmailId() != null && !fleetDto.getEmailId().Trim().Equals(""))
                {
                    fleethistData.setEmailAddress(fleetDto.getEmailId().Trim());
                }
                else
                {
                    fleethistData.setEmailAddress("");
                }
                fleethistData.setLastUpdTs(fleetDto.getLastUpTs());
                fleethistData.setUserId(fleetDto.getUserId().Trim());
                // The service timestamp comes from the caller, not from any timestamp on the fleet
                // dto.
                fleethistData.setFleetServiseTs(fltServiceTs);
            }
            catch (Exception exc)
            {
                // Logged at fatal level here and rethrown, so when called from updateFleet the
                // failure is logged again by that method's own handler.
                logger.fatal("Exception occured in ErrorCorrectionFleetQueryService.convertToFleetHistDto()" + exc);
                throw exc;
            }
            logger.debug("Exiting ErrorCorrectionFleetQueryService.convertToFleetHistDto()");
            return fleethistData;
        }
    }
}
