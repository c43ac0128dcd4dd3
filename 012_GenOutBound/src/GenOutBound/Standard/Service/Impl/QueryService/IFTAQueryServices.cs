/*
 * Calls the IFTA application's REST API for fleets, supplements, tax returns, audits, invoices and
 * account status. Every method builds request URLs from UtilSettings.IftaApplicationInternalUrl
 * plus "/api/IFTA" plus an endpoint path, either through the overridden pepareApiUrl or by writing
 * the same concatenation inline. Each method gets a RestManager from RestManagerFactory, sets the
 * URL and query parameters, and issues a typed GET or a POST with a body. Failures are not logged
 * here; they are rethrown in a new Exception carrying the method name, the original message and
 * the original exception as inner exception.
 */
using GenOutbound.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Util.Invocation;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.Service.Impl.QueryService
{
    public class IFTAQueryServices : BaseInvocation, IIFTAQueryServices
    {
        /// <summary>
        /// Injected through the constructor and stored, but the shown methods make their calls
        /// through RestManager and never use it.
        /// </summary>
        private readonly IAppUtil appUtil;
        /// <summary>
        /// Re-writing the inefficent endpoint url formation here as its done improperly for many api methods
        /// </summary>
        private string DEFAULT_API_URL
        {
            get
            {
                return $"{UtilSettings.IftaApplicationInternalUrl}/api/IFTA";
            }
        }

        /// <summary>
        /// Overrides the BaseInvocation hook by appending the endpoint path straight after the
        /// base, so apiMethod must start with "/": "/getFleet" gives
        /// &lt;base&gt;/api/IFTA/getFleet.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return $"{DEFAULT_API_URL}{apiMethod}";
        }

        private AppLogger logger = new AppLogger(typeof(IFTAQueryServices));

        public IFTAQueryServices(IAppUtil appUtil)
        {
            this.appUtil = appUtil;
        }

        // Endpoint /api/IFTA/getIftaStatus
        /// <param name="accountNbr">account Nbr</param>
        /// <param name="fltNbr">flt Nbr</param>
        /// <param name="fltExpYear">flt Exp Year</param>
        /// <returns>string</returns>
        public String getIftaStatus(int accountNbr, short fltNbr, short fltExpYear)
        {
            // No default value is needed: the try either assigns response or the catch throws.
            String response;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/getIftaStatus"));
                // The query parameter names must match the API's parameter names exactly; the
                // short arguments are passed without conversion.
                request.addParameter("accountNbr", accountNbr);
                request.addParameter("fltNbr", fltNbr);
                request.addParameter("fltExpYear", fltExpYear);
                response = request.getForObject<String>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.getIftaStatus():" + e.Message, e);
            }
            return response;
        }

       
        // Endpoint /api/IFTA/GetTaxReturnDtosForInvoiceNbr
        /// <param name="invoiceNbr">array of invoice numbers</param>
        /// <returns>IfTaxReturnDto[]</returns>
        public IfTaxReturnDto[] GetTaxReturnDtosForInvoiceNbr(int[] invoiceNbr)
        {
            IfTaxReturnDto[] ifTaxReturnList;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                // Builds the same URL pepareApiUrl would give; a change to the base URL rule must
                // therefore be made both in pepareApiUrl and in the inline URLs.
                request.setUrl($"{DEFAULT_API_URL}/GetTaxReturnDtosForInvoiceNbr");
                // The invoice number array is sent as the POST body, not as query parameters, so
                // its length is not limited by the URL.
                ifTaxReturnList = request.postForObject<IfTaxReturnDto[]>(invoiceNbr);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.GetTaxReturnDtosForInvoiceNbr():" + e.Message, e);
            }
            return ifTaxReturnList;
        }

       
        // Endpoint /api/IFTA/GetTaxReturnAuditDtoForCancel
        /// <param name="auditID">audit ID</param>
        /// <returns>IfTaxReturnAuditDto</returns>
        public IfTaxReturnAuditDto GetTaxReturnAuditDtoForCancel(int auditID)
        {
            IfTaxReturnAuditDto ifTaxReturnList;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl($"{DEFAULT_API_URL}/GetTaxReturnAuditDtoForCancel");
                // A single auditID query parameter selects the audit record, and the response is
                // deserialized into one IfTaxReturnAuditDto.
                request.addParameter("auditID", auditID);
                ifTaxReturnList = request.getForObject<IfTaxReturnAuditDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.GetTaxReturnAuditDtoForCancel():" + e.Message, e);
            }
            return ifTaxReturnList;
        }

        // Endpoint /api/IFTA/checkIfAuditRecExist
        /// <param name="can">can</param>
        /// <param name="fleetNo">fleet No</param>
        /// <param name="fuelType">fuelType</param>
        /// <param name="fromQtr">from Quarter</param>
        /// <param name="fromYr">from Year</param>
        /// <param name="toQtr">to Quarter</param>
        /// <param name="toYear">to Year</param>
        /// <returns>IfTaxReturnAuditDto</returns>
        public IfTaxReturnAuditDto checkIfAuditRecExist(int can, int fleetNo, String fuelType, int fromQtr, int fromYr, int toQtr, int toYear)
        {
            IfTaxReturnAuditDto ifTaxReturnAuditDto;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/checkIfAuditRecExist"));
                request.addParameter("can", can);
                // The query parameter is named "fleet" even though the argument is fleetNo; the
                // endpoint sees only the name given here.
                request.addParameter("fleet", fleetNo);
                // fuelType is a reference, so it can be null; how RestManager handles a null value
                // is up to RestManager.
                request.addParameter("fuelType", fuelType);
                request.addParameter("fromQtr", fromQtr);
                request.addParameter("fromYr", fromYr);
                request.addParameter("toQtr", toQtr);
                request.addParameter("toYear", toYear);
                // The method returns the DTO from the API unchanged, so whether a missing record
                // shows up as null depends only on the API response.
                ifTaxReturnAuditDto = request.getForObject<IfTaxReturnAuditDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.checkIfAuditRecExist():" + e.Message, e);
            }
            return ifTaxReturnAuditDto;
        }


        // Endpoint /api/IFTA/GetSupplementDtosForInvoiceNbr
        /// <param name="invoiceNbr">array of invoice numbers</param>
        /// <returns>IfFleetSupplementDto[]</returns>
        public IfFleetSupplementDto[] GetSupplementDtosForInvoiceNbr(int[] invoiceNbr)
        {
            IfFleetSupplementDto[] ifFleetSupplementDto;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl($"{DEFAULT_API_URL}/GetSupplementDtosForInvoiceNbr");
                // Like the tax return lookup, the invoice numbers travel in the POST body and the
                // result is deserialized into an array of supplement DTOs.
                ifFleetSupplementDto = request.postForObject<IfFleetSupplementDto[]>(invoiceNbr);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.GetSupplementDtosForInvoiceNbr():" + e.Message, e);
            }
            return ifFleetSupplementDto;
        }

        // Endpoint /api/IFTA/getSupplementSS
        /// <param name="can">CAN</param>
        /// <param name="flNbr">FLEET NUMBER</param>
        /// <param name="flExpCcyy">FLEET EXPIRED CCYY</param>
        /// <param name="supNo">SUPPLEMENT NUMBER</param>
        /// <returns>IfFleetSupplementDto</returns>
        public IfFleetSupplementDto getSupplementSS(int can, int flNbr, int flExpCcyy, int supNo)
        {
            IfFleetSupplementDto ifFleetSupplementDto;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                // The four query parameters name one supplement of one fleet: account, fleet
                // number, fleet expiry year and supplement number.
                request.setUrl(pepareApiUrl("/getSupplementSS"));
                request.addParameter("can", can);
                request.addParameter("flNbr", flNbr);
                request.addParameter("flExpCcyy", flExpCcyy);
                request.addParameter("supNo", supNo);
                ifFleetSupplementDto = request.getForObject<IfFleetSupplementDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.getSupplementSS():" + e.Message, e);
            }
            return ifFleetSupplementDto;
        }

        // Endpoint /api/IFTA/getFleet
        /// <param name="can">CAN</param>
        /// <param name="flNbr">FLEET NUMBER</param>
        /// <param name="flExpCcyy">FLEET EXPIRED CCYY</param>
        /// <returns>IfFleetDto</returns>
        public IfFleetDto getFleet(int can, int flNbr, int flExpCcyy)
        {
            IfFleetDto fleet;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                // Uses the same can, flNbr and flExpCcyy parameter names as getSupplementSS, so
                // the two calls address the same fleet in the same way.
                request.setUrl(pepareApiUrl("/getFleet"));
                request.addParameter("can", can);
                request.addParameter("flNbr", flNbr);
                request.addParameter("flExpCcyy", flExpCcyy);
                fleet = request.getForObject<IfFleetDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.getFleet():" + e.Message, e);
            }
            return fleet;
        }

       
        // Endpoint /api/IFTA/fetchMaxFleetNumberFor
        /// <param name="can">can</param>
        /// <returns>int</returns>
        public int getMaxFleet(int can)
        {
            int result;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                // The endpoint path differs from the method name; callers use getMaxFleet and the
                // API sees fetchMaxFleetNumberFor.
                request.setUrl(pepareApiUrl("/fetchMaxFleetNumberFor"));
                request.addParameter("can", can);
                // The result is deserialized as a plain int, so there is no null to signal a
                // missing fleet; any such case has to come from the API's value or an exception.
                result = request.getForObject<int>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.getMaxFleet():" + e.Message, e);
            }
            return result;
        }


        // Endpoint /api/IFTA/fetchFleetAcc
        /// <param name="can">can</param>
        /// <returns>List IfFleetDto</returns>
        public List<IfFleetDto> getFleetAccDetails(int can)
        {
            List<IfFleetDto> result;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/fetchFleetAcc"));
                request.addParameter("can", can);
                // Deserialized into a List, unlike searchFleetAccSerPro, which returns an array of
                // the same DTO type.
                result = request.getForObject<List<IfFleetDto>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.getFleetAccDetails():" + e.Message, e);
            }
            return result;
        }

        // Endpoint /api/IFTA/getTransBackOut
        /// <param name="TransIds">TransIds</param>
        /// <param name="ProgInd">Prog Indicator</param>
        /// <param name="context">Context</param>
        /// <param name="path">Path to resourcesBundle</param>
        /// <param name="hashTable">hashTable</param>
        /// <param name="transactionBackOpenEditCheck">Transactionf back Open Edit Check</param>
        /// <returns>AppErrors</returns>
        public AppErrors getTransBackOut(List<int> TransIds, string ProgInd, SessionContext context, string path, Dictionary<object, object> hashTable, bool transactionBackOpenEditCheck)
        {
            // The empty AppErrors assigned here is always replaced: by the POST result on success,
            // or the catch throws.
            AppErrors appErrors = new AppErrors();
            // TransIds and the session context travel together in the POST body as a two-item
            // Tuple, so the API has to read the body in that shape.
            Tuple<List<int>, SessionContext> requestBody = new Tuple<List<int>, SessionContext>(TransIds, context);
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/getTransBackOut"));
                // ProgInd and path go as query parameters, while the ids and context are in the
                // body.
                request.addParameter("ProgInd", ProgInd);
                request.addParameter("path", path);
                appErrors = request.postForObject<AppErrors>(requestBody);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.getTransBackOut():" + e.Message, e);
            }
            return appErrors;
        }

       
        // Endpoint /api/IFTA/validateForcancelPayment
        /// <param name="invoiceDtos">Invoice Dtos</param>
        /// <param name="cartid">cartid</param>
        /// <returns>string</returns>
        public string ValidateIFTAForCancelPayment(List<EntInvoiceDto> invoiceDtos, int cartid)
        {
            String inValidMsg;
            // The invoice list is wrapped in a one-item Tuple so the body has the same tuple shape
            // as in getTransBackOut.
            Tuple<List<EntInvoiceDto>> requestBody = new Tuple<List<EntInvoiceDto>>(invoiceDtos);
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/validateForcancelPayment"));
                // cartid goes in the query string while the invoices go in the body; the API's
                // reply is returned as the validation message.
                request.addParameter("cartid", cartid);
                inValidMsg = request.postForObject<String>(requestBody);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.ValidateIFTAForCancelPayment():" + e.Message, e);
            }
            return inValidMsg;
        }

        // Endpoint /api/IFTA/searchFleetAccSerPro
        /// <param name="can">can</param>
        /// <param name="serviceProvider">serviceProvider</param>
        /// <returns>IfFleetDto[]</returns>
        public IfFleetDto[] searchFleetAccSerPro(int can, int serviceProvider)
        {
            IfFleetDto[] searchFleetsDtoList;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/searchFleetAccSerPro"));
                request.addParameter("can", can);
                // Both the account and the service provider id go in the query string, and the
                // result is an array of the fleets that match.
                request.addParameter("serviceProvider", serviceProvider);
                searchFleetsDtoList = request.getForObject<IfFleetDto[]>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.searchFleetAccSerPro():" + e.Message, e);
            }
            return searchFleetsDtoList;
        }

        // Endpoint /api/IFTA/fetchInvoicedAuditDetails
        /// <param name="accountNbr">account Nbr</param>
        /// <returns>List EntInvoiceDto</returns>
        public List<EntInvoiceDto> fetchInvoicedAuditDetails(int accountNbr)
        {
            List<EntInvoiceDto> entInvoiceDto;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/fetchInvoicedAuditDetails"));
                // The account number is the only filter; the API returns the invoiced audit
                // details as a list of enterprise invoice DTOs.
                request.addParameter("accountNbr", accountNbr);
                entInvoiceDto = request.getForObject<List<EntInvoiceDto>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.fetchInvoicedAuditDetails():" + e.Message, e);
            }
            return entInvoiceDto;
        }


        // Endpoint /api/IFTA/ProgAreaFromInvoiceNo
        /// <param name="invoiceNo">invoice No</param>
        /// <returns>string</returns>
        public string ProgAreaFromInvoiceNo(int invoiceNo)
        {
            string result;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/ProgAreaFromInvoiceNo"));
                // Same lookup as the fuel tax service's ProgAreaFromInvoiceNo, but made over REST
                // to the IFTA API and without logging.
                request.addParameter("invoiceNo", invoiceNo);
                result = request.getForObject<string>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.ProgAreaFromInvoiceNo():" + e.Message, e);
            }
            return result;
        }

        // Endpoint /api/IFTA/invoiceAssociatedForUser
        public List<int> invoiceAssociatedForUser(int srvcPrvdrId, int[] invoice_nbr)
        {
            List<int> result;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/invoiceAssociatedForUser"));
                request.addParameter("srvcPrvdrId", srvcPrvdrId);
                // The whole invoice number array is handed to addParameter as one query parameter;
                // how it ends up in the URL is left to RestManager.
                request.addParameter("invoice_nbr", invoice_nbr);
                // The list of ints comes back from the API, with filtering against the service
                // provider done there.
                result = request.getForObject<List<int>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.invoiceAssociatedForUser():" + e.Message, e);
            }
            return result;
        }

        // Endpoint /api/IFTA/getIftaTaxReturnAuditFromInvoice
        /// <param name="invoice_nbr">invoice nbr</param>
        /// <returns>IfTaxReturnAuditDto</returns>
        public IfTaxReturnAuditDto getIftaTaxReturnAuditFromInvoice(int invoice_nbr)
        {
            IfTaxReturnAuditDto ifTaxReturnAuditDto;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/getIftaTaxReturnAuditFromInvoice"));
                // The parameter name keeps the underscore form invoice_nbr, matching the argument,
                // and the API must expect exactly that name.
                request.addParameter("invoice_nbr", invoice_nbr);
                ifTaxReturnAuditDto = request.getForObject<IfTaxReturnAuditDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.getIftaTaxReturnAuditFromInvoice():" + e.Message, e);
            }
            return ifTaxReturnAuditDto;
        }

        // Endpoint /api/IFTA/isOpenTransactionExist
        /// <param name="can">can</param>
        /// <returns>bool</returns>
        public bool isOpenTransactionExist(int can)
        {
            bool result;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/isOpenTransactionExist"));
                request.addParameter("can", can);
                // Deserialized as bool; a failed call throws rather than returning false, so false
                // always comes from the API.
                result = request.getForObject<bool>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.isOpenTransactionExist():" + e.Message, e);
            }
            return result;
        }

        // Endpoint /api/IFTA/getCANAccount
        /// <param name="can">can</param>
        /// <returns>IfClientDto</returns>
        public IfClientDto getCANAccount(int can)
        {
            // The null start value is never returned: the try assigns the API result or the catch
            // throws.
            IfClientDto ifClientDto = null;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/getCANAccount"));
                request.addParameter("can", can);
                ifClientDto = request.getForObject<IfClientDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IFTAQueryServices.getCANAccount():" + e.Message, e);
            }
            return ifClientDto;
        }
    }
}
