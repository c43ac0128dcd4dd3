/*
 * Holds a role name, a selection flag and a row index as auto-properties, which default to null,
 * false and 0.
 */
using System;

namespace GenUtil.Dto.OO.Vo
{
    public class RoleAssignedDto
    {
        public RoleAssignedDto()
        {

        }
        public Boolean IsSelect
        {
            get;
            set;
        }
        public string RoleName
        {
            get;
            set;
        }
        
        public int RowIndex
        {
            get;
            set;
        }
    }
}
