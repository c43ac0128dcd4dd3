/*
 * Declares one paged, sorted read of renewal messages for a fleet expiry year and month. The rows
 * come back as a DataSet, and the count comes back through ref totalCount.
 */
using System.Data;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{ 
    public interface IRenewalQueryService
    {     
        DataSet getRenMessages(int flExpYr, int flExpMm,
            int currentIndex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);
    }
}
