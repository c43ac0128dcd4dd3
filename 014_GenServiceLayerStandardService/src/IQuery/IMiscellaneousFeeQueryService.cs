/*
 * Declares miscellaneous fee reads. They return a DTO or list keyed by account, invoice and
 * session, ledger rows by session and TransID, and a report DataSet by date range, location, user
 * and fee type. Two paged DataSets with a ref total count and an active-by-other-user check
 * complete it.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMiscellaneousFeeQueryService
    {
        /// <summary>
        /// Account, invoice and session are passed as strings here, while
        /// getMcsMiscellaneousDataSet takes them as int.
        /// </summary>
        McsMiscellaneousDto getMcsMiscellaneousDto(string AccountNumber, string invoice, string SessionNbr);

        McsMiscellaneousFeeDto getMcsMiscellaneousFeeForInquiryDto(string AccountNumber, string SessionNbr, string srvctype);

        List<McsMiscellaneousFeeDto> getMiscellaneousDtoForLedger(int sessionNo, int TransID);

        DataSet getMiscellaneousDtoForReport(System.DateTime startDate, System.DateTime endDate, string locId, string userID, string feeType);

        DataSet getMcsMiscellaneousDataSet(int accountNbr, int invoiceNbr, int sessionNbr);

        /// <summary>
        /// Shares its shape with getMiscelleneousFeeDetailsForReprint; isInternal comes before ref
        /// totalCount in both.
        /// </summary>
        DataSet searchMiscelleneousFeeDetailsForWIP(int can, int invoiceNo, int currentindex, string sortExpression, SortDirection sortDirection, int count, bool isInternal, ref int totalCount);

        List<McsMiscellaneousFeeDto> getMcsMiscellaneousFeeDtoList(string AccountNumber, string Invoice, string SessionNbr);

        DataSet getMiscelleneousFeeDetailsForReprint(int can, int invoicno, int currentindex, string sortExpression, SortDirection sortDirection, int count, bool isInternal, ref int totalCount);

        /// <summary>
        /// Returns a bool and writes the other user's id into activeUser through ref.
        /// </summary>
        bool IsCurrentSupplementActiveByOtherUser(SessionContext context, McsMiscellaneousDto miscellaneousDto, ref string activeUser);
    }
}
