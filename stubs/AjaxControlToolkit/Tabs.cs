// Stand-in for the AjaxControlToolkit library, which no package registry serves. Written from
// the legacy parts' calls only; it is not the toolkit itself.
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>
    /// Tabs: a strip of headers, one per visible <see cref="TabPanel"/> child, and the panels
    /// below, all but the active one hidden. A click on a header posts back and makes that tab
    /// active.
    /// </summary>
    [ParseChildren(false), PersistChildren(true)]
    public class TabContainer : WebControl, IPostBackEventHandler
    {
        public TabContainer() : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>The child tab panels, in page order.</summary>
        public IList<TabPanel> Tabs
        {
            get
            {
                List<TabPanel> tabs = new List<TabPanel>();
                foreach (Control child in Controls)
                {
                    TabPanel tab = child as TabPanel;
                    if (tab != null)
                        tabs.Add(tab);
                }
                return tabs;
            }
        }

        public int ActiveTabIndex
        {
            get { return (int?)ViewState["ActiveTabIndex"] ?? 0; }
            set { ViewState["ActiveTabIndex"] = value; }
        }

        /// <summary>The panel at <see cref="ActiveTabIndex"/>, or null if there is none.</summary>
        public TabPanel ActiveTab
        {
            get
            {
                IList<TabPanel> tabs = Tabs;
                int index = ActiveTabIndex;
                return index >= 0 && index < tabs.Count ? tabs[index] : null;
            }
            set
            {
                int index = Tabs.IndexOf(value);
                if (index < 0)
                    throw new ArgumentException("The tab is not in this TabContainer.");
                ActiveTabIndex = index;
            }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            int index;
            if (int.TryParse(eventArgument, out index) && index >= 0 && index < Tabs.Count)
                ActiveTabIndex = index;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            IList<TabPanel> tabs = Tabs;
            TabPanel active = ActiveTab;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "ajax__tab_header");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            for (int i = 0; i < tabs.Count; i++)
            {
                if (!tabs[i].Visible)
                    continue;
                writer.AddAttribute(HtmlTextWriterAttribute.Class, tabs[i] == active ? "ajax__tab_active" : "ajax__tab_tab");
                writer.AddAttribute(HtmlTextWriterAttribute.Href,
                    Page == null ? "#" : Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString()));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(tabs[i].HeaderText);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            foreach (TabPanel tab in tabs)
            {
                // Inactive panels are drawn hidden, so their fields still post back.
                if (tab != active)
                    tab.Style[HtmlTextWriterStyle.Display] = "none";
                else
                    tab.Style.Remove(HtmlTextWriterStyle.Display);
            }
            base.RenderContents(writer);
        }
    }

    /// <summary>One tab of a <see cref="TabContainer"/>.</summary>
    [ParseChildren(false), PersistChildren(true)]
    public class TabPanel : WebControl
    {
        public TabPanel() : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>The header text (set by the markup).</summary>
        public string HeaderText
        {
            get { return (string)ViewState["HeaderText"] ?? string.Empty; }
            set { ViewState["HeaderText"] = value; }
        }
    }
}
