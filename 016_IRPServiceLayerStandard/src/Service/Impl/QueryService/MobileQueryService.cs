/*
 * Service class implementing IMobileQueryService that holds only a logger and a shared separator
 * string.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using Newtonsoft.Json;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class MobileQueryService : IMobileQueryService
    {
        private AppLogger logger = new AppLogger(typeof(MobileQueryService));

        public MobileQueryService() { }

        /// <summary>
        /// Static and writable, so assigning it anywhere changes the separator for every user of
        /// this class.
        /// </summary>
        public static string Separator = "##";

    }
}
