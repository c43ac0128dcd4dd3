/*
 * Declares data access for McsPmtOwnerAddrDto records keyed by can, fleet year, supplement and
 * address type.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
   public interface McsPmtOwnerAddrDao
    {
       
       void insertMcsPmtOwnerAddrDto(McsPmtOwnerAddrDto mcsPmtOwnerAddrDto);

       /// <summary>
       /// addrType is a single char here.
       /// </summary>
       McsPmtOwnerAddrDto getMcsPmtOwnerAddrDto(int can, Int16 flExpCcyy, Int16 supNbr, char addrType);
        
       void updateMcsPmtOwnerAddrDto(McsPmtOwnerAddrDto mcsPmtOwnerAddrDto);

       void deleteMcsPmtOwnerAddrDto(int can, Int16 flExpCcyy, Int16 supNbr, char addrType);

       /// <summary>
       /// Drops addrType, so it takes only can, flExpCcyy and supNbr.
       /// </summary>
       List<McsPmtOwnerAddrDto> getMcsPmtOwnerAddrList(int Can, Int16 flExpCcyy, Int16 supNbr);

    } 
}
