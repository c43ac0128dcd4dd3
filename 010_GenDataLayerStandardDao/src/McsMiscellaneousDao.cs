/*
 * Declares data access for McsMiscellaneousDto records keyed by account, invoice and session,
 * along with DataSet queries for fee details.
 */
using System.Data;
using System.Data.SqlClient;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
   public interface McsMiscellaneousDao
    {       
       void insertMcsMiscellaneousDto(McsMiscellaneousDto mcsMiscellaneousDto);
    
       /// <summary>
       /// Takes the three keys as strings in the order account, invoice, session.
       /// </summary>
       McsMiscellaneousDto getMcsMiscellaneousDto(string accountNbr, string invoiceNbr, string sessionNbr);
        
       void updateMcsMiscellaneousDto(McsMiscellaneousDto mcsMiscellaneousDto);
        
       void deleteMcsMiscellaneousDto(string accountNbr, string invoiceNbr, string sessionNbr);

       /// <summary>
       /// Takes ints in the order account, session, invoice, which differs from the string-keyed
       /// getter.
       /// </summary>
       DataSet getMcsMiscellaneousDataSet(int accountNbr, int sessionNbr, int invoiceNbr);

       /// <summary>
       /// isInternal comes before ref totalCount. The reprint query below takes the same kinds of
       /// arguments.
       /// </summary>
       DataSet searchMiscelleneousFeeDetailsForWIP(int can, int invoiceNo, int currentindex, string sortExpression
            , SortDirection sortDirection, int count, bool isInternal, ref int totalCount);
       /// <summary>
       /// fetching miscellaneous fee detail in ledger
       /// </summary>
       DataSet getMiscelleneousFeeDetailsForReprint(int accountNo, int invoiceNo, int currentIndex, string sortingText,
           SortDirection sortDirection, int count, bool isInternal,ref int totalCount);
    } // interface MCS_MISCELLANEOUSDao
}
