using GenUtil.Util;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// MvCartDaoSql interface.
    /// </summary>
    public interface MvCartDao
    {
        /// <summary>
        /// This method gets the open cart for the user not expired with the max cart id.
        /// </summary>
        /// <returns>MvCartDto</returns>
        MvCartDto getOpenNotExpMaxCartByUserId(string userId);


        /// <summary>
        /// Checks whether the request was already sent to RMS.
        /// </summary>
        /// <param name="cartId">Cart Id</param>
        /// <param name="requestType">Request type</param>
        /// <returns>True or false</returns>
        bool IsCartInsertedIntoRMS(int cartId, string requestType);
    }
}
