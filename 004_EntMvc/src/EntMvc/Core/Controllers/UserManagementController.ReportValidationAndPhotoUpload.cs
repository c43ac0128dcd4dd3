/*
 * Validates report search criteria, returns a short user summary for lookups, and turns a posted
 * base64 photo into a file in the UserProfilePhotoTempFiles folder under CurrentDirectory. For the
 * photo, UploadPhotoDetails_UploadImages builds a fresh model around the posted string,
 * UploadImages checks its type and writes it through saveImage, and the saved path is encrypted
 * and turned into an image source for the JSON reply. DeleteImageFilefromPath removes files from
 * that same folder by the name stored on the user record. Both report validation and the upload
 * report problems through AppErrors rather than exceptions, except that upload exceptions are
 * caught and returned as an error message.
 */
using System;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Unity;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.UserManagement;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants.ErrorMessages;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    public partial class UserManagementController : BaseController
    {
        /// <summary>
        /// The result depends on webContext.IrpFunction: "ROLES_FUNCTION_REPORT" checks only the
        /// delivery fields and returns, "USER_REPORT" goes on to the full date, delivery and
        /// location checks below, and any other function returns an empty list.
        /// </summary>
        public AppErrors validatereport(CreateUserVM model)
        {
            AppErrors appErrors = new AppErrors();
            switch (webContext.IrpFunction)
            {
                case "USER_REPORT":
                    break;
                case "ROLES_FUNCTION_REPORT":
                    // Delivery type "E" needs an email address, and a blank one gives GEN1226
                    // instead of the format check. Type "P" needs a printer.
                    if (model.ElecDevType.Equals("E"))
                    {
                        if (model.EmailId == null || model.EmailId.Trim() == "")
                        {
                            appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(GEN1226), AppResources.lblEmail));
                        }
                        else
                            appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId.Trim()));
                    }
                    if (model.ElecDevType.Equals("P") && StringUtil.isBlank(model.Printer))
                    {
                        appErrors.addAppError(ApplicationMessages(IRPPAY67));
                    }
                    return appErrors;
                default:
                    return appErrors;
            }
            //date should be less than or equal to  Todaysdate
            DateTime gtStartDt = StringUtil.ConvertToDateTime(model.StartDate);
            // All four dates are converted up front, even when empty or malformed. The converted
            // values are used only after the matching field has passed ValidateDate.
            DateTime ltEffDt = StringUtil.ConvertToDateTime(model.StatusEffDate);
            DateTime gtEndDt = StringUtil.ConvertToDateTime(model.EndDate);
            DateTime ltEndDt = StringUtil.ConvertToDateTime(model.EndDateTo);

            // Each date gets a private error list as well as the shared one, so a bad format on
            // one field can be told apart when deciding whether to compare it with today.
            AppErrors gtStartDtErrors = new AppErrors();
            AppErrors ltEffDtErrors = new AppErrors();
            AppErrors gtEndDtErrors = new AppErrors();
            AppErrors ltEndDtErrors = new AppErrors();
            // A filled, well-formed date later than now gives IRPVEH289 naming that field. A
            // malformed date reports only its format error.
            if (model.StartDate != null)
            {
                gtStartDtErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblstartdatefrom, model.StartDate));
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblstartdatefrom, model.StartDate));
                if (Constants.AppUtil.extractErrors(gtStartDtErrors) == null)
                {
                    if (StringUtil.ConvertToDateTime(gtStartDt) > DateTime.Now)
                    {
                        appErrors.addAppError(ApplicationMessages(IRPVEH289, new[] { AppResources.lblstartdatefrom }));
                    }
                }
            }
            if (model.StatusEffDate != null)
            {
                ltEffDtErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblstartdateto, model.StatusEffDate));
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblstartdateto, model.StatusEffDate));
                if (Constants.AppUtil.extractErrors(ltEffDtErrors) == null)
                {
                    if (StringUtil.ConvertToDateTime(ltEffDt) > DateTime.Now)
                    {
                        appErrors.addAppError(ApplicationMessages(IRPVEH289, new[] { AppResources.lblstartdateto }));
                    }
                }
            }
            if (model.EndDate != null)
            {
                gtEndDtErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblenddatefrom, model.EndDate));
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblenddatefrom, model.EndDate));
                if (Constants.AppUtil.extractErrors(gtEndDtErrors) == null)
                {
                    if (StringUtil.ConvertToDateTime(gtEndDt) > DateTime.Now)
                    {
                        appErrors.addAppError(ApplicationMessages(IRPVEH289, new[] { AppResources.lblenddatefrom }));
                    }
                }
            }
            if (model.EndDateTo != null)
            {
                ltEndDtErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblenddateto, model.EndDateTo));
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblenddateto, model.EndDateTo));
                if (Constants.AppUtil.extractErrors(ltEndDtErrors) == null)
                {
                    if (StringUtil.ConvertToDateTime(ltEndDt) > DateTime.Now)
                    {
                        appErrors.addAppError(ApplicationMessages(IRPVEH289, new[] { AppResources.lblenddateto }));
                    }
                }
            }
            //start date should always less than or equal to  end date
            if (Constants.AppUtil.extractErrors(gtStartDtErrors) == null || Constants.AppUtil.extractErrors(ltEffDtErrors) == null)
            {
                if (model.StartDate != null && model.StatusEffDate != null)
                {
                    if (StringUtil.ConvertToDateTime(model.StartDate) > StringUtil.ConvertToDateTime(model.StatusEffDate))
                    {
                        appErrors.addAppError(ApplicationMessages(IRPREP19, new[] { AppResources.lblstartdatefrom, AppResources.lblstartdateto }));
                    }
                }
            }
            if (Constants.AppUtil.extractErrors(gtEndDtErrors) == null || Constants.AppUtil.extractErrors(ltEndDtErrors) == null)
            {
                if (model.EndDate != null && model.EndDateTo != null)
                {
                    if (StringUtil.ConvertToDateTime(model.EndDate) > StringUtil.ConvertToDateTime(model.EndDateTo))
                    {
                        appErrors.addAppError(ApplicationMessages(IRPREP19, new[] { AppResources.lblenddatefrom, AppResources.lblenddateto }));
                    }
                }
            }

            if (model.ElecDevType.Equals("E"))
            {
                if (model.EmailId == null || model.EmailId.Trim() == "")
                {
                    appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(GEN1226), AppResources.lblEmail));
                }
                else
                    appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId.Trim()));
            }
            if (model.ElecDevType.Equals("P"))
            {
                if (StringUtil.isBlank(model.Printer))
                {
                    appErrors.addAppError(ApplicationMessages(IRPPAY67));
                }
            }
            // Every user type except "I", in any letter case, has its service location looked up
            // as a user id. An unknown id gives ENTCLT23, and a blank location is not checked.
            if (!StringUtil.equalsIgnoreCase("I", model.UserType))
            {
                if (StringUtil.isNotBlank(model.SrvcLocation))
                {
                    var mvUserDto = _MvUserQueryService.getMvUserDto(model.SrvcLocation);
                    if (mvUserDto == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT23", model.SrvcLocation));
                    }
                }
            }
            return appErrors;
        }
        /// <summary>
        /// Returns one JSON string holding name, email, status, last updater and last update time,
        /// joined by "##". An unknown id gives empty fields, "########".
        /// </summary>
        public ActionResult UserNameLoad(string userId)
        {
            var mvUserDto = _MvUserQueryService.getMvUserDto(userId);
            string userName = string.Empty;
            string userEmail = string.Empty;
            string activeIndicator = string.Empty;
            string lastUpdBy = string.Empty;
            string lastUpdDate = string.Empty;
            if (mvUserDto != null)
            {
                userName = mvUserDto.UserName;
                userEmail = mvUserDto.UserEmail;
                // Only the indicator "A" reads active. Any other value reads inactive.
                activeIndicator = mvUserDto.UserStatusInd.Equals("A") ? AppResources.lblactive.ToUpper() : AppResources.lblinactive.ToUpper();
                lastUpdBy = mvUserDto.LastUpdUserid;
                lastUpdDate = StringUtil.DateTimeToString(mvUserDto.LastUpdTs);
                // The last-update pair taken from the user row is always replaced by the security
                // row, and becomes empty when there is no security row.
                MvUserSecurityDto _mvUsersecurity = _MvUserSecurityQueryService.getMvUserSecurityDtoByUserId(userId);
                lastUpdBy = (_mvUsersecurity != null) ? _mvUsersecurity.LastUpdUserid : string.Empty;
                lastUpdDate = (_mvUsersecurity != null) ? StringUtil.DateTimeToString(_mvUsersecurity.LastUpdTs) : string.Empty;
            }


            string result = userName + "##" + userEmail + "##" + activeIndicator + "##" + lastUpdBy + "##" + lastUpdDate;
            return Json(result);
        }

        /// <summary>
        /// Handle Upload Image Event
        /// </summary>
        public ActionResult UploadPhotoDetails_UploadImages(string? photoBase64)
        {
            // The reply always has the same shape. eMsg holds errors, sMsg holds the success
            // message, and imageData is filled only when a file was written.
            AppErrors appErrors = new AppErrors();
            WebSessionContext context = HttpContext.Session.GetSessionContext();
            string errorMsg = string.Empty;
            string successMsg = string.Empty;
            string imagePath = string.Empty;
            string imagebase64 = string.Empty;
            bool _IsImageUpdated = false;
            try
            {
                // A new model is built for each call, so nothing posted besides photoBase64
                // reaches UploadImages.
                CreateUserVM model = new CreateUserVM();
                model.ProfileImageWebCamVM = new SharedWebCamVM();
                if (StringUtil.isNotBlank(photoBase64))
                {
                    model.ProfileImageWebCamVM.ImageBase64 = photoBase64;
                    model.ProfileImageWebCamVM.HdnImageBase64 = photoBase64;
                }

                appErrors.addAppErrors(UploadImages(model, context));
                // When there are no errors, the list holds only the non-error ENTUSER58 notice,
                // which becomes the success text.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    successMsg = Constants.AppUtil.extractString(appErrors);
                    if (StringUtil.isNotBlank(model.ProfileImageWebCamVM.ImageFilePath))
                    {
                        model.ProfileImageWebCamVM.isImageUpdated = true;
                        _IsImageUpdated = true;
                        // The client receives the encrypted path and an image source built from it
                        // against the application's base URL, not the raw file location.
                        imagePath = _ServiceUtil.getCelticEncrypted(model.ProfileImageWebCamVM.ImageFilePath);
                        imagebase64 = CelticHtmlHelper.cSrcForImageTags(_HtmlHelperCreateUserVM, imagePath, Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/").ToString();
                    }
                }
                else
                {
                    errorMsg = Constants.AppUtil.extractString(appErrors);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from splitting, decoding or writing the image are caught here and
                // returned as an error text that includes the exception details.
                appErrors.addAppError(new AppError("Exception in UserManagementController.UploadPhotoDetails_UploadImages(). Exception : " + ex?.ToString()));
                errorMsg = Constants.AppUtil.extractString(appErrors);
            }
            return Json(new { eMsg = errorMsg, sMsg = successMsg, imageData = new { imagePath = imagePath, imagebase64 = imagebase64, isImageUpdated = _IsImageUpdated } });
        }
        /// <summary>
        /// Validate Image
        /// </summary>
        private AppErrors UploadImages(CreateUserVM model, WebSessionContext context)
        {
            AppErrors appErrors = new AppErrors();

            // A blank or whitespace-only string means nothing was sent and gives ENTUSER59 naming
            // the photo field.
            bool isImageTransferDone = !StringUtil.isEmptyTrim(model.ProfileImageWebCamVM.ImageBase64);

            if (isImageTransferDone)
            {
                string extension = string.Empty;
                if (StringUtil.isNotBlank(model.ProfileImageWebCamVM.ImageBase64))
                {
                    // The extension is read from a data URL header. For
                    // "data:image/png;base64,AAAA" the first comma split gives
                    // "data:image/png;base64", the semicolon split gives "data:image/png", and the
                    // slash split gives "png".
                    extension = model.ProfileImageWebCamVM.ImageBase64.Split(',')[0].Split(';')[0].Split('/')[1];
                }

                // Extensions outside ImageExtension.ImgExtension, compared without regard to case,
                // give ENTUSER60 and no file is written.
                if (StringUtil.isNotBlank(model.ProfileImageWebCamVM.ImageBase64) && !StringUtil.equalsIgnoreCaseOr(extension, ImageExtension.ImgExtension))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER60"));
                }
                else
                {
                    // The name is the profile-image label, an underscore, the local time to the
                    // second, and the extension. Two uploads with the same extension in the same
                    // second get the same name.
                    string uploadedFilename = AppResources.lblUserProfileImg + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "." + extension;
                    string dataDir = string.Empty;
                    dataDir = Constants.UtilSettings.CurrentDirectory + "UserProfilePhotoTempFiles\\";
                    // The temp folder is created on first use, so the write below has a directory
                    // to go into.
                    if (!System.IO.Directory.Exists(dataDir))
                    {
                        System.IO.Directory.CreateDirectory(dataDir);
                    }
                    dataDir = dataDir + uploadedFilename;
                    if (StringUtil.isNotBlank(model.ProfileImageWebCamVM.ImageBase64))
                    {
                        // ImageFilePath is set before the write, and the caller reads it to decide
                        // whether an image was saved.
                        model.ProfileImageWebCamVM.ImageFilePath = dataDir;
                        saveImage(model.ProfileImageWebCamVM.ImageBase64, dataDir);
                    }
                    model.grid_argument = "Y";
                    // The success notice is added with the flag false, so extractErrors still
                    // returns null for it.
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTUSER58").getMessage(), false));
                }
            }
            else
            {
                if (!isImageTransferDone)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER59", AppResources.hdrPhoto));
                }
            }
            return appErrors;
        }
        /// <summary>
        /// Expects a data URL. The text after the first comma is cut at any double quote, decoded
        /// from Base64, and written to path, replacing an existing file. Input with no comma cannot
        /// be indexed and throws.
        /// </summary>
        public void saveImage(string base64FileString, string path)
        {
            string fileString;
            // Get the string representation of the image.
            fileString = base64FileString.Split(',')[1];  // Grab everything after ","
            string rawFileName = fileString.Split('"')[0]; // Grab every before '"'
            byte[] bytes = Convert.FromBase64String(rawFileName);
            System.IO.File.WriteAllBytes(path, bytes);
        }
        /// <summary>
        /// Load Default value of UploadImage control.
        /// </summary>
        public void UploadImage_LoadDefaulfValue(CreateUserVM model)
        {
            // Resets the photo control to upload-only mode, with a default picture, an aspect
            // ratio of 0.9, an empty image string and isImageUpdated set to false.
            model.ProfileImageWebCamVM.DefaultImage = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Content/OpenFiles/default_pic.jpg";
            model.ProfileImageWebCamVM.ImageBase64 = string.Empty;
            model.ProfileImageWebCamVM.AspectRatio = "0.9";
            model.ProfileImageWebCamVM.Index = "1";
            model.ProfileImageWebCamVM.ShowCapture = false;
            model.ProfileImageWebCamVM.ShowUpload = true;
            model.ProfileImageWebCamVM.ShowCaptureSignature = false;
            model.ProfileImageWebCamVM.ShowScan = false;
            // NamePrefix matches the model property name, so fields posted by the control bind
            // back into ProfileImageWebCamVM.
            model.ProfileImageWebCamVM.NamePrefix = "ProfileImageWebCamVM.";
            model.ProfileImageWebCamVM.isImageUpdated = false;

        }

        /// <summary>
        /// Delete image from path
        /// </summary>
        private void DeleteImageFilefromPath(CreateUserVM model)
        {
            // The stored User_Profile_Image value is used as a file name in the same temp folder
            // UploadImages writes to. A blank value or a missing file deletes nothing.
            var mvUserDto = _MvUserQueryService.getMvUserDto(model.UserId);
            if (!string.IsNullOrEmpty(mvUserDto.User_Profile_Image))
            {
                var imagepath = Constants.UtilSettings.CurrentDirectory + "UserProfilePhotoTempFiles\\" + mvUserDto.User_Profile_Image;
                if (System.IO.File.Exists(imagepath))
                {
                    System.IO.File.Delete(imagepath);
                }

            }
        }
        /// <summary>
        /// One static logger is shared by every instance and every part of this controller class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(UserManagementController));
    }
}
