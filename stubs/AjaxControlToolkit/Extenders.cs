// Stand-in for the AjaxControlToolkit library, which no package registry serves. Written from
// the legacy parts' calls only; it is not the toolkit itself.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    [Flags]
    public enum FilterTypes
    {
        Custom = 1,
        Numbers = 2
    }

    public enum FilterModes
    {
        ValidChars
    }

    /// <summary>
    /// Lets the target text box take only digits (<see cref="FilterTypes.Numbers"/>) and the
    /// characters of <see cref="ValidChars"/> (<see cref="FilterTypes.Custom"/>), by a key filter
    /// on the text box.
    /// </summary>
    public class FilteredTextBoxExtender : ExtenderControlBase
    {
        public FilterTypes FilterType
        {
            get { return (FilterTypes?)ViewState["FilterType"] ?? FilterTypes.Custom; }
            set { ViewState["FilterType"] = value; }
        }

        public FilterModes FilterMode
        {
            get { return (FilterModes?)ViewState["FilterMode"] ?? FilterModes.ValidChars; }
            set { ViewState["FilterMode"] = value; }
        }

        public string ValidChars
        {
            get { return (string)ViewState["ValidChars"] ?? string.Empty; }
            set { ViewState["ValidChars"] = value; }
        }

        /// <summary>The characters the target accepts.</summary>
        public string AllowedChars
        {
            get
            {
                string allowed = (FilterType & FilterTypes.Numbers) != 0 ? "0123456789" : string.Empty;
                if ((FilterType & FilterTypes.Custom) != 0)
                    allowed += ValidChars;
                return allowed;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            WebControl target = FindTargetControl() as WebControl;
            if (Enabled && target != null)
            {
                target.Attributes["onkeypress"] = "var k=event.which||event.keyCode;return k<32||'"
                    + HttpUtility.JavaScriptStringEncode(AllowedChars) + "'.indexOf(String.fromCharCode(k))>=0;";
            }
        }
    }

    /// <summary>Shows <see cref="WatermarkText"/> in the empty target text box.</summary>
    public class TextBoxWatermarkExtender : ExtenderControlBase
    {
        public string WatermarkText
        {
            get { return (string)ViewState["WatermarkText"] ?? string.Empty; }
            set { ViewState["WatermarkText"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            WebControl target = FindTargetControl() as WebControl;
            if (Enabled && target != null)
                target.Attributes["placeholder"] = WatermarkText;
        }
    }

    /// <summary>
    /// A date picker drawn beside the target text box; the picked date is written into the text
    /// box in <see cref="Format"/> (only the dd, MM and yyyy parts).
    /// </summary>
    public class CalendarExtender : ExtenderControlBase
    {
        public string Format
        {
            get { return (string)ViewState["Format"] ?? "dd/MM/yyyy"; }
            set { ViewState["Format"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            Control target = FindTargetControl();
            if (!Enabled || target == null)
                return;
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "date");
            writer.AddAttribute("onchange", "var d=this.value.split('-');if(d.length==3)document.getElementById('"
                + target.ClientID + "').value='" + HttpUtility.JavaScriptStringEncode(Format)
                + "'.replace('yyyy',d[0]).replace('MM',d[1]).replace('dd',d[2]);");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }

    /// <summary>The target panel is drawn hidden while collapsed.</summary>
    public class CollapsiblePanelExtender : ExtenderControlBase
    {
        public bool Collapsed
        {
            get { return (bool?)ViewState["Collapsed"] ?? false; }
            set { ViewState["Collapsed"] = value; }
        }

        /// <summary>"true"/"false": the collapsed state as the page last drew it.</summary>
        public string ClientState
        {
            get { return (string)ViewState["ClientState"]; }
            set { ViewState["ClientState"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            bool collapsed;
            if (!bool.TryParse(ClientState, out collapsed))
                collapsed = Collapsed;
            WebControl target = FindTargetControl() as WebControl;
            if (target == null)
                return;
            if (Enabled && collapsed)
                target.Style[HtmlTextWriterStyle.Display] = "none";
            else
                target.Style.Remove(HtmlTextWriterStyle.Display);
        }
    }

    /// <summary>
    /// Draws the popup control over the page after <see cref="Show"/>, and hidden otherwise.
    /// </summary>
    public class ModalPopupExtender : ExtenderControlBase
    {
        /// <summary>The panel shown as the popup (set by the markup).</summary>
        public string PopupControlID
        {
            get { return (string)ViewState["PopupControlID"] ?? string.Empty; }
            set { ViewState["PopupControlID"] = value; }
        }

        private bool Shown
        {
            get { return (bool?)ViewState["Shown"] ?? false; }
            set { ViewState["Shown"] = value; }
        }

        public void Show()
        {
            Shown = true;
        }

        public void Hide()
        {
            Shown = false;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            WebControl popup = FindNamed(PopupControlID) as WebControl;
            if (popup == null)
                return;
            if (Enabled && Shown)
            {
                popup.Style[HtmlTextWriterStyle.Display] = "block";
                popup.Style[HtmlTextWriterStyle.Position] = "fixed";
                popup.Style[HtmlTextWriterStyle.Top] = "20%";
                popup.Style[HtmlTextWriterStyle.Left] = "30%";
                popup.Style[HtmlTextWriterStyle.ZIndex] = "10000";
            }
            else
            {
                popup.Style[HtmlTextWriterStyle.Display] = "none";
            }
        }
    }

    /// <summary>Asks the user to confirm before the target button posts back.</summary>
    public class ConfirmButtonExtender : ExtenderControlBase
    {
        /// <summary>The question asked (set by the markup).</summary>
        public string ConfirmText
        {
            get { return (string)ViewState["ConfirmText"] ?? string.Empty; }
            set { ViewState["ConfirmText"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            WebControl target = FindTargetControl() as WebControl;
            string confirm = "if(!confirm('" + HttpUtility.JavaScriptStringEncode(ConfirmText) + "'))return false;";
            if (Enabled && target != null && (target.Attributes["onclick"] ?? string.Empty).IndexOf(confirm, StringComparison.Ordinal) < 0)
                target.Attributes["onclick"] = confirm + target.Attributes["onclick"];
        }
    }

    /// <summary>Declared on pages only; it adds nothing to the target text box.</summary>
    public class AutoCompleteExtender : ExtenderControlBase
    {
    }

    /// <summary>Declared on pages only; it adds nothing to the target control.</summary>
    public class HoverMenuExtender : ExtenderControlBase
    {
    }
}
