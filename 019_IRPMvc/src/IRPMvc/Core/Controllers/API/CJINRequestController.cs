/*
 * Takes an XML vehicle inquiry over HTTP, records it in a UIC master row, and replies at once with
 * a fixed SUCCESS document while a new thread does the actual lookup. SubmitCJINQuery inserts the
 * request row and deserializes the XML with parseXMLString. It then hands the parsed request, a
 * session context and the UIC DTO to invokeSubmitCJINResponse on that thread. The thread reads the
 * search keys, queries fleet vehicles and builds one result per row using the one-element-array
 * helpers. It then serializes the response and writes it onto the same UIC row. The uicMaster
 * field and webContext are shared by the request path and the thread, so both update one record.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPMvc.Core.Controllers.API;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using RMSAgent.Standard;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Security.Authentication;
using System.Threading;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Http;
using Utility.Core;
using Utility.Standard.Arts;
using StringUtil = Utility.Standard.Util.StringUtil;

namespace IRPMvc.Core.Controllers.API
{
    [Route("api/CJINRequest")]
    [Controller]
    public class CJINRequestController : ControllerBase
    {
       /// <summary>
       /// Set only when the incoming token carries a Username. While it stays null, SubmitCJINQuery
       /// skips all work and returns the Authentication Problem document.
       /// </summary>
       public Security userName;
        /// <summary>
        /// Writes the UIC master rows. It is used for the insert at the start of a request and for
        /// every later update, from both the request path and the lookup thread.
        /// </summary>
        private readonly GenServiceLayer.Standard.Service.ICommand.IUICMasterCommandService _iUICMasterCommandService;
        /// <summary>
        /// Runs the vehicle inquiry query whose first table drives how many results the response
        /// holds.
        /// </summary>
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly WebMethodUserNamevalidation _webMethodUserNamevalidation;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IAddressQueryService _iAddressQueryService;
        /// <summary>
        /// Supplies the gross vehicle weight figure for each returned row.
        /// </summary>
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;
        /// <summary>
        /// Replaced by a fresh DTO in insertIntoUICMaster on each request. That new instance is the
        /// one passed to the lookup thread, so the finally block of SubmitCJINQuery and the thread
        /// both write to it.
        /// </summary>
        private Utility.Standard.Dto.UIC.UICMasterDto uicMaster = new Utility.Standard.Dto.UIC.UICMasterDto();
        /// <summary>
        /// Taken from the current HttpContext when the controller is built. The session must
        /// therefore be available at construction time, before any action runs.
        /// </summary>
        protected readonly Microsoft.AspNetCore.Http.ISession session;
        /// <summary>
        /// Holds user, office, workstation and language values. SubmitCJINQuery overwrites some of
        /// them, and the lookup thread reads them later through this field.
        /// </summary>
        protected readonly Utility.Core.Util.WebSessionContext webContext;
        private readonly IHttpContextAccessor httpContextAccessor;

        /// <summary>
        /// Receives its services by injection. The only work beyond storing them is reading the
        /// session and building webContext from it.
        /// </summary>
        public CJINRequestController(FleetVehicleDao fleetVehicleDao,
            IWeightGroupQueryService iWeightGroupQueryService,
            GenServiceLayer.Standard.Service.ICommand.IUICMasterCommandService iUICMasterCommandService,
            WebMethodUserNamevalidation webMethodUserNamevalidation,
            ICodeTableQueryService iCodeTableQueryService, IAddressQueryService iAddressQueryService, IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice,
            IHttpContextAccessor httpContextAccessor)
        {
            _iUICMasterCommandService = iUICMasterCommandService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _fleetVehicleDao = fleetVehicleDao;
            _iWeightGroupQueryService = iWeightGroupQueryService;
            _webMethodUserNamevalidation = webMethodUserNamevalidation;
            _iAddressQueryService = iAddressQueryService;
            _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            this.httpContextAccessor = httpContextAccessor;
            // Dereferences HttpContext directly, so building the controller outside a request with
            // an HttpContext fails here.
            this.session = httpContextAccessor.HttpContext.Session;
            this.webContext = this.session.GetSessionContext();
        }

        [Microsoft.AspNetCore.Mvc.HttpGet]
        [Microsoft.AspNetCore.Mvc.Route("SubmitCJINQuery")]
        public XmlDocument SubmitCJINQuery(RequestXML requestXml, UsernameToken usernameToken)
        {
            // The caller's user name token (the web service's Security header, userName) comes with the request.
            if (usernameToken != null && usernameToken.Username != null)
            {
                // The Security wrapper gets the validation service and context accessor along with
                // the token, so isvalid can check the user later in this request.
                userName = new Security(_webMethodUserNamevalidation, httpContextAccessor) { UsernameToken = usernameToken };
            }
            // requestXml must be non-null. Its raw string is stored in the UIC row before any
            // parsing, so even XML that later fails to parse is kept.
            string requestXmlString = requestXml.Value;
            XmlDocument responseXmlDoc = new XmlDocument();
            // Stays empty unless the catch block fills it. The finally block uses its length to
            // decide whether to record a failure reason.
            string failureReason = "";
            if (userName != null)
            {
                // Save Request Xml here
                Utility.Standard.Util.SessionContext sessionContext = webContext.ToSessionContext();
                string responseXml = string.Empty;
                Thread T = null;

                try
                {
                    // These values must be set before insertIntoUICMaster, because that method
                    // copies UserId, OfficeId and WorkstationId into the new row.
                    webContext.UserId = Utility.Standard.Util.Constants.UtilSettings.DOJUserId;
                    webContext.OfficeId = Utility.Standard.Util.Constants.UtilSettings.DOJUserLocation;
                    string ip = string.Empty;
                    webContext.IPAddress = ip.Length > 20 ? ip.Substring(0, 19) : ip;
                    // WorkstationId mirrors IPAddress, so the UIC row's WorkStation column gets
                    // the same value.
                    webContext.WorkstationId = webContext.IPAddress;
                    // Inserting first means a row exists for every authenticated call, even when
                    // validation, parsing or the thread start fails afterwards.
                    insertIntoUICMaster(requestXmlString);

                    // Check if Valid User/Password only then proceed
                    userName.isvalid();
                    RequestType requestObj1 = new RequestType();
                    // Throws when the XML does not match RequestType. The exception is caught
                    // below and rethrown, so no lookup thread is started.
                    requestObj1 = parseXMLString(requestXmlString);

                    // Reading this chain throws NullReferenceException when the request has no
                    // header or transaction ID, which stops the call before the thread is created.
                    string tranId = requestObj1.CJINRequestHeader.CJINTranID.MRI;               
                    // The thread is created but not started here. It runs only after the SUCCESS
                    // document is built, so a failure while building it leaves no lookup running.
                    T = new Thread(invokeSubmitCJINResponse);
                    // Order matters: invokeSubmitCJINResponse unpacks index 0 as the request,
                    // index 1 as the session context and index 2 as the UIC DTO.
                    object[] Params = new object[] { requestObj1, sessionContext, uicMaster };
                    // Send and Save Response Xml
                    responseXmlDoc.LoadXml("<root>SUCCESS</root>");
                    // Serializes the reply document into a string held in a local variable. The
                    // document itself is what the method returns.
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(XmlDocument));
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        xmlSerializer.Serialize(memoryStream, responseXmlDoc);
                        memoryStream.Position = 0;
                        responseXml = new StreamReader(memoryStream).ReadToEnd();
                    }

                    // Starts the lookup without waiting for it. The caller gets SUCCESS even if
                    // the lookup later finds nothing or fails; those outcomes show only in the UIC
                    // row.
                    T.Start(Params);
                }
                catch (Exception ex)
                {
                    // Keeps at most the first 50 characters of the message. For example, an
                    // 80-character message is stored as its first 50.
                    failureReason = ex.Message.Length > 50 ? ex.Message.Substring(0, 50) : ex.Message;
                    // Wraps and rethrows the error, so the client gets an error instead of a
                    // document. The finally block still records the failure first.
                    throw new Exception("Exception in CJINRequest.SubmitCJINQuery(). Exception : " + ex.ToString(), ex);
                }
                finally
                {
                    // Update UIC Status and Response Status
                    if (failureReason.Length > 0) { uicMaster.FailureReason = failureReason; }
                    // Set to "1" on both success and failure. FailureReason, not this status,
                    // tells the two cases apart.
                    uicMaster.ReturnStatus = "1";
                    uicMaster.WorkStation = webContext.WorkstationId;
                    // This update runs on the request thread and may overlap with the lookup
                    // thread's own updates to the same DTO.
                    _iUICMasterCommandService.UpdateUICMaster(uicMaster);
                }
            }
            else
            {
                // Reached only when no token with a Username was supplied. No UIC row is written
                // in this case.
                responseXmlDoc.LoadXml("<root>Authentication Problem</root>");
            }
            return responseXmlDoc;
        }

        /// <summary>
        /// Builds a reader that accepts fragments and drops whitespace and comments. The three
        /// namespace prefixes are predeclared, so request XML using them without declarations still
        /// resolves.
        /// </summary>
        protected RequestType parseXMLString(string xmlstring)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(RequestType));

            XmlReaderSettings settings = new XmlReaderSettings();
            // Fragment conformance lets the reader accept input that is not a full well-formed
            // document with a single root and prolog.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;

            NameTable nt = new NameTable();
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(nt);
            nsmgr.AddNamespace("mt-arts", "http://agency.example/DOJ/IJIS/ARTS");
            nsmgr.AddNamespace("j", "http://www.it.ojp.gov/jxdm/3.0");
            nsmgr.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            XmlParserContext context = new XmlParserContext(nt, nsmgr, null, XmlSpace.None);

            TextReader tr = new StringReader(xmlstring);
            XmlReader xr = XmlReader.Create(tr, settings, context);
            // XmlSerializer throws InvalidOperationException when the XML does not fit
            // RequestType. The caller handles it.
            RequestType requestObj = (RequestType)serializer.Deserialize(xr);

            return requestObj;
        }

        /// <summary>
        /// The parameter is the object[] built in SubmitCJINQuery. Every outcome ends in
        /// updateUICMaster, which stores whatever response XML was produced, possibly an empty
        /// string.
        /// </summary>
        public void invokeSubmitCJINResponse(object requestObj1)
        {
            object[] Params = (object[])requestObj1;
            object objRq1 = Params[0];
            Utility.Standard.Util.SessionContext sessionContext = (Utility.Standard.Util.SessionContext)Params[1];
            Utility.Standard.Dto.UIC.UICMasterDto uicMasterT = (Utility.Standard.Dto.UIC.UICMasterDto)Params[2];
            string responseXml = string.Empty;
            try
            {
                // Becomes true only when the branch for the key type found its search value. If it
                // stays false, no database query is made.
                bool yn = false;
                RequestType onjRq1 = (RequestType)objRq1;
                // Key types other than the four checked below skip the whole block. responseXml
                // then stays empty and that empty string is saved to the UIC row.
                KeyType KeyType = onjRq1.CJINRequestHeader.CJINRequestKey;

                // Search criteria
                if (KeyType == KeyType.INQUIRY_VEH_VIN
                    || KeyType == KeyType.INQUIRY_VEH_VIN_DECAL
                    || KeyType == KeyType.INQUIRY_VEH_VIN_PLATE
                    || KeyType == KeyType.INQUIRY_VEH_VIN_EMPLOYER_NAME)
                {
                    // At most one of these four is filled per request. The others stay empty
                    // strings and are passed as such to the query and the echoed parameters.
                    string vehId = string.Empty, plateId = string.Empty, decalId = string.Empty, empName = string.Empty;

                    if (KeyType == KeyType.INQUIRY_VEH_VIN)
                    {
                        if (onjRq1.CJINRequestInquiry.Vehicle != null)
                        {
                            // A vehicle ID takes priority. The plate registration is only
                            // consulted when VehicleID is missing or its first entry is null.
                            if (onjRq1.CJINRequestInquiry.Vehicle.VehicleID != null && onjRq1.CJINRequestInquiry.Vehicle.VehicleID[0] != null)
                            {
                                vehId = onjRq1.CJINRequestInquiry.Vehicle.VehicleID[0].ID[0].Value;
                                yn = true;
                            }
                            else if (onjRq1.CJINRequestInquiry.Vehicle.VehicleRegistration != null && onjRq1.CJINRequestInquiry.Vehicle.VehicleRegistration[0].VehicleRegistrationPlateID != null)
                            {
                                plateId = onjRq1.CJINRequestInquiry.Vehicle.VehicleRegistration[0].VehicleRegistrationPlateID[0].ID[0].Value;
                                yn = true;
                            }
                        }
                    }
                    else if (KeyType == KeyType.INQUIRY_VEH_VIN_PLATE)
                    {
                        // For this key type the code reads the first registration's first decal
                        // ID, not a plate.
                        if (onjRq1.CJINRequestInquiry.Vehicle != null)
                        {
                            if (onjRq1.CJINRequestInquiry.Vehicle.VehicleRegistration != null && onjRq1.CJINRequestInquiry.Vehicle.VehicleRegistration[0].VehicleRegistrationDecal != null
                                && onjRq1.CJINRequestInquiry.Vehicle.VehicleRegistration[0].VehicleRegistrationDecal[0].DecalID != null)
                            {
                                decalId = onjRq1.CJINRequestInquiry.Vehicle.VehicleRegistration[0].VehicleRegistrationDecal[0].DecalID[0].ID[0].Value;
                                yn = true;
                            }
                        }
                    }
                    else if (KeyType == KeyType.INQUIRY_VEH_VIN_DECAL || KeyType == KeyType.INQUIRY_VEH_VIN_EMPLOYER_NAME)
                    {
                        // For these two key types the search value is the first employer name of
                        // the first employment entry.
                        if (onjRq1.CJINRequestInquiry.Person != null)
                        {
                            if (onjRq1.CJINRequestInquiry.Person.Employment != null && onjRq1.CJINRequestInquiry.Person.Employment[0] != null)
                            {
                                empName = onjRq1.CJINRequestInquiry.Person.Employment[0].EmploymentEmployerName[0].Value;
                                yn = true;
                            }
                        }
                    }

                    #region "Create Response XML"

                    // Query Result Constant data
                    ResponseType responseObj = new ResponseType();
                    // The header echoes the request's transaction ID and organization objects, so
                    // the reply can be matched to its request.
                    responseObj.CJINResponseHeader = new ResponseHeaderType();
                    responseObj.CJINResponseHeader.CJINTranID = new TranIDType();
                    // This assignment replaces the TranIDType created on the previous line. The
                    // request's object is what gets serialized.
                    responseObj.CJINResponseHeader.CJINTranID = onjRq1.CJINRequestHeader.CJINTranID;
                    responseObj.CJINResponseHeader.Organization = new OrganizationType();
                    // Same pattern: the request's Organization replaces the freshly created one.
                    responseObj.CJINResponseHeader.Organization = onjRq1.CJINRequestHeader.Organization;
                    // Always ten parameters in this fixed order. Only the employer name, vehicle
                    // ID, plate ID and decal ID carry the extracted values; the rest are empty.
                    List<QueryParametersTypeCJINRequestParameter> CJINQueryParametersList = new List<QueryParametersTypeCJINRequestParameter>();
                    CJINQueryParametersList.Add(new QueryParametersTypeCJINRequestParameter { ParamName = "PersonGivenName", ParamValue = "" });
                    CJINQueryParametersList.Add(new QueryParametersTypeCJINRequestParameter { ParamName = "PersonMiddleName", ParamValue = "" });
                    CJINQueryParametersList.Add(new QueryParametersTypeCJINRequestParameter { ParamName = "PersonSurName", ParamValue = "" });
                    CJINQueryParametersList.Add(new QueryParametersTypeCJINRequestParameter { ParamName = "PersonFullName", ParamValue = "" });
                    CJINQueryParametersList.Add(new QueryParametersTypeCJINRequestParameter { ParamName = "EmploymentEmployerName", ParamValue = empName });
                    CJINQueryParametersList.Add(new QueryParametersTypeCJINRequestParameter { ParamName = "PersonBirthDate", ParamValue = "" });
                    CJINQueryParametersList.Add(new QueryParametersTypeCJINRequestParameter { ParamName = "VehicleID", ParamValue = vehId });
                    CJINQueryParametersList.Add(new QueryParametersTypeCJINRequestParameter { ParamName = "VehicleRegistrationPlateID", ParamValue = plateId });
                    CJINQueryParametersList.Add(new QueryParametersTypeCJINRequestParameter { ParamName = "VehicleRegistrationPlateTypeCode", ParamValue = "" });
                    CJINQueryParametersList.Add(new QueryParametersTypeCJINRequestParameter { ParamName = "DecalID", ParamValue = decalId });

                    responseObj.CJINQueryParameters = new QueryParametersTypeCJINRequestParameter[CJINQueryParametersList.Count];
                    // ToArray yields the final array, replacing the one sized on the previous
                    // line.
                    responseObj.CJINQueryParameters = CJINQueryParametersList.ToArray();
                    // Query Result Constant data
                    #endregion

                    if (!yn)
                    {
                        // Returned when the key type matched but its expected element was absent,
                        // so the response has parameters but no Items.
                        responseObj.ReturnCode = "Parameter Mismatch";
                        responseObj.Message = "Please provide proper search parameter.";
                    }
                    else
                    {
                        // Only the first table of the DataSet is read.
                        DataSet ds = _fleetVehicleDao.getVehicleInquiryForDOJService(vehId, plateId, decalId, empName);
                        // With zero rows Items stays null and the loop below does not run.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Items is sized to the full row count, not the capped count used by
                            // the loop.
                            responseObj.Items = new object[ds.Tables[0].Rows.Count];
                        }

                        // Caps how many rows are turned into results. For example, with 12 rows
                        // and a maximum of 10, rowCount becomes 10 and the loop fills indexes 0 to
                        // 9.
                        int maxRecord = StringUtil.ConvertToInt(Utility.Standard.Util.Constants.UtilSettings.DOJSendMaxRecord);
                        int rowCount = ds.Tables[0].Rows.Count;
                        if (ds.Tables[0].Rows.Count > maxRecord) { rowCount = maxRecord; }

                        for (int c = 0; c < rowCount; c++)
                        {
                            #region "Populate response Vehicles Data"

                            // Expiration year, month and day feed both the gross weight lookup and
                            // the DateTime used for the expiration and GVW end dates.
                            int year = StringUtil.ConvertToInt(ds.Tables[0].Rows[c]["FL_EXP_CCYY"].ToString());
                            int month = StringUtil.ConvertToInt(ds.Tables[0].Rows[c]["FL_EXP_MM"].ToString());
                            int day = StringUtil.ConvertToInt(ds.Tables[0].Rows[c]["FL_EXP_DAY"].ToString());
                            int acctNbr = StringUtil.ConvertToInt(ds.Tables[0].Rows[c]["ACCOUNT_NBR"].ToString());
                            int fleetNbr = StringUtil.ConvertToInt(ds.Tables[0].Rows[c]["FL_NBR"].ToString());
                            int weightGroup = StringUtil.ConvertToInt(ds.Tables[0].Rows[c]["WGT_GROUP_NBR"].ToString());
                            int supNbr = StringUtil.ConvertToInt(ds.Tables[0].Rows[c]["SUP_NBR"].ToString());
                            int unladenWgt = StringUtil.ConvertToInt(ds.Tables[0].Rows[c]["UNLADEN_WGT"].ToString());
                            // The fleet number, year, month and supplement number are cast to
                            // short. Values outside the short range wrap instead of failing. The
                            // result becomes the gross weight measure.
                            int gvw = _iVehicleSupplementCommandSevice.getGVW(acctNbr, (short)fleetNbr, (short)year, (short)month, (short)supNbr, weightGroup, Utility.Standard.Util.Constants.UtilSettings.BaseJuris);

                            // The DateTime constructor throws ArgumentOutOfRangeException for
                            // impossible parts, such as month 13 or day 31 in April. That ends the
                            // whole loop and sends control to the catch block.
                            DateTime dt = new DateTime(StringUtil.ConvertToInt(year), StringUtil.ConvertToInt(month), StringUtil.ConvertToInt(day));

                            // The body style description becomes the IDTypeCodeText next to the
                            // VIN. The make description and the raw make code go to separate
                            // fields below.
                            string BodyStyleInd = _iCodeTableQueryService.getCodeTableDescWithHyphen("BDYSTYL", ds.Tables[0].Rows[c]["BODY_STYLE_IND"].ToString(), webContext.UserLanguagePref); //body_style_ind
                            string modelMakeInd = _iCodeTableQueryService.getCodeTableDesc("VEHMAKE", ds.Tables[0].Rows[c]["MODEL_MAKE_IND"].ToString(), webContext.UserLanguagePref);
                            string modelMakeInd1 = ds.Tables[0].Rows[c]["MODEL_MAKE_IND"].ToString();
                            string VEHSTATIND = ds.Tables[0].Rows[c]["VEH_STATUS_IND"].ToString();

                            // The "P" address feeds the Residence block and ownerAddress. The "M"
                            // address feeds the mailing contact and ownerAddressM. Both lookups
                            // use the same account, fleet and year.
                            Utility.Standard.Dto.IRP.AddressDto physicalAddressDto = _iAddressQueryService.getAddress(acctNbr, "P", "I", (short)fleetNbr, (short)year);
                            Utility.Standard.Dto.IRP.AddressDto mailingAddressDto = _iAddressQueryService.getAddress(acctNbr, "M", "I", (short)fleetNbr, (short)year);

                            string ownerAddress = "";
                            string ownerAddressM = "";
                            // A missing address leaves its full-text string empty instead of
                            // failing.
                            if (physicalAddressDto != null)
                            {
                                // Joins street, city, county, jurisdiction and converted ZIP with
                                // ", ". For example, the parts A, B, C, D and E become "A, B, C,
                                // D, E".
                                ownerAddress = physicalAddressDto.Line1 + ", " + physicalAddressDto.CityDesc + ", "
                                    + physicalAddressDto.CountyDesc + ", " + physicalAddressDto.JUR + ", " + Utility.Standard.Util.Constants.AppUtil.convertZipCode(physicalAddressDto.ZIP, physicalAddressDto.JUR);
                            }
                            if (mailingAddressDto != null)
                            {
                                ownerAddressM = mailingAddressDto.Line1 + ", " + mailingAddressDto.CityDesc + ", "
                                    + mailingAddressDto.CountyDesc + ", " + mailingAddressDto.JUR + ", " + Utility.Standard.Util.Constants.AppUtil.convertZipCode(mailingAddressDto.ZIP, mailingAddressDto.JUR);
                            }

                            VehicleType1 vType = new VehicleType1();
                            // The VIN goes into the ID and the body style description into its
                            // type text.
                            vType.VehicleID = new DrivingJurisdictionAuthorityIDType[] { new DrivingJurisdictionAuthorityIDType() {
                            ID= getTextType(ds.Tables[0].Rows[c]["VIN_ID"].ToString()),   //ID
                            IDTypeCodeText = getTextType(BodyStyleInd)    //IDTypeCodeText
                            }
                            };
              
                            // Each helper wraps a single value in a one-element array, which is
                            // the shape the response types expect.
                            vType.VehicleModelYearDate = getgYear(ds.Tables[0].Rows[c]["MODEL_CCYY"].ToString());    //VehicleModelYearDate
                            vType.VehicleMakeCode = getVMAType(modelMakeInd1);   //VehicleMakeCode       
                            vType.VehicleMakeCodeText = getStringArray(modelMakeInd);    //VehicleMakeCodeText	

                            // FUEL_TYPE_IND is placed in the model text, and on the next line
                            // AXLES is placed in the style code.
                            vType.VehicleModelCodeText = getTextType(ds.Tables[0].Rows[c]["FUEL_TYPE_IND"].ToString());    //VehicleModelCodeText
                            vType.VehicleStyleCode = new VSTType[] { new VSTType { Value = ds.Tables[0].Rows[c]["AXLES"].ToString() } }; //VehicleStyleCode

                            // VehicleRegistration
                            vType.VehicleRegistration = new VehicleRegistrationType[] { new VehicleRegistrationType {
                                // The plate number sits inside an IDType whose ID is itself a
                                // one-element text array.
                                VehicleRegistrationPlateID = getIDType(new IDType {ID = getTextType( ds.Tables[0].Rows[c]["PLATE_NBR"].ToString())}),    //VehicleRegistrationPlateID

                                VehicleRegistrationPlateTypeText = getTextType(getVehicleRegistrationPlateTypeText(ds.Tables[0].Rows[c]["PLATE_TYPE"].ToString())),        //VehicleRegistrationPlateTypeText
                                VehicleRegistrationPlateTypeCode = getLITType(getVehicleRegistrationPlateTypeCode(ds.Tables[0].Rows[c]["PLATE_TYPE"].ToString())),        //LITType//VehicleRegistrationPlateTypeCode

                                VehicleRegistrationGrossWeightMeasure = getWeightMeasureType(gvw),   //VehicleRegistrationGrossWeightMeasure
                                VehicleRegistrationUnladenWeightMeasure = getWeightMeasureType(unladenWgt),   //VehicleRegistrationUnladenWeightMeasure

                                VehicleRegistrationDecal = getDecalType(
                                    new DecalType
                                    {
                                        DecalYearDate = getgYear(ds.Tables[0].Rows[c]["FL_EXP_CCYY"].ToString()),    //VehicleRegistrationDecal>DecalYearDate
                                    }
                                    ),

                                RegistrationExpirationDate = getDate(StringUtil.DateTimeToString(dt)),     //RegistrationExpirationDate
                                VehicleRegistrationStatusCode = getRegistrationStatusCodeType(VEHSTATIND)   //VehicleRegistrationStatusCode
                                }
                            };

                            // Every result carries the same fixed usage text, whatever the row
                            // holds.
                            vType.RegistrationUsageType = new VCOType[] { new VCOType {
                                    Value =  "IRP - Commercial",    //RegistrationUsageType
                                }
                            };

                            // PropertyRegistration - Begin
                            vType.PropertyRegistration = new PropertyRegistrationType[] { new PropertyRegistrationType {
                                // The registration jurisdiction always comes from the BaseJuris
                                // setting, not from the row.
                                RegistrationJurisdictionCodeUSPostalService = getUSStateCodeType(Utility.Standard.Util.Constants.UtilSettings.BaseJuris),     //RegistrationJurisdictionCodeUSPostalService
                                RegistrationExpirationDate = getDate(StringUtil.DateTimeToString(dt)),     //RegistrationExpirationDate
                                RegistrationEffectiveDate = getDate(ds.Tables[0].Rows[c]["SUP_EFF_DT"].ToString()),     //RegistrationEffectiveDate
                                } 
                            };

                            // The titled jurisdiction and the USDOT number are copied as raw
                            // strings.
                            vType.RPOTitledJurisdiction = getStringArray(ds.Tables[0].Rows[c]["TITLE_JUR"].ToString());  //RPOTitledJurisdiction

                            vType.VehicleTitle = new VehicleTitleType[] { new VehicleTitleType {
                                TitleID = getIDType(new IDType {ID = getTextType( ds.Tables[0].Rows[c]["TITLE_NBR"].ToString())}),  //VehicleTitle>TitleID
                                }
                            };

                            // SUP_EFF_DT is parsed again here as a plain DateTime, separately from
                            // the date type used for the effective date above.
                            vType.RegistrationGVWBeginDate = getDateTime(ds.Tables[0].Rows[c]["SUP_EFF_DT"].ToString());  //RegistrationGVWBeginDate
                            vType.RegistrationGVWEndDate = getDateTime(StringUtil.DateTimeToString(dt));      //RegistrationGVWEndDate
                            vType.USDOTNumber = getStringArray(ds.Tables[0].Rows[c]["USDOT_NBR"].ToString());           //USDOTNumber                       

                            // One owner per vehicle. The owner name goes only into PersonFullName;
                            // the other name parts are left unset.
                            PersonType1 pType = new PersonType1();
                            // PropertyRegistration - End
                            // OWNER - Begin

                            pType.PersonName = getPersonNameType(
                                new PersonNameType
                                {
                                    PersonFullName = getPersonNameTextType(ds.Tables[0].Rows[c]["OWNER_NAME"].ToString()),     //PersonName.PersonFullName     
                                }
                                );

                            // Each address field falls back to an empty string when the physical
                            // address lookup returned null, so the Residence structure is always
                            // present.
                            pType.Residence = getResidenceType(
                                getAddressType(
                                new AddressType
                                {
                                    AddressFullText = getTextType(ownerAddress),    //address -- Residence.LocationAddress.AddressFullText
                                    LocationStreet = physicalAddressDto != null ? getStreetType(physicalAddressDto.Line1) : getStreetType(string.Empty),    //StreetFullText
                                    LocationCityName = physicalAddressDto != null ? getTextType(physicalAddressDto.CityDesc) : getTextType(string.Empty),   //CityDesc
                                    LocationState = physicalAddressDto != null ? getTextType(physicalAddressDto.JUR) : getTextType(string.Empty),       //JUR
                                    LocationStateCodeUSPostalService = physicalAddressDto != null ? getUsState(physicalAddressDto.JUR) : getUsState(string.Empty),  //JUR
                                    LocationPostalCodeID = physicalAddressDto != null ? getIDType(new IDType() { ID = getTextType(physicalAddressDto.ZIP) }) : getIDType(new IDType() { ID = getTextType(string.Empty) })    //ZIP
                                }
                            )
                            );

                            // The phone number is wrapped twice: a TelephoneNumberType holding a
                            // one-element @string array. The mailing address fields use the same
                            // null fallback as the residence.
                            pType.PrimaryContactInformation = new ContactInformationType[] { new ContactInformationType {
                                ContactTelephoneNumber = getTelephoneNumberType( ds.Tables[0].Rows[c]["OWNER_PHONE"].ToString()),

                                ContactMailingAddress = getAddressType(new AddressType {
                                AddressFullText = getTextType( ownerAddressM),    //PrimaryContactInformation.ContactMailingAddress.AddressFullText
                                LocationStreet = mailingAddressDto != null ? getStreetType(mailingAddressDto.Line1) : getStreetType(string.Empty),    //StreetFullText
                                LocationCityName = mailingAddressDto!=null? getTextType(mailingAddressDto.CityDesc) : getTextType(string.Empty),   //CityDesc
                                LocationState = mailingAddressDto!=null?getTextType(mailingAddressDto.JUR) : getTextType(string.Empty),       //JUR
                                LocationStateCodeUSPostalService = mailingAddressDto!=null?getUsState(mailingAddressDto.JUR) : getUsState(string.Empty),  //JUR
                         LocationPostalCodeID = mailingAddressDto!=null?getIDType(new IDType() { ID = getTextType(mailingAddressDto.ZIP) }) : getIDType(new IDType() { ID = getTextType(string.Empty) })    //ZIP
                                })
                                }
                            };

                            // OWNER - End

                            responseObj.Items[c] = new ResultsType()
                            {
                                Vehicle = new VehicleType1[] { vType },
                                Owner = new PersonType1[] { pType }
                            };

                            #endregion
                        }

                        // These checks use the total row count, not the capped count. Between 1
                        // and the maximum rows, ReturnCode and Message are left unset.
                        if (ds.Tables[0].Rows.Count == 0)
                        {
                            responseObj.ReturnCode = "No Hit Flag";
                            responseObj.Message = "Record Not Matching Search Criteria.";
                        }
                        else if (ds.Tables[0].Rows.Count > maxRecord)
                        {
                            // More rows than the maximum still returns the first maximum rows,
                            // together with this code.
                            responseObj.ReturnCode = "Too Many records";
                            responseObj.Message = "Narrow Down Search Criteria.";
                        }
                    }

                    #region "Serialize and save Response object XML"
                    SoapReflectionImporter soapReflect = new SoapReflectionImporter();
                    XmlTypeMapping mapping = soapReflect.ImportTypeMapping(typeof(ResponseType));
                    XmlSerializerNamespaces xm = new XmlSerializerNamespaces();
                    xm.Add("mt-arts", "http://agency.example/DOJ/IJIS/ARTS");
                    xm.Add("j", "http://www.it.ojp.gov/jxdm/3.0");
                    // Serialization uses this serializer with the xm prefixes, so the mt-arts and
                    // j prefixes appear on the output elements.
                    XmlSerializer serializer = new XmlSerializer(typeof(ResponseType), "mt-arts=http://agency.example/DOJ/IJIS/ARTS");

                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        // The response string is set only if serialization succeeds. If it throws,
                        // responseXml stays empty for the finally block.
                        serializer.Serialize(memoryStream, responseObj, xm);
                        memoryStream.Position = 0;
                        responseXml = new StreamReader(memoryStream).ReadToEnd();
                    }

                    // Only when the setting equals "Y" exactly is the certificate callback
                    // registered for outbound calls in this process.
                    if (Utility.Standard.Util.Constants.UtilSettings.DOJSendResponse == "Y")
                    {
                        BypassCertificateError();
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Errors while recording the failure are swallowed, so the finally block still
                // attempts the response update.
                try { updateUICMasterError(uicMasterT, ex.ToString()); } catch (Exception) { }
            }
            finally
            {
                // Also swallowed, because nothing above this thread could observe the exception.
                try { updateUICMaster(uicMasterT, responseXml); } catch (Exception) { }
            }
        }

        /// <summary>
        /// Wraps a year string in a one-element gYear array without parsing it.
        /// </summary>
        private gYear[] getgYear(string txt)
        {
            gYear[] gyVal = new gYear[1];

            gyVal = new gYear[] { new gYear() { Value = txt } };
            return gyVal;
        }

        /// <summary>
        /// The basic wrapper most other helpers build on: one TextType holding the string as given,
        /// empty strings included.
        /// </summary>
        private TextType[] getTextType(string txt)
        {
            TextType[] ttaryVal = new TextType[1];

            ttaryVal = new TextType[] { new TextType() { Value = txt } };
            return ttaryVal;
        }

        /// <summary>
        /// Nests the text inside a StreetType, so the street ends up as an array of one street
        /// holding an array of one text.
        /// </summary>
        private StreetType[] getStreetType(string txt)
        {
            StreetType[] stVal = new StreetType[1];

            stVal = new StreetType[] { new StreetType() { StreetFullText = getTextType(txt) } };
            return stVal;
        }

        /// <summary>
        /// Wraps a jurisdiction code as given, without checking it against any state list.
        /// </summary>
        private USStateCodeType[] getUsState(string txt)
        {
            USStateCodeType[] usstVal = new USStateCodeType[1];

            usstVal = new USStateCodeType[] { new USStateCodeType() { Value = txt } };
            return usstVal;
        }

        /// <summary>
        /// Wraps the plate type code string.
        /// </summary>
        private LITType[] getLITType(string txt)
        {
            LITType[] pltCodeVal = new LITType[1];

            pltCodeVal = new LITType[] { new LITType() { Value = txt } };
            return pltCodeVal;
        }

        /// <summary>
        /// Wraps the raw make code, which is separate from the description placed in
        /// VehicleMakeCodeText.
        /// </summary>
        private VMAType[] getVMAType(string txt)
        {
            VMAType[] vmt = new VMAType[1];

            vmt = new VMAType[] { new VMAType() { Value = txt } };
            return vmt;

        }

        /// <summary>
        /// Turns a single string into a one-element array for the string[] fields.
        /// </summary>
        private string[] getStringArray(string txt)
        {
            string[] txt1 = new string[1];

            txt1 = new string[] { txt };
            return txt1;
        }

        /// <summary>
        /// Wraps an already built IDType without copying it.
        /// </summary>
        private IDType[] getIDType(IDType iDType)
        {
            IDType[] idType = new IDType[1];

            idType = new IDType[] { iDType };

            return idType;
        }

        /// <summary>
        /// Takes a decimal, so the int weights passed in widen without loss.
        /// </summary>
        private WeightMeasureType[] getWeightMeasureType(decimal value)
        {
            WeightMeasureType[] wt = new WeightMeasureType[1];

            wt = new WeightMeasureType[] { new WeightMeasureType() { Value = value } };
            return wt;
        }

        /// <summary>
        /// Parses through StringUtil.stringToDateTime. Its handling of blank or malformed input
        /// decides what ends up here.
        /// </summary>
        private DateTime[] getDateTime(string datetime)
        {
            DateTime[] dtVal = new DateTime[1];

            dtVal = new DateTime[] { Utility.Standard.Util.StringUtil.stringToDateTime(datetime) };
            return dtVal;
        }

        /// <summary>
        /// Wraps a caller-built DecalType as is.
        /// </summary>
        private DecalType[] getDecalType(DecalType decalType)
        {
            DecalType[] dtTarr = new DecalType[1];

            dtTarr = new DecalType[] { decalType };

            return dtTarr;
        }

        /// <summary>
        /// Same shape as getUsState; here it is used for the registration jurisdiction.
        /// </summary>
        private USStateCodeType[] getUSStateCodeType(string txt)
        {
            USStateCodeType[] ucvtocrusps = new USStateCodeType[1];

            ucvtocrusps = new USStateCodeType[] { new USStateCodeType() { Value = txt } };

            return ucvtocrusps;
        }

        /// <summary>
        /// Parses the string and stores the DateTime in a single date element.
        /// </summary>
        private date[] getDate(string datetime)
        {
            date[] dVal = new date[1];

            dVal = new date[] { new date() { Value = Utility.Standard.Util.StringUtil.stringToDateTime(datetime) } };

            return dVal;
        }

        /// <summary>
        /// Passes VEH_STATUS_IND through unchanged as the status code value.
        /// </summary>
        private RegistrationStatusCodeType[] getRegistrationStatusCodeType(string txt)
        {
            RegistrationStatusCodeType[] rscTvsv = new RegistrationStatusCodeType[1];

            rscTvsv = new RegistrationStatusCodeType[] { new RegistrationStatusCodeType() { Value = txt } };

            return rscTvsv;
        }

        /// <summary>
        /// Wraps the caller's PersonNameType, so only the fields the caller set are serialized.
        /// </summary>
        private PersonNameType[] getPersonNameType(PersonNameType personNameType)
        {
            PersonNameType[] pnty = new PersonNameType[1];

            pnty = new PersonNameType[] { personNameType };

            return pnty;
        }

        /// <summary>
        /// Wraps the full owner name string.
        /// </summary>
        private PersonNameTextType[] getPersonNameTextType(string txt)
        {
            PersonNameTextType[] pt = new PersonNameTextType[1];

            pt = new PersonNameTextType[] { new PersonNameTextType() { Value = txt } };

            return pt;
        }

        /// <summary>
        /// Wraps one caller-built AddressType. The residence and the mailing contact each build
        /// their own.
        /// </summary>
        private AddressType[] getAddressType(AddressType addressType)
        {
            AddressType[] adt = new AddressType[1];

            adt = new AddressType[]{
                                            addressType
                            };

            return adt;
        }

        /// <summary>
        /// Places the given address array as the residence's LocationAddress.
        /// </summary>
        private ResidenceType[] getResidenceType(AddressType[] addressType)
        {
            ResidenceType[] rst = new ResidenceType[1];

            rst = new ResidenceType[] { new ResidenceType() { LocationAddress = addressType } };

            return rst;
        }

        private TelephoneNumberType[] getTelephoneNumberType(string txt)
        {
            TelephoneNumberType[] tnt = new TelephoneNumberType[1];

            tnt = new TelephoneNumberType[] { new TelephoneNumberType() { TelephoneNumberFullID = getAtstring(txt) } };

            return tnt;
        }

        private @string[] getAtstring(string txt)
        {
            @string[] atStr = new @string[1];

            atStr = new @string[] { new @string() { Value = txt } };

            return atStr;
        }

        /// <summary>
        /// The checks run in order without else, so when a value matches more than one, the last
        /// match wins. A value matching none returns an empty string.
        /// </summary>
        private string getPlateType(string BodyStyleInd)
        {
            string plateType = string.Empty;

            // Compares against every entry of PowerUnitFleetBodyTypes, ignoring case.
            if (StringUtil.equalsIgnoreCaseOr(BodyStyleInd, Utility.Standard.Util.Constants.PowerUnitFleetBodyTypes.ToArray()))
            {
                plateType = Utility.Standard.Util.Constants.PlateType.POWERUNIT;
            }
            if (StringUtil.equalsIgnoreCaseOr(BodyStyleInd, "ST"))
            {
                plateType = Utility.Standard.Util.Constants.PlateType.ALLOCATED_TRAILER;
            }
            if (StringUtil.equalsIgnoreCaseOr(BodyStyleInd, "FT"))
            {
                plateType = Utility.Standard.Util.Constants.PlateType.TRAILER;
            }

            return plateType;
        }

        /// <summary>
        /// Receives the PLATE_TYPE column value but compares it to body type codes. "ST" yields the
        /// power unit text and "FT" the trailer text; unmatched values give an empty string.
        /// </summary>
        private string getVehicleRegistrationPlateTypeText(string pltType)
        {
            string txt = string.Empty;

            if (StringUtil.equalsIgnoreCaseOr(pltType, Utility.Standard.Util.Constants.PowerUnitFleetBodyTypes.ToArray()))
            {
                txt = "S – Straight  Truck  also SA";
            }
            if (StringUtil.equalsIgnoreCaseOr(pltType, "ST"))
            {
                txt = "P – Power Unit also PA";
            }
            if (StringUtil.equalsIgnoreCaseOr(pltType, "FT"))
            {
                txt = "T – Trailers also TA";
            }

            return txt;
        }

        /// <summary>
        /// Follows the same matching as the text helper and returns the paired code list instead.
        /// For example, "FT" gives "T , TA".
        /// </summary>
        private string getVehicleRegistrationPlateTypeCode(string pltType)
        {
            string txt = string.Empty;

            if (StringUtil.equalsIgnoreCaseOr(pltType, Utility.Standard.Util.Constants.PowerUnitFleetBodyTypes.ToArray()))
            {
                txt = "S , SA";
            }
            if (StringUtil.equalsIgnoreCaseOr(pltType, "ST"))
            {
                txt = "P , PA";
            }
            if (StringUtil.equalsIgnoreCaseOr(pltType, "FT"))
            {
                txt = "T , TA";
            }

            return txt;
        }

        /// <summary>
        /// Updates the DTO handed to the thread, not the uicMaster field. Any failure propagates to
        /// the caller, which ignores it.
        /// </summary>
        private void updateUICMasterError(Utility.Standard.Dto.UIC.UICMasterDto uicMasterT, string FailureReason)
        {
            try
            {
                uicMasterT.FailureReason = FailureReason;
                _iUICMasterCommandService.UpdateUICMaster(uicMasterT);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Only a null responseXml skips the update. An empty string is still written, overwriting
        /// any earlier ResponseXml.
        /// </summary>
        private void updateUICMaster(Utility.Standard.Dto.UIC.UICMasterDto uicMasterT, string responseXml)
        {
            try
            {
                if (responseXml != null)
                {
                    uicMasterT.ResponseXml = responseXml;
                    uicMasterT.WorkStation = webContext.WorkstationId;
                    _iUICMasterCommandService.UpdateUICMaster(uicMasterT);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Works on the uicMaster field rather than a passed-in DTO, updating the status and
        /// workstation together.
        /// </summary>
        private void updateUICMasterStatus(string status)
        {
            try
            {
                uicMaster.ReturnStatus = status;
                uicMaster.WorkStation = webContext.WorkstationId;
                _iUICMasterCommandService.UpdateUICMaster(uicMaster);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces the uicMaster field with a new DTO before inserting. Later updates therefore
        /// target the row created here, as long as the insert fills its key into the DTO.
        /// </summary>
        private void insertIntoUICMaster(string requestXml)
        {
            try
            {
                uicMaster = new Utility.Standard.Dto.UIC.UICMasterDto();
                uicMaster.InterfaceType = "DOJSERVICE";
                uicMaster.Operation = "DOJServiceInquiry";
                uicMaster.RequestXml = requestXml;
                // The timestamp is taken from local time via DateTime.Now.
                uicMaster.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
                uicMaster.LastUpdUser = webContext.UserId;
                uicMaster.WorkStation = webContext.WorkstationId;
                uicMaster.OfficeId = webContext.OfficeId;
                _iUICMasterCommandService.InsertUICMaster(uicMaster);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Kept as one static instance, so the removal in BypassCertificateError matches the exact
        /// delegate added earlier.
        /// </summary>
        private static readonly System.Net.Security.RemoteCertificateValidationCallback certificateValidationCallback = delegate (
                object sender1,
                X509Certificate certificate,
                X509Chain chain,
                System.Net.Security.SslPolicyErrors sslPolicyErrors)
            {
                return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
            };

        /// <summary>
        /// Each call removes this handler from the process-wide static callback and adds it again,
        /// so it is registered once. The handler accepts a certificate only when there are no SSL policy errors.
        /// </summary>
        public static void BypassCertificateError()
        {
            ServicePointManager.ServerCertificateValidationCallback -= certificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback += certificateValidationCallback;
        }

        /// <summary>
        /// Registers the two request prefixes, so XPath expressions can use mt-arts: and j: names.
        /// SelectSingleNode returns null when nothing matches.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.HttpGet]
        [Microsoft.AspNetCore.Mvc.Route("getNodeByXPath")]
        public XmlNode getNodeByXPath(XmlDocument xDoc, String xpath)
        {
            XmlNamespaceManager xmlNameSpace = new XmlNamespaceManager(xDoc.NameTable);
            xmlNameSpace.AddNamespace("mt-arts", "http://agency.example/DOJ/IJIS/ARTS");
            xmlNameSpace.AddNamespace("j", "http://www.it.ojp.gov/jxdm/3.0");
            return xDoc.SelectSingleNode(xpath, xmlNameSpace);

        }

        [Microsoft.AspNetCore.Mvc.HttpGet]
        [Microsoft.AspNetCore.Mvc.Route("getNodeTextByXPath")]
        public string getNodeTextByXPath(XmlDocument xDoc, String xpath)
        {
            // If the XPath matches nothing, getNodeByXPath returns null and reading InnerText
            // throws NullReferenceException. With a match, the text of all its descendants is
            // concatenated.
            return getNodeByXPath(xDoc, xpath).InnerText;
        }

    }
}   
