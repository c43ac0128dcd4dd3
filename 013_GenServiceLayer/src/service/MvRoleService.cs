using System;
using System.Collections.Generic;
using GenUtil.Dto.Enterprise;


namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services that service MV_ROLE table.
    /// </summary>
    public interface MvRoleService
    {
        /// <summary>
        /// This method returns all the roles in the application.
        /// @param baseJuris
        /// @throws ServiceLayerException
        /// </summary>
        List<String> getRolesinApp(String baseJuris);

        /// <summary>
        /// This inquiry filters roles by name and description.
        /// </summary>
        List<MvRoleDto> getMvRoleDtoListForInquiry(String roleName, String desc);
    }
}
