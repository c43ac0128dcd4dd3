using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// McsRefundTransDaoSql interface.
    /// </summary>
    public interface McsRefundTransDao
    {
        //delete the refund trans in table MCS_REFUND_TRANS
        void deleteMcsRefundTransDto(int refundTrans);

        //method to retrieve mcs refund trans details
        McsRefundTransDto[] getRefundDetailForInquiry(int financialTransId);
    }
}
