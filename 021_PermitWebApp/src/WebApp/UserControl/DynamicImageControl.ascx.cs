/*
 * Serves a bitmap held in the session as an image response, or else points its Image control at a
 * URL that requests that image. On a normal load it sets DyImage's URL to
 * LoadDimensionDetails.aspx with a query parameter named after the control's ID. When the browser
 * fetches that URL, Page_Load finds the parameter and writes the bitmap in place of the page.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Imaging;
using GenServiceLayer.Util;


namespace WebApp.UserControl
{
    public partial class DynamicImageControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Stored under the fixed session key "bitmap", so every instance in the same session
        /// shares one image.
        /// </summary>
        public Bitmap bitMap
        {
            set
            {
                Session.Add("bitmap", value);
            }
            get
            {
                return (Bitmap)Session["bitmap"];
            }
        }
        public enum ContentType
        {
            Gif = 0,
            Jpeg,
            Png
        }
        public ContentType ImageType = ContentType.Jpeg;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the presence of the parameter is checked, not its value.
            if (Request.Params[this.ID] != null)
            {
                Response.Clear();
                Response.ContentType = "Image/" + ImageType.ToString();

                if (bitMap != null)
                {
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                    {
                        bitMap.Save(ms, getFormat((int)ImageType));
                        ms.WriteTo(Response.OutputStream);
                    }
                }

                // Response.End stops the page here, so no page markup follows the image bytes;
                // with no bitmap the response body is empty.
                Response.End();
            }
            if (Request.Url.ToString().IndexOf("?") == -1)
            {
                DyImage.ImageUrl = "~/LoadDimension/LoadDimensionDetails.aspx?" + this.ID + "=" + HttpUtility.UrlEncode(ServiceUtil.getCelticEncrypted("Show"));
            }
            else
            {
                DyImage.ImageUrl = "~/LoadDimension/LoadDimensionDetails.aspx?" + this.ID + "=" + HttpUtility.UrlEncode(ServiceUtil.getCelticEncrypted("Show"));
            }

        }
        /// <summary>
        /// Maps the enum's number to an image format; any other number falls back to Jpeg.
        /// </summary>
        private ImageFormat getFormat(int i)
        {
            ImageFormat iFormat = ImageFormat.Jpeg;
            switch (i)
            {
                case (0):
                    iFormat = ImageFormat.Gif;
                    break;
                case (1):
                    iFormat = ImageFormat.Jpeg;
                    break;

                case (2):
                    iFormat = ImageFormat.Png;
                    break;

            }
            return iFormat;
        }
    }
}
