using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>
    /// This VO encapsulates the menuDto, whether it is enabled, whether it is visible and also its submenu
    /// </summary>
    [Serializable]
    [JsonObject]
    public class MenuListVo : CdTabDto
    {
        /// <summary>
        /// Without further setup, an item counts as enabled, visible and unselected, with an empty
        /// child list.
        /// </summary>
        public MenuListVo()
        {
            Enabled = true;
            Selected = false;
            Visible = true;
            MenuList = new List<MenuListVo>();
        }

        /// <summary>
        /// CdFunctionDto of the menu found on the application to which user has access
        /// </summary>
        [JsonProperty(PropertyName = "functionDto")]
        public CdFunctionDto FunctionDto
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "isEnabled")]
        public bool Enabled
        {
            get;
            set;
        }
        [JsonProperty(PropertyName = "isSelected")]
        public bool Selected
        {
            get;
            set;
        }
        [JsonProperty(PropertyName = "isVisible")]
        public bool Visible
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "menuList")]
        public List<MenuListVo> MenuList
        {
            get;
            set;
        }

        /// <summary>
        /// This is to append the child menu to the sub menu list
        /// </summary>
        /// <param name="menuListVo"></param>
        public void setMenuList(MenuListVo menuListVo)
        {
            // Despite its name, setMenuList appends one child rather than replacing the list. It
            // recreates the list only if MenuList was set to null.
            if (MenuList == null)
            {
                MenuList = new List<MenuListVo>();
            }
            MenuList.Add(menuListVo);
        }
    }
}
