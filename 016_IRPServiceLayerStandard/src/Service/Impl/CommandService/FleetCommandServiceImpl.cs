/*
 * Creates a new fleet and the records attached to it inside one ReadCommitted transaction scope,
 * whose timeout in minutes comes from the IRP settings. insertFleet first checks whether the
 * fleet's addresses, DBA or fleet RIN differ from the previous year's fleet. Depending on the
 * session's function code, it may then call the VELLENOService operations
 * VehicleDataLicensingUpdate or FleetUpdateRequest, returning early when they report errors. After
 * that it inserts the fleet and its physical, mailing and shipping addresses, then optional
 * intrastate mileage, comments, powers of attorney, activity entries, a supplement when none
 * exists, account flags, document collections and an override event, writing a translog row after
 * most inserts. The SessionContext is read and changed throughout: session and transaction ids,
 * supplement number, DMS URL and client details are set on it for later steps and for the caller.
 */
using System;
using System.Collections.Generic;
using System.Transactions;

using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.Enterprise;

using Utility.Standard.Dto;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.Enterprise;

using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;


using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;



using Utility.Standard.Dto.UIC.LCS;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class FleetCommandService : IFleetCommandService
    {
        /// <summary>
        /// Returns the same AppErrors instance it receives, with service errors or informational
        /// messages added to it. Any return before the scope's Complete call disposes the scope
        /// uncompleted, so work enlisted in it is rolled back.
        /// </summary>
        public AppErrors insertFleet(SessionContext Context, FleetDto fleetDto, String remoteAddr, List<PwrOfAttorneyDto> pwrOfAttorneyDtos, AddressDto physicalAddr, AddressDto mailingAddr, AddressDto shippingAddr, AddressDto OneTimeMAilingAddr, List<CommentDtoVO> commentList, List<McsDocumentDto> mcsDocumentDtoList, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, List<McsDocumentDto> vehmcsDocumentDtoList, List<McsDocumentRelIrpDto> vehmcsDocumentRelIrpDtoList, UsdotAddrChangeDto changeAddrDto, AppErrors errors, McsEventLogDto overrideEventDto,string scanDocumentsNowOrLater,string scanVehicleNowOrLater, SessionDocumentVo sessionDocumentVo)
        {
            String debugData = "";


            // TimeSpan(0, n, 0) means hours, minutes, seconds, so a configured value of 5 gives a
            // five-minute transaction timeout.
            TransactionOptions txoptions;
            txoptions = new TransactionOptions();
            txoptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txoptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                // Required joins an ambient transaction if the caller already has one, otherwise
                // it starts a new one; Complete is called only once, at the very end of the block.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txoptions))
                {
                
                Applogger.info("insertFleet - 1");
                // Account and fleet numbers always come from the session and overwrite whatever
                // the incoming fleetDto carried, so every key derived below uses the session's
                // values.
                int AccountNo = Context.AccountNumber;
                fleetDto.AccountNbr = AccountNo;
                fleetDto.FleetNbr = Context.FleetNumber;
                
                // Nulls are skipped, so the list holds zero to three addresses, in the order
                // physical, mailing, shipping; both external requests below receive this same
                // list.
                List<AddressDto> addList = new List<AddressDto>();
                // The account is needed only for its Can, which looks up the client; a null
                // account or client would throw here and surface through the catch block as a
                // wrapped exception.
                AccountDto account = _accountDao.fetchAccount(Convert.ToInt64(Context.AccountNumber));
                if (physicalAddr != null) addList.Add(physicalAddr);
                if (mailingAddr != null) addList.Add(mailingAddr);
                if (shippingAddr != null) addList.Add(shippingAddr);              

                EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(account.Can);
                // ParentRin goes through ToString and Trim before Convert.ToInt32, so a padded
                // value like " 123 " becomes 123 while a non-numeric value throws FormatException.
                int parentRin = Convert.ToInt32(entClientDto.ParentRin.ToString().Trim());

                // This flag only decides whether the RWC path calls VehicleDataLicensingUpdate; it
                // stays false only when a previous-year fleet exists and nothing compared below
                // differs.
                bool addAddress = false;
                /*Start Code for E-23:If existing dba or address is changed,flag as true*/
                FleetDto flts = _fleetDao.fetchFleetDtoPreviousYear(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth);
                // No previous-year fleet for this account, fleet number and expiry year and month
                // means everything counts as changed, via the else branch.
                if (flts != null)
                {
                    // The lookups use the previous fleet's number and expiry year with the same
                    // type codes "P" and "M" and app code "I" that the inserts below assign to new
                    // addresses.
                    AddressDto existingPhAddress = _addressDao.getAddress(fleetDto.AccountNbr, "P", "I", flts.FleetNbr, flts.FltExpYear);
                    AddressDto existingMlAddress = _addressDao.getAddress(fleetDto.AccountNbr, "M", "I", flts.FleetNbr, flts.FltExpYear);

                    // A change is either two non-null addresses that are not equal, or exactly one
                    // side being null; if both are null the flag is left as it was. For example, a
                    // stored physical address with no new one sets the flag.
                    if ((existingPhAddress != null && physicalAddr != null && !existingPhAddress.equals(physicalAddr)))
                    {
                        addAddress = true;
                    }

                    else
                    if ((existingPhAddress == null && physicalAddr != null) ||
                        (existingPhAddress != null && physicalAddr == null))
                    {
                        addAddress = true;
                    }

                    // Mailing addresses follow the same rule as physical ones; shipping addresses
                    // are never compared.
                    if ((existingMlAddress != null && mailingAddr != null && !existingMlAddress.equals(mailingAddr)))
                    {
                        addAddress = true;
                    }

                    else
                    if ((existingMlAddress == null && mailingAddr != null) ||
                        (existingMlAddress != null && mailingAddr == null))
                    {
                        addAddress = true;
                    }
                    // A different fleet RIN or DBA also counts as a change, even when every
                    // address matches.
                    if (!flts.FlFleetRin.Equals(fleetDto.FlFleetRin) || !flts.DBA.Equals(fleetDto.DBA))
                    {
                        addAddress = true;
                    }
                }
                else
                {
                    addAddress = true;
                }
                // One timestamp is reused for the fleet, its addresses and powers of attorney, so
                // those rows share an identical update and service time.
                DateTime currentevent = DateTime.Now;
                DateTime dtFltEfDate = new DateTime(fleetDto.getFltEffDate().Year, fleetDto.getFltEffDate().Month, 1);
                // Captured once here; it is case-normalized later, when the supplement is built.
                String funccde = Context.getIrpFunction();

                IrpTransLog transLog = _irpTransLog;
                Applogger.info("insertFleet - 2");
                // For any function other than AAC or RWC, the session and transaction ids are
                // reset to 0 before the translog writes below read them from the context.
                if (!StringUtil.equalsIgnoreCaseOr(funccde, "AAC", "RWC"))
                {
                    Context.setSessionNbr(0);
                    Context.setTransectionId(0);
                }
                // The remote licensing update runs before any local insert, so an error from it
                // returns with nothing written locally.
                if ((StringUtil.equalsIgnoreCaseOr(funccde, "RWC")) && (addAddress))
                {
                    PhxRegFailDto phxRegFailDto = new PhxRegFailDto();
                    UICInput ip = null;
                    UICOutput op = null;
                    VehicleDataLicensingUpdateRequest vehicleDataLicensingUpdateRequest = new VehicleDataLicensingUpdateRequest
                    {
                        fleetInfo = fleetDto,
                        addressInfo = addList,
                        phxRegFailDto = phxRegFailDto
                    };
                    ip = new UICInput
                    {
                        ParameterDto = vehicleDataLicensingUpdateRequest,
                        InterfaceName = "VELLENOService",
                        UNAME = Context.UserId,
                        OperationName = "VehicleDataLicensingUpdate"
                    };
                    
                    op = _iUICConnectorQueryService.execute(ip, Context);
                    // The method goes on unless all three hold: a response exists, it carries
                    // AppErrors, and extractErrors finds real errors in them.
                    if (op != null)
                    {
                        if (op.AppErrors != null)
                        {
                            if (Constants.AppUtil.extractErrors(op.AppErrors) != null)
                            {
                                errors.addAppErrors(op.AppErrors);
                                return errors;
                            }
                        }
                    }
                }

                // This reads the function from the context again instead of funccde; the two are
                // still equal here because funccde is not reassigned until the supplement step.
                if (StringUtil.equalsIgnoreCaseOr(Context.getIrpFunction(), "AFL", "AAC"))
                {
                    // The translog row is written before the remote call so that its UID can later
                    // be marked with either the provider's timestamp or an error.
                    long translogUid = transLog.insertTransLog(Context, Context.getTransectionId(),
                        DBTablesNames.LCSINSERTFLEETUPDATE, "I",
                        "A", TransLog.BLANK, "");

                    // The request starts with fleetRin 0 and is read back after the call, so the
                    // value used depends on what the call leaves in the request object.
                    int fleetRin = 0;
                    UICInput icmfp1 = null;
                    UICOutput ocmfp1 = null;
                    FleetUpdateRequestRequest fleetUpdateRequestRequest = new FleetUpdateRequestRequest
                    {
                        fleetInfo = fleetDto,
                        addressInfo = addList,
                        parentRin = parentRin,
                        mainFrameUserId = Context.MainFrameUserId,
                        fleetRin = fleetRin
                    };
                    icmfp1 = new UICInput
                    {
                        ParameterDto = fleetUpdateRequestRequest,
                        InterfaceName = "VELLENOService",
                        UNAME = Context.UserId,
                        OperationName = "FleetUpdateRequest"
                    };

                    ocmfp1 = _iUICConnectorQueryService.execute(icmfp1, Context);
                    // A non-zero fleet RIN already on the context always wins. Otherwise the
                    // request's value is used, so a context value of 0 with the request untouched
                    // gives 0 and ends in IRPFLT171 below.
                    fleetRin = ((Context.getFlFleetRin() == 0) ? fleetUpdateRequestRequest.fleetRin : Context.getFlFleetRin());
                    // The format "000000000" zero-pads to nine digits, so 1234 is logged as
                    // 000001234; the same padding appears in the IRPFLT165 message.
                    Applogger.info("E23 called - " + fleetRin.ToString("000000000"));
                    TransLogDto dtoTransLog = _transLogDao.getTanslogDtobyUID(translogUid, Context.getTransectionId());
                    if (ocmfp1 != null)
                    {
                        // When real errors come back, the translog row is marked as failed and the
                        // method returns before the fleet is inserted.
                        if (Constants.AppUtil.extractErrors(ocmfp1.AppErrors) != null)
                        {

                            _transLogDao.updateTransLogForError(Context.getTransectionId(), translogUid, Context.UserId, "");
                            errors.addAppErrors(ocmfp1.AppErrors);
                            return errors;
                        }
                        else
                        {
                            if (ocmfp1.ResponseDto != null)
                            {
                                // This is a direct cast, so a ResponseDto of any other type throws
                                // InvalidCastException instead of yielding null.
                                LcsResponse res = (LcsResponse)ocmfp1.ResponseDto;
                                if (res != null)
                                {
                                    // The provider's timestamp is kept in the translog row image,
                                    // and IRPFLT165 is added to errors as a message carrying the
                                    // padded RIN.
                                    dtoTransLog.Row_Image_Text = res.ServiceProviderTimestamp;
                                    _transLogDao.updateTransLogDto(dtoTransLog);
                                    Applogger.info("E23 called success mesage set with FlFleetRin - " + fleetRin.ToString("000000000"));
                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPFLT165, new string[] { fleetRin.ToString("000000000") }));
                                    Applogger.info("E23 success message - " + fleetRin.ToString("000000000"));
                                }
                            }
                            // Because the last clause is AppErrors != null, this runs whenever the
                            // response carries any AppErrors object, including one with only
                            // messages. Unlike the branch above, it does not return, so the insert
                            // continues.
                            if (Constants.AppUtil.extractErrors(ocmfp1.AppErrors) != null || Constants.AppUtil.extractMessages(ocmfp1.AppErrors) != null || ocmfp1.AppErrors != null)
                            {
                                _transLogDao.updateTransLogForError(Context.getTransectionId(), translogUid, Context.UserId, "");
                                errors.addAppErrors(ocmfp1.AppErrors);
                            }
                        }


                    }
                    Applogger.info("E23 serviceOutput block complete - " + fleetRin.ToString("000000000"));
                    // The RIN goes through a string round trip before it is stored, which leaves
                    // the numeric value unchanged.
                    fleetDto.FlFleetRin = Convert.ToInt32(fleetRin.ToString().Trim());
                    Applogger.info("E23 fleetDto.FlFleetRin - " + fleetDto.FlFleetRin.ToString());
                    // Only the AFL and AAC path can stop here: a zero RIN returns IRPFLT171 before
                    // any local insert.
                    if (fleetDto.FlFleetRin == 0)
                    {
                        Applogger.info("E23 fleetDto.FlFleetRin - 0 ");
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPFLT171));
                        return errors;
                    }
                }
                // The status effective date keeps only the date part, while the last-update field
                // keeps the full time of day.
                fleetDto.setFltStEffDate(currentevent.Date);
                fleetDto.setLastUpdTs(currentevent);
                fleetDto.OfficeId = Context.OfficeId;
                fleetDto.Comment = "";
                fleetDto.setUserId(Context.getUserId());
                Applogger.info("insertFleet - 3");
                fleetDto.WorkstationId = Context.WorkstationId;
                int naicNbr = 0;
                fleetDto.setNaicNbr(naicNbr);
               
                // The fleet is inserted only after every remote check has passed; the address,
                // mileage, supplement and attorney rows below copy their keys from this fleetDto.
                _fleetDao.insertFleet(fleetDto);
                // Each address gets the fleet's account, fleet number and expiry year and month,
                // app indicator "I", a type indicator ("P", "M" or "S"), and its own new Uid1 from
                // the address DAO before it is inserted.
                if (physicalAddr != null)
                {
                    physicalAddr.AccountNbr = fleetDto.getAccountNbr();
                    physicalAddr.FltNbr = fleetDto.getFleetNbr();
                    physicalAddr.FltExpYear = fleetDto.getFltExpYear();
                    physicalAddr.FltExpMonth = fleetDto.getFltExpMonth();
                    physicalAddr.AppInd = "I";
                    physicalAddr.TypeInd = "P";
                    physicalAddr.LastUpdTs = currentevent;
                    physicalAddr.ServiceTs = currentevent;
                    physicalAddr.LastUpdUserId = Context.UserId;
                    physicalAddr.Uid1 = _addressDao.getNewAddressUid1();
                    physicalAddr.OfficeId = Context.OfficeId;
                    physicalAddr.WorkStationId = Context.WorkstationId;
                    _addressDao.insertAddress(physicalAddr);
                    // Every address insert is followed by a translog row carrying that address's
                    // string image.
                    transLog.insertTransLog(Context,Context.getTransectionId(), DBTablesNames.MCS_FL_ADDRESS, "I", "A", TransLog.BLANK, physicalAddr.getString());
                    Applogger.info("insertFleet - 4");
                }

                if (mailingAddr != null)
                {
                    mailingAddr.AccountNbr = fleetDto.getAccountNbr();
                    mailingAddr.FltNbr = fleetDto.getFleetNbr();
                    mailingAddr.FltExpYear = fleetDto.getFltExpYear();
                    mailingAddr.FltExpMonth = fleetDto.getFltExpMonth();
                    mailingAddr.AppInd = "I";
                    mailingAddr.TypeInd = "M";
                    mailingAddr.LastUpdTs = currentevent;
                    mailingAddr.ServiceTs = currentevent;
                    mailingAddr.LastUpdUserId = Context.UserId;
                    mailingAddr.Uid1 = _addressDao.getNewAddressUid1();
                    mailingAddr.OfficeId = Context.OfficeId;
                    mailingAddr.WorkStationId = Context.WorkstationId;
                    _addressDao.insertAddress(mailingAddr);
                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_FL_ADDRESS, "I", "A", TransLog.BLANK, mailingAddr.getString());
                    Applogger.info("insertFleet - 5");
                }
                if (shippingAddr != null)
                {
                    shippingAddr.AccountNbr = fleetDto.getAccountNbr();
                    shippingAddr.FltNbr = fleetDto.getFleetNbr();
                    shippingAddr.FltExpYear = fleetDto.getFltExpYear();
                    shippingAddr.FltExpMonth = fleetDto.getFltExpMonth();
                    shippingAddr.AppInd = "I";
                    shippingAddr.TypeInd = "S";
                    shippingAddr.LastUpdTs = currentevent;
                    shippingAddr.ServiceTs = currentevent;
                    shippingAddr.LastUpdUserId = Context.UserId;
                    shippingAddr.Uid1 = _addressDao.getNewAddressUid1();
                    shippingAddr.OfficeId = Context.OfficeId;
                    shippingAddr.WorkStationId = Context.WorkstationId;
                    _addressDao.insertAddress(shippingAddr);
                    transLog.insertTransLog(Context,Context.TransectionId, DBTablesNames.MCS_FL_ADDRESS, "I", "A", TransLog.BLANK, shippingAddr.getString());
                    Applogger.info("insertFleet - 6");
                }

                // The fleet's own translog row is written after its addresses, even though the
                // fleet row was inserted first.
                transLog.insertTransLog(Context,Context.TransectionId, DBTablesNames.MCS_IR_FL, "I", "A", TransLog.BLANK, fleetDto.getString());
                // Intrastate fleets get a single mileage row for the base jurisdiction: 100
                // percent normally, or 0.00 when the function is REI.
                if (Context.IsIntrastateFleet)
                {
                    MileageDto mileageDto = new MileageDto();
                    mileageDto.AccountNbr = fleetDto.AccountNbr;
                    mileageDto.FleetNumber = fleetDto.FleetNbr;
                    mileageDto.FltExpYear = fleetDto.FltExpYear;
                    mileageDto.FltExpMonth = fleetDto.FltExpMonth;
                    mileageDto.Jur = Constants.UtilSettings.BaseJuris;
                    mileageDto.SuppNumber = Context.SupplementNbr;
                    mileageDto.MileageType = "A";
                    mileageDto.MileageTypeString = "A";
                    mileageDto.MileageNumber = 0;
                    if (StringUtil.equalsIgnoreCaseOr(funccde, "REI"))
                    {
                        mileageDto.MileagePercentage = 0.00m;
                    }
                    else
                    {
                        mileageDto.MileagePercentage = Convert.ToDecimal(100);
                    }

                    mileageDto.MileagePlan = "I";
                    // Year and month are stored as unpadded strings, so an effective month of
                    // March becomes "3".
                    mileageDto.MileageEffYear = fleetDto.FltEffDate.Year.ToString();
                    mileageDto.MileageEffMonth = fleetDto.FltEffDate.Month.ToString();
                    mileageDto.setLastUpdUserId(Context.getUserId());
                    mileageDto.setLastUpdTs(DateTime.Now);
                    mileageDto.WorkStationId = Context.WorkstationId;
                    mileageDto.OfficeId = Context.OfficeId;
                    _mileageDao.setMileage(mileageDto);
                    transLog.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_IR_MI, "I", "A", TransLog.MILEAGE, mileageDto.getString());
                }
                Applogger.info("insertFleet - 7");
                int SeqNo = -1;
                int StaffNbr = -1;
                _iCommentCommandService.insertupdateCommentDto(AppType.IRP, Context, commentList, SeqNo, StaffNbr, "FLT", TransLog.BLANK);
                Applogger.info("insertFleet - 8");
                // A null or empty list skips powers of attorney entirely.
                if (pwrOfAttorneyDtos != null)
                    if (pwrOfAttorneyDtos.Count > 0)
                    {
                        foreach (PwrOfAttorneyDto pwrOfAttorneyDto in pwrOfAttorneyDtos)
                        {
                            // A sequence number is fetched for each entry inside the loop, after
                            // the previous entry has been inserted.
                            short seqNbr = _pwrOfAttorneyDao.fetchSeqNo(fleetDto.getAccountNbr(), fleetDto.getFleetNbr(), fleetDto.getFltExpYear(), "I");
                            pwrOfAttorneyDto.SeqNo = seqNbr;
                            pwrOfAttorneyDto.Can = fleetDto.AccountNbr;
                            pwrOfAttorneyDto.FleetNo = fleetDto.FleetNbr;
                            pwrOfAttorneyDto.FleetYear = fleetDto.FltExpYear;
                            pwrOfAttorneyDto.setPwrSrvcTs(currentevent);
                            pwrOfAttorneyDto.setStatusEffDate(currentevent);
                            // Dashes are removed from the phone number, so "555-0100" becomes
                            // "5550100"; a null phone would throw here.
                            pwrOfAttorneyDto.setAttroneyPhone(pwrOfAttorneyDto.getAttroneyPhone().Replace("-", ""));
                            pwrOfAttorneyDto.setStatusInd("A");
                            pwrOfAttorneyDto.setClientAppType("I");
                            pwrOfAttorneyDto.setLastUpdTs(DateTime.Now);
                            pwrOfAttorneyDto.setLastUpdUserId(Context.getUserId());
                            pwrOfAttorneyDto.OfficeId = Context.OfficeId;
                            // A missing email is stored as an empty string rather than null.
                            pwrOfAttorneyDto.AttorneyEmail = pwrOfAttorneyDto.AttorneyEmail ?? string.Empty;
                            pwrOfAttorneyDto.WorkStationId = Context.WorkstationId;
                            _pwrOfAttorneyDao.insertPwrOfAttorney(pwrOfAttorneyDto);
                            transLog.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_PWR_ATTORNEY, "I", "A", TransLog.BLANK, pwrOfAttorneyDto.getString());
                            Applogger.info("insertFleet - 9");
                        }
                    }
                if (changeAddrDto != null)
                {
                    _iVehicleCommandService.insertUsdotAddrChangeDto(changeAddrDto, Context, TransLog.BLANK);
                }
                Applogger.info("insertFleet - 10");
                // Activity codes are SUP_RWC for RWC and SUP_REI for REI. Any other function logs
                // "NEW INTRASTATE FLEET" when the context marks a trailer fleet, otherwise "NEW
                // FLEET".
                if (StringUtil.equalsIgnoreCase(Context.getIrpFunction(), "RWC"))
                {
                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(Context.IsIntrastateFleet), Context.getUserId(), Context.getOfficeId(), Context.getWorkstationId(), remoteAddr, "SUP_RWC", fleetDto.getAccountNbr(), (int)fleetDto.getFleetNbr(), (int)fleetDto.getFltExpYear(), (int)fleetDto.getFltExpMonth(), Context);
                    Applogger.info("insertFleet - 11");
                }
                else if (StringUtil.equalsIgnoreCase(Context.getIrpFunction(), "REI"))
                {
                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(Context.IsIntrastateFleet), Context.getUserId(), Context.getOfficeId(), Context.getWorkstationId(), remoteAddr, "SUP_REI", fleetDto.getAccountNbr(), (int)fleetDto.getFleetNbr(), (int)fleetDto.getFltExpYear(), (int)fleetDto.getFltExpMonth(), Context);
                    Applogger.info("insertFleet - 12");
                }
                else
                {
                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(Context.IsIntrastateFleet), Context.getUserId(), Context.getOfficeId(), Context.getWorkstationId(), remoteAddr, Context.IsTrailerFleet ? "NEW INTRASTATE FLEET" : "NEW FLEET", fleetDto.getAccountNbr(), (int)fleetDto.getFleetNbr(), (int)fleetDto.getFltExpYear(), (int)fleetDto.getFltExpMonth(), Context);
                    Applogger.info("insertFleet - 13");
                }

                SupplementDto supplementDto = null;
                // The lookup uses the fleet keys and the context's supplement number; a new
                // supplement is built only when none is found, so an existing one is left
                // untouched.
                supplementDto = _supplementDao.getSupplement(fleetDto.AccountNbr, fleetDto.getFleetNbr(), fleetDto.getFltExpYear(),
                    fleetDto.getFltExpMonth(), Context.getSupplementNbr());
                if (supplementDto == null)
                {
                    SupplementDto supplement = new SupplementDto();
                    supplement.AccountNbr = fleetDto.AccountNbr;
                    supplement.FltNbr = fleetDto.FleetNbr;
                    supplement.FltExpCcYy = fleetDto.FltExpYear;
                    supplement.FltExpMm = fleetDto.FltExpMonth;
                    // The number starts at 0 and is read back after the insert to update the
                    // context, so later steps in the session use whatever number the stored
                    // supplement ends up with.
                    supplement.setSuppNbr(0);
                    // Only the four listed codes are uppercased, so "rwc" becomes "RWC"; any other
                    // code is stored exactly as it came from the context.
                    if (funccde.Equals("AAC", StringComparison.OrdinalIgnoreCase))
                    {
                        funccde = "AAC";
                    }
                    else if (funccde.Equals("RWC", StringComparison.OrdinalIgnoreCase))
                    {
                        funccde = "RWC"; Applogger.info("insertFleet - 14");
                    }
                    else if (funccde.Equals("RNC", StringComparison.OrdinalIgnoreCase))
                    {
                        funccde = "RNC";
                    }
                    else if (funccde.Equals("REI", StringComparison.OrdinalIgnoreCase))
                    {
                        funccde = "REI";
                    }
                    // Several text fields get a single space and others an empty string; each is
                    // set on purpose, and the two are different stored values.
                    supplement.MailF = string.Empty;
                    supplement.setSuppTypeInd(funccde);
                    supplement.setSuppEffDate(fleetDto.getFltEffDate());
                    supplement.setSuppStateInd("O");
                    supplement.setMlgComment(" ");
                    supplement.setSessionNbr(Context.getSessionNbr());
                    // Create and last-update times come from the fleet's last-update timestamp,
                    // which is the shared event time set before the fleet insert.
                    supplement.setCreateTS(fleetDto.getLastUpTs());
                    String userId = Context.getUserId();
                    supplement.setCreateUserId(userId);
                    supplement.setLastUpdUserId(userId);
                    supplement.setLastUpdTs(fleetDto.getLastUpTs());
                    supplement.setRadio(" ");
                    supplement.setManualAdjAmt(decimal.Zero);
                    supplement.setManualAdjReason(" ");
                    supplement.setFeesOverrideReason(" ");
                    supplement.setShipChk(" ");
                    supplement.setInvoiceNbrInd((short)0);
                    supplement.setPaymentOption(" ");
                    supplement.setPenaltyOverF(" ");
                    supplement.setRplFeeOverF(" ");
                    // The old carrier type and commodity class are copied from the new fleet
                    // itself.
                    supplement.setOldCarrierTypeInd(fleetDto.getFltType());
                    supplement.setOldCommdtClassInd(fleetDto.getCommodityClass());
                    supplement.setAPPEAL_F(" ");
                    supplement.PickupLocation = " ";
                    supplement.ElecDeliveryType = " ";
                    supplement.OfficeId = Context.OfficeId;
                    supplement.PickupLocation = " ";
                    supplement.ElecDeliveryType = " ";
                    supplement.QuatPaymF = "N";
                    supplement.PwrAttorneyF = "N";
                    // A blank permit location or badge number is stored as an empty string.
                    supplement.PortLocation = StringUtil.isNotBlank(Context.PermitIssueLocation) ? Context.PermitIssueLocation : string.Empty;
                    supplement.BadgeNumber = StringUtil.isNotBlank(Context.BadgeNbr) ? Context.BadgeNbr : string.Empty;
                    // The AAVT date is set only for RWC; for other functions it keeps its default.
                    if (StringUtil.equalsIgnoreCase(Context.IrpFunction, "RWC"))
                    {
                        supplement.AAVTSmartDt = fleetDto.FltEffDate;
                    }
                    supplement.WorkStationId = Context.WorkstationId;
                    _supplementDao.insertSupplement(supplement);
                    Context.setSupplementNbr(supplement.getSuppNbr());
                    Applogger.info("insertFleet - 17");
                    transLog.insertTransLog(Context,Context.TransectionId, DBTablesNames.MCS_IR_SUP, "I", "A", TransLog.BLANK, supplement.getString());
                    // The session activity is recorded for the supplement just inserted, after the
                    // context holds its number.
                    _iMcsSessionActivityCommandService.addSessionActivityForSupplement(supplement, Context, 0);
                    // Sessions that are not internal also queue a web-processing record with
                    // status "INP" and log an EXT_SUBMIT activity.
                    if (!Context.IsInternal)//extWeb 
                    {

                        // One timestamp is used for the submit, create and last-update fields of
                        // the web-processing record.
                        DateTime timeStamp = DateTime.Now;
                        McsIrWebProcessDto mcsIrWebProcessDto = new McsIrWebProcessDto();
                        mcsIrWebProcessDto.setAccountNbr(supplement.getAccountNbr());
                        mcsIrWebProcessDto.setFltNbr(supplement.getFltNbr());
                        mcsIrWebProcessDto.setFltExpCcyy(supplement.getFltExpCcYy());
                        mcsIrWebProcessDto.setFltExpMm(supplement.getFltExpMm());
                        mcsIrWebProcessDto.setSuppNbr(supplement.getSuppNbr());
                        mcsIrWebProcessDto.setSubmitDt(timeStamp);
                        mcsIrWebProcessDto.setWebUserId(Context.getUserId());
                        mcsIrWebProcessDto.setComment("");
                        mcsIrWebProcessDto.setImageFile("");
                        mcsIrWebProcessDto.CreateTs = timeStamp;
                        mcsIrWebProcessDto.setStatus("INP");
                        mcsIrWebProcessDto.setSupplementType(supplement.getSuppTypeInd());
                        mcsIrWebProcessDto.setApplicationType(AppType.IRP);
                        mcsIrWebProcessDto.setLastUpdTs(timeStamp);

                        // When the base jurisdiction is "ID", the service location is the user's
                        // office; otherwise it is the fleet's own service location.
                        mcsIrWebProcessDto.SrvcLocation = (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID")) ? Context.OfficeId : fleetDto.SrvcLocation;
                        mcsIrWebProcessDto.OfficeId = Context.OfficeId;
                        mcsIrWebProcessDto.setLastUpdUserId(Context.getUserId());
                        mcsIrWebProcessDto.PriorityInd = "";

                        _iWebProcessingCommandService.insert(mcsIrWebProcessDto);
                        transLog.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_IR_WEB_PROCESS, "I", "A", TransLog.BLANK, mcsIrWebProcessDto.getString());
                        // Uid1 and StatusInd are read from the dto after its insert, together with
                        // the supplement number.
                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(Context.IsIntrastateFleet), userId, Context.getOfficeId(), Context.getWorkstationId(), remoteAddr, "EXT_SUBMIT", mcsIrWebProcessDto.getAccountNbr(), (int)mcsIrWebProcessDto.getFltNbr(), (int)mcsIrWebProcessDto.getFltExpCcyy(), (int)mcsIrWebProcessDto.getFltExpMm(), (int)mcsIrWebProcessDto.getSuppNbr(), mcsIrWebProcessDto.Uid1, mcsIrWebProcessDto.StatusInd, Context);
                        Applogger.info("insertFleet - 18");
                    }
                }
                // Unlike the other function checks, this uses ==, which is case-sensitive. It
                // covers AAC, or AFL when the fleet number is 1.
                if (Context.IrpFunction == "AAC" || (Context.IrpFunction == "AFL" && fleetDto.FleetNbr == 1))
                {
                    AccountDto accounts = _iAccountQueryService.getAccount(fleetDto.AccountNbr);
                    // A fleet expiry day that is not valid for its month makes the DateTime
                    // constructor throw.
                    DateTime nsfDt = new DateTime((int)fleetDto.FltExpYear, (int)fleetDto.FltExpMonth, (int)fleetDto.FltExpDay);
                    // The end date is the last day of the month eleven months after the effective
                    // date; for example, an effective date in March gives the last day of February
                    // the following year.
                    DateTime notNsfDt = fleetDto.getFltEffDate().AddMonths(11);
                    notNsfDt = new DateTime(notNsfDt.Year, notNsfDt.Month, Constants.AppUtil.getNoOfDaysForMonth(notNsfDt.Month, notNsfDt.Year));
                    // Months are counted inclusively: a March effective date with a February
                    // expiry one year later gives (1*12) + (2-3) + 1 = 12, so the expiry date is
                    // used.
                    int currentMonthDaysDifference = ((nsfDt.Year - fleetDto.FltEffDate.Year) * 12) + (nsfDt.Month - fleetDto.FltEffDate.Month) + 1;
                    // Before and after images of the account are logged as "B" and "A" around the
                    // update.
                    transLog.insertTransLog(Context, Context.getTransectionId(), DBTablesNames.MCS_IRP_CLIENT, "U", "B", TransLog.BLANK, accounts.getString());
                    // A registration period of twelve or more months uses the expiry date itself;
                    // a shorter period uses the end of the month eleven months after the effective date.
                    if (currentMonthDaysDifference >= 12)
                    {
                        // Both branches set NsfF to "Y"; only BadCheckLastDt differs between them.
                        accounts.NsfF = "Y";
                        accounts.BadCheckLastDt = nsfDt;
                    }
                    else
                    {
                        accounts.NsfF = "Y";
                        accounts.BadCheckLastDt = notNsfDt;
                    }
                    _accountDao.updateAccount(accounts);
                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IRP_CLIENT, "U", "A", TransLog.BLANK, accounts.getString());
                }
                String qidString = string.Empty;
                // Queue ids are collected from both the fleet and the vehicle document lists into
                // one list.
                List<String> qidList = new List<String>();
                if (mcsDocumentDtoList != null &&  mcsDocumentDtoList.Count > 0)
                {
                    // If both document lists are handled this way, the vehicle branch runs second,
                    // so ModuleName ends as "VEHICLE".
                    if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater,"Y", "L"))
                    {
                        Context.Tin = fleetDto.TinNbr; //Added to capture clientId when user selects "scan now" later in update flow.
                        Context.UsdotNo = fleetDto.UsdotNbr; //Added to capture clientId when user selects "scan now" later in update flow.
                        Context.RegistrantName = fleetDto.RegistrantName; //Added to capture clientId when user selects "scan now" later in update flow.
                        Context.ModuleName = "FLEET";
                    }
                    // Queue ids are read only after this call, so any QueueId values it sets are
                    // included.
                    fleetDocumentCollectionFromUpdateDocument(mcsDocumentDtoList, mcsDocumentRelIrpDtoList, Context, scanDocumentsNowOrLater);
                    foreach (McsDocumentDto mcsDocumentDto in mcsDocumentDtoList)
                    {
                        // Zero or negative queue ids are left out.
                        if (mcsDocumentDto.QueueId > 0)
                        {
                            qidList.Add(Convert.ToString(mcsDocumentDto.QueueId));
                        }
                    }
                }

                if (vehmcsDocumentDtoList!=null && vehmcsDocumentDtoList.Count > 0)
                {
                    if (StringUtil.equalsIgnoreCaseOr(scanVehicleNowOrLater, "Y", "L"))
                    {
                        Context.Tin = fleetDto.TinNbr; //Added to capture clientId when user selects "scan now" later in update flow.
                        Context.UsdotNo = fleetDto.UsdotNbr; //Added to capture clientId when user selects "scan now" later in update flow.
                        Context.RegistrantName = fleetDto.RegistrantName; //Added to capture clientId when user selects "scan now" later in update flow.
                        Context.ModuleName = "VEHICLE";
                    }
                    vehicleDocumentCollectionFromUpdateDocument(vehmcsDocumentDtoList, vehmcsDocumentRelIrpDtoList, Context, scanVehicleNowOrLater);
                    foreach (McsDocumentDto mcsDocumentDto in vehmcsDocumentDtoList)
                    {
                        if (mcsDocumentDto.QueueId > 0)
                        {
                            qidList.Add(Convert.ToString(mcsDocumentDto.QueueId));
                        }
                    }
                }

                // This is true when either scan flag equals "Y", ignoring case; "L" alone never
                // opens the DMS popup.
                if (StringUtil.equalsIgnoreCaseOr("Y",scanDocumentsNowOrLater,scanVehicleNowOrLater))
                {
                    if (qidList.Count > 0)
                    {

                        // The popup URL for the collected queue ids is stored on the context for
                        // the caller to open.
                        String dmsCurl = _iDocumentQueryService.getDMSUrlPopup("Y", Context.UserId, Context.LocId, string.Empty, "QUEUE", qidList.ToArray(), string.Empty);
                        Context.OpenDMSUrl = dmsCurl;
                    }
                }
                if (overrideEventDto != null)
                {
                    _iMcsEventLogCommandService.insertMcsEventLogDto(overrideEventDto, Context);
                    Applogger.info("insertFleet - 20");
                }

                Applogger.info("insertFleet - 22");
                // This is the only place the scope is completed; every earlier return leaves the
                // transaction uncompleted.
                scope.Complete();
            }
            Applogger.info("insertFleet - 23");
            }
            catch (Exception exception)
            {
                // The original exception is logged and kept as the inner exception of the one
                // rethrown, and the scope has already been disposed uncompleted.
                Applogger.fatal("Exception in FleetServiceImpl.insertFleet() " + exception.Message + "-Data : " + debugData);
                throw new Exception("FleetServiceImpl.insertFleet() : " + exception.Message, exception);
            }
            // On success this returns the caller's errors object, which may still hold IRPFLT165
            // or service messages.
            return errors;
        }
    }
}
