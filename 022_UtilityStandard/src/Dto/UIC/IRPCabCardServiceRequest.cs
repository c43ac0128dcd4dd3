/*
 * Identifies a cab card request by account number, the FlExpMonth, FlExpYear, FlNbr and SupNbr
 * values, plate and VIN; the four Int16 members accept only -32768 to 32767.
 */
using System;

namespace Utility.Standard.Dto.UIC
{
    public class IRPCabCardServiceRequest
    {
        public int AccountNbr { get; set; }
        public Int16 FlExpMonth { get; set; }
        public Int16 FlExpYear { get; set; }
        public Int16 FlNbr { get; set; }
        public Int16 SupNbr { get; set; }
        public string PlateNbr { get; set; }
        public string VIN { get; set; }
       
    }
}
