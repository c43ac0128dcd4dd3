/*
 * Extends MvUserDto with a RoleDesc string and adds no logic.
 */
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Vo.Enterprise
{
    public class MvUserVo : MvUserDto
    {
        public string RoleDesc { get; set; }

    }
}
