/*
 * Declares checks of a carrier against CView or PRISM data by USDOT and TIN for a module,
 * application type and office, each returning AppErrors. The overloads differ in how much detail
 * they hand back. The shortest returns only errors, and the ref-string overloads also fill in
 * carrier type and MCSIP level. The longest adds status, interstate flag, validation flag and
 * MCSIP date.
 */
using System.Collections.Generic;

using SessionContext = Utility.Standard.Util.SessionContext;
using AppErrors = Utility.Standard.Util.AppErrors;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.OO;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICViewQueryService
    {
        string getErrorDetails(string MCSIP_LEVEL);

        AppErrors validateCustomerInCViewOrPrism(SessionContext SessionContext, int USDOT, int TIN, string ModuleName,
            string appType, string officeId, ref string carriarType, ref string MCSIPLevel);
        AppErrors validateCustomerInCViewOrPrism(int USDOT, int TIN, string ModuleName, string appType, string officeId,SessionContext context);
        /// <summary>
        /// Errors come back through the ref AppErrors while the DTO is the return value, so callers
        /// check both.
        /// </summary>
        CViewDto getCViewDto(int usdotNo, ref AppErrors cViewErrors);

        int validateDistinctUSDOTForCViewCheck(Dictionary<KeyValuePair<int, int>, int> distinctUSDOTwithCount, SessionContext context);

        AppErrors validateCustomerInCViewOrPrism(SessionContext SessionContext, int USDOT, int TIN, string ModuleName,
            string appType, string officeId, ref string carriarType, ref string MCSIPLevel, ref string carrierStat
             , ref string interStateFlag, ref string validationFlag, ref string MCSIPDate);
        /// <summary>
        /// isOverridable and isError are passed in, and the override activity code is written back
        /// through the ref string.
        /// </summary>
        AppErrors validateIntrastateUsdotTinForCView(UICOutput serviceOutputForUsdot, SessionContext context,
            bool isOverridable, bool isError, ref string OverrideUserActivityCode);
    }
}
