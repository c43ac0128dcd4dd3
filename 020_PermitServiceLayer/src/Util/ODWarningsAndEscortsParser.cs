/*
 * Checks a vehicle's dimensions against rule nodes read from an XML file and builds display
 * strings for warnings, escorts and restrictions. Each public method loads the file named by
 * ODOWSettings.WarningAndEscortsXmlPath and treats each child of the root element as one rule
 * node. For each dimension it reads the node's min and max codes, turns them into numbers through
 * the code-table service and runs a range test. getResultForWarningsAndEscorts and
 * getExtraCommentsOnPermit add one "##"-separated entry for each matching pair of node and
 * dimension, and getWarningAndEscortDetails completes each entry. getRestrictions builds sentences
 * through getRestrictionsDetails and has its own logic for the RearEscorts and FrontEscorts nodes.
 * No state is kept between calls, and every call reloads the file.
 */
using System;
using System.Collections;
using System.Xml;
using System.Linq;
using System.Web;


using GenUtil.Util.OO;
using GenUtil.Dto.OO;
using GenServiceLayer.service;


namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Has no fields, so each method depends only on its arguments, the XML file and the code-table
    /// service, and one instance can serve any number of calls. The public methods return ArrayList
    /// objects, and every item they add is a string.
    /// </summary>
    public class ODWarningsAndEscortsParser
    {
        /// <summary>
        /// Nothing is set up here, because the class keeps no state between calls.
        /// </summary>
        public ODWarningsAndEscortsParser()
        {
        }

        /// <summary>
        /// Returns one string for each pair of rule node and dimension whose range contains the
        /// given value. A dimension passed as 0 is skipped for every node, so callers pass 0 for
        /// any dimension they do not want checked. Nodes are visited in document order. Within a
        /// node the order is height, width, length, weight, front projection, rear projection, and
        /// that fixes the order of the list. If nothing matches, the list is empty.
        /// </summary>
        public ArrayList getResultForWarningsAndEscorts(double height, double width, double length, double grossWeight, double frontProjection, double rearProjection)
        {
            // Entries are appended in the order they are found and are never removed or sorted, so
            // callers can rely on the visiting order described above.
            ArrayList returnArray = new ArrayList();

            // Working buffer for a single entry. It is reset to empty after every Add so that text
            // from one match never leaks into the next entry.
            string warningsAndEscortString = "";

            // Raw code text read from the node's min element before lookup. The same variable is
            // reused by every dimension block and every node, and each block overwrites it before
            // use.
            string minValue;
            string maxValue;

            // Virtual path of the rules file, taken from settings just before loading.
            string tableXmlPath = "";
            // Name of the current rule node. It is used as a step in each absolute XPath query, so
            // it must be a valid element name for the queries to work.
            string nodeName = "";

            // Any failure inside this block reaches the catch below, which passes the same
            // exception on to the caller. Examples are a missing file, a missing element or a
            // table value that is not a number. On failure the caller gets no list at all.
            try
            {

                // A new document is built and the file is parsed again on every call, so edits to
                // the file take effect on the next call without a restart.
                XmlDocument xmlDoc = new XmlDocument();
                tableXmlPath = ODOWSettings.WarningAndEscortsXmlPath;
                // MapPath turns the configured virtual path into a disk path. Because it goes
                // through HttpContext.Current, this method can only run while an ASP.NET request
                // is being handled.
                xmlDoc.Load(HttpContext.Current.Server.MapPath(tableXmlPath));

                // Each child of the root element is treated as one rule node. If the root element
                // named by WARNINGSANDESCORTS is absent, SelectSingleNode returns null and reading
                // ChildNodes throws.
                XmlNodeList getNodeNamesList = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS).ChildNodes;

                // The outer loop runs once per rule node. Each non-zero dimension costs up to two
                // code-table calls per node, so the number of service calls grows with both the
                // node count and the number of dimensions supplied.
                foreach (XmlNode rootName in getNodeNamesList)
                {
                    XmlNodeList elements = rootName.ChildNodes;
                    // Only the node's name is used from here on, and every value is re-read
                    // through an absolute path built from it. If two siblings share a name,
                    // SelectSingleNode returns the first match, so the second node is evaluated
                    // with the first node's values.
                    nodeName = rootName.Name;

                    // All bounds start at 0 for each node, and 0 means the bound is not set. A
                    // bound whose code-table value is 0 is therefore treated exactly like an empty
                    // element.
                    double minHeightValue = 0;
                    double maxHeightValue = 0;

                    double minWidthValue = 0;
                    double maxWidthValue = 0;

                    double minLengthValue = 0;
                    double maxLengthValue = 0;

                    double minWeightValue = 0;
                    double maxWeightValue = 0;

                    double minFrontProjectionValue = 0;
                    double maxFrontProjectionValue = 0;

                    double minRearProjectionValue = 0;
                    double maxRearProjectionValue = 0;

                    // One flag per dimension, reset for each node. A flag becomes true only when
                    // the value falls inside this node's range for that dimension.
                    bool isHeightInLimitFlag = false;
                    bool isWidthInLimitFlag = false;

                    bool isLengthInLimitFlag = false;

                    bool isWeightInLimitFlag = false;

                    bool isFrontProjectInLimitFlag = false;

                    bool isRearProjectInLimitFlag = false;

                    // Height is tested only when the caller supplied it. With height 0 no XML
                    // reads or code-table lookups happen for the height elements, so a node may
                    // lack them.
                    if (height != 0)
                    {
                        // Once height is non-zero, every node must contain the MINHEIGHT element;
                        // if it is missing, SelectSingleNode returns null and InnerText throws.
                        // InnerText is not trimmed here, so whitespace-only text is not equal to
                        // "" and goes on to the lookup.
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINHEIGHT).InnerText;

                        // An empty element leaves the bound at 0, which the range test below reads
                        // as no minimum.
                        if (minValue != "")
                        {
                            minHeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", minValue).getTableE().Trim());
                        }

                        // The max is read independently of the min, so a node may set either
                        // bound, both bounds or neither.
                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXHEIGHT).InnerText;

                        // An empty max element leaves maxHeightValue at 0, so only the min, if
                        // any, limits the range.
                        if (maxValue != "")
                        {
                            maxHeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", maxValue).getTableE().Trim());
                        }

                        // Three cases cover the bounds: both set gives an inclusive range, only
                        // min gives a lower bound and only max gives an upper bound. With both 0
                        // no branch matches, so height never counts as in range for that node.
                        // Example: min 13.5, max 15 and height 14 take this branch and match.
                        // Height 15 also matches, because both ends are inclusive.
                        if (minHeightValue != 0 && maxHeightValue != 0)
                        {
                            // Both comparisons are inclusive, so a value equal to either bound is
                            // inside the range.
                            if (height >= minHeightValue && height <= maxHeightValue)
                            {
                                isHeightInLimitFlag = true;
                            }
                        }
                        else if (minHeightValue != 0 && maxHeightValue == 0)
                        {
                            // Example: min 16 with no max and height 17 matches here; height 15.9
                            // does not.
                            if (height >= minHeightValue)
                            {
                                isHeightInLimitFlag = true;
                            }
                        }
                        else if (minHeightValue == 0 && maxHeightValue != 0)
                        {
                            // Example: only max 12 is set and height 11 matches. Every positive
                            // height up to the max counts, because there is no lower limit.
                            if (height <= maxHeightValue)
                            {
                                isHeightInLimitFlag = true;
                            }
                        }

                        // A match produces a complete entry at once. A node that matches several
                        // dimensions therefore yields several entries, each repeating the same
                        // node details.
                        if (isHeightInLimitFlag == true)
                        {
                            // Builds "label:value##" pieces. A bound of 0 prints as "Not
                            // Specified" because its ToString is "0". Example: height 14, min 13.5
                            // and max 15 give "For Input Height:14##Min Height:13.5##Max
                            // Height:15##" before the node details are added. Numbers are
                            // formatted with the current culture, so the decimal separator depends
                            // on the server settings.
                            warningsAndEscortString = warningsAndEscortString + "For Input Height:" + height.ToString() + "##Min Height:" + (minHeightValue.ToString() != "0" ? minHeightValue.ToString() : "Not Specified") + "##Max Height:" + (maxHeightValue.ToString() != "0" ? maxHeightValue.ToString() : "Not Specified") + "##";
                            // getWarningAndEscortDetails returns the buffer with the node's
                            // escort, flag, light and comment fields appended. It has to run after
                            // the bound text so that the fields follow the bounds in the entry.
                            warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                            // The finished entry is stored; the list holds the string, and the
                            // buffer is then free for reuse.
                            returnArray.Add(warningsAndEscortString);
                            // Reset before the next dimension; without it the next entry would
                            // start with this entry's text.
                            warningsAndEscortString = "";
                        }
                    }

                    // Width goes through the same steps as height. Example: min 8.5, max 12 and
                    // width 10 give an entry starting "For Input Width:10##Min Width:8.5##Max
                    // Width:12##".
                    if (width != 0)
                    {
                        // Like MINHEIGHT, the MINWIDTH element must exist in every node whenever
                        // width is non-zero.
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINWIDTH).InnerText;

                        if (minValue != "")
                        {
                            // Width codes are resolved in the "LIMWDT" code table, and parsing
                            // follows the same rules as for height.
                            minWidthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWDT", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXWIDTH).InnerText;

                        if (maxValue != "")
                        {
                            // The same "LIMWDT" table serves both the min and the max code, so
                            // both bounds are on the same scale.
                            maxWidthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWDT", maxValue).getTableE().Trim());
                        }

                        // Example: only max 8.5 is set and width 8.5 matches, because the upper
                        // bound is inclusive; width 8.6 does not.
                        if (minWidthValue != 0 && maxWidthValue != 0)
                        {
                            if (width >= minWidthValue && width <= maxWidthValue)
                            {
                                isWidthInLimitFlag = true;
                            }
                        }
                        else if (minWidthValue != 0 && maxWidthValue == 0)
                        {
                            if (width >= minWidthValue)
                            {
                                isWidthInLimitFlag = true;
                            }
                        }
                        else if (minWidthValue == 0 && maxWidthValue != 0)
                        {
                            if (width <= maxWidthValue)
                            {
                                isWidthInLimitFlag = true;
                            }
                        }

                        // Width entries are built and stored independently of any height entry
                        // already added for this node.
                        if (isWidthInLimitFlag == true)
                        {
                            // Example: width 10 with no min and max 12 gives "For Input
                            // Width:10##Min Width:Not Specified##Max Width:12##".
                            warningsAndEscortString = warningsAndEscortString + "For Input Width:" + width.ToString() + "##Min Width:" + (minWidthValue.ToString() != "0" ? minWidthValue.ToString() : "Not Specified") + "##Max Width:" + (maxWidthValue.ToString() != "0" ? maxWidthValue.ToString() : "Not Specified") + "##";
                            warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                            returnArray.Add(warningsAndEscortString);
                            warningsAndEscortString = "";
                        }
                    }

                    // Length follows the same pattern, with its own elements and table.
                    if (length != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINLENGTH).InnerText;

                        if (minValue != "")
                        {
                            // Length codes are resolved in the "LIMLEN" code table.
                            minLengthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMLEN", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXLENGTH).InnerText;

                        if (maxValue != "")
                        {
                            maxLengthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMLEN", maxValue).getTableE().Trim());
                        }

                        // Example: min 75, max 100 and length 100 match; length 100.01 falls
                        // outside the range.
                        if (minLengthValue != 0 && maxLengthValue != 0)
                        {
                            if (length >= minLengthValue && length <= maxLengthValue)
                            {
                                isLengthInLimitFlag = true;
                            }
                        }
                        else if (minLengthValue != 0 && maxLengthValue == 0)
                        {
                            // Example: only min 75 is set and length 80 matches here. The entry
                            // then shows "Max Length:Not Specified".
                            if (length >= minLengthValue)
                            {
                                isLengthInLimitFlag = true;
                            }
                        }
                        else if (minLengthValue == 0 && maxLengthValue != 0)
                        {
                            if (length <= maxLengthValue)
                            {
                                isLengthInLimitFlag = true;
                            }
                        }

                        if (isLengthInLimitFlag == true)
                        {
                            // The label is "Length", and the value is printed exactly as the
                            // caller passed it.
                            warningsAndEscortString = warningsAndEscortString + "For Input Length:" + length.ToString() + "##Min Length:" + (minLengthValue.ToString() != "0" ? minLengthValue.ToString() : "Not Specified") + "##Max Length:" + (maxLengthValue.ToString() != "0" ? maxLengthValue.ToString() : "Not Specified") + "##";
                            warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                            returnArray.Add(warningsAndEscortString);
                            warningsAndEscortString = "";
                        }
                    }

                    // The grossWeight argument is the value compared here, and the entry labels it
                    // "Weight".
                    if (grossWeight != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINWEIGHT).InnerText;

                        if (minValue != "")
                        {
                            // Weight codes are resolved in the "LIMWGT" code table.
                            minWeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWGT", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXWEIGHT).InnerText;

                        if (maxValue != "")
                        {
                            maxWeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWGT", maxValue).getTableE().Trim());
                        }

                        // Example: min 80000, max 120000 and weight 120000 match, because the
                        // upper end is inclusive; 120000.5 does not.
                        if (minWeightValue != 0 && maxWeightValue != 0)
                        {
                            // Both bounds must be non-zero to reach this range check; a single
                            // bound uses one of the branches below.
                            if (grossWeight >= minWeightValue && grossWeight <= maxWeightValue)
                            {
                                isWeightInLimitFlag = true;
                            }
                        }
                        else if (minWeightValue != 0 && maxWeightValue == 0)
                        {
                            if (grossWeight >= minWeightValue)
                            {
                                isWeightInLimitFlag = true;
                            }
                        }
                        else if (minWeightValue == 0 && maxWeightValue != 0)
                        {
                            // Example: only max 90000 is set, and any positive weight up to 90000
                            // counts.
                            if (grossWeight <= maxWeightValue)
                            {
                                isWeightInLimitFlag = true;
                            }
                        }

                        if (isWeightInLimitFlag == true)
                        {
                            // Example: weight 95000, min 80000 and no max give "For Input
                            // Weight:95000##Min Weight:80000##Max Weight:Not Specified##".
                            warningsAndEscortString = warningsAndEscortString + "For Input Weight:" + grossWeight.ToString() + "##Min Weight:" + (minWeightValue.ToString() != "0" ? minWeightValue.ToString() : "Not Specified") + "##Max Weight:" + (maxWeightValue.ToString() != "0" ? maxWeightValue.ToString() : "Not Specified") + "##";
                            warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                            returnArray.Add(warningsAndEscortString);
                            warningsAndEscortString = "";
                        }
                    }

                    // Front projection is checked only when non-zero, using the MINFRONTPROJECTION
                    // and MAXFRONTPROJECTION elements.
                    if (frontProjection != 0)
                    {
                        // A node that lacks these elements is fine only while callers pass 0 for
                        // frontProjection.
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINFRONTPROJECTION).InnerText;
                        if (minValue != "")
                        {
                            // Front projection codes are resolved in the "LIMFPJ" code table.
                            minFrontProjectionValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFPJ", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXFRONTPROJECTION).InnerText;

                        if (maxValue != "")
                        {
                            maxFrontProjectionValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFPJ", maxValue).getTableE().Trim());
                        }

                        // The same three-case rule applies: both bounds, min only, or max only.
                        // With no bounds this dimension never matches.
                        if (minFrontProjectionValue != 0 && maxFrontProjectionValue != 0)
                        {
                            if (frontProjection >= minFrontProjectionValue && frontProjection <= maxFrontProjectionValue)
                            {
                                isFrontProjectInLimitFlag = true;
                            }
                        }
                        else if (minFrontProjectionValue != 0 && maxFrontProjectionValue == 0)
                        {
                            if (frontProjection >= minFrontProjectionValue)
                            {
                                isFrontProjectInLimitFlag = true;
                            }
                        }
                        else if (minFrontProjectionValue == 0 && maxFrontProjectionValue != 0)
                        {
                            if (frontProjection <= maxFrontProjectionValue)
                            {
                                isFrontProjectInLimitFlag = true;
                            }
                        }

                        if (isFrontProjectInLimitFlag == true)
                        {
                            // The entry has the same layout as the other dimensions and ends with
                            // "##" before the node details are appended.
                            warningsAndEscortString = warningsAndEscortString + "For Input Front Projection:" + frontProjection.ToString() + "##Min Front Projection:" + (minFrontProjectionValue.ToString() != "0" ? minFrontProjectionValue.ToString() : "Not Specified") + "##Max front Projection:" + (maxFrontProjectionValue.ToString() != "0" ? maxFrontProjectionValue.ToString() : "Not Specified") + "##";
                            warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                            returnArray.Add(warningsAndEscortString);
                            warningsAndEscortString = "";
                        }
                    }

                    // Rear projection is the last dimension tested for each node.
                    if (rearProjection != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINREARPROJECTION).InnerText;

                        if (minValue != "")
                        {
                            // Rear projection codes are resolved in the "LIMRPJ" code table.
                            minRearProjectionValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMRPJ", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXREARPROJECTION).InnerText;

                        if (maxValue != "")
                        {
                            maxRearProjectionValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMRPJ", maxValue).getTableE().Trim());
                        }

                        // Example: min 4, max 10 and rear projection 4 match at the lower edge,
                        // because the range is inclusive.
                        if (minRearProjectionValue != 0 && maxRearProjectionValue != 0)
                        {
                            if (rearProjection >= minRearProjectionValue && rearProjection <= maxRearProjectionValue)
                            {
                                isRearProjectInLimitFlag = true;
                            }
                        }
                        else if (minRearProjectionValue != 0 && maxRearProjectionValue == 0)
                        {
                            if (rearProjection >= minRearProjectionValue)
                            {
                                isRearProjectInLimitFlag = true;
                            }
                        }
                        else if (minRearProjectionValue == 0 && maxRearProjectionValue != 0)
                        {
                            // Example: only max 10 is set and a rear projection of 9.5 matches.
                            if (rearProjection <= maxRearProjectionValue)
                            {
                                isRearProjectInLimitFlag = true;
                            }
                        }

                        if (isRearProjectInLimitFlag == true)
                        {
                            // After this entry the loop moves on to the next child of the root
                            // element.
                            warningsAndEscortString = warningsAndEscortString + "For Input Rear Projection:" + rearProjection.ToString() + "##Min Rear Projection:" + (minRearProjectionValue.ToString() != "0" ? minRearProjectionValue.ToString() : "Not Specified") + "##Max Rear Projection:" + (maxRearProjectionValue.ToString() != "0" ? maxRearProjectionValue.ToString() : "Not Specified") + "##";
                            warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                            returnArray.Add(warningsAndEscortString);
                            warningsAndEscortString = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Passes the caught exception on to the caller. The list built so far is dropped,
                // so a partial result is never returned.
                throw ex;
            }

            // This line is reached only when every node was processed without error.
            return returnArray;

        }


        /// <summary>
        /// Appends the detail fields of the named node to returnString and returns the result.
        /// Strings cannot be changed in place, so callers must use the returned value. All eight
        /// child elements, ESCORTS4LANE through COMMENTS, must exist in the node. Each value is
        /// trimmed, and the text ends with the comments, with no trailing "##".
        /// </summary>
        public string getWarningAndEscortDetails(XmlDocument doc, string nodeName, string returnString)
        {
            // All eight reads use absolute paths built from nodeName. If a name is duplicated, the
            // first sibling's details are used, just as in the range tests.
            string f4LaneEscort = doc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.ESCORTS4LANE).InnerText.Trim();
            string f2LaneEscort = doc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.ESCORTS2LANE).InnerText.Trim();
            // The 2-lane width condition is copied into the entry as free text, with only trimming
            // applied.
            string f2LaneWidthCondition = doc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.LANE2WIDTHCONDITION).InnerText.Trim();
            // The flag, light and amber/strobe values are read as text here and turned into Yes/No
            // below.
            string flagSigns = doc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.FLAGSSIGNS).InnerText.Trim();
            string lights = doc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.LIGHTS).InnerText.Trim();
            string amberOrStrobaForFront = doc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.AMBERORSTROBEFORFRONT).InnerText.Trim();
            string amberOrStrobaForRear = doc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.AMBERORSTROBEFORREAR).InnerText.Trim();
            string comments = doc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.COMMENTS).InnerText.Trim();
            
            // Example: escort values "1" and "2" append "4 Lane Escorts:1##2 Lane Escorts:2##".
            returnString = returnString + "4 Lane Escorts:" + f4LaneEscort + "##2 Lane Escorts:" + f2LaneEscort + "##";
            // Each field is followed by "##", so the pieces of an entry can be told apart.
            returnString = returnString + "Width condition for 2 Lane:" + f2LaneWidthCondition + "##";

            // Only an exact, case-sensitive "Y" after trimming gives Yes. "y", "Yes", an empty
            // value or anything else gives No. The same rule holds for the three flags below.
            if (flagSigns == "Y")
            {
                returnString = returnString + "Flags/Signs Required:Yes##";
            }
            else
            {
                returnString = returnString + "Flags/Signs Required:No##";
            }

            // Lights follows the same exact-"Y" rule.
            if (lights == "Y")
            {
                returnString = returnString + "Lights Required:Yes##";
            }
            else
            {
                returnString = returnString + "Lights Required:No##";
            }

            // A value of "Y" here gives Yes for using an amber or strobe light instead of a front
            // escort.
            if (amberOrStrobaForFront == "Y")
            {
                returnString = returnString + "Use of Amber/Strobe Light in lieu of Front Escort Permitted:Yes##";
            }
            else
            {
                returnString = returnString + "Use of Amber/Strobe Light in lieu of Front Escort Permitted:No##";
            }

            // A value of "Y" here gives Yes for using an amber or strobe light instead of a rear
            // escort.
            if (amberOrStrobaForRear == "Y")
            {
                returnString = returnString + "Use of Amber/Strobe Light in lieu of Rear Escort Permitted:Yes##";
            }
            else
            {
                returnString = returnString + "Use of Amber/Strobe Light in lieu of Rear Escort Permitted:No##";
            }

            // The comments close the entry. An empty comments element leaves the entry ending in
            // "Comments:".
            returnString = returnString + "Comments:" + comments;

            // The returned text is the caller's prefix followed by the eight fields, in the order
            // they are appended above.
            return returnString;
        }

        #region Method for Extra Comments start

        /// <summary>
        /// Uses the same matching and entry layout as getResultForWarningsAndEscorts, but takes its
        /// values from the two DTOs. It checks ten dimensions: the permit's height, width, length
        /// and gross weight, then front and rear overhang, front and rear deck used, and front and
        /// rear deck not used from the load-dimension DTO. Each matching pair of node and dimension
        /// adds one entry with the node details. Unlike the other method, it discards exceptions.
        /// </summary>
        public ArrayList getExtraCommentsOnPermit(ODPermitDto odPermitDto, McsPermitOdowLoadDimDto odLoadDimensionDto)
        {
            // Entries accumulate here in visiting order; after a failure the entries added so far
            // are kept.
            ArrayList returnArray = new ArrayList();

            string warningsAndEscortString = "";

            string minValue;
            string maxValue;

            // The values are read before the try, so a null DTO throws NullReferenceException to
            // the caller, while later failures are caught below.
            double height = odPermitDto.getHeight();
            double width = odPermitDto.getWidth();
            double length = odPermitDto.getLength();
            double grossWeight = odPermitDto.getGrossWGT();
            // A zero from any getter turns that dimension off for every node, just as a 0 argument
            // does in the other method.
            double frontOverHang = odLoadDimensionDto.getFNTOverhang();
            double rearOverHang = odLoadDimensionDto.getRAROverhang();
            double frontDeckUsed = odLoadDimensionDto.getFNTDeckUsed();
            double frontDeckNotUsed = odLoadDimensionDto.getFNTDeckNotUsed();
            double rearDeckUsed = odLoadDimensionDto.getRARDeckUsed();
            double rearDeckNotUsed = odLoadDimensionDto.getRARDeckNotUsed();

            string tableXmlPath = "";
            string nodeName = "";

            // Any exception from loading, XPath reads, lookups or parsing ends the loop and goes
            // to the empty catch below. The method then returns normally with what it had.
            try
            {

                // The file is reloaded on each call, and mapping the path again needs a current
                // request.
                XmlDocument xmlDoc = new XmlDocument();
                tableXmlPath = ODOWSettings.WarningAndEscortsXmlPath;
                xmlDoc.Load(HttpContext.Current.Server.MapPath(tableXmlPath));

                // Every child of the root is processed, including the RearEscorts and FrontEscorts
                // nodes that getRestrictions handles separately.
                XmlNodeList getNodeNamesList = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS).ChildNodes;

                // Each pass evaluates one node against all ten dimensions in a fixed order, and
                // that order sets the list order.
                foreach (XmlNode rootName in getNodeNamesList)
                {
                    XmlNodeList elements = rootName.ChildNodes;
                    // Values are later fetched by absolute path from this name, so duplicate
                    // sibling names resolve to the first node.
                    nodeName = rootName.Name;

                    // Every bound pair starts at 0 (unset) for each node, so one node's bounds
                    // never carry over to the next.
                    double minHeightValue = 0;
                    double maxHeightValue = 0;

                    double minWidthValue = 0;
                    double maxWidthValue = 0;

                    double minLengthValue = 0;
                    double maxLengthValue = 0;

                    double minWeightValue = 0;
                    double maxWeightValue = 0;

                    // The overhang and deck bound pairs follow the same rule: 0 means no bound on
                    // that side.
                    double minfrontOverHangValue = 0;
                    double maxFrontOverHangValue = 0;

                    double minRearOverHangValue = 0;
                    double maxRearOverHangValue = 0;

                    double minFrontDeckUsedValue = 0;
                    double maxFrontDeckUsedValue = 0;

                    double minFrontDeckNotUsedValue = 0;
                    double maxFrontDeckNotUsedValue = 0;

                    double minRearDeckUsedValue = 0;
                    double maxRearDeckUsedValue = 0;

                    double minRearDeckNotUsedValue = 0;
                    double maxRearDeckNotUsedValue = 0;

                    // These flags are reset for each node and set only by their own dimension's
                    // range test.
                    bool isHeightInLimitFlag = false;
                    bool isWidthInLimitFlag = false;

                    bool isLengthInLimitFlag = false;

                    bool isWeightInLimitFlag = false;

                    bool isFrontOverHangInLimitFlag = false;

                    bool isRearOverHangInLimitFlag = false;

                    bool isFrontDeckUsedInLimitFlag = false;

                    bool isFrontDeckNotUsedInLimitFlag = false;

                    bool isRearDeckUsedInLimitFlag = false;

                    bool isRearDeckNotUsedInLimitFlag = false;

                    // Height uses the same lookup in "LIMHGT" and the same three-case range rule
                    // as in getResultForWarningsAndEscorts, with the value taken from the permit
                    // DTO.
                    if (height != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINHEIGHT).InnerText;

                        if (minValue != "")
                        {
                            // A table value that is not a number throws here, and the empty catch
                            // then ends the whole loop.
                            minHeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXHEIGHT).InnerText;

                        if (maxValue != "")
                        {
                            maxHeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", maxValue).getTableE().Trim());
                        }

                        if (minHeightValue != 0 && maxHeightValue != 0)
                        {
                            if (height >= minHeightValue && height <= maxHeightValue)
                            {
                                isHeightInLimitFlag = true;
                            }
                        }
                        else if (minHeightValue != 0 && maxHeightValue == 0)
                        {
                            if (height >= minHeightValue)
                            {
                                isHeightInLimitFlag = true;
                            }
                        }
                        else if (minHeightValue == 0 && maxHeightValue != 0)
                        {
                            if (height <= maxHeightValue)
                            {
                                isHeightInLimitFlag = true;
                            }
                        }

                        if (isHeightInLimitFlag == true)
                        {
                            // The entry text matches the layout of the other method, so both lists
                            // can be shown the same way.
                            warningsAndEscortString = warningsAndEscortString + "For Input Height:" + height.ToString() + "##Min Height:" + (minHeightValue.ToString() != "0" ? minHeightValue.ToString() : "Not Specified") + "##Max Height:" + (maxHeightValue.ToString() != "0" ? maxHeightValue.ToString() : "Not Specified") + "##";
                            warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                            returnArray.Add(warningsAndEscortString);
                            warningsAndEscortString = "";
                        }
                    }

                    // Width bounds come from "LIMWDT", and a width of 0 on the permit skips this
                    // block for every node.
                    if (width != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINWIDTH).InnerText;

                        if (minValue != "")
                        {
                            // Example: min 8.5, max 12 and permit width 9 match, giving an entry
                            // that starts "For Input Width:9##Min Width:8.5##Max Width:12##".
                            minWidthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWDT", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXWIDTH).InnerText;

                        if (maxValue != "")
                        {
                            maxWidthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWDT", maxValue).getTableE().Trim());
                        }

                        if (minWidthValue != 0 && maxWidthValue != 0)
                        {
                            if (width >= minWidthValue && width <= maxWidthValue)
                            {
                                isWidthInLimitFlag = true;
                            }
                        }
                        else if (minWidthValue != 0 && maxWidthValue == 0)
                        {
                            if (width >= minWidthValue)
                            {
                                isWidthInLimitFlag = true;
                            }
                        }
                        else if (minWidthValue == 0 && maxWidthValue != 0)
                        {
                            if (width <= maxWidthValue)
                            {
                                isWidthInLimitFlag = true;
                            }
                        }

                        if (isWidthInLimitFlag == true)
                        {
                            // As before, a bound of 0 prints as "Not Specified".
                            warningsAndEscortString = warningsAndEscortString + "For Input Width:" + width.ToString() + "##Min Width:" + (minWidthValue.ToString() != "0" ? minWidthValue.ToString() : "Not Specified") + "##Max Width:" + (maxWidthValue.ToString() != "0" ? maxWidthValue.ToString() : "Not Specified") + "##";
                            warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                            returnArray.Add(warningsAndEscortString);
                            warningsAndEscortString = "";
                        }
                    }

                    // Length bounds come from "LIMLEN".
                    if (length != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINLENGTH).InnerText;

                        if (minValue != "")
                        {
                            minLengthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMLEN", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXLENGTH).InnerText;

                        if (maxValue != "")
                        {
                            maxLengthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMLEN", maxValue).getTableE().Trim());
                        }

                        if (minLengthValue != 0 && maxLengthValue != 0)
                        {
                            if (length >= minLengthValue && length <= maxLengthValue)
                            {
                                isLengthInLimitFlag = true;
                            }
                        }
                        else if (minLengthValue != 0 && maxLengthValue == 0)
                        {
                            // Example: only min 75 is set and permit length 90 matches here.
                            if (length >= minLengthValue)
                            {
                                isLengthInLimitFlag = true;
                            }
                        }
                        else if (minLengthValue == 0 && maxLengthValue != 0)
                        {
                            if (length <= maxLengthValue)
                            {
                                isLengthInLimitFlag = true;
                            }
                        }

                        if (isLengthInLimitFlag == true)
                        {
                            warningsAndEscortString = warningsAndEscortString + "For Input Length:" + length.ToString() + "##Min Length:" + (minLengthValue.ToString() != "0" ? minLengthValue.ToString() : "Not Specified") + "##Max Length:" + (maxLengthValue.ToString() != "0" ? maxLengthValue.ToString() : "Not Specified") + "##";
                            warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                            returnArray.Add(warningsAndEscortString);
                            warningsAndEscortString = "";
                        }
                    }

                    // Gross weight bounds come from "LIMWGT", and the entry labels the value
                    // "Weight".
                    if (grossWeight != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINWEIGHT).InnerText;

                        if (minValue != "")
                        {
                            minWeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWGT", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXWEIGHT).InnerText;

                        if (maxValue != "")
                        {
                            maxWeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWGT", maxValue).getTableE().Trim());
                        }

                        if (minWeightValue != 0 && maxWeightValue != 0)
                        {
                            if (grossWeight >= minWeightValue && grossWeight <= maxWeightValue)
                            {
                                isWeightInLimitFlag = true;
                            }
                        }
                        else if (minWeightValue != 0 && maxWeightValue == 0)
                        {
                            if (grossWeight >= minWeightValue)
                            {
                                isWeightInLimitFlag = true;
                            }
                        }
                        else if (minWeightValue == 0 && maxWeightValue != 0)
                        {
                            if (grossWeight <= maxWeightValue)
                            {
                                isWeightInLimitFlag = true;
                            }
                        }

                        if (isWeightInLimitFlag == true)
                        {
                            // Example: gross weight 100000, min 80000 and max 120000 give "For
                            // Input Weight:100000##Min Weight:80000##Max Weight:120000##" plus the
                            // node details.
                            warningsAndEscortString = warningsAndEscortString + "For Input Weight:" + grossWeight.ToString() + "##Min Weight:" + (minWeightValue.ToString() != "0" ? minWeightValue.ToString() : "Not Specified") + "##Max Weight:" + (maxWeightValue.ToString() != "0" ? maxWeightValue.ToString() : "Not Specified") + "##";
                            warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                            returnArray.Add(warningsAndEscortString);
                            warningsAndEscortString = "";
                        }
                    }

                    // Front overhang is tested against the MINFRONTOVERHANG and MAXFRONTOVERHANG
                    // elements, which must exist in each node whenever the overhang is non-zero.
                    if (frontOverHang != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINFRONTOVERHANG).InnerText;
                        if (minValue != "")
                        {
                            // Front overhang codes are resolved in the "LIMFOH" code table.
                            minfrontOverHangValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFOH", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXFRONTOVERHANG).InnerText;

                        if (maxValue != "")
                        {
                            maxFrontOverHangValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFOH", maxValue).getTableE().Trim());
                        }

                        // Example: min 4 with no max and front overhang 5 fall through to the
                        // min-only branch and match.
                        if (minfrontOverHangValue != 0 && maxFrontOverHangValue != 0)
                        {
                            if (frontOverHang >= minfrontOverHangValue && frontOverHang <= maxFrontOverHangValue)
                            {
                                isFrontOverHangInLimitFlag = true;
                            }
                        }
                        else if (minfrontOverHangValue != 0 && maxFrontOverHangValue == 0)
                        {
                            if (frontOverHang >= minfrontOverHangValue)
                            {
                                isFrontOverHangInLimitFlag = true;
                            }
                        }
                        else if (minfrontOverHangValue == 0 && maxFrontOverHangValue != 0)
                        {
                            if (frontOverHang <= maxFrontOverHangValue)
                            {
                                isFrontOverHangInLimitFlag = true;
                            }
                        }

                        if (isFrontOverHangInLimitFlag == true)
                        {
                            // The entry is labelled "Front OverHang" and otherwise has the same
                            // layout as the other dimensions.
                            warningsAndEscortString = warningsAndEscortString + "For Input Front OverHang:" + frontOverHang.ToString() + "##Min Front OverHang:" + (minfrontOverHangValue.ToString() != "0" ? minfrontOverHangValue.ToString() : "Not Specified") + "##Max front OverHang:" + (maxFrontOverHangValue.ToString() != "0" ? maxFrontOverHangValue.ToString() : "Not Specified") + "##";
                            warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                            returnArray.Add(warningsAndEscortString);
                            warningsAndEscortString = "";
                        }
                    }
                        // This block and every block down to the end of the loop body run for each
                        // node, like the blocks above; the deeper indentation does not change the
                        // nesting.
                        if (rearOverHang != 0)
                        {
                            minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINREAROVERHANG).InnerText;

                            if (minValue != "")
                            {
                                // Rear overhang codes are resolved in the "LIMROH" code table.
                                minRearOverHangValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMROH", minValue).getTableE().Trim());
                            }

                            maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXREAROVERHANG).InnerText;

                            if (maxValue != "")
                            {
                                maxRearOverHangValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMROH", maxValue).getTableE().Trim());
                            }

                            // Example: min 4, max 10 and rear overhang 12 miss, so no entry is
                            // added for this dimension.
                            if (minRearOverHangValue != 0 && maxRearOverHangValue != 0)
                            {
                                if (rearOverHang >= minRearOverHangValue && rearOverHang <= maxRearOverHangValue)
                                {
                                    isRearOverHangInLimitFlag = true;
                                }
                            }
                            else if (minRearOverHangValue != 0 && maxRearOverHangValue == 0)
                            {
                                if (rearOverHang >= minRearOverHangValue)
                                {
                                    isRearOverHangInLimitFlag = true;
                                }
                            }
                            else if (minRearOverHangValue == 0 && maxRearOverHangValue != 0)
                            {
                                if (rearOverHang <= maxRearOverHangValue)
                                {
                                    isRearOverHangInLimitFlag = true;
                                }
                            }

                            if (isRearOverHangInLimitFlag == true)
                            {
                                // The entry is labelled "Rear OverHang".
                                warningsAndEscortString = warningsAndEscortString + "For Input Rear OverHang:" + rearOverHang.ToString() + "##Min Rear OverHang:" + (minRearOverHangValue.ToString() != "0" ? minRearOverHangValue.ToString() : "Not Specified") + "##Max Rear OverHang:" + (maxRearOverHangValue.ToString() != "0" ? maxRearOverHangValue.ToString() : "Not Specified") + "##";
                                warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                                returnArray.Add(warningsAndEscortString);
                                warningsAndEscortString = "";
                            }
                        }


                        // Deck checks run in this order: front deck used, rear deck used, front
                        // deck not used, rear deck not used. This differs from the order the
                        // values were read in, and it fixes where these entries appear in the
                        // list.
                        if (frontDeckUsed != 0)
                        {
                            minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINFRONTDECKUSED).InnerText;
                            if (minValue != "")
                            {
                                // Front deck used codes are resolved in the "LIMFDU" code table.
                                minFrontDeckUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFDU", minValue).getTableE().Trim());
                            }

                            maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXFRONTDECKUSED).InnerText;

                            if (maxValue != "")
                            {
                                maxFrontDeckUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFDU", maxValue).getTableE().Trim());
                            }

                            // The same inclusive range rule applies, and a deck value equal to a
                            // bound counts as inside.
                            if (minFrontDeckUsedValue != 0 && maxFrontDeckUsedValue != 0)
                            {
                                if (frontDeckUsed >= minFrontDeckUsedValue && frontDeckUsed <= maxFrontDeckUsedValue)
                                {
                                    isFrontDeckUsedInLimitFlag = true;
                                }
                            }
                            else if (minFrontDeckUsedValue != 0 && maxFrontDeckUsedValue == 0)
                            {
                                if (frontDeckUsed >= minFrontDeckUsedValue)
                                {
                                    isFrontDeckUsedInLimitFlag = true;
                                }
                            }
                            else if (minFrontDeckUsedValue == 0 && maxFrontDeckUsedValue != 0)
                            {
                                if (frontDeckUsed <= maxFrontDeckUsedValue)
                                {
                                    isFrontDeckUsedInLimitFlag = true;
                                }
                            }

                            if (isFrontDeckUsedInLimitFlag == true)
                            {
                                warningsAndEscortString = warningsAndEscortString + "For Input Front DeckUsed:" + frontDeckUsed.ToString() + "##Min Front DeckUsed:" + (minFrontDeckUsedValue.ToString() != "0" ? minFrontDeckUsedValue.ToString() : "Not Specified") + "##Max front DeckUsed:" + (maxFrontDeckUsedValue.ToString() != "0" ? maxFrontDeckUsedValue.ToString() : "Not Specified") + "##";
                                warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                                returnArray.Add(warningsAndEscortString);
                                warningsAndEscortString = "";
                            }
                        }


                        // Rear deck used is tested after front deck used and before either
                        // not-used value.
                        if (rearDeckUsed != 0)
                        {
                            minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINREARDECKUSED).InnerText;
                            if (minValue != "")
                            {
                                // Rear deck used codes are resolved in the "LIMRDU" code table.
                                minRearDeckUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMRDU", minValue).getTableE().Trim());
                            }


                            maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXREARDECKUSED).InnerText;
                            if (maxValue != "")
                            {
                                maxRearDeckUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMRDU", maxValue).getTableE().Trim());
                            }

                            if (minRearDeckUsedValue != 0 && maxRearDeckUsedValue != 0)
                            {
                                if (rearDeckUsed >= minRearDeckUsedValue && rearDeckUsed <= maxRearDeckUsedValue)
                                {
                                    isRearDeckUsedInLimitFlag = true;
                                }
                            }
                            else if (minRearDeckUsedValue != 0 && maxRearDeckUsedValue == 0)
                            {
                                if (rearDeckUsed >= minRearDeckUsedValue)
                                {
                                    isRearDeckUsedInLimitFlag = true;
                                }
                            }
                            else if (minRearDeckUsedValue == 0 && maxRearDeckUsedValue != 0)
                            {
                                if (rearDeckUsed <= maxRearDeckUsedValue)
                                {
                                    isRearDeckUsedInLimitFlag = true;
                                }
                            }

                            if (isRearDeckUsedInLimitFlag == true)
                            {
                                warningsAndEscortString = warningsAndEscortString + "For Input Rear DeckUsed:" + rearDeckUsed.ToString() + "##Min Rear DeckUsed:" + (minRearDeckUsedValue.ToString() != "0" ? minRearDeckUsedValue.ToString() : "Not Specified") + "##Max Rear DeckUsed:" + (maxRearDeckUsedValue.ToString() != "0" ? maxRearDeckUsedValue.ToString() : "Not Specified") + "##";
                                warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                                returnArray.Add(warningsAndEscortString);
                                warningsAndEscortString = "";
                            }
                        }

                        // Front deck not used reads the MINFRONTDECKUNUSED and MAXFRONTDECKUNUSED
                        // elements.
                        if (frontDeckNotUsed != 0)
                        {
                            minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINFRONTDECKUNUSED).InnerText;
                            if (minValue != "")
                            {
                                // Front deck not used codes are resolved in the "LIMFDUN" code
                                // table.
                                minFrontDeckNotUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFDUN", minValue).getTableE().Trim());
                            }


                            maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXFRONTDECKUNUSED).InnerText;
                            if (maxValue != "")
                            {
                                maxFrontDeckNotUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFDUN", maxValue).getTableE().Trim());
                            }

                            if (minFrontDeckNotUsedValue != 0 && maxFrontDeckNotUsedValue != 0)
                            {
                                if (frontDeckNotUsed >= minFrontDeckNotUsedValue && frontDeckNotUsed <= maxFrontDeckNotUsedValue)
                                {
                                    isFrontDeckNotUsedInLimitFlag = true;
                                }
                            }
                            else if (minFrontDeckNotUsedValue != 0 && maxFrontDeckNotUsedValue == 0)
                            {
                                if (frontDeckNotUsed >= minFrontDeckNotUsedValue)
                                {
                                    isFrontDeckNotUsedInLimitFlag = true;
                                }
                            }
                            else if (minFrontDeckNotUsedValue == 0 && maxFrontDeckNotUsedValue != 0)
                            {
                                if (frontDeckNotUsed <= maxFrontDeckNotUsedValue)
                                {
                                    isFrontDeckNotUsedInLimitFlag = true;
                                }
                            }

                            if (isFrontDeckNotUsedInLimitFlag == true)
                            {
                                warningsAndEscortString = warningsAndEscortString + "For Input Front DeckUnUsed:" + frontDeckNotUsed.ToString() + "##Min Front DeckUnUsed:" + (minFrontDeckNotUsedValue.ToString() != "0" ? minFrontDeckNotUsedValue.ToString() : "Not Specified") + "##Max front DeckUnUsed:" + (maxFrontDeckNotUsedValue.ToString() != "0" ? maxFrontDeckNotUsedValue.ToString() : "Not Specified") + "##";
                                warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                                returnArray.Add(warningsAndEscortString);
                                warningsAndEscortString = "";
                            }
                        }


                        // Rear deck not used is the last dimension tested for each node in this
                        // method.
                        if (rearDeckNotUsed != 0)
                        {
                            minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINREARDECKUNUSED).InnerText;
                            if (minValue != "")
                            {
                                // Rear deck not used codes are resolved in the "LIMRDUN" code
                                // table.
                                minRearDeckNotUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMRDUN", minValue).getTableE().Trim());
                            }

                            maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXREARDECKUNUSED).InnerText;
                            if (maxValue != "")
                            {
                                maxRearDeckNotUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMRDUN", maxValue).getTableE().Trim());
                            }

                            // Example: only max 6 is set, and a rear deck not used value of 5
                            // matches through the max-only branch.
                            if (minRearDeckNotUsedValue != 0 && maxRearDeckNotUsedValue != 0)
                            {
                                if (rearDeckNotUsed >= minRearDeckNotUsedValue && rearDeckNotUsed <= maxRearDeckNotUsedValue)
                                {
                                    isRearDeckNotUsedInLimitFlag = true;
                                }
                            }
                            else if (minRearDeckNotUsedValue != 0 && maxRearDeckNotUsedValue == 0)
                            {
                                if (rearDeckNotUsed >= minRearDeckNotUsedValue)
                                {
                                    isRearDeckNotUsedInLimitFlag = true;
                                }
                            }
                            else if (minRearDeckNotUsedValue == 0 && maxRearDeckNotUsedValue != 0)
                            {
                                if (rearDeckNotUsed <= maxRearDeckNotUsedValue)
                                {
                                    isRearDeckNotUsedInLimitFlag = true;
                                }
                            }

                            if (isRearDeckNotUsedInLimitFlag == true)
                            {
                                warningsAndEscortString = warningsAndEscortString + "For Input Rear DeckUnUsed:" + rearDeckNotUsed.ToString() + "##Min Rear DeckUnUsed:" + (minRearDeckNotUsedValue.ToString() != "0" ? minRearDeckNotUsedValue.ToString() : "Not Specified") + "##Max Rear DeckUnUsed:" + (maxRearDeckNotUsedValue.ToString() != "0" ? maxRearDeckNotUsedValue.ToString() : "Not Specified") + "##";
                                warningsAndEscortString = getWarningAndEscortDetails(xmlDoc, nodeName, warningsAndEscortString);
                                returnArray.Add(warningsAndEscortString);
                                warningsAndEscortString = "";
                            }
                        }
                    
                }
            }
            catch (Exception)
            {
            }

            // Returns whatever was collected. After an exception this is only the entries added
            // before the failure. With no match, or a failure before the first match, the list is
            // empty.
            return returnArray;

        }

        #endregion Method for Extra Comments end

        #region Method for Enter Restrictions start

        /// <summary>
        /// Produces restriction sentences instead of labelled fields. For every node other than
        /// RearEscorts and FrontEscorts, all ten dimensions are range-tested as in the other
        /// methods, and one entry from getRestrictionsDetails is added if any of them is in range.
        /// The two escort nodes always add one entry built from fixed sentences. There is no
        /// try/catch, so any failure reaches the caller directly.
        /// </summary>
        public ArrayList getRestrictions(ODPermitDto odPermitDto, McsPermitOdowLoadDimDto odLoadDimensionDto)
        {
            ArrayList returnArray = new ArrayList();

            string warningsAndEscortString = "";

            string minValue;
            string maxValue;

            // The values come from the same DTO getters as in getExtraCommentsOnPermit, and a null
            // DTO throws here.
            double height = odPermitDto.getHeight();
            double width = odPermitDto.getWidth();
            double length = odPermitDto.getLength();
            double grossWeight = odPermitDto.getGrossWGT();
            double frontOverHang = odLoadDimensionDto.getFNTOverhang();
            double rearOverHang = odLoadDimensionDto.getRAROverhang();
            double frontDeckUsed = odLoadDimensionDto.getFNTDeckUsed();
            double frontDeckNotUsed = odLoadDimensionDto.getFNTDeckNotUsed();
            double rearDeckUsed = odLoadDimensionDto.getRARDeckUsed();
            double rearDeckNotUsed = odLoadDimensionDto.getRARDeckNotUsed();


            string tableXmlPath = "";
            string nodeName = "";

            // Loading happens outside any try block, so a missing file or a failed MapPath goes
            // straight to the caller.
            XmlDocument xmlDoc = new XmlDocument();
            tableXmlPath = ODOWSettings.WarningAndEscortsXmlPath;
            xmlDoc.Load(HttpContext.Current.Server.MapPath(tableXmlPath));

            // As in the other methods, the root element must exist, or reading ChildNodes throws.
            XmlNodeList getNodeNamesList = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS).ChildNodes;

            // Each node yields at most one entry, except the two escort nodes, which always yield
            // exactly one.
            foreach (XmlNode rootName in getNodeNamesList)
            {
                XmlNodeList elements = rootName.ChildNodes;
                // Values are fetched by absolute path from this name, and the name also chooses
                // the branch below.
                nodeName = rootName.Name;


                // Bounds reset to 0 (unset) for each node, as in the other methods.
                double minHeightValue = 0;
                double maxHeightValue = 0;

                double minWidthValue = 0;
                double maxWidthValue = 0;

                double minLengthValue = 0;
                double maxLengthValue = 0;

                double minWeightValue = 0;
                double maxWeightValue = 0;

                double minfrontOverHangValue = 0;
                double maxFrontOverHangValue = 0;

                double minRearOverHangValue = 0;
                double maxRearOverHangValue = 0;

                double minFrontDeckUsedValue = 0;
                double maxFrontDeckUsedValue = 0;

                double minFrontDeckNotUsedValue = 0;
                double maxFrontDeckNotUsedValue = 0;

                double minRearDeckUsedValue = 0;
                double maxRearDeckUsedValue = 0;

                double minRearDeckNotUsedValue = 0;
                double maxRearDeckNotUsedValue = 0;

                bool isHeightInLimitFlag = false;
                bool isWidthInLimitFlag = false;

                bool isLengthInLimitFlag = false;

                bool isWeightInLimitFlag = false;

                bool isFrontOverHangInLimitFlag = false;

                bool isRearOverHangInLimitFlag = false;

                bool isFrontDeckUsedInLimitFlag = false;

                bool isFrontDeckNotUsedInLimitFlag = false;

                bool isRearDeckUsedInLimitFlag = false;

                bool isRearDeckNotUsedInLimitFlag = false;

                // The comparison with the two escort names is exact and case-sensitive. Any other
                // name takes the generic range branch.
                if (nodeName != "RearEscorts" && nodeName != "FrontEscorts")
                {
                    // These tests only set flags; no text is built per dimension. The outcome
                    // depends only on whether at least one flag ends up true.
                    if (height != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINHEIGHT).InnerText;

                        if (minValue != "")
                        {
                            // Height bounds come from "LIMHGT", and a value that is not a number
                            // throws straight to the caller.
                            minHeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXHEIGHT).InnerText;

                        if (maxValue != "")
                        {
                            maxHeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", maxValue).getTableE().Trim());
                        }

                        // The same three cases apply: both bounds, min only or max only. With no
                        // bounds, height cannot raise the flag for this node.
                        if (minHeightValue != 0 && maxHeightValue != 0)
                        {
                            if (height >= minHeightValue && height <= maxHeightValue)
                            {
                                isHeightInLimitFlag = true;
                            }
                        }
                        else if (minHeightValue != 0 && maxHeightValue == 0)
                        {
                            if (height >= minHeightValue)
                            {
                                isHeightInLimitFlag = true;
                            }
                        }
                        else if (minHeightValue == 0 && maxHeightValue != 0)
                        {
                            if (height <= maxHeightValue)
                            {
                                isHeightInLimitFlag = true;
                            }
                        }
                    }

                    // Width uses "LIMWDT" and the same inclusive range. Example: min 8.5, max 12
                    // and width 12 set the width flag.
                    if (width != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINWIDTH).InnerText;

                        if (minValue != "")
                        {
                            minWidthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWDT", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXWIDTH).InnerText;

                        if (maxValue != "")
                        {
                            maxWidthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWDT", maxValue).getTableE().Trim());
                        }

                        // With both width bounds unset, no branch runs and the width flag stays
                        // false.
                        if (minWidthValue != 0 && maxWidthValue != 0)
                        {
                            if (width >= minWidthValue && width <= maxWidthValue)
                            {
                                isWidthInLimitFlag = true;
                            }
                        }
                        else if (minWidthValue != 0 && maxWidthValue == 0)
                        {
                            if (width >= minWidthValue)
                            {
                                isWidthInLimitFlag = true;
                            }
                        }
                        else if (minWidthValue == 0 && maxWidthValue != 0)
                        {
                            if (width <= maxWidthValue)
                            {
                                isWidthInLimitFlag = true;
                            }
                        }


                    }

                    // Length uses "LIMLEN". Example: only min 75 is set and length 80 sets the
                    // length flag.
                    if (length != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINLENGTH).InnerText;

                        if (minValue != "")
                        {
                            minLengthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMLEN", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXLENGTH).InnerText;

                        if (maxValue != "")
                        {
                            maxLengthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMLEN", maxValue).getTableE().Trim());
                        }

                        if (minLengthValue != 0 && maxLengthValue != 0)
                        {
                            if (length >= minLengthValue && length <= maxLengthValue)
                            {
                                isLengthInLimitFlag = true;
                            }
                        }
                        else if (minLengthValue != 0 && maxLengthValue == 0)
                        {
                            if (length >= minLengthValue)
                            {
                                isLengthInLimitFlag = true;
                            }
                        }
                        else if (minLengthValue == 0 && maxLengthValue != 0)
                        {
                            if (length <= maxLengthValue)
                            {
                                isLengthInLimitFlag = true;
                            }
                        }

                    }

                    // Gross weight uses "LIMWGT". Example: only max 80000 is set and weight 79000
                    // sets the weight flag.
                    if (grossWeight != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINWEIGHT).InnerText;

                        if (minValue != "")
                        {
                            minWeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWGT", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXWEIGHT).InnerText;

                        if (maxValue != "")
                        {
                            maxWeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWGT", maxValue).getTableE().Trim());
                        }

                        if (minWeightValue != 0 && maxWeightValue != 0)
                        {
                            if (grossWeight >= minWeightValue && grossWeight <= maxWeightValue)
                            {
                                isWeightInLimitFlag = true;
                            }
                        }
                        else if (minWeightValue != 0 && maxWeightValue == 0)
                        {
                            if (grossWeight >= minWeightValue)
                            {
                                isWeightInLimitFlag = true;
                            }
                        }
                        else if (minWeightValue == 0 && maxWeightValue != 0)
                        {
                            if (grossWeight <= maxWeightValue)
                            {
                                isWeightInLimitFlag = true;
                            }
                        }
                    }

                    // Here the overhang bounds are looked up in the "LIMFOH" and "LIMROH" tables,
                    // as in the extra-comments method.
                    if (frontOverHang != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINFRONTOVERHANG).InnerText;
                        if (minValue != "")
                        {
                            minfrontOverHangValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFOH", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXFRONTOVERHANG).InnerText;

                        if (maxValue != "")
                        {
                            maxFrontOverHangValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFOH", maxValue).getTableE().Trim());
                        }

                        if (minfrontOverHangValue != 0 && maxFrontOverHangValue != 0)
                        {
                            if (frontOverHang >= minfrontOverHangValue && frontOverHang <= maxFrontOverHangValue)
                            {
                                isFrontOverHangInLimitFlag = true;
                            }
                        }
                        else if (minfrontOverHangValue != 0 && maxFrontOverHangValue == 0)
                        {
                            if (frontOverHang >= minfrontOverHangValue)
                            {
                                isFrontOverHangInLimitFlag = true;
                            }
                        }
                        else if (minfrontOverHangValue == 0 && maxFrontOverHangValue != 0)
                        {
                            if (frontOverHang <= maxFrontOverHangValue)
                            {
                                isFrontOverHangInLimitFlag = true;
                            }
                        }


                    }

                    // Rear overhang uses "LIMROH", with the same inclusive three-case rule.
                    if (rearOverHang != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINREAROVERHANG).InnerText;

                        if (minValue != "")
                        {
                            // The trimmed table text must parse as a number, or the call fails.
                            minRearOverHangValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMROH", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXREAROVERHANG).InnerText;

                        if (maxValue != "")
                        {
                            maxRearOverHangValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMROH", maxValue).getTableE().Trim());
                        }

                        if (minRearOverHangValue != 0 && maxRearOverHangValue != 0)
                        {
                            if (rearOverHang >= minRearOverHangValue && rearOverHang <= maxRearOverHangValue)
                            {
                                isRearOverHangInLimitFlag = true;
                            }
                        }
                        else if (minRearOverHangValue != 0 && maxRearOverHangValue == 0)
                        {
                            if (rearOverHang >= minRearOverHangValue)
                            {
                                isRearOverHangInLimitFlag = true;
                            }
                        }
                        else if (minRearOverHangValue == 0 && maxRearOverHangValue != 0)
                        {
                            if (rearOverHang <= maxRearOverHangValue)
                            {
                                isRearOverHangInLimitFlag = true;
                            }
                        }


                    }


                    // Front deck used uses "LIMFDU". Its flag is one of the ten combined below.
                    if (frontDeckUsed != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINFRONTDECKUSED).InnerText;
                        if (minValue != "")
                        {
                            minFrontDeckUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFDU", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXFRONTDECKUSED).InnerText;

                        if (maxValue != "")
                        {
                            maxFrontDeckUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFDU", maxValue).getTableE().Trim());
                        }

                        if (minFrontDeckUsedValue != 0 && maxFrontDeckUsedValue != 0)
                        {
                            if (frontDeckUsed >= minFrontDeckUsedValue && frontDeckUsed <= maxFrontDeckUsedValue)
                            {
                                isFrontDeckUsedInLimitFlag = true;
                            }
                        }
                        else if (minFrontDeckUsedValue != 0 && maxFrontDeckUsedValue == 0)
                        {
                            if (frontDeckUsed >= minFrontDeckUsedValue)
                            {
                                isFrontDeckUsedInLimitFlag = true;
                            }
                        }
                        else if (minFrontDeckUsedValue == 0 && maxFrontDeckUsedValue != 0)
                        {
                            if (frontDeckUsed <= maxFrontDeckUsedValue)
                            {
                                isFrontDeckUsedInLimitFlag = true;
                            }
                        }


                    }


                    // Rear deck used uses "LIMRDU".
                    if (rearDeckUsed != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINREARDECKUSED).InnerText;
                        if (minValue != "")
                        {
                            minRearDeckUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMRDU", minValue).getTableE().Trim());
                        }


                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXREARDECKUSED).InnerText;
                        if (maxValue != "")
                        {
                            maxRearDeckUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMRDU", maxValue).getTableE().Trim());
                        }

                        if (minRearDeckUsedValue != 0 && maxRearDeckUsedValue != 0)
                        {
                            if (rearDeckUsed >= minRearDeckUsedValue && rearDeckUsed <= maxRearDeckUsedValue)
                            {
                                isRearDeckUsedInLimitFlag = true;
                            }
                        }
                        else if (minRearDeckUsedValue != 0 && maxRearDeckUsedValue == 0)
                        {
                            if (rearDeckUsed >= minRearDeckUsedValue)
                            {
                                isRearDeckUsedInLimitFlag = true;
                            }
                        }
                        else if (minRearDeckUsedValue == 0 && maxRearDeckUsedValue != 0)
                        {
                            if (rearDeckUsed <= maxRearDeckUsedValue)
                            {
                                isRearDeckUsedInLimitFlag = true;
                            }
                        }


                    }

                    // Front deck not used uses "LIMFDUN".
                    if (frontDeckNotUsed != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINFRONTDECKUNUSED).InnerText;
                        if (minValue != "")
                        {
                            minFrontDeckNotUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFDUN", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXFRONTDECKUNUSED).InnerText;

                        if (maxValue != "")
                        {
                            maxFrontDeckNotUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMFDUN", maxValue).getTableE().Trim());
                        }

                        if (minFrontDeckNotUsedValue != 0 && maxFrontDeckNotUsedValue != 0)
                        {
                            if (frontDeckNotUsed >= minFrontDeckNotUsedValue && frontDeckNotUsed <= maxFrontDeckNotUsedValue)
                            {
                                isFrontDeckNotUsedInLimitFlag = true;
                            }
                        }
                        else if (minFrontDeckNotUsedValue != 0 && maxFrontDeckNotUsedValue == 0)
                        {
                            if (frontDeckNotUsed >= minFrontDeckNotUsedValue)
                            {
                                isFrontDeckNotUsedInLimitFlag = true;
                            }
                        }
                        else if (minFrontDeckNotUsedValue == 0 && maxFrontDeckNotUsedValue != 0)
                        {
                            if (frontDeckNotUsed <= maxFrontDeckNotUsedValue)
                            {
                                isFrontDeckNotUsedInLimitFlag = true;
                            }
                        }


                    }


                    // Rear deck not used uses "LIMRDUN". It is the last flag set before the
                    // combined test.
                    if (rearDeckNotUsed != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINREARDECKUNUSED).InnerText;
                        if (minValue != "")
                        {
                            minRearDeckNotUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMRDUN", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXREARDECKUNUSED).InnerText;
                        if (maxValue != "")
                        {
                            maxRearDeckNotUsedValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMRDUN", maxValue).getTableE().Trim());
                        }

                        if (minRearDeckNotUsedValue != 0 && maxRearDeckNotUsedValue != 0)
                        {
                            if (rearDeckNotUsed >= minRearDeckNotUsedValue && rearDeckNotUsed <= maxRearDeckNotUsedValue)
                            {
                                isRearDeckNotUsedInLimitFlag = true;
                            }
                        }
                        else if (minRearDeckNotUsedValue != 0 && maxRearDeckNotUsedValue == 0)
                        {
                            if (rearDeckNotUsed >= minRearDeckNotUsedValue)
                            {
                                isRearDeckNotUsedInLimitFlag = true;
                            }
                        }
                        else if (minRearDeckNotUsedValue == 0 && maxRearDeckNotUsedValue != 0)
                        {
                            if (rearDeckNotUsed <= maxRearDeckNotUsedValue)
                            {
                                isRearDeckNotUsedInLimitFlag = true;
                            }
                        }

                    }

                    // All ten flags are combined with OR, so one matching dimension is enough, and
                    // a node that matches several dimensions still adds only one entry. Example: a
                    // node named "Lights" where only width is in range adds the amber-light
                    // sentence once.
                    if (isHeightInLimitFlag || isWidthInLimitFlag || isLengthInLimitFlag || isWeightInLimitFlag || isRearDeckNotUsedInLimitFlag
                        || isFrontDeckUsedInLimitFlag || isRearOverHangInLimitFlag || isRearDeckUsedInLimitFlag || isFrontDeckNotUsedInLimitFlag || isFrontOverHangInLimitFlag)
                    {
                        // The buffer is always empty at this point, because it starts empty and is
                        // reset after every Add. For a node name that getRestrictionsDetails does
                        // not map, the entry added is an empty string.
                        warningsAndEscortString = getRestrictionsDetails(xmlDoc, nodeName, warningsAndEscortString);
                        // One entry per matching node. The text depends only on the node name, not
                        // on which dimension matched.
                        returnArray.Add(warningsAndEscortString);
                        warningsAndEscortString = "";
                    }
                }
                else if (nodeName == "RearEscorts")
                {
                    // Records whether a sentence has been started, so later conditions are joined
                    // with " OR " instead of replacing it.
                    bool isRestrictionOnRearEscortFlag = false;
                    // Length is checked first, so any length sentence always leads the entry.
                    if (length != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINLENGTH).InnerText;
                        if (minValue != "")
                        {
                            // Length bounds for this node come from "LIMLEN".
                            minLengthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMLEN", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXLENGTH).InnerText;
                        if (maxValue != "")
                        {
                            // Only this max value decides the length sentence.
                            maxLengthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMLEN", maxValue).getTableE().Trim());
                        }

                        // The test compares against the max only. If the max element is empty,
                        // maxLengthValue stays 0 and every positive length triggers the sentence.
                        // Example: length 110 with max 100 gives "Rear Escort is Required".
                        if (length > maxLengthValue && !isRestrictionOnRearEscortFlag)
                        {
                            // This text starts the entry; the width sentences below are appended
                            // to it with " OR ".
                            warningsAndEscortString = "Rear Escort is Required";
                            isRestrictionOnRearEscortFlag = true;
                        }

                    }

                    // Width produces a sentence in both directions around the max, as the branches
                    // below show.
                    if (width != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINWIDTH).InnerText;
                        if (minValue != "")
                        {
                            // The width bounds for this node are looked up in the "LIMWDT" table.
                            // The minimum is read but not used in the comparison
                            // below.
                            minWidthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWDT", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXWIDTH).InnerText;
                        if (maxValue != "")
                        {
                            // Only the max is compared in the width test, so a missing max (0)
                            // sends every positive width to the first branch.
                            maxWidthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWDT", maxValue).getTableE().Trim());
                        }

                        // Width above the max asks for a rear escort on 4-lane roads. Width below
                        // it gets the longer escort-or-light sentence. Width exactly equal to the
                        // max adds nothing.
                        if (width > maxWidthValue)
                        {
                            if (isRestrictionOnRearEscortFlag)
                            {
                                // Example: length 110 over a max of 100, and width 15 over a max
                                // of 14, give "Rear Escort is Required OR Rear Escort is required
                                // when travel on 4 lane".
                                warningsAndEscortString = warningsAndEscortString + " OR Rear Escort is required when travel on 4 lane";
                            }
                            else
                            {
                                warningsAndEscortString = "Rear Escort is required when travel on 4 lane";
                                isRestrictionOnRearEscortFlag = true;
                            }
                        }
                        else if (width < maxWidthValue)
                        {
                            if (isRestrictionOnRearEscortFlag)
                            {
                                // The verbatim string keeps its line breaks and the leading spaces
                                // of the continuation lines, so the stored sentence contains those
                                // newlines and that indentation.
                                warningsAndEscortString = warningsAndEscortString + @" OR rear escort or an amber light or strobe light on the power unit 
                                            and on the rear extremity of the vehicle or load when width exceeds 
                                            one-half the roadway up to and including 16 feet 6 inches and travel
                                            is on 4 lane roadways";
                            }
                            else
                            {
                                warningsAndEscortString = @"Rear escort or an amber light or strobe light on the power unit 
                                            and on the rear extremity of the vehicle or load when width exceeds 
                                            one-half the roadway up to and including 16 feet 6 inches and travel
                                            is on 4 lane roadways";
                            }
                        }



                    }


                    // The period is added and the entry stored every time. A node with no matching
                    // condition, for example when both length and width are 0, still adds the
                    // entry ".".
                    warningsAndEscortString = warningsAndEscortString + ".";

                    // Exactly one entry comes from the RearEscorts node on every call.
                    returnArray.Add(warningsAndEscortString);
                    warningsAndEscortString = "";
                }
                else if (nodeName == "FrontEscorts")
                {
                    // Same joining rule as the rear branch: once a sentence exists, later text is
                    // joined with " OR ".
                    bool isRestrictionOnFrontEscortFlag = false;
                    // Height is checked first, so a height sentence leads any width text.
                    if (height != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINHEIGHT).InnerText;
                        if (minValue != "")
                        {
                            minHeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXHEIGHT).InnerText;
                        if (maxValue != "")
                        {
                            // Both height bounds matter here, unlike the rear branch, where only
                            // the max is used.
                            maxHeightValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", maxValue).getTableE().Trim());
                        }

                        // Height strictly between min and max asks for a height pole, and height
                        // strictly above max asks for a front escort. Heights equal to either
                        // bound, or at or below min, add nothing. With an empty max (0) and a
                        // positive height, the first test fails and the second passes. Example:
                        // min 14.5, max 16 and height 15 give the height-pole sentence.
                        if (height > minHeightValue && height < maxHeightValue)
                        {
                            if (!isRestrictionOnFrontEscortFlag)
                            {
                                warningsAndEscortString = "Front escort with mounted height pole is required";
                                isRestrictionOnFrontEscortFlag = true;
                            }
                            else
                            {
                                warningsAndEscortString = warningsAndEscortString + " OR Front escort with mounted height pole is required";
                            }
                        }
                        else if (height > maxHeightValue)
                        {
                            // This replaces the buffer outright. Example: height 17 with max 16
                            // gives "Front escort is required".
                            warningsAndEscortString = "Front escort is required";
                            isRestrictionOnFrontEscortFlag = true;
                        }
                    }


                    // Width is handled the same way in both directions as in the rear branch, with
                    // 2-lane wording.
                    if (width != 0)
                    {
                        minValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MINWIDTH).InnerText;
                        if (minValue != "")
                        {
                            // As for RearEscorts, the width bounds are looked up in the "LIMWDT"
                            // table.
                            minWidthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWDT", minValue).getTableE().Trim());
                        }

                        maxValue = xmlDoc.SelectSingleNode("/" + ODOWConstants.WarningsAndEscortsNodeNames.WARNINGSANDESCORTS + "/" + nodeName + "/" + ODOWConstants.WarningsAndEscortsNodeNames.MAXWIDTH).InnerText;
                        if (maxValue != "")
                        {
                            // The width max decides the branch. The width min is read above but
                            // does not enter the comparison.
                            maxWidthValue = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMWDT", maxValue).getTableE().Trim());
                        }

                        // Width above the max asks for a front escort on 2-lane roads, or extends
                        // an existing height sentence.
                        if (width > maxWidthValue)
                        {
                            if (isRestrictionOnFrontEscortFlag)
                            {
                                // Example: height 15 inside a 14.5 to 16 range and width 13 over a
                                // max of 12 give "Front escort with mounted height pole is
                                // required OR when travel on 2-Lane".
                                warningsAndEscortString = warningsAndEscortString + " OR when travel on 2-Lane";
                            }
                            else
                            {
                                warningsAndEscortString = "Front Escort is required when travel on 2-Lane";
                                isRestrictionOnFrontEscortFlag = true;
                            }
                        }
                        else if (width < maxWidthValue)
                        {
                            // Width below the max adds the long 2-lane sentence. Width exactly at
                            // the max adds nothing.
                            if (isRestrictionOnFrontEscortFlag)
                            {
                                // Like the rear text, this verbatim string keeps its embedded line
                                // breaks and indentation.
                                warningsAndEscortString = warningsAndEscortString + @" OR When vehicle Width exceeds one-half the roadway and travel is on 2 lane roadways 
                                             with lane width less than 12 feet OR Width exceeds one-half the 
                                             roadway and travel is on 2 lane roadways with lane width 12 feet OR 
                                             more without sufficient shoulders OR an amber light or strobe light 
                                             on the power unit and on the rear extremity of the vehicle or load, 
                                             when Vehicle width exceeds one-half the roadway and travel is on 2 lane
                                             roadways with lane width 12 feet or more with sufficient shoulders";
                            }
                            else
                            {
                                warningsAndEscortString = @"Front Escort is required when Vehicle Width exceeds one-half the roadway and travel is on 2 lane roadways 
                                             with lane width less than 12 feet OR Width exceeds one-half the 
                                             roadway and travel is on 2 lane roadways with lane width 12 feet OR 
                                             more without sufficient shoulders OR an amber light or strobe light 
                                             on the power unit and on the rear extremity of the vehicle or load, 
                                             when Vehicle width exceeds one-half the roadway and travel is on 2 lane
                                             roadways with lane width 12 feet or more with sufficient shoulders";
                                // The flag is set so that any later text would be joined with " OR
                                // ".
                                isRestrictionOnFrontEscortFlag = true;
                            }
                        }


                    }

                    // An entry is always added, and it is "." alone when neither height nor width
                    // produced text.
                    warningsAndEscortString = warningsAndEscortString + ".";
                    returnArray.Add(warningsAndEscortString);
                    warningsAndEscortString = "";
                }
            }

            // The list holds one entry for each escort node and one for each other node with any
            // dimension in range, in document order.
            return returnArray;

        }

        /// <summary>
        /// Maps a node name to a fixed restriction sentence. For "Lights", "SignsFlags" and
        /// "DaylightMovment", matched exactly as spelled, the sentence replaces returnString. For
        /// any other name, returnString comes back unchanged.
        /// </summary>
        private string getRestrictionsDetails(XmlDocument doc, string nodeName, string returnString)
        {
            // The three tests are independent ifs, but at most one can match, since a name equals
            // only one of them.
            if (nodeName == "Lights")
            {
                // The verbatim string keeps its line breaks and indentation in the sentence and
                // ends with a trailing space.
                returnString = @"An amber revolving light at least 7 inch high and 7 inch in diameter with at least
                a 100-candlepower lamp providing 360 degree warning (or strobe light) visible from front and rear,
                mounted on the towing unit is required. ";
            }

            // Fixed sentence for the "SignsFlags" node, also ending with a space.
            if (nodeName == "SignsFlags")
            {
                returnString = @"Signs and flags are required. ";
            }

            // Only a node named exactly "DaylightMovment" gets the travel-hours sentence.
            if (nodeName == "DaylightMovment")
            {
                returnString = @"Vehicles and loads may travel by permit between 1/2 hour before sunrise and 1/2 hour after sunset.";
            }

            // For unmapped names this is the caller's text unchanged, which getRestrictions always
            // passes as an empty string.
            return returnString;
        }

        #endregion Method for Enter Restrictions end
    }
}
