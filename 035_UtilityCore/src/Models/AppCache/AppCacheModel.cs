/*
 * Carries an assembly version string alongside a list of cache entry strings.
 */
using System.Collections.Generic;

namespace Utility.Core.Models.AppCache
{
    public class AppCacheModel
    {
        public string AssemblyVersion { set; get; }
        public List<string> CacheCollection { set; get; }
    }
}
