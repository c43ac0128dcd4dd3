/*
 * Holds six string request keys: TIN, USDOT, VIN, APPTYPE, OFFICEID and YEAR.
 */
namespace Utility.Standard.Dto.UIC
{
    public class CviewRequestObj
    {
        /// <summary>
        /// Sets every key to string.Empty rather than null, so callers can read any key without a
        /// null check unless a setter later assigns null.
        /// </summary>
        public CviewRequestObj()
        {
            TIN = string.Empty;
            USDOT = string.Empty;
            VIN = string.Empty;
            APPTYPE = string.Empty;
            OFFICEID = string.Empty;
            YEAR = string.Empty;
        }

        public string TIN { get; set; }
        public string USDOT { get; set; }
        public string VIN { get; set; }
        public string APPTYPE { get; set; }
        public string OFFICEID { get; set; }
        public string YEAR { get; set; }
    }
}
