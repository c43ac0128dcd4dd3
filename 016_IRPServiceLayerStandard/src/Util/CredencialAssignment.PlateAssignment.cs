/*
 * Assigns license plates and stickers from managed inventory to a vehicle on a supplement, and
 * records the outcome in the registration failure record. DoPlate loads the vehicle, registrant,
 * fleet and failure record and requires the documents to be collected. It then chooses between
 * inventory assignment and a plain registration update, based on the supplement type and the
 * new-plate and new-sticker flags. assignPlateAndSticker derives the plate type, takes the
 * office's inventory lock for the fleet's CMV type, allocates a plate and a sticker from the
 * user's stock or else the office's, and marks them allocated inside a transaction with before and
 * after audit rows. It then updates the registration and releases the lock in finally. Both
 * methods read supplement keys, user id, timestamp and the errors collection from class members,
 * so those must be set before they run.
 */
using System;
using System.Text;
using System.Transactions;
using System.Linq;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Dto.Errorcorrection;
using GenServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;

namespace IRPServiceLayer.Standard.Util
{
    public partial class CredencialAssignment
    {
        /// <summary>
        /// Returns only the messages gathered by the document check, because assignPlateAndSticker
        /// reports into the class-level errors member instead. isDocumentCollected is set to false
        /// only when documents are missing for a supplement type other than DEV or EOU, and it is
        /// never set to true here.
        /// </summary>
        private AppErrors DoPlate(int vehId, int seqNo, int regId, SupplementDto supplementDto, EntClientDto clientDto, ref bool isDocumentCollected)
        {
            AppErrors errors = new AppErrors();
            IrpTransLog irpTransLog = _irpTransLog;
            try
            {
                // The vehicle supplement is found from the class's account, fleet, expiration and
                // supplement-number members plus vehId. Its keys then drive the failure record and
                // fleet lookups below.
                VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp, vehId);
                VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehId, seqNo);
                RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(regId);
                PhxRegFailDto phxFailDtls = _phxRegFailDao.getPhxRegFailDto(vehicleSupplementDto.AccountNo,
                vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM,
                vehicleSupplementDto.SuppNo, vehicleSupplementDto.VehID);
                FleetDto fleetDto = _fleetDao.fetchFleetDto(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM);
                bool documentsCollected = true;
                // isDocumentsCollected is evaluated first on every call, so its messages land in
                // errors even for DEV and EOU supplements. Those two types are then let through
                // despite missing documents.
                if (!isDocumentsCollected(supplementDto, vehicleSupplementDto, ref errors) && !supplementDto.SuppTypeInd.equalsIgnoreCaseOr("DEV", "EOU"))
                {
                    documentsCollected = false;
                    // The failure record stores the document messages as text, and no inventory or
                    // registration work follows for this vehicle.
                    phxFailDtls.RgErrorDesc = Constants.AppUtil.extractString(errors);                    
                    isDocumentCollected = false;
                    _iPaymentCommandService.updatePhxRegFailDto(phxFailDtls, this.irpSessionContext);
                }

