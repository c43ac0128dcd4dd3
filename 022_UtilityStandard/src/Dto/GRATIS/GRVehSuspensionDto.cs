/*
 * Holds a short RespNbr, a text ErrorMessage, a text SessionStartTs and a list of error codes that
 * stays null until set.
 */
using System.Collections.Generic;
namespace Utility.Standard.Dto.GRATIS {
    public class GRVehSuspensionDto {
        public short RespNbr { get; set; }
        public string ErrorMessage { get; set; }
        public string SessionStartTs { get; set; }
        public List<errorDetail> ErrDetail { get; set; }
        public class errorDetail {
            public short ErrorCode { get; set; }
        }
    }
}
