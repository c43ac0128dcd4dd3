/*
 * Holds a short ResponseCode, a text ResponseTS, an int SrvcTrnsctnId and an error list. It also
 * carries tag and sticker numbers, years and status, all as strings.
 */
using System.Collections.Generic;
namespace Utility.Standard.Dto.GRATIS {
    public class GRRegistrationUpdate {
        public short ResponseCode { get; set; }
        public string ResponseTS { get; set; }
        /// <summary>
        /// Defaults to 0 when never set, which reads the same as a real id of 0.
        /// </summary>
        public int SrvcTrnsctnId { get; set; }
        public List<errorDetail> ErrDetail { get; set; }
        public string TagNbr { get; set; }
        public string TagYear { get; set; }
        public string Stickernbr { get; set; }
        public string Stickeryear { get; set; }
        public string TagStatus { get; set; }
        public class errorDetail {
            public short ErrorCode { get; set; }
        }
    }
}
