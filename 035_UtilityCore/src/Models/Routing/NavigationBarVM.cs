/*
 * Fourteen boolean flags named after map navigation actions (full screen, polygon draw, zooms,
 * pan, basemap gallery and others). All default to false, so a new instance has every flag off
 * until something sets it. There is no logic tying one flag to another.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Routing
{
    public class NavigationBarVM
    {
        public bool IsDisplayFullScreen { get; set; }
        public bool IsPolygonDraw { get; set; }
        public bool IsDisplayHome { get; set; }
        public bool IsDisplayZoomPlus { get; set; }
        public bool IsDisplayZoomMinus { get; set; }
        public bool IsDisplayZoomIn { get; set; }
        public bool IsDisplayUseMapLink { get; set; }
        public bool IsDisplayZoomOut { get; set; }
        public bool IsDisplayZoomPrev { get; set; }
        public bool IsDisplayZoomNext { get; set; }
        public bool IsDisplayPan { get; set; }
        public bool IsDisplayDeactivate { get; set; }
        public bool IsDisplayZoomFullNext { get; set; }
        public bool IsDisplayBasemapGallery { get; set; }
    }
}
