/*
 * Reads a site-map XML file into a flat list of SiteMapDto, one for each qualifying leaf element,
 * each tagged with a slash-joined path of its ancestors' labels. xmlToSiteMapDto loads the
 * document through XmlFileUtility.getXmlReader. It then hands the root's children to getIRPDtos
 * when appType is "IRP" and to getEntIFTADtos otherwise. Both walkers recurse into any node with
 * children: they append "/" plus its second attribute to the parent path before the recursive call
 * and remove it afterwards, so siblings share the same prefix. They differ in which attribute
 * positions hold the target, text and image URL; getIRPDtos derives the image URL through GetUrl.
 * Leaves with a blank target are dropped.
 */
using GenUtil.Util;
using GenUtil.Util.OO;
using System;
using System.Collections.Generic;
using System.Xml;

namespace GenUtil.Dto.OO
{
    public class XmlDto
    {
        /// <summary>
        /// Convert XML to a list of SiteMapDto
        /// </summary>
        /// <param name="fileName">fileName as String</param>
        /// <param name="appType">appType as String</param>
        /// <returns></returns>
        public static List<SiteMapDto> xmlToSiteMapDto(String fileName, String appType)
        {
            // Stays empty, and is returned as such, when the root element has no children.
            List<SiteMapDto> listSiteMapDto = new List<SiteMapDto>();
            SiteMapDto siteMapDto = new SiteMapDto();
            XmlDocument xmlDoc = new XmlDocument();
            // The reader is disposed once Load finishes, and the document is held fully in memory
            // afterwards.
            using (XmlReader xmlReader = XmlFileUtility.getXmlReader(fileName))
            {
                xmlDoc.Load(xmlReader);
            }
            // The root element is taken from the document itself, so a leading declaration or
            // comment does not change which node is read.
            XmlNodeList xmlNodeList = xmlDoc.ChildNodes;
            if (xmlDoc.DocumentElement.HasChildNodes)
            {
                XmlNodeList siteMapNodeList = xmlDoc.DocumentElement.ChildNodes;
                // An exact, case-sensitive match; any other value, null included, takes the
                // getEntIFTADtos path.
                if (appType == "IRP")
                {
                    listSiteMapDto = getIRPDtos(siteMapNodeList, "");
                }
                else
                {
                    listSiteMapDto = getEntIFTADtos(siteMapNodeList, "");
                }
            }

            return listSiteMapDto;
        }

        /// <summary>
        /// Walks one level of site-map nodes, recursing into branches and turning each leaf with
        /// two or three attributes into a SiteMapDto whose parent is the path built so far.
        /// Attributes are read by position, so their order in the XML decides their meaning.
        /// </summary>
        public static List<SiteMapDto> getIRPDtos(XmlNodeList siteMapNodeList, String parent)
        {
            List<SiteMapDto> siteMapDtoList = new List<SiteMapDto>();

            for (int i = 0; i < siteMapNodeList.Count; i++)
            {
                //Check if the node has child nodes
                if (siteMapNodeList[i].HasChildNodes)
                {
                    // A branch must carry at least two attributes, since the second is its path
                    // segment. Example: with parent "" and segment "Admin", the children get
                    // "/Admin", and then Remove(6 - 5 - 1) trims the path back to "" for the next
                    // sibling.
                    parent += "/" + siteMapNodeList[i].Attributes[1].Value;
                    siteMapDtoList.AddRange(getIRPDtos(siteMapNodeList[i].ChildNodes, parent));
                    parent = parent.Remove(parent.Length - siteMapNodeList[i].Attributes[1].Value.Length - 1);
                }
                else
                {
                    SiteMapDto temp = new SiteMapDto();
                    // With three attributes, the first is ignored, the second is the text and the
                    // third is the target. With two, the first is the text and the second is the
                    // target. Any other count yields no entry.
                    if (siteMapNodeList[i].Attributes.Count == 3)
                    {
                        if (siteMapNodeList[i].Attributes[2].Value.StartsWith("~"))
                        {
                            // Replace removes every tilde in the value, not only the leading one,
                            // and then trims. Example: "~/Page.aspx" becomes "/Page.aspx".
                            temp.setTarget(siteMapNodeList[i].Attributes[2].Value.Replace("~", "").Trim());
                        }
                        else
                        {
                            temp.setTarget(siteMapNodeList[i].Attributes[2].Value);
                        }

                        temp.setTextValue(siteMapNodeList[i].Attributes[1].Value);
                        // The image URL is looked up after tilde stripping, so GetUrl sees the
                        // stripped target.
                        String popImageUrl = GetUrl(temp.getTarget());
                        temp.setPopOutImageUrl(popImageUrl);
                        temp.setParent(parent);
                        // Leaves whose target is empty or only whitespace are dropped after being
                        // built.
                        if (temp.getTarget().Trim() != "")
                        {
                            siteMapDtoList.Add(temp);
                        }
                    }
                    else if (siteMapNodeList[i].Attributes.Count == 2)
                    {
                        if (siteMapNodeList[i].Attributes[1].Value.StartsWith("~"))
                        {
                            temp.setTarget(siteMapNodeList[i].Attributes[1].Value.Replace("~", "").Trim());
                        }
                        else
                        {
                            temp.setTarget(siteMapNodeList[i].Attributes[1].Value);
                        }

                        temp.setTextValue(siteMapNodeList[i].Attributes[0].Value);
                        String popImageUrl = GetUrl(temp.getTarget());
                        temp.setPopOutImageUrl(popImageUrl);
                        temp.setParent(parent);
                        if (temp.getTarget().Trim() != "")
                        {
                            siteMapDtoList.Add(temp);
                        }
                    }
                }
            }

            return siteMapDtoList;
        }

