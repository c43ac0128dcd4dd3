/*
 * Removes an entry from the reference cache of one of six applications by sending a REST DELETE to
 * that application's refreshAppCaches API, choosing the base URL from a one-letter application
 * type. Failures are not thrown but added to the caller's AppErrors along with the type and the
 * URL tried, so the caller has to inspect that collection to learn whether the refresh worked.
 */
using System;
using EntUICOutbound.Standard.Service.ICommand;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;

namespace EntUICOutbound.Standard.Service.Impl.CommandService
{
    internal class RefreshAppCachesCommandService : BaseInvocation, IRefreshAppCachesCommandService
    {
        AppLogger logger = new AppLogger(typeof(RefreshAppCachesCommandService));
        /// <summary>
        /// Each base URL is rebuilt from UtilSettings on every access.
        /// </summary>
        private string IRP_API_URL => $"{ UtilSettings.IRPApplicationInternalUrl }/api/refreshAppCaches";
        private string IFTA_API_URL => $"{ UtilSettings.IftaApplicationInternalUrl }/api/refreshAppCaches";
        private string FUEL_TAX_API_URL => $"{ UtilSettings.FuelTaxApplicationInternalUrl }/api/refreshAppCaches";
        private string LICENSE_API_URL => $"{ UtilSettings.LicenseApplicationInternalUrl }/api/refreshAppCaches";
        private string AUDIT_TRAKING_API_URL => $"{ UtilSettings.AuditTrakingApplicationInternalUrl }/api/refreshAppCaches";
        private string PERMIT_API_URL => $"{ UtilSettings.PermitApplicationInternalUrl }/api/refreshAppCaches";

        /// <summary>
        /// The single-argument override always builds on the IRP cache URL.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod) => $"{ IRP_API_URL }{ apiMethod }";

        /// <summary>
        /// Maps the type letter to a base URL and appends the method; for example ("/delete", "F")
        /// gives "&lt;IftaApplicationInternalUrl&gt;/api/refreshAppCaches/delete". Matching is
        /// exact and case-sensitive, and any other value, null included, falls to default and
        /// yields an empty string.
        /// </summary>
        private string pepareApiUrl(string apiMethod, string applicationType)
        {
            string apiUrl = string.Empty;

            switch (applicationType)
            {
                case "I":
                    apiUrl = $"{ IRP_API_URL }{ apiMethod }";
                    break;
                case "F":
                    apiUrl = $"{ IFTA_API_URL }{ apiMethod }";
                    break;
                case "T":
                    apiUrl = $"{ FUEL_TAX_API_URL }{ apiMethod }";
                    break;
                case "L":
                    apiUrl = $"{ LICENSE_API_URL }{ apiMethod }";
                    break;
                case "A":
                    apiUrl = $"{ AUDIT_TRAKING_API_URL }{ apiMethod }";
                    break;
                case "O":
                    apiUrl = $"{ PERMIT_API_URL }{ apiMethod }";
                    break;
                default:
                    break;
            }

            return apiUrl;
        }

        public void refreshAppCaches(string referenceName, string key1Desc, string applicationType, AppErrors appErrors)
        {
            string apiUrl = string.Empty;

            try
            {
                // An unknown application type passes the empty URL on to the rest manager.
                apiUrl = pepareApiUrl("/delete", applicationType);
                var restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(apiUrl);
                restManager.addParameter("referenceName", referenceName);
                restManager.addParameter("key1Desc", key1Desc);
                restManager.deleteForObject();
            }
            catch (Exception e)
            {
                // The recorded message carries the type and the URL tried; with an unknown type,
                // the URL part is empty.
                appErrors.addAppError(new AppError(e.Message + " Application Type: " + applicationType + "; API URL: " + apiUrl, true));
            }

        }

    }
}
