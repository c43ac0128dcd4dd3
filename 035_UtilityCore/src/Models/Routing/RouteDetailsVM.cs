/*
 * Carries the data for a route details page. The constructor records the internal flag and assigns
 * IrpFunction, and the report, route file and mode strings are then set through properties.
 */
using GenDataLayer.Standard;

namespace Utility.Core.Models.Routing
{
    public class RouteDetailsVM : RoutingBaseViewModel
    {
        #region ctor
        /// <summary>
        /// Defaults to false and is assigned only in the constructor.
        /// </summary>
        bool IsInternal = false;

        public RouteDetailsVM(bool isInternal, string irpFunction)
        {

            IsInternal = isInternal;
            IrpFunction = irpFunction;

        }
        #endregion

        #region properties
        /// <summary>
        /// Always returns false, whatever the internal flag or the Mode value holds.
        /// </summary>
        public bool ShowRouteMode
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Stores crystal report file name
        /// </summary>
        public string ReportPath { get; set; }

        /// <summary>
        /// Stores the flash route file path
        /// </summary>
        public string RouteSwfFilePath { get; set; }
        public string Mode { get; set; }
        public string RoutingMode { get; set; }
        public string RoutingModeScript { get; set; }
        public string RoutingScript { get; set; }
        #endregion
    }
}
