using System;
using System.Collections.Generic;
using GenUtil.Dto.Enterprise;

namespace GenUtil.Dto.vo
{
    /// <summary>
    /// This class is used by the HomeVo class for the
    /// collect the menuList Action and Jsp and CssClass pages based on current Selection of user.
    /// </summary>
    [Serializable]
    public class MenuListVo : CdTabDto
    {

        /// <summary>
        /// Null until setMenuList adds the first child, so readers of MenuList must handle null.
        /// </summary>
        private CdFunctionDto functionDto = null;
        private Boolean enabled;
        private Boolean selected;
        private Boolean visible;
        /// <summary>
        /// Child entries form a tree of menus; the list is created lazily on first add.
        /// </summary>
        private List<MenuListVo> menuList = null;

        /// <summary>
		/// Standard constructor
		/// </summary>
		public MenuListVo() 
		{
            // A new entry starts enabled and visible but not selected.
            enabled = true;
            selected = false;
            visible = true;
       }

        public CdFunctionDto FunctionDto
        {
            get { return functionDto; }
            set { this.functionDto = value; }
        }

        public Boolean Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public Boolean Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        public Boolean Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public List<MenuListVo> MenuList
        {
            get { return menuList; }
            set { menuList = value; }
        }

        /// <summary>
        /// Appends one child rather than replacing the list, despite the setter-style name; the
        /// MenuList property is the way to replace it.
        /// </summary>
        public void setMenuList(MenuListVo menuListVo)
        {
            // Creates the list on first use so callers never need to initialize it.
            if (menuList == null)
            {
                menuList = new List<MenuListVo>();
            }
            menuList.Add(menuListVo);
        }
    }
}
