/*
 * Holds only a short ResponseNbr, a text ResponseTs and a list of error codes; the list is null
 * until assigned.
 */
using System.Collections.Generic;
namespace Utility.Standard.Dto.GRATIS {
    public class GRRegUpdateBackOutDto {
        public short ResponseNbr { get; set; }
        public string ResponseTs { get; set; }
        public List<errorDetail> ErrDetail { get; set; }
        public class errorDetail {
            public short ErrorCode { get; set; }
        }

    }
}
