/*
 * Contract for storing McsOnMpgResponseDto records: insert, update and delete by DTO or integer
 * uid, with lookups by uid or by transaction id.
 */
using System;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.dao
{
    public interface McsOnMpgResponseDao
    {
        void insertMcsOnMpgResponseDto(McsOnMpgResponseDto mcsOnMpgResponseDto);
        McsOnMpgResponseDto getMcsOnMpgResponseDto(int uid);
        void updateMcsOnMpgResponseDto(McsOnMpgResponseDto mcsOnMpgResponseDto);
        void deleteMcsOnMpgResponseDto(int uid);
        /// <summary>
        /// Overloads the uid lookup by parameter type, so passing a String reaches this
        /// transaction-id version instead.
        /// </summary>
        McsOnMpgResponseDto getMcsOnMpgResponseDto(String transactionId);
    }
}
