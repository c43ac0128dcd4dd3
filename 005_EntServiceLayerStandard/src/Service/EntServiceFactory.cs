/*
 * Builds mobile query and command service objects from a version string. Each public method starts
 * from a null local and passes it by reference to a generic helper, which fills it from a switch
 * on the version and returns it. Because that local is always null on entry, every call creates a
 * fresh instance through Activator.CreateInstance. "1.0.0" selects the V1 class and "1.0.1" the V2
 * class.
 */
using System;
using EntServiceLayer.Standard.Service;
using EntServiceLayer.Standard.Service.Impl.QueryService.MobileQueryService;
using EntServiceLayer.Standard.Service.Impl.CommandService.MobileCommandService;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service
{
   public static class EntServiceFactory
   {        
        private static IMobileQueryService entMobileQueryService;
        private static IMobileCommandService entMobileCommandService;

        //Get Service Object
        private static T getMobileCommandService<T>(ref T service, string version)
        {
            // The switch runs only when the referenced slot is empty; a slot that already holds an
            // object is returned as is.
            if (service == null)
            {
                // Any version other than the two listed leaves the slot unchanged, so from a null
                // start the caller gets null, e.g. "2.0" returns null. The cast to T throws
                // InvalidCastException if the created class does not implement T.
                switch (version)
                {
                    case "1.0.0":
                        service = (T)Activator.CreateInstance(typeof(MobileCommandService_V1));
                        break;

                    case "1.0.1":
                        service = (T)Activator.CreateInstance(typeof(MobileCommandService_V2));
                        break;
                }
            }
            return service;
        }        

        private static T getMobileQueryService<T>(ref T service, string version)
        {
            if (service == null)
            {
                switch (version)
                {
                    case "1.0.0":
                        service = (T)Activator.CreateInstance(typeof(MobileQueryService_V1));
                        break;

                    case "1.0.1":
                        service = (T)Activator.CreateInstance(typeof(MobileQueryService_V2));
                        break;
                }
            }
            return service;
        }

        public static IMobileQueryService getMobileQueryService(string serviceVersion)
        {
            IMobileQueryService queryService = null;
            return getMobileQueryService<IMobileQueryService>(ref queryService, serviceVersion);
        }

        public static IMobileCommandService getMobileCommandService(string serviceVersion)
        {
            IMobileCommandService commandService = null;
            return getMobileCommandService<IMobileCommandService>(ref commandService, serviceVersion);
        }
    }
}
