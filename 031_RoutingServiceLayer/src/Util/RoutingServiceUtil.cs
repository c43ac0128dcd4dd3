/*
 * Static helpers for web-request code: Base64-decoding a string, appending values to a string list
 * kept in session state, and building a proper-cased page title from permit type data fetched
 * through OOServiceClient.
 */
using System;
using System.Collections.Generic;
using System.Web;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using RoutingUICOutbound.OOService;

namespace RoutingServiceLayer.Util
{
    public class RoutingServiceUtil
    {
        /// <summary>
        /// Null input returns null without calling the decoder. Otherwise the result of
        /// Base64Decoder.GetDecoded is returned.
        /// </summary>
        public static String GiveDecryptedString(String toDecrypt)
        {
            String decryptedString = null;
            if (toDecrypt != null)
            {
                Base64Decoder b64d = new Base64Decoder();
                decryptedString = b64d.GetDecoded(toDecrypt);
            }
            return decryptedString;
        }
        /// <summary>
        /// Appends to the list stored under sessionName, or starts a new one, and stores it back.
        /// Duplicates are kept, and a non-list value under that key makes the cast throw.
        /// </summary>
        public static void CreateSessionObejct(String sessionName, String value)
        {
            List<string> arrayList;
            if (HttpContext.Current.Session[sessionName] != null)
            {
                arrayList = (List<string>)HttpContext.Current.Session[sessionName];
            }
            else
            {
                arrayList = new List<string>();
            }
            arrayList.Add(value);
            HttpContext.Current.Session[sessionName] = arrayList;
        }

        public static String getPageHeader(String odowFunctionName, int permitSeqNbr)
        {
            String title = "";
            OOServiceClient oOServiceClient = new OOServiceClient();
            CdPermitTypesDto permitTyeDto;
            try
            {
                // The client is closed on success. On any exception it is aborted and the original
                // exception is rethrown.
                permitTyeDto = oOServiceClient.getCdPermitTypesDto(ODOWSettings.BaseJuris, odowFunctionName, permitSeqNbr);
                oOServiceClient.Close();
            }
            catch
            {
                oOServiceClient.Abort();
                throw;
            }
            // A preference of "F" selects the French name. Any other preference selects the
            // English name.
            if (UtilSettings.SessionContext.UserLanguagePref.Equals("F"))
            {
                title = StringUtil.ChangeToProperCase(permitTyeDto.PermitNameFr.Trim());
            }
            else
            {
                title = StringUtil.ChangeToProperCase(permitTyeDto.PermitName.Trim());
            }
            return title;
        }
    }
}
