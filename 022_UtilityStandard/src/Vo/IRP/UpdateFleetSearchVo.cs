/*
 * Holds fleet search criteria as flat values and carries the search result back as a DataTable in
 * Result, with isDisplayCustGrid as a display flag.
 */
using System.Data;
using Utility.Standard.Util;

namespace Utility.Standard.Vo.IRP
{
    public class UpdateFleetSearchVo
    {
        public int? AccountNO { get; set; }
        public short? FleetNo { get; set; }
        public short? FleetExpiryYear { get; set; }
        public string USDot { get; set; }
        public string Tin { get; set; }
        public string LegalName { get; set; }
        public string DBAName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Null until something assigns a table; the columns come from whoever builds it, not from
        /// this class.
        /// </summary>
        public DataTable Result { get; set; }
        public bool isDisplayCustGrid { get; set; }
        public string cmvFleetType { get; set; }
    }
}
