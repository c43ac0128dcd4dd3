namespace GenDataLayer.Dao
{
    using System;

    using GenUtil.Dto.Enterprise;

    /// <summary>
    /// MvCartInvPayDaoSql interface.
    /// </summary>
    public interface MvCartInvPayDao
    {
        /// <summary>
        /// This method gets the MvCartInvPayDto object for the given invitation Id.
        /// </summary>
        /// <param name="invId">invId</param>
        /// <returns>MvCartInvPayDto</returns>
        MvCartInvPayDto getMvCartInvPayDtobyInvIdforCurrentDt(int invId, DateTime currentDt);


        /// <summary>
        /// This method gets the MvCartInvPayDto object for the given invitation Id.
        /// </summary>
        /// <param name="invId">invId</param>
        /// <returns>MvCartInvPayDto</returns>
        MvCartInvPayDto getMvCartInvPayDtobyInvId(int invId);
    }
}
