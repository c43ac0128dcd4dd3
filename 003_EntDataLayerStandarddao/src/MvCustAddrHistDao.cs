using Utility.Standard.Dto.Enterprise;


namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access contract for customer address history keyed by address type, CAN and uid.
    /// </summary>
    public interface MvCustAddrHistDao
    {

        /// <summary>
        /// Method to insert mvCustAddrHist
        /// </summary>
        /// <param name="mvCustAddrHistDto"></param>
        void insertMvCustAddrHistDto(MvCustAddrHistDto mvCustAddrHistDto);

        /// <summary>
        /// Method to get mvCustAddrHist with given input
        /// </summary>
        /// <param name="addrType"></param>
        /// <param name="can"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        MvCustAddrHistDto getMvCustAddrHistDto(string addrType, int can, int uid);
        /// <summary>
        /// Method to update mvCustAddrHist to the given input
        /// </summary>
        /// <param name="mvCustAddrHistDto"></param>
        void updateMvCustAddrHistDto(MvCustAddrHistDto mvCustAddrHistDto);

        /// <summary>
        /// Method to delete mvCustAddrHist
        /// </summary>
        /// <param name="addrType"></param>
        /// <param name="can"></param>
        /// <param name="uid"></param>
        void deleteMvCustAddrHistDto(string addrType, int can, int uid);
    }
}
