/*
 * Pairs a list of cash drawer transaction report rows with a list of per-pay-type deposit totals.
 * Both lists are null until they are assigned.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class CashDrawerTransVOsByDt
    {
        private List<CashDrawerTransReportVO> cashDrawerTransReportVOs;
        private List<DepositCashDrawerVO> totalAmountPayTypeList;
        public List<CashDrawerTransReportVO> CashDrawerTransReportVOs { get => cashDrawerTransReportVOs; set => cashDrawerTransReportVOs = value; }
        public List<DepositCashDrawerVO> TotalAmountPayTypeList { get => totalAmountPayTypeList; set => totalAmountPayTypeList = value; }
    }
}