        /// <summary>
        /// Uses the same recursion and path handling as getIRPDtos, but with a different attribute
        /// layout and no URL lookup.
        /// </summary>
        public static List<SiteMapDto> getEntIFTADtos(XmlNodeList siteMapNodeList, String parent)
        {
            List<SiteMapDto> siteMapDtoList = new List<SiteMapDto>();

            for (int i = 0; i < siteMapNodeList.Count; i++)
            {
                //Check if the node has child nodes
                if (siteMapNodeList[i].HasChildNodes)
                {
                    parent += "/" + siteMapNodeList[i].Attributes[1].Value;
                    siteMapDtoList.AddRange(getEntIFTADtos(siteMapNodeList[i].ChildNodes, parent));
                    parent = parent.Remove(parent.Length - siteMapNodeList[i].Attributes[1].Value.Length - 1);
                }
                else
                {
                    SiteMapDto temp = new SiteMapDto();
                    // Leaves with fewer than two attributes are skipped.
                    if (siteMapNodeList[i].Attributes.Count < 2)
                    {
                        continue;
                    }
                    // With exactly two attributes, the first is the text and the second is the
                    // target. With three or more, the first is the image URL, the second the text
                    // and the third the target, and any further attributes are ignored.
                    if (siteMapNodeList[i].Attributes.Count <= 2)
                    {
                        temp.setTarget(siteMapNodeList[i].Attributes[1].Value);
                        temp.setTextValue(siteMapNodeList[i].Attributes[0].Value);
                    }
                    else
                    {
                        temp.setPopOutImageUrl(siteMapNodeList[i].Attributes[0].Value);
                        temp.setTarget(siteMapNodeList[i].Attributes[2].Value);
                        temp.setTextValue(siteMapNodeList[i].Attributes[1].Value);
                    }

                    temp.setParent(parent);
                    if (temp.getTarget().Trim() != "")
                    {
                        siteMapDtoList.Add(temp);
                    }
                }
            }

            return siteMapDtoList;
        }

        /// <summary>
        /// Maps a target to an image URL by exact match. "MainMenu" and "DOCUMENT_TRACKING" give
        /// app-relative paths, while "search_client", "entclient" and any other value, null
        /// included, give an empty string.
        /// </summary>
        public static string GetUrl(string temp)
        {
            string url = "";
            if (temp == "MainMenu")
            {
                url = "~/ODOW_Default.aspx";
            }

            else if (temp == "search_client")
            {
                url = String.Empty;
            }

            else if (temp == "entclient")
            {
                url = String.Empty;
            }

            else if (temp == "DOCUMENT_TRACKING")
            {
                url = "~/DocumentTracking/SupplementSearch.aspx";
            }

            return url;
        }
    }
}
