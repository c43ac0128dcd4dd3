namespace Utility.Core.Models.Routing
{
    /// <summary>
    /// These properties are used in the react app.
    /// The property names should be the same as Routing.Web PageHeaderModel.
    /// </summary>
    public class RoutingPageHeaderModel : PageHeaderModel
    {
        public bool IsAutomattedRouting { get; set; }

        public bool IsDisplayAddComponents { get; set; }

        public bool IsDisplayResult { get; set; }

        public bool IsDisplayFilterSearch { get; set; }

        public bool IsDisplayLayers { get; set; }

        public bool IsDisplayLegend { get; set; }

        public string AddComponentName { get; set; }

        public bool IsInquiry { get; set; }

        /// <summary>
        /// Selects which side panel opens first; None means no panel is open by default.
        /// </summary>
        public SidePanelName defaultVisiblePanel { get; set; }

        /// <summary>
        /// The numeric values may be used by the front end, so renumbering existing members could
        /// change which panel is shown.
        /// </summary>
        public enum SidePanelName
        {
            None = 0,
            AddComponent = 1,
            Result = 2,
            FilterSearch = 3,
            Layers = 4,
            Legend = 5
        }
    }
}
