/*
 * Updates one IRP fleet and the records stored around it inside a single ReadCommitted transaction
 * scope. Licensing errors come back in AppErrors, and any exception is wrapped and rethrown. The
 * method first compares the stored fleet and its physical and mailing addresses with the incoming
 * values. When they differ, it calls the licensing update interface and records that call in the
 * trans log. It then writes comments, versioned addresses, USDOT address changes, a fleet history
 * row, power of attorney rows and the fleet row, and logs most writes. Later steps add external
 * RWC change notifications, push insurance and cab card changes to registrants and store document
 * relations, changing several session context fields that the caller sees afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class FleetCommandService : IFleetCommandService
    {
        /// <summary>
        /// Returns the AppErrors collected during the call. fleetDto and the address, attorney and
        /// document DTOs may be changed in place before they are written, so the caller sees the
        /// stored keys and timestamps afterwards. remoteAddr is used only for the activity log, and
        /// overrideEventDto is written only when it is not null.
        /// </summary>
        public AppErrors updateFleet(SessionContext irpSessionContext,
            FleetDto fleetDto,
            String remoteAddr,
            List<PwrOfAttorneyDto> pwrOfAttorneyDtos,
            AddressDto physicalAddr,
            AddressDto mailingAddr,
            AddressDto shippingAddr,
            AddressDto oneTimeMailingAddr,
            List<CommentDtoVO> commentList,
            List<McsDocumentDto> mcsDocumentDtoList,
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList,
            List<McsDocumentDto> vehmcsDocumentDtoList,
            List<McsDocumentRelIrpDto> vehmcsDocumentRelIrpDtoList,
            UsdotAddrChangeDto changeAddrDto,
            McsEventLogDto overrideEventDto,
            string scanDocumentsNowOrLater,
            string scanVehicleNowOrLater)
        {
            // Declared outside the transaction scope so the catch block can add it to the fatal
            // log.
            var jsonSerializeString = "";
            // This is the method's only result. It gains entries from messageErrors or from the
            // licensing response, and on a normal finish it may still be empty.
            var appErrors = new AppErrors();
            // Set by the address and identity comparisons below and read only to decide whether
            // the licensing update is sent.
            var isFleetDetailAddressInfoModified = false;
            // The TimeSpan is built as hours, minutes and seconds, so the setting is read as
            // minutes. For example, a value of 5 gives a five-minute limit before the scope
            // aborts.
            var transactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };
            try
            {
                // Required joins an ambient transaction when the caller already has one. In that
                // case Complete at the end only votes to commit and the outer scope decides;
                // otherwise this scope owns the transaction.
                using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    // Every trans log row in this method goes through this writer with the
                    // session's current transaction id. The registrant loop further down replaces
                    // that id per vehicle and does not restore it, so rows written after that loop
                    // carry the last vehicle's service transaction id.
                    var irpTransLog = _irpTransLog;
                    // Holds the non-null incoming addresses in the order physical, mailing,
                    // shipping. It is sent as the address part of the licensing request, so the
                    // shipping address travels with the request even though it never triggers it.
                    var addressDtoList = new List<AddressDto>();
                    // This is the fleet as stored before any write in this call. The identity
                    // comparison below depends on it, and it must not be null.
                    var oldFleetDto = _fleetDao.fetchFleet(fleetDto.getAccountNbr(), fleetDto.getFleetNbr(),
                        fleetDto.getFltExpYear(), fleetDto.getFltExpMonth());

                    if (physicalAddr != null) addressDtoList.Add(physicalAddr);

                    if (mailingAddr != null) addressDtoList.Add(mailingAddr);

                    if (shippingAddr != null) addressDtoList.Add(shippingAddr);

                    var messageErrors = new AppErrors();

                    // Only the physical and mailing addresses feed the licensing-sync decision
                    // below; the shipping address is compared later but never triggers the sync.
                    var phyaddress = _addressDao.getAddress(fleetDto.getAccountNbr(), "P", "I", fleetDto.getFleetNbr(),
                        fleetDto.getFltExpYear());
                    // Read together with the physical address before anything is written, so both
                    // comparisons below see the stored state from the start of the call.
                    var mailaddress = _addressDao.getAddress(fleetDto.getAccountNbr(), "M", "I", fleetDto.getFleetNbr(),
                        fleetDto.getFltExpYear());

                    // A null stored address together with a null incoming address counts as
                    // unchanged; any other null mismatch counts as modified.
                    if (phyaddress != null && physicalAddr != null && !phyaddress.equals(physicalAddr))
                    {
                        // This comparison calls the stored DTO's equals, while the save step
                        // further down calls Equals on the incoming DTO. The licensing decision
                        // and the versioned insert therefore rest on separate comparisons.
                        isFleetDetailAddressInfoModified = true;
                    }

                    else if ((phyaddress == null && physicalAddr != null)
                            || (phyaddress != null && physicalAddr == null)) isFleetDetailAddressInfoModified = true;

                    // Same rules as for the physical address. For example, a stored mailing row
                    // with a null incoming mailingAddr sets the flag, while both missing leave it
                    // as it was.
                    if (mailaddress != null && mailingAddr != null && !mailaddress.equals(mailingAddr))
                    {
                        isFleetDetailAddressInfoModified = true;
                    }

                    else if ((mailaddress == null && mailingAddr != null)
                             || (mailaddress != null && mailingAddr == null)
                        ) isFleetDetailAddressInfoModified = true;

                    // Changes to the RIN or the DBA name count as identity changes and also
                    // trigger the licensing sync, even when no address differs. Equals is called
                    // on the stored values, so the fleet must already exist and its DBA must not
                    // be null.
                    if (!oldFleetDto.FlFleetRin.Equals(fleetDto.FlFleetRin) || !oldFleetDto.DBA.Equals(fleetDto.DBA))
                        isFleetDetailAddressInfoModified = true;

                    // CFF belongs to the IRP Function that is used to Cancel Future date vehicle -- should not call UIC call for that
                    if (!irpSessionContext.IrpFunction.Equals("CFF")& isFleetDetailAddressInfoModified)
                    {

                        // The enclosing test uses a non-short-circuit &, so IrpFunction.Equals
                        // always runs and IrpFunction must not be null. The licensing log row is
                        // inserted first and its uid kept, so the row can be read back and later
                        // marked failed or stamped.
                        var uid = irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.VEHICLEDATALICENSINGUPDATE, "I", "A", TransLog.BLANK, "");

                        // Read back by uid and transaction id to get the DTO whose Row_Image_Text
                        // is filled from the response further down.
                        var transLogDto = _transLogDao.getTanslogDtobyUID(uid, irpSessionContext.getTransectionId());

                        VehicleDataLicensingUpdateRequest reqDto;

                        // An empty fail DTO travels inside the request.
                        var phxRegFlDto = new PhxRegFailDto();
                        UICInput input = null;
                        UICOutput output = null;

                        // The request carries the incoming fleetDto as it arrived, before its
                        // timestamps and AbrInd are changed below, together with the collected
                        // address list.
                        reqDto = new VehicleDataLicensingUpdateRequest
                        {
                            fleetInfo = fleetDto,
                            addressInfo = addressDtoList,
                            phxRegFailDto = phxRegFlDto
                        };

                        // The interface and operation names select the licensing update call made
                        // through the connector, and UNAME carries the session user id.
                        input = new UICInput
                        {
                            ParameterDto = reqDto,
                            InterfaceName = "VELLENOService",
                            UNAME = irpSessionContext.UserId,
                            OperationName = "VehicleDataLicensingUpdate"
                        };

                        // When the RIN is zero or below there is no licensing call and output
                        // stays null. The trans log row inserted above is then left without an
                        // error mark and without a timestamp.
                        if (fleetDto.FlFleetRin > 0) output = _iUICConnectorQueryService.execute(input, irpSessionContext);

                        // messageErrors is never filled anywhere in this method, so this branch
                        // depends only on what extractMessages returns for an empty AppErrors.
                        if (Constants.AppUtil.extractMessages(messageErrors) != null)
                        {
                            _transLogDao.updateTransLogForError(irpSessionContext.getTransectionId(), uid,
                                irpSessionContext.UserId, "");
                            // This branch does not return. The messages are added, the licensing
                            // output is not examined, and the method goes on to write everything
                            // and complete the scope.
                            appErrors.addAppErrors(messageErrors);
                        }
                        else if (output != null)
                        {
                            // Only a non-null result of extractErrors counts as failure. A
                            // response whose AppErrors yield nothing there falls through to the
                            // timestamp step.
                            if (output.AppErrors != null && Constants.AppUtil.extractErrors(output.AppErrors) != null)
                            {
                                _transLogDao.updateTransLogForError(irpSessionContext.getTransectionId(), uid,
                                    irpSessionContext.UserId, "");
                                // The licensing errors are merged into appErrors unchanged, so the
                                // caller receives them as the service sent them.
                                appErrors.addAppErrors(output.AppErrors);
                                // Returning here leaves the scope without Complete(), so every
                                // write made so far in this call is rolled back when the using
                                // block disposes it; the error is handed back in AppErrors and
                                // nothing is thrown.
                                return appErrors;
                            }

                            // With no errors and a response present, the log row is stamped. With
                            // no response, the row stays as it was inserted.
                            if (output.ResponseDto != null)
                            {
                                // The provider timestamp is stored in the trans log row image,
                                // which ties this log row to the licensing response. The cast
                                // assumes the response is always an LcsResponse.
                                transLogDto.Row_Image_Text = ((LcsResponse)output.ResponseDto).ServiceProviderTimestamp;
                                _transLogDao.updateTransLogDto(transLogDto);
                            }
                        }
                    }

                    // This is local time, not UTC, and only the truncated value below is used on
                    // the rows.
                    var now = DateTime.Now;
                    // Integer division drops the last tick digit, so the stamp is a whole multiple
                    // of one microsecond (10 ticks). For example, ticks 638000000000000007 become
                    // 638000000000000000. The same value is used on every address, attorney,
                    // history and fleet row in this call.
                    now = new DateTime((now.Ticks / 10) * 10);
                    // Captured before setLastUpdTs(now) further down overwrites it, so the
                    // caller's last update timestamp can still be passed to
                    // transferAllVehicleToNewSupplement.
                    var fromFleetLastUpTs = fleetDto.getLastUpTs();
                    var function = irpSessionContext.getIrpFunction();

                    var updateByFunction = function;

                    var fleetHistoryNeeded = false;

                    var vehicleFleetEffectiveDate = new
                        DateTime(fleetDto.getFltEffDate().Year, fleetDto.getFltEffDate().Month, 1);

                    // The serialized fleet is used only by the fatal log in the catch block.
                    jsonSerializeString = SerializationUtil.InvokeMethods(fleetDto);

                    // History trans log rows are written for every function except fleet_update.
                    // The comparison ignores case.
                    if (!StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "fleet_update" }))
                    {

                        fleetHistoryNeeded = true;

                    }

                    var commentTypeId = 0;
                    var commentId = -1;
                    var isAddrSaved = false;
                    // The UPDATE_FLEETS_VEHICLES function skips comments, addresses, attorneys and
                    // USDOT address changes. It still updates the fleet row and writes history.
                    // This check is case-sensitive, unlike most function checks in this method.
                    if (irpSessionContext.getIrpFunction() != "UPDATE_FLEETS_VEHICLES")
                    {
                        // Comments are saved before any address write. Type id 0, comment id -1
                        // and the FLT tag are passed straight through, and the list is passed as
                        // received.
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, commentList,
                            commentTypeId, commentId, "FLT", TransLog.BLANK);
                        // The caller's physicalAddr object itself receives the keys, timestamps
                        // and new Uid1 and is then inserted, so the caller sees these values after
                        // the call.
                        if (physicalAddr != null)
                        {
                            // Addresses are versioned. A changed address is inserted as a new row
                            // with a new Uid1 and is never updated in place, so the earlier row
                            // stays as history.
                            if (phyaddress == null || !physicalAddr.Equals(phyaddress))
                            {
                                // The keys always come from fleetDto, so an address supplied with
                                // other account or fleet values is stored under this fleet.
                                physicalAddr.AccountNbr = fleetDto.getAccountNbr();
                                physicalAddr.FltNbr = fleetDto.getFleetNbr();
                                physicalAddr.FltExpYear = fleetDto.getFltExpYear();
                                physicalAddr.FltExpMonth = fleetDto.getFltExpMonth();
                                physicalAddr.AppInd = "I";
                                physicalAddr.TypeInd = "P";
                                physicalAddr.LastUpdTs = now;
                                physicalAddr.ServiceTs = now;
                                physicalAddr.LastUpdUserId = irpSessionContext.UserId;
                                // A fresh Uid1 is drawn for each inserted version.
                                physicalAddr.Uid1 = _addressDao.getNewAddressUid1();
                                physicalAddr.OfficeId = irpSessionContext.OfficeId;
                                physicalAddr.WorkStationId = irpSessionContext.WorkstationId;

                                _addressDao.insertAddress(physicalAddr);

                                // Logged as an insert with the after image of the new row.
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                    DBTablesNames.MCS_FL_ADDRESS, "I", "A", TransLog.BLANK, physicalAddr.getString());
                            }
                        }
                        else
                        {
                            // A missing incoming address is stored as a new row marked "D". The
                            // check on ValidAddressInd stops a second "D" row from being written
                            // when the stored one is already marked.
                            if (phyaddress != null && !StringUtil.equalsIgnoreCase("D", phyaddress.ValidAddressInd))
                            {
                                // The stored DTO read at the start is reused for the deletion row.
                                // Its keys are set again from fleetDto, and the indicator,
                                // timestamps, user, office, workstation and Uid1 change.
                                phyaddress.AccountNbr = fleetDto.getAccountNbr();
                                phyaddress.FltNbr = fleetDto.getFleetNbr();
                                phyaddress.FltExpYear = fleetDto.getFltExpYear();
                                phyaddress.FltExpMonth = fleetDto.getFltExpMonth();
                                phyaddress.AppInd = "I";
                                phyaddress.TypeInd = "P";
                                phyaddress.ValidAddressInd = "D";
                                phyaddress.LastUpdTs = now;
                                phyaddress.ServiceTs = now;
                                phyaddress.LastUpdUserId = irpSessionContext.UserId;
                                phyaddress.Uid1 = _addressDao.getNewAddressUid1();
                                phyaddress.OfficeId = irpSessionContext.OfficeId;
                                phyaddress.WorkStationId = irpSessionContext.WorkstationId;

                                // This is an insert, not an update: the earlier row stays and the
                                // D row becomes the newest version.
                                _addressDao.insertAddress(phyaddress);

                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                    DBTablesNames.MCS_FL_ADDRESS, "I", "A", TransLog.BLANK, phyaddress.getString());
                            }
                        }

                        // The mailing test differs from the physical one. When no row is stored
                        // and Line1 is set, it saves without calling Equals; otherwise the outcome
                        // depends on what Equals returns for the stored value, which may be null.
                        if (mailingAddr != null)
                        {
                            // isAddrSaved is set only here, for mailing-address saves. Later,
                            // during RWC, it clears the cab card issue date on each registrant.
                            if ((mailingAddr.Line1 != null && mailaddress == null) || !mailingAddr.Equals(mailaddress))
                            {
                                isAddrSaved = true;

                                mailingAddr.AccountNbr = fleetDto.getAccountNbr();
                                mailingAddr.FltNbr = fleetDto.getFleetNbr();
                                mailingAddr.FltExpYear = fleetDto.getFltExpYear();
                                mailingAddr.FltExpMonth = fleetDto.getFltExpMonth();
                                mailingAddr.AppInd = "I";
                                mailingAddr.TypeInd = "M";
                                mailingAddr.LastUpdTs = now;
                                mailingAddr.ServiceTs = now;
                                mailingAddr.LastUpdUserId = irpSessionContext.UserId;
                                mailingAddr.Uid1 = _addressDao.getNewAddressUid1();
                                mailingAddr.OfficeId = irpSessionContext.OfficeId;
                                mailingAddr.WorkStationId = irpSessionContext.WorkstationId;

                                _addressDao.insertAddress(mailingAddr);

                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                    DBTablesNames.MCS_FL_ADDRESS, "I", "A", TransLog.BLANK, mailingAddr.getString());
                            }
                        }
                        else
                        {
                            // Same deletion rule as for the physical address, keyed on TypeInd M.
                            if (mailaddress != null && !StringUtil.equalsIgnoreCase("D", mailaddress.ValidAddressInd))
                            {
                                mailaddress.AccountNbr = fleetDto.getAccountNbr();
                                mailaddress.FltNbr = fleetDto.getFleetNbr();
                                mailaddress.FltExpYear = fleetDto.getFltExpYear();
                                mailaddress.FltExpMonth = fleetDto.getFltExpMonth();
                                mailaddress.AppInd = "I";
                                mailaddress.TypeInd = "M";
                                mailaddress.ValidAddressInd = "D";
                                mailaddress.LastUpdTs = now;
                                mailaddress.ServiceTs = now;
                                mailaddress.LastUpdUserId = irpSessionContext.UserId;
                                mailaddress.Uid1 = _addressDao.getNewAddressUid1();
                                mailaddress.OfficeId = irpSessionContext.OfficeId;
                                mailaddress.WorkStationId = irpSessionContext.WorkstationId;

                                _addressDao.insertAddress(mailaddress);

                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                    DBTablesNames.MCS_FL_ADDRESS, "I", "A", TransLog.BLANK, mailaddress.getString());
                            }
                        }

                        // The shipping address is read only now, not with the other two, because
                        // it does not affect the licensing decision.
                        var filterShipAddr = _addressDao.getAddress(fleetDto.getAccountNbr(), "S", "I",
                            fleetDto.getFleetNbr(), fleetDto.getFltExpYear());

                        // Same versioning rules as for the physical address, compared against the
                        // stored row just read with type S.
                        if (shippingAddr != null)
                        {
                            if (filterShipAddr == null || !shippingAddr.Equals(filterShipAddr))
                            {
                                shippingAddr.AccountNbr = fleetDto.getAccountNbr();
                                shippingAddr.FltNbr = fleetDto.getFleetNbr();
                                shippingAddr.FltExpYear = fleetDto.getFltExpYear();
                                shippingAddr.FltExpMonth = fleetDto.getFltExpMonth();
                                shippingAddr.AppInd = "I";
                                shippingAddr.TypeInd = "S";
                                shippingAddr.LastUpdTs = now;
                                shippingAddr.ServiceTs = now;
                                shippingAddr.LastUpdUserId = irpSessionContext.UserId;
                                shippingAddr.Uid1 = _addressDao.getNewAddressUid1();
                                shippingAddr.OfficeId = irpSessionContext.OfficeId;
                                shippingAddr.WorkStationId = irpSessionContext.WorkstationId;
                                _addressDao.insertAddress(shippingAddr);

                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                    DBTablesNames.MCS_FL_ADDRESS, "I", "A", TransLog.BLANK, shippingAddr.getString());

                            }
                        }
                        else
                        {
                            // A stored shipping row not yet marked D gets a D version when the
                            // caller sends no shipping address.
                            if (filterShipAddr != null && !StringUtil.equalsIgnoreCase("D", filterShipAddr.ValidAddressInd))
                            {
                                filterShipAddr.AccountNbr = fleetDto.getAccountNbr();
                                filterShipAddr.FltNbr = fleetDto.getFleetNbr();
                                filterShipAddr.FltExpYear = fleetDto.getFltExpYear();
                                filterShipAddr.FltExpMonth = fleetDto.getFltExpMonth();
                                filterShipAddr.AppInd = "I";
                                filterShipAddr.TypeInd = "S";
                                filterShipAddr.ValidAddressInd = "D";
                                filterShipAddr.LastUpdTs = now;
                                filterShipAddr.ServiceTs = now;
                                filterShipAddr.LastUpdUserId = irpSessionContext.UserId;
                                filterShipAddr.Uid1 = _addressDao.getNewAddressUid1();
                                filterShipAddr.OfficeId = irpSessionContext.OfficeId;
                                filterShipAddr.WorkStationId = irpSessionContext.WorkstationId;

                                _addressDao.insertAddress(filterShipAddr);

                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                    DBTablesNames.MCS_FL_ADDRESS, "I", "A", TransLog.BLANK,
                                    filterShipAddr.getString());
                            }
                        }

                        // With a change DTO, the stored USDOT address change is updated when one
                        // exists and inserted otherwise. Both go through the vehicle command
                        // service with a blank trans log tag.
                        if (changeAddrDto != null)
                        {
                            // The lookup is keyed on account, expiry year and month, fleet, the
                            // session's supplement number and the change DTO's USDOT number.
                            var mcsIrUsdotAddrChangeDto =
                                _usdotAddrChangeDao.getMcsIrUsdotAddrChangeDto(fleetDto.getAccountNbr(),
                                    fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), fleetDto.getFleetNbr(),
                                    irpSessionContext.getSupplementNbr(), changeAddrDto.UsdotNbr);

                            if (mcsIrUsdotAddrChangeDto != null)
                            {
                                _iVehicleCommandService.updateUsdotAddrChangeDto(changeAddrDto, mcsIrUsdotAddrChangeDto,
                                    irpSessionContext, TransLog.BLANK);
                            }
                            else
                            {
                                _iVehicleCommandService.insertUsdotAddrChangeDto(changeAddrDto, irpSessionContext,
                                    TransLog.BLANK);
                            }
                        }
                        else
                        {
                            // With no change DTO, any stored USDOT address change for this
                            // supplement is deleted. The UPDATE CUSTOMER function is the exception
                            // and keeps it.
                            if (!StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "UPDATE CUSTOMER"))
                            {
                                // The delete is keyed on fleetDto.UsdotNbr, because no change DTO
                                // exists on this path.
                                _iVehicleCommandService.deleteMcsIrUsdotAddrChangeDto(fleetDto.getAccountNbr(),
                                    fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), fleetDto.getFleetNbr(),
                                    irpSessionContext.getSupplementNbr(), fleetDto.UsdotNbr, irpSessionContext,
                                    TransLog.BLANK);
                            }
                        }
                    }

                    // to track status change in the MCS_IR_FL table to check status has changed between dealer/other user 
                    // processes simultaneously and status has not been changed and saved by both users
                    var previousFleetDto = _fleetDao.fetchFleet(fleetDto.getAccountNbr(), fleetDto.getFleetNbr(),
                        fleetDto.getFltExpYear(), fleetDto.getFltExpMonth());

                    // previousFleetDto is read after the address writes but before updateFleet, so
                    // it still holds the stored fleet row. This null check guards only the alert;
                    // the history DTO, the logged before image and the insurance comparison still
                    // read previousFleetDto.
                    if (previousFleetDto != null)
                    {
                        // An alert is raised only when mobile integration is on and the status
                        // differs, ignoring case, from the stored one.
                        if (Constants.UtilSettings.MobileIntegration
                            && !StringUtil.equalsIgnoreCase(previousFleetDto.getFltStatus(), fleetDto.getFltStatus()))
                        {
                            // The alert is built from the incoming fleetDto, so it carries the new
                            // status.
                            var insertAlertDto = _iFleetQueryService.fillAlertDto(fleetDto, irpSessionContext);
                            _iAlertCommandService.insertAlertDto(insertAlertDto);
                        }
                    }

                    FleetHistDto fleetHistoryDto = null;
                    // 7 insert history
                    fleetHistoryDto =
                        _iFleetQueryService.convertToFleetHistDto(previousFleetDto, now, irpSessionContext);

                    // A history row is written every time, built from the before image. Only the
                    // trans log entry for it depends on fleetHistoryNeeded.
                    _fleetHistDao.setFleetHist(fleetHistoryDto);

                    if (fleetHistoryNeeded)
                    {
                        // Logs the history row as an insert with its after image.
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.MCS_IR_FL_HIST, "I", "A", TransLog.BLANK, fleetHistoryDto.getString());
                    }

                    // Attorney handling is skipped for UPDATE_FLEETS_VEHICLES, using the same
                    // case-sensitive check as the address block.
                    if (irpSessionContext.getIrpFunction() != "UPDATE_FLEETS_VEHICLES")
                    {
                        // new deletes and inserts for power of attorney
                        var powerOfAttorneys =
                            _pwrOfAttorneyDao.getPwrOfAttorneys(fleetDto.getAccountNbr(), fleetDto.getFleetNbr(),
                                fleetDto.getFltExpYear(), "I");

                        // Each stored attorney is matched to the incoming list by SeqNo alone. If
                        // it matches and the contact details differ, the new details are inserted
                        // as a new row. If it matches and nothing differs, nothing is written. If
                        // it has no match, a copy marked "D" is inserted. Stored rows are never
                        // updated in place.
                        foreach (var pwrOfAttorneyDto in powerOfAttorneys)
                        {
                            // FirstId means a stored SeqNo was found in the incoming list.
                            // SecondId means the name, email, phone and extension also match,
                            // ignoring case.
                            var isMatchingByFirstId = false;
                            var isMatchingBySecondId = false;

                            // A null incoming list is not treated as "no change": every stored
                            // attorney has no match and is inserted as deleted.
                            if (pwrOfAttorneyDtos != null)
                            {
                                foreach (var dto in pwrOfAttorneyDtos)
                                {
                                    if (pwrOfAttorneyDto.SeqNo == dto.SeqNo)
                                    {
                                        isMatchingByFirstId = true;
                                        // Because case is ignored, a change in case alone writes
                                        // nothing. For example, a stored name Smith against an
                                        // incoming SMITH leaves isMatchingBySecondId true.
                                        if (StringUtil.equalsIgnoreCase(pwrOfAttorneyDto.AttroneyName, dto.AttroneyName)
                                            && StringUtil.equalsIgnoreCase(pwrOfAttorneyDto.AttorneyEmail, dto.AttorneyEmail)
                                            && StringUtil.equalsIgnoreCase(pwrOfAttorneyDto.AttroneyPhone, dto.AttroneyPhone)
                                            && StringUtil.equalsIgnoreCase(pwrOfAttorneyDto.AttroneyExt, dto.AttroneyExt))
                                        {
                                            isMatchingBySecondId = true;
                                        }
                                        else
                                        {
                                            // The stored DTO takes the incoming contact details,
                                            // while its SeqNo, status and keys stay as stored. A
                                            // null incoming email becomes an empty string.
                                            pwrOfAttorneyDto.setAttroneyName(dto.getAttroneyName());
                                            pwrOfAttorneyDto.AttorneyEmail = dto.AttorneyEmail ?? string.Empty;
                                            pwrOfAttorneyDto.setAttroneyPhone(dto.getAttroneyPhone());
                                            pwrOfAttorneyDto.setAttroneyExt(dto.getAttroneyExt());
                                            pwrOfAttorneyDto.setLastUpdTs(now);
                                            pwrOfAttorneyDto.setLastUpdUserId(irpSessionContext.getUserId());
                                            pwrOfAttorneyDto.setPwrSrvcTs(now);
                                            pwrOfAttorneyDto.OfficeId = irpSessionContext.OfficeId;
                                        }

                                        // Only the first incoming entry with a matching SeqNo is
                                        // used; later duplicates with the same SeqNo are ignored
                                        // here.
                                        break;
                                    }
                                }
                            }

                            if (isMatchingByFirstId)
                            {
                                if (!isMatchingBySecondId)
                                {
                                    // The changed stored DTO is inserted with the same SeqNo as
                                    // the row it replaces and is logged as an insert.
                                    _pwrOfAttorneyDao.insertPwrOfAttorney(pwrOfAttorneyDto);
                                    irpTransLog.insertTransLog(irpSessionContext,
                                        irpSessionContext.getTransectionId(), DBTablesNames.MCS_PWR_ATTORNEY, "I", "A",
                                        TransLog.BLANK, pwrOfAttorneyDto.getString());
                                }
                            }
                            else if (!isMatchingByFirstId)
                            {
                                // The deletion row keeps the stored contact details and SeqNo.
                                // Only the status, timestamps, user and office change.
                                pwrOfAttorneyDto.setStatusInd("D");
                                pwrOfAttorneyDto.setPwrSrvcTs(now);
                                pwrOfAttorneyDto.setLastUpdTs(now);
                                pwrOfAttorneyDto.setLastUpdUserId(irpSessionContext.getUserId());
                                pwrOfAttorneyDto.OfficeId = irpSessionContext.OfficeId;
                                // Inserted as a new row, so the stored row with this SeqNo stays
                                // alongside it.
                                _pwrOfAttorneyDao.insertPwrOfAttorney(pwrOfAttorneyDto);
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                    DBTablesNames.MCS_PWR_ATTORNEY, "I", "A", TransLog.BLANK,
                                    pwrOfAttorneyDto.getString());
                            }
                        }

                        // add new rows
                        if (pwrOfAttorneyDtos != null)
                        {
                            // Only entries with SeqNo -1 are added here. An incoming entry with
                            // any other SeqNo that matched no stored row is not written at all.
                            foreach (var pwrOfAttorneyDto in pwrOfAttorneyDtos)
                            {
                                // cancelleda pplications and change forms may send new attorneys
                                
                                if (pwrOfAttorneyDto.getSeqNo() == -1)
                                {
                                    //new
                                    pwrOfAttorneyDto.setCan(fleetDto.getAccountNbr());
                                    // The new row is keyed to this fleet's account, fleet number
                                    // and expiry year with client app type I, the same keys as the
                                    // lookup at the top of this block.
                                    pwrOfAttorneyDto.setClientAppType("I");
                                    pwrOfAttorneyDto.setFleetNo(fleetDto.getFleetNbr());
                                    pwrOfAttorneyDto.setFleetYear(fleetDto.getFltExpYear());
                                    pwrOfAttorneyDto.setStatusEffDate(now);
                                    pwrOfAttorneyDto.setPwrSrvcTs(now);

                                    // A sequence number is fetched for each new entry inside the
                                    // loop, after the previous entry's insert in the same
                                    // transaction.
                                    var nextSequence =
                                        _pwrOfAttorneyDao.fetchSeqNo(fleetDto.getAccountNbr(), fleetDto.getFleetNbr(),
                                            fleetDto.getFltExpYear(), "I");

                                    // The cast to short wraps silently if the sequence ever goes
                                    // past 32767.
                                    pwrOfAttorneyDto.setSeqNo(nextSequence);
                                    pwrOfAttorneyDto.setStatusInd("A");
                                    pwrOfAttorneyDto.setLastUpdTs(now);
                                    pwrOfAttorneyDto.OfficeId = irpSessionContext.OfficeId;
                                    pwrOfAttorneyDto.setLastUpdUserId(irpSessionContext.getUserId());
                                    // A null email is stored as an empty string, the same way as
                                    // in the update path above.
                                    pwrOfAttorneyDto.AttorneyEmail = pwrOfAttorneyDto.AttorneyEmail ?? string.Empty;

                                    _pwrOfAttorneyDao.insertPwrOfAttorney(pwrOfAttorneyDto);
                                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                        DBTablesNames.MCS_PWR_ATTORNEY, "I", "A", TransLog.BLANK,
                                        pwrOfAttorneyDto.getString());
                                }
                            }
                        }
                    }

                    // From here on, fleetDto carries this call's timestamp. The caller's value
                    // survives only in fromFleetLastUpTs.
                    fleetDto.setLastUpdTs(now);
                    if (irpSessionContext.getIrpFunction() != "UPDATE_FLEETS_VEHICLES")
                    {
                        // UPDATE_FLEETS_VEHICLES keeps the incoming status effective date; every
                        // other function resets it to now.
                        fleetDto.setFltStEffDate(now);
                    }
                    fleetDto.setUserId(irpSessionContext.getUserId());
                    // AbrInd always comes from the stored row, never from the caller. When there
                    // is no stored value it is written as an empty string rather than null.
                    if (previousFleetDto != null)
                    {
                        fleetDto.AbrInd = previousFleetDto.AbrInd;
                    }

                    if (fleetDto.AbrInd == null)
                    {
                        fleetDto.AbrInd = string.Empty;
                    }

                    // The fleet row is written from the incoming DTO as modified above. This
                    // happens after the history and attorney writes, so the before image read
                    // earlier still holds the stored state.
                    _fleetDao.updateFleet(fleetDto);

                    // RWC from an external user compares the fleet for the old expiry with the
                    // fleet for the new expiry and writes a notification for each kind of change.
                    // Both fleets must exist.
                    if (!irpSessionContext.IsInternal && StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "RWC"))
                    {
                        // Both fleets are read through the query service using the expiry values
                        // on the session. The reads happen after the update above, within the same
                        // transaction.
                        var oldfleetDto = _iFleetQueryService.fetchFleetDto(fleetDto.AccountNbr, fleetDto.FleetNbr, irpSessionContext.OldFleetExpCcYy, irpSessionContext.OldFleetExpMm);
                        var newfleetDto = _iFleetQueryService.fetchFleetDto(fleetDto.AccountNbr, fleetDto.FleetNbr, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm);

                        // These counters are filled by GetDtoChangesCount, and each one only
                        // decides whether its notification row is written.
                        int notificationAddCount = 0;
                        int notificationUpdateCount = 0;
                        int contactNotificationAddCount = 0;
                        int contactNotificationUpdateCount = 0;
                        int insuranceNotificationUpdateCount = 0;

                        var mcsIrRwcNotificationDto = new McsIrRwcNotificationDto();
                        mcsIrRwcNotificationDto.AccountNbr = fleetDto.AccountNbr;
                        // CreateTs uses a fresh DateTime.Now, not the truncated now shared by the
                        // other rows.
                        mcsIrRwcNotificationDto.CreateTs = System.DateTime.Now;
                        mcsIrRwcNotificationDto.CreateUserid = irpSessionContext.UserId;
                        mcsIrRwcNotificationDto.FlExpCcyy = irpSessionContext.FleetExpCcYy;
                        mcsIrRwcNotificationDto.FlExpMm = irpSessionContext.FleetExpMm;
                        mcsIrRwcNotificationDto.FlNbr = fleetDto.FleetNbr;
                        mcsIrRwcNotificationDto.Module = "FLEET";
                        mcsIrRwcNotificationDto.SupNbr = irpSessionContext.SupplementNbr;
                        mcsIrRwcNotificationDto.WorkstationId = irpSessionContext.WorkstationId;

                        // Compare takes the new object first and the old one second.
                        // GetDtoChangesCount sorts the changes into the counters, and each counter
                        // above zero adds one notification row.
                        IList changes = Compare(newfleetDto, oldfleetDto);
                        
                        // With no field changes there are no fleet notifications and no log line,
                        // but the address checks below still run.
                        if (changes.Count > 0)
                        {
                            // oldfleetDto is passed with the change list, and the five counters
                            // are updated by reference.
                            GetDtoChangesCount(changes, oldfleetDto, ref notificationAddCount, ref notificationUpdateCount, 
                                ref contactNotificationAddCount, ref contactNotificationUpdateCount, ref insuranceNotificationUpdateCount);
                            if(notificationAddCount > 0)
                            {
                                mcsIrRwcNotificationDto.NotificationTxt = "Fleet Details Added.";
                                // The same notification DTO is reused each time with only its text
                                // changed. Each insert must therefore take its values at the
                                // moment of the call, or earlier rows would change along with
                                // later ones.
                                _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                            }

                            if (notificationUpdateCount > 0)
                            {
                                mcsIrRwcNotificationDto.NotificationTxt = "Fleet Details Updated.";
                                _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                            }

                            if (contactNotificationAddCount > 0)
                            {
                                mcsIrRwcNotificationDto.NotificationTxt = "Contact Details Added.";
                                _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                            }

                            if (contactNotificationUpdateCount > 0)
                            {
                                mcsIrRwcNotificationDto.NotificationTxt = "Contact Details Updated.";
                                _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                            }

                            if (insuranceNotificationUpdateCount > 0)
                            {
                                mcsIrRwcNotificationDto.NotificationTxt = "Insurance Details Updated.";
                                _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                            }

                            // The change list is logged as one comma-separated string.
                            Applogger.info($"Fleet Info changes by External User. Info changed: {Environment.NewLine}{getCommaSeperatedString(changes)}");
                        }
                                                
                        // These lookups pass AppType.IRP where the earlier ones pass the literal
                        // I. Each side uses its own fleet's account, number and expiry year; the
                        // expiry month is not part of the key.
                        var oldaddress = _addressDao.getAddress(oldfleetDto.getAccountNbr(), "P",  AppType.IRP, oldfleetDto.getFleetNbr(), oldfleetDto.getFltExpYear());
                        var newaddress = _addressDao.getAddress(newfleetDto.getAccountNbr(), "P", AppType.IRP, newfleetDto.getFleetNbr(), newfleetDto.getFltExpYear());
                        // An address that was removed between the old and new expiry raises no
                        // notification. Only changes and additions do.
                        if (oldaddress != null && newaddress != null)
                        {
                            // Compare again takes the new address first, and any difference writes
                            // one Physical Address Updated row.
                            IList addressChanges = Compare(newaddress, oldaddress);
                            if (addressChanges.Count > 0)
                            {
                                mcsIrRwcNotificationDto.NotificationTxt = "Physical Address Updated.";
                                _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                                Applogger.info($"Fleet Info changes by External User. Info changed: {Environment.NewLine}{getCommaSeperatedString(addressChanges)}");
                            }
                        }
                        else if (oldaddress == null && newaddress != null)
                        {
                            // A row that exists for the new expiry but not the old one counts as
                            // added.
                            mcsIrRwcNotificationDto.NotificationTxt = "Physical Address Added.";
                            _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                            Applogger.info($"Physical Address added by External User.");
                        }

                        // Mailing addresses follow the same rules as the physical ones above.
                        var oldMaildaddress = _addressDao.getAddress(oldfleetDto.getAccountNbr(), "M", AppType.IRP, oldfleetDto.getFleetNbr(), oldfleetDto.getFltExpYear());
                        var newMaildaddress = _addressDao.getAddress(newfleetDto.getAccountNbr(), "M", AppType.IRP, newfleetDto.getFleetNbr(), newfleetDto.getFltExpYear());
                        if (oldMaildaddress != null && newMaildaddress != null)
                        {
                            IList addressChanges = Compare(newMaildaddress, oldMaildaddress);
                            if (addressChanges.Count > 0)
                            {
                                mcsIrRwcNotificationDto.NotificationTxt = "Mailing Address Updated.";
                                _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                                Applogger.info($"Fleet Info changes by External User. Info changed: {Environment.NewLine}{getCommaSeperatedString(addressChanges)}");
                            }
                        }
                        else if (oldMaildaddress == null && newMaildaddress != null)
                        {
                            mcsIrRwcNotificationDto.NotificationTxt = "Mailing Address Added.";
                            _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                            Applogger.info($"Mailling Address added by External User.");
                        }

                        // Shipping addresses follow the same rules as well.
                        var oldShiaddress = _addressDao.getAddress(oldfleetDto.getAccountNbr(), "S", AppType.IRP, oldfleetDto.getFleetNbr(), oldfleetDto.getFltExpYear());
                        var newShiaddress = _addressDao.getAddress(newfleetDto.getAccountNbr(), "S", AppType.IRP, newfleetDto.getFleetNbr(), newfleetDto.getFltExpYear());
                        if (oldShiaddress != null && newShiaddress != null)
                        {
                            IList addressChanges = Compare(newShiaddress, oldShiaddress);
                            if (addressChanges.Count > 0)
                            {
                                mcsIrRwcNotificationDto.NotificationTxt = "Shipping Address Updated.";
                                _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                                Applogger.info($"Fleet Info changes by External User. Info changed: {Environment.NewLine}{getCommaSeperatedString(addressChanges)}");
                            }
                        }
                        else if (oldShiaddress == null && newShiaddress != null)
                        {
                            mcsIrRwcNotificationDto.NotificationTxt = "Shipping Address Added.";
                            _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                            Applogger.info($"Shipping Address added by External User.");
                        }

                    }

                    // The before and after images of the fleet row are logged only when history is
                    // needed. previousFleetDto must not be null here.
                    if (fleetHistoryNeeded)
                    {
                        // The before image is the row read just before updateFleet, and the after
                        // image is fleetDto as written.
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.MCS_IR_FL, "U", "B", TransLog.BLANK, previousFleetDto.getString());
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.MCS_IR_FL, "U", "A", TransLog.BLANK, fleetDto.getString());
                    }

                    // This check is case-sensitive like the others for this function. The app type
                    // follows IsIntrastateFleet, while the activity text follows IsTrailerFleet.
                    if (irpSessionContext.getIrpFunction() == "UPDATE_FLEETS_VEHICLES")
                    {
                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.getUserId(),
                            irpSessionContext.getOfficeId(),
                            irpSessionContext.getWorkstationId(), remoteAddr, irpSessionContext.IsTrailerFleet ? "UPDATE INTRASTATE FLEET" : "UPD EXP FL VEH", fleetDto.getAccountNbr(),
                            fleetDto.getFleetNbr(), fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), irpSessionContext); //add to activityLog

                    }
                    else
                    {
                        // CFF and CFN write no activity log entry on this path.
                        if(!StringUtil.equalsIgnoreCaseOr(irpSessionContext.IrpFunction, new string[] { "CFF", "CFN" }))
                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.getUserId(),
                            irpSessionContext.getOfficeId(),
                            irpSessionContext.getWorkstationId(), remoteAddr, irpSessionContext.IsTrailerFleet ? "UPDATE INTRASTATE FLEET" : "UPDATE FLEET", fleetDto.getAccountNbr(),
                            fleetDto.getFleetNbr(), fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), irpSessionContext); //add to activityLog
                    }

                    if (irpSessionContext.getIrpFunction() != "UPDATE_FLEETS_VEHICLES")
                    {
                        // Vehicle supplement rows are keyed on the session's account, fleet,
                        // expiry and supplement, not on fleetDto. The result must not be null,
                        // because its Length is read.
                        var vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(
                            irpSessionContext.getAccountNumber(),
                            irpSessionContext.getFleetNumber(),
                            irpSessionContext.getFleetExpCcYy(),
                            irpSessionContext.getFleetExpMm(),
                            irpSessionContext.getSupplementNbr());
                        // change form canx abandon and future cancy adding a new first level
                        if (
                            ((irpSessionContext.getIrpFunction().Equals("CFF", StringComparison.OrdinalIgnoreCase)
                             || irpSessionContext.getIrpFunction().Equals("CFN", StringComparison.OrdinalIgnoreCase)
                             || irpSessionContext.getIrpFunction().Equals("SFN", StringComparison.OrdinalIgnoreCase))
                            &&
                            vehicleSupplementDtos.Length == 0))
                        {
                            // Reached only for CFF, CFN or SFN when the supplement has no vehicle
                            // rows. The history DTO and the caller's original last update
                            // timestamp are passed on, and no registrant is updated on this path.
                            var supplementCommandService = _iSupplementCommandService;
                            supplementCommandService.transferAllVehicleToNewSupplement(irpSessionContext, fleetDto,
                                fleetHistoryDto, fromFleetLastUpTs);
                        }
                        else if (vehicleSupplementDtos.Length != 0)
                        {
                            // Registrant updates need vehicle rows and one of these: CFN with the
                            // vehicle USDOT/TIN flag Y, RWC, or the insurance change flag Y. The
                            // flags are compared ignoring case.
                            if ((StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "CFN") && StringUtil.equalsIgnoreCase(fleetDto.getChangeVehUsdotTin(), "Y"))
                                || StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") || StringUtil.equalsIgnoreCase(fleetDto.getChangeVehInsComp(), "Y"))
                            {
                                // isAddressUpdated is never set to true, so only insurance changes
                                // or mailing-address saves made during RWC push changes to
                                // registrants.
                                var isAddressUpdated = false;
                                var isInsuranceUpdated = false;

                                // Mailing-address saves push to registrants only under RWC.
                                isAddrSaved = StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") & isAddrSaved;

                                // Example: the same company name, a new policy number and
                                // ChangeVehInsComp N leave isInsuranceUpdated false. Any change of
                                // company name sets it whatever the flag.
                                if (!StringUtil.equalsIgnoreCase(previousFleetDto.getInsuranceComName(), fleetDto.getInsuranceComName())
                                    || (!StringUtil.equalsIgnoreCase(previousFleetDto.getInsurancePolicyNo(),
                                            fleetDto.getInsurancePolicyNo())
                                        && StringUtil.equalsIgnoreCase(fleetDto.getChangeVehInsComp(), "Y")
                                        )
                                ) isInsuranceUpdated = true;

                                if (isAddressUpdated || isInsuranceUpdated  || isAddrSaved)
                                {
                                    // Each vehicle supplement row leads to one registrant update
                                    // with before and after images. This happens even when neither
                                    // the insurance nor the cab card date changes for that
                                    // registrant.
                                    foreach (var vehicleSupplementDto in vehicleSupplementDtos)
                                    {
                                        //setting transaction id and used for transLog
                                        irpSessionContext.setTransectionId(
                                            vehicleSupplementDto.getSrvcTransId());
                                        // The registrant must exist, because its getString is
                                        // called right away.
                                        var registrantDto =
                                            _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                                        // Tagged IVEH and logged under the vehicle's service
                                        // transaction id set just above.
                                        irpTransLog.insertTransLog(irpSessionContext,
                                            irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "B",
                                            "IVEH", registrantDto.getString());
                                        if (isInsuranceUpdated)
                                        {

                                            // A registrant gets the new insurance only when its
                                            // current insurance matches the fleet's old values, so
                                            // insurance already set on a vehicle is kept.
                                            if (StringUtil.equalsIgnoreCase(previousFleetDto.getInsuranceComName(), registrantDto.getInsuranceComName()) &&
                                              StringUtil.equalsIgnoreCase(previousFleetDto.getInsurancePolicyNo(), registrantDto.getInsurancePolicyNo()))
                                            {
                                                registrantDto.setInsuranceComName(fleetDto.getInsuranceComName());
                                                registrantDto.setInsurancePolicyNo(fleetDto.getInsurancePolicyNo());
                                            }
                                        }

                                        if (isAddrSaved)
                                        {
                                            // Setting the cab card issue date to MinValue clears
                                            // it, because the mailing address on the cab card
                                            // changed.
                                            registrantDto.CabCardIssueDate = DateTime.MinValue;
                                        }

                                        // Uses a fresh DateTime.Now rather than the shared
                                        // truncated now.
                                        registrantDto.setLastUpdTs(DateTime.Now);
                                        registrantDto.setLastUpdUserId(irpSessionContext.getUserId());

                                        registrantDto.OfficeId = irpSessionContext.OfficeId;
                                        // Blank session values are stored as empty strings, not
                                        // null.
                                        registrantDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation)
                                            ? irpSessionContext.PermitIssueLocation
                                            : string.Empty;
                                        registrantDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr)
                                            ? irpSessionContext.BadgeNbr
                                            : string.Empty;

                                        _registrantDao.updateRegistrant(registrantDto);

                                        irpTransLog.insertTransLog(irpSessionContext,
                                            irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "A",
                                            "IVEH", registrantDto.getString());
                                    }
                                }
                            }
                        }

                        #region Web Document Management

                        // Collects queue ids from both fleet and vehicle documents for a single
                        // document management popup.
                        var eventLogId = new List<string>();

                        if (mcsDocumentDtoList != null && mcsDocumentDtoList.Count > 0)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, new string[] { "Y", "L" }))
                            {
                                irpSessionContext.Tin = fleetDto.TinNbr;
                                irpSessionContext.UsdotNo = fleetDto.UsdotNbr;
                                irpSessionContext.RegistrantName = fleetDto.RegistrantName;
                                irpSessionContext.ModuleName = "FLEET";
                            }
                            // Runs whenever fleet documents are present, whatever the scan flag.
                            // Only the session fields set above depend on the Y or L value.
                            fleetDocumentCollectionFromUpdateDocument(mcsDocumentDtoList, mcsDocumentRelIrpDtoList, irpSessionContext, scanDocumentsNowOrLater);

                            foreach (var mcsDocumentDto in mcsDocumentDtoList)
                            {
                                // Only positive queue ids are collected, as strings.
                                if (mcsDocumentDto.QueueId > 0)
                                {
                                    eventLogId.Add(Convert.ToString(mcsDocumentDto.QueueId));
                                }
                            }
                        }

                        if (vehmcsDocumentDtoList != null && vehmcsDocumentDtoList.Count > 0)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(scanVehicleNowOrLater, new string[] { "Y", "L" }))
                            {
                                // When both document lists are processed with these flags, the
                                // session is left with ModuleName VEHICLE.
                                irpSessionContext.Tin = fleetDto.TinNbr;
                                irpSessionContext.UsdotNo = fleetDto.UsdotNbr;
                                irpSessionContext.RegistrantName = fleetDto.RegistrantName;
                                irpSessionContext.ModuleName = "VEHICLE";
                            }
                            vehicleDocumentCollectionFromUpdateDocument(vehmcsDocumentDtoList, vehmcsDocumentRelIrpDtoList, 
                                irpSessionContext,
                                scanVehicleNowOrLater);

                            foreach (var mcsDocumentDto in vehmcsDocumentDtoList)
                            {
                                if (mcsDocumentDto.QueueId > 0)
                                {
                                    eventLogId.Add(Convert.ToString(mcsDocumentDto.QueueId));
                                }
                            }
                        }

                        // The argument order is reversed here: this is true when either scan flag
                        // equals "Y". "L" alone does not open the document management popup.
                        if (StringUtil.equalsIgnoreCaseOr("Y", new string[] { scanDocumentsNowOrLater, scanVehicleNowOrLater }))
                        {
                            if (eventLogId.Count > 0)
                            {
                                // The popup URL is left on the session for the caller. With no
                                // queue ids, OpenDMSUrl is not touched.
                                var resultResult = _iDocumentQueryService.getDMSUrlPopup("Y", irpSessionContext.UserId,
                                    irpSessionContext.LocId, string.Empty, "QUEUE", eventLogId.ToArray(), string.Empty);
                                irpSessionContext.OpenDMSUrl = resultResult;
                            }
                        }

                        #endregion

                        SupplementDto supplementDto = null;

                        supplementDto = _supplementDao.getSupplement(fleetDto.getAccountNbr(), fleetDto.getFleetNbr(),
                            fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), irpSessionContext.getSupplementNbr());

                        // Reads the stored fleet-level relations for this fleet, using supplement
                        // 0 and FLT. The result must not be null, because Count is read.
                        var mcsDocumentRelIrpDtoLists =
                            _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoList(fleetDto.AccountNbr, fleetDto.FleetNbr,
                                fleetDto.FltExpYear, fleetDto.FltExpMonth, 0, "FLT");

                        // With stored relations, incoming relations are matched to them by
                        // DocType. Without any, every incoming document and relation is inserted.
                        if (mcsDocumentRelIrpDtoLists.Count > 0)
                        {
                            if (mcsDocumentRelIrpDtoList != null)
                            {
                                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC"))
                                {
                                    // RWC drops UCR and M150 relation entries before matching,
                                    // together with the documents at the same positions, so
                                    // both lists stay paired by index below.
                                    var unfilteredRelList = mcsDocumentRelIrpDtoList;
                                    // Example: relation types UCR and INS with documents d0 and d1
                                    // leave only d1 and INS. Documents past the end of the
                                    // relation list are kept.
                                    mcsDocumentDtoList = mcsDocumentDtoList?
                                        .Where((d, idx) => idx >= unfilteredRelList.Count
                                            || (unfilteredRelList[idx].DocType != "UCR" && unfilteredRelList[idx].DocType != "M150"))
                                        .ToList();
                                    mcsDocumentRelIrpDtoList = mcsDocumentRelIrpDtoList
                                        .Where(a => a.DocType != "UCR" && a.DocType != "M150").ToList();
                                }
                                // The two lists are paired by position: relation entry i belongs
                                // to document i. This holds only while both lists keep the same
                                // order and length.
                                for (var i = 0; i < mcsDocumentRelIrpDtoList.Count; i++)
                                {
                                    var docInDto = mcsDocumentRelIrpDtoList[i];

                                    var isMatch = false;

                                    foreach (var relDto in mcsDocumentRelIrpDtoLists)
                                    {
                                        // An existing relation with the same DocType is reused,
                                        // including its DocNbr. Only document types not yet stored
                                        // get a new document and relation row.
                                        if (StringUtil.equalsIgnoreCase(relDto.DocType, docInDto.DocType))
                                        {
                                            irpTransLog.insertTransLog(irpSessionContext,
                                                irpSessionContext.getTransectionId(),
                                                DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "B", TransLog.BLANK,
                                                relDto.getString());
                                            // Taking the stored DocNbr makes the update pass below
                                            // target the existing document rather than a new one.
                                            docInDto.DocNbr = relDto.DocNbr;
                                            // A fleet-level document relation always has
                                            // supplement number 0, which matches the query above
                                            // that reads them with 0 and "FLT".
                                            docInDto.SupNbr = 0;
                                            docInDto.FlNbr = relDto.FlNbr;
                                            docInDto.FlExpCcyy = relDto.FlExpCcyy;
                                            docInDto.FlExpMm = relDto.FlExpMm;

                                            // The relation is updated in place, with before and
                                            // after images logged around it.
                                            _mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(docInDto);

                                            irpTransLog.insertTransLog(irpSessionContext,
                                                irpSessionContext.getTransectionId(),
                                                DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "A", TransLog.BLANK,
                                                docInDto.getString());
                                            isMatch = true;
                                            break;
                                        }
                                    }

                                    if (!isMatch)
                                    {
                                        // For a document type with no stored relation, the
                                        // document at the same index is inserted first. Its
                                        // DocNbr, read after that insert, is copied to the
                                        // relation.
                                        _mcsDocumentDao.insertMcsDocumentDto(mcsDocumentDtoList[i]);
                                        irpTransLog.insertTransLog(irpSessionContext,
                                            irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A",
                                            TransLog.BLANK, mcsDocumentDtoList[i].getString());
                                        mcsDocumentRelIrpDtoList[i].SupNbr = 0;
                                        // New relations take their fleet keys from the session,
                                        // while matched ones take them from the stored relation.
                                        mcsDocumentRelIrpDtoList[i].FlNbr = irpSessionContext.getFleetNumber();
                                        mcsDocumentRelIrpDtoList[i].FlExpCcyy = irpSessionContext.getFleetExpCcYy();
                                        mcsDocumentRelIrpDtoList[i].FlExpMm = irpSessionContext.getFleetExpMm();
                                        mcsDocumentRelIrpDtoList[i].DocNbr = mcsDocumentDtoList[i].DocNbr;
                                        _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[i]);

                                        irpTransLog.insertTransLog(irpSessionContext,
                                            irpSessionContext.getTransectionId(),
                                            DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A", TransLog.BLANK,
                                            mcsDocumentRelIrpDtoList[i].getString());
                                    }
                                }
                            }

                            // update existing
                            if (mcsDocumentDtoList != null)
                            {
                                for (var i = 0; i < mcsDocumentDtoList.Count; i++)
                                {
                                    // This reads the relation DocNbr at the same index, so after
                                    // the insert loop it may be a DocNbr that was just assigned.
                                    // The document is updated only when that row exists.
                                    var documentDto =
                                        _mcsDocumentDao.getMcsDocumentDto(mcsDocumentRelIrpDtoList[i].DocNbr);
                                    if (documentDto != null)
                                    {
                                        irpTransLog.insertTransLog(irpSessionContext,
                                            irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "B",
                                            TransLog.BLANK, documentDto.getString());
                                        // DocNbr is copied from the relation so the update targets
                                        // the row just found.
                                        mcsDocumentDtoList[i].DocNbr = mcsDocumentRelIrpDtoList[i].DocNbr;
                                        _mcsDocumentDao.updateMcsDocumentDto(mcsDocumentDtoList[i]);

                                        irpTransLog.insertTransLog(irpSessionContext,
                                            irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "A",
                                            TransLog.BLANK, mcsDocumentDtoList[i].getString());
                                        Applogger.info("McsDocumentDtoBefore : " + documentDto.getString() +
                                                       " ,McsDocumentDtoAfter : " +
                                                       mcsDocumentDtoList[i].getString() +
                                                       " in FleetCommandService.updateFleet");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // new do not exist the doc documents relation
                            if (mcsDocumentDtoList != null)
                            {
                                // The relation list must be at least as long as the document list,
                                // because both are read at the same index.
                                for (var i = 0; i < mcsDocumentDtoList.Count; i++)
                                {
                                    _mcsDocumentDao.insertMcsDocumentDto(mcsDocumentDtoList[i]);
                                    irpTransLog.insertTransLog(irpSessionContext,
                                        irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A",
                                        TransLog.BLANK, mcsDocumentDtoList[i].getString());
                                    mcsDocumentRelIrpDtoList[i].SupNbr = 0;
                                    mcsDocumentRelIrpDtoList[i].FlNbr = irpSessionContext.getFleetNumber();
                                    mcsDocumentRelIrpDtoList[i].FlExpCcyy = irpSessionContext.getFleetExpCcYy();
                                    mcsDocumentRelIrpDtoList[i].FlExpMm = irpSessionContext.getFleetExpMm();
                                    mcsDocumentRelIrpDtoList[i].DocNbr = mcsDocumentDtoList[i].DocNbr;
                                    _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[i]);

                                    irpTransLog.insertTransLog(irpSessionContext,
                                        irpSessionContext.getTransectionId(),
                                        DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A", TransLog.BLANK,
                                        mcsDocumentRelIrpDtoList[i].getString());
                                }
                            }
                        }

                        if (overrideEventDto != null)
                        {
                            // The override event is written only on this path, so
                            // UPDATE_FLEETS_VEHICLES never records it.
                            _iMcsEventLogCommandService.insertMcsEventLogDto(overrideEventDto, irpSessionContext);
                        }
                    }
                    // Complete() is reached only when no exception was thrown and the licensing
                    // service returned no errors; every insert, update and log row above commits
                    // together here or not at all.
                    transactionScope.Complete();
                }
            }
            catch (Exception exp)
            {
                // Logged at fatal level before rethrowing, so the failure is recorded even if the
                // caller discards the wrapped exception.
                Applogger.fatal("Exception in FleetServiceImpl.updateFleet() " + exp.Message +
                                "- Data :" + jsonSerializeString);
                // The exception is wrapped and rethrown. The scope was disposed without Complete,
                // so nothing is committed. The serialized fleet shows up in the fatal log only if
                // the failure happened after it was built.
                throw new Exception("FleetServiceImpl.updateFleet() : " + exp.Message, exp);
            }

            // Reached after the scope completes and is disposed. appErrors may still hold messages
            // even though the writes were completed.
            return appErrors;
        }
    }
}
