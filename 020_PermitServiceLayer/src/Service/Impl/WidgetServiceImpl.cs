/*
 * Reads and saves widget settings: PermitCdWidgetDto records, which supply default height and
 * width (DfHt, DfWd); each user's per-widget layout and visibility (UserWidgetDto); and supplement
 * counts for a user. Every method fetches its DAO from odowDaoFactory at call time and logs entry
 * and exit. On failure it logs a fatal line with its arguments and rethrows a plain Exception
 * wrapping the original, not a BusinessException. The save methods read the stored user row first,
 * stamp LastUpdTs and LastUpdUserid, and then insert or update, while updateWidget only updates.
 */
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Service.Impl
{
    public class WidgetServiceImpl : WidgetService
    {
        private AppLogger logger = new AppLogger(typeof(WidgetServiceImpl));
        /// <summary>
        /// Gets the current dt wdgets.
        /// </summary>
        /// <param name="currentDt">The current dt.</param>
        /// <param name="viewLocation">View Location</param>
        /// <returns></returns>
        public List<PermitCdWidgetDto> getCdWidgetDtos(DateTime currentDt, string viewLocation)
        {
            logger.debug("Entering WidgetServiceImpl.getCdWidgetDtos()");
            // The map is used only to print the arguments if the call fails.
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("currentDt", currentDt);
            logParams.Add("viewLocation", viewLocation);
            List<PermitCdWidgetDto> cdWidgetDtos = null;

            try
            {
                // The list is returned as the DAO gives it, with no filtering or ordering here.
                cdWidgetDtos = odowDaoFactory.getCdWidgetDao().getCdWidgetDtos(currentDt, viewLocation);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WidgetServiceImpl.getCdWidgetDtos()-Data[" + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                // The failure is wrapped in a plain Exception, so callers cannot catch a narrower
                // type, and the original is kept as InnerException.
                throw new Exception ("Exception in WidgetServiceImpl.getCdWidgetDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting WidgetServiceImpl.getCdWidgetDtos()");
            return cdWidgetDtos;
        }

        /// <summary>
        /// Gets the cd widget dto.
        /// </summary>
        /// <param name="widgetType">Type of the widget.</param>
        /// <returns></returns>
        public PermitCdWidgetDto getCdWidgetDto(string widgetType)
        {
            logger.debug("Entering WidgetServiceImpl.getCdWidgetDto()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("widgetType", widgetType);
            PermitCdWidgetDto cdWidgetDto = null;

            try
            {
                // The same DAO lookup supplies the default sizes inside
                // saveUserWidgetDtosVisibility and updateWidget.
                cdWidgetDto = odowDaoFactory.getCdWidgetDao().getCdWidgetDto(widgetType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WidgetServiceImpl.getCdWidgetDto()-Data[" + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new Exception("Exception in WidgetServiceImpl.getCdWidgetDto():" + ex.Message, ex);
            }
            logger.debug("Exiting WidgetServiceImpl.getCdWidgetDto()");
            return cdWidgetDto;
        }

        /// <summary>
        /// Gets the user widdget dtos.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <returns></returns>
        public List<UserWidgetDto> getUserWidgetDtos(string userId)
        {
            logger.debug("Entering WidgetServiceImpl.getUserWidgetDtos()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("userId", userId);
            // Holds the user's UserWidgetDto list, which is returned unchanged, null included.
            List<UserWidgetDto> cdWidgetDtos = null;

            try
            {
                cdWidgetDtos = odowDaoFactory.getUserWidgetDao().getUserWidgetDtos(userId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WidgetServiceImpl.getUserWidgetDtos()-Data[" + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new Exception("Exception in WidgetServiceImpl.getUserWidgetDtos():" + ex.Message, ex);
            }

            logger.debug("Exiting WidgetServiceImpl.getUserWidgetDtos()");
            return cdWidgetDtos;
        }

        /// <summary>
        /// Saves the user widget visibility settings.
        /// </summary>
        /// <param name="userWidgetDtos">The user widget dtos.</param>
        public void saveUserWidgetDtosVisibility(List<UserWidgetDto> userWidgetDtos, SessionContext irpSessionContext)
        {
            logger.debug("Entering WidgetServiceImpl.saveUserWidgetDtosVisibility()");

            try
            {
                // Each item is saved in its own DAO calls. If one fails, the loop stops and the
                // failure is wrapped, and this method does not undo the calls already made for
                // earlier items. A null list throws here and is wrapped too.
                for (int i = 0; i < userWidgetDtos.Count; i++)
                {
                    UserWidgetDto userWidgetDto = userWidgetDtos[i];
                    bool insertRecord = false;

                    // The session user overwrites whatever UserId the caller set, on the caller's
                    // own object, before the lookup uses it.
                    userWidgetDto.UserId = irpSessionContext.getUserId();

                    UserWidgetDto existingUserWidgetDto = odowDaoFactory.getUserWidgetDao().
                        getUserWidgetDto(userWidgetDto.UserId, userWidgetDto.WidgetType);

                    // Fetched for every item but read only on the insert path. If it is null
                    // there, reading DfHt throws and stops the loop.
                    PermitCdWidgetDto cdWidgetDto = odowDaoFactory.getCdWidgetDao().getCdWidgetDto(userWidgetDto.WidgetType);

                    if (existingUserWidgetDto == null)
                    {
                        // A new row takes the session user for the creation fields, an empty
                        // workstation id, the widget's default height and width, and a top offset
                        // of 25. The incoming VisF and PosFromLeft are kept as the caller set
                        // them.
                        userWidgetDto.CreateTs = DateTime.Now;
                        userWidgetDto.CreateUserid = irpSessionContext.getUserId();
                        userWidgetDto.UserId = irpSessionContext.getUserId();
                        userWidgetDto.WorkstationId = "";
                        userWidgetDto.Ht = cdWidgetDto.DfHt;
                        userWidgetDto.Wd = cdWidgetDto.DfWd;
                        userWidgetDto.PosFromTop = 25;
                        insertRecord = true;
                    }
                    else
                    {
                        // VisF is copied only when it crosses between "N" and any other value. A
                        // stored "N" with incoming "Y" becomes "Y", and a stored "Y" with incoming
                        // "N" becomes "N", but a stored "Y" with incoming "X" stays "Y". The
                        // comparison is exact, so "n" counts as not "N".
                        if ((userWidgetDto.VisF != "N" && existingUserWidgetDto.VisF == "N") ||
                            (userWidgetDto.VisF == "N" && existingUserWidgetDto.VisF != "N"))
                        {
                            existingUserWidgetDto.VisF = userWidgetDto.VisF;
                        }
                        // From here on the stored row is what gets written, so every other field
                        // the caller sent for an existing widget is ignored.
                        userWidgetDto = existingUserWidgetDto;
                    }

                    // Both paths get the same LastUpdTs and LastUpdUserid before the
                    // insert-or-update choice.
                    userWidgetDto.LastUpdTs = DateTime.Now;
                    userWidgetDto.LastUpdUserid = irpSessionContext.getUserId();
                    if (insertRecord)
                    {
                        odowDaoFactory.getUserWidgetDao().insertUserWidgetDto(userWidgetDto);
                    }
                    else
                    {
                        odowDaoFactory.getUserWidgetDao().updateUserWidgetDto(userWidgetDto);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WidgetServiceImpl.saveUserWidgetDtosVisibility()-Data[" +
                    StringUtil.InvokeMethods(userWidgetDtos) + "," +
                    StringUtil.InvokeMethods(irpSessionContext) + "]" + ex.Message, ex);
                throw new Exception("Exception in WidgetServiceImpl.saveUserWidgetDtosVisibility():" + ex.Message, ex);
            }
            logger.debug("Exiting WidgetServiceImpl.saveUserWidgetDtosVisibility()");
        }

        /// <summary>
        /// Updates the widget.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="widgetType">Type of the widget.</param>
        /// <param name="isVisible">The is visible.</param>
        /// <param name="left">The left.</param>
        /// <param name="top">The top.</param>
        /// <param name="height">The height.</param>
        /// <param name="width">The width.</param>
        public void updateWidget(string userId, string widgetType, double left, double top, int height, int width,
            string isVisible, string updateParameter)
        {
            logger.debug("Entering WidgetServiceImpl.updateWidget()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("userId", userId);
            logParams.Add("widgetType", widgetType);
            logParams.Add("left", left);
            logParams.Add("top", top);
            logParams.Add("height", height);
            logParams.Add("width", width);
            logParams.Add("isVisible", isVisible);
            logParams.Add("updateParameter", updateParameter);

            try
            {
                // Nothing is done, and no error is raised, when the user has no row for this
                // widget type, because this method never inserts.
                UserWidgetDto userWidgetDto = odowDaoFactory.getUserWidgetDao().
                    getUserWidgetDto(userId, widgetType);

                if (userWidgetDto != null)
                {
                    // updateParameter picks what changes: "P" sets position, "S" sets size, "B"
                    // sets both, and "V" sets visibility. Any other value changes nothing but
                    // still stamps and updates the row.
                    if (StringUtil.equalsIgnoreCaseOr(updateParameter, "P", "B"))
                    {
                        userWidgetDto.PosFromLeft = left;
                        userWidgetDto.PosFromTop = top;
                    }

                    if (StringUtil.equalsIgnoreCaseOr(updateParameter, "S", "B"))
                    {
                        userWidgetDto.Ht = height;
                        userWidgetDto.Wd = width;
                    }

                    if (StringUtil.equalsIgnoreCaseOr(updateParameter, "V"))
                    {
                        userWidgetDto.VisF = isVisible;
                        // Hiding is matched exactly against "N". For example, "V" with isVisible
                        // "N" sets PosFromLeft and PosFromTop to -1 and resets Ht and Wd to the
                        // widget type's DfHt and DfWd, while "V" with isVisible "Y" changes only
                        // VisF.
                        if (isVisible == "N")
                        {
                            userWidgetDto.PosFromLeft = -1;
                            userWidgetDto.PosFromTop = -1;
                            // A null definition from the DAO makes the next line throw, and that
                            // exception is wrapped like other failures.
                            PermitCdWidgetDto cdWidgetDto = odowDaoFactory.getCdWidgetDao().getCdWidgetDto(userWidgetDto.WidgetType);
                            userWidgetDto.Ht = cdWidgetDto.DfHt;
                            userWidgetDto.Wd = cdWidgetDto.DfWd;
                        }
                    }
                    userWidgetDto.LastUpdTs = DateTime.Now;
                    userWidgetDto.LastUpdUserid = userId;
                    odowDaoFactory.getUserWidgetDao().updateUserWidgetDto(userWidgetDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WidgetServiceImpl.updateWidget()-Data[" + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message);
                throw new Exception("Exception in WidgetServiceImpl.updateWidget():" + ex.Message, ex);
            }
            logger.debug("Exiting WidgetServiceImpl.updateWidget()");
        }

        /// <summary>
        /// Returns a list of exactly two lists. Index 0 holds the counts for OPEN, INVOICED and
        /// MONTHLY_BILLING supplements, and index 1 holds the counts from the second query. Each
        /// inner list is whatever getSupplementsCount returns.
        /// </summary>
        public List<List<UserStatVo>> getUserStatVo(string userId, int accountNbr)
        {
            logger.debug("Entering WidgetServiceImpl.getUserStatVo()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("userId", userId);
            logParams.Add("accountNbr", accountNbr);
            List<UserStatVo> statsForOpenSups = null;
            List<UserStatVo> statsForInputInFullSups = null;
            List<List<UserStatVo>> vos = null;

            try
            {
                statsForOpenSups = new List<UserStatVo>();
                // The two getSupplementsCount calls share accountNbr, userId and the other
                // arguments and differ only in the status-code array and the date. This call uses
                // DateTime.MinValue, and the one below uses DateTime.Today with an empty status
                // array.
                statsForOpenSups = odowDaoFactory.getODSupplementDao().getSupplementsCount(accountNbr, 0,
                                                                  "", null, null,
                                                                  new string[] { ODOWConstants.SupplementStatusCode.OPEN, ODOWConstants.SupplementStatusCode.INVOICED, ODOWConstants.SupplementStatusCode.MONTHLY_BILLING },
                                                                  DateTime.MinValue, userId, 0);

                statsForInputInFullSups = new List<UserStatVo>();
                statsForInputInFullSups = odowDaoFactory.getODSupplementDao().getSupplementsCount(accountNbr, 0,
                                                                  "", null, null,
                                                                  new string[] { },
                                                                  DateTime.Today, userId, 0);

                // The outer list is built only after both queries succeed, so a failure in either
                // yields an exception, never a partial result.
                vos = new List<List<UserStatVo>>();
                vos.Add(statsForOpenSups);
                vos.Add(statsForInputInFullSups);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WidgetServiceImpl.getUserStatVo()-Data[" + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message);
                throw new Exception("Exception in WidgetServiceImpl.getUserStatVo():" + ex.Message, ex);
            }
            logger.debug("Exiting WidgetServiceImpl.getUserStatVo()");
            return vos;
        }

        /// <summary>
        /// This is to save width of the widget
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="widgetType"></param>
        /// <param name="value"></param>
        public void saveWidgetWidth(string userId, string widgetType, int value)
        {
            logger.debug("Entering WidgetServiceImpl.saveWidgetWidth()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("userId", userId);
            logParams.Add("widgetType", widgetType);
            logParams.Add("value", value);
           
            try
            {
                UserWidgetDto userWidgetDto = odowDaoFactory.getUserWidgetDao().
                    getUserWidgetDto(userId, widgetType);
                // With no stored row, a new visible ("Y") row is inserted with the given width.
                // Height and position are left as a new UserWidgetDto has them.
                if (userWidgetDto == null)
                {
                    userWidgetDto = new UserWidgetDto();
                    userWidgetDto.WidgetType = widgetType;
                    userWidgetDto.UserId = userId;
                    userWidgetDto.CreateTs = DateTime.Now;
                    userWidgetDto.CreateUserid = userId;
                    userWidgetDto.VisF = "Y";
                    userWidgetDto.WorkstationId = "";
                    userWidgetDto.Wd = value;

                    userWidgetDto.LastUpdTs = DateTime.Now;
                    userWidgetDto.LastUpdUserid = userId;
                    odowDaoFactory.getUserWidgetDao().insertUserWidgetDto(userWidgetDto);
                }
                else
                {
                    // An existing row keeps its visibility, height and position, and only Wd and
                    // the audit fields change.
                    userWidgetDto.Wd = value;
                    userWidgetDto.LastUpdTs = DateTime.Now;
                    userWidgetDto.LastUpdUserid = userId;
                    odowDaoFactory.getUserWidgetDao().updateUserWidgetDto(userWidgetDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WidgetServiceImpl.saveWidgetWidth()-Data[" + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new Exception("Exception in WidgetServiceImpl.saveWidgetWidth():" + ex.Message, ex);
            }

            logger.debug("Exiting WidgetServiceImpl.saveWidgetWidth()");
        }

        /// <summary>
        /// This method is to get user specific dto.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="widgetType"></param>
        /// <returns></returns>
        public UserWidgetDto getUserWidgetDto(string userId, string widgetType)
        {
            logger.debug("Entering WidgetServiceImpl.getUserWidgetDto()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("userId", userId);
            logParams.Add("widgetType", widgetType);

            UserWidgetDto userWidgetDto = null;
            try
            {
                // Returns the stored row for this user and widget type, or whatever the DAO
                // returns when none exists.
                userWidgetDto = odowDaoFactory.getUserWidgetDao().
                    getUserWidgetDto(userId, widgetType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WidgetServiceImpl.getUserWidgetDto()-Data[" + StringUtil.GiveStringOfParas(logParams) + "]" + ex.Message, ex);
                throw new Exception("Exception in WidgetServiceImpl.getUserWidgetDto():" + ex.Message, ex);
            }

            logger.debug("Exiting WidgetServiceImpl.getUserWidgetDto()");
            return userWidgetDto;
        }
    }
}
