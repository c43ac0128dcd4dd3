/*
 * Holds the data for one role screen: identity and audit values, a name and description with
 * input-limit attributes, SelectListItem lists for the drop-downs, paired assigned and unassigned
 * menu lists, three widget lists and a tree of nodes. It has no behaviour of its own beyond what
 * BaseViewModel supplies.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Role
{
    public class RoleVM : BaseViewModel
    {
        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public string DefaultTab { get; set; }
        public int DefaultTabId { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string OfficeId { get; set; }
        /// <summary>
        /// The caption here is a literal string rather than an AppResources key, and the attribute
        /// caps the description at 500 characters.
        /// </summary>
        [Display(Name = "Description")]
        [cTextBoxMaxlength(500)]

        public string RoleDesc { get; set; }
        public string RoleDisabledF { get; set; }
        public int RoleId { get; set; }
        /// <summary>
        /// Role Name stacks three input rules: a 100-character cap, an AlphaNumeric keystroke
        /// filter and an alphanumeric-space validator, so changing one means weighing the other
        /// two.
        /// </summary>
        [Display(Name = "Role Name")]
        [cTextBoxMaxlength(100)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [cIsAlphaNumericSpaceValidator()]
        public string RoleName { get; set; }
        public string AssignedFunction { get; set; }
        public string WorkstationId { get; set; }
        public string AssumendRole { get; set; }
        public string grid_argument { get; set; }
        public bool isDisplayGrid { get; set; }
        public List<SelectListItem> DefaultTabList { get; set; }
        public List<SelectListItem> DisablePropList { get; set; }
        public List<SelectListItem> AssumendRoleList { get; set; }
        public string AssumendRoleListSelect { get; set; }
        public List<MenuComponent> AssignMenuComponentList { get; set; }
        public List<MenuComponent> UnAssignMenuComponentList { get; set; }
        public List<WidgetComponent> UserWidgetComponentsList { get; set; }
        public List<WidgetComponent> CustomerWidgetComponentsList { get; set; }

        public List<WidgetComponent> CVIEWWidgetComponentsList { get; set; }

        public IEnumerable<TreeViewNode> TreeView { get; set; }
        public List<MenuListVo> unAsssignedMenuListVo { get; set; }
        public List<MenuListVo> assignedMenuListVO { get; set; }
        public List<MvRoleDto> RoleDtoList { get; set; }
    }  
}
