using System;
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// Summary description for SecurityToken.
    /// </summary>
    public interface SecurityTokenDao
    {
        /// <summary>
        /// Inserts the securityTokenDto into db.
        /// </summary>
        /// <param name="securityTokenDto">securityTokenDto</param>
        void insertSecurityTokenDto(SecurityTokenDto securityTokenDto);

        /// <summary>
        /// Generates the security token
        /// </summary>
        /// <returns>String</returns>
        string generateToken();
    }
}
