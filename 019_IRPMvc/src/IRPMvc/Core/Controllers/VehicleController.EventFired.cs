/*
 * Adds to the partial vehicle controller a private nested enumeration of four event kinds, usable
 * only inside that controller.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Web;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        private enum EventFired
        {
            /// <summary>
            /// Without explicit values, members number from zero in order: PageLoad is 0,
            /// CheckedChanged is 3.
            /// </summary>
            PageLoad,
            Proceed,
            CProceed,
            CheckedChanged
        }
    }
}
