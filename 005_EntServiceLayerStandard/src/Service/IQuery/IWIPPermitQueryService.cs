/*
 * Declares a paged permit-supplement search for work in progress, a permit validation, and copying
 * a permit supplement DTO into a session context. The search passes its total back through a ref
 * int.
 */
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IWIPPermitQueryService
    {
        DataSet searchPermitSuppForWIP(int can, string permitType, string prevPermitNbr, string permitno,
            short permitYr, short supNbr, string legalname, int currentindex,
            string sortExpression, SortDirection sortDirection, int count, bool isVendor, bool isInternal, ref int totalCount);

        /// <summary>
        /// Returns one AppErrors, and through the ref parameter the implementation can also replace
        /// the caller's second AppErrors instance.
        /// </summary>
        AppErrors validatePermitWIP(int accountNbr, string permitnbr, int fltExpCcYy, int supNbr, string status,
            SessionContext context, ref AppErrors extractOverridableerror);

        void populateIrpSessionContext(PermitSuppDto permitSuppDto, SessionContext Context);
    }
}
