/*
 * Declares fee-related queries that share one key: the account number, invoice and session number,
 * all passed as strings. The same key can fetch fee DTOs and the next module name.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMcsMiscellaneousQueryService
    {
        /// <summary>
        /// Returns nothing, so any result must reach the caller through the list and context
        /// objects passed in.
        /// </summary>
        void populateIrpSessionContext(List<McsMiscellaneousFeeDto> miscellaneousFeeDto, SessionContext Context);        
        string getNextModule(string accountNbr, string invoice, string sessionNbr);
        List<McsMiscellaneousFeeDto> getMcsMiscellaneousFeeDtoList(string AccountNumber, string Invoice,
            string SessionNbr);
    }
}
