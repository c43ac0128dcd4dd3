/*
 * Looks up a matrix action in a per-module, per-jurisdiction XML file. getMatrixAction builds the
 * file path from the three values the constructor stores and loads that file. It finds the
 * current-supplement entry whose first child equals the present supplement, then the
 * previous-supplement entry inside it whose first child equals the previous one, and returns that
 * entry's second child text.
 */
using System;
using System.Xml;


namespace Utility.Standard.Util.IRP
{
    public class EditParser
    {
        string path;
        string module = "";
        string baseJuris = "";

        public EditParser(string module, string baseJuris, string path)
        {
            this.module = module;
            this.baseJuris = baseJuris;
            this.path = path;
        }


        public string getMatrixAction(string presentSupplement, string previousSupplement)
        {

            string value = "";
            string file = "";
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // For example, module "ABC" with jurisdiction "XY" gives path\XML\ABC_edit_XY.xml.
                // When Constants.IsDemo is set, "demo" replaces the jurisdiction.
                // '/' separators: getServerMapPathForAsync turns them into the system's (the '\\' this wrote named no file off Windows)
                file = path + "/XML/" + module.Trim() + "_edit_" + (Constants.IsDemo?"demo":baseJuris.Trim() )+ ".xml";
                xmlDocument.Load(Constants.AppUtil.getServerMapPathForAsync(file.Replace("~", string.Empty)));
                // The node after the document's first node is taken as the root, so the file must
                // begin with a node such as the XML declaration; the relative name selects only
                // direct children.
                XmlNodeList objXMLNodeList = xmlDocument.FirstChild.NextSibling.SelectNodes(CURRENT_SUPPLEMENT);
                for (int i = 0; i < objXMLNodeList.Count; i++)
                {
                    // The match is exact and case-sensitive, and the first matching pair wins.
                    if (objXMLNodeList[i].FirstChild.InnerText == presentSupplement)
                    {
                        XmlNodeList childNodeList1 = objXMLNodeList[i].SelectNodes(PREVIOUS_SUPPLEMENT);
                        for (int j = 0; j < childNodeList1.Count; j++)
                        {
                            if (childNodeList1[j].FirstChild.InnerText == previousSupplement)
                            {
                                return childNodeList1[j].FirstChild.NextSibling.InnerText;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            // Reached when no pair matches, so callers get an empty string rather than null.
            return value;
        }

        // for XML parsing in getMatrixAction
        private static string CURRENT_SUPPLEMENT = "current-supplement";
        private static string PREVIOUS_SUPPLEMENT = "previous-supplement";
    }
}
