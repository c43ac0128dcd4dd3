/*
 * Abstract web user control that subclasses implement to enable entries by index, select one by
 * module and function, and list their image buttons.
 */
using System.Collections.Generic;
using System.Web.UI;

using GenUtil.Util;
using System.Web.UI.WebControls;

namespace RoutingServiceLayer.Util.framework
{
    public abstract class ATransactTabMenu: UserControl
    {
        public abstract void SetEnableTrueFalse(int index, bool value);
        public abstract void Select(string ModuleName, string IrpFunction);
        public abstract List<ImageButton> Links
        {
            get;
        }
    }
}
