using System;
using GenUtil.Util;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// MvRoleFunctionDaoSql interface.
    /// </summary>

    public interface MvRoleFunctionDao
    {
        /// <summary>
        /// This method checks whether a user is assigned the function
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <param name="functionUrl">Function URL</param>
        /// <returns>Boolean</returns>
        bool isFunctionAssignedToUser(string userId,string functionUrl);

        /// <summary>
        /// This method checks whether a function url is Present
        /// </summary>
        /// <param name="functionUrl">Function URL</param>
        /// <returns>Boolean</returns>
        bool isFunctionUrlPresent(string functionUrl);
    }
}
