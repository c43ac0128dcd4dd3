/*
 * Checks a height, width, length, gross weight and set of axles against permit limits, and builds
 * a permit specification summary string. getFinalResult reads one permit code's element from a
 * specification XML file and joins its fields into a "##"-delimited string, replacing some values
 * with their LIMHGT code table text. checkForGenericRule and checkForGenericRuleString read rule
 * elements from a second XML file and resolve each bound through the same code table. The first
 * returns one pass or fail; the second returns a T/F trail for each matching rule.
 * validateDimensionFromPermitDefinition takes its limits from the permit definition service
 * instead, and returns AppErrors for dimension, gross weight and axle group violations.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml;

using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;

#endregion Imports

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// The class has no fields. Each method loads its XML file or service data afresh on every
    /// call, so edits to those files show up on the next call without a restart.
    /// </summary>
    public class ODDimensionAndSpecificationParser
    {
        /// <summary>
        /// Nothing to initialise, because the methods read all their inputs from settings, files
        /// and services at call time.
        /// </summary>
        public ODDimensionAndSpecificationParser()
        {

        }

        /// <summary>
        /// Method to get the Permit Specification based on Permit Code
        /// </summary>
        /// <param name="returnstring">returnstring</param>
        /// <param name="PermitCode">PermitCode</param>
        /// <returns>Permit Specification</returns>
        public String getFinalResult(string returnstring, string PermitCode)
        {
            // The method appends labelled fields from the PermitCode element of the specification
            // XML to the incoming string and returns the result. Each field is prefixed with "##"
            // and a label, so an input of "X" yields "X##Permit Description:...##MCS
            // Routing:...##Trip Route Validity:...##Speed:...##Roadway
            // Width:...##Distance:...##Interstate Distance:...".
            string XMLPath = "";
            string returnString, MCSrouting, TripRouteValidity, Speed, RoadwayWidth, Distance, InterstateDistance = "";
            CodeTableDto SpecificationdescForSpeed = null;
            System.Xml.XmlDocument xmlDoc = new XmlDocument();
            // The setting holds a path relative to the web application, and MapPath turns it into
            // a disk path. HttpContext.Current must therefore be non-null, so this only works
            // while a request is being served.
            XMLPath = ODOWSettings.PermitSpecificationXmlPath;
            // The whole file is parsed on every call. A missing or malformed file throws from
            // Load, and nothing in this method catches it.
            xmlDoc.Load(HttpContext.Current.Server.MapPath(XMLPath));
            // PermitCode is placed straight into the XPath as an element name, so it must name a
            // child of the root. If that element or its description child is absent,
            // SelectSingleNode returns null and reading InnerText throws. The same holds for each
            // of the six fields read below.
            returnString = xmlDoc.SelectSingleNode("/" + ODOWConstants.PermitSpecificationNodeNames.PERMITSPECIFICATION + "/" + PermitCode + "/" + ODOWConstants.PermitSpecificationNodeNames.PERMITDESCRIPTION).InnerText;
            // Description, MCS routing and trip route validity are copied as plain text. Only the
            // four fields that follow go through the code table.
            returnstring += "##" + "Permit Description:" + returnString;
            MCSrouting = xmlDoc.SelectSingleNode("/" + ODOWConstants.PermitSpecificationNodeNames.PERMITSPECIFICATION + "/" + PermitCode + "/" + ODOWConstants.PermitSpecificationNodeNames.MCSROUTING).InnerText;
            returnstring += "##" + "MCS Routing:" + MCSrouting;
            TripRouteValidity = xmlDoc.SelectSingleNode("/" + ODOWConstants.PermitSpecificationNodeNames.PERMITSPECIFICATION + "/" + PermitCode + "/" + ODOWConstants.PermitSpecificationNodeNames.TRIPROUTEVALIDITY).InnerText;
            returnstring += "##" + "Trip Route Validity:" + TripRouteValidity;
            Speed = xmlDoc.SelectSingleNode("/" + ODOWConstants.PermitSpecificationNodeNames.PERMITSPECIFICATION + "/" + PermitCode + "/" + ODOWConstants.PermitSpecificationNodeNames.SPEED).InnerText;
            // An empty Speed skips the lookup and leaves the holder null, so the empty text is
            // appended as it is.
            if (Speed != null && Speed != "")
            {
                // The raw XML value is used as a code in the LIMHGT table. When a row comes back,
                // its trimmed TableE text replaces the raw value. Otherwise the raw code is shown
                // unchanged.
                SpecificationdescForSpeed = GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", Speed);

            }
            // The lookup result is held in one shared variable. It is cleared before each later
            // field is looked up.
            if (SpecificationdescForSpeed != null)
            {
                Speed = SpecificationdescForSpeed.getTableE().Trim();
            }
            // Speed always gets a segment, even when it is empty, so the label count in the output
            // stays fixed.
            returnstring += "##" + "Speed:" + Speed;
            RoadwayWidth = xmlDoc.SelectSingleNode("/" + ODOWConstants.PermitSpecificationNodeNames.PERMITSPECIFICATION + "/" + PermitCode + "/" + ODOWConstants.PermitSpecificationNodeNames.ROADWAYWIDTH).InnerText;
            SpecificationdescForSpeed = null;
            // Roadway width follows the same lookup-or-keep-raw pattern, also against the LIMHGT
            // table.
            if (RoadwayWidth != null && RoadwayWidth != "")
            {
                SpecificationdescForSpeed = GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", RoadwayWidth);

            }
            if (SpecificationdescForSpeed != null)
            {
                RoadwayWidth = SpecificationdescForSpeed.getTableE().Trim();
            }
            returnstring += "##" + "Roadway Width:" + RoadwayWidth;
            // Distance is resolved the same way. Its holder was reset just above, so a lookup
            // result from roadway width cannot leak into it.
            Distance = xmlDoc.SelectSingleNode("/" + ODOWConstants.PermitSpecificationNodeNames.PERMITSPECIFICATION + "/" + PermitCode + "/" + ODOWConstants.PermitSpecificationNodeNames.DISTANCE).InnerText;
            SpecificationdescForSpeed = null;
            if (Distance != null && Distance != "")
            {
                SpecificationdescForSpeed = GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", Distance);

            }
            if (SpecificationdescForSpeed != null)
            {
                Distance = SpecificationdescForSpeed.getTableE().Trim();
            }
            returnstring += "##" + "Distance:" + Distance;
            // Interstate distance is the last field and uses the same lookup and fallback.
            InterstateDistance = xmlDoc.SelectSingleNode("/" + ODOWConstants.PermitSpecificationNodeNames.PERMITSPECIFICATION + "/" + PermitCode + "/" + ODOWConstants.PermitSpecificationNodeNames.INTERSTATEDISTANCE).InnerText;
            SpecificationdescForSpeed = null;
            if (InterstateDistance != null && InterstateDistance != "")
            {
                SpecificationdescForSpeed = GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", InterstateDistance);

            }
            if (SpecificationdescForSpeed != null)
            {
                InterstateDistance = SpecificationdescForSpeed.getTableE().Trim();
            }
            returnstring += "##" + "Interstate Distance:" + InterstateDistance;
            // The segment order is fixed by the steps above. Splitting on "##" therefore gives the
            // caller's prefix followed by the seven labelled fields, provided the prefix itself
            // contains no "##".
            return returnstring;
        }

        #region PM requirement In progress
        /// <summary>
        /// Formats a number as feet and inches. The integer part is printed with the UnitLen1
        /// resource, and the fractional digits, scaled by 100 and converted to an integer, are
        /// printed with UnitLen2. For example, 13.06 gives "13 &lt;UnitLen1&gt; 6
        /// &lt;UnitLen2&gt;", while a whole number such as 14 gives "14 &lt;UnitLen1&gt;" with no
        /// inches part.
        /// </summary>
        string convertToFtInch(double value)
        {
            // Converting to decimal makes Math.Truncate and the subtraction work in decimal
            // arithmetic. Convert.ToDecimal throws OverflowException for NaN, infinity or values
            // beyond the decimal range.
            decimal inches = Convert.ToDecimal(value);
            string value1 = "";
            // Both unit labels come from the global Text resources, so their wording follows the
            // resource file for the current UI culture.
            string FtResource = HttpContext.GetGlobalResourceObject("Text", "UnitLen1").ToString();
            string InResource = HttpContext.GetGlobalResourceObject("Text", "UnitLen2").ToString();
            if (Math.Truncate(inches) != inches)
            {
                // Convert.ToInt32 rounds the scaled fraction to the nearest integer, with ties
                // going to the even number. So 13.125 gives 12 inches (12.5 rounds to 12), and
                // 13.5 gives 50.
                value1 = Math.Truncate(inches).ToString() + " " + FtResource + " " + Convert.ToString(Convert.ToInt32((inches - Math.Truncate(inches)) * 100)) + " " + InResource;
            }
            else
            {
                // Whole values print with only the feet label.
                value1 = inches.ToString() + " " + FtResource;
            }
            return value1;
        }
        /// <summary>
        /// Prints the value through decimal, so the text never uses exponent notation. The " Lb"
        /// suffix is a fixed literal, not taken from resources.
        /// </summary>
        string convertToLb(double value)
        {
            decimal lb = Convert.ToDecimal(value);
            return lb.ToString() + " Lb";
        }
        /// <summary>
        /// Same formatting as convertToLb, but the unit text comes from the global Text resource
        /// key Weight. validateDimensionFromPermitDefinition uses this method for gross weight and
        /// axle weight limits in its messages.
        /// </summary>
        string convertToKg(double value)
        {
            decimal lb = Convert.ToDecimal(value);
            string value1 = HttpContext.GetGlobalResourceObject("Text", "Weight").ToString();
            return lb.ToString() + " " + value1;
        }
        #endregion
        #region set generic rule
        /// <summary>
        /// Returns true when a rule element has a TYPE equal to permitType and all four measured
        /// values fall within that element's bounds. Rules are tried in document order, and the
        /// first full match stops the scan. Returns false when no element has the type or none of
        /// them fits.
        /// </summary>
        public bool checkForGenericRule(string permitType, double height, double width, double length, double grossWeight, string loadType, string interstateAllowed)
        {
            string XMLPath = "";
            String MinHeight, MaxHeight, MinWidth, MaxWidth, MinLength, MaxLength, MinGrossWeight, MaxGrossWeight = "";
            double Minheight = 0.0, Maxheight = 0.0, MinWidth1 = 0.0, MaxWidth1 = 0.0, MinLength1 = 0.0, MaxLength1 = 0.0, MinGrossWeight1 = 0.0, MaxGrossWeight1 = 0.0;
            Boolean isHeight = false; Boolean isLength = false; Boolean isWidth = false; Boolean isGrossweight = false;
            Boolean isvaliddimension = false;

            // The rule file is reloaded from the web application path on every call, so this
            // method also needs HttpContext.Current.
            XMLPath = ODOWSettings.GenericPermitRuleXmlPath;
            System.Xml.XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(HttpContext.Current.Server.MapPath(XMLPath));
            // Each direct child of the DIMENSION root is one candidate rule. If the root is
            // missing, SelectSingleNode returns null and the foreach throws.
            foreach (XmlNode node in xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION).ChildNodes)
            {
                XmlNodeList xmlNl = node.ChildNodes;
                string nodeName = node.Name;
                // The TYPE text is compared with permitType using ordinal, case-sensitive string
                // equality. Every child element must have a TYPE child, otherwise reading
                // InnerText on the null result throws.
                if (permitType == xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.TYPE).InnerText)
                {
                    // Bounds in the XML are codes, not numbers. Each non-empty code is looked up
                    // in the LIMHGT table, and its TableE text becomes the numeric bound.
                    MinHeight = xmlDoc.SelectSingleNode("/ " + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_HEIGHT).InnerText;
                    if (MinHeight != "")
                    {
                        Minheight = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", MinHeight).getTableE().Trim());
                    }
                    MaxHeight = xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_HEIGHT).InnerText;
                    if (MaxHeight != "")
                    {
                        Maxheight = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", MaxHeight).getTableE().Trim());
                    }
                    // The width, length and gross weight bounds repeat the same lookup inline,
                    // selecting the node twice: once to test for empty text and once to pass the
                    // code on.
                    if (xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_WIDTH).InnerText != "")
                    {
                        MinWidth1 = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_WIDTH).InnerText).getTableE().Trim());
                    }
                    if (xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_WIDTH).InnerText != "")
                    {
                        MaxWidth1 = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_WIDTH).InnerText).getTableE().Trim());
                    }
                    if (xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_LENGTH).InnerText != "")
                    {
                        MinLength1 = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_LENGTH).InnerText).getTableE().Trim());
                    }
                    if (xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_LENGTH).InnerText != "")
                    {
                        MaxLength1 = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_LENGTH).InnerText).getTableE().Trim());
                    }
                    if (xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_GROSS_WEIGHT).InnerText != "")
                    {
                        MinGrossWeight1 = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_GROSS_WEIGHT).InnerText).getTableE().Trim());
                    }
                    if (xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_GROSS_WEIGHT).InnerText != "")
                    {
                        MaxGrossWeight1 = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_GROSS_WEIGHT).InnerText).getTableE().Trim());
                    }
                    // A measured value of 0 means the dimension was not supplied and counts as
                    // passing. A bound of 0 means that side is open. With bounds of 13 and 15, a
                    // height of 14 passes and 16 fails. With only a minimum of 13, any height of
                    // 13 or more passes.
                    if (height != 0)
                    {
                        if (Minheight != 0 && Maxheight != 0)
                        {
                            // Both ends are inclusive, so a value equal to either bound passes.
                            if (height >= Minheight && height <= Maxheight)
                            {
                                isHeight = true;
                            }
                            else
                            {
                                isHeight = false;
                            }
                        }
                        else if (Minheight != 0 && Maxheight == 0)
                        {
                            if (height >= Minheight)
                            {
                                isHeight = true;
                            }
                            else
                            {
                                isHeight = false;
                            }
                        }
                        else if (Minheight == 0 && Maxheight != 0)
                        {
                            if (height <= Maxheight)
                            {
                                isHeight = true;
                            }
                            else
                            {
                                isHeight = false;
                            }
                        }
                        else if (Minheight == 0 && Maxheight == 0)
                        {
                            // A rule with no height bounds at all accepts any height.
                            isHeight = true;
                        }
                        // The bounds are reset after use, so a later matching rule with an empty
                        // entry reads that side as 0, meaning open, rather than reusing this
                        // rule's value.
                        Minheight = 0.0; Maxheight = 0.0;
                    }
                    else
                    {
                        isHeight = true;
                    }
                    // Width, length and gross weight follow the same four cases as height, with
                    // inclusive bounds and 0 meaning either open or not supplied.
                    if (width != 0)
                    {
                        if (MinWidth1 != 0 && MaxWidth1 != 0)
                        {
                            if (width >= MinWidth1 && width <= MaxWidth1)
                            {
                                isWidth = true;
                            }
                            else
                            {
                                isWidth = false;
                            }
                        }
                        else if (MinWidth1 != 0 && MaxWidth1 == 0)
                        {
                            if (width >= MinWidth1)
                            {
                                isWidth = true;
                            }
                            else
                            {
                                isWidth = false;
                            }
                        }
                        else if (MinWidth1 == 0 && MaxWidth1 != 0)
                        {
                            if (width <= MaxWidth1)
                            {
                                isWidth = true;
                            }
                            else
                            {
                                isWidth = false;
                            }
                        }
                        else if (MinWidth1 == 0 && MaxWidth1 == 0)
                        {
                            isWidth = true;
                        }
                        MinWidth1 = 0.0; MaxWidth1 = 0.0;
                    }
                    else
                    {
                        isWidth = true;
                    }
                    if (length != 0)
                    {
                        if (MinLength1 != 0 && MaxLength1 != 0)
                        {
                            if (length >= MinLength1 && length <= MaxLength1)
                            {
                                isLength = true;
                            }
                            else
                            {
                                isLength = false;
                            }
                        }
                        else if (MinLength1 != 0 && MaxLength1 == 0)
                        {
                            if (length >= MinLength1)
                            {
                                isLength = true;
                            }
                            else
                            {
                                isLength = false;
                            }
                        }
                        else if (MinLength1 == 0 && MaxLength1 != 0)
                        {
                            if (length <= MaxLength1)
                            {
                                isLength = true;
                            }
                            else
                            {
                                isLength = false;
                            }
                        }
                        else if (MinLength1 == 0 && MaxLength1 == 0)
                        {
                            isLength = true;
                        }
                        MinLength1 = 0.0; MaxLength1 = 0.0;
                    }
                    else
                    {
                        isLength = true;
                    }
                    if (grossWeight != 0)
                    {
                        if (MinGrossWeight1 != 0 && MaxGrossWeight1 != 0)
                        {
                            if (grossWeight >= MinGrossWeight1 && grossWeight <= MaxGrossWeight1)
                            {
                                isGrossweight = true;
                            }
                            else
                            {
                                isGrossweight = false;
                            }
                        }
                        else if (MinGrossWeight1 != 0 && MaxGrossWeight1 == 0)
                        {
                            if (grossWeight >= MinGrossWeight1)
                            {
                                isGrossweight = true;
                            }
                            else
                            {
                                isGrossweight = false;
                            }
                        }
                        else if (MinGrossWeight1 == 0 && MaxGrossWeight1 != 0)
                        {
                            if (grossWeight <= MaxGrossWeight1)
                            {
                                isGrossweight = true;
                            }
                            else
                            {
                                isGrossweight = false;
                            }
                        }
                        else if (MinGrossWeight1 == 0 && MaxGrossWeight1 == 0)
                        {
                            isGrossweight = true;
                        }
                        MinGrossWeight1 = 0.0; MaxGrossWeight1 = 0.0;
                    }
                    else
                    {
                        isGrossweight = true;
                    }
                    // All four flags must hold for the same rule. A failing rule sets the result
                    // to false and the loop continues, so a later rule of the same type can still
                    // turn it true.
                    if (isHeight == true && isLength == true && isWidth == true && isGrossweight == true)
                    {
                        isvaliddimension = true;
                        // The break keeps the first passing rule's result. Without it, a later
                        // failing rule would overwrite true with false.
                        break;
                    }
                    else
                    {
                        isvaliddimension = false;
                    }

                }

            }

            // The result is false when no rule has the requested type, or when none of the
            // matching rules fits all four values.
            return isvaliddimension;
        }
        #endregion

        #region set generic rule xml

        /// <summary>
        /// Runs the same rule checks as checkForGenericRule but records them as text. With all four
        /// values non-zero, each rule whose TYPE equals permitType adds a "T#" or "F#" mark for
        /// height, width, length and gross weight, then "True" or "False" for the rule as a whole.
        /// No break is taken, so segments from every matching rule are joined with no separator,
        /// for example "T#F#T#T#FalseT#T#T#T#True". If no rule matches, the result is an empty
        /// string.
        /// </summary>
        public string checkForGenericRuleString(string permitType, double height, double width, double length, double grossWeight, string loadType, string interstateAllowed)
        {
            string XMLPath = "";

            String MinHeight, MaxHeight, MinWidth, MaxWidth, MinLength, MaxLength, MinGrossWeight, MaxGrossWeight = "";
            double Minheight = 0.0, Maxheight = 0.0, MinWidth1 = 0.0, MaxWidth1 = 0.0, MinLength1 = 0.0, MaxLength1 = 0.0, MinGrossWeight1 = 0.0, MaxGrossWeight1 = 0.0;
            Boolean isHeight = false; Boolean isLength = false; Boolean isWidth = false; Boolean isGrossweight = false;

            // booleanValue accumulates across all matching rules and is never reset inside the
            // loop.
            string booleanValue = "";


            XMLPath = ODOWSettings.GenericPermitRuleXmlPath;
            System.Xml.XmlDocument xmlDoc = new XmlDocument();
            // As in checkForGenericRule, the rule file is parsed from the mapped web path on every
            // call.
            xmlDoc.Load(HttpContext.Current.Server.MapPath(XMLPath));
            foreach (XmlNode node in xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION).ChildNodes)
            {
                XmlNodeList xmlNl = node.ChildNodes;
                string nodeName = node.Name;
                // Type matching uses case-sensitive equality, and every rule element must carry a
                // TYPE child.
                if (permitType == xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.TYPE).InnerText)
                {
                    MinHeight = xmlDoc.SelectSingleNode("/ " + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_HEIGHT).InnerText;
                    if (MinHeight != "")
                    {
                        Minheight = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", MinHeight).TableE.Trim());
                    }
                    MaxHeight = xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_HEIGHT).InnerText;
                    if (MaxHeight != "")
                    {
                        Maxheight = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", MaxHeight).getTableE().Trim());
                    }
                    // The remaining bounds are resolved as in checkForGenericRule: a non-empty
                    // code goes through the LIMHGT table and its text is parsed as a double.
                    if (xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_WIDTH).InnerText != "")
                    {
                        MinWidth1 = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_WIDTH).InnerText).getTableE().Trim());
                    }
                    if (xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_WIDTH).InnerText != "")
                    {
                        MaxWidth1 = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_WIDTH).InnerText).getTableE().Trim());
                    }
                    if (xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_LENGTH).InnerText != "")
                    {
                        MinLength1 = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_LENGTH).InnerText).getTableE().Trim());
                    }
                    if (xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_LENGTH).InnerText != "")
                    {
                        MaxLength1 = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_LENGTH).InnerText).getTableE().Trim());
                    }
                    if (xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_GROSS_WEIGHT).InnerText != "")
                    {
                        MinGrossWeight1 = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MIN_GROSS_WEIGHT).InnerText).getTableE().Trim());
                    }
                    if (xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_GROSS_WEIGHT).InnerText != "")
                    {
                        MaxGrossWeight1 = Convert.ToDouble(GenServiceFactory.getCodeTableService().getCodeTableDesc("LIMHGT", xmlDoc.SelectSingleNode("/" + ODOWConstants.DimensionNodeNames.DIMENSION + "/" + nodeName + "/" + ODOWConstants.DimensionNodeNames.MAX_GROSS_WEIGHT).InnerText).getTableE().Trim());
                    }
                    // Each branch both sets the flag and appends the matching mark, keeping the
                    // flag and the text in step. The bounds and the zero rules are the same as in
                    // checkForGenericRule.
                    if (height != 0)
                    {
                        if (Minheight != 0 && Maxheight != 0)
                        {
                            if (height >= Minheight && height <= Maxheight)
                            {
                                isHeight = true;
                                booleanValue = booleanValue + "T#";
                            }
                            else
                            {
                                isHeight = false;
                                booleanValue = booleanValue + "F#";
                            }
                        }
                        else if (Minheight != 0 && Maxheight == 0)
                        {
                            if (height >= Minheight)
                            {
                                isHeight = true;
                                booleanValue = booleanValue + "T#";
                            }
                            else
                            {
                                isHeight = false;
                                booleanValue = booleanValue + "F#";
                            }
                        }
                        else if (Minheight == 0 && Maxheight != 0)
                        {
                            if (height <= Maxheight)
                            {
                                isHeight = true;
                                booleanValue = booleanValue + "T#";
                            }
                            else
                            {
                                isHeight = false;
                                booleanValue = booleanValue + "F#";
                            }
                        }
                        else if (Minheight == 0 && Maxheight == 0)
                        {
                            isHeight = true;
                            booleanValue = booleanValue + "T#";

                        }

                        // Clearing the bounds keeps an empty entry in a later matching rule from
                        // inheriting this rule's value.
                        Minheight = 0.0; Maxheight = 0.0;
                    }
                    else
                    {
                        // A height of 0 is recorded as "T#", so the trail alone does not show
                        // whether a value was supplied.
                        isHeight = true;
                        booleanValue = booleanValue + "T#";
                    }
                    if (width != 0)
                    {
                        if (MinWidth1 != 0 && MaxWidth1 != 0)
                        {
                            if (width >= MinWidth1 && width <= MaxWidth1)
                            {
                                isWidth = true;
                                booleanValue = booleanValue + "T#";
                            }
                            else
                            {
                                isWidth = false;
                                booleanValue = booleanValue + "F#";
                            }
                        }
                        else if (MinWidth1 != 0 && MaxWidth1 == 0)
                        {
                            if (width >= MinWidth1)
                            {
                                isWidth = true;
                                booleanValue = booleanValue + "T#";
                            }
                            else
                            {
                                isWidth = false;
                                booleanValue = booleanValue + "F#";
                            }
                        }
                        else if (MinWidth1 == 0 && MaxWidth1 != 0)
                        {
                            if (width <= MaxWidth1)
                            {
                                isWidth = true;
                                booleanValue = booleanValue + "T#";
                            }
                            else
                            {
                                isWidth = false;
                                booleanValue = booleanValue + "F#";
                            }
                        }
                        else if (MinWidth1 == 0 && MaxWidth1 == 0)
                        {
                            isWidth = true;
                            booleanValue = booleanValue + "T#";
                        }
                        MinWidth1 = 0.0; MaxWidth1 = 0.0;
                    }
                    else
                    {
                        isWidth = true;
                        booleanValue = booleanValue + "T#";
                    }
                    if (length != 0)
                    {
                        if (MinLength1 != 0 && MaxLength1 != 0)
                        {
                            if (length >= MinLength1 && length <= MaxLength1)
                            {
                                isLength = true;
                                booleanValue = booleanValue + "T#";
                            }
                            else
                            {
                                isLength = false;
                                booleanValue = booleanValue + "F#";
                            }
                        }
                        else if (MinLength1 != 0 && MaxLength1 == 0)
                        {
                            if (length >= MinLength1)
                            {
                                isLength = true;
                                booleanValue = booleanValue + "T#";
                            }
                            else
                            {
                                isLength = false;
                                booleanValue = booleanValue + "F#";
                            }
                        }
                        else if (MinLength1 == 0 && MaxLength1 != 0)
                        {
                            if (length <= MaxLength1)
                            {
                                isLength = true;
                                booleanValue = booleanValue + "T#";
                            }
                            else
                            {
                                isLength = false;
                                booleanValue = booleanValue + "F#";
                            }
                        }
                        else if (MinLength1 == 0 && MaxLength1 == 0)
                        {
                            isLength = true;
                            booleanValue = booleanValue + "T#";
                        }

                        MinLength1 = 0.0; MaxLength1 = 0.0;
                    }
                    else
                    {
                        isLength = true;
                    }
                    if (grossWeight != 0)
                    {
                        if (MinGrossWeight1 != 0 && MaxGrossWeight1 != 0)
                        {
                            if (grossWeight >= MinGrossWeight1 && grossWeight <= MaxGrossWeight1)
                            {
                                isGrossweight = true;
                                booleanValue = booleanValue + "T#";
                            }
                            else
                            {
                                isGrossweight = false;
                                booleanValue = booleanValue + "F#";
                            }
                        }
                        else if (MinGrossWeight1 != 0 && MaxGrossWeight1 == 0)
                        {
                            if (grossWeight >= MinGrossWeight1)
                            {
                                isGrossweight = true;
                                booleanValue = booleanValue + "T#";
                            }
                            else
                            {
                                isGrossweight = false;
                                booleanValue = booleanValue + "F#";
                            }
                        }
                        else if (MinGrossWeight1 == 0 && MaxGrossWeight1 != 0)
                        {
                            if (grossWeight <= MaxGrossWeight1)
                            {
                                isGrossweight = true;
                                booleanValue = booleanValue + "T#";
                            }
                            else
                            {
                                isGrossweight = false;
                                booleanValue = booleanValue + "F#";
                            }
                        }
                        else if (MinGrossWeight1 == 0 && MaxGrossWeight1 == 0)
                        {
                            isGrossweight = true;
                            booleanValue = booleanValue + "T#";
                        }
                        MinGrossWeight1 = 0.0; MaxGrossWeight1 = 0.0;
                    }
                    else
                    {
                        isGrossweight = true;
                        booleanValue = booleanValue + "T#";

                    }
                    // The rule's verdict is appended after its marks, and is "True" only when all
                    // four flags hold for this rule. Every branch above reassigns its flag, so
                    // flags from an earlier rule never carry into this test.
                    if (isHeight == true && isLength != false && isWidth != false && isGrossweight != false)
                    {
                        booleanValue = booleanValue + "True";
                    }
                    else
                    {
                        booleanValue = booleanValue + "False";
                    }
                }

            }

            // The caller gets the concatenated trail of every matching rule. Its final "True" or
            // "False" belongs to the last matching rule in the file.
            return booleanValue;
        }
        #endregion

        #region Validate dimension from Definitions
        /// <summary>
        /// Loads the permit type for ODOWSettings.BaseJuris and permitCode, and collects its
        /// numeric limits from the permit definition rows. It returns AppErrors listing any
        /// dimension, gross weight or axle group limit that the inputs exceed. An empty AppErrors
        /// means either no limit was broken or the permit type was not found.
        /// </summary>
        public AppErrors validateDimensionFromPermitDefinition(
            string permitCode,
            double height,
            double width,
            double length,
            double grossWeight,
            List<ODAxleDto> odAxleDtos,
            string permitType
        )
        {
            // Every limit starts at 0, and 0 means the definition sets no such limit, so the
            // matching check is skipped.
            Double definedMinHeight = 0, definedMinWidth = 0, definedMinLength = 0,
                   definedMaxHeight = 0, definedMaxWidth = 0, definedMaxLength = 0,
                   definedMinGrossWeight = 0, definedMaxGrossWeight = 0,
                   definedMaxSingleAxle = 0, definedMaxTandemAxle = 0,
                   definedMaxTripleAxle = 0, definedMaxQuadAxle = 0;
            // The flags start false and are set true only when a supplied, non-zero value passes.
            // A value of 0 leaves its flag false.
            bool isHeight = false, isLength = false, isWidth = false,
                 isGrossweight = false, isAxleWeight = false;
            AppErrors errors = new AppErrors();
            try
            {

                //Permit Requirement
                CdPermitTypesDto odPermiType = Service.odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, permitCode);

                // A null permit type skips every check, and the empty errors object is returned.
                if (odPermiType != null)
                {
                    // Definition rows are fetched by the permit type's base jurisdiction, permit
                    // code and sequence number, so the limits come from that exact sequence.
                    List<CdPermitDefinitionDto> ODList = Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDtoList(odPermiType.getBaseJur(), odPermiType.getPermitCd(), odPermiType.getPermitSeqNbr());
                    foreach (CdPermitDefinitionDto odoPermitDefinitionDAO in ODList)
                    {

                        //Dimension Requirement
                        if (StringUtil.equalsIgnoreCase(Convert.ToString(Convert.ToString(odoPermitDefinitionDAO.getPropertyId())), Convert.ToString(501)))
                            definedMaxHeight = Convert.ToDouble(odoPermitDefinitionDAO.getPropertyValue());
                        else if (StringUtil.equalsIgnoreCase(Convert.ToString(odoPermitDefinitionDAO.getPropertyId()), Convert.ToString(502)))
                            definedMaxWidth = Convert.ToDouble(odoPermitDefinitionDAO.getPropertyValue());
                        else if (StringUtil.equalsIgnoreCase(Convert.ToString(odoPermitDefinitionDAO.getPropertyId()), Convert.ToString(503)))
                            definedMaxLength = Convert.ToDouble(odoPermitDefinitionDAO.getPropertyValue());
                        else if (StringUtil.equalsIgnoreCase(Convert.ToString(odoPermitDefinitionDAO.getPropertyId()), Convert.ToString(504)))
                            definedMaxGrossWeight = Convert.ToDouble(odoPermitDefinitionDAO.getPropertyValue());
                        else if (StringUtil.equalsIgnoreCase(Convert.ToString(odoPermitDefinitionDAO.getPropertyId()), Convert.ToString(505)))
                            definedMinHeight = Convert.ToDouble(odoPermitDefinitionDAO.getPropertyValue());
                        else if (StringUtil.equalsIgnoreCase(Convert.ToString(odoPermitDefinitionDAO.getPropertyId()), Convert.ToString(506)))
                            definedMinWidth = Convert.ToDouble(odoPermitDefinitionDAO.getPropertyValue());
                        else if (StringUtil.equalsIgnoreCase(Convert.ToString(odoPermitDefinitionDAO.getPropertyId()), Convert.ToString(507)))
                            definedMinLength = Convert.ToDouble(odoPermitDefinitionDAO.getPropertyValue());
                        else if (StringUtil.equalsIgnoreCase(Convert.ToString(odoPermitDefinitionDAO.getPropertyId()), Convert.ToString(508)))
                            definedMinGrossWeight = Convert.ToDouble(odoPermitDefinitionDAO.getPropertyValue());
                        else if (StringUtil.equalsIgnoreCase(Convert.ToString(odoPermitDefinitionDAO.getPropertyId()), Convert.ToString(509)))
                            definedMaxSingleAxle = Convert.ToDouble(odoPermitDefinitionDAO.getPropertyValue());
                        else if (StringUtil.equalsIgnoreCase(Convert.ToString(odoPermitDefinitionDAO.getPropertyId()), Convert.ToString(510)))
                            definedMaxTandemAxle = Convert.ToDouble(odoPermitDefinitionDAO.getPropertyValue());
                        else if (StringUtil.equalsIgnoreCase(Convert.ToString(odoPermitDefinitionDAO.getPropertyId()), Convert.ToString(511)))
                            definedMaxTripleAxle = Convert.ToDouble(odoPermitDefinitionDAO.getPropertyValue());
                        else if (StringUtil.equalsIgnoreCase(Convert.ToString(odoPermitDefinitionDAO.getPropertyId()), Convert.ToString(512)))
                            definedMaxQuadAxle = Convert.ToDouble(odoPermitDefinitionDAO.getPropertyValue());

                    }
                    // Maximum is tested before minimum, so each dimension yields at most one
                    // message. The limits are exclusive, so a height equal to the maximum or
                    // minimum passes.
                    if (height != 0)
                    {
                        if (definedMaxHeight != 0 && height > definedMaxHeight)
                        {
                            // The message uses category DIMENTION/WEIGHT OVERRIDE, code GEN4220,
                            // and arguments for the side of the bound, the dimension name and the
                            // limit. convertToFtInch formats the limit as feet and inches text.
                            errors.addAppError(IrpSettings.ApplicationMessages("DIMENTION/WEIGHT OVERRIDE", "GEN4220", new string[] { "Maximum", "Height", convertToFtInch(definedMaxHeight) }));

                        }
                        // isHeight is set to true only when both the maximum and minimum tests
                        // pass. The same pattern holds for width, length and gross weight below.
                        else if (definedMinHeight != 0 && height < definedMinHeight)
                        {
                            errors.addAppError(IrpSettings.ApplicationMessages("DIMENTION/WEIGHT OVERRIDE", "GEN4220", new string[] { "Minimum", "Height", convertToFtInch(definedMinHeight) }));

                        }
                        else
                        {
                            isHeight = true;
                        }
                    }
                    // Width uses the same max-then-min order and exclusive limits as height.
                    if (width != 0)
                    {
                        if (definedMaxWidth != 0 && width > definedMaxWidth)
                        {
                            errors.addAppError(IrpSettings.ApplicationMessages("DIMENTION/WEIGHT OVERRIDE", "GEN4220", new string[] { "Maximum", "Width", convertToFtInch(definedMaxWidth) }));

                        }
                        else if (definedMinWidth != 0 && width < definedMinWidth)
                        {
                            errors.addAppError(IrpSettings.ApplicationMessages("DIMENTION/WEIGHT OVERRIDE", "GEN4220", new string[] { "Minimum", "Width", convertToFtInch(definedMinWidth) }));

                        }
                        else
                        {
                            isWidth = true;
                        }
                    }
                    // Length is checked in the same way and also formats its limit with
                    // convertToFtInch.
                    if (length != 0)
                    {
                        if (definedMaxLength != 0 && length > definedMaxLength)
                        {
                            errors.addAppError(IrpSettings.ApplicationMessages("DIMENTION/WEIGHT OVERRIDE", "GEN4220", new string[] { "Maximum", "Length", convertToFtInch(definedMaxLength) }));

                        }
                        else if (definedMinLength != 0 && length < definedMinLength)
                        {
                            errors.addAppError(IrpSettings.ApplicationMessages("DIMENTION/WEIGHT OVERRIDE", "GEN4220", new string[] { "Minimum", "Length", convertToFtInch(definedMinLength) }));

                        }
                        else
                        {
                            isLength = true;
                        }
                    }
                    // Gross weight uses the same checks but formats its limit with convertToKg
                    // instead of convertToFtInch.
                    if (grossWeight != 0)
                    {
                        if (definedMaxGrossWeight != 0 && grossWeight > definedMaxGrossWeight)
                        {
                            errors.addAppError(IrpSettings.ApplicationMessages("DIMENTION/WEIGHT OVERRIDE", "GEN4220", new string[] { "Maximum", "Gross Weight", convertToKg(definedMaxGrossWeight) }));

                        }
                        else if (definedMinGrossWeight != 0 && grossWeight < definedMinGrossWeight)
                        {
                            errors.addAppError(IrpSettings.ApplicationMessages("DIMENTION/WEIGHT OVERRIDE", "GEN4220", new string[] { "Minimum", "Gross Weight", convertToKg(definedMinGrossWeight) }));

                        }
                        else
                        {
                            isGrossweight = true;
                        }
                    }
                    // When this test holds, every dimension and gross weight error gathered above
                    // is dropped. Because && binds tighter than ||, the test passes if height,
                    // length or gross weight passed, or if width passed and permitType equals
                    // Superload ignoring case. For example, a passing height alongside a failing
                    // length still clears the length error.
                    if (isHeight || isLength || isGrossweight || isWidth && StringUtil.equalsIgnoreCase(permitType, "Superload"))
                    {
                        // Axle errors found below are added to this new object, so they are kept
                        // whatever happened here.
                        errors = new AppErrors();
                    }


                    // Walks the axles from the front, trying the largest group first at each
                    // index: quad, then triple, then tandem, then single. A group that passes is
                    // skipped over, and the first overweight group adds one error and ends the
                    // walk, so at most one axle message is added. An empty list skips the loop,
                    // and a null list throws and is wrapped by the catch.
                    for (int i = 0; i < odAxleDtos.Count; i++)
                    {
                        // A quad group needs four axles from i onward, and the AxleSpacing values
                        // of axles i, i+1 and i+2 must total under 108. With five axles, a quad is
                        // tried only at i of 0 or 1.
                        if (definedMaxQuadAxle != 0 && i <= odAxleDtos.Count - 4
                            && odAxleDtos[i].AxleSpacing + odAxleDtos[i + 1].AxleSpacing + odAxleDtos[i + 2].AxleSpacing < 108)
                        {
                            // The four axle weights are summed, and only a total strictly above
                            // the quad limit fails.
                            if (odAxleDtos[i].AxleWeight + odAxleDtos[i + 1].AxleWeight + odAxleDtos[i + 2].AxleWeight + odAxleDtos[i + 3].AxleWeight > definedMaxQuadAxle)
                            {
                                // Axle messages use a different ApplicationMessages overload, with
                                // GEN4220 first and no category. The limit is formatted by
                                // convertToKg.
                                errors.addAppError(IrpSettings.ApplicationMessages("GEN4220", "Maximum", "Quad Axle Weight", convertToKg(definedMaxQuadAxle)));
                                // The break stops the walk after the first axle error, so later
                                // axles are not checked.
                                break;

                            }
                            else
                            {
                                // Adding 3 plus the loop's own increment moves i to the first axle
                                // after the group, so no axle is counted in two groups. From i of
                                // 0, the next check starts at 4.
                                i = i + 3;
                            }
                        }
                        else if (definedMaxTripleAxle != 0 && i <= odAxleDtos.Count - 3
                            && odAxleDtos[i].AxleSpacing + odAxleDtos[i + 1].AxleSpacing < 108)
                        {
                            // This is reached only when no quad applies at i. A triple needs three
                            // axles from i, with the AxleSpacing values of axles i and i+1
                            // totalling under 108. It fails when the three weights exceed the
                            // triple limit.
                            if (odAxleDtos[i].AxleWeight + odAxleDtos[i + 1].AxleWeight + odAxleDtos[i + 2].AxleWeight > definedMaxTripleAxle)
                            {
                                errors.addAppError(IrpSettings.ApplicationMessages("GEN4220", "Maximum", "Triple Axle Weight", convertToKg(definedMaxTripleAxle)));
                                break;

                            }
                            else
                            {
                                // Skips the other two axles of the passing triple.
                                i = i + 2;
                            }

                        }
                        else if (definedMaxTandemAxle != 0 && i <= odAxleDtos.Count - 2
                            && odAxleDtos[i].AxleSpacing < 97 && odAxleDtos[i].AxleSpacing > 40)
                        {
                            // A tandem needs a following axle, and axle i's spacing must lie
                            // strictly between 40 and 97. The two weights are summed against the
                            // tandem limit.
                            if (odAxleDtos[i].AxleWeight + odAxleDtos[i + 1].AxleWeight > definedMaxTandemAxle)
                            {
                                errors.addAppError(IrpSettings.ApplicationMessages("GEN4220", "Maximum", "Tandem Axle Weight", convertToKg(definedMaxTandemAxle)));
                                break;

                            }
                            else
                            {
                                // Skips the second axle of the passing pair.
                                i = i + 1;
                            }
                        }

                        else if (definedMaxSingleAxle != 0 && odAxleDtos[i].AxleWeight > definedMaxSingleAxle)
                        {
                            // This is reached when no group applies at i, so the axle is tested
                            // alone. If no single limit is set, or the axle is within it, the loop
                            // moves on to the next axle.
                            errors.addAppError(IrpSettings.ApplicationMessages("GEN4220", "Maximum", "Single Axle Weight", convertToKg(definedMaxSingleAxle)));
                            break;

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a service error, a null axle list or an unparsable limit,
                // is rethrown as a plain Exception whose message starts with the class and method
                // name. The original exception is kept as InnerException, so callers receive no
                // specific exception type.
                throw new Exception("Exception in ODDimensionAndSpecificationParser.validateDimensionFromPermitDefinition():" + ex.Message, ex);
            }
            // Returns the collected errors. After the clearing step, this may be the fresh object
            // holding only axle errors.
            return errors;
        }
        #endregion
    }
}
