/*
 * Fetches license records from a REST API whose address is the configured internal license URL
 * plus "/api/License" plus a per-method path. Each public method takes a fresh RestManager from
 * the inherited factory, sets the URL, adds one named parameter and deserializes the reply with
 * getForObject into a DTO. Any failure is rethrown as a plain Exception naming the method, with
 * the original kept as InnerException.
 */
using System;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    class LicenseQueryService : Utility.Standard.Util.Invocation.BaseInvocation, IQuery.ILicenseQueryService
    {
        Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(LicenseQueryService));
        /// <summary>
        /// This is rebuilt on every read, so a changed setting takes effect on the next call; for a
        /// base of X the method URLs become X/api/License/getMcsLicSupDto and
        /// X/api/License/getMcsLicClientDto.
        /// </summary>
        private string DEFAULT_API_URL { get { return String.Format("{0}{1}", Utility.Standard.Util.Constants.UtilSettings.LicenseApplicationInternalUrl, "/api/License"); } }
        /// <summary>
        /// This override supplies the URL builder for the base class, joining the fixed API root
        /// and the method path, such as "/getMcsLicSupDto".
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return String.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }

        /// <summary>
        /// Return McsLicSupDto
        /// </summary>
        /// <returns></returns>
        public Utility.Standard.Dto.License.McsLicSupDto getMcsLicSupDto(int invoiceNbr)
        {
            Utility.Standard.Dto.License.McsLicSupDto retV = null;
            try
            {
                Utility.Standard.Util.Invocation.RestManager rest = base.RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getMcsLicSupDto"));
                rest.addParameter("invoiceNbr", invoiceNbr);
                // The empty string adds nothing, so the request is fully set by the URL and
                // parameter given above.
                retV = rest.getForObject<Utility.Standard.Dto.License.McsLicSupDto>("");
            }
            catch (Exception ex)
            {
                // Callers can only catch System.Exception here; the original exception type is
                // reachable through InnerException.
                throw new Exception("Exception in LicenseQueryService.getMcsLicSupDto():" + ex.Message, ex);
            }
            return retV;
        }

        /// <summary>
        /// Return McsLicClientDto
        /// </summary>
        /// <returns></returns>
        public Utility.Standard.Dto.License.McsLicClientDto getMcsLicClientDto(int can)
        {
            Utility.Standard.Dto.License.McsLicClientDto retV = null;
            try
            {
                Utility.Standard.Util.Invocation.RestManager rest = base.RestManagerFactory.CreateRestManager();
                rest.setUrl(pepareApiUrl("/getMcsLicClientDto"));
                rest.addParameter("can", can);
                retV = rest.getForObject<Utility.Standard.Dto.License.McsLicClientDto>("");
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in LicenseQueryService.getMcsLicClientDto():" + ex.Message, ex);
            }
            return retV;
        }
    }
}
