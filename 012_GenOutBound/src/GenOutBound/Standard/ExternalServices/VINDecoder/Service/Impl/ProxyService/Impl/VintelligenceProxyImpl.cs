/*
 * Decodes one VIN through a SOAP VIN decoding service and maps the returned named fields onto a
 * vehicle record with messages for the user. DecodeVIN copies the caller's audit row, inserts it
 * and serializes the request. It then calls the service over HTTPS with basic credentials, and in
 * finally it closes the client and saves the response XML. getDecodeVinResponseDto walks each
 * VinResponse, converts field values into vehicle properties, resolves body style and fuel codes
 * through code tables and configured type lists, and turns the return code into an info, warning
 * or error message. cleanReqResponse strips namespace declarations from both stored XML strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using GenOutbound.Standard.ExternalServices.VINDecoder.Service;
using VinDecoderServiceProxy;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.VINDecoder;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System.Net;
using Utility.Standard.Dto.IRP;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace GenOutbound.Standard.ExternalServices.VINDecoder.Service.Impl.ProxyService.Impl
{
    public class VintelligenceProxyImpl : VINDecoderClientService
    {
        private readonly UICMasterDao _UICMasterDao;
        private readonly CodeTableDao _CodeTableDao;
        private readonly IAppUtil appUtil;
        private AppLogger logger = new AppLogger(typeof(VintelligenceProxyImpl));
        string errorMessagePrefix = "Vin Decoder Service: ";
        /// <summary>
        /// Both lists are read from settings once per instance and split on '#'; VehTypes holds
        /// vehicle type codes whose body style is resolved through the VINBDYTYP code table, and
        /// each VehicleTypes entry is a comma-separated pair of vehicle type code and body style.
        /// </summary>
        string[] VehTypes = Constants.UtilSettings.VINDVehTypesInd.Split('#');
        string[] VehicleTypes = Constants.UtilSettings.VINDVehicleTypes.Split('#');

        #region required tags
        /// <summary>
        /// Field names that are requested from the service and matched in the response switch; the
        /// request string in DecodeVIN repeats them as one comma-separated list.
        /// </summary>
        private const String NCI_MAK_ABBR_CD = "NCI_MAK_ABBR_CD";
        private const String MDL_YR = "MDL_YR";
        private const String VEH_TYP_CD = "VEH_TYP_CD";
        private const String VEH_TYP_DESC = "VEH_TYP_DESC";
        private const String MAK_NM = "MAK_NM";
        private const String MDL_DESC = "MDL_DESC";
        private const String BODY_STYLE_CD = "BODY_STYLE_CD";
        private const String BODY_STYLE_DESC = "BODY_STYLE_DESC";
        private const String ENG_FUEL_CD = "ENG_FUEL_CD";
        private const String ENG_FUEL_DESC = "ENG_FUEL_DESC";
        private const String TRK_TRLR_AXL_CNT = "TRK_TRLR_AXL_CNT";
        private const String TRK_GRSS_VEH_WGHT_RATG_CD = "TRK_GRSS_VEH_WGHT_RATG_CD";
        private const String TRK_GRSS_VEH_WGHT_RATG_DESC = "TRK_GRSS_VEH_WGHT_RATG_DESC";
        private const String SHIP_WGHT_LBS = "SHIP_WGHT_LBS";
        private const String WHL_CNT = "WHL_CNT";
        private const String MFG_BAS_MSRP = "MFG_BAS_MSRP";
        #endregion
        public VintelligenceProxyImpl(UICMasterDao uICMasterDao, CodeTableDao codeTableDao, IAppUtil appUtil)
        {
            _UICMasterDao = uICMasterDao;
            _CodeTableDao = codeTableDao;
            this.appUtil = appUtil;
        }

        /// <summary>
        /// Status is left unset on success and set to "1" when the service returns no responses or
        /// any exception occurs; errors are added to the caller's appErrors, not thrown.
        /// </summary>
        public DecodeVINResponseDto DecodeVIN(UICMasterDto uicMasterDto, DecodeVINRequestDto decodeVinRequestDto, SessionContext context, AppErrors appErrors)
        {
            logger.debug("Entering VintelligenceProxyImpl.DecodeVIN()");

            // Works on a copy, so the caller's row keeps its own interface type and operation; the
            // copy is inserted before the call, so a row exists even if the request fails.
            UICMasterDto UICMasterDto = new UICMasterDto(uicMasterDto);
            UICMasterDto.InterfaceType = "VINDecoder_VINT";
            UICMasterDto.Operation = "DecodeVIN";
            string reqXml = string.Empty;
            string respXml = string.Empty;
            _UICMasterDao.InsertUICMaster(UICMasterDto);
            DecodeVINResponseDto decodeVINresponseDto = new DecodeVINResponseDto();
            BasicHttpBinding basicHttpBinding = null;
            EndpointAddress endpointAddress = null;
            VinDecoderClient vinDecoderServiceClient = null;
            try
            {
                List<VinRequest> vinRequests = getVinRequest(decodeVinRequestDto);

                reqXml = StringUtil.getSerializedXml(typeof(VinRequest[]), vinRequests.ToArray());
                reqXml = cleanReqResponse(reqXml);
                logger.info("VintelligenceProxyImpl.DecodeVIN Request XML: " + reqXml);

                UICMasterDto.RequestXml = reqXml;
                _UICMasterDao.UpdateUICMaster(UICMasterDto);

                // appUtil decrypts the stored password setting just before use, and the result is
                // placed only on the client credentials.
                string password = appUtil.getPasswordDecrypted(Constants.UtilSettings.VinDecoderServicePassword, new DateTime(2001, 1, 1), "");
                // Transport security with Basic client credentials sends the user name and
                // password in the HTTP authorization header over TLS.
                basicHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
                endpointAddress = new EndpointAddress(new Uri(Constants.AppSettings.EndPointAEndpointAddress_VinDecoderService));
                vinDecoderServiceClient = new VinDecoderClient(basicHttpBinding, endpointAddress);
                //To Support TLS1.2
                appUtil.ApplyTLS1Configuration();
                vinDecoderServiceClient.ClientCredentials.UserName.UserName = Constants.UtilSettings.VinDecoderServiceUserName;
                vinDecoderServiceClient.ClientCredentials.UserName.Password = password;
                // Opening blocks until the channel is ready; the credentials have to be set before
                // this, because WCF makes them read-only once the client is open.
                vinDecoderServiceClient.OpenAsync().Wait();
                // This registers one shared handler on a process-wide callback, replacing any
                // earlier registration of the same handler.
                BypassCertificateError();
                // The second argument lists the fields to return; MDL_DESC and
                // TRK_GRSS_VEH_WGHT_RATG_DESC are requested but ignored when mapping, and the
                // value read from ENG_FUEL_DESC is later overwritten by a code-table lookup.
                decodeVinResponse decodeVinResponse = vinDecoderServiceClient.decodeVinAsync(vinRequests.ToArray(), "NCI_MAK_ABBR_CD,MDL_YR,VEH_TYP_CD,VEH_TYP_DESC,MAK_NM,MDL_DESC,BODY_STYLE_CD,BODY_STYLE_DESC,ENG_FUEL_CD,TRK_TRLR_AXL_CNT,SHIP_WGHT_LBS,TRK_GRSS_VEH_WGHT_RATG_CD,TRK_GRSS_VEH_WGHT_RATG_DESC,ENG_FUEL_DESC,WHL_CNT,MFG_BAS_MSRP").Result;
                VinResponse[] vinResponses = null;
                // A null reply and a reply with no VinResponse array both fall through to the
                // VIND04 error with Status "1".
                if (decodeVinResponse != null)
                {
                    vinResponses = decodeVinResponse.VinResponse;
                }
                if (vinResponses != null)
                {
                    respXml = StringUtil.getSerializedXml(typeof(VinResponse[]), vinResponses);
                    respXml = cleanReqResponse(respXml);
                    logger.info("VintelligenceProxyImpl.DecodeVIN Response XML: " + respXml);
                    decodeVINresponseDto = getDecodeVinResponseDto(context, vinResponses, appErrors);
                }
                else
                {
                    appErrors.addAppError(errorMessagePrefix + Constants.UtilSettings.MTInterfacesErrorMessages("VIND04", true));
                    decodeVINresponseDto.Status = "1";
                }
            }
            catch (Exception Ex)
            {
                logger.fatal("Exception in VintelligenceProxyImpl.DecodeVIN(). Exception: " + Ex.ToString(), Ex);
                // Only this exception path sets ReturnStatus here, marking the audit row with "-1"
                // and the full exception text.
                UICMasterDto.FailureReason = Ex.ToString();
                UICMasterDto.ReturnStatus = "-1";
                appErrors.addAppError(errorMessagePrefix + Constants.UtilSettings.MTInterfacesErrorMessages("VIND04", true));
                decodeVINresponseDto.Status = "1";
            }
            finally
            {
                // Runs on every path; the ?. guard covers failures that happen before the client
                // is created.
                appUtil.closeWebServiceClient(vinDecoderServiceClient);
                vinDecoderServiceClient?.CloseAsync().Wait();

                // respXml is empty unless responses were serialized, so failed calls store an
                // empty response.
                UICMasterDto.ResponseXml = respXml;
                _UICMasterDao.UpdateUICMaster(UICMasterDto);

                logger.debug("Exiting VintelligenceProxyImpl.DecodeVIN()");
            }
            return decodeVINresponseDto;
        }

        /// <summary>
        /// Builds one VehicleVo per VinResponse and appends messages for each; exceptions from
        /// parsing or lookups propagate to DecodeVIN's catch.
        /// </summary>
        private DecodeVINResponseDto getDecodeVinResponseDto(SessionContext context, VinResponse[] vinResponses, AppErrors appErrors)
        {
            DecodeVINResponseDto decodeVINresponseDto = new DecodeVINResponseDto();
            foreach (VinResponse vinResponse in vinResponses)
            {
                DecodeVINResponseDto.VehicleVo vehicleVo = new DecodeVINResponseDto.VehicleVo();
                string correctedVIN = vinResponse.correctedVin;
                string nonCorrectedVIN = vinResponse.vin;
                // The corrected VIN is used whenever the service supplied a non-blank one.
                vehicleVo.VIN = StringUtil.isNotBlank(correctedVIN) ? correctedVIN : nonCorrectedVIN;
                string status = vinResponse.errorBytes;
                string vehStyleInd = "";
                string bodyStyle = "";
                string MakeName = "";
                string fuelInd = "";
                foreach (optionalFields field in vinResponse.fields)
                {
                    switch (field.name)
                    {
                        case NCI_MAK_ABBR_CD:
                            vehicleVo.ModelMakeInd = field.Value ?? string.Empty;
                            break;

                        case MDL_YR:
                            vehicleVo.ModelCCYY = field.Value ?? string.Empty;
                            break;

                        case VEH_TYP_CD:
                            vehStyleInd = field.Value ?? string.Empty;
                            break;

                        case BODY_STYLE_CD:
                            vehicleVo.BodyStyleInd = field.Value ?? string.Empty;
                            break;

                        case BODY_STYLE_DESC:
                            bodyStyle = field.Value ?? string.Empty;
                            break;

                        case MAK_NM:
                            MakeName = field.Value ?? string.Empty;
                            break;

                        case MDL_DESC:
                            break;

                        case ENG_FUEL_CD:
                            vehicleVo.FuelTypeInd = field.Value ?? string.Empty;
                            break;

                        case ENG_FUEL_DESC:
                            fuelInd = field.Value ?? string.Empty;
                            break;

                        case TRK_GRSS_VEH_WGHT_RATG_CD:
                            // The weight rating code is parsed into WheelBase; Convert.ToInt16
                            // throws on non-numeric or out-of-range text, and a blank value keeps
                            // the prior value.
                            vehicleVo.WheelBase = StringUtil.isNotBlank(field.Value) ? Convert.ToInt16(field.Value) : vehicleVo.WheelBase;
                            break;

                        case TRK_GRSS_VEH_WGHT_RATG_DESC:
                            break;

                        case TRK_TRLR_AXL_CNT:
                            // Looks up the VEH_TYP_CD field directly, so field order does not
                            // matter; First throws if the response has no such field. For type "C"
                            // the axle count comes from this field unless its value is "U".
                            if (vinResponse.fields.First(a => a.name == VEH_TYP_CD).Value == "C")
                            {
                                string strGVWR = field.Value == "U" ? field.Value : "";
                                if (strGVWR == "")
                                {
                                    vehicleVo.Axles = StringUtil.isNotBlank(field.Value) ? Convert.ToInt16(field.Value) : vehicleVo.Axles;
                                }
                            }
                            break;

                        case SHIP_WGHT_LBS:
                            vehicleVo.UnladenWeight = StringUtil.isNotBlank(field.Value) ? Convert.ToInt16(field.Value) : vehicleVo.UnladenWeight;
                            break;

                        case WHL_CNT:
                            if (vinResponse.fields.First(a => a.name == VEH_TYP_CD).Value != "C")
                                vehicleVo.Axles = StringUtil.isNotBlank(field.Value) ? Convert.ToInt16(field.Value) >= 2 ? (short)(Convert.ToInt16(field.Value) / 2) : vehicleVo.Axles : vehicleVo.Axles;
                            break;

                        case MFG_BAS_MSRP:
                            vehicleVo.MsrpM = StringUtil.ConvertToDecimal(field.Value);
                            break;
                    }
                }

                // The IRPVEH413 message is added, with both codes as arguments, whenever either
                // one is present.
                if (StringUtil.isNotBlank(vehStyleInd) || StringUtil.isNotBlank(vehicleVo.BodyStyleInd))
                {
                    appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH413), vehStyleInd, vehicleVo.BodyStyleInd),
                                                                        false));
                }

                // For listed vehicle types, the decoded body style code is described through
                // VINBDYTYP and that description is mapped to a two-letter code; a description of
                // "Truck" gives "TK", and an unknown one gives an empty code.
                if (VehTypes.Contains(vehStyleInd))
                {
                    string type = getCodeTableDesc(CdTableNames.VINBDYTYP, vehicleVo.BodyStyleInd);
                    vehicleVo.BodyStyleInd = getBodyStyleInd(type);
                }
                else
                {
                    // Otherwise the body style is the second part of the VehicleTypes pair whose
                    // first part equals the vehicle type; Single throws if no pair or more than
                    // one pair matches, including a blank type when no pair starts empty.
                    vehicleVo.BodyStyleInd = VehicleTypes.Single(a => a.Split(',')[0] == vehStyleInd).Split(',')[1];
                }

                string fuelTypeInds = vehicleVo.FuelTypeInd;
                if (StringUtil.isNotBlank(vehicleVo.FuelTypeInd))
                {
                    // Remaps decoded fuel codes: B becomes H, Y becomes I, and M, H, U or C in any
                    // case become O; any other code is kept as is.
                    if (vehicleVo.FuelTypeInd == "B")
                    {
                        fuelTypeInds = "H";
                    }
                    else
                    if (vehicleVo.FuelTypeInd == "Y")
                    {
                        fuelTypeInds = "I";
                    }
                    else
                    if (StringUtil.equalsIgnoreCaseOr(vehicleVo.FuelTypeInd, "M", "H", "H", "U", "C"))
                    {
                        fuelTypeInds = "O";
                    }

                    vehicleVo.FuelTypeInd = fuelTypeInds;
                }

                // The mapped code is kept only if the FUELTYPE code table gives it a non-empty
                // description; "B" maps to "H" and survives only when "H" is in FUELTYPE,
                // otherwise FuelTypeInd is cleared.
                fuelInd = StringUtil.isNotBlank(vehicleVo.FuelTypeInd) ? getCodeTableDesc("FUELTYPE", fuelTypeInds) : "";

                vehicleVo.FuelTypeInd = StringUtil.isNotBlank(fuelInd) ? fuelTypeInds : "";
                decodeVINresponseDto.VehicleVos.Add(vehicleVo);

                // returnCode selects the message: 0 gives an informational VIND01, 1 gives VIND01
                // as a warning plus VIND09, 2 or 3 give VIND07, 4 or 5 give VIND06 when errorBytes
                // contains 'Y' and VIND03 otherwise, and any other value gives VIND05.
                var ErrorStatus = StringUtil.ConvertToInt(vinResponse.returnCode);
                if (ErrorStatus == 0)
                {
                    appErrors.addAppError(new AppError(errorMessagePrefix + String.Format(Constants.UtilSettings.MTInterfacesErrorMessages("VIND01", true), nonCorrectedVIN), false));
                }
                else if (ErrorStatus == 1)
                {
                    //VIND09
                    string correctionError = string.Empty;
                    correctionError = Constants.UtilSettings.MTInterfacesErrorMessages("VIND09", false).Trim();
                    // Replacing "[I]" with "[W]" in the formatted VIND01 text turns the
                    // informational message into a warning before the VIND09 text is appended.
                    appErrors.addAppError(new AppError(errorMessagePrefix + String.Format(Constants.UtilSettings.MTInterfacesErrorMessages("VIND01", true), nonCorrectedVIN).Replace("[I]", "[W]").ToString() + " " + correctionError, false, false, context.IsInternal));
                }
                else if (ErrorStatus == 2 || ErrorStatus == 3)
                {
                    string threshold = string.Empty;
                    if (context.IsInternal)
                    {
                        threshold = Constants.UtilSettings.MTInterfacesErrorMessages("VIND08", false);
                        // Internal users get the VIND08 text with its first three characters
                        // removed; it is appended to the format string, so any placeholders in it
                        // are filled as well.
                        threshold = threshold.Substring(3);
                    }
                    // Spaces in errorBytes become '#' in the message, and this branch formats with
                    // the corrected VIN while the others use the original.
                    appErrors.addAppError(new AppError(errorMessagePrefix + String.Format(Constants.UtilSettings.MTInterfacesErrorMessages("VIND07", true) + threshold, correctedVIN, vinResponse.errorBytes.Replace(" ", "#")), true));
                }
                else if (ErrorStatus == 4 || ErrorStatus == 5)
                {
                    //VIND06 - Correction in Fail, even through confidence exists, VIND03 – Confidence is not high enough to meet predetermined criteria
                    if (vinResponse.errorBytes.Contains('Y'))
                        appErrors.addAppError(errorMessagePrefix + String.Format(Constants.UtilSettings.MTInterfacesErrorMessages("VIND06", true), nonCorrectedVIN, vinResponse.errorBytes.Replace(" ", "#")));
                    else
                        appErrors.addAppError(errorMessagePrefix + String.Format(Constants.UtilSettings.MTInterfacesErrorMessages("VIND03", true), nonCorrectedVIN));
                }
                else
                {
                    appErrors.addAppError(errorMessagePrefix + Constants.UtilSettings.MTInterfacesErrorMessages("VIND05", true));
                }

            }

            return decodeVINresponseDto;
        }

        /// <summary>
        /// Maps an IRP vehicle body style description to its body style code
        /// </summary>
        private string getBodyStyleInd(string bodyStyle)
        {
            string bodyStyleInd = "";
            // Matching is case-insensitive through ToUpper; getCodeTableDesc returns an empty
            // string, not null, when no row is found.
            switch (bodyStyle.ToUpper())
            {
                case "BUS":
                    bodyStyleInd = "BS";
                    break;

                case "TRUCK":
                    bodyStyleInd = "TK";
                    break;

                case "TRACTOR":
                    bodyStyleInd = "TR";
                    break;

                case "TRUCK TRACTOR":
                    bodyStyleInd = "TT";
                    break;

                case "WRECKER":
                    bodyStyleInd = "WR";
                    break;

                default:
                    bodyStyleInd = "";
                    break;
            }
            return bodyStyleInd;
        }

        private string getCodeTableDesc(string tableName, string tableCd)
        {
            string description = "";
            // Returns the TableE text of the matching row, or an empty string when the DAO finds
            // none.
            CodeTableDto codeTableDto = _CodeTableDao.getCodeTableDtoByCode(tableName, tableCd);
            if (codeTableDto != null)
            {
                description = codeTableDto.TableE;
            }
            return description;
        }

        private List<VinRequest> getVinRequest(DecodeVINRequestDto decodeVinRequestDto)
        {
            // Always returns a one-element list holding the upper-cased VIN; a null VIN throws
            // here, inside DecodeVIN's try.
            List<VinRequest> vinRequests = new List<VinRequest>();
            VinRequest vinRequest = new VinRequest();
            vinRequest.vin = decodeVinRequestDto.VIN.ToUpper();
            vinRequests.Add(vinRequest);
            return vinRequests;
        }

        /// <summary>
        /// Accepts a server certificate only when the platform reported no SSL policy errors;
        /// because it is static, the same delegate instance can be removed and re-added on each
        /// call.
        /// </summary>
        private static readonly System.Net.Security.RemoteCertificateValidationCallback certificateValidationCallback = (sender1, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

        private void BypassCertificateError()
        {
            ServicePointManager.ServerCertificateValidationCallback -= certificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback += certificateValidationCallback;
        }

        private string cleanReqResponse(string xml)
        {
            // Removes every xmlns declaration, with or without a prefix, so the stored
            // XML is shorter; prefixed element names are left in place.
            string pattern = @"\s+xmlns\s*(:\w+)?\s*=\s*\""(?<url>[^\""]*)\""";
            MatchCollection result = Regex.Matches(xml, pattern);
            foreach (Match match in result)
            {
                // String.Replace removes every copy of the matched text at once, so repeated
                // identical declarations are gone after the first match and later matches replace
                // nothing.
                xml = xml.Replace(match.ToString(), "");
            }

            return xml;
        }


}

}
