/*
 * Holds one load's overall height, width, length and load weight in text boxes, with matching
 * confirm labels and a hidden HTA gross-weight flag. FillEdit copies a McsPermitOdowLoadDimDto
 * into both the boxes and the labels. validateDecimalFeilds checks the typed text into a caller's
 * AppErrors, and FillProceedConfirm converts the text back into a record. setFieldColor and
 * resetFieldColor colour the confirm labels. The text boxes are the only state, and every read
 * goes through a trimming property.
 */
using System;
using System.Drawing;
using GenUtil.Dto.OO;
using GenUtil.Util;
using Resources;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The overall dimensions of a single load (height, width, length, load weight) and the HTA
    /// gross-weight flag, in the form the load and dimension page edits and confirms.
    /// </summary>
    public partial class UCSingleDimensionDetails : System.Web.UI.UserControl
    {
        /// <summary>
        /// Getters trim and setters store the text as given. So "  12.5 " typed in a box is read as
        /// "12.5" by validation, conversion and the confirm labels alike.
        /// </summary>
        public string OverAllHeight
        {
            get { return txtOverAllHeight.Text.Trim(); }
            set { txtOverAllHeight.Text = value; }
        }

        public string OverAllWidth
        {
            get { return txtOverAllWidth.Text.Trim(); }
            set { txtOverAllWidth.Text = value; }
        }

        public string OverAllLength
        {
            get { return txtOverAllLength.Text.Trim(); }
            set { txtOverAllLength.Text = value; }
        }

        public string LdWeigth
        {
            get { return txtLdWeigth.Text.Trim(); }
            set { txtLdWeigth.Text = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The numbers are turned to text with ToString, so they follow the current culture's
        /// number format.
        /// </summary>
        public void FillEdit(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            this.OverAllHeight = mcsPermitOdowLoadDimDto.OverAllHeight.ToString();
            this.OverAllWidth = mcsPermitOdowLoadDimDto.OverAllWidth.ToString();
            this.OverAllLength = mcsPermitOdowLoadDimDto.OverAllLength.ToString();
            this.LdWeigth = mcsPermitOdowLoadDimDto.LdWeigth.ToString();
            // The HTA flag is copied as is and shown in no label. FillProceedConfirm copies it
            // back unchanged.
            this.GrossWeightHtaF.Value = mcsPermitOdowLoadDimDto.GrossWeightHtaF;
            // The labels are filled from the properties after the boxes are set, so they show the
            // same text the boxes hold.
            this.lblOverAllHeightConfirm.Text = this.OverAllHeight;
            this.lblOverAllWidthConfirm.Text = this.OverAllWidth;
            this.lblOverAllLengthConfirm.Text = this.OverAllLength;
            this.lblLdWeigthConfirm.Text = this.LdWeigth;
        }

        /// <summary>
        /// Copies what was typed into the record; a blank box gives 0.
        /// </summary>
        public void FillProceedConfirm(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            // Nothing is checked here. The caller runs validateDecimalFeilds first; this method
            // only converts.
            mcsPermitOdowLoadDimDto.OverAllHeight = StringUtil.ConvertToDecimal(this.OverAllHeight);
            mcsPermitOdowLoadDimDto.OverAllWidth = StringUtil.ConvertToDecimal(this.OverAllWidth);
            mcsPermitOdowLoadDimDto.OverAllLength = StringUtil.ConvertToDecimal(this.OverAllLength);
            // Load weight becomes an integer and the dimensions become decimals, matching the
            // numeric and decimal checks below.
            mcsPermitOdowLoadDimDto.LdWeigth = StringUtil.ConvertToInt(this.LdWeigth);
            mcsPermitOdowLoadDimDto.GrossWeightHtaF = this.GrossWeightHtaF.Value;
        }

        /// <summary>
        /// The dimensions are decimals (up to 4 digits and 2 decimals); the load weight is a whole
        /// number.
        /// </summary>
        public void validateDecimalFeilds(AppErrors appErrors)
        {
            // Blank boxes are skipped, so an empty field raises no error here and later converts
            // to 0. Each check adds its messages under that field's label text.
            if (StringUtil.isNotBlank(this.OverAllHeight))
                appErrors.addAppErrors(AppUtil.ValidateDecimal(this.OverAllHeight, Text.lblOverallHight, 4, 2));
            if (StringUtil.isNotBlank(this.OverAllWidth))
                appErrors.addAppErrors(AppUtil.ValidateDecimal(this.OverAllWidth, Text.lblOverallWidth, 4, 2));
            if (StringUtil.isNotBlank(this.OverAllLength))
                appErrors.addAppErrors(AppUtil.ValidateDecimal(this.OverAllLength, Text.lblLength, 4, 2));
            if (StringUtil.isNotBlank(this.LdWeigth))
                appErrors.addAppErrors(AppUtil.ValidateNumeric(this.LdWeigth, Text.lblOverallWeight));
        }

        /// <summary>
        /// Sets all four confirm labels back to black, undoing setFieldColor's red marks.
        /// </summary>
        public void resetFieldColor()
        {
            this.lblOverAllHeightConfirm.ForeColor = Color.Black;
            this.lblOverAllWidthConfirm.ForeColor = Color.Black;
            this.lblOverAllLengthConfirm.ForeColor = Color.Black;
            this.lblLdWeigthConfirm.ForeColor = Color.Black;
        }

        /// <summary>
        /// Shows in red each value that differs from the previous supplement's.
        /// </summary>
        public void setFieldColor(McsPermitOdowLoadDimDto loadDimDto, McsPermitOdowLoadDimDto prevLoadDimDto)
        {
            // Both records must be non-null. Values are compared with Equals on the stored
            // numbers, so decimal 4.5 and 4.50 count as equal and stay black. The HTA flag is not
            // compared.
            this.lblOverAllHeightConfirm.ForeColor = loadDimDto.OverAllHeight.Equals(prevLoadDimDto.OverAllHeight) ? Color.Black : Color.Red;
            this.lblOverAllWidthConfirm.ForeColor = loadDimDto.OverAllWidth.Equals(prevLoadDimDto.OverAllWidth) ? Color.Black : Color.Red;
            this.lblOverAllLengthConfirm.ForeColor = loadDimDto.OverAllLength.Equals(prevLoadDimDto.OverAllLength) ? Color.Black : Color.Red;
            this.lblLdWeigthConfirm.ForeColor = loadDimDto.LdWeigth.Equals(prevLoadDimDto.LdWeigth) ? Color.Black : Color.Red;
        }
    }
}
