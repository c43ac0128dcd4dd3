/*
 * Reads the status-check XML file named in the app settings and turns the first root child
 * matching appLevel into a dictionary that maps each of its children's names to their text.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Utility.Standard.Util;

namespace Utility.Standard.Util.IRP
{
 public   class StatusEditMatrix
    {
        private static AppLogger logger = new AppLogger(typeof(StatusEditMatrix));
        public Dictionary<string,string> getStatusMatrixAction(string appLevel)
        {           
            string file = "";
            Dictionary<string, string> dicStatusCheck = new Dictionary<string, string>();
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                file =Constants.AppSettings.StatusCheckFilePath;
                // getServerMapPathForAsync turns '/' into the system's separator (the '\\' this wrote named no file off Windows)
                xmlDocument.Load(Constants.AppUtil.getServerMapPathForAsync(file.Replace("~", string.Empty)));
                // appLevel is used as an XPath expression relative to the root, so a plain name
                // selects direct children; only the first match is read below.
                XmlNodeList objXMLNodeList = xmlDocument.FirstChild.NextSibling.SelectNodes(appLevel);
                
                    if (objXMLNodeList[0].HasChildNodes)
                    {
                        for (int j = 0; j < objXMLNodeList[0].ChildNodes.Count; j++)
                        {
                                // Text or comment children are added under names such as "#text";
                                // a repeated child name makes Add throw, so child names must be
                                // unique.
                                dicStatusCheck.Add(objXMLNodeList[0].ChildNodes[j].Name, objXMLNodeList[0].ChildNodes[j].InnerText);
                        }
                    }
                
            }
            catch (Exception e)
            {
                throw e;
            }
            return dicStatusCheck;
        }
    }
}
