/*
 * Declares one interface for a mix of service helpers: getting and checking a token id, paired
 * string and URL transforms, printer lookup by location id, jurisdiction code dictionaries, permit
 * menu search, showing or printing reports, checking the communication string on a SessionContext,
 * and parsing an address into a dictionary. Only signatures are given, so caching, side effects
 * and any needed call order come from the implementing class.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IFTA;
using Microsoft.AspNetCore.Http;
using static Utility.Standard.Vo.Enterprise.GenMenus;

namespace GenServiceLayer.Standard.Interface
{
    public interface IServiceUtil
    {

        string getTokenId();
        bool getTokenIdAuthenticated(string value);
        string getCelticDecrypted(string value);
        string getCelticEncrypted(string value);
        string getCelticDecryptionForUrl(string url);
        string getZenleVikForUrl(string url);

        string DefaultPrinters(string LocId);

        Dictionary<string, string> getCdJurCache();

        Dictionary<string, string> getCdJurCacheWithCountry();


        List<MenuSearchItems> bindDynamicPermitMenus(string[] searchStringSplittedArray,
            List<MenuListVo> PermitMenu, string Role, string UserLanguagePref, string ApplicationType);

        /// <summary>
        /// This overload takes loosely typed object arguments and returns nothing, unlike the two
        /// below.
        /// </summary>
        void ShowOrPrintReport(object p1, string p2, string p3, string p4, object JavaScript);

        /// <summary>
        /// Errors come back as AppErrors and the generated script comes back through the out
        /// parameter; extraParam may be left null.
        /// </summary>
        AppErrors ShowOrPrintReport(String fileFullPath, String reportTitle, String pdfOrPrint, String DisplayPageRelativeDirectory,
          out String javascript, SessionContext context, Dictionary<string, object> extraParam = null);

        AppErrors ShowOrPrintReport(String fileFullPath, String reportTitle, String pdfOrPrint, String DisplayPageRelativeDirectory,
          String Printddl, out String javascript, SessionContext sessionContext, Dictionary<string, object> extraParam = null);

        SessionContext ValidateCommunicationString(SessionContext context); 

        List<MenuSearchItems> getMenuFinderSearchResult(String searchRequest, SessionContext context);

        Dictionary<string, string> addressParsing(string city, string country, string jur);

    }
}
