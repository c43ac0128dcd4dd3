/*
 * Writes fleet data for the IRP service: storing temporary form data, updating a fleet row with an
 * optional override event, and running a fleet renewal. The renewal inserts the fleet through
 * insertFleet inside a ReadCommitted transaction scope, carries the prior year's active vehicles
 * forward and commits. Then, for external users in the "RWC" function only, it clears earlier
 * change notifications for the same fleet and supplement. It then compares the old and new fleet
 * and address records and inserts one notification per kind of change found. Any exception during
 * renewal backs out the session's transaction and is rethrown wrapped.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Transactions;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.Enterprise;
using GenDataLayer.Standard.Dao;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class FleetCommandService : IFleetCommandService
    {
        /// <summary>
        /// Delegates straight to _tempFormDataDao; any failure is logged as fatal and rethrown as a
        /// new Exception whose message carries the original message and whose inner exception is
        /// the original, so callers keep the cause.
        /// </summary>
        public void insertTempData(TempFormDataDto tempDataDto)
        {
            Applogger.debug("Entering FleetServiceImpl.insertTempData()");
            try
            {
                this._tempFormDataDao.insertTempData(tempDataDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while fetching FleetServiceImpl.insertTempData() from database.", e);
                throw new Exception("Exception while fetching FleetServiceImpl.insertTempData() from database." + e.Message, e);
            }
            // Reached only when the insert succeeded, since the catch block always rethrows.
            Applogger.debug("Exiting FleetServiceImpl.insertTempData()");
        }

        /// <summary>
        /// Runs the renewal in two phases. The first is the transactional insert and vehicle
        /// transfer, which commits only if insertFleet reports no errors. The second is the
        /// external-user notification pass, which runs after that scope has closed. Both phases
        /// share one catch that backs the transaction out.
        /// </summary>
        public void insertFleet4Renewal(SessionContext irpSessionContext, FleetDto fleetDto,
            string remoteAddr
            , List<PwrOfAttorneyDto> pwrOfAttorneyDtos, AddressDto physicalAddr, AddressDto mailingAddr,
            AddressDto shippingAddr, AddressDto OneTimeMailingAddr
            , List<CommentDtoVO> commentDtoList
            , List<McsDocumentDto> mcsDocumentDtoList
            , List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList
            , List<McsDocumentDto> vehmcsDocumentDtoList
            , List<McsDocumentRelIrpDto> vehmcsDocumentRelIrpDtoList
            , UsdotAddrChangeDto changeAddrDto, AppErrors errors, McsEventLogDto overrideEventDto, bool isRenewalPeriodChange, string scanDocumentsNowOrLater, string scanVehicleNowOrLater, SessionDocumentVo sessionDocumentVo
            )
        {

            ISupplementCommandService _iSupplementCommandService = this._iSupplementCommandService;
            // Starts empty so the fatal log in the catch can still be built if the failure happens
            // before the DTO is serialized.
            string serializationString = "";
            TransactionOptions to = new TransactionOptions();
            to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds), so the configured TransactionTimeout is read as
            // minutes.
            to.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                // Required joins an ambient transaction when one exists and otherwise starts a new
                // one. Complete is called only at the end of this block, so the early return on
                // errors or any exception disposes the scope without completing it.
                using (TransactionScope irp4RenewalTransactionScope = new TransactionScope(TransactionScopeOption.Required, to))
                {
                    IrpTransLog _irpTransLog = this._irpTransLog;
                    // The serialized fleet is used only in the failure log, to record what data
                    // was being saved.
                    serializationString = SerializationUtil.InvokeMethods(fleetDto);
                    // Passes null where insertFleet takes the one-time mailing address, so renewal
                    // never stores one; the result replaces errors so the check below sees
                    // insertFleet's outcome.
                    errors = insertFleet(irpSessionContext, fleetDto, remoteAddr
                        , pwrOfAttorneyDtos, physicalAddr, mailingAddr, shippingAddr, null
                        , commentDtoList
                        , mcsDocumentDtoList
                        , mcsDocumentRelIrpDtoList
                        , vehmcsDocumentDtoList
                        , vehmcsDocumentRelIrpDtoList
                        , changeAddrDto, errors, overrideEventDto, scanDocumentsNowOrLater, scanVehicleNowOrLater, sessionDocumentVo);

                    // A non-null result means insertFleet found errors; returning here leaves the
                    // scope uncompleted and also skips the notification pass.
                    if (Constants.AppUtil.extractErrors(errors) != null)
                        return;
                    // Looks up the fleet's active vehicles under the previous expiration year and
                    // the same month: a session expiration year of N reads vehicles registered for
                    // year N−1.
                    FleetVehicleDto[] _fleetVehicleDtoList = _fleetVehicleDao.fetchActiveVehicle(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(),
                                                                                                  (short)(irpSessionContext.getFleetExpCcYy() - 1), irpSessionContext.getFleetExpMm());

                    // The transfer is called only when at least one prior-year vehicle exists; a
                    // null or empty array moves nothing.
                    if (_fleetVehicleDtoList != null && _fleetVehicleDtoList.Length > 0)
                    {
                        // Moves those vehicles, with their document lists, into the new
                        // registration year inside the same transaction scope.
                        _iSupplementCommandService.transferVehicleToNewYear(irpSessionContext, fleetDto, vehmcsDocumentDtoList, vehmcsDocumentRelIrpDtoList, sessionDocumentVo);
                    }
                    // Commits the insert and the vehicle transfer together; nothing in the scope
                    // is kept unless this line is reached.
                    irp4RenewalTransactionScope.Complete();
                }

                // Runs outside the closed scope, so these deletes and inserts are not part of the
                // renewal's commit, yet an exception here still reaches the catch and triggers
                // backOut. The block is entered only for non-internal sessions whose IrpFunction
                // equals "RWC", ignoring case.
                if (!irpSessionContext.IsInternal && StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "RWC"))
                {
                    //Delete existing Notification if any for the same Fleet / Supplement / Transaction.
                    int[] mcsIrRwcNotificationUids = _mcsIrRwcNotificationDao.getMcsIrRwcNotificationUid(fleetDto.AccountNbr,
                        fleetDto.FleetNbr, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.SupplementNbr, null);
                    // Child rows are deleted for each parent uid before the parents are removed
                    // below, so no child row is left referring to a deleted notification.
                    foreach (int uid in mcsIrRwcNotificationUids)
                    {
                        _mcsIrRwcNotificationChildDao.deleteMcsIrRwcNotificationChildDtoByUid(uid);
                    }
                    _mcsIrRwcNotificationDao.deleteMcsIrRwcNotificationDtoBySupplement(fleetDto.AccountNbr,
                        fleetDto.FleetNbr, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.SupplementNbr, null);

                    // The old record is read with the session's previous expiration year and
                    // month, and the new one with the current year and month, giving the before
                    // and after views for comparison.
                    FleetDto OldFleetDto = _iFleetQueryService.fetchFleetDto(fleetDto.AccountNbr,
                    fleetDto.FleetNbr, irpSessionContext.OldFleetExpCcYy, irpSessionContext.OldFleetExpMm);

                    FleetDto NewFleetDto = _iFleetQueryService.fetchFleetDto(fleetDto.AccountNbr,
                    fleetDto.FleetNbr, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm);

                    // Filled by GetDtoChangesCount through ref parameters; each counter above zero
                    // yields one notification with its own text.
                    int MCOIStateChangeCnt = 0;
                    int MCOIChangeCnt = 0;
                    int MCPIStateChangeCnt = 0;
                    int MCPIChangeCnt = 0;
                    int InsChangeCnt = 0;

                    // One DTO is reused for every notification insert below; only NotificationTxt
                    // is changed between calls, so all share the same keys, user, workstation and
                    // CreateTs.
                    McsIrRwcNotificationDto mcsIrRwcNotificationDto = new McsIrRwcNotificationDto();
                    mcsIrRwcNotificationDto.AccountNbr = fleetDto.AccountNbr;
                    mcsIrRwcNotificationDto.CreateTs = DateTime.Now;
                    mcsIrRwcNotificationDto.CreateUserid = irpSessionContext.UserId;
                    mcsIrRwcNotificationDto.FlExpCcyy = irpSessionContext.FleetExpCcYy;
                    mcsIrRwcNotificationDto.FlExpMm = irpSessionContext.FleetExpMm;
                    mcsIrRwcNotificationDto.FlNbr = fleetDto.FleetNbr;
                    mcsIrRwcNotificationDto.Module = "FLEET";
                    mcsIrRwcNotificationDto.SupNbr = irpSessionContext.SupplementNbr;
                    mcsIrRwcNotificationDto.WorkstationId = irpSessionContext.WorkstationId;

                    // Compare takes the new record first and the old second; an empty result skips
                    // all fleet and contact notifications and the change log.
                    IList changes = Compare(NewFleetDto, OldFleetDto);

                    if (changes.Count > 0)
                    {

                        GetDtoChangesCount(changes, OldFleetDto,
                        ref MCOIStateChangeCnt, ref MCOIChangeCnt, ref MCPIStateChangeCnt, ref MCPIChangeCnt, ref InsChangeCnt);

                        if (MCOIStateChangeCnt > 0)
                        {
                            //Insert Notification
                            mcsIrRwcNotificationDto.NotificationTxt = "Fleet Details Added.";
                            _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);

                        }
                        if (MCOIChangeCnt > 0)
                        {
                            //Insert Notification
                            mcsIrRwcNotificationDto.NotificationTxt = "Fleet Details Updated.";
                            _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                        }
                        if (MCPIStateChangeCnt > 0)
                        {
                            //Insert Notification
                            mcsIrRwcNotificationDto.NotificationTxt = "Contact Details Added.";
                            _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                        }
                        if (MCPIChangeCnt > 0)
                        {
                            //Insert Notification
                            mcsIrRwcNotificationDto.NotificationTxt = "Contact Details Updated.";
                            _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                        }
                        if (InsChangeCnt > 0)
                        {
                            //Insert Notification
                            mcsIrRwcNotificationDto.NotificationTxt = "Insurance Details Updated.";
                            _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                        }

                        // The joined change list is appended to the format string, so the {0}
                        // placeholder becomes a line break placed before the list.
                        Applogger.info(String.Format("Fleet Info changes by External User. Info changed: {0}"
                            + getCommaSeperatedString(changes), Environment.NewLine));

                    }




                    // The address type letter selects the record, and the texts below show "P" as
                    // physical, "M" as mailing and "S" as shipping. Each type is looked up under
                    // the old and new fleet's account, fleet number and expiration year.
                    AddressDto physicalAddres = _addressDao.getAddress(OldFleetDto.getAccountNbr(),
                        "P", AppType.IRP,
                        OldFleetDto.getFleetNbr(), OldFleetDto.getFltExpYear());
                    AddressDto physicalAddressNew = _addressDao.getAddress(NewFleetDto.getAccountNbr(),
                        "P", AppType.IRP,
                        NewFleetDto.getFleetNbr(), NewFleetDto.getFltExpYear());

                    // Decides the notification for each address type: both present and different
                    // gives "Updated", only the new one present gives "Added", and an old address
                    // with no new one produces nothing.
                    if (physicalAddres != null && physicalAddressNew != null)
                    {
                        IList physicalAddressChanges = Compare(physicalAddressNew, physicalAddres);

                        if (physicalAddressChanges.Count > 0)
                        {
                            //Insert Notification
                            mcsIrRwcNotificationDto.NotificationTxt = "Physical Address Updated.";
                            _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                            Applogger.info(String.Format("Fleet Info changes by External User. Info changed: {0}"
                                + getCommaSeperatedString(physicalAddressChanges), Environment.NewLine));
                        }
                    }
                    else if (physicalAddres == null && physicalAddressNew != null)
                    {
                        //Insert Notification
                        mcsIrRwcNotificationDto.NotificationTxt = "Physical Address Added.";
                        _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                        Applogger.info(String.Format("Physical Address added by External User."));
                    }

                    // Mailing address follows the same old/new lookup and three-way decision as
                    // the physical address.
                    AddressDto MailingAddres = _addressDao.getAddress(OldFleetDto.getAccountNbr(),
                        "M", AppType.IRP,
                        OldFleetDto.getFleetNbr(), OldFleetDto.getFltExpYear());
                    AddressDto MailingAddressNew = _addressDao.getAddress(NewFleetDto.getAccountNbr(),
                    "M", AppType.IRP,
                    NewFleetDto.getFleetNbr(), NewFleetDto.getFltExpYear());

                    if (MailingAddres != null && MailingAddressNew != null)
                    {
                        IList MailingAddressChanges = Compare(MailingAddressNew, MailingAddres);

                        if (MailingAddressChanges.Count > 0)
                        {
                            //Insert Notification
                            mcsIrRwcNotificationDto.NotificationTxt = "Mailing Address Updated.";
                            _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                            Applogger.info(String.Format("Fleet Info changes by External User. Info changed: {0}"
                                + getCommaSeperatedString(MailingAddressChanges), Environment.NewLine));
                        }
                    }
                    else if (MailingAddres == null && MailingAddressNew != null)
                    {
                        //Insert Notification
                        mcsIrRwcNotificationDto.NotificationTxt = "Mailing Address Added.";
                        _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                        Applogger.info(String.Format("Mailling Address added by External User."));
                    }

                    // Shipping address follows the same old/new lookup and three-way decision as
                    // the physical address.
                    AddressDto ShippingAddres = _addressDao.getAddress(OldFleetDto.getAccountNbr(),
                        "S", AppType.IRP,
                        OldFleetDto.getFleetNbr(), OldFleetDto.getFltExpYear());
                    AddressDto ShippingAddressNew = _addressDao.getAddress(NewFleetDto.getAccountNbr(),
                        "S", AppType.IRP,
                        NewFleetDto.getFleetNbr(), NewFleetDto.getFltExpYear());

                    if (ShippingAddres != null && ShippingAddressNew != null)
                    {
                        IList ShippingAddressChanges = Compare(ShippingAddressNew, ShippingAddres);

                        if (ShippingAddressChanges.Count > 0)
                        {
                            //Insert Notification
                            mcsIrRwcNotificationDto.NotificationTxt = "Shipping Address Updated.";
                            _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                            Applogger.info(String.Format("Fleet Info changes by External User. Info changed: {0}"
                                + getCommaSeperatedString(ShippingAddressChanges), Environment.NewLine));
                        }
                    }
                    else if (ShippingAddres == null && ShippingAddressNew != null)
                    {
                        //Insert Notification
                        mcsIrRwcNotificationDto.NotificationTxt = "Shipping Address Added.";
                        _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                        Applogger.info(String.Format("Shipping Address added by External User."));
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the serialized fleet captured earlier, or an empty string if serialization
                // had not run yet.
                Applogger.fatal("Exception in FleetServiceImpl.insertFleet4Renewal() " + e.Message + "-Data : " + serializationString);
                Applogger.info("Backing out because of the exception.");

                // Backs out by the session's transaction id with the base jurisdiction. This runs
                // for failures in either phase, including notification failures after the renewal
                // scope has committed.
                this._iIrpTransLogCommandService.backOut(irpSessionContext.TransectionId,
                    "", irpSessionContext, "", Constants.UtilSettings.BaseJuris, null);
                // Rethrows wrapped with the original as inner exception, so the caller sees the
                // failure after the back-out.
                throw new Exception("FleetServiceImpl.insertFleet4Renewal() : " + e.Message, e);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Updates the fleet row, then writes the override event only when one is given. No
        /// transaction scope is opened here, so the two writes are grouped only if the caller
        /// already holds an ambient transaction.
        /// </summary>
        public void updateFleet(FleetDto ftDto, McsEventLogDto overrideEventDto, SessionContext context)
        {

            Applogger.debug("Entering FleetServiceImpl.updateFleet()");

            try
            {
                _fleetDao.updateFleet(ftDto);
                if (overrideEventDto != null)
                    _iMcsEventLogCommandService.insertMcsEventLogDto(overrideEventDto, context);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Updating FleetServiceImpl.updateFleet() from database.", e);
                throw e;
            }
            finally
            {
            }
            // Reached only on success, because the catch always rethrows.
            Applogger.debug("Exiting FleetServiceImpl.updateFleet()");
        }


    }

}
