/*
 * Looks up permit approval rules in an XML file and returns the first rule outcome that applies,
 * as a string whose fields are joined by '#'. One method does all the work. It loads the file
 * named in the settings and walks each group element under the root approval element, then each
 * rule node inside that group, reading the rule number from the rule node's first child. In route
 * mode the vehicle's dimensions and gross weight are compared with rule thresholds; otherwise the
 * permit status or axle weight is matched under the element for the caller's user group. Rules are
 * tried in document order, the first one that returns ends the search, and if none does an empty
 * string comes back.
 */
using System;
using System.Web;
using GenUtil.Util.OO;
using System.Web.Security;
using RoutingGenUtil;
using System.Xml;
using RoutingServiceLayer.Util;
using GenUtil.Util;

namespace RoutingServiceLayer.Util
{
    /// <summary>
    /// Holds no state, and each call reads the rule file again, so edits to the file take effect on
    /// the next call.
    /// </summary>
    public class ODPermitApprovalEdit
    {
        public ODPermitApprovalEdit()
        {
        }

        /// <summary>
        ///Function used to fetch the Permit Approval Rules based on user group or the Selected Route criteria 
        /// </summary>
        public string permitApprovalEditOperation(string userGroup, double height, double width, double length, double grossWeight, double axleWeight, string permitStatus, bool isRoute)
        {
            // These locals start empty, and lengthVal is set only in route mode, so every
            // non-route result built with it has an empty middle field, for example status##edit.
            string heightVal = "";
            string widthVal = "";
            string lengthVal = "";
            string grossweightVal = "";
            string axleweightVal = "";
            string editPartFinal = "";
            string ruleSubStatus = "";
            string finalRuleDescription = "";
            // Set to true only just before it is written out, so that result always ends in True.
            bool finalEditStatus = false;
            string returnFinalXmlContent = "";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                string path = RoutingGenUtil.Settings.PermitApprovalEditXmlPath;
                // Needs a live ASP.NET request, because the configured path is mapped to a disk
                // path through HttpContext.Current.
                xmlDoc.Load(HttpContext.Current.Server.MapPath(path));
                // The leading // finds the approval element anywhere in the document; if there is
                // none, rootNode is null and the loop below throws, and the catch passes that on.
                XmlNode rootNode = xmlDoc.SelectSingleNode("//" + ODOWConstants.permitApprovalNodeNames.PERMITAPPROVAL);
                foreach (XmlNode nodeAppDetails in rootNode.ChildNodes)
                {
                    // In non-route mode the group element's name is compared, upper-cased, with
                    // the user group constants.
                    string key = nodeAppDetails.Name;
                    foreach (XmlNode node in nodeAppDetails)
                    {
                        // Each rule node keeps its rule number in its first child, and most rules
                        // also rely on position: the second child holds the threshold or status to
                        // compare, the fourth holds the result status, and the second-to-last
                        // holds the edit part.
                        string content = node.FirstChild.InnerText;
                        // In route mode the group element's name is ignored, so rules 1 to 4 fire
                        // under any group element, in the order they appear in the file.
                        if (isRoute)
                        {

                            // Rule 1 is the only rule read by element name and parsed as a double,
                            // so its threshold may have decimals; a gross weight of 90000 against
                            // a Value of 80000 returns the Yes text followed by #80000.
                            if (content == "1")
                            {
                                //checking Gross weight
                                grossweightVal = node.SelectSingleNode(ODOWConstants.permitApprovalNodeNames.VALUE).InnerText;
                                // The XPath is relative, so it reads the Value of this rule node.
                                if (grossWeight > Convert.ToDouble(grossweightVal))
                                {
                                    // The status comes from the Yes element and the description
                                    // from the No element of this rule node.
                                    ruleSubStatus = node.SelectSingleNode(ODOWConstants.permitApprovalNodeNames.YES).InnerText;
                                    finalRuleDescription = node.SelectSingleNode(ODOWConstants.permitApprovalNodeNames.NO).InnerText;
                                    returnFinalXmlContent = returnFinalXmlContent + ruleSubStatus + "#" + grossweightVal;
                                    return returnFinalXmlContent;
                                }
                            }

                            else if (content == "2")
                            {
                                //checking length
                                lengthVal = node.FirstChild.NextSibling.InnerText;
                                // Rules 2 to 4 parse the threshold with Convert.ToInt32, so it
                                // must be a whole number or a FormatException is thrown. A length
                                // of 60 against 53 returns the fourth child's text followed by
                                // #53; a length equal to the threshold does not fire.
                                if (length > Convert.ToInt32(lengthVal))
                                {
                                    ruleSubStatus = node.FirstChild.NextSibling.NextSibling.NextSibling.InnerText;
                                    returnFinalXmlContent = returnFinalXmlContent + ruleSubStatus + "#" + lengthVal;
                                    return returnFinalXmlContent;
                                }
                            }

                            else if (content == "3")
                            {
                                //checking height
                                heightVal = node.FirstChild.NextSibling.InnerText;
                                if (height > Convert.ToInt32(heightVal))
                                {
                                    ruleSubStatus = node.FirstChild.NextSibling.NextSibling.NextSibling.InnerText;
                                    returnFinalXmlContent = returnFinalXmlContent + ruleSubStatus + "#" + heightVal;
                                    return returnFinalXmlContent;
                                }
                            }

                            else if (content == "4")
                            {
                                //checking width
                                widthVal = node.FirstChild.NextSibling.InnerText;
                                if (width > Convert.ToInt32(widthVal))
                                {
                                    ruleSubStatus = node.FirstChild.NextSibling.NextSibling.NextSibling.InnerText;
                                    returnFinalXmlContent = returnFinalXmlContent + ruleSubStatus + "#" + widthVal;
                                    return returnFinalXmlContent;
                                }
                                else
                                {
                                    // Only rule 4 has a fallback: when the width is within its
                                    // threshold the search stops here with the edit part and True,
                                    // so route rules after this node in the file are never
                                    // reached.
                                    editPartFinal = node.LastChild.PreviousSibling.InnerText;
                                    finalEditStatus = true;
                                    return returnFinalXmlContent = returnFinalXmlContent + editPartFinal + "#" + finalEditStatus.ToString();
                                }
                            }
                        }
                        else
                        {
                            // Non-route rules apply only when the caller's group, upper-cased,
                            // matches the name of the element being walked. For a clerk, rules 5
                            // and 6 let the search go on when the status does not match, while
                            // rule 7 ends it either way.
                            if (userGroup.ToUpper() == ODOWConstants.PermitApprovalUserGroups.CLERK && nodeAppDetails.Name.ToUpper() == ODOWConstants.PermitApprovalUserGroups.CLERK)
                            {
                                if (content == "5")
                                {
                                    ruleSubStatus = node.FirstChild.NextSibling.InnerText;
                                    // The caller's status is upper-cased and used as a key into
                                    // ODOWConstants.permitstatus, and the mapped value is compared
                                    // with the rule's upper-cased second child.
                                    if (ruleSubStatus.ToUpper() == ODOWConstants.permitstatus[permitStatus.ToUpper()])
                                    {
                                        // On a match the status is taken from the fourth child,
                                        // replacing the compared value held in ruleSubStatus.
                                        ruleSubStatus = node.FirstChild.NextSibling.NextSibling.NextSibling.InnerText;
                                        editPartFinal = node.LastChild.PreviousSibling.InnerText;
                                        return returnFinalXmlContent = returnFinalXmlContent + ruleSubStatus + "#" + lengthVal + "#" + editPartFinal;
                                    }
                                }



                                else if (content == "6")
                                {
                                    ruleSubStatus = node.FirstChild.NextSibling.InnerText;
                                    if (ruleSubStatus.ToUpper() == ODOWConstants.permitstatus[permitStatus.ToUpper()])
                                    {
                                        ruleSubStatus = node.FirstChild.NextSibling.NextSibling.NextSibling.InnerText;
                                        editPartFinal = node.LastChild.PreviousSibling.InnerText;
                                        return returnFinalXmlContent = returnFinalXmlContent + ruleSubStatus + "#" + lengthVal + "#" + editPartFinal;
                                    }
                                }
                                else if (content == "7")
                                {
                                    ruleSubStatus = node.FirstChild.NextSibling.InnerText;
                                    if (ruleSubStatus.ToUpper() == ODOWConstants.permitstatus[permitStatus.ToUpper()])
                                    {
                                        ruleSubStatus = node.FirstChild.NextSibling.NextSibling.NextSibling.InnerText;
                                        editPartFinal = node.LastChild.PreviousSibling.InnerText;
                                        return returnFinalXmlContent = returnFinalXmlContent + ruleSubStatus + "#" + lengthVal + "#" + editPartFinal;
                                    }
                                    else
                                    {
                                        editPartFinal = node.LastChild.PreviousSibling.InnerText;
                                        // A non-match gives two fields, the edit part and an empty
                                        // one after the #, instead of the three a match gives.
                                        return returnFinalXmlContent = returnFinalXmlContent + editPartFinal + "#";
                                    }
                                }
                            }
                            else if (key.ToUpper() == ODOWConstants.PermitApprovalUserGroups.SUPERVISOR && userGroup.ToUpper() == ODOWConstants.PermitApprovalUserGroups.SUPERVISOR)
                            {
                                // Supervisor rules 8 to 10 have no fallback, so a status that does
                                // not match lets the search move on to the next rule node.
                                if (content == "8")
                                {
                                    ruleSubStatus = node.FirstChild.NextSibling.InnerText;
                                    if (ruleSubStatus.ToUpper() == ODOWConstants.permitstatus[permitStatus.ToUpper()])
                                    {
                                        ruleSubStatus = node.FirstChild.NextSibling.NextSibling.NextSibling.InnerText;
                                        editPartFinal = node.LastChild.PreviousSibling.InnerText;
                                        return returnFinalXmlContent = returnFinalXmlContent + ruleSubStatus + "#" + lengthVal + "#" + editPartFinal;
                                    }
                                }
                                else if (content == "9")
                                {
                                    ruleSubStatus = node.FirstChild.NextSibling.InnerText;
                                    if (ruleSubStatus.ToUpper() == ODOWConstants.permitstatus[permitStatus.ToUpper()])
                                    {
                                        ruleSubStatus = node.FirstChild.NextSibling.NextSibling.NextSibling.InnerText;
                                        editPartFinal = node.LastChild.PreviousSibling.InnerText;
                                        return returnFinalXmlContent = returnFinalXmlContent + ruleSubStatus + "#" + lengthVal + "#" + editPartFinal;
                                    }
                                }
                                else if (content == "10")
                                {
                                    ruleSubStatus = node.FirstChild.NextSibling.InnerText;
                                    if (ruleSubStatus.ToUpper() == ODOWConstants.permitstatus[permitStatus.ToUpper()])
                                    {
                                        ruleSubStatus = node.FirstChild.NextSibling.NextSibling.NextSibling.InnerText;
                                        editPartFinal = node.LastChild.PreviousSibling.InnerText;
                                        return returnFinalXmlContent = returnFinalXmlContent + ruleSubStatus + "#" + lengthVal + "#" + editPartFinal;
                                    }
                                }
                            }
                            else if (key.ToUpper() == ODOWConstants.PermitApprovalUserGroups.BRIDGE && userGroup.ToUpper() == ODOWConstants.PermitApprovalUserGroups.BRIDGE)
                            {
                                // Bridge rule 11 matches on status like the other group rules,
                                // while rule 12 compares the axle weight with a whole-number
                                // threshold in the second child.
                                if (content == "11")
                                {
                                    ruleSubStatus = node.FirstChild.NextSibling.InnerText;
                                    if (ruleSubStatus.ToUpper() == ODOWConstants.permitstatus[permitStatus.ToUpper()])
                                    {
                                        ruleSubStatus = node.FirstChild.NextSibling.NextSibling.NextSibling.InnerText;
                                        editPartFinal = node.LastChild.PreviousSibling.InnerText;
                                        return returnFinalXmlContent = returnFinalXmlContent + ruleSubStatus + "#" + lengthVal + "#" + editPartFinal;
                                    }
                                }
                                else if (content == "12")
                                {
                                    ruleSubStatus = node.FirstChild.NextSibling.InnerText;
                                    // An axle weight of 21000 against 20000 returns status##edit,
                                    // while 20000 or less returns edit#, so rule 12 ends the
                                    // search in both cases.
                                    if (axleWeight > Convert.ToInt32(ruleSubStatus))
                                    {
                                        ruleSubStatus = node.FirstChild.NextSibling.NextSibling.NextSibling.InnerText;
                                        editPartFinal = node.LastChild.PreviousSibling.InnerText;
                                        return returnFinalXmlContent = returnFinalXmlContent + ruleSubStatus + "#" + lengthVal + "#" + editPartFinal;
                                    }
                                    else
                                    {
                                        editPartFinal = node.LastChild.PreviousSibling.InnerText;
                                        return returnFinalXmlContent = returnFinalXmlContent + editPartFinal + "#";
                                    }
                                }
                            }
                            //extra logic
                            else if (content == "13")
                            {
                                // Rule 13 is reached only when the caller's group and the
                                // element's name are not both clerk, both supervisor or both
                                // bridge, and it ends the search whether or not the status
                                // matches.
                                ruleSubStatus = node.FirstChild.NextSibling.InnerText;
                                if (ruleSubStatus.ToUpper() == ODOWConstants.permitstatus[permitStatus.ToUpper()])
                                {
                                    ruleSubStatus = node.FirstChild.NextSibling.NextSibling.NextSibling.InnerText;
                                    editPartFinal = node.LastChild.PreviousSibling.InnerText;
                                    return returnFinalXmlContent = returnFinalXmlContent + ruleSubStatus + "#" + lengthVal + "#" + editPartFinal;
                                }
                                else
                                {
                                    editPartFinal = node.LastChild.PreviousSibling.InnerText;
                                    return returnFinalXmlContent = returnFinalXmlContent + editPartFinal + "#";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file, a threshold that does not parse or a
                // missing child node, goes to the caller and is not handled here.
                throw ex;
            }
            // Reached only when no rule returned, so the result is still the empty string it
            // started as.
            return returnFinalXmlContent;
        }
    }
}
