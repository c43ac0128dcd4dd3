/*
 * Decodes one VIN through the MelriVio VinDecoderClient SOAP client and turns its answer into a
 * DecodeVINResponseDto. DecodeVIN builds a one-item request, logs the request XML and stores it in
 * a UICMaster audit row, calls the service over HTTPS with basic credentials, and passes any
 * responses to getDecodeVinResponseDto. That method reads each response's named fields into a
 * VehicleVo, remaps body style and fuel codes through code tables and settings, and records one
 * message per return code in the caller's AppErrors. Failures inside the call are reported through
 * AppErrors and Status "1" rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text.RegularExpressions;
using static Utility.Standard.Util.Constants;
using MelriVio;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.VINDecoder;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Security;


namespace GenOutbound.Standard.ExternalServices.VINDecoder.Service.Impl.ProxyService.Impl
{
    /// <summary>
    /// Implements VINDecoderClientService; an instance holds only the DAOs, the app utility and
    /// values read at construction, so it keeps no state from one call to the next.
    /// </summary>
    public class MOVintelligenceProxyImpl : VINDecoderClientService
    {

        /// <summary>
        /// Field names of the decoder response; the same names appear in the field list passed to
        /// decodeVinAsync and in the switch of getDecodeVinResponseDto.
        /// </summary>
        private const String MDL_YR = "MDL_YR";
        private const String VEH_TYP_CD = "VEH_TYP_CD";
        private const String VEH_TYP_DESC = "VEH_TYP_DESC";
        private const String BODY_STYLE_CD = "BODY_STYLE_CD";
        private const String ENG_FUEL_CD = "ENG_FUEL_CD";
        private const String ENG_FUEL_DESC = "ENG_FUEL_DESC";
        private const String NCI_MAK_ABBR_CD = "NCI_MAK_ABBR_CD";
        private const String MAK_NM = "MAK_NM";
        private const String MDL_DESC = "MDL_DESC";
        private const String TRK_TRLR_AXL_CNT = "TRK_TRLR_AXL_CNT";
        private const String TRK_GRSS_VEH_WGHT_RATG_CD = "TRK_GRSS_VEH_WGHT_RATG_CD";
        private const String TRK_GRSS_VEH_WGHT_RATG_DESC = "TRK_GRSS_VEH_WGHT_RATG_DESC";
        private const String SHIP_WGHT_LBS = "SHIP_WGHT_LBS";
        private const String MFG_BAS_MSRP = "MFG_BAS_MSRP";
        private const String WHL_CNT = "WHL_CNT";
        private const String BODY_STYLE_DESC = "BODY_STYLE_DESC";

        private readonly UICMasterDao _UICMasterDao;
        private readonly CodeTableDao _CodeTableDao;
        private readonly IAppUtil appUtil;

        AppLogger logger = new AppLogger(typeof(MOVintelligenceProxyImpl));
        private string errorMessagePrefix = "Vin Decoder Service: ";
        /// <summary>
        /// Vehicle type codes whose body style is resolved through the VINBDYTYP code table; both
        /// arrays are read from settings once, when the instance is created, so later setting
        /// changes reach only instances created afterwards.
        /// </summary>
        string[] VehTypes = UtilSettings.VINDVehTypesInd.Split('#');
        /// <summary>
        /// Each entry is a "typeCode,bodyStyleCode" pair split on the comma; for example, an entry
        /// "X,AB" maps vehicle type X to body style AB for types not listed in VehTypes.
        /// </summary>
        string[] VehicleTypes = UtilSettings.VINDVehicleTypes.Split('#');

        public MOVintelligenceProxyImpl(UICMasterDao uICMasterDao, CodeTableDao codeTableDao, IAppUtil appUtil)
        {
            _UICMasterDao = uICMasterDao;
            _CodeTableDao = codeTableDao;
            this.appUtil = appUtil;
        }
        /// <summary>
        /// Exceptions raised inside the try are not rethrown: the catch turns them into a VIND04
        /// error in appErrors, Status "1" on the result and ReturnStatus "-1" on the audit row.
        /// </summary>
        public DecodeVINResponseDto DecodeVIN(UICMasterDto uicMasterDto, DecodeVINRequestDto decodeVinRequestDto, SessionContext context, AppErrors appErrors)
        {
            logger.debug("Entering MOVintelligenceProxyImpl.DecodeVIN()");
            // Works on its own UICMasterDto built from the caller's one and tagged with this
            // interface type, so the call gets a separate audit row that is inserted here and
            // updated twice: once with the request XML and once, in finally, with the response
            // XML.
            UICMasterDto uICMasterDto = new UICMasterDto(uicMasterDto);
            uICMasterDto.InterfaceType = "VINDecoder_MOVINT";
            uICMasterDto.Operation = "DecodeVIN";
            string requestXml = string.Empty;
            string responseXml = string.Empty;
            _UICMasterDao.InsertUICMaster(uICMasterDto);

            DecodeVINResponseDto decodeVINResponseDto = new DecodeVINResponseDto();
            MelriVio.VinDecoderClient client = null;
            BasicHttpBinding basicHttpBinding = null;
            EndpointAddress endPointAddress = null;

            try
            {
                // One VinRequest holding the upper-cased VIN; the same list feeds both the logged
                // XML and the actual service call.
                List<VinRequest> vinRequests = getVinRequest(decodeVinRequestDto);

                requestXml = StringUtil.getSerializedXml(typeof(VinRequest[]), vinRequests.ToArray<VinRequest>());
                // The namespace-stripped XML only goes to the log and the audit row; the service
                // call itself sends the vinRequests objects.
                requestXml = cleanReqResponse(requestXml);
                logger.info("MOVintelligenceProxyImpl.DecodeVIN Request XML: " + requestXml);
                uICMasterDto.RequestXml = requestXml;
                _UICMasterDao.UpdateUICMaster(uICMasterDto);

                String servicePwd = appUtil.getPasswordDecrypted(UtilSettings.VinDecoderServicePassword, new DateTime(2001, 1, 1), "");
                // Transport security puts the call on HTTPS, and the Basic credential type sends
                // the configured user name and decrypted password in the HTTP Authorization
                // header.
                basicHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;

                endPointAddress = new EndpointAddress(new Uri(AppSettings.EndPointAEndpointAddress_VinDecoderService));


                client = new MelriVio.VinDecoderClient(basicHttpBinding, endPointAddress);
                appUtil.ApplyTLS1Configuration();
                client.ClientCredentials.UserName.UserName = UtilSettings.VinDecoderServiceUserName;
                client.ClientCredentials.UserName.Password = servicePwd;
                // ApplyCertificateValidation runs before the client is opened, so the setting
                // governs the connection.
                ApplyCertificateValidation(client);

                // OpenAsync().Wait() and the .Result below block the calling thread; a fault there
                // surfaces wrapped in an AggregateException, which the catch below still handles.
                client.OpenAsync().Wait();

                decodeVinResponse outputObj = client.decodeVinAsync( vinRequests.ToArray<VinRequest>(), "NCI_MAK_ABBR_CD,MDL_YR,VEH_TYP_CD,VEH_TYP_DESC,MAK_NM,MDL_DESC,BODY_STYLE_CD,BODY_STYLE_DESC,ENG_FUEL_CD,TRK_TRLR_AXL_CNT,SHIP_WGHT_LBS,TRK_GRSS_VEH_WGHT_RATG_CD,TRK_GRSS_VEH_WGHT_RATG_DESC,ENG_FUEL_DESC,WHL_CNT,MFG_BAS_MSRP").Result;
                // A null reply object and a null VinResponse array both lead to the VIND04 error
                // and Status "1" in the else branch.
                VinResponse[] outputResp = null;
                if (outputObj != null) {
                    outputResp = outputObj.VinResponse;
                }
                if (outputResp != null)
                {
                    responseXml = StringUtil.getSerializedXml(typeof(VinResponse[]), outputResp);
                    responseXml = cleanReqResponse(responseXml);
                    logger.info("MOVintelligenceProxyImpl.DecodeVIN Response XML: " + responseXml);
                    // Status is set only on the failure paths, so on success it keeps the default
                    // of DecodeVINResponseDto.
                    decodeVINResponseDto = getDecodeVinResponseDto(context, outputResp, appErrors);
                }
                else
                {
                    appErrors.addAppError(errorMessagePrefix + UtilSettings.MTInterfacesErrorMessages("VIND04", true));
                    decodeVINResponseDto.Status = "1";
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MOVintelligenceProxyImpl.DecodeVIN(). Exception: " + ex?.ToString(), ex);
                uICMasterDto.FailureReason = ex?.ToString();
                // The "-1" marks the audit row as failed; responseXml is still empty if the
                // failure came before a reply was serialized, and the finally block stores it as
                // it is.
                uICMasterDto.ReturnStatus = "-1";
                appErrors.addAppError(errorMessagePrefix + UtilSettings.MTInterfacesErrorMessages("VIND04", true));
                decodeVINResponseDto.Status = "1";
            }
            finally
            {                
                appUtil.closeWebServiceClient(client);
                // The null-conditional covers an exception raised before the client was
                // constructed, since finally runs on both success and failure.
                client?.CloseAsync().Wait();
                uICMasterDto.ResponseXml = responseXml;
                _UICMasterDao.UpdateUICMaster(uICMasterDto);
                logger.debug("Exiting MOVintelligenceProxyImpl.DecodeVIN()");
            }
            return decodeVINResponseDto;

        }

        /// <summary>
        /// ChainTrust accepts the server certificate when it chains to a trusted root, and NoCheck
        /// skips revocation lookups.
        /// </summary>
        private static void ApplyCertificateValidation(MelriVio.VinDecoderClient client)
        {
            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication()
            {
                CertificateValidationMode = X509CertificateValidationMode.ChainTrust,
                RevocationMode = X509RevocationMode.NoCheck
            };
        }

        /// <summary>
        /// Builds one VehicleVo per VinResponse, in service order, and adds it even when the return
        /// code reports a failure; the return code only decides which message goes into appErrors.
        /// Status is never set here. A non-numeric or out-of-range value for Convert.ToInt16, or an
        /// axle or wheel count in a response with no VEH_TYP_CD field, throws and ends the whole
        /// decode in DecodeVIN's catch.
        /// </summary>
        private DecodeVINResponseDto getDecodeVinResponseDto(SessionContext context, VinResponse[] vinResponses, AppErrors appErrors)
        {
            DecodeVINResponseDto decodeVINResponseDto = new DecodeVINResponseDto();

            foreach (VinResponse vinResponse in vinResponses)
            {
                DecodeVINResponseDto.VehicleVo vehicleVo = new DecodeVINResponseDto.VehicleVo();

                string correctedVin = vinResponse.correctedVin;
                string vin = vinResponse.vin;
                // A blank corrected VIN falls back to the VIN as sent; the messages for return
                // codes 2 and 3 use the corrected VIN, while the other codes use the original one.
                vehicleVo.VIN = correctedVin.isNotBlank() ? correctedVin : vin;

                string errorBytes = vinResponse.errorBytes;

                string vehStyleInd = "";
                string ModMake = "";
                string ModDescription = "";
                string description = "";


                // Fields missing from the response leave the VehicleVo defaults. Names with no
                // case, such as VEH_TYP_DESC, are ignored, and so are MDL_DESC and
                // TRK_GRSS_VEH_WGHT_RATG_DESC, which break at once.
                foreach(optionalFields vinField in vinResponse.fields)
                {
                    switch (vinField.name)
                    {
                        case NCI_MAK_ABBR_CD:
                            // Null values are stored as empty strings, so the blank checks after
                            // the loop see "" instead of null.
                            vehicleVo.ModelMakeInd = vinField.Value != null ? vinField.Value : string.Empty;
                            break;
                        case MDL_YR:
                            vehicleVo.ModelCCYY = vinField.Value != null ? vinField.Value : string.Empty;
                            break;
                        case VEH_TYP_CD:
                            vehStyleInd = vinField.Value != null ? vinField.Value : string.Empty;
                            break;
                        case BODY_STYLE_CD:
                            vehicleVo.BodyStyleInd = vinField.Value != null ? vinField.Value : string.Empty;
                            break;
                        case BODY_STYLE_DESC:
                            description = vinField.Value != null ? vinField.Value : string.Empty;
                            break;
                        case MAK_NM:
                            ModMake = vinField.Value != null ? vinField.Value : string.Empty;
                            break;
                        case MDL_DESC:
                            break;
                        case ENG_FUEL_CD:
                            vehicleVo.FuelTypeInd = vinField.Value != null ? vinField.Value : string.Empty;
                            break;
                        case ENG_FUEL_DESC:
                            ModDescription = vinField.Value != null ? vinField.Value : string.Empty;
                            break;
                        case TRK_GRSS_VEH_WGHT_RATG_CD:
                            // A blank value keeps the current WheelBase; a non-blank one must
                            // parse as a 16-bit integer or the conversion throws.
                            vehicleVo.WheelBase = StringUtil.isNotBlank(vinField.Value) ? Convert.ToInt16(vinField.Value) : vehicleVo.WheelBase;
                            break;
                        case TRK_GRSS_VEH_WGHT_RATG_DESC:
                            break;
                        case TRK_TRLR_AXL_CNT:
                            // Applies only to vehicle type "C". The axle count is taken directly,
                            // except for the value "U", which leaves Axles unchanged; for example,
                            // "3" gives Axles 3. First throws if the response has no VEH_TYP_CD
                            // field.
                            if (vinResponse.fields.First(a => a.name == VEH_TYP_CD).Value == "C")
                            {
                                string WhlCnt = vinField.Value == "U" ? vinField.Value : "";
                                if (WhlCnt == "")
                                {
                                    vehicleVo.Axles = StringUtil.isNotBlank(vinField.Value) ? Convert.ToInt16(vinField.Value) : vehicleVo.Axles;
                                }
                            }
                            break;
                        case SHIP_WGHT_LBS:
                            // A blank value keeps the current UnladenWeight; "4200" becomes 4200,
                            // while a value above 32767 overflows Int16 and throws.
                            vehicleVo.UnladenWeight = StringUtil.isNotBlank(vinField.Value) ? Convert.ToInt16(vinField.Value) : vehicleVo.UnladenWeight;
                            break;
                        case MFG_BAS_MSRP:
                            vehicleVo.MsrpM = StringUtil.ConvertToDecimal(vinField.Value);
                            break;
                        case WHL_CNT:
                            // For any type other than "C", Axles is half the wheel count by
                            // integer division: "6" gives 3, "5" gives 2, and "0" or "1" leave
                            // Axles unchanged. Since the type either is "C" or is not, only one of
                            // this case and TRK_TRLR_AXL_CNT writes Axles.
                            if (vinResponse.fields.First(a => a.name == VEH_TYP_CD).Value != "C")            
                                vehicleVo.Axles = StringUtil.isNotBlank(vinField.Value) ? Convert.ToInt16(vinField.Value) >= 2 ? (short)(Convert.ToInt16(vinField.Value) / 2) : vehicleVo.Axles : vehicleVo.Axles;
                            break;
                    }
                }

                // Adds the IRPVEH413 message, formatted with the vehicle type and body style
                // codes, whenever either code is non-blank.
                if (StringUtil.isNotBlank(vehStyleInd) || StringUtil.isNotBlank(vehicleVo.BodyStyleInd))
                {
                    appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH413), new string[] { vehStyleInd, vehicleVo.BodyStyleInd }), false));
                }
                // For types listed in VehTypes, the body style code is looked up in VINBDYTYP and
                // its description is mapped by getBodyStyleInd, which yields "" for an unknown
                // code or description.
                if (VehTypes.Contains(vehStyleInd))
                {
                    string bodyStyle = getCodeTableDesc(CdTableNames.VINBDYTYP, vehicleVo.BodyStyleInd);
                    vehicleVo.BodyStyleInd = getBodyStyleInd(bodyStyle);
                }
                else
                {
                    // Other types take the second part of their VehicleTypes entry, and a blank
                    // type is looked up the same way. Single throws unless exactly one entry
                    // starts with the type code, and that exception ends the decode in DecodeVIN's
                    // catch.
                    vehicleVo.BodyStyleInd = VehicleTypes.Single(a => a.Split(',')[0] == vehStyleInd).Split(',')[1];
                }
                string originalFuelTypeCd = vehicleVo.FuelTypeInd;
                if (StringUtil.isNotBlank(vehicleVo.FuelTypeInd))
                {

                    // Fuel codes from the service are remapped before the lookup: "B" becomes "H",
                    // "Y" becomes "I", and M, H, U or C become "O"; any other code is kept.
                    // Because "B" is checked first, its result "H" is not remapped again to "O".
                    if (vehicleVo.FuelTypeInd == "B") { originalFuelTypeCd = "H"; }
                    else if (vehicleVo.FuelTypeInd == "Y") { originalFuelTypeCd = "I"; }
                    else if (vehicleVo.FuelTypeInd.equalsIgnoreCaseOr(new String[] { "M", "H", "H", "U", "C" })) { originalFuelTypeCd = "O"; }
                    vehicleVo.FuelTypeInd = originalFuelTypeCd;
                }
                // The fuel description from the service is replaced by the FUELTYPE code-table
                // description, and a code without one is cleared; for example, "Y" becomes "I" and
                // stays "I" only if FUELTYPE returns a non-blank description for "I".
                ModDescription = StringUtil.isNotBlank(vehicleVo.FuelTypeInd) ? getCodeTableDesc("FUELTYPE", originalFuelTypeCd) : "";
                vehicleVo.FuelTypeInd = StringUtil.isNotBlank(ModDescription) ? originalFuelTypeCd : "";

                decodeVINResponseDto.VehicleVos.Add(vehicleVo);
             

                // The return code picks the message: 0 and 1 report VIND01 (for 1, with its "[I]"
                // marker changed to "[W]" and VIND09 appended), 2 and 3 use VIND07, 4 and 5 use
                // VIND06 or VIND03, and any other value uses VIND05.
                int Code = StringUtil.ConvertToInt(vinResponse.returnCode);
                if (Code == 0)
                {
                    appErrors.addAppError(new AppError(errorMessagePrefix + string.Format(UtilSettings.MTInterfacesErrorMessages("VIND01", true), vin), false));
                }
                else if (Code == 1)
                {
                    string VIND09 = string.Empty;
                    VIND09 = UtilSettings.MTInterfacesErrorMessages("VIND09", false).Trim();
                    appErrors.addAppError(new AppError(errorMessagePrefix + string.Format(UtilSettings.MTInterfacesErrorMessages("VIND01", true), vin).Replace("[I]", "[W]").ToString() + ' ' + VIND09, false, false, context.IsInternal));
                }
                else if (Code == 2 || Code == 3)
                {
                    string VIND08 = string.Empty;
                    if (context.IsInternal)
                    {
                        VIND08 = UtilSettings.MTInterfacesErrorMessages("VIND08", false);
                        // Internal users get VIND08 appended without its first three characters,
                        // and Substring throws if that message is shorter than three characters;
                        // nothing is appended for other users.
                        VIND08 = VIND08.Substring(3);
                    }
                    // Spaces in errorBytes become '#' before formatting; a null errorBytes throws
                    // here and in the 4/5 branch.
                    appErrors.addAppError(new AppError(errorMessagePrefix + string.Format(UtilSettings.MTInterfacesErrorMessages("VIND07", true) + VIND08, correctedVin, vinResponse.errorBytes.Replace(" ", "#")), true));
                }
                else if (Code == 4 || Code == 5)
                {
                    // VIND06, which includes the error bytes, is used when errorBytes contains a
                    // 'Y'; otherwise VIND03 is used with only the VIN.
                    if (vinResponse.errorBytes.Contains('Y'))
                        appErrors.addAppError(errorMessagePrefix + string.Format(UtilSettings.MTInterfacesErrorMessages("VIND06", true), vin, vinResponse.errorBytes.Replace(" ", "#")));
                    else
                        appErrors.addAppError(errorMessagePrefix + string.Format(UtilSettings.MTInterfacesErrorMessages("VIND03", true), vin));
                }
                else
                {
                    appErrors.addAppError(errorMessagePrefix + UtilSettings.MTInterfacesErrorMessages("VIND05", true));
                }

            }
            return decodeVINResponseDto;
        }

        /// <summary>
        /// Returns the TableE text of the matching code-table row, or "" when no row is found.
        /// </summary>
        private String getCodeTableDesc(String tableName, String tableCd)
        {
            String tableDesc = "";
            CodeTableDto codeTableDto = _CodeTableDao.getCodeTableDtoByCode(tableName, tableCd);
            if (codeTableDto != null)
            {
                tableDesc = codeTableDto.TableE;
            }
            return tableDesc;
        }
        /// <summary>
        /// Maps the upper-cased body-style description to a two-letter code, so "semi trailer"
        /// gives "ST"; any other text, including "", gives "".
        /// </summary>
        private String getBodyStyleInd(String bodyStyle)
        {
            String bodyStyleInd = "";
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
                case "ROAD TRUCK":
                    bodyStyleInd = "RT";
                    break;
                case "WRECKER":
                    bodyStyleInd = "WR";
                    break;
                case "SEMI TRAILER":
                    bodyStyleInd = "ST";
                    break;
                case "FULL TRAILER":
                    bodyStyleInd = "FT";
                    break;
                default:
                    bodyStyleInd = "";
                    break;
            }
            return bodyStyleInd;
        }

        private List<MelriVio.VinRequest> getVinRequest(DecodeVINRequestDto decodeVinRequestDto)
        {

            List<MelriVio.VinRequest> listVinRequests = new List<VinRequest>();
            VinRequest vinRequest = new MelriVio.VinRequest();
            // Always builds a single request; a null VIN throws here, inside DecodeVIN's try, and
            // ends as the VIND04 error.
            vinRequest.vin = decodeVinRequestDto.VIN.ToUpper();
            listVinRequests.Add(vinRequest);

            return listVinRequests;
        }

        /// <summary>
        /// Removes every xmlns declaration, default or prefixed, together with the whitespace
        /// before it, so &lt;VinRequest xmlns="urn:a"&gt; becomes &lt;VinRequest&gt;; prefixes on
        /// elements and attributes stay as they are.
        /// </summary>
        private string cleanReqResponse(string xml)
        {
            //namespace cleanup
            string strToRemove = "\\s+xmlns\\s*(:\\w+)?\\s*=\\s*\\\"(?<url>[^\\\"]*)\\\"";
            MatchCollection m = Regex.Matches(xml, strToRemove);
            foreach (Match match in m)
            {
                // Replace removes every occurrence of the matched text, so a declaration repeated
                // on several elements disappears with its first match, and later matches of it
                // find nothing left to replace.
                xml = xml.Replace(match.ToString(), "");
            }
            return xml;
        }
    }
}
