namespace EntDataLayer.dao
{
    using System.Collections.Generic;

    using GenUtil.Dto.Enterprise;

    /// <summary>
    /// MvInvPayDaoSql interface.
    /// </summary>
    public interface MvInvPayDao
    {
        /// <summary>
        /// This method gets the cart by finTran id
        /// </summary>
        /// <param name="finTransId">finTransId</param>
        /// <returns>CartId</returns>
        int getCartIdbyFinTran(int finTransId);

        /// <summary>
        /// This method gets all the mvInvPayDto given cart Id  
        /// </summary>
        /// <param name="cartId">cartId</param>
        /// <returns>List of MvInvPayDto's</returns>
        List<MvInvPayDto> getInvPayDtosGivenCartId(int cartId);
    }
}
