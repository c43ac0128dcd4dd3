/*
 * Bundles three pieces of data: one MvCashDrDto, exposed as CashdrDto, a list of
 * CashDrawerTransVOsByDt, and a list of grand-total DepositCashDrawerVO rows. All three are plain
 * references that stay null until a caller sets them.
 */
using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;


namespace Utility.Standard.Vo.Enterprise
{
    public class TransactionInquiryDetailVO
    {
        private MvCashDrDto mvCashDrDto;

        public MvCashDrDto CashdrDto
        {
            get { return mvCashDrDto; }
            set { mvCashDrDto = value; }
        }

        private List<CashDrawerTransVOsByDt> cashDrawerTransVOsByDt;

        public List<CashDrawerTransVOsByDt> CashDrawerTransVOsByDt
        {
            get { return cashDrawerTransVOsByDt; }
            set { cashDrawerTransVOsByDt = value; }
        }

        private List<DepositCashDrawerVO> grandTotalCashDrawerVOs;

        public List<DepositCashDrawerVO> GrandTotalCashDrawerVOs
        {
            get { return grandTotalCashDrawerVOs; }
            set { grandTotalCashDrawerVOs = value; }
        }
    }
}
