// Stand-in for the AjaxControlToolkit library, which no package registry serves. Written from
// the legacy parts' calls only; it is not the toolkit itself.
using System.Web.UI;

namespace AjaxControlToolkit
{
    /// <summary>
    /// Common part of the extenders: a control that is placed beside the control it extends and
    /// names it by <see cref="TargetControlID"/>. A disabled extender does nothing.
    /// </summary>
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID
        {
            get { return (string)ViewState["TargetControlID"] ?? string.Empty; }
            set { ViewState["TargetControlID"] = value; }
        }

        public bool Enabled
        {
            get { return (bool?)ViewState["Enabled"] ?? true; }
            set { ViewState["Enabled"] = value; }
        }

        /// <summary>The target, looked up in the extender's naming container.</summary>
        protected Control FindTargetControl()
        {
            return FindNamed(TargetControlID);
        }

        protected Control FindNamed(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            Control container = NamingContainer ?? Parent;
            Control found = container == null ? null : container.FindControl(id);
            return found ?? (Page == null ? null : Page.FindControl(id));
        }

        /// <summary>Extenders draw nothing of their own unless a subclass says so.</summary>
        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
