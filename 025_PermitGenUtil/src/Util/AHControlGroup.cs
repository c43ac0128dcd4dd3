/*
 * Collects controls and renders them into an XSL-FO document in place of a placeholder block.
 * addControl resolves each control's same, next and base keywords against the last control in the
 * list or against the Start values, and writes plain numbers back into the control, so controls
 * must be added in layout order. setXmlNode runs once the list is complete: it finds the block
 * holding the ToBeReplacedNode text, removes that block's parent and appends one block-container
 * per control. Unit is appended only at render time, so changing it affects every control.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GenUtil.Util;
using System.Xml;

namespace PermitGenUtil.Util
{
    public class AHControlGroup
    {
        /// <summary>
        /// Order matters: the last entry is the reference for the next addControl, and the list
        /// order is the order of the output containers.
        /// </summary>
        private List<AHControl> controlList = new List<AHControl>();
        /// <summary>
        /// Text of the fo:block that setXmlNode searches for; set it before rendering if the
        /// template uses another marker.
        /// </summary>
        private string toBeReplacedNode = "REPLACE THIS CONTROL";
        private string xmlNodeName = "fo:block-container";

        /// <summary>
        /// Appended to Left, Top, Height and Width when rendering; the stored numbers carry no
        /// unit.
        /// </summary>
        private string unit = "pt";
        private string startHeight = "10";
        private string startWidth = "10";
        private string startLeft = "0";
        private string startTop = "0";
        /// <summary>
        /// Replaces AHTextAlign.Base on added controls; exposed as StartTextAlign.
        /// </summary>
        private AHTextAlign textAlign = AHTextAlign.Start;
        
        public AHControlGroup()
        {
        }

        /// <summary>
        /// Keyword matching is exact and case-sensitive, and any other string is kept unchanged.
        /// Height and Width accept only same and base, while Left and Top also accept next. Example
        /// with the defaults: three controls built from a value alone get Left 0, Height 10, and
        /// Top 0, 10 and 20.
        /// </summary>
        public void addControl(AHControl control)
        {
            if (control.Height == "same")
            {
                if (controlList.Count != 0)
                {
                    control.Height = (controlList[controlList.Count -1]).Height;
                }
                else
                {
                    control.Height = startHeight;
                }
            }
            else if (control.Height == "base")
            {
                control.Height = startHeight;
            }
            if (control.Width == "same")
            {
                if (controlList.Count != 0)
                {
                    control.Width = (controlList[controlList.Count - 1]).Width;
                }
                else
                {
                    control.Width = startWidth;
                }
            }
            else if (control.Width == "base")
            {
                control.Width = startWidth;
            }
            if (control.Left == "same")
            {
                if (controlList.Count != 0)
                {
                    control.Left = (controlList[controlList.Count - 1]).Left;
                }
                else
                {
                    control.Left = startLeft;
                }
            }
            else if (control.Left == "next")
            {
                // next for Left places the control to the right of the previous one: previous Left
                // 0 and Width 10 give Left 10. With an empty list it falls back to StartLeft.
                if (controlList.Count != 0)
                {
                    // The previous Left and Width must parse as numbers in the invariant culture.
                    // They always do when the previous control went through addControl with
                    // numeric Start values. A non-numeric value throws FormatException.
                    control.Left = (Convert.ToString(Convert.ToDouble((controlList[controlList.Count - 1]).Left, CultureInfo.InvariantCulture) + Convert.ToDouble((controlList[controlList.Count - 1]).Width, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
                }
                else
                {
                    control.Left = startLeft;
                }
            }
            else if (control.Left == "base")
            {
                control.Left = startLeft;
            }
            if (control.Top == "same")
            {
                if (controlList.Count != 0)
                {
                    control.Top = (controlList[controlList.Count - 1])
                    .Top;
                }
                else
                {
                    control.Top = startTop;
                }
            }
            else if (control.Top == "next")
            {
                // next for Top places the control below the previous one: previous Top 10 and
                // Height 10 give Top 20. The same parse rule as for Left applies.
                if (controlList.Count != 0)
                {
                    control.Top = (Convert.ToString(Convert.ToDouble((controlList[controlList.Count - 1]).Top, CultureInfo.InvariantCulture) + Convert.ToDouble((controlList[controlList.Count - 1]).Height, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
                }
                else
                {
                    control.Top = startTop;
                }
            }
            else if (control.Top == "base")
            {
                control.Top = startTop;
            }
            // If StartTextAlign is itself Base, the control stays Base and renders an empty
            // text-align.
            if (control.TextAlign == AHTextAlign.Base)
            {
                control.TextAlign = textAlign;
            }
            // The caller's instance is stored, not a copy, so any later change to it shows up at
            // render time.
            controlList.Add(control);
        }

        /// <summary>
        /// Copies references to the other group's controls without passing them through addControl,
        /// so they keep the positions that group resolved; its Start values and Unit are not
        /// carried over. A following next in this group builds on the last copied control.
        /// </summary>
        public void addControlGroup(AHControlGroup ahControlGroup)
        {
            for (int i =0; i < ahControlGroup.controlList.Count; i++)
            {
                controlList.Add(ahControlGroup.controlList[i]);
            }
        }

        /// <summary>
        /// If no placeholder is found, the document is left as it is. The placeholder's parent is
        /// removed, not only the block, and the new containers go after the grandparent's existing
        /// children rather than where that parent stood; the placeholder must have a grandparent.
        /// </summary>
        public void setXmlNode(XmlDocument xmlDocument)
        {
            XmlNode xmlNode = StringUtil.findXmlNode(xmlDocument, "fo:block", toBeReplacedNode);
            if (xmlNode != null)
            {

                XmlNode parentNode = xmlNode.ParentNode;
                XmlNode parentParentNode = parentNode.ParentNode;
                parentParentNode.RemoveChild(parentNode);
                // Each control is paired with the one before it, or with null for the first.
                for (int i = 0; i < controlList.Count; i++)
                {
                    AHControl pvAHControl;
                    if (i == 0)
                    {
                        pvAHControl = null;
                    }
                    else
                    {
                        pvAHControl = controlList[i-1];
                    }
                   
                    parentParentNode.AppendChild(getXmlNodeFromControl(pvAHControl, controlList[i], xmlDocument));
                }
            }

        }

        /// <summary>
        /// Every container gets the same eleven attributes; an option that matches no mapped enum
        /// value still gets its attribute, with an empty value. Its single fo:block child holds
        /// either literal text or an xsl:value-of.
        /// </summary>
        private XmlNode getXmlNodeFromControl(AHControl prevControl, AHControl control, XmlDocument xmlDocument)
        {
            XmlElement xmlElement = xmlDocument.CreateElement(xmlNodeName, "http://www.w3.org/1999/XSL/Format"); 
            XmlAttribute xmlAttributeab = xmlDocument.CreateAttribute("absolute-position");
            
            if (control.AbsoultePosition == AHAbsolutePosition.Absolute)
            {
                xmlAttributeab.Value = "absolute";
            }
            else
            {
                xmlAttributeab.Value = "";
            }
            xmlElement.Attributes.Append(xmlAttributeab);
            

            XmlAttribute xmlAttributeff = xmlDocument.CreateAttribute("font-family");
            if ( control.Font == AHFont.Arial)
            {
                xmlAttributeff.Value = "Arial";
            }
            else
            {
                xmlAttributeff.Value = "";
            }
            xmlElement.Attributes.Append(xmlAttributeff);


            XmlAttribute xmlAttributefw = xmlDocument.CreateAttribute("font-weight");
            if (control.FontWeight == AHFontWeight.Bold)
            {
                xmlAttributefw.Value = "bold";
            }
            else
            {
                xmlAttributefw.Value = "";
            }
            xmlElement.Attributes.Append(xmlAttributefw);

            XmlAttribute xmlAttributefs = xmlDocument.CreateAttribute("font-size");
            // Copied as is because it already carries its unit, for example 10pt.
            xmlAttributefs.Value = control.FontSize;
            xmlElement.Attributes.Append(xmlAttributefs);


            XmlAttribute xmlAttributeh = xmlDocument.CreateAttribute("height");
            // Example: Height 10 with Unit pt gives 10pt.
            xmlAttributeh.Value = control.Height + unit;
            xmlElement.Attributes.Append(xmlAttributeh);


            XmlAttribute xmlAttributel = xmlDocument.CreateAttribute("left");
            xmlAttributel.Value = control.Left + unit;
            xmlElement.Attributes.Append(xmlAttributel);


            XmlAttribute xmlAttributet = xmlDocument.CreateAttribute("top");
            xmlAttributet.Value = control.Top + unit;
            xmlElement.Attributes.Append(xmlAttributet);


            XmlAttribute xmlAttributew = xmlDocument.CreateAttribute("width");
            xmlAttributew.Value = control.Width + unit;
            xmlElement.Attributes.Append(xmlAttributew);


            XmlAttribute xmlAttributeo = xmlDocument.CreateAttribute("overflow");
            if (control.Overflow == AHOverflow.Condense)
            {
                xmlAttributeo.Value = "condense";
            }
            xmlElement.Attributes.Append(xmlAttributeo);

            // Fixed at font-size for every control, whatever its Overflow.
            XmlAttribute xmlAttributeoc = xmlDocument.CreateAttribute("axf:overflow-condense");
            xmlAttributeoc.Value = "font-size";
            xmlElement.Attributes.Append(xmlAttributeoc);


            XmlAttribute xmlAttributetx = xmlDocument.CreateAttribute("text-align");
            if (control.TextAlign == AHTextAlign.Start)
            {
                xmlAttributetx.Value = "start";
            }
            else if (control.TextAlign == AHTextAlign.End)
            {
                xmlAttributetx.Value = "end";
            }
            xmlElement.Attributes.Append(xmlAttributetx);

            XmlNode node = xmlDocument.CreateElement("fo:block", "http://www.w3.org/1999/XSL/Format"); 
            XmlAttribute xmlAttributeta = xmlDocument.CreateAttribute("start-indent");
            xmlAttributeta.Value = "0pt";
            node.Attributes.Append(xmlAttributeta);

            // A value starting with @ becomes a reference: @Name gives an xsl:value-of with select
            // Name. Trim only serves the emptiness test, so an all-blank value is written as
            // literal text, and a space before the @ also makes the value literal. A null value
            // throws here.
            if(control.ValueToBePrinted.Trim() != "" && control.ValueToBePrinted.Substring(0, 1) == "@")
            {
                // Created in the XSLT namespace, unlike the FO elements around it.
                XmlNode valueOf = xmlDocument.CreateElement("xsl:value-of", "http://www.w3.org/1999/XSL/Transform");
                XmlAttribute select = xmlDocument.CreateAttribute("select");
                select.Value = control.ValueToBePrinted.Substring(1);
                valueOf.Attributes.Append(select);
                node.AppendChild(valueOf);

            }
            else
            {
                // The InnerText setter escapes markup characters, so the value appears as text,
                // not as XML.
                node.InnerText = control.ValueToBePrinted;
            }
            xmlElement.AppendChild(node);
            return xmlElement;
        }

        public string ToBeReplacedNode
        {
            get
            {
                return toBeReplacedNode;
            }
            set
            {
                toBeReplacedNode = value;
            }
        }

        public string Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = value;
            }
        }

        /// <summary>
        /// Start values must be numbers in the invariant culture, such as 12.5, because next later
        /// parses them.
        /// </summary>
        public string StartLeft
        {
            get
            {
                return startLeft;
            }
            set
            {
                startLeft = value;
            }
        }

        public string StartTop
        {
            get
            {
                return startTop;
            }
            set
            {
                startTop = value;
            }
        }

        public string StartHeight
        {
            get
            {
                return startHeight;
            }
            set
            {
                startHeight = value;
            }
        }

        public string StartWidth
        {
            get
            {
                return startWidth;
            }
            set
            {
                startWidth = value;
            }
        }

        public AHTextAlign StartTextAlign
        {
            get
            {
                return textAlign;
            }
            set
            {
                textAlign = value;
            }
        }
    }
}