                if (documentsCollected)
                {
                    CorrectionDto correctionDto = null;

                    // Correction details are loaded only for the error-correction types EOD and
                    // EOU. For other types correctionDto stays null, which the null checks in the
                    // conditions below rely on.
                    if (supplementDto.SuppTypeInd.equalsIgnoreCaseOr(Constants.ErrorCorrection.EOD, Constants.ErrorCorrection.EOU))
                    {
                        correctionDto = _correctionDao.getCorDetails(supplementDto.UId);
                    }
                    // Inventory assignment is considered for supplement types outside AJU, VCV,
                    // CFN, CFF and EOU, or for an EOD correction whose operation is mileage. Every
                    // other case ends in the same registration update with the flag true.
                    if (!supplementDto.SuppTypeInd.equalsIgnoreCaseOr("AJU", "VCV", "CFN", "CFF", "EOU") || 
                        (supplementDto.SuppTypeInd.equalsIgnoreCase(Constants.ErrorCorrection.EOD) 
                         && correctionDto != null 
                         && correctionDto.OperationType.equalsIgnoreCase(Constants.ErrorCorrectionModule.Mileage)))
                    {
                        // Plate and sticker work happens only when a new plate or a new sticker is
                        // requested and the fleet is not a foreign power fleet. Otherwise only the
                        // registration details are refreshed.
                        if ((vehicleSupplementDto.NewPlateF == Constants.YesNoFlag.CHAR_Y
                             || vehicleSupplementDto.NewStkrF == Constants.YesNoFlag.CHAR_Y)
                            && !fleetDto.FltType.equalsIgnoreCase(Constants.CMVFleetTypes.Foreign_Power_Fleet))
                        {
                            // For an RTG supplement on a remanufactured vehicle, the registrant is
                            // adjusted first, so the assignment below works with the adjusted
                            // registrant.
                            if (supplementDto.SuppTypeInd.equalsIgnoreCase("RTG") && vehicleSupplementDto.Remanufacture.equalsIgnoreCase("Y"))
                            {
                                registrantDto = updateRegistrantDtoforRemanufacturePlate(registrantDto);
                            }
                            bool backupsSBA = false;
                            string officeId = this.irpSessionContext.OfficeId;
                            // The first attempt uses the session's office inventory. When
                            // backupsSBA comes back true, the same assignment is repeated against
                            // the ADM inventory location with the same vehicle, registrant and
                            // supplement.
                            assignPlateAndSticker(vehicleSupplementDto, registrantDto, vehicleDto, supplementDto, clientDto, ref backupsSBA, officeId);
                            //Getting Plate From ADM
                            if (backupsSBA)
                            {
                                officeId = Constants.UtilSettings.InventoryLocForADM;
                                assignPlateAndSticker(vehicleSupplementDto, registrantDto, vehicleDto, supplementDto, clientDto, ref backupsSBA, officeId);
                            }
                        }
                        else
                        {
                            updateRegistrationDetailsForCredentials(supplementDto, registrantDto, vehicleSupplementDto, irpSessionContext, true);
                        }

                    }
                    else if(supplementDto.SuppTypeInd.equalsIgnoreCase(Constants.ErrorCorrection.EOU) 
                        && correctionDto != null 
                        && correctionDto.OperationType.equalsIgnoreCase(Constants.ErrorCorrectionModule.Vehicle) 
                        && vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCase(Constants.ServiceTypeCode.AXT))
                    {
                        // EOU vehicle corrections on the AXT service type reach the same
                        // registration update as the final else.
                        updateRegistrationDetailsForCredentials(supplementDto, registrantDto, vehicleSupplementDto, irpSessionContext, true);
                    }
                    else
                    {
                        updateRegistrationDetailsForCredentials(supplementDto, registrantDto, vehicleSupplementDto, irpSessionContext, true);
                    }
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CredencialAssignment.DoPlate(). Exception :" + ex);
                // throw; rethrows the logged exception with its original stack trace.
                throw;
            }
            return errors;
        }
        /// <summary>
        /// Returns true for a DEV service type without asking the document tracking service. For
        /// any other service type, the result and any messages added to errors come from the
        /// credentials document check for this vehicle on the VEH entry screen.
        /// </summary>
        public bool isDocumentsCollected(SupplementDto supplementDto, VehicleSupplementDto vehicleSupplementDto, ref AppErrors errors)
        {
            bool documentsCollected = false;

            if (!vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCase(Constants.ServiceTypeCode.DEV))
            {
                documentsCollected = _iDocumentTrackingQueryService.checkForDocuments(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.SuppNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, Constants.DocumentScanEntryScreen.VEH, supplementDto.SuppTypeInd, RequiredDocumentStatus.CREDENTIALS, irpSessionContext, ref errors, false, vehicleSupplementDto.VehID, true);
            }
            else if(vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCase(Constants.ServiceTypeCode.DEV))
            {
                documentsCollected = true;
            }

            return documentsCollected;
        }
        /// <summary>
        /// Builds a message of the form " VIN: v, UnitNo: u, Reason:r", and leaves out the VIN and
        /// unit part when either one is empty. Example: VIN "ABC123 ", unit "12" and reason "none
        /// left" give " VIN: ABC123, UnitNo: 12, Reason:none left". A null VIN or unit number
        /// passes the != checks and reaches ToString on null, which throws a
        /// NullReferenceException.
        /// </summary>
        private string GiveErrorString(string Vin, string unitno, string reason)
        {
            StringBuilder sb = new StringBuilder();
            if (Vin != "" && unitno != "")
            {
                sb.Append(" VIN: " + Vin.ToString().Trim());
                sb.Append(", UnitNo: " + unitno.ToString().Trim() + ",");
            }
            sb.Append(" Reason:" + reason);
            return sb.ToString();
        }

