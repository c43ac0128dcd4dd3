using System;
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// Interface for SessionNbrDao.
    /// </summary>
    public interface SessionNbrDao
    {
        /// <summary>
        /// Returns the next available SessionNbr.
        /// </summary>	
        /// <returns>int</returns>
        int getNewSessionNbr();

        /// <summary>
        /// Updates SessionNbr Dto.
        /// </summary>
        /// <param name="snDto">Sessionid</param>
        /// <returns>Boolean</returns>
        bool insertSessionNbr(SessionNbrDto snDto);
    }
}
