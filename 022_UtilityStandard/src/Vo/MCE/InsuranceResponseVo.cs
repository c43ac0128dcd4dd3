/*
 * Insurance lookup response: a list of Result entries plus an Error from the customer-info shapes.
 * Each Result ties a customer id, USDOT, FEIN and MC value to a list of Policy records. Policy
 * holds integer insurance and customer ids and a Primary flag, and it keeps every date and
 * timestamp as a string, so callers must parse them.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.MCE
{
    public class InsuranceReponseVo
    {
        public List<Result> Results { get; set; }
        public Error Error { get; set; }
    }

    public class Policy
    {
        public int InsuranceID { get; set; }
        /// <summary>
        /// CustomerID is an int here but a string on Result, so matching a policy to its result
        /// needs a conversion.
        /// </summary>
        public int CustomerID { get; set; }
        public string Name { get; set; }
        public string FormType { get; set; }
        public string CoverageType { get; set; }
        public string PolicyNumber { get; set; }
        public string InsuranceCode { get; set; }
        public string CoverageLimit { get; set; }
        public string EffectiveDate { get; set; }
        public bool Primary { get; set; }
        public string CancellationReceivedDate { get; set; }
        public string CancellationDate { get; set; }
        public string CancellationType { get; set; }
        public string ReplacementPolicyNumber { get; set; }
        public string SuspendedDate { get; set; }
        public string ReceivedDate { get; set; }
        public string CreateUserID { get; set; }
        public string CreateDateTime { get; set; }
        public string UpdateUserID { get; set; }
        public string UpdateDateTime { get; set; }
    }

    public class Result
    {
        public List<Policy> Policies { get; set; }
        public string CustomerID { get; set; }
        public string USDOT { get; set; }
        public string FEIN { get; set; }
        public string MC { get; set; }
    }
}
