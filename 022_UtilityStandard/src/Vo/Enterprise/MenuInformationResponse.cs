/*
 * Carries two lists of MenuListVo, the main menus under the JSON key me and the zero-level menus;
 * both are null until set.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class MenuInformationResponse
    {
        [JsonProperty("me")]
        public List<MenuListVo> MenuListVos
        {
            get;
            set;
        }

        [JsonProperty("zeroLevelMenu")]
        public List<MenuListVo> ZeroLevelMenus
        {
            get;
            set;
        }

    }
}
