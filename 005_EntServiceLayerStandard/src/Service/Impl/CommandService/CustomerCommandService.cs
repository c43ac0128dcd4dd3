/*
 * Handles the create-customer and update-customer requests, recording each one in a UIC master row
 * around the actual work. Each operation resets the session context, serializes the request to
 * XML, inserts the master row through InsertIntoUicMaster and then runs its checks in stages.
 * After the first check, each stage runs only if the earlier ones left no errors or overridable
 * errors. CreateCustomer turns the flat request into an EntClientDto with FillFromMainPnl, then
 * checks field lengths, customer details, addresses and a CVIEW lookup before calling setAccount.
 * UpdateCustomer loads the existing client by CAN, applies the requested status and calls
 * UpdateAccount. The uicMaster field is shared between the insert, the exception handler and
 * UpdateUicMaster in the finally block, so one instance must not run two requests at the same
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.AddressValidation;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    // The ""CustomerCommandService"" contains methods which will have the logic to update the Account.
    public class CustomerCommandService : ICustomerCommandService
    {
        /*
		* Instance logger used for logging the request and response of GetCustomerInformation.
		*/
        private AppLogger logger = new AppLogger(typeof(CustomerCommandService));

        /// <summary>
        /// Used only by UpdateClient, to read the highest UID for a CAN and to save the account
        /// row.
        /// </summary>
        private readonly EntClientDao _entClientDao;

        private readonly IDocumentQueryService _DocumentQueryService;

        /// <summary>
        /// Supplies ValidateCustomerDetails for both operations and getEntDetalsByCAN, which loads
        /// the existing client for updates.
        /// </summary>
        private readonly IEntClientQueryService _entClientQueryService;

        /// <summary>
        /// Does the persisting: setAccount for a new customer and UpdateAccount for an existing
        /// one. Both add their failures into the AppErrors passed to them.
        /// </summary>
        private readonly IEntClientCommandService _entClientCommandService;

        /// <summary>
        /// Builds the response DTOs and separates hard errors, overridable errors and plain
        /// messages inside an AppErrors collection. Every stage gate in this class depends on it.
        /// </summary>
        private readonly IAppUtil _appUtil;

        /// <summary>
        /// Its sessionAbandon is called in the finally block of both public operations, so the
        /// session ends on success, on validation failure and on exception.
        /// </summary>
        private readonly ISessionQueryService _SessionQueryService;

        /// <summary>
        /// Checks zip, city and county combinations against code tables, but only when the
        /// configured address validation type is "N".
        /// </summary>
        private readonly ICodeTableQueryService _CodeTableQueryService;


        /// <summary>
        /// Looks up a county by name so that FillFromMainPnl can store its FIPS code on each
        /// address.
        /// </summary>
        private readonly ICdCountyQueryService _cdCountyQueryService;

        /// <summary>
        /// Runs the external UIC calls, the AddressValidate and CVIEW interfaces, and returns their
        /// response DTO and errors.
        /// </summary>
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;

        /// <summary>
        /// Inserts the UIC master row at the start of each operation and updates the same row at
        /// the end.
        /// </summary>
        private readonly IUICMasterCommandService _UICMasterCommandService;

        // Only stores request and response object having schema.
        private UICMasterDto uicMaster = null;

        /// <summary>
        /// Fixed user id written into context.UserId at the start of each operation and restored
        /// after the CVIEW call. It therefore becomes LastUpdUser on the master row and
        /// lastUpdUserId on a new client.
        /// </summary>
        private string userId = "CRSWEB";

        /// <summary>
        /// Stores the injected collaborators; nothing is called here, so construction does no work.
        /// </summary>
        public CustomerCommandService(MvCustAddrDao mvCustAddrDao,
            EntClientDao entClientDao,
            ICodeTableQueryService codeTableQueryService,
            IDocumentQueryService documentQueryService,
        IEntClientQueryService iEntClientQueryService,
            ICdCountyQueryService cdCountyQueryService,
            ISessionQueryService sessionQueryService,
            IAppUtil appUtil,
            IEntClientCommandService entClientCommandService,
            IUICMasterCommandService uICMasterCommandService,
            IUICConnectorQueryService iUICConnectorQueryService)

        {
            _UICMasterCommandService = uICMasterCommandService;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _SessionQueryService = sessionQueryService;
            _entClientCommandService = entClientCommandService;
            _CodeTableQueryService = codeTableQueryService;
            _appUtil = appUtil;
            _entClientQueryService = iEntClientQueryService;
            _entClientDao = entClientDao;
            _cdCountyQueryService = cdCountyQueryService;
            _DocumentQueryService = documentQueryService;
        }

        /// <summary>
        /// Gives the account the next UID for its CAN and saves it. Any failure is logged and
        /// rethrown wrapped in a new Exception, so callers see no partial result.
        /// </summary>
        public void UpdateClient(EntClientDto entClientDto)
        {
            logger.debug("Entering EntClientServiceImpl.UpdateClient()");
            try
            {

                // The next UID is the highest existing UID for this CAN plus one. For example, if
                // the highest is 4, the saved row gets 5.
                entClientDto.setUid(this._entClientDao.getMaxUID(entClientDto.getCan()) + 1);

                this._entClientDao.saveAccount(entClientDto);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in EntClientServiceImpl.UpdateClient():" + exception.Message, exception);
                // The original exception is passed as the inner exception, so its stack trace
                // stays available to callers.
                throw new Exception("Exception in EntClientServiceImpl.getClientStatus():" + exception.Message, exception);
            }
            finally
            {

            }
            logger.debug("Exiting EntClientServiceImpl.UpdateClient()");
        }

        /// <summary>
        /// Copies the current customer row into a history DTO so the old state can be kept before
        /// an update.
        /// </summary>
        private MvCustomerHistDto convertToMvCustomerHistDto(MvCustomerDto mvCustDto)
        {
            MvCustomerHistDto mvCustomerHistDto = new MvCustomerHistDto();
            mvCustomerHistDto.Can = mvCustDto.Can;
            mvCustomerHistDto.CellNbr = mvCustDto.CellNbr;
            mvCustomerHistDto.PhoneNbr = mvCustDto.PhoneNbr;
            mvCustomerHistDto.Fax = mvCustDto.Fax;
            mvCustomerHistDto.Email = mvCustDto.Email;
            mvCustomerHistDto.CustStatInd = mvCustDto.CustStatInd;
            mvCustomerHistDto.CustStatTs = mvCustDto.CustStatTs;
            mvCustomerHistDto.CustType = mvCustDto.CustType;
            mvCustomerHistDto.EscrowAllow = mvCustDto.EscrowAllow;
            // The history timestamp is the copied row's last-update time. It marks when that state
            // was written, not when the history row is made.
            mvCustomerHistDto.HistTs = mvCustDto.LastUpdTs;
            mvCustomerHistDto.InfoRelInd = mvCustDto.InfoRelInd;
            return mvCustomerHistDto;
        }
        /// <summary>
        /// Builds a contact history DTO from the current contact. CreateTs and LastUpdTs are set to
        /// now, while HistTs keeps the contact's own last-update time.
        /// </summary>
        private MvCustContHistDto ConvertToMvCustContactHistDto(MvCustContactDto contactDto)
        {
            MvCustContHistDto mvCustContHistDto = new MvCustContHistDto();
            mvCustContHistDto.HistTs = contactDto.LastUpdTs;
            mvCustContHistDto.Can = contactDto.Can;
            mvCustContHistDto.ContactCan = contactDto.ContactCan;
            mvCustContHistDto.ContactType = contactDto.ContactType;
            mvCustContHistDto.ContactUid = contactDto.ContactUid;
            mvCustContHistDto.CreateTs = DateTime.Now;
            mvCustContHistDto.DocNbr = contactDto.DocNbr;
            mvCustContHistDto.Email = contactDto.Email;
            mvCustContHistDto.Fax = contactDto.Fax;
            mvCustContHistDto.FirstName = contactDto.FirstName;
            mvCustContHistDto.LastName = contactDto.LastName;
            mvCustContHistDto.LastUpdTs = DateTime.Now;
            mvCustContHistDto.PhoneNbr1 = contactDto.PhoneNbr1;
            mvCustContHistDto.PhoneNbr2 = contactDto.PhoneNbr2;
            mvCustContHistDto.Fax = contactDto.Fax;
            return mvCustContHistDto;
        }
        /// <summary>
        /// Builds an address history DTO in the same way as the contact copy: HistTs comes from the
        /// source address, and CreateTs and LastUpdTs are set to now.
        /// </summary>
        private MvCustAddrHistDto convertToMvCustAddrHistDto(MvCustAddrDto addrDto)
        {
            MvCustAddrHistDto mvCustAddrHistDto = new MvCustAddrHistDto();
            mvCustAddrHistDto.HistTs = addrDto.LastUpdTs;
            mvCustAddrHistDto.AddrEffDt = addrDto.AddrEffDt;
            mvCustAddrHistDto.AddrExpDt = addrDto.AddrExpDt;
            mvCustAddrHistDto.AddrLine1 = addrDto.AddrLine1;
            mvCustAddrHistDto.AddrLine2 = addrDto.AddrLine2;
            mvCustAddrHistDto.AddrStatDt = addrDto.AddrStatDt;
            mvCustAddrHistDto.AddrStatus = addrDto.AddrStatus;
            mvCustAddrHistDto.AddrType = addrDto.AddrType;
            mvCustAddrHistDto.Can = addrDto.Can;
            mvCustAddrHistDto.City = addrDto.City;
            mvCustAddrHistDto.Cnty = addrDto.Cnty;
            mvCustAddrHistDto.CntyCd = addrDto.CntyCd;
            mvCustAddrHistDto.Country = addrDto.Country;
            mvCustAddrHistDto.CreateTs = DateTime.Now;
            mvCustAddrHistDto.Jur = addrDto.Jur;
            mvCustAddrHistDto.LastUpdTs = DateTime.Now;
            mvCustAddrHistDto.PostCd = addrDto.PostCd;
            return mvCustAddrHistDto;
        }
        /// <summary>
        /// Copies the old organization into a history DTO and flags which key names changed against
        /// the new one. Equals is called on the old values, so the old BusName, DbaName and Fein
        /// must not be null.
        /// </summary>
        private MvCustOrgHistDto convertToMvCustOrgHistDto(MvCustOrgDto CustOrgDto, MvCustOrgDto newOrgDto)
        {
            MvCustOrgHistDto mvCustOrgHistDto = new MvCustOrgHistDto();
            mvCustOrgHistDto.HistTs = CustOrgDto.LastUpdTs;
            mvCustOrgHistDto.BusCloseDt = CustOrgDto.BusCloseDt;
            mvCustOrgHistDto.BusEffDt = CustOrgDto.BusEffDt;
            mvCustOrgHistDto.BusName = CustOrgDto.BusName;
            mvCustOrgHistDto.BusType = CustOrgDto.BusType;
            mvCustOrgHistDto.Can = CustOrgDto.Can;
            mvCustOrgHistDto.ContName = CustOrgDto.ContName;
            mvCustOrgHistDto.CreateTs = DateTime.Now;
            mvCustOrgHistDto.DbaName = CustOrgDto.DbaName;
            mvCustOrgHistDto.Fein = CustOrgDto.Fein;
            mvCustOrgHistDto.LastUpdTs = DateTime.Now;
            // Each change flag is "N" when old and new are equal and "Y" otherwise. For example,
            // old BusName "ABC" against new "ABD" gives BusNameChg "Y". The comparison is
            // case-sensitive.
            mvCustOrgHistDto.BusNameChg = CustOrgDto.BusName.Equals(newOrgDto.BusName) ? "N" : "Y";
            mvCustOrgHistDto.DbaNameChg = CustOrgDto.DbaName.Equals(newOrgDto.DbaName) ? "N" : "Y";
            mvCustOrgHistDto.FeinChg = CustOrgDto.Fein.Equals(newOrgDto.Fein) ? "N" : "Y";
            return mvCustOrgHistDto;
        }
        /// <summary>
        /// Copies the old individual into a history DTO and sets a "Y" or "N" change flag for SSN,
        /// suffix, middle, first and last name and date of birth.
        /// </summary>
        private MvCustIndivHistDto ConvertToMvCustIndivHistDto(MvCustIndividualDto oldindividualDto, MvCustIndividualDto newIndivDto)
        {
            MvCustIndivHistDto mvCustIndivHistDto = new MvCustIndivHistDto();
            mvCustIndivHistDto.HistTs = oldindividualDto.LastUpdTs;
            mvCustIndivHistDto.AltName = oldindividualDto.AltName;
            mvCustIndivHistDto.Can = oldindividualDto.Can;
            mvCustIndivHistDto.CreateTs = DateTime.Now;
            mvCustIndivHistDto.Dob = oldindividualDto.Dob;
            mvCustIndivHistDto.FirstName = oldindividualDto.FirstName;
            mvCustIndivHistDto.LastName = oldindividualDto.LastName;
            // Unlike the other history builders, LastUpdTs here is copied from the old record
            // instead of being set to now.
            mvCustIndivHistDto.LastUpdTs = oldindividualDto.LastUpdTs;
            mvCustIndivHistDto.MidName = oldindividualDto.MidName;
            mvCustIndivHistDto.Ssn = oldindividualDto.Ssn;
            mvCustIndivHistDto.Suffix = oldindividualDto.Suffix;
            // Equals is called on the old value, so each old field compared here must be non-null.
            // "N" means unchanged and "Y" means changed.
            mvCustIndivHistDto.SsnChg = oldindividualDto.Ssn.Equals(newIndivDto.Ssn) ? "N" : "Y";
            mvCustIndivHistDto.SuffixChg = oldindividualDto.Suffix.Equals(newIndivDto.Suffix) ? "N" : "Y";
            mvCustIndivHistDto.MidNameChg = oldindividualDto.MidName.Equals(newIndivDto.MidName) ? "N" : "Y";
            mvCustIndivHistDto.FirstNameChg = oldindividualDto.FirstName.Equals(newIndivDto.FirstName) ? "N" : "Y";
            mvCustIndivHistDto.LastNameChg = oldindividualDto.LastName.Equals(newIndivDto.LastName) ? "N" : "Y";
            mvCustIndivHistDto.DobChg = oldindividualDto.Dob.Equals(newIndivDto.Dob) ? "N" : "Y";
            return mvCustIndivHistDto;
        }
        /// <summary>
        /// Creates a new customer. The request is recorded, the flat fields are validated, the
        /// client DTO is built and checked against customer rules, addresses and CVIEW, and then it
        /// is saved. Errors go back in the response, not as exceptions, except when UpdateUicMaster
        /// fails in the finally block.
        /// </summary>
        public CRSCreateCustomerResponseDto CreateCustomer(CRSCreateCustomerRequestDto request, SessionContext context)
        {
            logger.debug("Entering CRSCreateCustomer.GetCustomerInformation()");
            // Becomes false only in the catch block. The finally block then leaves the master
            // row's ReturnStatus at "-1" instead of "0".
            bool IsSuccessful = true;
            AppErrors appErrors = new AppErrors();
            CRSCreateCustomerResponseDto Response = new CRSCreateCustomerResponseDto(_appUtil);
            DateTime startTime = DateTime.Now;
            string requestXml = string.Empty;
            string responseXml = string.Empty;
            // Gives the catch and finally blocks a non-null master object even if
            // InsertIntoUicMaster fails before it assigns its own.
            uicMaster = new UICMasterDto();

            try
            {
                // The caller's office, workstation and IP values are replaced with empty strings
                // and the user with the fixed userId. These are the values that reach the master
                // row and the saved client.
                context.OfficeId = string.Empty;
                context.UserId = this.userId;
                context.WorkstationId = string.Empty;
                context.IPAddress = string.Empty;

                // Stored as "NEW CLIENT". validateCVIEW only skips its lookup for the function
                // "New Service Provider", so this value never causes that skip.
                context.IrpFunction = "New Client".ToUpper();

                // Serialized before anything is changed, so the logged and stored XML is exactly
                // what the caller sent.
                requestXml = GratisUtil.getSerializedXml(request.GetType(), request);

                logger.info("Start Time : " + startTime.ToString());
                logger.info("CRSCreateCustomer - Request : " + requestXml);

                // The master row is inserted before validation, so every request gets a row,
                // including rejected ones. If the insert throws, the catch block here turns it
                // into a fatal error response.
                InsertIntoUicMaster(requestXml, "CRSCreateCustomer", context);

                // The gate after this check looks only at hard errors. Later gates also stop on
                // overridable errors.
                appErrors.addAppErrors(ValidateMaxLength(request));

                // USDOT and TIN are echoed on every response from here on, including error
                // responses.
                Response.USDOT = request.USDOT;
                Response.TIN = request.TIN;

                if (_appUtil.extractErrors(appErrors) == null)
                {
                    // Fill the ClientDto with the actual details. This dto then passed on to the
                    // further modules for saving.
                    EntClientDto Client = FillFromMainPnl(request, context);

                    // Passed by reference to ValidateCustomerDetails; its value after the call is
                    // not read here.
                    Boolean clientDetail = true;
                    // The fourth argument is true when the request TIN is 0, which this code
                    // treats as no TIN supplied. TIN 0 passes ValidateMaxLength, which only
                    // range-checks non-zero values.
                    appErrors.addAppErrors(_entClientQueryService.ValidateCustomerDetails(context,
                        Client, ref clientDetail,
                        StringUtil.ConvertToInt(request.TIN) == 0 ? true : false, true));
                    if (_appUtil.extractErrors(appErrors) == null && _appUtil.extractOverridableErrors(appErrors) == null)
                    {
                        // Only addresses with address line one, jurisdiction, city and zip all
                        // non-blank are validated. A mailing address with only a city is skipped.
                        // The filtered list holds the same objects as Client.address, so county
                        // changes made during validation reach the saved client.
                        List<EntClientAddressDto> addressesToValidate = Client.address.Where(a => !StringUtil.isBlank(a.addrlineOne) && !StringUtil.isBlank(a.juris) && !StringUtil.isBlank(a.city) && !StringUtil.isBlank(a.zip)).ToList();
                        appErrors.addAppErrors(validateAddresses(addressesToValidate, Client, context));

                        if (_appUtil.extractErrors(appErrors) == null && _appUtil.extractOverridableErrors(appErrors) == null)
                        {

                            // The CVIEW call runs under credentials from a setting split on ';':
                            // the first part becomes the user and the second the password. The
                            // setting must have at least two parts, or indexing throws and the
                            // request ends in the fatal-error path.
                            context.UserId = Constants.UtilSettings.CVIEWWCCallCredential.Split(';')[0];
                            context.UserPass = Constants.UtilSettings.CVIEWWCCallCredential.Split(';')[1];
                            appErrors.addAppErrors(validateCVIEW(Client, context));
                            // Only UserId is restored after the CVIEW call; UserPass keeps the
                            // CVIEW value for the rest of the request.
                            context.UserId = this.userId;

                            if (_appUtil.extractErrors(appErrors) == null && _appUtil.extractOverridableErrors(appErrors) == null)
                            {
                                List<CommentDtoVO> Comments = new List<CommentDtoVO>();
                                List<DocumentsVo> Documents = new List<DocumentsVo>();
                                int CustomerId = 0;
                                // setAccount returns the new customer id and writes any failures
                                // into appErrors. That is why the same collection is checked again
                                // right after.
                                CustomerId = _entClientCommandService.setAccount(Client, Comments, Documents, appErrors, null, context, null, true);

                                if (_appUtil.extractErrors(appErrors) != null || _appUtil.extractOverridableErrors(appErrors) != null)
                                {
                                    Response.setErrors(appErrors, true);

                                }
                                else
                                {
                                    // CUSTOMER_ID and APP_TYPE are filled only when the save added
                                    // no errors or overridable errors.
                                    Response.CUSTOMER_ID = CustomerId;
                                    Response.APP_TYPE = Client.clientAppType;
                                }
                            }
                            else
                            {
                                Response.setErrors(appErrors, true);
                            }
                        }
                        else
                        {
                            Response.setErrors(appErrors, true);
                        }
                    }
                    else
                    {
                        Response.setErrors(appErrors, true);
                    }
                }
                else
                {
                    // Every failed gate returns the whole accumulated collection, so the caller
                    // sees all errors found up to that stage, not just the last one.
                    Response.setErrors(appErrors, true);
                }

                // Serialized after the branches, so the logged and stored XML includes any errors.
                // If an exception is thrown, responseXml stays empty and that empty string is
                // written to the master row.
                responseXml = GratisUtil.getSerializedXml(Response.GetType(), Response);
                logger.info("CRSCreateCustomer - Response : " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());
            }
            catch (Exception exception)
            {
                IsSuccessful = false;
                logger.fatal("Exception in CRSCreateCustomer.GetCustomerInformation():" + exception);
                // A fatal error is reported as a single error with code "1" and the full exception
                // text instead of being rethrown, so the caller always gets a response object.
                Response.setErrors(new Error("1", "FATAL: " + exception.ToString()));
                uicMaster.FailureReason = exception.ToString();
                // A ReturnStatus of "-1" marks a request that ended in an exception. The finally
                // block overwrites it only when IsSuccessful is still true.
                uicMaster.ReturnStatus = "-1";
            }
            finally
            {
                _SessionQueryService.sessionAbandon();

                // Success here means no exception was thrown. A request rejected by validation
                // still gets ReturnStatus "0", with its errors visible only in the response XML.
                if (IsSuccessful)
                {
                    uicMaster.ReturnStatus = "0";
                }

                // Update the UIC Master here which will only contain the generic information.
                // Operation specific information is not saved in the table.
                UpdateUicMaster(responseXml);
            }

            logger.debug("Exiting CRSCreateCustomer.GetCustomerInformation()");
            return Response;
        }

        /// <summary>
        /// Updates the status of an existing customer. It follows the same recording, staging and
        /// finally pattern as CreateCustomer, but loads the client by CUSTOMER_ID instead of
        /// building it, and it runs no address or CVIEW checks.
        /// </summary>
        public CRSUpdateCustomerResponseDto UpdateCustomer(CRSUpdateCustomerRequestDto request, SessionContext context)
        {
            logger.debug("Entering UpdateCustomer.GetCustomerInformation()");
            bool IsSuccessful = true;
            AppErrors Errors = new AppErrors();
            CRSUpdateCustomerResponseDto Response = new CRSUpdateCustomerResponseDto(_appUtil);

            DateTime startTime = DateTime.Now;
            string requestXml = string.Empty;
            string responseXml = string.Empty;
            // Reset so the exception path has an object to mark even if the insert never runs.
            uicMaster = new UICMasterDto();
            
            try
            {
                context.OfficeId = string.Empty;
                context.UserId = this.userId;
                context.WorkstationId = string.Empty;
                context.IPAddress = string.Empty;

                // Stored as "UPDATE CUSTOMER" in the context for the downstream services.
                context.IrpFunction = "Update Customer".ToUpper();

                requestXml = GratisUtil.getSerializedXml(request.GetType(), request);

                logger.info("Start Time : " + startTime.ToString());
                logger.info("CRSUpdateCustomer - Request : " + requestXml);
                InsertIntoUicMaster(requestXml, "CRSUpdateCustomer", context);

                // This check also confirms the customer exists. The client is then loaded a second
                // time for the update itself.
                Errors.addAppErrors(ValidateUpdateCustomerRequestDto(request));
                if (_appUtil.extractErrors(Errors) == null)
                {

                    // Fill the ClientDto with the actual details. This dto then passed on to the
                    // further modules for saving.
                    EntClientDto Client = this._entClientQueryService.getEntDetalsByCAN(request.CUSTOMER_ID);
                    // Passed by reference to ValidateCustomerDetails and not read afterwards.
                    Boolean clientDetail = true;
                    // The fourth argument is always false here, unlike in CreateCustomer, where it
                    // depends on whether a TIN was sent.
                    Errors.addAppErrors(_entClientQueryService.ValidateCustomerDetails(context,
                        Client, ref clientDetail,
                        false, true));
                    if (_appUtil.extractErrors(Errors) == null && _appUtil.extractOverridableErrors(Errors) == null)
                    {
                        if (_appUtil.extractErrors(Errors) == null && _appUtil.extractOverridableErrors(Errors) == null)
                        {

                            if (_appUtil.extractErrors(Errors) == null && _appUtil.extractOverridableErrors(Errors) == null)
                            {

                                List<CommentDtoVO> Comments = new List<CommentDtoVO>();
                                List<DocumentsVo> Documents = new List<DocumentsVo>();
                                int CustomerId = 0;
                                // The only field taken from the request. The requested status
                                // overwrites the loaded client's status just before UpdateAccount
                                // saves it.
                                Client.clientStatus = request.CUSTOMER_STATUS;
                                // UpdateAccount records its failures in Errors, which is checked
                                // right after the call.
                                CustomerId = _entClientCommandService.UpdateAccount(Client, context, Comments, Documents, Errors, null, null, true);

                                if (_appUtil.extractErrors(Errors) != null || _appUtil.extractOverridableErrors(Errors) != null)
                                {
                                    Response.setErrors(Errors, true);

                                }
                                else
                                {
                                    // The response echoes the request's CUSTOMER_ID and APP_TYPE;
                                    // the value returned by UpdateAccount is not used in the
                                    // response.
                                    Response.CUSTOMER_ID = request.CUSTOMER_ID;
                                    Response.APP_TYPE = request.APP_TYPE;
                                }
                            }
                            else
                            {
                                Response.setErrors(Errors, true);
                            }
                        }
                        else
                        {
                            Response.setErrors(Errors, true);
                        }
                    }
                    else
                    {
                        Response.setErrors(Errors, true);
                    }
                }
                else
                {
                    Response.setErrors(Errors, true);
                }

                // As in CreateCustomer, responseXml is still empty if an exception is thrown
                // before this point.
                responseXml = GratisUtil.getSerializedXml(Response.GetType(), Response);
                logger.info("CRSUpdateCustomer - Response : " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());
            }
            catch (Exception exception)
            {
                IsSuccessful = false; 
                logger.fatal("Exception in UpdateCustomer.GetCustomerInformation():" + exception); ;
                // Fatal failures become a single error with code "1" in the response, so the
                // caller receives a response rather than an exception.
                Response.setErrors(new Error("1", "FATAL: " + exception.ToString()));
                uicMaster.FailureReason = exception.ToString();
                uicMaster.ReturnStatus = "-1";

            }
            finally
            {
                // Runs whatever the outcome, before the master row is updated.
                _SessionQueryService.sessionAbandon();

                if (IsSuccessful)
                {
                    uicMaster.ReturnStatus = "0";
                }

                // Update the UIC Master here which will only contain the generic information.
                // Operation specific information is not saved in the table.
                UpdateUicMaster(responseXml);
            }

            logger.debug("Exiting UpdateCustomer.GetCustomerInformation()");

            return Response;
        }
        /// <summary>
        /// Collects every request problem instead of stopping at the first. For example, APP_TYPE
        /// "X" with status "Z" yields two ENTCLT94 errors. The database lookup runs even when the
        /// other checks already failed.
        /// </summary>
        private AppErrors ValidateUpdateCustomerRequestDto(CRSUpdateCustomerRequestDto request)
        {
            AppErrors appErrors = new AppErrors();
            // APP_TYPE must be "P", ignoring case. Null or any other value is rejected.
            if (!StringUtil.equalsIgnoreCase(request.APP_TYPE, "P"))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT94", "APP_TYPE"));
            }
            // The status must be one of A, I, S or C, ignoring case. A blank status is rejected
            // before that comparison runs.
            if (StringUtil.isBlank(request.CUSTOMER_STATUS) || !StringUtil.equalsIgnoreCaseOr(request.CUSTOMER_STATUS, "A", "I", "S", "C"))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT94", AppResources.lblCustStatus));
            }

            // Make sure its an existing client.
            EntClientDto entclientDto = _entClientQueryService.getEntDetalsByCAN(request.CUSTOMER_ID);
            // A CUSTOMER_ID with no matching client gives the GEN1003 message, so UpdateCustomer
            // never reaches UpdateAccount for an unknown customer.
            if (entclientDto == null)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1003));
            }

            return appErrors;
        }

        /// <summary>
        /// Checks every create field separately and returns all problems together. Missing required
        /// fields give ENTCLT101, values that are too long give GEN4063 with the limit, and bad
        /// codes give ENTCLT94.
        /// </summary>
        private AppErrors ValidateMaxLength(CRSCreateCustomerRequestDto cRSCreateCustomerRequestDto)
        {
            AppErrors appErrors = new AppErrors();
            // As for updates, only the application type "P" is accepted, ignoring case.
            if (!StringUtil.equalsIgnoreCase(cRSCreateCustomerRequestDto.APP_TYPE, "P"))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT94", "APP_TYPE"));
            }
            // Emptiness is tested after trimming, but length on the raw value, so surrounding
            // spaces count toward the 55-character limit. For example, "   " gives the
            // required-field error, while 54 letters plus two spaces gives the length error.
            if (StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.LEGAL_NAME))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", "LEGAL_NAME"));
            }
            else if (cRSCreateCustomerRequestDto.LEGAL_NAME.Length > 55)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "LEGAL_NAME", "55"));
            }
            // The DBA name is optional; only its length is checked when present.
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.DBA_NAME))
            {
                if (cRSCreateCustomerRequestDto.DBA_NAME.Length > 55)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "DBA_NAME", "55"));
                }
            }
            // The customer type is required and must be C or O, ignoring case.
            if (StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.CUSTOMER_TYPE))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", "CUSTOMER_TYPE"));
            }
            else if (!StringUtil.equalsIgnoreCaseOr(cRSCreateCustomerRequestDto.CUSTOMER_TYPE, "C", "O"))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT94", "CUSTOMER_TYPE"));
            }
            // USDOT is required only when the type is C. A blank type skips this check, because
            // the comparison with "C" fails.
            if (StringUtil.equalsIgnoreCase(cRSCreateCustomerRequestDto.CUSTOMER_TYPE, "C"))
            {
                if (!(cRSCreateCustomerRequestDto.USDOT > 0))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", "USDOT"));
                }
            }
            // A TIN of 0 means none was given. Any other value must be between 1 and 999999999,
            // which is at most nine digits; for example, -5 gives GEN1076.
            if (cRSCreateCustomerRequestDto.TIN != 0)
            {
                int tin = cRSCreateCustomerRequestDto.TIN;
                if (tin <= 0 || tin > 999999999)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1076));
                }
            }
            // The registrant type is required and must be one of C, I, L or P, ignoring case.
            if (StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.REGISTRANT_TYPE))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", "REGISTRANT_TYPE"));
            }
            else if (!StringUtil.equalsIgnoreCaseOr(cRSCreateCustomerRequestDto.REGISTRANT_TYPE, "C", "I",
                "L", "P"))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT94", "REGISTRANT_TYPE"));
            }
            // The primary contact name is required, up to 55 characters, counted on the untrimmed
            // value.
            if (StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.PRIMARY_CONTACT_NAME))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", "PRIMARY_CONTACT_NAME"));
            }
            else if (cRSCreateCustomerRequestDto.PRIMARY_CONTACT_NAME.Length > 55)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "PRIMARY_CONTACT_NAME", "55"));
            }
            // Email is optional, up to 120 characters.
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.EMAIL))
            {
                if (cRSCreateCustomerRequestDto.EMAIL.Length > 120)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "EMAIL", "120"));
                }
            }
            // The primary phone is required, up to 10 characters; the code does not check that
            // they are digits.
            if (StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.PRIMARY_PHONE))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", "PRIMARY_PHONE"));
            }
            else if (cRSCreateCustomerRequestDto.PRIMARY_PHONE.Length > 10)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "PRIMARY_PHONE", "10"));
            }
            // Extensions are optional, up to 5 characters each.
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.PRIMARY_PHONE_EXT))
            {
                if (cRSCreateCustomerRequestDto.PRIMARY_PHONE_EXT.Length > 5)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "PRIMARY_PHONE_EXT", "5"));
                }
            }
            // The alternate phone is optional, with the same 10-character limit as the primary
            // phone.
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.ALTERNATE_PHONE))
            {
                if (cRSCreateCustomerRequestDto.ALTERNATE_PHONE.Length > 10)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "ALTERNATE_PHONE", "10"));
                }
            }
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.ALTERNATE_PHONE_EXT))
            {
                if (cRSCreateCustomerRequestDto.ALTERNATE_PHONE_EXT.Length > 5)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "ALTERNATE_PHONE_EXT", "5"));
                }
            }
            // The physical address needs street line one (up to 50), city (up to 40), zip (up to
            // 9), jurisdiction and country (up to 2). Street line two and county are optional.
            if (StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.PHY_STREET_1))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", "PHY_STREET_1"));
            }
            else if (cRSCreateCustomerRequestDto.PHY_STREET_1.Length > 50)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "PHY_STREET_1", "50"));
            }
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.PHY_STREET_2))
            {
                if (cRSCreateCustomerRequestDto.PHY_STREET_2.Length > 50)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "PHY_STREET_2", "50"));
                }
            }
            if (StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.PHY_CITY))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", "PHY_CITY"));
            }
            else if (cRSCreateCustomerRequestDto.PHY_CITY.Length > 40)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "PHY_CITY", "40"));
            }
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.PHY_COUNTY))
            {
                if (cRSCreateCustomerRequestDto.PHY_COUNTY.Length > 40)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "PHY_COUNTY", "40"));
                }
            }
            if (StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.PHY_ZIP))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", "PHY_ZIP"));
            }
            else if (cRSCreateCustomerRequestDto.PHY_ZIP.Length > 9)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "PHY_ZIP", "9"));
            }
            // The physical jurisdiction is only required to be non-blank; unlike MAIL_JUR, its
            // length is not checked.
            if (StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.PHY_JUR))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", "PHY_JUR"));
            }
            if (StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.PHY_COUNTRY))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", "PHY_COUNTRY"));
            }
            else if (cRSCreateCustomerRequestDto.PHY_COUNTRY.Length > 2)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "PHY_COUNTRY", "2"));
            }
            // Every mailing field is optional and only length-checked. FillFromMainPnl adds a
            // mailing address as soon as any one of them is non-blank.
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.MAIL_STREET_1))
            {
                if (cRSCreateCustomerRequestDto.MAIL_STREET_1.Length > 50)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "MAIL_STREET_1", "50"));
                }
            }
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.MAIL_STREET_2))
            {
                if (cRSCreateCustomerRequestDto.MAIL_STREET_2.Length > 50)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "MAIL_STREET_2", "50"));
                }
            }
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.MAIL_CITY))
            {
                if (cRSCreateCustomerRequestDto.MAIL_CITY.Length > 40)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "MAIL_CITY", "40"));
                }
            }
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.MAIL_COUNTY))
            {
                if (cRSCreateCustomerRequestDto.MAIL_COUNTY.Length > 40)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "MAIL_COUNTY", "40"));
                }
            }
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.MAIL_ZIP))
            {
                if (cRSCreateCustomerRequestDto.MAIL_ZIP.Length > 9)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "MAIL_ZIP", "9"));
                }
            }
            // The mailing jurisdiction and country are limited to 2 characters each.
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.MAIL_JUR))
            {
                if (cRSCreateCustomerRequestDto.MAIL_JUR.Length > 2)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "MAIL_JUR", "2"));
                }
            }
            if (!StringUtil.isEmptyTrim(cRSCreateCustomerRequestDto.MAIL_COUNTRY))
            {
                if (cRSCreateCustomerRequestDto.MAIL_COUNTRY.Length > 2)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4063", "MAIL_COUNTRY", "2"));
                }
            }
            // A create request must not carry a customer id; any non-zero value is rejected,
            // because setAccount assigns the id.
            if (cRSCreateCustomerRequestDto.CUSTOMER_ID != 0)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT94", "CUSTOMER_ID"));
            }

            return appErrors;
        }

        /// <summary>
        /// Writes the interface name, operation, start and end times and both XML payloads as
        /// separate info lines.
        /// </summary>
        private void printLogger(String operation, DateTime startTime, String requestXml, String responseXml)
        {
            //Print the logger,
            logger.info("Interface : CUSTOMERSERVICE");
            logger.info("Operation : " + operation);
            logger.info("Start Time : " + startTime.ToString());
            logger.info("Request Xml : " + requestXml);
            logger.info("Response Xml : " + responseXml);
            logger.info("End Time : " + DateTime.Now.ToString());
        }
        /// <summary>
        /// Maps the flat create request onto a new EntClientDto. It sets fixed defaults, a business
        /// block with derived short names, an always-present physical address "P", and a mailing
        /// address "M" when any mailing field is given. Null request strings become empty strings.
        /// </summary>
        private EntClientDto FillFromMainPnl(CRSCreateCustomerRequestDto customerModel, SessionContext context)
        {
            EntClientDto Client = new EntClientDto();
            List<EntClientAddressDto> Address = new List<EntClientAddressDto>();
            EntClientAddressDto AddressDto = new EntClientAddressDto();
            EntClientAddressDto SecondaryAddress = new EntClientAddressDto();
            List<EntNsfCheckDto> NsfCheck = new List<EntNsfCheckDto>();
            DateTime dt = DateTime.Now;

            // An int's string form is never empty, so this branch always runs. For a create
            // request that passed validation, the CAN is set to 0.
            if (customerModel.CUSTOMER_ID.ToString().Trim().Length != 0)
                Client.setCan(StringUtil.ConvertToInt(customerModel.CUSTOMER_ID.ToString().Trim()));
            // Always true for the same reason; the USDOT is stored both through the field and
            // through the setter.
            if (customerModel.USDOT.ToString().Trim().Length != 0)
            {
                Client.usdotNo = Convert.ToInt32(customerModel.USDOT.ToString().Trim());
                Client.setUsdotNo(Convert.ToInt32(customerModel.USDOT.ToString().Trim()));
            }

            // At this point the context user is the fixed userId set by CreateCustomer.
            Client.setLastUpdUserId(context.getUserId());
            Client.setRefundToEscrow_F("");
            Client.setPenalty_YR_QTR("");
            Client.BankRPTCY_F = "N";
            // DateTime.MinValue stands for "no date" in the bankruptcy and bad-check fields.
            Client.BankRPCT_StartDate = DateTime.MinValue;
            Client.setBankRPCT_EndDate(DateTime.MinValue);
            Client.setRecordRetentionF("N");
            Client.setBadCheckLastDate(DateTime.MinValue);
            Client.setClientType("");
            Client.OwnerRin = 0;
            Client.RinCoveInd = "";
            Client.NscNo = string.Empty;
            Client.NscExempCode = "N";
            Client.UsdotTypeF = "";
            Client.PrePaidF = "N";
            Client.CashOnly_F = "N";
            Client.setINFO_FRM_GRATIS_F("Y");

            Client.bussClient.setEfiler("");
            Client.setComment("");
            Client.ContactSupervisorF = "";
            Client.setDupCan(0);
            Client.setRetentionDate(DateTime.Now);

            // Every new client starts with status "A" and English as its language preference.
            Client.clientStatus = "A";
            Client.tinType = "";
            Client.lastUpdUserId = context.UserId;
            Client.ESCROW_ALLOWED_F = "N";
            Client.CredLangPref = Constants.LanguagePreferences.ENGLISH;
            Client.tin = customerModel.TIN;
            // The carrier type comes from CUSTOMER_TYPE and the registrant type from
            // REGISTRANT_TYPE. A null becomes an empty string.
            Client.carrierType = customerModel.CUSTOMER_TYPE == null ? string.Empty : customerModel.CUSTOMER_TYPE;
            Client.regType = customerModel.REGISTRANT_TYPE == null ? string.Empty : customerModel.REGISTRANT_TYPE;

            // A fresh business DTO replaces any existing one, so business fields set before this
            // line do not survive.
            Client.bussClient = new BusinessClientDto();
            Client.bussClient.BussName = customerModel.LEGAL_NAME == null ? string.Empty : customerModel.LEGAL_NAME.ToString().Trim();
            Client.bussClient.dbaName = customerModel.DBA_NAME == null ? string.Empty : customerModel.DBA_NAME.ToString().Trim();
            Client.bussClient.MobileIND = "N";

            // The short name is the trimmed legal name split on commas, each piece passed through
            // Acronym.getAcronymOf, and the pieces joined again with commas. The result is cut to
            // 20 characters; for example, a 25-character result keeps its first 20.
            Client.bussClient.busShortName = customerModel.LEGAL_NAME == null ? string.Empty :
                StringUtil.join(customerModel.LEGAL_NAME.ToString().Trim().Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray(), ',');
            if (Client.bussClient.busShortName.Length > 20)
            {
                Client.bussClient.busShortName = Client.bussClient.busShortName.Substring(0, 20);
            }
            // Same derivation for the DBA name, except the name is not trimmed before splitting
            // and the cut is at 30 characters. An empty DBA name still goes through the split, as
            // one empty piece.
            Client.bussClient.DbaShortName = customerModel.DBA_NAME == null ? string.Empty :
                StringUtil.join(customerModel.DBA_NAME.ToString().Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray(), ',');
            if (Client.bussClient.DbaShortName.Length > 30)
            {
                Client.bussClient.DbaShortName = Client.bussClient.DbaShortName.Substring(0, 30);
            }

            // The primary phone becomes the business phone and the alternate phone becomes the
            // cell number, trimmed. No fax is taken from the request.
            Client.bussClient.busPhone = customerModel.PRIMARY_PHONE == null ? string.Empty : customerModel.PRIMARY_PHONE.ToString().Trim();
            Client.bussClient.busPhoneExt = customerModel.PRIMARY_PHONE_EXT == null ? string.Empty : customerModel.PRIMARY_PHONE_EXT.ToString().Trim();
            Client.bussClient.cellNo = customerModel.ALTERNATE_PHONE == null ? string.Empty : customerModel.ALTERNATE_PHONE.ToString().Trim(); ;
            Client.bussClient.contactName = customerModel.PRIMARY_CONTACT_NAME == null ? string.Empty : customerModel.PRIMARY_CONTACT_NAME.ToString().Trim();
            Client.bussClient.emailId = customerModel.EMAIL == null ? string.Empty : customerModel.EMAIL.ToString().Trim();
            Client.bussClient.busFax = string.Empty;

            // The physical address is always added. Its presence is guaranteed by the
            // required-field checks in ValidateMaxLength.
            AddressDto.addrType = "P";
            AddressDto.setAddrlineOne(customerModel.PHY_STREET_1 == null ? string.Empty : customerModel.PHY_STREET_1.ToString());
            AddressDto.setAddrlineTwo(customerModel.PHY_STREET_2 == null ? string.Empty : customerModel.PHY_STREET_2.ToString());
            String resJur = customerModel.PHY_JUR == null ? string.Empty : customerModel.PHY_JUR;
            AddressDto.setJuris(resJur);
            AddressDto.setCity(customerModel.PHY_CITY == null ? string.Empty : customerModel.PHY_CITY.ToString().Trim());
            AddressDto.setZip(customerModel.PHY_ZIP == null ? string.Empty : customerModel.PHY_ZIP.ToString().Trim());
            AddressDto.setCounty(customerModel.PHY_COUNTY == null ? string.Empty : customerModel.PHY_COUNTY.ToString().Trim());
            // The county code defaults to empty. When a county name is given, the lookup uses the
            // untrimmed name, while the stored county is trimmed.
            AddressDto.countyCd = string.Empty;
            if (customerModel.PHY_COUNTY != null)
            {
                CdCountyDto cdCountyDto = _cdCountyQueryService.getCdCountyDtoByName(customerModel.PHY_COUNTY);
                // A name with no match leaves the code empty; a match stores its FIPS county code
                // as a string.
                if (cdCountyDto != null)
                    AddressDto.countyCd = cdCountyDto.FipsCntyCd.ToString();
                else
                    AddressDto.countyCd = string.Empty;
            }

            AddressDto.setCountry(customerModel.PHY_COUNTRY == null ? string.Empty : customerModel.PHY_COUNTRY);
            // The effective and expiry dates are set to the same timestamp, taken once at the
            // start of the method.
            AddressDto.setAddEffDate(dt);
            AddressDto.setAddExpDate(dt);
            Address.Add(AddressDto);

            // A mailing address is built only if at least one of the seven MAIL_ fields is
            // non-blank. Any fields left out become empty strings.
            if (StringUtil.isNotBlank(customerModel.MAIL_STREET_1) || StringUtil.isNotBlank(customerModel.MAIL_STREET_2) || StringUtil.isNotBlank(customerModel.MAIL_CITY) || StringUtil.isNotBlank(customerModel.MAIL_JUR) || StringUtil.isNotBlank(customerModel.MAIL_ZIP) || StringUtil.isNotBlank(customerModel.MAIL_COUNTY) || StringUtil.isNotBlank(customerModel.MAIL_COUNTRY))
            {
                SecondaryAddress = new EntClientAddressDto();
                SecondaryAddress.addrType = "M";
                SecondaryAddress.setAddrlineOne(customerModel.MAIL_STREET_1 == null ? string.Empty : customerModel.MAIL_STREET_1.ToString());
                SecondaryAddress.setAddrlineTwo(customerModel.MAIL_STREET_2 == null ? string.Empty : customerModel.MAIL_STREET_2.ToString());
                String resJur1 = customerModel.MAIL_JUR == null ? string.Empty : customerModel.MAIL_JUR;
                SecondaryAddress.setJuris(resJur1);
                SecondaryAddress.setCity(customerModel.MAIL_CITY == null ? string.Empty : customerModel.MAIL_CITY.ToString().Trim());
                SecondaryAddress.setZip(customerModel.MAIL_ZIP == null ? string.Empty : customerModel.MAIL_ZIP.ToString().Trim());
                SecondaryAddress.county = customerModel.MAIL_COUNTY == null ? string.Empty : customerModel.MAIL_COUNTY.ToString().Trim();
                // Same county lookup as for the physical address. Here countyCd is set only when a
                // county name is given.
                if (customerModel.MAIL_COUNTY != null)
                {
                    CdCountyDto cdCountyDto = _cdCountyQueryService.getCdCountyDtoByName(customerModel.MAIL_COUNTY);
                    if (cdCountyDto != null)
                        SecondaryAddress.countyCd = cdCountyDto.FipsCntyCd.ToString();
                    else
                    {
                        SecondaryAddress.countyCd = string.Empty;
                    }
                }
                SecondaryAddress.setCountry(customerModel.MAIL_COUNTRY == null ? string.Empty : customerModel.MAIL_COUNTRY);
                SecondaryAddress.setAddEffDate(dt);
                SecondaryAddress.setAddExpDate(dt);
                Address.Add(SecondaryAddress);
            }

            // The app type is copied as sent; validation has already limited it to "P", ignoring
            // case.
            Client.setClientAppType(customerModel.APP_TYPE);
            Client.setAddress(Address);
            return Client;
        }

        /// <summary>
        /// Validates each address and returns only hard errors, each tagged with the address label.
        /// Outside "N" mode each address goes to the external AddressValidate call, which can also
        /// fill in its county. In "N" mode only addresses in the base jurisdiction are checked,
        /// against code tables.
        /// </summary>
        private AppErrors validateAddresses(List<EntClientAddressDto> addressDtos, EntClientDto MainClient, SessionContext irpSessionContext)
        {

            AppErrors valErrors = new AppErrors();
            // Declared outside the loop, so an address whose type is not P, M or S reuses the
            // previous address's label, or an empty label if it comes first.
            string addrTypeString = "";
            for (int i = 0; i < addressDtos.Count; i++)
            {
                switch (addressDtos[i].getAddrType())
                {
                    case "P":
                        addrTypeString = AppResources.lblPhysicalAddress;
                        break;
                    case "M":
                        addrTypeString = AppResources.lblMailingAddress;
                        break;
                    case "S":
                        addrTypeString = AppResources.lblShippingAdd;
                        break;
                }

                AppErrors addressValidationErrors = new AppErrors();
                EntClientAddressDto current = addressDtos[i];
                // Any setting other than "N", ignoring case, sends the address to the external
                // validator.
                if (!StringUtil.equalsIgnoreCase("N", Constants.UtilSettings.AddressValidationType))
                    CallAddressProxy(ref current, addressValidationErrors, MainClient, irpSessionContext);
                // The validator changes the same object, so the county fields it sets are visible
                // through the list and through the client.
                addressDtos[i] = current;

                // The zip is normalized for the base jurisdiction before the code-table checks use
                // it.
                String zipCode = Constants.AppUtil.convertZipCode(addressDtos[i].zip, Constants.UtilSettings.BaseJuris);
                // Code-table checks run only in "N" mode and only for addresses in the base
                // jurisdiction. In "N" mode, other jurisdictions are not checked at all.
                if (StringUtil.equalsIgnoreCase("N", Constants.UtilSettings.AddressValidationType) && StringUtil.equalsIgnoreCase(addressDtos[i].juris, Constants.UtilSettings.BaseJuris))
                {
                    // With no county, only zip and city must match. With a county, zip, city and
                    // county must all match. Either failure adds ENTCLT131.
                    if (StringUtil.isBlank(addressDtos[i].county))
                    {
                        if (!_CodeTableQueryService.checkZipAndCityValidity(zipCode, addressDtos[i].city, addressDtos[i].juris))
                        {
                            addressValidationErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT131"));
                        }
                    }
                    else
                    {
                        if (!_CodeTableQueryService.checkZipCountyAndCityValidity(zipCode, addressDtos[i].city, addressDtos[i].county, addressDtos[i].juris))
                        {
                            addressValidationErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT131"));
                        }
                    }
                }

                // Plain messages and non-error entries are dropped; only hard errors are copied,
                // with the label appended. For example, an error "X" on the mailing address
                // becomes "X [" + mailing label + "]".
                if (_appUtil.extractErrors(addressValidationErrors) != null)
                {
                    foreach (AppError error in addressValidationErrors.getIrpError())
                    {
                        if (error.isError())
                            valErrors.addAppError(error.getMessage() + " [" + addrTypeString + "]");
                    }
                }
            }

            return valErrors;
        }

        /// <summary>
        /// Looks up the client's USDOT or TIN through CVIEW and returns that call's errors if it
        /// has any hard or overridable ones. The lookup is skipped for the "New Service Provider"
        /// function, for service-provider or "O" client types, and whenever the conditions below
        /// fail.
        /// </summary>
        private AppErrors validateCVIEW(EntClientDto MainClient, SessionContext context)
        {
            AppErrors Errors = new AppErrors();

            // Check with CVIEW.
            if (!StringUtil.equalsIgnoreCase(context.IrpFunction, "New Service Provider") &&
               !StringUtil.equalsIgnoreCase(MainClient.clientType, Constants.ClientType.ServiceProvider) && MainClient.clientType != "O")
            {
                CviewRequestObj cviewRequestObj = new CviewRequestObj();
                // Non-positive TIN or USDOT values are sent as empty strings, so a client with
                // neither skips the call.
                cviewRequestObj.TIN = MainClient.tin > 0 ? MainClient.tin.ToString() : string.Empty;
                cviewRequestObj.USDOT = StringUtil.ConvertToInt(MainClient.usdotNo.ToString()) > 0 ? MainClient.usdotNo.ToString() : string.Empty;
                cviewRequestObj.APPTYPE = "ENT";
                cviewRequestObj.OFFICEID = string.Empty;

                // The connector routes the request by interface name CVIEW and operation
                // GetSingleUSDOTSearchData.
                UICInput uicInput = new UICInput
                {
                    ParameterDto = cviewRequestObj,
                    InterfaceName = "CVIEW",
                    OperationName = "GetSingleUSDOTSearchData",
                    UNAME = context.UserId,
                    Enitity = Constants.Entity.CLIENT_CREATE
                };

                UICOutput uicOutput = null;

                // The call is made only when the setting is "Y" or proxy, the client status is not
                // "C", the client type is not "R", and a USDOT or TIN is present.
                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, "Y",
                    Constants.PROXY) && !StringUtil.equalsIgnoreCase(MainClient.clientStatus, "C") &&
                    !StringUtil.equalsIgnoreCase(MainClient.clientType, "R") &&
                    (StringUtil.isNotBlank(cviewRequestObj.USDOT) || StringUtil.isNotBlank(cviewRequestObj.TIN)))
                {
                    uicOutput = _iUICConnectorQueryService.execute(uicInput, context);
                    if (uicOutput != null)
                    {
                        if (MainClient.address != null)
                        {
                            // Only the first address of type "P" is considered.
                            EntClientAddressDto PhysicalAddress = MainClient.address.Where(a =>
                            a.addrType == "P").FirstOrDefault();

                            // Promoting GEN28 to a hard error applies only when the physical
                            // jurisdiction is not one of the allowed physical jurisdictions.
                            if (PhysicalAddress != null && !StringUtil.equalsIgnoreCaseOr(PhysicalAddress.juris, Constants.AllowedPhyscialJur))
                            {
                                if (uicOutput.ResponseDto != null)
                                {
                                    // A direct cast, so a response DTO of another type throws
                                    // InvalidCastException; in CreateCustomer that ends in the
                                    // fatal-error path.
                                    CVIEWSingleUSDOTSearch singleUSDOT = (CVIEWSingleUSDOTSearch)uicOutput.ResponseDto;

                                    if (singleUSDOT != null && singleUSDOT.CVIEWSingleUSDOTSearchData != null &&
                                        singleUSDOT.CVIEWSingleUSDOTSearchData.IntraStateFlag == "1")
                                    {
                                        // For an intrastate result, each GEN28 entry becomes a
                                        // hard error labelled "CVIEW OVERRIDE". This changes the
                                        // connector's collection before it is checked below, so
                                        // those entries then block the create.
                                        foreach (var error in uicOutput.AppErrors.IrpError)
                                        {
                                            if (error.ErrorCode == "GEN28")
                                            {
                                                error.IsError = true;
                                                error.FieldName = "CVIEW OVERRIDE";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The connector's errors are copied only when they include hard or
                        // overridable errors; plain messages alone are ignored.
                        if (_appUtil.extractErrors(uicOutput.AppErrors) != null ||
                            _appUtil.extractOverridableErrors(uicOutput.AppErrors) != null)
                        {
                            Errors.addAppErrors(uicOutput.AppErrors);
                        }
                    }
                }
            }
            return Errors;
        }

        /// <summary>
        /// Sends one address to the external AddressValidate interface and collects its errors and
        /// messages. It writes the returned county and county code back to the address and to the
        /// client's first address of the same type.
        /// </summary>
        private void CallAddressProxy(ref EntClientAddressDto addressDto, AppErrors validateErrors, EntClientDto MainClient, SessionContext context)
        {
            UICInput uicInput = null;
            UICOutput uicOutput = null;

            AddressValidationRequestDto addressValidationRequestDto = new AddressValidationRequestDto()
            {
                Address1 = addressDto.addrlineOne,
                City = addressDto.city,
                ZipCode = addressDto.zip,
                JurCode = addressDto.juris,
                County = addressDto.county
            };

            uicInput = new UICInput
            {
                ParameterDto = addressValidationRequestDto,
                InterfaceName = "AddressValidate",
                UNAME = context.UserId,
                OperationName = "ValidateAddress"
            };

            uicOutput = _iUICConnectorQueryService.execute(uicInput, context);

            if (uicOutput != null)
            {

                // Connector errors are added when there are hard errors or messages, so messages
                // reach the caller's collection too. validateAddresses later keeps only the hard
                // errors.
                if (_appUtil.extractErrors(uicOutput.AppErrors) != null || _appUtil.extractMessages(uicOutput.AppErrors) != null)
                {
                    validateErrors.addAppErrors(uicOutput.AppErrors);
                }

                if (uicOutput.ResponseDto != null)
                {
                    AddressValidationResponseDto adressResponseDto = uicOutput.ResponseDto as AddressValidationResponseDto;

                    if (adressResponseDto != null)
                    {
                        // Errors inside the validation response are added in addition to the
                        // connector's own errors.
                        validateErrors.addAppErrors(adressResponseDto.Errors);

                        // The returned county replaces what the caller sent, even when the
                        // response leaves it empty.
                        addressDto.county = adressResponseDto.County;
                        addressDto.countyCd = adressResponseDto.CountyCd;
                        string adrType = addressDto.addrType;

                        // ToList never returns null, so the check below always passes. Indexing
                        // [0] needs at least one client address of this type, which holds when the
                        // address came from MainClient.address, as it does in validateAddresses.
                        List<EntClientAddressDto> mainEntClientAddressDto =
                            MainClient.address.Where(a => a.addrType == adrType).ToList();

                        if (mainEntClientAddressDto != null)
                        {
                            mainEntClientAddressDto[0].county = adressResponseDto.County;
                            mainEntClientAddressDto[0].countyCd = adressResponseDto.CountyCd;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Writes the response XML onto the shared uicMaster and updates the row inserted for this
        /// request. It runs in a finally block, so if it throws, the wrapped exception leaves the
        /// public operation instead of the response.
        /// </summary>
        private void UpdateUicMaster(string responseXml)
        {
            logger.debug("Entering into CRSCreateCustomer.UpdateUicMaster().");
            try
            {
                // The status and failure reason were already set on this same object by the
                // operation's catch and finally code.
                uicMaster.ResponseXml = responseXml;
                _UICMasterCommandService.UpdateUICMaster(uicMaster);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in CRSCreateCustomer.UpdateUicMaster():" + exception);
                throw new Exception("Exception in CRSCreateCustomer.UpdateUicMaster():" + exception.Message, exception);
            }
            logger.debug("Exiting from CRSCreateCustomer.UpdateUicMaster().");
        }

        /// <summary>
        /// Creates the master row for the current request and keeps it in uicMaster for
        /// UpdateUicMaster. It must run after the context reset, because the user, workstation and
        /// office are read from the context here. Failures are rethrown wrapped, so the operation's
        /// catch handles them.
        /// </summary>
        private void InsertIntoUicMaster(string requestXml, string Operation, SessionContext sessionContext)
        {
            logger.debug("Entering into CRSCreateCustomer.InsertIntoUicMaster().");
            try
            {
                // Replaces the object the operation created earlier, so the exception handler and
                // UpdateUicMaster change this inserted instance.
                uicMaster = new UICMasterDto()
                {
                    InterfaceType = "CUSTOMERSERVICE",
                    Operation = Operation,
                    RequestXml = requestXml,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = sessionContext.UserId,
                    WorkStation = sessionContext.WorkstationId,
                    OfficeId = sessionContext.OfficeId
                };

                _UICMasterCommandService.InsertUICMaster(uicMaster);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in CRSCreateCustomer.InsertIntoUicMaster():" + exception);
                throw new Exception("Exception in CRSCreateCustomer.InsertIntoUicMaster():" + exception.Message, exception);
            }
            finally
            {

            }
            logger.debug("Exiting from CRSCreateCustomer.InsertIntoUicMaster().");
        }
    }
}
