/*
 * Declares web processing reads. They include a single record for update, two sorted and paged
 * search DataSets with a ref total count, a string result for a tax return supplement, and
 * getMaxUid.
 */
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsIfWebProcessingQueryService
    {
        int getMaxUid();

        McsIfWebProcessDto fetchRecordForUpdate(int can, short flNbr, short returnYear, short returnQtr, short amendNbr, string appType, string fuelType);
        /// <summary>
        /// The paging arguments come first, then the key filters; taxReturn is a required flag
        /// here.
        /// </summary>
        DataSet searchWebInformation(int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, int can, short flNbr, short returnYear, short returnQtr, short amendNbr, string appType, string fuelType, bool taxReturn);
        /// <summary>
        /// Filters by date range, status, supplement type and legal name; IsIncludeTaxReturn
        /// defaults to true when omitted.
        /// </summary>
        DataSet searchWebInformationForPending(int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, int accountNo, short fleetNo, System.DateTime fromDt, System.DateTime toDt, string status, string appType, string suppTypeCode, string fuelType, string legalName, bool IsIncludeTaxReturn = true);
        /// <summary>
        /// Takes the same keys as fetchRecordForUpdate but with fuelType and appType in swapped
        /// order; both are strings, so the compiler will not catch transposed arguments.
        /// </summary>
        McsIfWebProcessDto getIfWebProcessDto(int can, short fleetNo, short returnYear, short returnQtr, short amendNbr, string fuelType, string appType);
        /// <summary>
        /// Combines an IfTaxReturnDto with supplement type, status and return keys and yields a
        /// single string.
        /// </summary>
        string getWIPReturnValue(IfTaxReturnDto taxclient, string suppType, string supplementStatus, int customerNo, short fleetNo, short returnYear, short returnQtr, string fuelType, short amendmentNbr);
    }
}
