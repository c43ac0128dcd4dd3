/*
 * Reads a site map XML file into a flat list of SiteMapDto entries. xmlToSiteMapDto loads the
 * document, then passes the root's children to one of two recursive walkers, chosen by the
 * application type. Both walkers descend into any node that has children, building a
 * slash-separated parent path from each branch's second attribute. They turn leaves into DTOs by
 * attribute position, not attribute name, and drop leaves whose target is blank. The IRP walker
 * also strips "~" from targets and fills the pop-out URL through GetUrl, which maps a few fixed
 * target names.
 */
using System;
using System.Collections.Generic;

using System.Xml;

using Utility.Standard.Dto.IRP;


namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// All members are static and the class keeps no state between calls. The parent path lives
    /// only in each walker's parameter.
    /// </summary>
    public class XmlDto
    {       


        /// <summary>
        /// This method gets the Site Map information from the file and marshals that data into a
        /// List of SiteMapDtos.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>List<SiteMapDto></returns>
        public static List<SiteMapDto> xmlToSiteMapDto(string fileName, string appType)
        {
            List<SiteMapDto> list = new List<SiteMapDto>();
            SiteMapDto dto = new SiteMapDto();

            XmlDocument doc = new XmlDocument();
            // The reader is disposed once the whole document is loaded, so nothing later depends
            // on the open file.
            using (XmlReader reader = XmlFileUtility.getXmlReader(fileName))
            {
                doc.Load(reader);
            }

            // The root element is taken from the document itself, so a leading declaration or
            // comment does not change which node is read.
            XmlNodeList nodelist = doc.ChildNodes;

            // A root with no children skips both walkers, and the empty list created above is
            // returned.
            if (doc.DocumentElement.HasChildNodes)
            {
                XmlNodeList siteMapNodeList = doc.DocumentElement.ChildNodes;
                // The comparison is exact and case-sensitive, so any other value, including "irp"
                // or null, selects the EntIFTA layout.
                if (appType == "IRP")
                {
                    // Walks start with an empty parent, so top-level leaves get "" and nested
                    // leaves get paths such as "/Clients".
                    list = getIRPDtos(siteMapNodeList, "");
                }
                else
                {
                    list = getEntIFTADtos(siteMapNodeList, "");
                }
            }

            return list;
        }


        /// <summary>
        /// This method gets the List of SiteMapDtos from the valid location on the website.
        /// </summary>
        /// <param name="siteMapNodeList"></param>
        /// <param name="parent"></param>
        /// <returns>List<SiteMapDto></returns>
        public static List<SiteMapDto> getIRPDtos(XmlNodeList siteMapNodeList, string parent)
        {
            List<SiteMapDto> siteMapDtoList = new List<SiteMapDto>();
            for (int i = 0; i < siteMapNodeList.Count; i++)
            {
                // HasChildNodes counts any child node, text included, so an element with inner
                // text is walked as a branch rather than a leaf.
                if (siteMapNodeList[i].HasChildNodes == true)
                {
                    // Appends this branch's second attribute, so that attribute must exist. For
                    // example, parent "" and value "Clients" give "/Clients", which every leaf
                    // below inherits.
                    parent = parent + "/" + siteMapNodeList[i].Attributes[1].Value;
                    siteMapDtoList.AddRange(getIRPDtos(siteMapNodeList[i].ChildNodes, parent));
                    // Removes exactly the suffix added above. In the example, 8 - 7 - 1 = 0, which
                    // leaves "". This lets later siblings see the original parent; without it,
                    // sibling branch names would chain together.
                    parent = parent.Remove(parent.Length - siteMapNodeList[i].Attributes[1].Value.Length - 1);
                }
                else
                {
                    SiteMapDto siteMapGoogleDto = new SiteMapDto();
                    // Only leaves with exactly three or exactly two attributes are kept. Any other
                    // count produces no entry.
                    if (siteMapNodeList[i].Attributes.Count == 3)
                    {
                        // Replace removes every "~" in the value, not just the leading one, and
                        // then trims. For example, "~/Client/Search.aspx" becomes
                        // "/Client/Search.aspx".
                        if (siteMapNodeList[i].Attributes[2].Value.StartsWith("~"))
                        {
                            siteMapGoogleDto.setTarget(siteMapNodeList[i].Attributes[2].Value.Replace("~", "").Trim());
                        }
                        else
                        {
                            siteMapGoogleDto.setTarget(siteMapNodeList[i].Attributes[2].Value);
                        }
                        siteMapGoogleDto.setTextValue(siteMapNodeList[i].Attributes[1].Value);

                        // Uses the cleaned target, so GetUrl sees the value with any "~" already
                        // removed.
                        string _popOutImageUrl = GetUrl(siteMapGoogleDto.getTarget());

                        siteMapGoogleDto.setPopOutImageUrl(_popOutImageUrl);

                        siteMapGoogleDto.setParent(parent);

                        // Blank or whitespace-only targets are dropped, but only after the DTO has
                        // been fully built.
                        if (siteMapGoogleDto.getTarget().Trim() != "")
                        {
                            siteMapDtoList.Add(siteMapGoogleDto);
                        }


                    }
                    else if (siteMapNodeList[i].Attributes.Count == 2)
                    {
                        // The two-attribute layout shifts every index down by one: text comes from
                        // the first attribute and the target from the second.
                        if (siteMapNodeList[i].Attributes[1].Value.StartsWith("~"))
                        {
                            siteMapGoogleDto.setTarget(siteMapNodeList[i].Attributes[1].Value.Replace("~", "").Trim());
                        }
                        else
                        {
                            siteMapGoogleDto.setTarget(siteMapNodeList[i].Attributes[1].Value);
                        }
                        siteMapGoogleDto.setTextValue(siteMapNodeList[i].Attributes[0].Value);

                        string _popOutImageUrl = GetUrl(siteMapGoogleDto.getTarget());

                        siteMapGoogleDto.setPopOutImageUrl(_popOutImageUrl);

                        siteMapGoogleDto.setParent(parent);

                        if (siteMapGoogleDto.getTarget().Trim() != "")
                        {
                            siteMapDtoList.Add(siteMapGoogleDto);
                        }
                    }
                }
            }
            return siteMapDtoList;
        }

        /// <summary>
        /// This method gets the List of SiteMapDtos from the valid location on the website.
        /// </summary>
        /// <param name="siteMapNodeList"></param>
        /// <param name="parent"></param>
        /// <returns>List<SiteMapDto></returns>
        public static List<SiteMapDto> getEntIFTADtos(XmlNodeList siteMapNodeList, string parent)
        {
            // Same walk as getIRPDtos but for a different attribute layout, and "~" is kept in
            // targets. A leaf with fewer than two attributes is skipped.
            List<SiteMapDto> siteMapDtoList = new List<SiteMapDto>();
            for (int i = 0; i < siteMapNodeList.Count; i++)
            {
                if (siteMapNodeList[i].HasChildNodes == true)
                {
                    // Same push, recurse and pop of the parent path as in getIRPDtos, again
                    // reading the branch's second attribute.
                    parent = parent + "/" + siteMapNodeList[i].Attributes[1].Value;
                    siteMapDtoList.AddRange(getEntIFTADtos(siteMapNodeList[i].ChildNodes, parent));
                    parent = parent.Remove(parent.Length - siteMapNodeList[i].Attributes[1].Value.Length - 1);
                }
                else
                {
                    SiteMapDto siteMapGoogleDto = new SiteMapDto();
                    if (siteMapNodeList[i].Attributes.Count < 2)
                    {
                        continue;
                    }
                    // Because of the check above, this branch means exactly two attributes.
                    if (siteMapNodeList[i].Attributes.Count <= 2)
                    {
                        siteMapGoogleDto.setTarget(siteMapNodeList[i].Attributes[1].Value);
                        siteMapGoogleDto.setTextValue(siteMapNodeList[i].Attributes[0].Value);
                    }
                    else
                    {
                        // With three or more attributes, the pop-out URL comes straight from the
                        // first attribute rather than from GetUrl. Any attributes past the third
                        // are ignored.
                        siteMapGoogleDto.setPopOutImageUrl(siteMapNodeList[i].Attributes[0].Value);
                        siteMapGoogleDto.setTarget(siteMapNodeList[i].Attributes[2].Value);
                        siteMapGoogleDto.setTextValue(siteMapNodeList[i].Attributes[1].Value);
                    }
                    siteMapGoogleDto.setParent(parent);

                    // Targets here keep any "~" and are not trimmed before they are stored. Only
                    // the blank test trims.
                    if (siteMapGoogleDto.getTarget().Trim() != "")
                    {
                        siteMapDtoList.Add(siteMapGoogleDto);
                    }
                }
            }
            return siteMapDtoList;
        }
        
        /// <summary>
        /// This method gets the URL for each of the SiteMapDtos.
        /// </summary>
        /// <param name="temp"></param>
        /// <returns>string</returns>
        public static string GetUrl(string temp)
        {
            string data = temp;
            string returnType = "";
            
            // Matching is exact and case-sensitive. Only "MainMenu" yields a URL; the two named
            // targets below return the same empty string as any unlisted value.
            if (temp == "MainMenu")
            {
                returnType = "~/ODOW_Default.aspx";
            }
            else if (temp == "search_client")
            {
                returnType = String.Empty;
            }
            else if (temp == "entclient")
            {
                returnType = String.Empty;
            }

            return returnType;
        }

     
    }
}
