/*
 * Weigh-location command service that declares nothing beyond a per-class logger and an empty
 * constructor, so it takes no dependencies and performs no writes.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.Extensions.Primitives;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class CdWeighLocationCommandService: ICdWeighLocationCommandService
    {
        private static AppLogger Applogger = new AppLogger(typeof(CdWeighLocationCommandService));
        public CdWeighLocationCommandService()
        {

        }

    }
}
