/*
 * Declares storage and lookup of bulk transaction records that link a source permit to a
 * destination permit. It covers insert, delete and DataSet reads by source key, and a single read
 * by destination key.
 */
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface McsOdowBulkTransactionService
    {
        void insertMcsOdowBulkTransaction(McsOdowBulkTransactionDto mcsOdowBulkTransactionDto);
        /// <summary>
        /// Takes sourceSupNbr before sourcePermitMm, while the get methods take the permit month
        /// before the supplement. Both are short, so swapped arguments still compile.
        /// </summary>
        void deleteMcsOdowBulkTransaction(int sourceAccountNumber, string sourcePermitCd, short sourcePermitCcyy, int sourceSeqNbr, short sourceSupNbr, short sourcePermitMm);
        System.Collections.Generic.List<McsOdowBulkTransactionDto> getMcsOdowBulkTransactionDtoBySource(int srcAccountNo, string srcPermitCode, int srcYear, int srcSeqNo, short srcPermitMm, short srcSupNo);
        McsOdowBulkTransactionDto getMcsOdowBulkTransactionDtoByDestination(int accountNo, string permitCode, int year, int seqNo, short permitMm, short supNo);
        /// <summary>
        /// sourcePermitCcyy is an int here but a short in deleteMcsOdowBulkTransaction.
        /// </summary>
        System.Data.DataSet getBulkTransactionBySource(int sourceAccountNumber, string sourcePermitCd, int sourcePermitCcyy, int sourceSeqNbr, short sourcePermitMm, short sourceSupNbr);
    }
}
