namespace GenDataLayer.Dao
{
    using GenUtil.Dto;

    /// <summary>
    /// Interface for ServiceTransIdDao.
    /// </summary>
    public interface ServiceTransDao
    {
        /// <summary>
        /// Returns the next available ServiceTransId.
        /// </summary>	
        /// <returns>service TrasnID</returns>
        int getNewServiceTransID();

        /// <summary>
        /// Updates ServiceTransId Dto.
        /// </summary>
        /// <param name="stDto">SerivceTransId Dto</param>
        /// <returns>boolean</returns>
        bool insertServiceTransId(ServiceTransDto stDto);

        /// <summary>
        /// Gets the TransactionId for the given sessionNumber
        /// </summary>
        /// <param name="session_Nbr">session_Nbr</param>
        /// <returns>ServiceTransDto</returns>
        ServiceTransDto getTransactionIdFor(int session_Nbr);

        /// <summary>
        /// Gets the old TransactionId for the given sessionNumber
        /// </summary>
        /// <param name="sessionNbr">sessionNbr</param>
        /// <returns>int</returns>
        int getOldServiceTransId(int sessionNbr);

        /// <summary>
        /// Gets the max TransactionId for the given sessionNumber
        /// </summary>
        /// <param name="sessionNbr">sessionNbr</param>
        /// <returns>int</returns>
        int getMaxServiceTransId(int sessionNbr);
    }
}
