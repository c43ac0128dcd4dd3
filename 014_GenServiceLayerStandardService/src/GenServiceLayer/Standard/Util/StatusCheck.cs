/*
 * Decides whether actions on an account are permitted by looking up a combination of three status
 * codes (IRP, IFTA and client) in a status matrix. The matrix is read from an XML file and held in
 * the cache manager. Each public check either takes the three codes directly or takes a
 * SessionContext. In the second case, getStatus fetches the codes from the IRP, IFTA and
 * enterprise-customer query services, and setStatusFullDescription fills the caller's ref
 * parameters with readable descriptions before the lookup. The codes are normalized and joined
 * into a key whose matrix value holds one flag character per action, picked by the index fields; a
 * combination missing from the matrix allows every boolean check.
 */
using System;
using System.Collections.Generic;
using GenServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.Service.IQuery;
using System.Xml;
using Microsoft.AspNetCore.Http;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Util
{
    public class StatusCheck
    {
        private ICodeTableQueryService _CodeTableQueryService;
        private IEntCustomerQueryService _iEntCustomerQueryService;
        private IIRPQueryService _iIRPQueryService;
        private IIFTAQueryServices _iIFTAQueryService;
        private IHttpContextAccessor httpContextAccessor;
        private ICacheManager cacheManager;
        private HttpContext HttpContext;

        /// <summary>
        /// Character positions within a matrix value string, one per action. A matrix value must be
        /// longer than the largest index used here (9), or indexing it throws
        /// IndexOutOfRangeException.
        /// </summary>
        private int allow_IRP_Processing_index = 0;
        private int allow_IFTA_File_TaxReturns_index = 1;
        private int allow_Payment_IRPIFTA_index = 2;
        private int allow_IRP_Credentials_index = 3;
        private int allow_IFTA_Renewal_License_Decals_index = 4;
        private int allow_uptoDate_PenaltyAmt_IRPIFTA_index = 5;
        private int allow_Refund_Processing_IRPIFTA_index = 6;
        private int allow_refund_issued_index = 7;
        private int allow_Audit_Error_Correction_IRP_IFTA_index = 8;
        private int allow_IRP_Deletions_NoFeeAmends_index = 9;

        /// <summary>
        /// HttpContext is read once here, so it reflects the request that is current when this
        /// instance is created.
        /// </summary>
        public StatusCheck(ICodeTableQueryService codeTableQueryService,
            IEntCustomerQueryService iEntCustomerQueryService,
            IIRPQueryService iIRPQueryService,
            IIFTAQueryServices iIFTAQueryServices,
            IHttpContextAccessor httpContextAccessor,
            ICacheManager cacheManager)
        {
            _CodeTableQueryService = codeTableQueryService;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iIRPQueryService = iIRPQueryService;
            _iIFTAQueryService = iIFTAQueryServices;
            this.httpContextAccessor = httpContextAccessor;
            this.cacheManager = cacheManager;
            HttpContext = httpContextAccessor.HttpContext;
        }

        /// <summary>
        /// Builds the key from the normalized statuses in IRP, IFTA, client order and returns the
        /// matching flag string, or null when the key is absent. For example, IRP "A", a blank IFTA
        /// status and client "I" give "A" + "N" + "C" = "ANC". The matrix is fetched through
        /// CacheStatusMatrix on every call, so the file is read only when the cache has no entry.
        /// </summary>
        private string getStatusValue(string irpStatus, string iftaStatus, string clientStatus)
        {
            Dictionary<string, string> hm = CacheStatusMatrix(AppUtil.getServerMapPathForAsync(AppSettings.StatusCheckFilePath));

            string statusCode = getActualStatus(irpStatus) + getActualStatus(iftaStatus) + getActualStatus(clientStatus);

            string value = null;
            if (hm.ContainsKey(statusCode))
            {
                value = hm[statusCode];
            }
            return value;
        }

        /// <summary>
        /// A missing row means allowed. Otherwise only an uppercase Y at the index allows: the
        /// comparison is case-sensitive, so "y" or any other character denies.
        /// </summary>
        private bool getToAllow(string irpStatus, string iftaStatus, string clientStatus, int index)
        {
            string value = getStatusValue(irpStatus, iftaStatus, clientStatus);

            if (value == null)
            {
                return true;
            }
            if (value[index].ToString() == "Y")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Null or blank becomes N, so an absent status still contributes to the key. Only an
        /// exact, untrimmed "I" is mapped to "C"; a padded " I" is trimmed and stays "I".
        /// </summary>
        private string getActualStatus(string status)
        {
            if (status == null || status.Trim() == "")
            {
                return "N";
            }
            else if (status == "I")
            {
                return "C";
            }
            return status.Trim();
        }

        /// <summary>
        /// Returns the raw flag character rather than a bool, and "" when the status combination
        /// has no row.
        /// </summary>
        private string getCode(string irpStatus, string iftaStatus, string clientStatus, int index)
        {
            string value = getStatusValue(irpStatus, iftaStatus, clientStatus);
            if (value == null)
            {
                return "";
            }

            return value[index].ToString();
        }

        /// <summary>
        /// The string overloads decide from statuses the caller already holds and run no queries;
        /// the SessionContext overloads further down fetch the statuses first.
        /// </summary>
        public bool Allow_IRP_Processing(String irpStatus, String iftaStatus, String clientStatus)
        {
            return getToAllow(irpStatus, iftaStatus, clientStatus, allow_IRP_Processing_index);
        }

        /// <summary>
        /// Callers receive the matrix character itself, such as "Y", or "" when no row matches,
        /// instead of a yes/no answer.
        /// </summary>
        public string Allow_IFTA_File_TaxReturns(String irpStatus, String iftaStatus, String clientStatus)
        {
            return getCode(irpStatus, iftaStatus, clientStatus, allow_IFTA_File_TaxReturns_index);
        }

        public bool Allow_Payment_IRPIFTA(String irpStatus, String iftaStatus, String clientStatus)
        {
            return getToAllow(irpStatus, iftaStatus, clientStatus, allow_Payment_IRPIFTA_index);
        }

        public bool Allow_IRP_Credentials(String irpStatus, String iftaStatus, String clientStatus)
        {
            return getToAllow(irpStatus, iftaStatus, clientStatus, allow_IRP_Credentials_index);
        }

        public bool Allow_IFTA_Renewal_License_Decals(String irpStatus, String iftaStatus, String clientStatus)
        {
            return getToAllow(irpStatus, iftaStatus, clientStatus, allow_IFTA_Renewal_License_Decals_index);
        }

        public bool Allow_UptoDate_PenaltyAmt_IRPIFTA(String irpStatus, String iftaStatus, String clientStatus)
        {
            return getToAllow(irpStatus, iftaStatus, clientStatus, allow_uptoDate_PenaltyAmt_IRPIFTA_index);
        }

        public bool Allow_Refund_Processing_IRPIFTA(String irpStatus, String iftaStatus, String clientStatus)
        {
            return getToAllow(irpStatus, iftaStatus, clientStatus, allow_Refund_Processing_IRPIFTA_index);
        }

        public bool Allow_Refund_Issued_IRPIFTA(String irpStatus, String iftaStatus, String clientStatus)
        {
            return getToAllow(irpStatus, iftaStatus, clientStatus, allow_refund_issued_index);
        }

        public bool Allow_Audit_Error_Correction_IRP_IFTA(String irpStatus, String iftaStatus, String clientStatus)
        {
            return getToAllow(irpStatus, iftaStatus, clientStatus, allow_Audit_Error_Correction_IRP_IFTA_index);
        }
        public bool Allow_IRP_Deletions_NoFeeAmends(String irpStatus, String iftaStatus, String clientStatus)
        {
            return getToAllow(irpStatus, iftaStatus, clientStatus, allow_IRP_Deletions_NoFeeAmends_index);
        }

        /// <summary>
        /// Answers true for any arguments; the matrix is not consulted.
        /// </summary>
        public bool Allow_Ifta_Processing(String irpStatus, String iftaStatus, String clientStatus)
        {
            return true;
        }

        /// <summary>
        /// Caches the parsed matrix under the file path as key, so later calls skip parsing until
        /// the cache manager drops the entry.
        /// </summary>
        private Dictionary<String, String> CacheStatusMatrix(String filename)
        {
            if (cacheManager.GetData<Dictionary<string, string>>(filename) != null)
            {
                return cacheManager.GetData<Dictionary<string, string>>(filename);
            }
            Dictionary<String, String> toReturn = getDictionaryForStatusMatrix(filename);
            cacheManager.SetData<Dictionary<string, string>>(filename, toReturn);
            return toReturn;
        }

        private Dictionary<String, String> getDictionaryForStatusMatrix(String fileName)
        {
            XmlDocument doc = new XmlDocument();
            // Clearing the resolver stops the loader from fetching external DTDs or entities
            // referenced by the file.
            doc.XmlResolver = null;
            // Loads the configured status-check path, which is the same value the caller passes in
            // as fileName.
            doc.Load(AppUtil.getServerMapPathForAsync(AppSettings.StatusCheckFilePath));
            // Takes the second top-level node as the root, which expects exactly one node, such as
            // the XML declaration, before the root element. Each child of the root becomes one
            // matrix row.
            XmlNodeList childList = doc.FirstChild.NextSibling.ChildNodes;
            Dictionary<String, String> hm = new Dictionary<String, String>();

            foreach (XmlNode node in childList)
            {
                // The element name is the status key and the inner text is the flag string. A
                // repeated element name makes Add throw ArgumentException, so the whole load
                // fails.
                hm.Add(node.Name, node.InnerText);
            }

            return hm;
        }

        public void getStatus(SessionContext irpSessionContext, ref String irpStatus, ref String iftaStatus, ref String clientStatus)
        {
            // The converted account number is the fleet number passed to all three queries below.
            int fleetNumber = Convert.ToInt32(irpSessionContext.AccountNumber);
            short year = irpSessionContext.getFleetNumber();
            // An expiry year of 0 falls back to the session's ReturnYear, so a fleet without an
            // expiry year is queried by return year instead.
            short fleetCcYy = irpSessionContext.getFleetExpCcYy() == 0 ? (Int16)(irpSessionContext.ReturnYear) : irpSessionContext.getFleetExpCcYy();
            short fleetMm = irpSessionContext.getFleetExpMm();
            Int16 supplementYear = irpSessionContext.SupplementNbr;

            try
            {
                if (StringUtil.equalsIgnoreCase("Y", "Y"))
                {
                    irpStatus = _iIRPQueryService.getIrpStatus(fleetNumber, year, fleetCcYy, fleetMm);
                }

                // When the IFTA application is not present, iftaStatus keeps the value the caller
                // passed in. The SessionContext wrappers pass "", which normalization turns into
                // N.
                if (Constants.IsIFTAAppPresent)
                {
                    iftaStatus = _iIFTAQueryService.getIftaStatus(fleetNumber, year, fleetCcYy);
                }

                // Client status defaults to N, which both the key normalization and the
                // description tables treat as not existing. It is replaced only when a client
                // record is found for the account.
                clientStatus = "N";
                EntClientDto entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(fleetNumber);

                if (entClientDto != null)
                {
                    clientStatus = entClientDto.getClientStatus();
                }
            }
            catch (Exception e)
            {
                // Any query failure is rethrown as a plain Exception whose message names this
                // method and whose inner exception is the original. Callers therefore cannot catch
                // the specific original type directly.
                throw new Exception("Exception in StatusCheck.getStatus():" + e.Message, e);
            }
        }

        /// <summary>
        /// Each SessionContext overload follows the same three steps: fetch the live statuses, fill
        /// the caller's description refs, then decide from the raw statuses through the matching
        /// string overload. The descriptions are set even when the check denies.
        /// </summary>
        public bool Allow_IRP_Processing(SessionContext irpSessionContext, ref String irpStatusDesc, ref String iftaStatusDesc, ref String clientStatusDesc)
        {
            String irpStatus = "";
            String iftaStatus = "";
            String clientStatus = "";
            getStatus(irpSessionContext, ref irpStatus, ref iftaStatus, ref clientStatus);
            setStatusFullDescription(irpStatus, iftaStatus, clientStatus, ref irpStatusDesc, ref iftaStatusDesc, ref clientStatusDesc, irpSessionContext);
            return Allow_IRP_Processing(irpStatus, iftaStatus, clientStatus);
        }

        /// <summary>
        /// Returns the matrix flag character, or "" when there is no row. The cast requires the
        /// context to be a BaseSessionContext at runtime, otherwise it throws InvalidCastException.
        /// The revoked/suspended rule is checked before the matrix is read, so it overrides any
        /// matrix flag.
        /// </summary>
        public string Allow_IFTA_File_TaxReturns(SessionContext irpSessionContext, ref String irpStatusDesc, ref String iftaStatusDesc, ref String clientStatusDesc)
        {
            String irpStatus = "";
            String iftaStatus = "";
            String clientStatus = "";
            getStatus(irpSessionContext, ref irpStatus, ref iftaStatus, ref clientStatus);

            setStatusFullDescription(irpStatus, iftaStatus, clientStatus, ref irpStatusDesc, ref iftaStatusDesc, ref clientStatusDesc, irpSessionContext);

            // External users may not file tax returns for a revoked or suspended fuel-tax account
            if (!((BaseSessionContext)irpSessionContext).IsInternal && StringUtil.equalsIgnoreCaseOr(iftaStatus, FleetStatusCodes.REVOKED, FleetStatusCodes.SUSPENDED))
            {
                return ("N");
            }

            return Allow_IFTA_File_TaxReturns(irpStatus, iftaStatus, clientStatus);
        }

        public bool Allow_Payment_IRPIFTA(SessionContext irpSessionContext, ref String irpStatusDesc, ref String iftaStatusDesc, ref String clientStatusDesc)
        {
            String irpStatus = "";
            String iftaStatus = "";
            String clientStatus = "";
            getStatus(irpSessionContext, ref irpStatus, ref iftaStatus, ref clientStatus);
            setStatusFullDescription(irpStatus, iftaStatus, clientStatus, ref irpStatusDesc, ref iftaStatusDesc, ref clientStatusDesc, irpSessionContext);
            return Allow_Payment_IRPIFTA(irpStatus, iftaStatus, clientStatus);
        }

        public bool Allow_IRP_Credentials(SessionContext irpSessionContext, ref String irpStatusDesc, ref String iftaStatusDesc, ref String clientStatusDesc)
        {
            String irpStatus = "";
            String iftaStatus = "";
            String clientStatus = "";
            getStatus(irpSessionContext, ref irpStatus, ref iftaStatus, ref clientStatus);
            setStatusFullDescription(irpStatus, iftaStatus, clientStatus, ref irpStatusDesc, ref iftaStatusDesc, ref clientStatusDesc, irpSessionContext);
            return Allow_IRP_Credentials(irpStatus, iftaStatus, clientStatus);
        }

        public bool Allow_IFTA_Renewal_License_Decals(SessionContext irpSessionContext, ref String irpStatusDesc, ref String iftaStatusDesc, ref String clientStatusDesc)
        {
            String irpStatus = "";
            String iftaStatus = "";
            String clientStatus = "";
            getStatus(irpSessionContext, ref irpStatus, ref iftaStatus, ref clientStatus);
            setStatusFullDescription(irpStatus, iftaStatus, clientStatus, ref irpStatusDesc, ref iftaStatusDesc, ref clientStatusDesc, irpSessionContext);
            return Allow_IFTA_Renewal_License_Decals(irpStatus, iftaStatus, clientStatus);
        }

        public bool Allow_UptoDate_PenaltyAmt_IRPIFTA(SessionContext irpSessionContext, ref String irpStatusDesc, ref String iftaStatusDesc, ref String clientStatusDesc)
        {
            String irpStatus = "";
            String iftaStatus = "";
            String clientStatus = "";
            getStatus(irpSessionContext, ref irpStatus, ref iftaStatus, ref clientStatus);
            setStatusFullDescription(irpStatus, iftaStatus, clientStatus, ref irpStatusDesc, ref iftaStatusDesc, ref clientStatusDesc, irpSessionContext);
            return Allow_UptoDate_PenaltyAmt_IRPIFTA(irpStatus, iftaStatus, clientStatus);
        }

        public bool Allow_Refund_Processing_IRPIFTA(SessionContext irpSessionContext, ref String irpStatusDesc, ref String iftaStatusDesc, ref String clientStatusDesc)
        {
            String irpStatus = "";
            String iftaStatus = "";
            String clientStatus = "";
            getStatus(irpSessionContext, ref irpStatus, ref iftaStatus, ref clientStatus);
            setStatusFullDescription(irpStatus, iftaStatus, clientStatus, ref irpStatusDesc, ref iftaStatusDesc, ref clientStatusDesc, irpSessionContext);
            return Allow_Refund_Processing_IRPIFTA(irpStatus, iftaStatus, clientStatus);
        }

        public bool Allow_Refund_Issued_IRPIFTA(SessionContext irpSessionContext, ref String irpStatusDesc, ref String iftaStatusDesc, ref String clientStatusDesc)
        {
            String irpStatus = "";
            String iftaStatus = "";
            String clientStatus = "";
            getStatus(irpSessionContext, ref irpStatus, ref iftaStatus, ref clientStatus);
            setStatusFullDescription(irpStatus, iftaStatus, clientStatus, ref irpStatusDesc, ref iftaStatusDesc, ref clientStatusDesc, irpSessionContext);
            return Allow_Refund_Issued_IRPIFTA(irpStatus, iftaStatus, clientStatus);
        }

        public bool Allow_Audit_Error_Correction_IRP_IFTA(SessionContext irpSessionContext, ref String irpStatusDesc, ref String iftaStatusDesc, ref String clientStatusDesc)
        {
            String irpStatus = "";
            String iftaStatus = "";
            String clientStatus = "";
            getStatus(irpSessionContext, ref irpStatus, ref iftaStatus, ref clientStatus);
            setStatusFullDescription(irpStatus, iftaStatus, clientStatus, ref irpStatusDesc, ref iftaStatusDesc, ref clientStatusDesc, irpSessionContext);
            return Allow_Audit_Error_Correction_IRP_IFTA(irpStatus, iftaStatus, clientStatus);
        }
        public bool Allow_IRP_Deletions_NoFeeAmends(SessionContext irpSessionContext, ref String irpStatusDesc, ref String iftaStatusDesc, ref String clientStatusDesc)
        {
            String irpStatus = "";
            String iftaStatus = "";
            String clientStatus = "";
            getStatus(irpSessionContext, ref irpStatus, ref iftaStatus, ref clientStatus);
            setStatusFullDescription(irpStatus, iftaStatus, clientStatus, ref irpStatusDesc, ref iftaStatusDesc, ref clientStatusDesc, irpSessionContext);
            return Allow_IRP_Deletions_NoFeeAmends(irpStatus, iftaStatus, clientStatus);
        }

        /// <summary>
        /// Maps each raw status to a description in the user's preferred language: client codes
        /// through ENTCLSTS, IRP codes through IACCSTS and IFTA codes through IFFLTSTS. A code
        /// absent from its table is returned unchanged as its own description.
        /// </summary>
        private void setStatusFullDescription(String irpStatus, String iftaStatus, String clientStatus, ref String irpStatusDesc, ref String iftaStatusDesc, ref String clientStatusDesc, SessionContext context)
        {
            try
            {
                Dictionary<string, string> hm = _CodeTableQueryService.getAllCodeTable("ENTCLSTS", context.UserLanguagePref);
                Dictionary<string, string> hm2 = _CodeTableQueryService.getAllCodeTable("IACCSTS", context.UserLanguagePref);
                Dictionary<string, string> hm3 = _CodeTableQueryService.getAllCodeTable("IFFLTSTS", context.UserLanguagePref);

                // N is added so the default client status gets a readable description. Add throws
                // if a table returned by the query already contains an N key.
                hm.Add("N", "NOT EXISTS");
                hm2.Add("N", "NOT EXISTS");
                hm3.Add("N", "NOT EXISTS");

                // The lookups use the raw, unnormalized statuses, so a blank IFTA status is
                // described as "" rather than NOT EXISTS. A null status makes ContainsKey throw
                // ArgumentNullException, which the catch below rewraps.
                if (hm.ContainsKey(clientStatus))
                {
                    clientStatusDesc = hm[clientStatus];
                }
                else
                {
                    clientStatusDesc = clientStatus;
                }

                if (hm2.ContainsKey(irpStatus))
                {
                    irpStatusDesc = hm2[irpStatus];
                }
                else
                {
                    irpStatusDesc = irpStatus;
                }

                if (hm3.ContainsKey(iftaStatus))
                {
                    iftaStatusDesc = hm3[iftaStatus];
                }
                else
                {
                    iftaStatusDesc = iftaStatus;
                }
            }
            catch (Exception e)
            {
                // Wraps failures the same way getStatus does, naming this method in the message
                // and keeping the original as the inner exception.
                throw new Exception("Exception in StatusCheck.setStatusFullDescription():" + e.Message, e);
            }
        }

    }
}
