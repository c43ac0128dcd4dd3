/*
 * Holds a transaction identifier, a status string and a list of Error entries from an e-payment
 * post.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.MCE
{
    public class PostEPaymentResponseVo
    {
        public string transactionIdentifier { get; set; }
        public string status { get; set; }
        public List<Error> errors { get; set; }
    }
}
