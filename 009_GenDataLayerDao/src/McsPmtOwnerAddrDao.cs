using System;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// McsPmtOwnerAddrDaoSql interface.
    /// </summary>	
    public interface McsPmtOwnerAddrDao
    {
        //inserts McsPmtOwnerAddrDto
        void insertMcsPmtOwnerAddrDto(McsPmtOwnerAddrDto mcsPmtOwnerAddrDto);

        // gets McsPmtOwnerAddrDto
        McsPmtOwnerAddrDto getMcsPmtOwnerAddrDto(int can, Int16 flExpCcyy, Int16 supNbr, char addrType);

        // updates McsPmtOwnerAddrDto
        void updateMcsPmtOwnerAddrDto(McsPmtOwnerAddrDto mcsPmtOwnerAddrDto);

        // deletes McsPmtOwnerAddrDto
        void deleteMcsPmtOwnerAddrDto(int can, Int16 flExpCcyy, Int16 supNbr, char addrType);
    }
}
