/*
 * Routes each operation named in a UICInput to a private handler that builds request XML with a
 * dedicated parser, sends it through OutputHandler.CallVELLENO to a named program such as VRSX01
 * or VRSX59, and turns the reply into a UICOutput; the two address operations call a PCLookup WCF
 * client instead. realExecute inserts a fresh UICMasterDto audit row for each call, and the
 * handlers then update that one shared field at three stages: when the request is built, when a
 * reply arrives, and in their finally block with the final status. Handlers prefix the row's
 * Operation with a transaction code such as "E5: ", and some handlers call others, so several
 * stages can land on the same row. Handlers catch their own exceptions and return Status "1" with
 * the message cut to 50 characters, while anything that escapes a handler is logged and rethrown
 * by realExecute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Runtime.InteropServices;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Newtonsoft.Json;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    /// <summary>
    /// Purpose : Implements the VELLENOService interface
    /// Description : Implements the VELLENOService interface
    /// </summary>
    internal class VELLENOInterfaceImpl : VELLENOService, ExternalServiceInterface
    {

        /// <summary>
        /// Sends a request string to a named program through CallVELLENO(program, xml, errors).
        /// Each call site in this class checks the result for null before parsing. Most handlers
        /// then return null instead of an output, while GetVehicleRegInfo and GetDenialInfo still
        /// return an output in that case.
        /// </summary>
        private readonly OutputHandler _outputHandler;
        /// <summary>
        /// Inserts the audit row once per realExecute call through InsertUICMaster. Each later
        /// UpdateUICMaster call made by the handlers then receives the same uicMaster object.
        /// </summary>
        private readonly UICMasterDao _UICMasterDao;
        private AppLogger logger = new AppLogger(typeof(VELLENOInterfaceImpl));
        /// <summary>
        /// Per-call audit record held as instance state. realExecute replaces it with a new object
        /// at the start of each call, and the handlers mutate this one object, including nested
        /// calls such as GetRegistrantInfo made from VehicleDataLicensingUpdate. Because it is a
        /// field rather than a local, overlapping realExecute calls on one instance share it.
        /// </summary>
        private UICMasterDto uicMaster = new UICMasterDto();
        /// <summary>
        /// Each parser field pairs a ConvertToXml… method that builds the request string with a
        /// ConvertXml… method that reads the reply. Each handler uses only the parser injected for
        /// its own operation. The reply parsers are handed an AppErrors object to add their
        /// findings to.
        /// </summary>
        private readonly VELLENOParserReg _velleNoParserReg;
        private readonly VELLENOVehRegPltEnquiry _velleNoVehRegPltEnquiry;
        private readonly VELLENOParserPermitReissueUpdate _velleNoParserPermitReissueUpdate;
        private readonly VELLENOParserPlateAttachUpdate _velleNoParserPlateAttachUpdate;
        private readonly VELLENOParserPlateAttachEnquiry _velleNoParserPlateAttachEnquiry;
        private readonly VELLENOParserPlateRenewalUpdate _velleNoParserPlateRenewalUpdate;
        private readonly VELLENOParserPlateRenewalInquiry _VELLENOParserPlateRenewalInquiry;
        private readonly VELLENOParserPlateStatusUpdate _VELLENOParserPlateStatusUpdate;
        private readonly VELLENOParserValTagReissueUpdate _VELLENOParserValTagReissueUpdate;
        private readonly VELLENOParserVehicleTransferUpdate _VELLENOParserVehicleTransferUpdate;
        private readonly VELLENOParserPlateVehicleTransferUpdate _VELLENOParserPlateVehicleTransferUpdate;
        private readonly VELLENOParserVehicleDataLicensingUpdate _VELLENOParserVehicleDataLicensingUpdate;
        private readonly VELLENOSalesTaxValidation _VELLENOSalesTaxValidation;
        private readonly VELLENOParserNameEnquiry _VELLENOParserNameEnquiry;
        private readonly VELLENOParserCreateCompanyUpdate _VELLENOParserCreateCompanyUpdate;
        private readonly VELLENOParserCreateIndividualUpdate _VELLENOParserCreateIndividualUpdate;
        private readonly VELLENOParserCvor _VELLENOParserCvor;
        private readonly VELLENOParserFleet _VELLENOParserFleet;
        private readonly VELLENOParserOrigRegUpdate _VELLENOParserOrigRegUpdate;
        private readonly VELLENOParserOrigRegEnquiry _VELLENOParserOrigRegEnquiry;
        private readonly VELLENOParserDenialEnquiry _VELLENOParserDenialEnquiry;
        private readonly VELLENOParserDenialUpdate _VELLENOParserDenialUpdate;
        private readonly VELLENOParserLogCardPayment _VELLENOParserLogCardPayment;
        /// <summary>
        /// Read only by BackOut, which fetches the transaction-log row whose Row_Image_Text goes
        /// into the VRSX13 back-out request.
        /// </summary>
        private readonly TransLogDao _TransLogDao;
        private readonly VELLENOParserBackOut _VELLENOParserBackOut;
        private readonly VELLENOParserPlateTransferUpdate _VELLENOParserPlateTransferUpdate;
        private readonly VELLENOParserVehilceStatusUpdate _VELLENOParserVehilceStatusUpdate;
        private readonly VELLENOParserEnquiryPlateVinbyDate _VELLENOParserEnquiryPlateVinbyDate;
        private readonly VELLENOParserVehicleHistoryEnquiry _VELLENOParserVehicleHistoryEnquiry;

		/// <summary>
		/// Stores the injected collaborators one to one in the matching fields and calls none of
		/// them, so construction performs no I/O and no audit row exists until realExecute runs. No
		/// argument is checked for null here. A null DAO fails inside realExecute and is rethrown
		/// there, while a null parser or output handler fails inside the handler's try block and
		/// becomes a Status "1" output.
		/// </summary>
		public VELLENOInterfaceImpl(UICMasterDao uICMasterDao, OutputHandler outputHandler, VELLENOParserReg velleNoParserReg, VELLENOVehRegPltEnquiry mSVehRegPltEnquiry,
            VELLENOParserPermitReissueUpdate velleNoParserPermitReissueUpdate, VELLENOParserPlateAttachUpdate velleNoParserPlateAttachUpdate, VELLENOParserPlateAttachEnquiry velleNoParserPlateAttachEnquiry,
            VELLENOParserPlateRenewalUpdate velleNoParserPlateRenewalUpdate, VELLENOParserPlateRenewalInquiry velleNoParserPlateRenewalInquiry, VELLENOParserPlateStatusUpdate velleNoParserPlateStatusUpdate,
            VELLENOParserValTagReissueUpdate velleNoParserValTagReissueUpdate, VELLENOParserVehicleTransferUpdate velleNoParserVehicleTransferUpdate, VELLENOParserPlateVehicleTransferUpdate velleNoParserPlateVehicleTransferUpdate,
            VELLENOParserVehicleDataLicensingUpdate velleNoParserVehicleDataLicensingUpdate, VELLENOSalesTaxValidation velleNoSalesTaxValidation, VELLENOParserNameEnquiry velleNoParserNameEnquiry,
            VELLENOParserCreateCompanyUpdate velleNoParserCreateCompanyUpdate, VELLENOParserCreateIndividualUpdate velleNoParserCreateIndividualUpdate, VELLENOParserCvor velleNoParserCvor,
            VELLENOParserFleet velleNoParserFleet, VELLENOParserOrigRegUpdate velleNoParserOrigRegUpdate, VELLENOParserOrigRegEnquiry velleNoParserOrigRegEnquiry,
            VELLENOParserDenialEnquiry velleNoParserDenialEnquiry, VELLENOParserDenialUpdate velleNoParserDenialUpdate, VELLENOParserLogCardPayment velleNoParserLogCardPayment,
            TransLogDao transLogDao, VELLENOParserBackOut iMParserBackOut, VELLENOParserPlateTransferUpdate velleNoParserPlateTransferUpdate, VELLENOParserVehilceStatusUpdate velleNoParserVehilceStatusUpdate
            , VELLENOParserEnquiryPlateVinbyDate velleNoParserEnquiryPlateVinbyDate, VELLENOParserVehicleHistoryEnquiry velleNoParserVehicleHistoryEnquiry)
        {
            _UICMasterDao = uICMasterDao;
            this._outputHandler = outputHandler;
            this._velleNoParserReg = velleNoParserReg;
            this._velleNoVehRegPltEnquiry = mSVehRegPltEnquiry;
            this._velleNoParserPermitReissueUpdate = velleNoParserPermitReissueUpdate;
            this._velleNoParserPlateAttachUpdate = velleNoParserPlateAttachUpdate;
            this._velleNoParserPlateAttachEnquiry = velleNoParserPlateAttachEnquiry;
            this._velleNoParserPlateRenewalUpdate = velleNoParserPlateRenewalUpdate;
            this._VELLENOParserPlateRenewalInquiry = velleNoParserPlateRenewalInquiry;
            this._VELLENOParserPlateStatusUpdate = velleNoParserPlateStatusUpdate;
            this._VELLENOParserValTagReissueUpdate = velleNoParserValTagReissueUpdate;
            this._VELLENOParserVehicleTransferUpdate = velleNoParserVehicleTransferUpdate;
            this._VELLENOParserPlateVehicleTransferUpdate = velleNoParserPlateVehicleTransferUpdate;
            this._VELLENOParserVehicleDataLicensingUpdate = velleNoParserVehicleDataLicensingUpdate;
            this._VELLENOSalesTaxValidation = velleNoSalesTaxValidation;
            this._VELLENOParserNameEnquiry = velleNoParserNameEnquiry;
            this._VELLENOParserCreateCompanyUpdate = velleNoParserCreateCompanyUpdate;
            this._VELLENOParserCreateIndividualUpdate = velleNoParserCreateIndividualUpdate;
            this._VELLENOParserCvor = velleNoParserCvor;
            this._VELLENOParserFleet = velleNoParserFleet;
            this._VELLENOParserOrigRegUpdate = velleNoParserOrigRegUpdate;
            this._VELLENOParserOrigRegEnquiry = velleNoParserOrigRegEnquiry;
            this._VELLENOParserDenialEnquiry = velleNoParserDenialEnquiry;
            this._VELLENOParserDenialUpdate = velleNoParserDenialUpdate;
            this._VELLENOParserLogCardPayment = velleNoParserLogCardPayment;
            this._TransLogDao = transLogDao;
            this._VELLENOParserBackOut = iMParserBackOut;
            this._VELLENOParserPlateTransferUpdate = velleNoParserPlateTransferUpdate;
            this._VELLENOParserVehilceStatusUpdate = velleNoParserVehilceStatusUpdate;
            this._VELLENOParserEnquiryPlateVinbyDate = velleNoParserEnquiryPlateVinbyDate;
            this._VELLENOParserVehicleHistoryEnquiry = velleNoParserVehicleHistoryEnquiry;

        }

        /// <summary>
        /// generic method for all requests
        /// </summary>
        /// <param name="input">operation name and operation data</param>
        /// <returns>operation option result</returns>
        public UICOutput realExecute(UICInput input, SessionContext sentContext)
        {
            logger.debug("Entering VELLENOInterceImpl.realExecute()");
            UICOutput finalOutput = null;
            // context is simply the passed sentContext. It fills WorkStation and OfficeId on the
            // new audit row and is then handed to every handler. If sentContext is null, reading
            // WorkstationId throws, the catch below rethrows it, and no row is inserted.
            SessionContext context = sentContext;
            // Created here so that an operation name the switch does not match still returns a
            // non-null, empty UICOutput rather than null.
            finalOutput = new UICOutput();

            try
            {
                if (finalOutput != null)
                {
                    // A new row object for each call keeps fields written by an earlier call, such
                    // as ResponseXml, FailureCode and ReturnStatus, from carrying into this one.
                    // RequestXml starts empty, and Operation holds the raw operation name, which
                    // each handler later prefixes with its transaction code.
                    uicMaster = new UICMasterDto()
                    {
                        InterfaceType = input.InterfaceName,
                        Operation = input.OperationName,
                        RequestXml = string.Empty,
                        LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                        LastUpdUser = input.UNAME,
                        WorkStation = context.WorkstationId,
                        OfficeId = context.OfficeId
                    };

                    // The row is inserted before dispatch. Every call that gets past this insert
                    // therefore has an audit row, even when the operation is unknown or the
                    // handler fails.
                    _UICMasterDao.InsertUICMaster(uicMaster);

                    // Matching is an exact, case-sensitive string comparison. Each case casts
                    // ParameterDto to the request type its handler expects; a mismatched type
                    // throws InvalidCastException, which the catch below logs and rethrows
                    // wrapped.
                    switch (input.OperationName)
                    {
                        case "GetRegistrantInfo":
                            LcsGetRegistrantInfoRequest registrantRequest = (LcsGetRegistrantInfoRequest)input.ParameterDto;
                            finalOutput = GetRegistrantInfo(registrantRequest, context);
                            break;

                        case "GetVehicleRegInfo":
                            LcsGetVehicleRegInfoRequest vehicleRegInfoRequest = (LcsGetVehicleRegInfoRequest)input.ParameterDto;
                            finalOutput = GetVehicleRegInfo(vehicleRegInfoRequest, context);
                            break;

                        case "PermitReissueUpdate":
                            PermitReissueUpdateRequest permitReissueUpdateRequest = (PermitReissueUpdateRequest)input.ParameterDto;
                            finalOutput = PermitReissueUpdate(permitReissueUpdateRequest, context);
                            break;

                        case "PlateAttachUpdate":
                            PlateAttachUpdateRequest plateAttachUpdateRequest = (PlateAttachUpdateRequest)input.ParameterDto;
                            finalOutput = PlateAttachUpdate(plateAttachUpdateRequest, context);
                            break;

                        case "GetPlateAttachEnquiryInfo":
                            GetPlateAttachEnquiryInfoRequest getPlateAttachEnquiryInfoRequest = (GetPlateAttachEnquiryInfoRequest)input.ParameterDto;
                            finalOutput = GetPlateAttachEnquiryInfo(getPlateAttachEnquiryInfoRequest, context);
                            break;

                        case "PlateRenewalUpdate":
                            PlateRenewalUpdateRequest plateRenewalUpdateRequest = (PlateRenewalUpdateRequest)input.ParameterDto;
                            finalOutput = PlateRenewalUpdate(plateRenewalUpdateRequest, context);
                            break;

                        case "PlateRenewalInquiryInfo":
                            PlateRenewalInquiryInfoRequest plateRenewalInquiryInfoRequest = (PlateRenewalInquiryInfoRequest)input.ParameterDto;
                            finalOutput = PlateRenewalInquiryInfo(plateRenewalInquiryInfoRequest, context);
                            break;

                        case "PlateStatusUpdate":
                            PlateStatusUpdateRequest plateStatusUpdateRequest = (PlateStatusUpdateRequest)input.ParameterDto;
                            finalOutput = PlateStatusUpdate(plateStatusUpdateRequest, context);
                            break;

                        case "ValTagReissueUpdate":
                            ValTagReissueUpdateRequest valTagReissueUpdateRequest = (ValTagReissueUpdateRequest)input.ParameterDto;
                            finalOutput = ValTagReissueUpdate(valTagReissueUpdateRequest, context);
                            break;

                        case "VehicleTransferUpdate":
                            VehicleTransferUpdateRequest vehicleTransferUpdateRequest = (VehicleTransferUpdateRequest)input.ParameterDto;
                            finalOutput = VehicleTransferUpdate(vehicleTransferUpdateRequest, context);
                            break;

                        case "PlateVehicleTransferUpdate":
                            PlateVehicleTransferUpdateRequest plateVehicleTransferUpdateRequest = (PlateVehicleTransferUpdateRequest)input.ParameterDto;
                            finalOutput = PlateVehicleTransferUpdate(plateVehicleTransferUpdateRequest, context);
                            break;

                        case "VehicleDataLicensingUpdate":
                            VehicleDataLicensingUpdateRequest vehicleDataLicensingUpdateRequest = (VehicleDataLicensingUpdateRequest)input.ParameterDto;
                            finalOutput = VehicleDataLicensingUpdate(vehicleDataLicensingUpdateRequest, context);
                            break;

                        case "GetSalesTax":
                            GetSalesTaxRequest getSalesTaxRequest = (GetSalesTaxRequest)input.ParameterDto;
                            finalOutput = GetSalesTax(getSalesTaxRequest, context);
                            break;

                        case "NameEnquiry":
                            NameEnquiryRequest nameEnquiryRequest = (NameEnquiryRequest)input.ParameterDto;
                            finalOutput = NameEnquiry(nameEnquiryRequest, context);
                            break;

                        case "CreateCompanyUpdate":
                            CreateCompanyUpdateRequest createCompanyUpdateRequest = (CreateCompanyUpdateRequest)input.ParameterDto;
                            finalOutput = CreateCompanyUpdate(createCompanyUpdateRequest, context);
                            break;

                        case "CreateIndividualUpdate":
                            CreateIndividualUpdateRequest createIndividualUpdateRequest = (CreateIndividualUpdateRequest)input.ParameterDto;
                            finalOutput = CreateIndividualUpdate(createIndividualUpdateRequest, context);
                            break;

                        case "GetCvorInfo":
                            GetCvorInfoRequest getCvorInfoRequest = (GetCvorInfoRequest)input.ParameterDto;
                            finalOutput = GetCvorInfo(getCvorInfoRequest, context);
                            break;

                        case "FleetUpdateRequest":
                            FleetUpdateRequestRequest fleetUpdateRequestRequest = (FleetUpdateRequestRequest)input.ParameterDto;
                            finalOutput = FleetUpdateRequest(fleetUpdateRequestRequest, context);
                            break;

                        case "OriginalRegistrationUpdate":
                            OriginalRegistrationUpdateRequest originalRegistrationUpdateRequest = (OriginalRegistrationUpdateRequest)input.ParameterDto;
                            finalOutput = OriginalRegistrationUpdate(originalRegistrationUpdateRequest, context);
                            break;

                        case "OriginalRegistrationEnquiry":
                            OriginalRegistrationEnquiryRequest request = (OriginalRegistrationEnquiryRequest)input.ParameterDto;
                            finalOutput = OriginalRegistrationEnquiry(request, context);
                            break;

                        case "GetDenialInfo":
                            GetDenialInfoRequest getDenialInfoRequest = (GetDenialInfoRequest)input.ParameterDto;
                            finalOutput = GetDenialInfo(getDenialInfoRequest, context);
                            break;

                        case "UpdateDenialInfo":
                            UpdateDenialInfoRequest updateDenialInfo = (UpdateDenialInfoRequest)input.ParameterDto;
                            finalOutput = UpdateDenialInfo(updateDenialInfo, context);
                            break;

                        case "LogCardPayment":
                            LogCardPaymentRequest logCardPaymentRequest = (LogCardPaymentRequest)input.ParameterDto;
                            finalOutput = LogCardPayment(logCardPaymentRequest, context);
                            break;

                        case "BackOut":
                            BackOutRequest backOutRequest = (BackOutRequest)input.ParameterDto;
                            finalOutput = BackOut(backOutRequest, context);
                            break;

                        case "PlateTransferUpdate":
                            PlateTransferUpdateRequest plateTransferUpdateRequest = (PlateTransferUpdateRequest)input.ParameterDto;
                            finalOutput = PlateTransferUpdate(plateTransferUpdateRequest, context);
                            break;

                        case "VehicleStatusUpdate":
                            VehicleStatusUpdateRequest vehicleStatusUpdateRequest = (VehicleStatusUpdateRequest)input.ParameterDto;
                            finalOutput = VehicleStatusUpdate(vehicleStatusUpdateRequest, context);
                            break;
                        case "ValidateAddressPCLookup":
                            ValidateAddressPCLookupRequest ValidateAddressPCLookupRequest = (ValidateAddressPCLookupRequest)input.ParameterDto;
                            finalOutput = ValidateAddressPCLookup(ValidateAddressPCLookupRequest, context);
                            break;
                        case "EnquiryPlateVinByDate":
                            EnquiryPlateVinByDateRequest enquiryPlateVinByDateRequest = (EnquiryPlateVinByDateRequest)input.ParameterDto;
                            finalOutput = EnquiryPlateVinByDate(enquiryPlateVinByDateRequest, context);
                            break;
                        case "GetVehicleHistoryEnquiry":
                            GetVehicleHistoryEnquiryRequest getVehicleHistoryEnquiryRequest = (GetVehicleHistoryEnquiryRequest)input.ParameterDto;
                            finalOutput = GetVehicleHistoryEnquiry(getVehicleHistoryEnquiryRequest, context);
                            break;
                        case "GetAddressSuggestions":
                            GetAddressSuggestionsRequest getAddressSuggestionsRequest = (GetAddressSuggestionsRequest)input.ParameterDto;
                            finalOutput = GetAddressSuggestions(getAddressSuggestionsRequest, context);
                            break;        
                        // Reuses GetCvorInfoRequest as the parameter type but passes on only rin
                        // and messageType. The dl and appErrors carried by that request are not
                        // used for this operation.
                        case "CheckCVORStatus":
                            GetCvorInfoRequest checkCVORStatus = (GetCvorInfoRequest)input.ParameterDto;
                            finalOutput = CheckCVORStatus(checkCVORStatus.rin, checkCVORStatus.messageType, context);
                            break;
                        // An unknown operation name falls through with the empty output created
                        // above. The audit row keeps its initial fields, including the empty
                        // RequestXml.
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions reaching here come from building or inserting the audit row, from the
                // casts, or from a handler's finally-block updates. They are logged at fatal level
                // and rethrown wrapped with the original as InnerException, so the caller gets no
                // UICOutput.
                logger.fatal($"Entering {this.GetType().Name}.realExecute():" + e.Message, e);
                throw new Exception($"Entering {this.GetType().Name}.realExecute():" + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Exiting VELLENOInterfaceImpl.realExecute()");
            // Can be null when the chosen handler returned null, which most handlers do when
            // CallVELLENO returns null.
            return finalOutput;
        }

        /// <summary>
        /// E5 registrant enquiry: builds the request from rin and dl, sends it to VRSX59, parses
        /// the reply into an LcsRegDto and, unless skipped, adds CVOR messages for the registrant's
        /// CVOR record. VehicleDataLicensingUpdate also calls this directly with
        /// MessageType.findCvor. In that case the CVOR check is skipped, and the same uicMaster row
        /// receives this method's updates.
        /// </summary>
        private UICOutput GetRegistrantInfo(LcsGetRegistrantInfoRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.GetRegistrantInfo() ");
            UICOutput response = null;

            logger.info("Transaction Name: E5");
            LcsRegDto lcsRegDto = null;
            AppErrors errors = new AppErrors();
            // Never reassigned in this method, so any CVOR message produced here uses the client
            // label (lblClientCVOR) rather than the fleet label.
            bool isItAccountCVOR = true;
            string outputString = string.Empty;

            try
            {
                string requestString = _velleNoParserReg.ConvertToXmlVRSX50REGENQUIRY(request.rin, request.dl);
                logger.info("VELLENO VELLENOServiceImpl.GetRegistrantInfo Request XML: " + requestString);
                // Example: an Operation of "GetRegistrantInfo" becomes "E5: GetRegistrantInfo".
                // When called from VehicleDataLicensingUpdate the raw name is
                // "VehicleDataLicensingUpdate", giving "E5: VehicleDataLicensingUpdate", which
                // that caller later splits on the colon.
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = sessionContext.WorkstationId;
                uicMaster.Operation = "E5: " + uicMaster.Operation;
                // First of three updates. It stores the request before the call, so the row shows
                // what was sent even if CallVELLENO throws.
                _UICMasterDao.UpdateUICMaster(uicMaster);
                // The same errors object is passed to CallVELLENO and to the reply parser, and the
                // CVOR result is merged into it later. The output's AppErrors therefore gathers
                // messages from all three stages.
                outputString = _outputHandler.CallVELLENO("VRSX59", requestString, errors);
                // A null reply leaves response null. Nothing is parsed, the final audit update in
                // finally is skipped, and null is returned.
                if (outputString != null)
                {
                    lcsRegDto = _velleNoParserReg.ConvertXmlToLcsRegDto(outputString, errors);
                    uicMaster.ResponseXml = outputString;
                    // Second update, which stores the raw reply before the CVOR check; the finally
                    // block writes ResponseXml again together with the status fields.
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    // The CVOR check runs only when all four conditions hold: the session's
                    // IrpFunction is not "CFN", parsing produced a DTO, that DTO's CvorInd is set,
                    // and the caller did not ask for MessageType.findCvor. Example: an IrpFunction
                    // of "CFN" skips the check even for a flagged registrant.
                    if (sessionContext.IrpFunction != "CFN" && lcsRegDto != null && lcsRegDto.CvorInd && request.messageType != MessageType.findCvor)
                    {
                        // addAppErrors merges the separate AppErrors built by validateCVORStatus
                        // into this call's list, so CVOR messages sit alongside any parser
                        // messages.
                        errors.addAppErrors(validateCVORStatus(lcsRegDto.LcsCvorDto, request.messageType, isItAccountCVOR));
                    }

                    // Status is "0" whenever a reply was parsed, even if errors now holds CVOR or
                    // parser messages. Those messages are visible only through AppErrors.
                    response = new UICOutput { ResponseDto = lcsRegDto, Status = "0", AppErrors = errors };
                    logger.info(SerializationUtil.InvokeMethods(lcsRegDto));

                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.getRegistrantInfo():" + exception.Message, exception);
                // GEN1309 carries the fixed name "VRSX50REGENQUIRY" and the full exception text,
                // while ErrorMessage below keeps at most 50 characters.
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX50REGENQUIRY", exception.Message }));
                // Example: an 80-character exception message is cut to its first 50 characters for
                // ErrorMessage, which the finally block copies to FailureReason; a 30-character
                // message is kept whole.
                response = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = errors };

            }
            finally
            {
                // outputString is still string.Empty here if the failure happened before the reply
                // arrived, and that empty value is what the finally update writes to ResponseXml.
                logger.info("VELLENOInterface.GetRegistrantInfo Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());

                // The final audit update with status and failure fields happens whenever an output
                // exists. Exception paths set ResponseDto to null, and their status is still
                // written to the audit row.
                if (response != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = response.ErrorCode;
                    uicMaster.FailureReason = response.ErrorMessage;
                    uicMaster.ReturnStatus = response.Status;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.GetRegistrantInfo()");

            }

            return response;

        }

        /// <summary>
        /// Builds a fresh AppErrors that says whether a CVOR record counts as unsafe and how to
        /// report it; the caller merges this result into its own list or replaces its list with it.
        /// A null record yields only the IRPCVOR02 message. An unsafe record yields one IRPCVOR01
        /// message built from the RIN, status, safety rating and sanction, shaped by messageType.
        /// Any other messageType, such as findCvor, yields nothing even for an unsafe record.
        /// </summary>
        private AppErrors validateCVORStatus(LcsCvorDto lcsCvorDto, MessageType messageType, bool isItAccountCVOR)
        {
            AppErrors errors = new AppErrors();
            bool unSafeCVOR = false;
            if (lcsCvorDto != null)
            {
                // A record is unsafe when its trimmed status is N, E, C or T, as compared by
                // equalsIgnoreCaseOr. A null status skips this test and falls through to the
                // sanction and rating test.
                if (lcsCvorDto.CvorStatus != null && lcsCvorDto.CvorStatus.Trim().equalsIgnoreCaseOr("N", "E", "C", "T"))
                {
                    unSafeCVOR = true;
                }
                else if (StringUtil.isNotBlank(lcsCvorDto.SanctionDesc) || (lcsCvorDto.SafetyRating != null && lcsCvorDto.SafetyRating.Trim().Equals("UN")))
                {
                    // Reached when the status test failed. A non-blank sanction description, or a
                    // safety rating equal to "UN" after trimming, also marks the record unsafe.
                    // The rating comparison uses Equals and is case-sensitive: "UN " matches after
                    // Trim, but "un" does not.
                    unSafeCVOR = true;
                }
            }
            else
            {
                // This branch runs only for a null record, which is never marked unsafe, so the
                // message branches below never dereference a null lcsCvorDto.
                errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPCVOR02)));
            }
            if (unSafeCVOR)
            {
                // normal adds the formatted text through the string overload of addAppError.
                if (messageType == MessageType.normal)
                {
                    // isItAccountCVOR picks the label placed before the RIN. It is lblClientCVOR
                    // when true, as from GetRegistrantInfo, and lblFleetCVOR when false, as from
                    // CheckCVORStatus.
                    if (isItAccountCVOR) errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPCVOR01), AppResources.lblClientCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc));

                    else errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPCVOR01), AppResources.lblFleetCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc));
                }
                else if (messageType == MessageType.warning)
                {
                    // warning wraps the same formatted text in an AppError constructed with false
                    // as its second argument.
                    if (isItAccountCVOR) errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPCVOR01), AppResources.lblClientCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc), false));
                    else errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPCVOR01), AppResources.lblFleetCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc), false));
                }
                else if (messageType == MessageType.warningOverrideFlow)
                {
                    // warningOverrideFlow builds the AppError with the key "OVERRIDE CVOR" and
                    // passes true for both flags, giving the message a key that the normal and
                    // warning forms lack.
                    if (isItAccountCVOR)
                        errors.addAppError(new AppError("OVERRIDE CVOR", string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPCVOR01), AppResources.lblClientCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc), true, true));
                    else errors.addAppError(new AppError("OVERRIDE CVOR", string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPCVOR01), AppResources.lblFleetCVOR + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc), true, true));
                }
            }
            return errors;
        }

        /// <summary>
        /// E10 vehicle enquiry by plate, system VIN, VIN and search criteria through VRSX59, parsed
        /// into an LcsVehicleDto. Unlike most handlers here, its own paths never return null: a
        /// missing reply and a reply that parses to no DTO both give Status "1" with AppErrors
        /// attached.
        /// </summary>
        private UICOutput GetVehicleRegInfo(LcsGetVehicleRegInfoRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.getVehicleRegInfo() ");
            logger.info("Transaction Name: E10");
            UICOutput finalOutput = null;
            // The audit workstation comes from the global Constants.UtilSettings.SessionContext,
            // not from the sessionContext argument, which this method never reads.
            SessionContext context = Constants.UtilSettings.SessionContext;
            LcsVehicleDto lcsVehicleDto = null;
            AppErrors appErrors = new AppErrors();

            string outputString = string.Empty;
            try
            {
                // The request builder and the reply parser are two overloads of
                // convertXmlToVEHREGPLTREGENQUIRY on the same object, told apart by their argument
                // lists.
                string requestString = _velleNoVehRegPltEnquiry.convertXmlToVEHREGPLTREGENQUIRY(request.plate, request.systemVin, request.vin, request.searchCriteria);
                logger.info("VELLENO VELLENOServiceImpl.getVehicleRegInfo Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E10: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX59", requestString, appErrors);
                if (outputString != null)
                {
                    lcsVehicleDto = _velleNoVehRegPltEnquiry.convertXmlToVEHREGPLTREGENQUIRY(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    if (lcsVehicleDto != null)
                    {
                        finalOutput = new UICOutput { ResponseDto = lcsVehicleDto, Status = "0", AppErrors = appErrors };
                    }
                    else
                    {
                        // A reply arrived but parsing produced no DTO. No ErrorMessage is set, so
                        // the finally block writes an unset FailureReason, and the reasons appear
                        // only in AppErrors.
                        finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty,AppErrors = appErrors };
                    }

                }
                else
                {
                    finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, AppErrors = appErrors };
                }

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.getVehicleRegInfo():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VEHREGPLTREGENQUIRY", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };


            }
            finally
            {
                logger.info("VELLENOInterface.GetVehicleRegInfo Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOInterface.GetVehicleRegInfo()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E11 permit reissue through VRSX01, built from the vehicle, the print option and the
        /// reprint flag. The reply parser writes into request.appErrors and request.phxRegFailDto,
        /// and the outcome is judged by request.appErrors rather than by the local list.
        /// </summary>
        private UICOutput PermitReissueUpdate(PermitReissueUpdateRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.permitReissueUpdate() ");
            logger.info("Transaction Name: E11");
            UICOutput finalOutput = null;
            LcsResponse lcsResponse = null;
            AppErrors appErrors = new AppErrors();
            string outputString = string.Empty;
            try
            {
                // PhxRegCode is stamped before the request is built, so the parser receives a
                // failure DTO already labelled with this transaction's code. A null phxRegFailDto
                // throws here, before anything is sent, and ends in the catch block.
                request.phxRegFailDto.PhxRegCode = "E11";
                string requestString = _velleNoParserPermitReissueUpdate.ConvertToXmlVRSX01PERMITREISSUEUPDATE(request.vehicleDto, request.printOption, request.isReprint, sessionContext);
                logger.info("VELLENO VELLENOServiceImpl.permitReissueUpdate Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = sessionContext.WorkstationId;
                uicMaster.Operation = "E11: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                // The local appErrors goes to CallVELLENO while the parser gets request.appErrors.
                // Anything CallVELLENO records therefore lands in a different list from what the
                // parser records.
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, appErrors);
                if (outputString != null)
                {
                    lcsResponse = _velleNoParserPermitReissueUpdate.ConvertXmlToVRSX01PERMITREISSUEUPDATE(outputString, request.appErrors, request.phxRegFailDto);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    // Status is "1" when request.appErrors holds at least one error, and
                    // ErrorMessage takes the first error's Message; for example, two parser errors
                    // give Status "1" and the first one's text. Otherwise Status is "0" and the
                    // local list is returned as AppErrors.
                    if (request.appErrors != null && request.appErrors != null && request.appErrors.AppError != null && request.appErrors.AppError.Length > 0)
                    { finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "1", ErrorCode = string.Empty, ErrorMessage = request.appErrors.AppError[0].Message, AppErrors = request.appErrors }; }
                    else { finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "0", AppErrors = appErrors }; }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.permitReissueUpdate():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01PERMITREISSUEUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };


            }
            finally
            {
                logger.info("VELLENOServiceImpl.PermitReissueUpdate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());

                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.PermitReissueUpdate()");
            }
            return finalOutput;

        }

        /// <summary>
        /// E12 plate attach through VRSX01, built from vehicle info, mainframe user id and
        /// supplement type. request.appErrors is used throughout: for CallVELLENO, for the parser
        /// and for the output. The local list collects only the GEN1309 message if an exception
        /// occurs.
        /// </summary>
        private UICOutput PlateAttachUpdate(PlateAttachUpdateRequest request, SessionContext context)
        {

            logger.debug("Entering VELLENOServiceImpl.PlateAttachUpdate() ");
            logger.info("Transaction Name: E12");
            UICOutput finalOutput = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            LcsResponse lcsResponse = null;
            try
            {
                // Stamped before building so the reply parser sees the E12 code on the failure
                // DTO. A null phxRegFailDto makes this line throw before any request is sent.
                request.phxRegFailDto.PhxRegCode = "E12";
                string requestString = _velleNoParserPlateAttachUpdate.ConvertToXmlVRSX01PLATEATTACHUPDATE(request.vehicleInfo, request.mainFrameUserId, request.suppType, context);
                logger.info("VELLENO VELLENOServiceImpl.PlateAttachUpdate Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E12: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, request.appErrors);
                if (outputString != null)
                {
                    // The raw reply is saved before parsing, so it stays in the audit row even if
                    // the parser throws.
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    lcsResponse = _velleNoParserPlateAttachUpdate.ConvertXmlToVRSX01PLATEATTACHUPDATE(outputString, request.appErrors, request.phxRegFailDto);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    _UICMasterDao.UpdateUICMaster(uicMaster);

                    // On both branches AppErrors is the same request.appErrors object the caller
                    // passed in, so the caller also sees the parser's additions on its own request
                    // object.
                    if (request.appErrors != null && request.appErrors != null && request.appErrors.AppError != null && request.appErrors.AppError.Length > 0)
                    { finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "1", ErrorCode = string.Empty, ErrorMessage = request.appErrors.AppError[0].Message, AppErrors = request.appErrors }; }
                    else { finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "0", AppErrors = request.appErrors }; }
                }
            }
            catch (Exception exception)
            {
                logger.fatal($"Exception in VELLENOServiceImpl.PlateAttachUpdate():" + exception.Message);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01PLATEATTACHUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };

            }
            finally
            {
                logger.info("VELLENOServiceImpl.PlateAttachUpdate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.PlateAttachUpdate()");
            }
            return finalOutput;
        }

        /// <summary>
        /// Enquiry counterpart of PlateAttachUpdate. It sends the vehicle info and mainframe user
        /// id to VRSX01 and parses an LcsVehicleDto, using request.appErrors for the call, the
        /// parser and the outcome. No failure DTO is stamped.
        /// </summary>
        private UICOutput GetPlateAttachEnquiryInfo(GetPlateAttachEnquiryInfoRequest request, SessionContext context)
        {
            logger.debug("Entering VELLENOServiceImpl.getPlateAttachEnquiryInfo()");

            // Logs and stamps the same "E12" code as PlateAttachUpdate, so the audit rows for the
            // enquiry and the update differ only in the operation name after the prefix.
            logger.info("Transaction Name: E12");
            UICOutput finalOutput = null;
            LcsVehicleDto lcsVehicleDto = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();

            try
            {
                string requestString = _velleNoParserPlateAttachEnquiry.ConvertToXmlVRSX01PLATEATTACHENQUIRY(request.lcsVehicleInfo, request.mainFrameUserId, context);
                logger.info("VELLENO VELLENOServiceImpl.getPlateAttachEnquiryInfo Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E12: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, request.appErrors);

                if (outputString != null)
                {
                    lcsVehicleDto = _velleNoParserPlateAttachEnquiry.ConvertXmlToVRSX01PLATEATTACHENQUIRY(outputString, request.appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    if (request.appErrors != null && request.appErrors != null && request.appErrors.AppError != null && request.appErrors.AppError.Length > 0)
                    { finalOutput = new UICOutput { ResponseDto = lcsVehicleDto, Status = "1", ErrorCode = string.Empty, ErrorMessage = request.appErrors.AppError[0].Message, AppErrors = request.appErrors }; }
                    else { finalOutput = new UICOutput { ResponseDto = lcsVehicleDto, Status = "0", AppErrors = request.appErrors }; }

                }
                // Runs even when no reply arrived, in which case lcsVehicleDto is still null when
                // passed to InvokeMethods.
                logger.info(Constants.AppUtil.InvokeMethods(lcsVehicleDto));
            }
            catch (Exception exception)
            {
                logger.fatal($"Exception in VELLENOServiceImpl.GetPlateAttachEnquiryInfo():" + exception.ToString());
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01PLATEATTACHENQUIRY", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };


            }
            finally
            {
                logger.info("VELLENOServiceImpl.GetPlateAttachEnquiryInfo() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.GetPlateAttachEnquiryInfo()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E13 plate renewal through VRSX01, with bPassWeight and bPassPermit passed unchanged to
        /// the request builder. The parser fills request.appErrors and request.phxRegFailDto, and
        /// Status follows whether request.appErrors ended up with any entry.
        /// </summary>
        private UICOutput PlateRenewalUpdate(PlateRenewalUpdateRequest request, SessionContext context)
        {
            logger.debug("Entering VELLENOServiceImpl.PlateRenewalUpdate() ");
            logger.info("Transaction Name: E13");
            UICOutput finalOutput = null;
            LcsResponse lcsResponse = null;
            AppErrors appErrors = new AppErrors();
            string outputString = string.Empty;
            try
            {
                // Stamped before building so the renewal parser sees the E13 code; a null failure
                // DTO throws here and ends in the catch block.
                request.phxRegFailDto.PhxRegCode = "E13";
                string requestString = _velleNoParserPlateRenewalUpdate.ConvertToXmlVRSX01PLATERENEWALUPDATE(request.vehicleInfo, request.bPassWeight, request.bPassPermit, context);
                logger.info("VELLENO VELLENOServiceImpl.PlateRenewalUpdate Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E13: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, request.appErrors);
                if (outputString != null)
                {
                    lcsResponse = _velleNoParserPlateRenewalUpdate.ConvertXmlToVRSX01PLATERENEWALUPDATE(outputString, request.appErrors, request.phxRegFailDto);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    // A null AppError array or one of length 0 gives Status "0"; one entry or more
                    // gives Status "1" with the first entry's Message as ErrorMessage.
                    if (request.appErrors != null && request.appErrors != null && request.appErrors.AppError != null && request.appErrors.AppError.Length > 0)
                    { finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "1", ErrorCode = string.Empty, ErrorMessage = request.appErrors.AppError[0].Message, AppErrors = request.appErrors }; }
                    else { finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "0", AppErrors = request.appErrors }; }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.PlateRenewalUpdate():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01PLATERENEWALUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.PlateRenewalUpdate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.PlateRenewalUpdate()");
            }
            return finalOutput;

        }

        /// <summary>
        /// E13 renewal enquiry through VRSX01, using request.plateRequest and bPassWeight. The
        /// request's list is named errors rather than appErrors, and it serves the call, the parser
        /// and the outcome. No failure DTO is stamped.
        /// </summary>
        private UICOutput PlateRenewalInquiryInfo(PlateRenewalInquiryInfoRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.PlateRenewalInquiryInfo()");
            logger.info("Transaction Name: E13");
            UICOutput finalOutput = null;
            LcsVehicleDto lcsVehicleDto = null;
            AppErrors appErrors = new AppErrors();
            string outputString = string.Empty;
            try
            {
                string requestString = _VELLENOParserPlateRenewalInquiry.ConvertToXmlVRSX01PLATERENEWALENQUIRY(request.plateRequest, request.bPassWeight, sessionContext);
                logger.info("VELLENO VELLENOServiceImpl.PlateRenewalInquiryInfo Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = sessionContext.WorkstationId;
                uicMaster.Operation = "E13: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, request.errors);

                if (outputString != null)
                {
                    lcsVehicleDto = _VELLENOParserPlateRenewalInquiry.ConvertXmlToVRSX01PLATERENEWALENQUIRY(outputString, request.errors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    // A null request.errors gives Status "0" with AppErrors null. One entry or
                    // more gives Status "1" with the first entry's message.
                    if (request.errors != null && request.errors != null && request.errors.AppError != null && request.errors.AppError.Length > 0)
                    { finalOutput = new UICOutput { ResponseDto = lcsVehicleDto, Status = "1", ErrorCode = string.Empty, ErrorMessage = request.errors.AppError[0].Message, AppErrors = request.errors }; }
                    else { finalOutput = new UICOutput { ResponseDto = lcsVehicleDto, Status = "0", AppErrors = request.errors }; }
                }
                logger.info(Constants.AppUtil.InvokeMethods(lcsVehicleDto));
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.PlateRenewalInquiryInfo():" + exception.ToString());
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01PLATERENEWALENQUIRY", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.PlateRenewalInquiryInfo() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.PlateRenewalInquiryInfo()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E14 plate status update through VRSX01, built from request.plateInfo and parsed into an
        /// LcsResponse, with the failure DTO stamped "E14" before building.
        /// </summary>
        private UICOutput PlateStatusUpdate(PlateStatusUpdateRequest request, SessionContext context)
        {
            logger.debug("Entering VELLENOServiceImpl.PlateStatusUpdate() ");
            logger.info("Transaction Name: E14");
            UICOutput finalOutput = null;
            LcsResponse lcsResponse = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            try
            {
                request.phxRegFailDto.PhxRegCode = "E14";
                string requestString = _VELLENOParserPlateStatusUpdate.ConvertToXmlVRSX01PLTSTATUSUPDATE(request.plateInfo, context);
                logger.info("VELLENO VELLENOServiceImpl.PlateStatusUpdate Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E14: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                // The local list receives messages from both CallVELLENO and the parser, and it is
                // the list returned in the output.
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, appErrors);
                if (outputString != null)
                {
                    lcsResponse = _VELLENOParserPlateStatusUpdate.ConvertXmlToVRSX01PLTSTATUSUPDATE(outputString, appErrors, request.phxRegFailDto);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    // Status is "0" for any parsed reply; errors the parser adds are reported only
                    // through AppErrors.
                    finalOutput = new UICOutput { ResponseDto = lcsResponse, AppErrors = appErrors, Status = "0" };
                }
            }
            catch (Exception exception)
            {
                logger.fatal($"Exception in VELLENOServiceImpl.PlateStatusUpdate():" + exception.Message);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01PLTSTATUSUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };

            }
            finally
            {
                logger.info("VELLENOServiceImpl.PlateStatusUpdate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.PlateStatusUpdate()");
            }
            return finalOutput;

        }

        /// <summary>
        /// E15 validation-tag reissue through VRSX01 from request.vehicleInfo, with the failure DTO
        /// stamped "E15". The local list is used for the call, the parser and the output.
        /// </summary>
        private UICOutput ValTagReissueUpdate(ValTagReissueUpdateRequest request, SessionContext context)
        {
            logger.debug("Entering VELLENOServiceImpl.ValTagReissueUpdate() ");
            logger.info("Transaction Name: E15");
            UICOutput finalOutput = null;
            LcsResponse lcsResponse = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            try
            {
                request.phxRegFailDto.PhxRegCode = "E15";
                string requestString = _VELLENOParserValTagReissueUpdate.ConvertToXmlVRSX01VALTAGREISSUEUPDATE(request.vehicleInfo, context);
                logger.info("VELLENO VELLENOServiceImpl.ValTagReissueUpdate Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E15: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, appErrors);
                if (outputString != null)
                {
                    lcsResponse = _VELLENOParserValTagReissueUpdate.ConvertXmlToVRSX01VALTAGREISSUEUPDATE(outputString, appErrors, request.phxRegFailDto);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    // Status is "1" when the AppError array is non-null and "0" when it is null.
                    // Neither branch sets ErrorMessage, so FailureReason in the audit row stays
                    // unset.
                    if (appErrors != null && appErrors.AppError != null)
                    { finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "1", AppErrors = appErrors }; }
                    else { finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "0", AppErrors = appErrors }; }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.ValTagReissueUpdate():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01VALTAGREISSUEUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.ValTagReissueUpdate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.ValTagReissueUpdate()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E16 vehicle transfer through VRSX01, built from registration info, supplement info and
        /// an LcsVehicleDto. The reply is parsed back into an LcsVehicleDto, and the failure DTO is
        /// stamped "E16". Status follows the same non-null AppError test as the validation-tag
        /// reissue.
        /// </summary>
        private UICOutput VehicleTransferUpdate(VehicleTransferUpdateRequest request, SessionContext context)
        {
            logger.debug("Entering VELLENOServiceImpl.VehicleTransferUpdate() ");
            logger.info("Transaction Name: E16");
            UICOutput finalOutput = null;
            LcsVehicleDto lcsVehicleDto = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            try
            {
                request.phxRegFailDto.PhxRegCode = "E16";
                // All three parts of the request must be set on the request object; the builder
                // receives them together with the session context.
                string requestString = _VELLENOParserVehicleTransferUpdate.ConvertToXmlVRSX01VEHICLETRANSFERUPDATE(request.vehRegInfo, request.vehSuppInfo, request.lcsVehDto, context);
                logger.info("VELLENO VELLENOServiceImpl.VehicleTransferUpdate Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E16: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, appErrors);
                if (outputString != null)
                {
                    lcsVehicleDto = _VELLENOParserVehicleTransferUpdate.ConvertXmlToVRSX01VEHICLETRANSFERUPDATE(outputString, appErrors, request.phxRegFailDto);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    if (appErrors != null && appErrors.AppError != null)
                    { finalOutput = new UICOutput { ResponseDto = lcsVehicleDto, Status = "1", AppErrors = appErrors }; }
                    else { finalOutput = new UICOutput { ResponseDto = lcsVehicleDto, Status = "0", AppErrors = appErrors }; }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.VehicleTransferUpdate():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01VEHICLETRANSFERUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.VehicleTransferUpdate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.VehicleTransferUpdate()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E17 combined plate and vehicle transfer through VRSX01, parsed into an LcsVehicleDto
        /// with the local list. The Status choice then reads request.appErrors. No failure DTO is
        /// stamped.
        /// </summary>
        private UICOutput PlateVehicleTransferUpdate(PlateVehicleTransferUpdateRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.PlateVehicleTransferUpdate() ");
            logger.info("Transaction Name: E17");
            UICOutput finalOutput = null;
            LcsVehicleDto lcsVehicleDto = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            try
            {
                string requestString = _VELLENOParserPlateVehicleTransferUpdate.ConvertToXmlVRSX01PLATEVEHICLETRANSFERUPDATE(request.lcsVehicleInfo, sessionContext);
                logger.info("VELLENO VELLENOServiceImpl.PlateVehicleTransferUpdate Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = sessionContext.WorkstationId;
                uicMaster.Operation = "E17: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, appErrors);
                if (outputString != null)
                {
                    lcsVehicleDto = _VELLENOParserPlateVehicleTransferUpdate.ConvertXmlToVRSX01PLATEVEHICLETRANSFERUPDATE(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    // A Status of "1" carries request.appErrors and its first message, while a
                    // Status of "0" returns the local list that CallVELLENO and the parser wrote
                    // to.
                    if (request.appErrors != null && request.appErrors != null && request.appErrors.AppError != null && request.appErrors.AppError.Length > 0)
                    { finalOutput = new UICOutput { ResponseDto = lcsVehicleDto, Status = "1", ErrorCode = string.Empty, ErrorMessage = request.appErrors.AppError[0].Message, AppErrors = request.appErrors }; }
                    else { finalOutput = new UICOutput { ResponseDto = lcsVehicleDto, Status = "0", AppErrors = appErrors }; }
                }

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.PlateVehicleTransferUpdate():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01PLATEVEHICLETRANSFERUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.PlateVehicleTransferUpdate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.PlateVehicleTransferUpdate()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E18 data licensing update through VRSX01. It first resolves the registrant in this
        /// order: the vehicle's RegInfo when vehicleInfo is given, else GetRegistrantInfo for the
        /// fleet RIN, else GetRegistrantInfo for the plate RIN. With none of the three, lcsRegDto
        /// stays null and is still sent. The nested GetRegistrantInfo writes into the same
        /// uicMaster row before this method continues.
        /// </summary>
        private UICOutput VehicleDataLicensingUpdate(VehicleDataLicensingUpdateRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.VehicleDataLicensingUpdate() ");
            logger.info("Transaction Name: E18");
            UICOutput finalOutput = null;
            LcsResponse lcsResponse = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            UICOutput uICOutput = null;
            try
            {
                request.phxRegFailDto.PhxRegCode = "E18";
                LcsRegDto lcsRegDto = null;
                if (request.vehicleInfo != null)
                {
                    lcsRegDto = request.vehicleInfo.RegInfo;
                }
                else if (request.fleetInfo != null)
                {
                    LcsGetRegistrantInfoRequest registrantReq = new LcsGetRegistrantInfoRequest();
                    registrantReq.messageType = MessageType.findCvor;
                    // A value Convert.ToInt32 cannot convert throws here and ends in the catch
                    // block with Status "1".
                    registrantReq.rin = Convert.ToInt32(request.fleetInfo.FlFleetRin);
                    // If GetRegistrantInfo returns null because no reply came back, reading
                    // ResponseDto throws and the catch below produces a Status "1" output. On
                    // GetRegistrantInfo's own failure path ResponseDto is null, so lcsRegDto
                    // becomes null.
                    uICOutput = GetRegistrantInfo(registrantReq, sessionContext);
                    lcsRegDto = (LcsRegDto)uICOutput.ResponseDto;
                }
                else if (request.plateInfo != null)
                {
                    LcsGetRegistrantInfoRequest registrantReq = new LcsGetRegistrantInfoRequest();
                    registrantReq.messageType = MessageType.findCvor;
                    registrantReq.rin = Convert.ToInt32(request.plateInfo.Rin);
                    uICOutput = GetRegistrantInfo(registrantReq, sessionContext);
                    lcsRegDto = (LcsRegDto)uICOutput.ResponseDto;
                }

                // The request is sent only when extractErrors returns null for appErrors.
                // Otherwise finalOutput stays null, the finally update is skipped and the method
                // returns null.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // The first argument is passed as null, so the registrant reaches the builder
                    // only through lcsRegDto, together with the plate, fleet and address info from
                    // the request.
                    string requestString = _VELLENOParserVehicleDataLicensingUpdate.ConvertToXmlVRSX01DATALICENSINGUPDATE(null, lcsRegDto, request.plateInfo, request.fleetInfo, request.addressInfo, sessionContext);
                    logger.info("VELLENO VELLENOServiceImpl.VehicleDataLicensingUpdate Request XML: " + requestString);
                    uicMaster.RequestXml = requestString;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    // Strips a transaction prefix that a nested GetRegistrantInfo may have added.
                    // Example: "E5: VehicleDataLicensingUpdate" splits into "E5" and "
                    // VehicleDataLicensingUpdate", giving "E18:  VehicleDataLicensingUpdate" with
                    // two spaces. With no colon, as when vehicleInfo was supplied, the split has
                    // one part and the result is "E18: VehicleDataLicensingUpdate". A name with
                    // two colons keeps only the text between the first and the second.
                    string[] operation = uicMaster.Operation?.Split(":");
                    uicMaster.Operation = "E18: " + (operation == null || operation.Length < 2 ? uicMaster.Operation : operation[1]);
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    outputString = _outputHandler.CallVELLENO("VRSX01", requestString, appErrors);
                    if (outputString != null)
                    {
                        uicMaster.ResponseXml = outputString;
                        _UICMasterDao.UpdateUICMaster(uicMaster);
                        lcsResponse = _VELLENOParserVehicleDataLicensingUpdate.ConvertXmlToVRSX01DATALICENSINGUPDATE(outputString, appErrors, request.phxRegFailDto);
                        uicMaster.ResponseXml = outputString;
                        _UICMasterDao.UpdateUICMaster(uicMaster);
                        // Status is "0" for any parsed reply; parser messages come back only in
                        // AppErrors.
                        finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "0", AppErrors = appErrors };
                    }
                }

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.VehicleDataLicensingUpdate():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01DATALICENSINGUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.VehicleDataLicensingUpdate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                // This finally block does not rewrite ResponseXml. The reply saved above therefore
                // stays, and after an exception the row keeps whatever the last update stored,
                // which can be the nested E5 reply.
                if (finalOutput != null)
                {
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.VehicleDataLicensingUpdate()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E19 sales tax validation through VRSX59 from request.salesTaxInfo, parsed into an
        /// LcsSalesTaxDto. Status is "0" for any parsed reply.
        /// </summary>
        private UICOutput GetSalesTax(GetSalesTaxRequest request, SessionContext context)
        {
            logger.debug("Entering VELLENOServiceImpl.getSalesTax() ");
            logger.info("Transaction Name: E19");
            UICOutput finalOutput = null;
            LcsSalesTaxDto lcsSalesTaxDto = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            try
            {
                string requestString = _VELLENOSalesTaxValidation.ConvertToXmlVRSX50SALESTAXVALIDATION(request.salesTaxInfo);
                logger.info("VELLENO VELLENOServiceImpl.getSalesTax Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E19: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                // Sent to VRSX59, although the builder and parser names carry VRSX50; the program
                // name is chosen only by this string.
                outputString = _outputHandler.CallVELLENO("VRSX59", requestString, appErrors);
                if (outputString != null)
                {
                    lcsSalesTaxDto = _VELLENOSalesTaxValidation.ConvertXmlToVRSX50SALESTAXVALIDATION(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    finalOutput = new UICOutput { ResponseDto = lcsSalesTaxDto, Status = "0", AppErrors = appErrors };
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.getSalesTax():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX50SALESTAXVALIDATION", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.getSalesTax() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                // ResponseXml is not set here. After an exception before any reply, the row keeps
                // the ResponseXml it had, which is unset for a call coming straight from
                // realExecute.
                if (finalOutput != null)
                {
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.getSalesTax()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E20 name search through VRSX66 using name, type, city, j1Type, sex and birth date,
        /// parsed into an LcsRegDto. Here the request is built by the method named ConvertXmlTo…
        /// and parsed by the one named ConvertToXml…, the reverse of the other parsers in this
        /// class.
        /// </summary>
        private UICOutput NameEnquiry(NameEnquiryRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.nameEnquiry() ");
            logger.info("Transaction Name: E20");
            UICOutput finalOutput = null;
            LcsRegDto lcsRegDto = null;
            string outputString = string.Empty;
            // The audit workstation comes from the global session context; the sessionContext
            // argument is never read.
            SessionContext context = Constants.UtilSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            try
            {
                string requestString = _VELLENOParserNameEnquiry.ConvertXmlToVRSX66NAMEENQUIRY(request.name, request.type, request.city, request.j1Type, request.sex, request.birthDate);
                logger.info("VELLENO VELLENOServiceImpl.nameEnquiry Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E20: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX66", requestString, appErrors);
                if (outputString != null)
                {
                    lcsRegDto = _VELLENOParserNameEnquiry.ConvertToXmlVRSX66NAMEENQUIRY(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    finalOutput = new UICOutput { ResponseDto = lcsRegDto, Status = "0", AppErrors = appErrors };
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.nameEnquiry():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX66NAMEENQUIRY", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.nameEnquiry() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.nameEnquiry()()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E21 company registration. On a reply the output holds only AppErrors, with no DTO and no
        /// Status.
        /// </summary>
        private UICOutput CreateCompanyUpdate(CreateCompanyUpdateRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.createCompanyUpdate() ");
            logger.info("Transaction Name: E21");
            UICOutput finalOutput = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            try
            {
                // Builds the request from request.registrationInfo and the session context. The
                // parser's return value is not kept, so its findings reach the caller only through
                // appErrors.
                string requestString = _VELLENOParserCreateCompanyUpdate.ConvertToXmlVRSX01CREATEREGUPDATE(request.registrationInfo, sessionContext);
                logger.info("VELLENO VELLENOServiceImpl.createCompanyUpdate Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = sessionContext.WorkstationId;
                uicMaster.Operation = "E21: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, appErrors);
                if (outputString != null)
                {
                    _VELLENOParserCreateCompanyUpdate.ConvertXmlToVRSX01CREATEREGUPDATE(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    finalOutput = new UICOutput { AppErrors = appErrors };
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.createCompanyUpdate():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01CREATEREGUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.createCompanyUpdate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.createCompanyUpdate()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E21 individual registration through VRSX01. The request builder receives the
        /// sessionContext argument, while the audit workstation comes from the global
        /// Constants.UtilSettings.SessionContext. As with company registration, a reply gives an
        /// output that holds only AppErrors, so ReturnStatus is written unset.
        /// </summary>
        private UICOutput CreateIndividualUpdate(CreateIndividualUpdateRequest request, SessionContext sessionContext)
        {

            logger.debug("Entering VELLENOServiceImpl.createIndividualUpdate() ");
            logger.info("Transaction Name: E21");
            UICOutput finalOutput = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            SessionContext context = Constants.UtilSettings.SessionContext;
            try
            {
                string requestString = _VELLENOParserCreateIndividualUpdate.ConvertToXmlVRSX01CREATEREGUPDATE(request.registrantInfo, sessionContext);
                logger.info("VELLENO VELLENOServiceImpl.createIndividualUpdate Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E21: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, appErrors);
                if (outputString != null)
                {
                    // The parser's return value is discarded; any problem it finds is visible only
                    // through appErrors.
                    _VELLENOParserCreateIndividualUpdate.ConvertXmlToVRSX01CREATEREGUPDATE(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    finalOutput = new UICOutput { AppErrors = appErrors };
                }
            }
            catch (Exception exception)
            {
                logger.fatal($"Exception in VELLENOServiceImpl.createIndividualUpdate():" + exception.Message);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01CREATEREGUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };

            }
            finally
            {
                logger.info("VELLENOServiceImpl.createIndividualUpdate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());

                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.createIndividualUpdate()");

            }
            return finalOutput;
        }

        /// <summary>
        /// E22 CVOR enquiry through VRSX50 by rin and dl, parsed into an LcsCvorDto.
        /// CheckCVORStatus also calls this, passing an empty dl and treating a null ResponseDto as
        /// no record.
        /// </summary>
        private UICOutput GetCvorInfo(GetCvorInfoRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.getCvorInfo() ");
            logger.info("Transaction Name: E22");
            UICOutput finalOutput = null;
            LcsCvorDto lcsCvorDto = null;
            string outputString = string.Empty;
            // The audit workstation comes from the global session context; the sessionContext
            // argument is never read.
            SessionContext context = Constants.UtilSettings.SessionContext;
            AppErrors appErrors = new AppErrors();

            try
            {
                string requestString = _VELLENOParserCvor.ConvertToXmlVRSX50CVORENQUIRY(request.rin, request.dl);
                logger.info("VELLENO VELLENOServiceImpl.getCvorInfo Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E22: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX50", requestString, appErrors);
                if (outputString != null)
                {
                    // The raw reply is stored before parsing, so a parser exception still leaves
                    // it in the audit row.
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    lcsCvorDto = _VELLENOParserCvor.ConvertXmlToLcsCvorDto(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    // Status is "0" whenever a reply was parsed, even if the DTO is null;
                    // CheckCVORStatus turns a null DTO into IRPCVOR02.
                    finalOutput = new UICOutput { ResponseDto = lcsCvorDto, Status = "0", AppErrors = appErrors };
                }
                logger.info(Constants.AppUtil.InvokeMethods(lcsCvorDto));
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.getCvorInfo():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX50CVORENQUIRY", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.getCvorInfo() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());

                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.getCvorInfo()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E23 fleet update sent to program VRSR56, built from fleet info, addresses, parent RIN
        /// and mainframe user id. The reply parser receives the fleet RIN by reference. The
        /// resulting value is written back to the request and stored on the session context with
        /// setFlFleetRin.
        /// </summary>
        private UICOutput FleetUpdateRequest(FleetUpdateRequestRequest request, SessionContext context)
        {
            logger.debug("Entering VELLENOServiceImpl.fleetUpdateRequest() ");
            logger.info("Transaction Name: E23");
            LcsResponse lcsResponse = null;
            UICOutput uICOutput = null;
            string dealerResponse = string.Empty;
            AppErrors dealerAppErrors = new AppErrors();
            try
            {
                // Removes every space from each ZIP in place, so the caller's address objects
                // change too; for example, "AB1 2CD" becomes "AB12CD". A null ZIP or a null
                // addressInfo list throws and ends in the catch block.
                for (int i = 0; i < request.addressInfo.Count; i++)
                {
                    request.addressInfo[i].ZIP = request.addressInfo[i].ZIP.Replace(" ", "");
                }
                string dealerRequest =
                    _VELLENOParserFleet.ConvertToXmlVRSX01FLEETUPDATE(request.fleetInfo, request.addressInfo, request.parentRin, request.mainFrameUserId,
                context);
                logger.info("VELLENO VELLENOServiceImpl.fleetUpdateRequest Request XML: " + dealerRequest);
                uicMaster.RequestXml = dealerRequest;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E23: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                // A null reply skips parsing, leaves uICOutput null and returns null, and the
                // session context's fleet RIN is left unchanged.
                dealerResponse = _outputHandler.CallVELLENO("VRSR56", dealerRequest, dealerAppErrors);
                if (dealerResponse != null)
                {
                    // The request's fleetRin is copied into a local, passed by ref to the parser,
                    // and the possibly changed value is copied back to the request.
                    int fleetRin = request.fleetRin;
                    lcsResponse = _VELLENOParserFleet.ConvertXmlToVRSX01FLEETUPDATE(dealerResponse, dealerAppErrors, ref fleetRin);
                    request.fleetRin = fleetRin;
                    logger.debug("In VELLENOServiceImpl.fleetUpdateRequest flRin - " + fleetRin.ToString());
                    uicMaster.ResponseXml = dealerResponse;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    uICOutput = new UICOutput { ResponseDto = lcsResponse, Status = "0", AppErrors = dealerAppErrors };
                    // Stored on the session context only when a reply arrived. The debug line
                    // below prints it padded to nine digits, so 1234 appears as "000001234".
                    context.setFlFleetRin(fleetRin);
                    logger.debug("In VELLENOServiceImpl.fleetUpdateRequest flRin - " + context.getFlFleetRin().ToString("000000000"));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.fleetUpdateRequest():" + exception.Message, exception);
                dealerAppErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01FLEETUPDATE", exception.Message }));
                uICOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = dealerAppErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.fleetUpdateRequest() Response XML: " + dealerResponse);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (uICOutput != null)
                {
                    uicMaster.ResponseXml = dealerResponse;
                    uicMaster.FailureCode = uICOutput.ErrorCode;
                    uicMaster.FailureReason = uICOutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.fleetUpdateRequest()");
            }
            return uICOutput;
        }

        /// <summary>
        /// E24 original registration update through VRSX01 from request.lcsVehicleInfo. The
        /// parser's return value is discarded, and a reply yields an output that holds only
        /// AppErrors, with Status and ResponseDto unset.
        /// </summary>
        private UICOutput OriginalRegistrationUpdate(OriginalRegistrationUpdateRequest request, SessionContext context)
        {
            logger.debug("Entering VELLENOServiceImpl.originalRegistrationUpdate() ");
            logger.info("Transaction Name: E24");
            UICOutput finalOutput = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            try
            {
                string requestString = _VELLENOParserOrigRegUpdate.ConvertToXmlVRSX01ORIGINALREGISTRATIONUPDATE(request.lcsVehicleInfo, context);
                logger.info("VELLENO VELLENOServiceImpl.originalRegistrationUpdate Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E24: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, appErrors);
                if (outputString != null)
                {
                    _VELLENOParserOrigRegUpdate.ConvertXmlToVRSX01ORIGINALREGISTRATIONUPDATE(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    finalOutput = new UICOutput { AppErrors = appErrors };

                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.originalRegistrationUpdate():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01ORIGINALREGISTRATIONUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.originalRegistrationUpdate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.originalRegistrationUpdate()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E24 enquiry through VRSX01, parsed into an LcsVehicleDto. On a reply Status is left
        /// unset, so the audit ReturnStatus is unset too, while failures set it to "1". The audit
        /// workstation comes from the global session context.
        /// </summary>
        private UICOutput OriginalRegistrationEnquiry(OriginalRegistrationEnquiryRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.originalRegistrationEnquiry() ");
            logger.info("Transaction Name: E24");
            UICOutput finalOutput = null;
            AppErrors appErrors = new AppErrors();
            string outputString = string.Empty;
            SessionContext context = Constants.UtilSettings.SessionContext;
            try
            {
                // Only request.lcsVehicleInfo goes into the request; no session data is passed to
                // the builder.
                string requestString = _VELLENOParserOrigRegEnquiry.ConvertToXmlVRSX01ORIGINALREGISTRATIONENQUIRY(request.lcsVehicleInfo);
                logger.info("VELLENO VELLENOServiceImpl.originalRegistrationEnquiry Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E24: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, appErrors);
                if (outputString != null)
                {
                    LcsVehicleDto lcsVehicleDto = _VELLENOParserOrigRegEnquiry.ConvertXmlToVRSX01ORIGINALREGISTRATIONENQUIRY(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    finalOutput = new UICOutput { ResponseDto = lcsVehicleDto, AppErrors = appErrors };
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.originalRegistrationEnquiry():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01ORIGINALREGISTRATIONENQUIRY", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.originalRegistrationEnquiry() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.originalRegistrationEnquiry()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E25 denial enquiry for request.parentRin. The whole request object is serialized as XML
        /// for the audit row, and callDenialRecursively then performs the VRSX17 exchange, filling
        /// denialResult by ref. There is no finally block, so this method does not update the audit
        /// row's status and failure fields.
        /// </summary>
        private UICOutput GetDenialInfo(GetDenialInfoRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.getDenialInfo() ");
            logger.info("Transaction Name: E25");
            UICOutput finalOutput = null;
            LcsDenialInfo denialResult = null;
            AppErrors appErrors = new AppErrors();
            string requestString;

            try
            {
                // The row holds this serialized request object until callDenialRecursively
                // overwrites RequestXml with the VRSX17 request string.
                requestString = StringUtil.getSerializedXml(typeof(GetDenialInfoRequest), request);
                logger.info("VELLENO VELLENOServiceImpl.getDenialInfo Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = sessionContext.WorkstationId;
                uicMaster.Operation = "E25: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                // denialResult starts null here, so the called method builds the enquiry with
                // string.Empty as the reposition key.
                callDenialRecursively(request.parentRin, appErrors, ref denialResult, sessionContext);
                finalOutput = new UICOutput { ResponseDto = denialResult, Status = "1", AppErrors = appErrors };
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.getDenialInfo():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX17PLATEDENIALENQUIRY", exception.Message }));
                finalOutput = new UICOutput
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message,
                    AppErrors = appErrors
                };
            }
            logger.debug("Exiting VELLENOServiceImpl.getDenialInfo() ");
            return finalOutput;
        }

        /// <summary>
        /// Sends one VRSX17 denial enquiry for parentRin and, when a reply comes back, lets the
        /// parser update denialResult by ref. The reposition key is taken from denialResult when a
        /// result is passed in, otherwise string.Empty is used.
        /// </summary>
        private void callDenialRecursively(int parentRin, AppErrors appErrors, ref LcsDenialInfo denialResult, SessionContext context)
        {
            string requestString = _VELLENOParserDenialEnquiry
                .ConvertToXmlVRSX17PLATEDENIALENQUIRY(parentRin, null == denialResult ? string.Empty : denialResult.RepositionKey);

            string outputString = _outputHandler.CallVELLENO("VRSX17", requestString, appErrors);
            // Stored only after CallVELLENO returns, so a throw from the call leaves the
            // serialized request object in the row.
            uicMaster.RequestXml = requestString;
            _UICMasterDao.UpdateUICMaster(uicMaster);
            if (outputString != null)
            {
                _VELLENOParserDenialEnquiry.ConvertXmlToVRSX17PLATEDENIALENQUIRY(outputString, appErrors, ref denialResult, context);
                uicMaster.ResponseXml = outputString;
                _UICMasterDao.UpdateUICMaster(uicMaster);

            }
        }

        /// <summary>
        /// E25 denial update through VRSX17, built from parent RIN, transaction-log UID and total
        /// denial amount with the session context. Status is "0" for any parsed reply.
        /// </summary>
        private UICOutput UpdateDenialInfo(UpdateDenialInfoRequest request, SessionContext context)
        {
            logger.debug("Entering VELLENOServiceImpl.updateDenialInfo() ");
            logger.info("Transaction Name: E25");
            UICOutput finalOutput = null;
            LcsResponse lcsResponse = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            try
            {
                string requestString = _VELLENOParserDenialUpdate.ConvertToXmlVRSX17PLATEDENIALUPDATE(request.parentRin, request.transLogUid, request.totalDenialAmount, context);
                logger.info("VELLENO VELLENOServiceImpl.updateDenialInfo Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E25: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX17", requestString, appErrors);
                if (outputString != null)
                {
                    lcsResponse = _VELLENOParserDenialUpdate.ConvertXmlToVRSX17PLATEDENIALUPDATE(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "0", AppErrors = appErrors };
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.updateDenialInfo():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX17PLATEDENIALUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.UpdateDenialInfo() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.UpdateDenialInfo()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E26 card payment logging through VRSX80, built from the card info, the session, the
        /// back-out flag and the back-out type. Status is "0" for any parsed reply.
        /// </summary>
        private UICOutput LogCardPayment(LogCardPaymentRequest request, SessionContext context)
        {
            logger.debug("Entering VELLENOServiceImpl.logCardPayment() ");
            logger.info("Transaction Name: E26");
            UICOutput finalOutput = null;
            LcsResponse lcsResponse = null;
            AppErrors appErrors = new AppErrors();
            string outputString = string.Empty;
            try
            {
                string requestString = _VELLENOParserLogCardPayment.ConvertToXmlVRSX80LOGCARDPAYMENTREQUEST(request.creditCardInfo, context, request.backOut, request.BackoutType);
                logger.info("VELLENO VELLENOServiceImpl.logCardPayment Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E26: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                // The request string holds whatever the builder put in from creditCardInfo, and it
                // is written to the audit row and the info log above before the call.
                outputString = _outputHandler.CallVELLENO("VRSX80", requestString, appErrors);
                if (outputString != null)
                {
                    lcsResponse = _VELLENOParserLogCardPayment.ConvertXmlToVRSX80LOGCARDPAYMENTREQUEST(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "0", AppErrors = appErrors };
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.logCardPayment():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX80LOGCARDPAYMENTREQUEST", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.logCardPayment() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());

                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.logCardPayment()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E27 back-out through VRSX13. It loads the transaction-log row by tranlogUid and tranid
        /// and sends that row's Row_Image_Text with the mainframe user id and supplement type. If
        /// the DAO returns null, reading Row_Image_Text throws and the catch block produces the
        /// Status "1" output.
        /// </summary>
        private UICOutput BackOut(BackOutRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.backOut() ");
            logger.info("Transaction Name: E27");
            UICOutput finalOutput = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            SessionContext context = Constants.UtilSettings.SessionContext;

            try
            {
                if (appErrors == null)
                {
                    appErrors = new AppErrors();
                }
                TransLogDto transLogDto = _TransLogDao.getTanslogDtobyUID(request.tranlogUid, request.tranid);
                string requestString = _VELLENOParserBackOut.ConvertToXmlVRSX13BACKOUT(request.tranlogUid, request.tranid, transLogDto.Row_Image_Text, request.mainFrameUserId, request.suppType);
                logger.info("VELLENO VELLENOServiceImpl.backOut Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E27: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                // The audit workstation here comes from the global session context, while the
                // sessionContext argument is never read.
                outputString = _outputHandler.CallVELLENO("VRSX13", requestString, appErrors);
                if (outputString != null)
                {
                    _VELLENOParserBackOut.ConvertXmlToVRSX13BACKOUT(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    // ResponseDto is null on every path; the final audit update still runs for
                    // back-outs.
                    finalOutput = new UICOutput { ResponseDto = null, AppErrors = appErrors };
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.backOut():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX13BACKOUT", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.backOut() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());

                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.backOut()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E28 plate transfer through VRSX01 from request.plateInfo, with the failure DTO stamped
        /// "E28" before building. Status is "0" for any parsed reply.
        /// </summary>
        private UICOutput PlateTransferUpdate(PlateTransferUpdateRequest request, SessionContext context)
        {
            logger.debug("Entering VELLENOServiceImpl.plateTransferUpdate() ");
            logger.info("Transaction Name: E28");
            UICOutput finalOutput = null;
            LcsResponse lcsResponse = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            try
            {
                request.phxRegFailDto.PhxRegCode = "E28";
                string requestString = _VELLENOParserPlateTransferUpdate.ConvertToXmlVRSX01PLATETRANSFERUPDATE(request.plateInfo, context);
                logger.info("VELLENO VELLENOServiceImpl.plateTransferUpdate Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E28: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, appErrors);
                if (outputString != null)
                {
                    lcsResponse = _VELLENOParserPlateTransferUpdate.ConvertXmlToVRSX01PLATETRANSFERUPDATE(outputString, appErrors, request.phxRegFailDto);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "0", AppErrors = appErrors };
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.plateTransferUpdate():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01PLATETRANSFERUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.plateTransferUpdate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.plateTransferUpdate()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E29 vehicle status update through VRSX01 from request.vehicleInfo. Its parser takes no
        /// failure DTO and none is stamped. Status is "0" for any parsed reply.
        /// </summary>
        private UICOutput VehicleStatusUpdate(VehicleStatusUpdateRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.vehicleStatusUpdate() ");
            logger.info("Transaction Name: E29");
            UICOutput finalOutput = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            LcsResponse lcsResponse = null;
            try
            {
                string requestString = _VELLENOParserVehilceStatusUpdate.ConvertToXmlVRSX01VEHICLESTATUSUPDATE(request.vehicleInfo, sessionContext);
                logger.info("VELLENO VELLENOServiceImpl.vehicleStatusUpdate Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = sessionContext.WorkstationId;
                uicMaster.Operation = "E29: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX01", requestString, appErrors);
                if (outputString != null)
                {
                    lcsResponse = _VELLENOParserVehilceStatusUpdate.ConvertXmlToVRSX01VEHICLESTATUSUPDATE(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "0", AppErrors = appErrors };
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.vehicleStatusUpdate():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX01VEHICLESTATUSUPDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.vehicleStatusUpdate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.vehicleStatusUpdate()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E38 plate-or-vehicle search by date through VRSX59 from request.vehicleInfo, parsed into
        /// an LcsVehicleDto. The audit workstation comes from the global session context.
        /// </summary>
        private UICOutput EnquiryPlateVinByDate(EnquiryPlateVinByDateRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.enquiryPlateVinByDate() ");
            logger.info("Transaction Name: E38");
            UICOutput finalOutput = null;
            string outputString = string.Empty;
            SessionContext context = Constants.UtilSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            LcsVehicleDto lcsResponse = null;
            try
            {
                string requestString = _VELLENOParserEnquiryPlateVinbyDate.ConvertToXmlVRSX50PLTORVEHENQUIRYBYSEARCHDATE(request.vehicleInfo);
                logger.info("VELLENO VELLENOServiceImpl.enquiryPlateVinByDate Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E38: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX59", requestString, appErrors);
                if (outputString != null)
                {
                    lcsResponse = _VELLENOParserEnquiryPlateVinbyDate.ConvertXmlToVRSX50PLTORVEHENQUIRYBYSEARCHDATE(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "0", AppErrors = appErrors };
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.enquiryPlateVinByDate():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX50PLTORVEHENQUIRYBYSEARCHDATE", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.enquiryPlateVinByDate() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.enquiryPlateVinByDate()");
            }
            return finalOutput;
        }

        /// <summary>
        /// Checks the Canadian addresses in request.addressDtos with one PCLookup
        /// validateMailAddresses call and records one AppErrors per input address in
        /// request.pcLookupErrors. An entry is empty when its address passed or was not sent.
        /// Results travel through the request object, and the method returns null when no exception
        /// occurs. The audit row's Operation is overwritten with "PCLookUp", and RequestXml and
        /// ResponseXml hold the InvokeMethods text of the addresses and of the responses.
        /// </summary>
        private UICOutput ValidateAddressPCLookup(ValidateAddressPCLookupRequest request, SessionContext sessionContext)
        {
            #region Fields
            logger.debug("Entering VELLENOServiceImpl.validateAddressPCLookup() ");
            logger.info("Transaction Name: PCLookUp");
            UICOutput finalOutput = null;
            string outputString = string.Empty;
            AppErrors appErrors = new AppErrors();
            List<AppErrors> errorList = new List<AppErrors>();
            PCLookupProxy.PCLookupClient pcLookupClient = null;
            PCLookupProxy.PcGenericResponse[] pcGenericResponseArray = null;
            #endregion
            try
            {
                #region Process
                BasicHttpBinding httpsBinding = null;
                var url = Constants.AppSettings.EndPointAEndpointAddress_PCLookupProxyURL;
                // A URL containing "https" anywhere builds the binding in code, with transport
                // security and certificate chain validation. Any other URL uses the client's
                // default configuration with only the endpoint address replaced.
                if (StringUtil.contains(url, "https"))
                {
                    try
                    {
                        EndpointAddress ea = new EndpointAddress(new Uri(url));
                        httpsBinding = new BasicHttpBinding();
                        // Buffer size, reader quotas and received message size are all raised to
                        // their maxima (2147483647 equals int.MaxValue), so large response arrays
                        // are not rejected by the default limits.
                        httpsBinding.MaxBufferSize = int.MaxValue;
                        httpsBinding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                        httpsBinding.MaxReceivedMessageSize = 2147483647;
                        httpsBinding.AllowCookies = true;
                        // Transport mode runs the call over TLS with no client credential; server
                        // certificates are then checked by ConfigureCertificateValidation.
                        httpsBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        httpsBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                        pcLookupClient = new PCLookupProxy.PCLookupClient(httpsBinding, ea);
                        ConfigureCertificateValidation(pcLookupClient);
                    }
                    catch (Exception exception)
                    {
                        // A failure here is recorded as GEN1307 in the local appErrors, and
                        // pcLookupClient may stay null. In that case the validateMailAddresses
                        // call below throws and the outer catch builds the Status "1" output,
                        // whose AppErrors then holds both messages.
                        logger.fatal($"Exception in {this.GetType().Name}.ValidateAddressPCLookup(): for secure url: " + exception.Message, exception);
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1307, new string[] { "PCLookup", exception.Message }));
                    }
                }
                else
                {
                    // The TLS setting is applied only on this path: an IsTLSConfiguration of "Y"
                    // passes true, and any other value passes false.
                    Constants.AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y" ? true : false);
                    pcLookupClient = new PCLookupProxy.PCLookupClient();
                    pcLookupClient.Endpoint.Address = new System.ServiceModel.EndpointAddress(Constants.AppSettings.EndPointAEndpointAddress_PCLookupProxyURL);
                }
                var validateAddressResponse = new List<AddressDto>();
                // Strips spaces from every ZIP in place, Canadian or not, before filtering. A null
                // ZIP throws and ends in the catch block.
                for (int i = 0; i < request.addressDtos.Count; i++)
                {
                    request.addressDtos[i].ZIP = request.addressDtos[i].ZIP.Replace(" ", "");
                }
                // Only addresses whose Country is exactly "CA" are sent. validateAddressResponse
                // is this filtered input list, not a response.
                validateAddressResponse = request.addressDtos.Where(a => a.Country == "CA").ToList();
                // convertAddressToString turns each address into one line of text, in the same
                // order as the filtered list, and the service's responses are matched back by that
                // order.
                string[] addresses = validateAddressResponse.Select(a => convertAddressToString(a)).ToArray();

                Utility.Standard.Dto.UIC.MailingAddressDto[] mailingAddressDtos = new Utility.Standard.Dto.UIC.MailingAddressDto[request.addressDtos.Count];
                logger.info("Calling PC Lookup");
                logger.info("Request:" + Constants.AppUtil.InvokeMethods(validateAddressResponse));
                // RequestXml holds the InvokeMethods rendering of the CA address objects, not the
                // strings actually sent.
                uicMaster.RequestXml = Constants.AppUtil.InvokeMethods(validateAddressResponse);
                uicMaster.WorkStation = sessionContext.WorkstationId;
                // Replaces the operation name outright rather than prefixing it, so the row no
                // longer shows the name realExecute stored.
                uicMaster.Operation = "PCLookUp";
                _UICMasterDao.UpdateUICMaster(uicMaster);
                pcGenericResponseArray = pcLookupClient.validateMailAddresses(addresses);
                logger.info("Response:" + Constants.AppUtil.InvokeMethods(pcGenericResponseArray));
                uicMaster.ResponseXml = Constants.AppUtil.InvokeMethods(pcGenericResponseArray);
                _UICMasterDao.UpdateUICMaster(uicMaster);

                // When the response count equals the number of all input addresses, non-Canadian
                // ones included, responses are paired with addresses one to one in order. This is
                // the case whenever every address is "CA" and the service answers each one.
                if (pcGenericResponseArray.Length == request.addressDtos.Count)
                {
                    foreach (var pcGenericResponse in pcGenericResponseArray)
                    {
                        AppErrors pcLookupErrors = new AppErrors();
                        // A status other than "OK", compared ignoring case, adds one IRPGEN001
                        // message built from the service's error code and from
                        // getPCLookUpMessage's text in the user's preferred language.
                        if (!pcGenericResponse.status.equalsIgnoreCase("OK"))
                            pcLookupErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN001, new string[] { pcGenericResponse.errCode, getPCLookUpMessage(pcGenericResponse.errCode, pcGenericResponse.errMsg, sessionContext.getUserLanguagePref()) }));
                        // Add appends, so an address that passes still gets an entry, an empty
                        // AppErrors, keeping entries aligned with the responses. Entries already
                        // in the list from earlier stay in front.
                        request.pcLookupErrors.Add(pcLookupErrors);
                    }
                }
                else
                {
                    // Otherwise index walks the response array and advances only on "CA"
                    // addresses. Example: for addresses [CA, US, CA] with two responses, the first
                    // CA address uses response 0, the US address gets an empty entry, and the
                    // second CA address uses response 1, giving three entries aligned with the
                    // three addresses. A response array shorter than the CA count throws
                    // IndexOutOfRangeException into the catch block.
                    int index = 0;
                    for (int j = 0; j < request.addressDtos.Count; j++)
                    {
                        AppErrors pcLookupErrors = new AppErrors();
                        if (request.addressDtos[j].Country == "CA")
                        {
                            if (!pcGenericResponseArray[index].status.equalsIgnoreCase("OK"))
                                pcLookupErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN001, new string[] { pcGenericResponseArray[index].errCode, getPCLookUpMessage(pcGenericResponseArray[index].errCode, pcGenericResponseArray[index].errMsg, sessionContext.getUserLanguagePref()) }));
                            request.pcLookupErrors.Add(pcLookupErrors);
                            index++;
                        }
                        else
                        {
                            request.pcLookupErrors.Add(pcLookupErrors);
                        }
                    }
                }
                #endregion
            }
            catch (Exception exception)
            {
                // The log line includes InvokeMethods of all input addresses, with ZIP spaces
                // already removed if the strip loop ran.
                logger.fatal("Exception in fetching VELLENOServiceImpl.validateAddressPCLookup(): [Data:" + Constants.AppUtil.InvokeMethods(request.addressDtos) + "]" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "PCLOOKUP", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.validateAddressPCLookup() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                // finalOutput is set only in the catch block, where ResponseDto is null, so this
                // final audit update runs only on failure in this method.
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = Constants.AppUtil.InvokeMethods(pcGenericResponseArray);
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                // A faulted channel is aborted, because Close on a faulted WCF client throws, and
                // any other channel is closed normally. This runs after both success and failure.
                if (pcLookupClient != null)
                {
                    if (pcLookupClient.State == CommunicationState.Faulted)
                        pcLookupClient.Abort();
                    else
                        pcLookupClient.Close();
                }
                logger.debug("Exiting VELLENOServiceImpl.validateAddressPCLookup()");
            }
            return finalOutput;
        }

        /// <summary>
        /// E41 vehicle history by plate, system VIN, VIN and search criteria through VRSX59, parsed
        /// into an LcsVehicleDto. The audit workstation comes from the global session context.
        /// </summary>
        private UICOutput GetVehicleHistoryEnquiry(GetVehicleHistoryEnquiryRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.getVehicleHistoryEnquiry() ");
            logger.info("Transaction Name: E41");
            UICOutput finalOutput = null;
            string outputString = string.Empty;
            SessionContext context = Constants.UtilSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            LcsVehicleDto lcsResponse = null;
            try
            {
                string requestString = _VELLENOParserVehicleHistoryEnquiry.ConvertToXmlVRSX50VEHICLEHISTORYENQUIRY(request.plate, request.systemVin, request.vin, request.searchCriteria);
                logger.info("VELLENO VELLENOServiceImpl.getVehicleHistoryEnquiry Request XML: " + requestString);
                uicMaster.RequestXml = requestString;
                uicMaster.WorkStation = context.WorkstationId;
                uicMaster.Operation = "E41: " + uicMaster.Operation;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                outputString = _outputHandler.CallVELLENO("VRSX59", requestString, appErrors);
                if (outputString != null)
                {
                    lcsResponse = _VELLENOParserVehicleHistoryEnquiry.ConvertXmlToVRSX50VEHICLEHISTORYENQUIRY(outputString, appErrors);
                    uicMaster.ResponseXml = outputString;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                    finalOutput = new UICOutput { ResponseDto = lcsResponse, Status = "0", AppErrors = appErrors };
                }
                // Logged even when no reply arrived, when lcsResponse is still null.
                logger.info(Constants.AppUtil.InvokeMethods(lcsResponse));
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.getVehicleHistoryEnquiry():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX50VEHICLEHISTORYENQUIRY", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.getVehicleHistoryEnquiry() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    uicMaster.ResponseXml = outputString;
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                logger.debug("Exiting VELLENOServiceImpl.getVehicleHistoryEnquiry()");
            }
            return finalOutput;
        }

        /// <summary>
        /// Asks PCLookup getMailAddressChoices for the addresses under request.zipCode and maps
        /// each choice to an AddressSuggestionDto with Country fixed to "CA". Client setup follows
        /// the same https and http split as ValidateAddressPCLookup. A response with no choice
        /// array gives WEBPEN02 with Status "0", and an exception gives Status "1".
        /// </summary>
        private UICOutput GetAddressSuggestions(GetAddressSuggestionsRequest request, SessionContext sessionContext)
        {
            logger.debug("Entering VELLENOServiceImpl.GetAddressSuggestions() ");
            logger.info("Transaction Name: PCLookUp");
            UICOutput finalOutput = null;
            AppErrors appErrors = new AppErrors();
            string outputString = string.Empty;
            List<AddressSuggestionDto> addressList = new List<AddressSuggestionDto>();
            PCLookupProxy.PCLookupClient pcLookupClient = null;
            // Starts as an empty response object, so InvokeMethods in the finally block has an
            // object even when the call never completes.
            PCLookupProxy.PcFindAddressResponse pcGenericResponse = new PCLookupProxy.PcFindAddressResponse();
            try
            {
                #region Process
                BasicHttpBinding httpsBinding = null;
                var url = Constants.AppSettings.EndPointAEndpointAddress_PCLookupProxyURL;
                if (StringUtil.contains(url, "https"))
                {
                    try
                    {
                        EndpointAddress ea = new EndpointAddress(new Uri(url));
                        httpsBinding = new BasicHttpBinding();
                        httpsBinding.MaxBufferSize = int.MaxValue;
                        httpsBinding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                        httpsBinding.MaxReceivedMessageSize = 2147483647;
                        httpsBinding.AllowCookies = true;
                        httpsBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        httpsBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                        pcLookupClient = new PCLookupProxy.PCLookupClient(httpsBinding, ea);
                        ConfigureCertificateValidation(pcLookupClient);
                    }
                    catch (Exception exception)
                    {
                        logger.fatal($"Exception in VELLENOServiceImpl.GetAddressSuggestions(): for secure url: " + exception.Message, exception);
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1307, new string[] { "PCLookup", exception.Message }));
                    }
                }
                else
                {
                    Constants.AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y"? true : false);
                    pcLookupClient = new PCLookupProxy.PCLookupClient();
                    pcLookupClient.Endpoint.Address = new System.ServiceModel.EndpointAddress(Constants.AppSettings.EndPointAEndpointAddress_PCLookupProxyURL);
                }
                
                logger.info("Calling PC Lookup");
                logger.info("Request:" + request.zipCode);
                // The raw zipCode string becomes the audit RequestXml. Unlike the ZIP values in
                // the other address operations, it is not stripped of spaces.
                uicMaster.RequestXml = request.zipCode;
                uicMaster.WorkStation = sessionContext.WorkstationId;
                uicMaster.Operation = "PCLookUp";
                _UICMasterDao.UpdateUICMaster(uicMaster);
                // The zip code is sent exactly as the caller supplied it.
                pcGenericResponse = pcLookupClient.getMailAddressChoices(request.zipCode);
                logger.info("Response:" + Constants.AppUtil.InvokeMethods(pcGenericResponse));
                uicMaster.ResponseXml = Constants.AppUtil.InvokeMethods(pcGenericResponse);
                _UICMasterDao.UpdateUICMaster(uicMaster);
                if (pcGenericResponse.mailAddressChoice != null)
                {
                    for (int i = 0; i < pcGenericResponse.mailAddressChoice.Length; i++)
                    {
                        AddressSuggestionDto addressSuggestionDto = new AddressSuggestionDto();
                        addressSuggestionDto.SuiteFromNumber = pcGenericResponse.mailAddressChoice[i].suiteFromNumber;
                        addressSuggestionDto.SuiteToNumber = pcGenericResponse.mailAddressChoice[i].suiteToNumber;
                        // Number and suffix are joined with one space even when the suffix is
                        // empty or null: "12" and "A" give "12 A", while "12" with an empty suffix
                        // gives "12 ".
                        addressSuggestionDto.StreetFromNumber = pcGenericResponse.mailAddressChoice[i].streetFromNumber + " " + pcGenericResponse.mailAddressChoice[i].streetFromSuffix;
                        addressSuggestionDto.StreetToNumber = pcGenericResponse.mailAddressChoice[i].streetToNumber + " " + pcGenericResponse.mailAddressChoice[i].streetToSuffix;
                        addressSuggestionDto.StreetName = pcGenericResponse.mailAddressChoice[i].streetName;
                        addressSuggestionDto.StreetType = pcGenericResponse.mailAddressChoice[i].streetType;
                        addressSuggestionDto.StreetDirection = pcGenericResponse.mailAddressChoice[i].streetDirection;
                        addressSuggestionDto.PostalCode = pcGenericResponse.mailAddressChoice[i].postalCode;
                        addressSuggestionDto.Province = pcGenericResponse.mailAddressChoice[i].province;
                        addressSuggestionDto.City = pcGenericResponse.mailAddressChoice[i].municipality;
                        // Fixed to "CA" for every suggestion, whatever the choice itself contains.
                        addressSuggestionDto.Country = "CA";
                        //GEN-25767 new fields are added for city and jurisdiction search to differenciate between municipality and postofice
                        addressSuggestionDto.TypeField = pcGenericResponse.mailAddressChoice[i].type.ToString();
                        addressSuggestionDto.Description = pcGenericResponse.mailAddressChoice[i].description;
                        addressList.Add(addressSuggestionDto);
                    }
                    // The success output carries only the list and Status "0", with no AppErrors.
                    // An empty but non-null choice array gives an empty list here rather than
                    // WEBPEN02.
                    finalOutput = new UICOutput { ResponseDto = addressList, Status = "0" };
                }
                else
                {
                    // WEBPEN02 is added only when mailAddressChoice is null, and the output still
                    // has Status "0".
                    appErrors.addAppError(UtilSettings.ApplicationMessages("WEBPEN02"));
                    finalOutput = new UICOutput { ResponseDto = null, Status = "0", AppErrors = appErrors };
                }
                #endregion
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching VELLENOServiceImpl.GetAddressSuggestions(): [Data:" + Constants.AppUtil.InvokeMethods(addressList) + "]" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "PCLOOKUP", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                logger.info("VELLENOServiceImpl.GetAddressSuggestions() Response XML: " + outputString);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (finalOutput != null)
                {
                    // ResponseXml is re-rendered from pcGenericResponse, which is still the empty
                    // initial object if the call did not return.
                    uicMaster.ResponseXml = Constants.AppUtil.InvokeMethods(pcGenericResponse);
                    uicMaster.FailureCode = finalOutput.ErrorCode;
                    uicMaster.FailureReason = finalOutput.ErrorMessage;
                    uicMaster.ReturnStatus = finalOutput.Status;
                    uicMaster.WorkStation = sessionContext.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
                if (pcLookupClient != null)
                {
                    if (pcLookupClient.State == CommunicationState.Faulted)
                        pcLookupClient.Abort();
                    else
                        pcLookupClient.Close();
                }
                logger.debug("Exiting VELLENOServiceImpl.GetAddressSuggestions()");
            }
            return finalOutput;
        }

        /// <summary>
        /// For the https client only, requires the server certificate chain to validate and checks
        /// revocation online during that validation.
        /// </summary>
        private static void ConfigureCertificateValidation(PCLookupProxy.PCLookupClient client)
        {
            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication()
            {
                CertificateValidationMode = X509CertificateValidationMode.ChainTrust,
                RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.Online
            };

        }

        /// <summary>
        /// Maps a PCLookup error code from 40006 to 40016 to a fixed English or French message and
        /// otherwise returns the service's own text. Example: "40007" with the French preference
        /// gives "Code postal inconnu", any other preference gives "Unknown Postal Code", and
        /// "50000" returns errorMessageFromPCLookup unchanged.
        /// </summary>
        private string getPCLookUpMessage(string errorCode, string errorMessageFromPCLookup, string userPreferLanguage)
        {
            // Rebuilt on every call; each tuple holds the code, the English text and the French
            // text.
            List<Tuple<string, string, string>> errorList = new List<Tuple<string, string, string>>();
            errorList.Add(Tuple.Create<string, string, string>("40006", "Invalid Postal Code", "Code postal non valide"));
            errorList.Add(Tuple.Create<string, string, string>("40007", "Unknown Postal Code", "Code postal inconnu"));
            errorList.Add(Tuple.Create<string, string, string>("40008", "Invalid Address", "Adresse non valide"));
            errorList.Add(Tuple.Create<string, string, string>("40009", "Invalid Address Number", "Numéro d'adresse non valide"));
            errorList.Add(Tuple.Create<string, string, string>("40010", "Different Route Number", "Numéro de route différent"));
            errorList.Add(Tuple.Create<string, string, string>("40011", "Different Route Type", "Type de route différent"));
            errorList.Add(Tuple.Create<string, string, string>("40012", "Different Box Number", "Numéro de case postale différent"));
            errorList.Add(Tuple.Create<string, string, string>("40013", "Different Delivery Installation Name", "Nom d'installation de livraison différent"));
            errorList.Add(Tuple.Create<string, string, string>("40014", "Different Delivery Installation Type", "Type d'installation de livraison différent"));
            errorList.Add(Tuple.Create<string, string, string>("40015", "Different Street Number Suffix", "Suffixe de l'adresse municipale différent"));
            errorList.Add(Tuple.Create<string, string, string>("40016", "Different Street Number", "Numéro de rue différent"));

            // Codes are compared with equalsIgnoreCase. The codes in the list are distinct, so
            // First finds the same entry that Any found.
            if (errorList.Any(a => a.Item1.equalsIgnoreCase(errorCode)))
            {
                var error = errorList.First(a => a.Item1.equalsIgnoreCase(errorCode));
                // Only the FRENCH preference selects Item3; every other value gets the English
                // Item2.
                if (userPreferLanguage.equalsIgnoreCase(Constants.LanguagePreferences.FRENCH))
                {
                    return error.Item3;
                }
                else
                {
                    return error.Item2;
                }
            }
            return errorMessageFromPCLookup;
        }

        /// <summary>
        /// Joins an address as "Line1[, Line2], CityDesc, JUR, ZIP" to form the PCLookup request
        /// line. Example: Line1 "10 Main St", an empty Line2, CityDesc "Ottawa", JUR "ON" and ZIP
        /// "A1B2C3" give "10 Main St, Ottawa, ON, A1B2C3".
        /// </summary>
        private string convertAddressToString(AddressDto addressDto)
        {
            logger.debug("Entering VELLENOServiceImpl.convertAddressToString() ");
            StringBuilder stringBuilder = new StringBuilder();
            try
            {
                stringBuilder.Append(addressDto.Line1);
                // Line2 and its separator are left out when StringUtil.isEmpty reports it empty.
                // The other parts are always appended with ", ", so a null CityDesc leaves ", , "
                // in the text.
                if (!StringUtil.isEmpty(addressDto.Line2))
                {
                    stringBuilder.Append(", " + addressDto.Line2);
                }
                stringBuilder.Append(", " + addressDto.CityDesc);
                stringBuilder.Append(", " + addressDto.JUR);
                stringBuilder.Append(", " + addressDto.ZIP);
            }
            catch (Exception exception)
            {
                // Failures are rethrown wrapped; inside ValidateAddressPCLookup's Select this ends
                // in that method's catch block.
                logger.fatal("Exception in VELLENOServiceImpl.convertAddressToString():" + exception.Message, exception);
                throw new Exception("Exception in VELLENOServiceImpl.convertAddressToString():" + exception.Message, exception);
            }
            logger.debug("Exiting VELLENOServiceImpl.convertAddressToString() ");
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Looks up the CVOR record for cvor through GetCvorInfo and runs validateCVORStatus on it
        /// with the fleet label. Status is "0" whether or not a record came back. A missing reply,
        /// an exception inside GetCvorInfo and a reply parsed to no DTO all yield IRPCVOR02. This
        /// method writes nothing to the audit row itself; the updates made by GetCvorInfo stand,
        /// with Operation "E22: CheckCVORStatus".
        /// </summary>
        private UICOutput CheckCVORStatus(int cvor, MessageType messageType, SessionContext context)
        {
            logger.debug("Entering VELLENOServiceImpl.checkCVORStatus() ");
            logger.info("Start Time : " + DateTime.Now.ToString());
            UICOutput finalOutput = null;
            AppErrors appErrors = new AppErrors();
            // false selects lblFleetCVOR in the messages validateCVORStatus builds.
            bool isItAccountCVOR = false;
            try
            {
                // GetCvorInfo does not read appErrors from the request; it gathers messages into
                // its own list.
                GetCvorInfoRequest getCvorInfoRequest = new GetCvorInfoRequest
                {
                    rin = cvor,
                    dl = "",
                    appErrors = appErrors
                };
                // A null result, from a missing reply, is handled by the check below rather than
                // throwing.
                UICOutput uICOutput = GetCvorInfo(getCvorInfoRequest, context);
                if (uICOutput != null && uICOutput.ResponseDto != null)
                {
                    // Replaces the local list with the validation result. GetCvorInfo's own
                    // AppErrors are not copied into this output.
                    appErrors = validateCVORStatus((LcsCvorDto)uICOutput.ResponseDto, messageType, isItAccountCVOR);
                }
                else
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPCVOR02)));
                }
                // ResponseDto carries the CVOR DTO, or null, so the caller receives the record
                // along with the validation messages.
                finalOutput = new UICOutput { ResponseDto = uICOutput?.ResponseDto, Status = "0", AppErrors = appErrors };
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VELLENOServiceImpl.checkCVORStatus():" + exception.Message, exception);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[] { "VRSX50CVORENQUIRY", exception.Message }));
                finalOutput = new UICOutput { ResponseDto = null, Status = "1", ErrorCode = string.Empty, ErrorMessage = exception.Message.Length > 50 ? exception.Message.Substring(0, 50) : exception.Message, AppErrors = appErrors };
            }
            finally
            {
                // finalOutput is set on both paths before this runs, so the null-conditional
                // guards only ResponseDto, and the log shows the DTO's ToString rather than XML.
                logger.info("VELLENOServiceImpl.checkCVORStatus() Response XML: " + finalOutput.ResponseDto?.ToString());
                logger.info("End Time : " + DateTime.Now.ToString());
                logger.debug("Exiting VELLENOServiceImpl.checkCVORStatus()");
            }
            return finalOutput;
        }
    }
}
