/*
 * Describes a two-level menu tree. GenMenus holds a list of Menu, each Menu holds its own list of
 * MenuItem, and MenuSearchItems is a separate flat shape for search entries. All members are
 * auto-properties and there are no constructors, so every list starts null until assigned.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class GenMenus
    {
        public List<Menu> Menus { get; set; }

        public class Menu
        {
            public List<MenuItem> MenuItems { get; set; }
            public string Text { get; set; }
            public string En_Text { get; set; }
            public string TabDesc { get; set; }
            public string Target { get; set; }
            public string Function_Url { get; set; }
            public string TabId { get; set; }
            public string TabParent { get; set; }
        }

        public class MenuItem
        {
            public string Text { get; set; }
            public string En_Text { get; set; }
            public string TabDesc { get; set; }
            public string Target { get; set; }
            public string Function_Url { get; set; }
            public string TabId { get; set; }
            public string TabParent { get; set; }
        }

        public class MenuSearchItems
        {
            public string TabName { get; set; }
            public string SiteMapPath { get; set; }
            public string Remark { get; set; }
            public string Url { get; set; }
            /// <summary>
            /// The property name is lower-case onclick as written; name-based mappers see it that
            /// way.
            /// </summary>
            public string onclick { get; set; }
        }

    }
}
