/*
 * Declares storage for load dimensions as McsPermitOdowLoadDimDto and their history as
 * ODLoadDimensionHistDto. A load record is addressed by an int load uid, and a history row by load
 * uid plus a sequence number. getNextSeqNo takes the load uid as a long, while the other members
 * use int.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface ODLoadDimensionDao
    {
        void insertLoadDimensionHist(ODLoadDimensionHistDto odLoadDimensionHistDto);
        int getNextLoadDimensionUID();
        void insertMcsPermitOdowLoadDimDto(McsPermitOdowLoadDimDto odLoadDimensionDto);
        McsPermitOdowLoadDimDto fetchLoadDimensionRecord(int LoadUId);
        /// <summary>
        /// Takes loadUid as long, whereas the fetch and delete members take an int load uid.
        /// </summary>
        int getNextSeqNo(long loadUid);
        void updateLoadDimension(McsPermitOdowLoadDimDto odLoadDimensionDto);
        void deleteOdowLoadDimension(int loadUId);
        /// <summary>
        /// A history row needs both loadUId and seqno, while deleteOdowLoadDimension uses only the
        /// load uid.
        /// </summary>
        void deleteOdowLoadDimensionHist(int loadUId, int seqno);
        void updateLoadDimensionHist(ODLoadDimensionHistDto odLoadDimensionHistDto);
        ODLoadDimensionHistDto fetchLoadDimensionHistRecord(int LoadUId, int seqno);
        /// <summary>
        /// Finds the load record by permit identity (account, supplement, sequence, permit code and
        /// year) rather than by load uid.
        /// </summary>
        McsPermitOdowLoadDimDto FetchLoadDimensionRecordForPermitInq(int accountNo, int supno, int seqNo, string permitCd, int permitYr);
        /// <summary>
        /// Returns a bool for a string load code.
        /// </summary>
        bool CheckIntoPermitLoadDimension(string loadCode);
    }
}
