/*
 * Declares data access for McsPermitRecapDetailDto records keyed by account, permit year and code,
 * permit month, sequence and supplement. It also has no-argument members for a full delete and a
 * full list.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

using Utility.Standard.Dto.OO;


namespace GenDataLayer.Standard.Dao
{
    public interface McsPermitRecapDetailDao
    {
        void insertMcsPermitRecapDetailDto(McsPermitRecapDetailDto mcsPermitRecapDetailDto);

        /// <summary>
        /// Returns a List even though all six key values are given.
        /// </summary>
        List<McsPermitRecapDetailDto> getMcsPermitRecapDetailDto(int accountNbr, Int16 permitCcyy,
                    string permitCd, Int16 permitMm, int seqNbr, Int16 supNbr);

        void updateMcsPermitRecapDetailDto(McsPermitRecapDetailDto mcsPermitRecapDetailDto);

        /// <summary>
        /// Also takes admFeeType, which the getter does not.
        /// </summary>
        void deleteMcsPermitRecapDetailDto(int accountNbr, string admFeeType, Int16 permitCcyy,
                         string permitCd, Int16 permitMm, int seqNbr, Int16 supNbr);

       /// <summary>
       /// Takes no arguments.
       /// </summary>
       void deleteRecapDetail();

       List<McsPermitRecapDetailDto> getMcsPermitRecapDetailDtos();
    } 
}
