/*
 * Groups a list of MenuListVo entries under one application type code and its description, with a
 * flag marking whether that group is selected.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Standard.Dto.Enterprise
{
    public class MenuComponent
    {
        #region Private Variables
        private string appType;
        private string appTypeDesc;
        private List<MenuListVo> menuList;
        private bool isSelected;
        #endregion

        #region Constructor   
        public MenuComponent()
        {
            // Strings start empty and the list starts as a new empty list, so callers can read it
            // or add entries without a null check. IsSelected stays false until it is set.
            appType = String.Empty;
            appTypeDesc = String.Empty;
            menuList = new List<MenuListVo>();
        } 
        #endregion

        #region Getter/ Setter Methods
        public string AppType
        {
            get { return appType; }
            set { appType = value; }
        }
        public string AppTypeDesc
        {
            get { return appTypeDesc; }
            set { appTypeDesc = value; }
        }
        public List<MenuListVo> MenuList
        {
            get { return menuList; }
            // The setter replaces the whole list reference and accepts null.
            set { menuList = value; }
        }
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }  
        #endregion


    }
}
