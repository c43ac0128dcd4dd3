using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This is the contract for reading a user's MV_USER_SECURITY data.
    /// </summary>
    public interface MvUserSecurityService
    {
        /// <summary>
        /// This method gets all the MV_USER_SECURITY for the given user in a List.
        /// </summary>
        /// <param name="userId"> The user id whose securityInfo are being obtained.</param>
        /// <returns> MvUserSecurityDto object, which contains the security data for
        /// the given user.</returns>
        MvUserSecurityDto getMvUserSecurityDtoByUserId(string userId);    
    }
}
