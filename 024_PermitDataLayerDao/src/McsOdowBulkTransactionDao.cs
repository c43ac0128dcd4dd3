/*
 * Declares bulk transaction rows read by a source key or a destination key, each made of account
 * number, permit code, year, seq number, permit month and sup number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface McsOdowBulkTransactionDao
    {
        void insertMcsOdowBulkTransaction(McsOdowBulkTransactionDto mcsOdowBulkTransactionDto);
        /// <summary>
        /// Takes its key as permitCd, permitCcyy, seqNbr, supNbr, permitMm, with supNbr before
        /// permitMm, while the lookups put the month before the sup number.
        /// </summary>
        void deleteMcsOdowBulkTransactionDto(int accountNumber, String permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
        List<McsOdowBulkTransactionDto> getMcsOdowBulkTransactionDtoBySource(int srcAccountNo, String srcPermitCode, int srcYear, Int32 srcSeqNo, short srcPermitMm, short srcSupNo);
        McsOdowBulkTransactionDto getMcsOdowBulkTransactionDtoByDestination(int accountNo, String permitCode,int year, int seqNo, short permitMm, short supNo);

        /// <summary>
        /// Takes the same source key as getMcsOdowBulkTransactionDtoBySource but returns an untyped
        /// DataSet instead of a List.
        /// </summary>
        System.Data.DataSet getBulkTransactionBySource(int srcAccountNo, String srcPermitCode, int srcYear, Int32 srcSeqNo, short srcPermitMm, short srcSupNo);
    }
}
