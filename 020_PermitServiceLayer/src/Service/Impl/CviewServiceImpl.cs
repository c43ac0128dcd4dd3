/*
 * Fetches a carrier's details from the USDOT search web service and maps the XML reply into a
 * CViewDto. getCarrierDetailsFromCVIEW reads the user, TIN and USDOT number from the session
 * context, creates a new SOAP client per call, sends a credentials header carrying the session ID,
 * and parses any non-empty reply; no exception handling is done here, so service and parse
 * failures reach the caller.
 */
using System;
using GenDataLayer.Dao;
using PermitDataLayer.Dao;
using GenUtil.Util;
using GenUtil.Dto;
using GenUtil;
using PermitServiceLayer.Util;
using GenUtil.Dto.OO;
using System.Transactions;
using ServiceLayer.LetsUsdotService;

namespace PermitServiceLayer.Service.Impl
{
    public class CviewServiceImpl : CviewService
    {
        private static AppLogger logger = new AppLogger(typeof(CviewServiceImpl));

        public CViewDto getCarrierDetailsFromCVIEW(SessionContext context)
        {
            CViewDto cViewDtoConst = new CViewDto();
            string userId = context.getUserId();
            string password = PermitServiceUtil.GiveDecryptedString(context.UserPass);
            int tin = context.getTin();
            int usdotNo = context.getUsdotNo();
            LETSUsdotSearchServiceSoapClient client = new LETSUsdotSearchServiceSoapClient();
            HeaderCredentials credentials = new HeaderCredentials();
            credentials.SessionID = "SESSION_ID_PLACEHOLDER";
            object carrierCViewResp = new object();
            // A USDOT number above zero selects the USDOT search; zero or a negative number falls
            // back to a search by TIN.
            if (usdotNo > 0)
            {
                carrierCViewResp = client.GetLetsCarrierUSDOTSearchData(credentials, usdotNo.ToString());
            }
            else
            {
                carrierCViewResp = client.GetLetsCarrierTINSearchData(credentials, tin.ToString());
            }
            // An empty reply leaves the freshly created, empty CViewDto as the result rather than
            // null; every ampersand is escaped before parsing so the reply text can be read as
            // XML.
            if (carrierCViewResp.ToString().Length > 0)
            {
                cViewDtoConst = ODXmlToDto.getDetailsFromXMLToCViewDto(carrierCViewResp.ToString().Replace("&", "&amp;"));
            }
            return cViewDtoConst;
        }

        /// <summary> 
        ///	Default constructor 
        /// 
        ///  </summary>
        public CviewServiceImpl()
            : base()
        {

        }
    }
}