        /// <summary>
        /// Writes the chosen plate type into pltType and also returns it. A branch that matches
        /// nothing leaves the caller's value unchanged, which is an empty string when called from
        /// assignPlateAndSticker. The branch is chosen from the demo flag and the base jurisdiction
        /// setting.
        /// </summary>
        private string getPlateType(FleetDto fleetDto, ref string pltType, VehicleDto vehicleDto, RegistrantDto regDto)
        {
            // In demo mode this branch is skipped even for unlisted jurisdictions, which then
            // reach the final else and get single or double plates by body style.
            if (Constants.IsDemo == false
                && !Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("ID", "DC", "CT", "AB", "BC", "MB", "FL", "MO"))
            {
                if (fleetDto != null)
                {
                    // A power-unit body style on a non-trailer fleet gets a trailer plate only for
                    // body style ST, and a power-unit plate otherwise.
                    if (vehicleDto.BodyStyleInd.equalsIgnoreCaseOr(Constants.PowerUnitFleetBodyTypes.ToArray())
                        && !fleetDto.FltType.equalsIgnoreCase(Constants.FleetTypes.Trailer))
                    {
                        pltType = vehicleDto.BodyStyleInd.equalsIgnoreCase("ST")
                            ? Constants.PlateType.TRAILER : Constants.PlateType.POWERUNIT;
                    }
                    else if (vehicleDto.BodyStyleInd.equalsIgnoreCaseOr(Constants.TrailerFleetBodyTypes.ToArray())
                             && fleetDto.FltType.equalsIgnoreCase(Constants.FleetTypes.Trailer))
                    {
                        // Trailer body styles get an allocated trailer plate only on a trailer
                        // fleet. A trailer body on a non-trailer fleet, or a null fleet, keeps the
                        // incoming type.
                        pltType = Constants.PlateType.ALLOCATED_TRAILER;
                    }
                }
            }
            else if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("DC", "CT"))
            {
                // DC and CT always use IRP plates, whether or not demo mode is on.
                pltType = Constants.PlateType.IRP_PLATES;
            }
            else if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("ID", "MB")
                     && fleetDto.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                // ID and MB use this table only for intrastate CMV fleets, and their other fleets
                // fall to the final else. Full-fee fleets and the foreign or full-fee power types
                // get a single plate for body style TR and a double plate otherwise. Each trailer
                // fleet type maps to its own plate type, and an unlisted fleet type keeps the
                // incoming value.
                if (fleetDto.FltType.equalsIgnoreCase(Constants.CMVFleetTypes.Full_Fee_Fleet))
                {
                    if (vehicleDto.BodyStyleInd.equalsIgnoreCase("TR"))
                    {
                        pltType = Constants.PlateType.FLEET_SINGLE_PLATES;
                    }
                    else
                    {
                        pltType = Constants.PlateType.FLEET_DOUBLE_PLATES;
                    }
                }
                else if (fleetDto.FltType.equalsIgnoreCaseOr(
                    Constants.CMVFleetTypes.Foreign_Power_Fleet,
                    Constants.CMVFleetTypes.Full_Fee_Power))
                {
                    if (vehicleDto.BodyStyleInd.equalsIgnoreCase("TR"))
                    {
                        pltType = Constants.PlateType.SINGLE_PLATES;
                    }
                    else
                    {
                        pltType = Constants.PlateType.DOUBLE_PLATES;
                    }

                }
                else if (fleetDto.FltType.equalsIgnoreCase(Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                {
                    pltType = Constants.PlateType.PERMANENT_TRAILER_PLATES;
                }
                else if (fleetDto.FltType.equalsIgnoreCase(Constants.CMVFleetTypes.Logo_Fleet_Type))
                {
                    pltType = Constants.PlateType.LOGO_TRAILER_PLATES;
                }
                else if (fleetDto.FltType.equalsIgnoreCase(Constants.CMVFleetTypes.Annual_Trailer_Fleet))
                {
                    pltType = Constants.PlateType.ANNUAL_TRAILER_PLATES;
                }
                else if (fleetDto.FltType.equalsIgnoreCase(Constants.CMVFleetTypes.Rental_Trailer_Fleet))
                {
                    pltType = Constants.PlateType.RENTAL_TRAILER_PLATES;
                }
            }
            else if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("MO"))
            {
                // For MO the plate type depends only on body style: FT and ST get trailer plates,
                // BS gets bus plates, and everything else gets power-unit plates.
                if (vehicleDto.BodyStyleInd.equalsIgnoreCaseOr(
                    "FT",
                    "ST"))
                {
                    pltType = Constants.PlateType.TRAILER_PLATES;
                }
                else if (vehicleDto.BodyStyleInd.equalsIgnoreCase("BS"))
                {
                    pltType = Constants.PlateType.BUS_PLATES;
                }
                else
                {
                    pltType = Constants.PlateType.POWERUNIT_PLATES;
                }
            }
            else
            {
                // The remaining cases get single plates for body style TR and double plates
                // otherwise. These are AB, BC and FL, non-intrastate ID and MB fleets, and
                // unlisted jurisdictions in demo mode.
                if (vehicleDto.BodyStyleInd.equalsIgnoreCase("TR"))
                {
                    pltType = Constants.PlateType.SINGLE_PLATES;
                }
                else
                {
                    pltType = Constants.PlateType.DOUBLE_PLATES;
                }

            }
            return pltType;
        }
        /// <summary>
        /// Only MO sets a sub type. Body styles TR, TK, RT and TT use the registrant's gross weight
        /// as text, so 80000 gives "80000". BS asks the vehicle query service for a bus plate type
        /// based on the seat count. Every other case returns plateSubType unchanged.
        /// </summary>
        private string getSubPlateType(FleetDto fleetDto, ref string plateSubType, VehicleDto vehicleDto, RegistrantDto regDto)
        {
            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("MO"))
            {
                if (vehicleDto.BodyStyleInd.equalsIgnoreCaseOr(
                     "TR",
                     "TK",
                     "RT",
                     "TT"))
                {
                    plateSubType = regDto.getGrossWgtQ().ToString();
                }
                else if (vehicleDto.BodyStyleInd.equalsIgnoreCase("BS"))
                {
                    plateSubType = _iVehicleQueryService.getPlateTypeforBus(vehicleDto.getSeats());
                }
            }
            return plateSubType;
        }




        /// <summary>
        /// Works on one office's inventory. It takes the CMV inventory lock for that office,
        /// allocates the plate and sticker, marks them ALO in one transaction, and releases the
        /// lock in finally. Messages go to the class-level errors member, which is also the return
        /// value.
        /// </summary>
        private AppErrors assignPlateAndSticker(VehicleSupplementDto vehicleSupplementDto, RegistrantDto registrantDto,
            VehicleDto vehicleDto, SupplementDto supplementDto, EntClientDto clientDto, ref bool flag, string officeId)

        {
            IrpTransLog irpTransLog = _irpTransLog;
            String pltType = string.Empty;
            String plateSubType = String.Empty;
            int updatedRows = 0;
            AppErrors plateErrors = new AppErrors();
            // This fleet, fetched by the vehicle supplement's keys, drives the plate type, account
            // and sticker rules. The lock code further down uses a separate fetchFleet call keyed
            // by the class's members.
            FleetDto fleet = _fleetDao.fetchFleetDto(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM);
            short stickerYear = 0;
            short stickerMonth = 0;
            var _uInvLoc = StringUtil.defaultIfEmpty(userOfficeLocation, "");
            // The plate type and, for MO, the sub type are fixed before any locking, and the plate
            // allocation below uses both.
            getPlateType(fleet, ref pltType, vehicleDto, registrantDto);
            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("MO"))
            {
                getSubPlateType(fleet, ref plateSubType, vehicleDto, registrantDto);
            }
            // The failure record is read up front so each branch can set its status and text. It
            // is written back once, near the end of the try block.
            PhxRegFailDto phxFailDtls = _phxRegFailDao.getPhxRegFailDto(vehicleSupplementDto.AccountNo,
                    vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM,
                    vehicleSupplementDto.SuppNo, vehicleSupplementDto.VehID);

            try
            {
                // When the CMCS inventory setting is off, nothing is allocated, and IRPCRED34
                // marks the failure record F.
                if (Constants.UtilSettings.UseCMCSInventory.equalsIgnoreCase(Constants.CHAR_Y))
                {
                    // DEV service types skip locking and allocation entirely. updatedRows stays 0,
                    // so finally only logs the "locked by other office" message.
                    if (vehicleSupplementDto.SrvcTypeInd != Constants.ServiceTypeCode.DEV)
                    {
                        FleetDto fleetDto = _fleetDao.fetchFleet(accountNo, fltNo, fltExpCcYy, fltExpMm);
                        bool checkLock = true;
                        // For an RWC renewal, the lock is taken only if some vehicle on the
                        // supplement needs a new plate or sticker. When none does, updatedRows
                        // stays 0 and the IRPCRED1 error below is added as well.
                        if (suppType.equalsIgnoreCaseOr(Constants.RenewalSuppTypes.RWC))
                        {
                            VehicleSupplementDto[] vehicleSupplementDtoArray = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentials(accountNo,
                                fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp);
                            if (vehicleSupplementDtoArray.Where(x => x.NewPlateF == Constants.YesNoFlag.CHAR_Y).Count() > 0
                                || vehicleSupplementDtoArray.Where(x => x.NewStkrF == Constants.YesNoFlag.CHAR_Y).Count() > 0
                            )
                            {
                                checkLock = true;
                            }
                            else
                            {
                                checkLock = false;
                                logger.error($"New plate or New sticker does not require hence inventery Locked has been skipped for Account#{accountNo}, FleetNo#{fltNo}, FleetExpYear#{fltExpCcYy}, FleetExpMm#{fltExpMm}, SuppNo#{supNotofetchvehiclesupp}");
                            }
                        }
                        if (checkLock)
                        {
                            // The lock is tried only when the lock status for this CMV fleet type
                            // and office reads unlocked or "0". An existing lock row is updated to
                            // locked; otherwise a new row is inserted, carrying the workstation
                            // id. Any other status leaves updatedRows at 0, which ends in IRPCRED1
                            // instead of an allocation.
                            if (_inventoryLockDao.searchLockStatus_Lock_IRP_Inventory(fleetDto.CMVFleetType, officeId).equalsIgnoreCaseOr(InventoryLockStatus.IUnlock, "0"))
                            {
                                if (_inventoryLockDao.checkExist_Lock_IRP_Inventory(fleetDto.CMVFleetType, officeId))
                                {
                                    updatedRows = _inventoryLockDao.updateLock_IRP_Inventory(InventoryLockStatus.ILock, accountNo,
                                    (int)fltNo, (int)fltExpCcYy, (int)supNo, userId, DateTime.Now,
                                    fleetDto != null ? fleetDto.CMVFleetType : "", officeId);
                                }
                                else
                                    updatedRows = _inventoryLockDao.lock_IRP_Inventory(InventoryLockStatus.ILock, accountNo,
                                    (int)fltNo, (int)fltExpCcYy, (int)fltExpMm, (int)supNo, userId, DateTime.Now,
                                    fleetDto != null ? fleetDto.CMVFleetType : "", officeId, this.irpSessionContext.WorkstationId);
                            }
                        }
                        // A positive row count means this call took the lock, and it is also what
                        // makes finally release it.
                        if (updatedRows > 0)
                        {
                            McsInventoryDto mcsInventoryDto = null;
                            McsInventoryDto plateDto = null;
                            if (vehicleSupplementDto.NewPlateF == Constants.YesNoFlag.CHAR_Y)
                            {
                                // SBAAccount stays 0 unless one of two cases applies. For MO, it
                                // takes the registrant's account when that account is marked for
                                // self-issuance inventory. Elsewhere, an intrastate logo fleet
                                // uses its own account number if that number appears in the
                                // comma-separated LogoPlateAssignmentAccount setting. Example:
                                // with the setting "101,202", fleet account 202 gives 202 and
                                // account 303 gives 0.
                                int SBAAccount = 0;

                                if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("MO"))
                                {
                                    AccountDto accountDto = _iAccountQueryService.getAccount(registrantDto.AccountNo);
                                    if (accountDto != null && accountDto.SelfIssuanceInventory.equalsIgnoreCase("Y"))
                                    {
                                        SBAAccount = accountDto.AccountNbr;
                                    }
                                }
                                else
                                {
                                    SBAAccount = fleet.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE) &&
                                     fleet.FltType.equalsIgnoreCase(Constants.CMVFleetTypes.Logo_Fleet_Type) &&
                                      fleet.AccountNbr.ToString().equalsIgnoreCaseOr(Constants.UtilSettings.LogoPlateAssignmentAccount.Split(',')) ? fleet.AccountNbr : 0;
                                }
                                // The plate of the vehicle's plate type, from the user's own stock at the office, else the office's
                                // (as the stickers below).
                                plateDto = _mcsInventoryDao.allocateInventory(pltType, "", userId, officeId, 0, string.Empty, SBAAccount, plateSubType)
                                    ?? _mcsInventoryDao.allocateInventory(pltType, "", string.Empty, officeId, 0, string.Empty, SBAAccount, plateSubType);
                            }
                            // Stickers come from inventory only when sticker-as-inventory
                            // assignment is on and the vehicle needs a new sticker. Each
                            // allocation tries the user's stock first and then the office's.
                            if (Constants.IsStickerAsInventoryAssignment)
                            {
                                if (vehicleSupplementDto.NewStkrF == Constants.YesNoFlag.CHAR_Y)
                                {
                                    // Trailer fleets with permanent stickers take a PERM sticker
                                    // with sticker year 0. Trailer fleets without permanent
                                    // stickers get no sticker in this block.
                                    if (fleet.FltType == Constants.FleetTypes.Trailer
                                          && Constants.IsPermanantStickers == true)
                                    {
                                        mcsInventoryDto = _mcsInventoryDao.allocateInventory("PERM", "",
                                                                userId, officeId, stickerYear, string.Empty,
                                            fleet.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE) && fleet.FltType.equalsIgnoreCase(Constants.CMVFleetTypes.Logo_Fleet_Type) &&
                                              fleet.AccountNbr.ToString().equalsIgnoreCaseOr(Constants.UtilSettings.LogoPlateAssignmentAccount.Split(',')) ? fleet.AccountNbr : 0, string.Empty);
                                        if (mcsInventoryDto == null)
                                        {
                                            mcsInventoryDto = _mcsInventoryDao.allocateInventory("PERM", "",
                                                                  string.Empty, officeId, stickerYear, string.Empty,
                                                fleet.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE) && fleet.FltType.equalsIgnoreCase(Constants.CMVFleetTypes.Logo_Fleet_Type) &&
                                              fleet.AccountNbr.ToString().equalsIgnoreCaseOr(Constants.UtilSettings.LogoPlateAssignmentAccount.Split(',')) ? fleet.AccountNbr : 0, string.Empty);
                                        }
                                    }
                                    else if (fleet.FltType != Constants.FleetTypes.Trailer)
                                    {
                                        // Other fleets take a sticker coded by the fleet's
                                        // expiration month for the fleet's expiration year. The
                                        // same year and month fill the IRPCRED35 message below.
                                        stickerYear = fleet.FltExpYear;
                                        stickerMonth = fleet.FltExpMonth;
                                        string stkrMonthCode = Constants.AppUtil.convertMonthtoStkrCode(fleet.FltExpMonth);
                                        mcsInventoryDto = _mcsInventoryDao.allocateInventory(stkrMonthCode, "",
                                                                    userId, officeId, stickerYear, string.Empty,
                                             fleet.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE) && fleet.FltType.equalsIgnoreCase(Constants.CMVFleetTypes.Logo_Fleet_Type) &&
                                              fleet.AccountNbr.ToString().equalsIgnoreCaseOr(Constants.UtilSettings.LogoPlateAssignmentAccount.Split(',')) ? fleet.AccountNbr : 0
                                        , string.Empty);
                                        if (mcsInventoryDto == null)
                                        {
                                            mcsInventoryDto = _mcsInventoryDao.allocateInventory(stkrMonthCode, "",
                                                                                  string.Empty, officeId, stickerYear, string.Empty,
                                             fleet.CMVFleetType.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE) && fleet.FltType.equalsIgnoreCase(Constants.CMVFleetTypes.Logo_Fleet_Type) &&
                                              fleet.AccountNbr.ToString().equalsIgnoreCaseOr(Constants.UtilSettings.LogoPlateAssignmentAccount.Split(',')) ? fleet.AccountNbr : 0
                                        , string.Empty);
                                        }
                                    }
                                    // When no sticker was found, a PERM failure gives IRPCRED36
                                    // and a month sticker gives IRPCRED35, with the month padded
                                    // to two digits (3 becomes "03"). The record is marked F here
                                    // in every case. That includes a trailer fleet without
                                    // permanent stickers, which adds no message.
                                    if (mcsInventoryDto == null)
                                    {
                                        if (fleet.FltType == Constants.FleetTypes.Trailer && Constants.IsPermanantStickers == true)
                                            plateErrors.addAppError(new AppError(GiveErrorString(vehicleDto.VIN, registrantDto.UnitNo,
                     string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCRED36), "PERM", userId, officeId
                     ))));
                                        else if (fleet.FltType != Constants.FleetTypes.Trailer)
                                            plateErrors.addAppError(new AppError(GiveErrorString(vehicleDto.VIN, registrantDto.UnitNo,
                                           string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCRED35), userId, officeId, stickerMonth.ToString("00"), stickerYear)
                                            )));
                                        phxFailDtls.RgErrorDesc = Constants.AppUtil.extractString(plateErrors);
                                        phxFailDtls.RegStatus = "F";

                                    }

                                }
                            }
                            // Allocation goes ahead only when extractErrors finds nothing in
                            // plateErrors. A plate that could not be allocated adds no error, so a
                            // sticker can be committed without a plate.
                            if (Constants.AppUtil.extractErrors(plateErrors) == null)
                            {
                                // Uses ReadCommitted with a timeout of TransactionTimeout minutes,
                                // since the TimeSpan arguments are hours, minutes and seconds. A
                                // setting of 5 gives 00:05:00.
                                TransactionOptions txOptions = new TransactionOptions();
                                txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                                txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
                                try
                                {
                                    using (var rtnVal = new TransactionScope(TransactionScopeOption.Required, txOptions))
                                    {
                                        // The plate is taken (ALO) and logged as the sticker below, and the registration carries it.
                                        if (plateDto != null)
                                        {
                                            // updateAllocateInventory first ties the item to this
                                            // vehicle and registrant. The before-image row ("B")
                                            // is then logged with status DEL, and the after-image
                                            // ("A") with status ALO, stamped with the class
                                            // timestamp, the user and the workstation.
                                            plateDto = updateAllocateInventory(plateDto, vehicleSupplementDto, registrantDto);
                                            plateDto.ProdStatusInd = "DEL";
                                            irpTransLog.insertTransLog(this.irpSessionContext, this.irpSessionContext.getTransectionId(), DBTablesNames.MCS_INVENTORY, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, plateDto.getString());
                                            plateDto.ProdStatusInd = "ALO";
                                            plateDto.StatusEffDt = timestamp;
                                            plateDto.UserIdInv = userId;
                                            plateDto.ProdIssueDt = timestamp;
                                            plateDto.LastUpdTs = timestamp;
                                            plateDto.LastUpdUserid = userId;
                                            plateDto.WorkStationId = this.irpSessionContext.getWorkstationId();
                                            _mcsInventoryDao.updateMcsInventoryDto(plateDto);
                                            irpTransLog.insertTransLog(this.irpSessionContext, this.irpSessionContext.getTransectionId(), DBTablesNames.MCS_INVENTORY, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, plateDto.getString());
                                            // The registrant takes the plate before the sticker
                                            // step, so updateRegistrantDtoforSticker receives a
                                            // registrant that already carries the plate.
                                            registrantDto = updateRegistrantDtoforPlate(plateDto, registrantDto);
                                        }
                                        if (mcsInventoryDto != null)
                                        {
                                            mcsInventoryDto = updateAllocateInventory(mcsInventoryDto,
                                                                             vehicleSupplementDto, registrantDto);
                                            mcsInventoryDto.ProdStatusInd = "DEL";
                                            irpTransLog.insertTransLog(this.irpSessionContext, this.irpSessionContext.getTransectionId(), DBTablesNames.MCS_INVENTORY, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, mcsInventoryDto.getString());

                                            mcsInventoryDto.ProdStatusInd = "ALO";
                                            mcsInventoryDto.StatusEffDt = timestamp;
                                            mcsInventoryDto.UserIdInv = userId;
                                            mcsInventoryDto.ProdIssueDt = timestamp;
                                            mcsInventoryDto.LastUpdTs = timestamp;
                                            mcsInventoryDto.LastUpdUserid = userId;
                                            mcsInventoryDto.WorkStationId = this.irpSessionContext.getWorkstationId();
                                            _mcsInventoryDao.updateMcsInventoryDto(mcsInventoryDto);
                                            irpTransLog.insertTransLog(this.irpSessionContext, this.irpSessionContext.getTransectionId(), DBTablesNames.MCS_INVENTORY, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, mcsInventoryDto.getString());

                                            registrantDto = updateRegistrantDtoforSticker(mcsInventoryDto, registrantDto);
                                        }
                                        // Status P and the cleared description are set on the
                                        // in-memory record and written later. Complete is what
                                        // lets the scope commit; an exception before it leaves the
                                        // scope to roll back on dispose.
                                        phxFailDtls.RegStatus = "P";
                                        phxFailDtls.RgErrorDesc = string.Empty;
                                        rtnVal.Complete();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    logger.fatal("Exception in assign  assignPlateAndSticker()" + exp.Message);
                                    // The exception is wrapped and rethrown, so the outer catch
                                    // wraps it again and the registration update below is skipped.
                                    throw new Exception("Exception in assign assignPlateAndSticker()" + exp.Message, exp);
                                }
                                // The registration is updated after the scope has closed, so this
                                // step is outside the inventory transaction. It passes false,
                                // where DoPlate passes true.
                                updateRegistrationDetailsForCredentials(supplementDto, registrantDto, vehicleSupplementDto, this.irpSessionContext, false);

                            }

                        }
                        else
                        {
                            // IRPCRED1 is added without a VIN or unit prefix, because
                            // GiveErrorString receives empty strings. The failure record's status
                            // is not changed on this path.
                            errors.addAppError(new AppError(GiveErrorString("", "", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCRED1))));
                        }
                    }
                }
                else
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPCRED34));
                    phxFailDtls.RgErrorDesc = Constants.AppUtil.extractString(errors);
                    phxFailDtls.RegStatus = "F";
                }
                // Plate errors are merged only when officeId is not the literal "ADM", so messages
                // from an ADM pass stay out of the returned errors.
                if (officeId != "ADM")
                {
                    errors.addAppErrors(plateErrors);
                }
                // The failure record is written on every path that reaches this line, including
                // DEV and lock failure, where it was not modified.
                _iPaymentCommandService.updatePhxRegFailDto(phxFailDtls, this.irpSessionContext);

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in CredencialAssignment.assignPlateAndSticker():" + exp);
                throw new Exception("Exception in CredencialAssignment.assignPlateAndSticker():" + exp.Message, exp);
            }
            finally
            {
                // The lock is released whenever this call took it, even after an exception. The
                // release always goes through updateLock_IRP_Inventory, including when the lock
                // row was newly inserted.
                if (Constants.UtilSettings.UseCMCSInventory.equalsIgnoreCase(Constants.CHAR_Y) && updatedRows != 0)
                {
                    try
                    {
                        FleetDto fleetDto = _fleetDao.fetchFleet(accountNo, fltNo, fltExpCcYy, fltExpMm);
                        _inventoryLockDao.updateLock_IRP_Inventory(InventoryLockStatus.IUnlock, accountNo,
                            (int)fltNo, (int)fltExpCcYy, (int)supNo, userId, DateTime.Now,
                            fleetDto != null ? fleetDto.CMVFleetType : "", officeId);
                    }
                    catch (Exception exp)
                    {
                        logger.fatal("Exception in CredencialAssignment.assignPlateAndSticker() while unlocking the inventory lock table:" + exp.Message, exp);
                        // An exception thrown here replaces any exception that was already leaving
                        // the try block.
                        throw new Exception("Exception in CredencialAssignment.assignPlateAndSticker() while unlocking the inventory lock table:: " + exp.Message, exp);
                    }
                }
                else if(Constants.UtilSettings.UseCMCSInventory.equalsIgnoreCase(Constants.CHAR_Y) && updatedRows == 0)
                {
                    // This is also logged when no lock was attempted, such as for DEV service
                    // types or an RWC renewal that needs no new items.
                    logger.error("Inventory Locked by other office");
                }

            }
            // Returns the class-level errors member, not plateErrors, so plate messages reach the
            // caller only through the merge above.
            return errors;
        }
    }
}
