/*
 * Holds the layout, font and text settings of one printed item, which AHControlGroup turns into an
 * XSL-FO block-container. Left, Top, Height and Width are strings holding either a number or one
 * of the keywords same, next and base. AHControlGroup.addControl replaces the keywords with
 * numbers through the setters, so a control is changed in place when it is added. Overflow and
 * absolute position have no setter and no constructor argument, so every instance keeps Condense
 * and Absolute.
 */
using GenUtil.Util;

namespace PermitGenUtil.Util
{
    public class AHControl
    {
        //XML ATTRIBUTES
        private AHFontWeight fontWeight;
        private AHFontStyle fontStyle;
        /// <summary>
        /// Lebel unless a constructor passes another type; the one-argument constructor always sets
        /// Lebel.
        /// </summary>
        private AHControlType controlType = AHControlType.Lebel;
        /// <summary>
        /// Default placement is the group's start left, with top right after the previous control,
        /// so controls built with only a value stack downward.
        /// </summary>
        private string left = "base";
        private string top = "next";
        private string height = "base";
        private string width = "base";
        private AHAbsolutePosition absolutePosition = AHAbsolutePosition.Absolute;
        /// <summary>
        /// Written to the output as given, unit included, unlike the position and size fields,
        /// which get the group's unit appended.
        /// </summary>
        private string fontSize = "10pt";
        private AHFont font = AHFont.Arial;
        private AHOverflow overflow = AHOverflow.Condense;

        /// <summary>
        /// Plain text, or, when it begins with @, a select expression that the group emits as
        /// xsl:value-of; it must not be null when the group renders it.
        /// </summary>
        private string valueToBePrinted = "";
        /// <summary>
        /// Base means the control takes the group's StartTextAlign when it is added.
        /// </summary>
        private AHTextAlign textAlign = AHTextAlign.Base;

        /// <summary>
        /// Keeps every other default, so the control lands at the group's start left and start
        /// size, directly below the previous control.
        /// </summary>
        public AHControl(string valueToBePrinted)
        {
            this.controlType = AHControlType.Lebel;
            this.valueToBePrinted = valueToBePrinted;
        }

        public AHControl(AHControlType controlType, string valueToBePrinted,
            string left, string top, string height, string width)
        {
            this.controlType = controlType;
            this.valueToBePrinted = valueToBePrinted;
            this.left = left;
            this.top = top;
            this.height = height;
            this.width = width;
        }

        public AHControl(AHControlType controlType, string valueToBePrinted, string left, string top, string height, string width,
            AHTextAlign textAlign)
        {
            this.controlType = controlType;
            this.valueToBePrinted = valueToBePrinted;
            this.left = left;
            this.top = top;
            this.height = height;
            this.width = width;
            this.textAlign = textAlign;
        }

        /// <summary>
        /// The only constructor that sets the font fields; the others leave fontSize at 10pt, font
        /// at Arial, and fontWeight and fontStyle at their enum defaults.
        /// </summary>
        public AHControl(AHControlType controlType, string valueToBePrinted,
            string left, string top, string height, string width, AHTextAlign textAlign,
            string fontSize, AHFont font, AHFontWeight fontWeight, AHFontStyle fontStyle)
        {
            this.controlType = controlType;
            this.valueToBePrinted = valueToBePrinted;
            this.left = left;
            this.top = top;
            this.height = height;
            this.width = width;
            this.textAlign = textAlign;
            this.fontSize = fontSize;
            this.font = font;
            this.fontWeight = fontWeight;
            this.fontStyle = fontStyle;
        }

        public AHControlType ControlType
        {
            get
            {
                return controlType;
            }
        }

        public string Left
        {
            get
            {
                return left;
            }
            set
            {
                left = value;
            }
        }

        public string Top
        {
            get
            {
                return top;
            } 
            set
            {
                top = value;
            }
        }

        public string Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        public string Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        public AHAbsolutePosition AbsoultePosition
        {
            get
            {
                return absolutePosition;
            }
        }

        public string FontSize
        {
            get
            {
                return fontSize;
            }
        }

        public AHFont Font
        {
            get
            {
                return font;
            }
        }

        public AHFontWeight FontWeight
        {
            get
            {
                return fontWeight;
            }
        }

        public AHFontStyle FontStyle
        {
            get
            {
                return fontStyle;
            }
        }

        public AHOverflow Overflow
        {
            get
            {
                return overflow;
            }
        }

        public string ValueToBePrinted
        {
            get
            {
                return valueToBePrinted;
            }
        }

        public AHTextAlign TextAlign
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
