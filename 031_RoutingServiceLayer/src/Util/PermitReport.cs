/*
 * Declares state only: a logger for the type, private fields for an output mode and for printer
 * and fax values that nothing here sets, and a public Isprint flag, while the constructor does
 * nothing.
 */
using System.Data.SqlClient;
using System.Web.Security;
using GenUtil.Util;
using System.Web;
using GenUtil.Util.OO;
using GenDataLayer;
using RoutingUICOutbound;
using RoutingGenUtil;


namespace RoutingServiceLayer.Util
{
    public class PermitReport
    {
        /// <summary>
        /// Static, so one logger is shared by every instance.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitReport));

        ///Added For FAX
        private int outPutMode;
        public static int OUTPUT_PRINT = 1;
        public static int OUTPUT_FAX = 2;
        private string printerName;
        private string faxNo;
        private string faxSubject;
        private string faxToName;
        private string faxNoForFax;
        private string faxToCompany;
        private bool isprint;

        public bool Isprint
        {
            get { return isprint; }
            set { isprint = value; }
        }

        AppErrors mcsErrors = new AppErrors();

        public PermitReport()
        {

        }
    }
}
