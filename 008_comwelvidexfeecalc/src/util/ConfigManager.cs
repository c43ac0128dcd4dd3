/*
 * Reads settings from an XML config file, loading the file again each time a value is asked for.
 * getProperty and getDictionary both pick the first element matching the given section name under
 * the node after the document's first child, which is the root element when the file begins with
 * an XML declaration, and read its "add" children as key/value pairs. getIntValue and
 * getBooleanValue convert the string getProperty returns, and the three static strings are section
 * names callers can pass.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using Microsoft.Extensions.Configuration;
using System.Xml;

namespace com.welvidex.feecalc.util
{
    public class  ConfigManager
    {
        public static string FEECALC_CONFIG = "feecalc-config";
        public static string SERVICE_TYPES_CONFIG = "supplement-service-type";
        public static string DRIVER_CONFIG = "fee-drivers";

        private static ConfigManager configManager = new ConfigManager();

        public Hashtable configs = new Hashtable();

        public Dictionary<String, String> configFilePaths = new Dictionary<String, String>();

        private ConfigManager() { }

        /// <summary>
        /// The config file is read again on every call, so nothing is cached. The path is the
        /// current directory plus FeeConfigFilePath plus "config.xml", with "~" removed and "\"
        /// turned into "/", which serves as the separator on Windows and Linux alike.
        /// </summary>
        public static string getProperty(string propertyFileName, string propertyName)
        {
            string returnValue = "";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With XmlResolver set to null, external resources the file refers to are not
                // fetched.
                xmlDoc.XmlResolver = null;

                string currentDir = null;
                 currentDir = System.IO.Directory.GetCurrentDirectory();
                // Only the configured part goes through Replace, so the current directory is used
                // exactly as returned.
                xmlDoc.Load(currentDir + (Settings.FeeConfigFilePath + "config.xml")
                    .Replace("~", string.Empty).Replace('\\', '/'));

                string nodePath = propertyFileName;
                string key = propertyName;

                //  get a list of any nodes matching the path ("driver-source-remote")
                XmlNodeList nodes = xmlDoc.FirstChild.NextSibling.SelectNodes(nodePath);
                // Only the first matching section is read; a section name that matches nothing
                // ends in an exception, which the catch passes back to the caller.
                XmlNodeList keyValuePairs = nodes[0].SelectNodes("add");                
                Dictionary<String, String> keyValuePair = new Dictionary<String, String>();

                // loops through all key/value pairs in each returned node
                for (int i = 0; i < keyValuePairs.Count; i++)
                {
                  // Attributes are taken by position, the first as key and the second as value,
                  // whatever their names; a repeated key makes Dictionary.Add throw, so the whole
                  // lookup fails.
                  keyValuePair.Add(keyValuePairs[i].Attributes[0].InnerText, keyValuePairs[i].Attributes[1].InnerText);
                }

                string val = null;
                // A key missing from the section yields the empty string, not an error.
                if (keyValuePair.TryGetValue(key, out val))
                {
                    returnValue = val;
                } 

            }
            catch (Exception e)
            {
                throw e;
            }
            return returnValue;
        }

        public static int getIntValue(string propertyFileName, string propertyName)
        {
            // A missing key reaches Convert.ToInt32 as the empty string, which throws
            // FormatException.
            return Convert.ToInt32(getProperty(propertyFileName, propertyName));
        }

        public static bool getBooleanValue(string propertyFileName, string propertyName)
        {
            bool retBool = false;
            string returnValue = getProperty(propertyFileName, propertyName);
            // Any text other than true or false in some letter case, including a missing key,
            // gives false.
            Boolean.TryParse(returnValue, out retBool);
            return retBool;
        }
        /// <summary>
        /// Returns every pair in the section, reading and failing by the same rules as getProperty.
        /// </summary>
        public static Dictionary<string, string> getDictionary(string propertyFileName)
        {
            Dictionary<String, String> keyValuePair = new Dictionary<String, String>();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                string currentDir = null;
                currentDir = System.IO.Directory.GetCurrentDirectory();
                xmlDoc.Load(currentDir + (Settings.FeeConfigFilePath + "config.xml")
                    .Replace("~", string.Empty).Replace('\\', '/'));

                string nodePath = propertyFileName;                

                //  get a list of any nodes matching the path ("driver-source-remote")
                XmlNodeList nodes = xmlDoc.FirstChild.NextSibling.SelectNodes(nodePath);
                XmlNodeList keyValuePairs = nodes[0].SelectNodes("add");                
                // loops through all key/value pairs in each returned node
                for (int i = 0; i < keyValuePairs.Count; i++)
                {
                    keyValuePair.Add(keyValuePairs[i].Attributes[0].InnerText, keyValuePairs[i].Attributes[1].InnerText);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return keyValuePair;
        }

    }
}
