using System.Collections.Generic;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// MvRoleDaoSql interface.
    /// </summary>
    public interface MvRoleDao
    {

        /// <summary>
        /// Methode to get the roles in the application for the given base jurisdiction.
        /// </summary>
        /// <param name="baseJuris">Base Jurisdiction</param>
        /// <returns>List of role names</returns>
        List<string> getRolesinApp(string baseJuris);
        /// <summary>
        /// Searches roles by name and description for inquiry screens. It returns full role
        /// records, unlike getRolesinApp, which returns names only.
        /// </summary>
        List<MvRoleDto> getMvRoleDtoListForInquiry(string roleName, string roleDesc);
    }
}
