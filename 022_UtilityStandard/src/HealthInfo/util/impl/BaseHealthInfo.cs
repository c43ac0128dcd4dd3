/*
 * Builds a nested dictionary that describes the running application, ready for JSON serialization.
 * The top level holds the name passed to the constructor. A nested buildInfo map holds build
 * details and the host machine name.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;




namespace Utility.Standard.HealthInfo.util.impl
{
    public class BaseHealthInfo
    {
        private readonly string _name = null;

        public BaseHealthInfo(string name)
        {
            _name = name;
        }

        public Dictionary<string, object> buildInfo()
        {
            Dictionary<string, object> json = new Dictionary<string, object>();
            json.Add("applicationName", _name);
            Dictionary<string, object> buildInfo = new Dictionary<string, object>();
            // These entries are fixed literals, not values read at runtime.
            buildInfo.Add("projectVersion", "51");
            // Uses the last-write time of the executing assembly's file, formatted with the
            // current culture.
            buildInfo.Add("buildTS", File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).ToString());
            buildInfo.Add("commitShort", "ca17e7711");
            buildInfo.Add("commitId", "ca17e771161b7f22d5235787d8de0e9eda23a314");
            buildInfo.Add("commitNumber", "0");
            buildInfo.Add("instanceName", System.Environment.MachineName);

            json.Add("buildInfo", buildInfo);
            return json;
        }

        
    }
}
