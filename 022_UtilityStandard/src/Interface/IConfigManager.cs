/*
 * Looks up configuration properties by scope and property name, with separate lookups for several
 * configuration files whose paths it exposes, and returns whole files as nested string
 * dictionaries.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Interface
{
    public interface IConfigManager
    {
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> getdictionaryforConfigFileCache(string filename);
        String getENTProperty(String scope, String propertyName);
        string CONFIG_FULL_PERMIT_FILE_PATH { get; }
        string CONFIG_FULL_ENT_FILE_PATH { get; }
        String getIftaProperty(String scope, String propertyName);
        string CONFIG_FULLIRP_FILE_PATH { get; }
        string CONFIG_FULLODOW_FILE_PATH { get; }
        /// <summary>
        /// getting the ODOW Properties
        /// </summary>
        /// <param name="scope"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        String getODOWProperty(String scope, String propertyName);
        String getProperty(String scope, String propertyName);
        /// <summary>
        /// getPropertyImpl takes the file name explicitly, so it can look up a property in a file
        /// that has no dedicated method.
        /// </summary>
        String getPropertyImpl(String scope, String propertyName, String filename);

        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> CacheConfigMessage(string filename);
    }
}
