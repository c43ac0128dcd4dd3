/*
 * Declares data access for McsPermitRecapHeaderDto records keyed by account, permit year and code,
 * permit month, sequence and supplement. It also has a no-argument delete and list.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

using Utility.Standard.Dto.OO;

namespace GenDataLayer.Standard.Dao
{    
    public interface McsPermitRecapHeaderDao
    {    

        void insertMcsPermitRecapHeaderDto(McsPermitRecapHeaderDto mcsPermitRecapHeaderDto);

        /// <summary>
        /// Unlike the detail lookup, this returns a single dto for the six-part key.
        /// </summary>
        McsPermitRecapHeaderDto getMcsPermitRecapHeaderDto(int accountNbr, Int16 permitCcyy,
                                                          string permitCd, Int16 permitMm, int seqNbr, Int16 supNbr);

        void updateMcsPermitRecapHeaderDto(McsPermitRecapHeaderDto mcsPermitRecapHeaderDto);
        
        void deleteMcsPermitRecapHeaderDto(int accountNbr, Int16 permitCcyy,
                                                        string permitCd, Int16 permitMm, int seqNbr, Int16 supNbr);

        /// <summary>
        /// Takes no arguments, like getMcsPermitRecapHeaderDtos.
        /// </summary>
        void deleteRecapHeader();

        List<McsPermitRecapHeaderDto> getMcsPermitRecapHeaderDtos();
    } 
}
