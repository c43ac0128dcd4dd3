using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenDataLayer.Dao;
using GenDataLayer.Dao.Sql;
using GenUtil.Util;

namespace EntDataLayer.dao
{
    /// <summary>
    /// MvCustCrEscrowDaoSql interface.
    /// </summary>	
    public interface MvCustCrEscrowDao
    {
        //inserts MvCustCrEscrowDto
        void insertMvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrowDto);

        // gets MvCustCrEscrowDto
        MvCustCrEscrowDto getMvCustCrEscrowDto(int escrowNbr);

        // updates MvCustCrEscrowDto
        void updateMvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrowDto);

        // deletes MvCustCrEscrowDto
        void deleteMvCustCrEscrowDto(int escrowNbr);

        // gets MvCustCrEscrowDto list by CAN
        List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can, List<string> programArea, List<int> sessionId, List<string> paymentList, string escrowPaymentStatus, bool considerCurAmtF);
    }
}
