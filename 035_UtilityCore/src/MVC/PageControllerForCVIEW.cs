using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using System;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace Utility.Core.MVC
{
    /// <summary>
    /// This class holds methods for sideMenu redirection
    /// </summary>    
    public class PageControllerForCVIEW
    {
        #region Variables

        private readonly CdFunctionDao _cdFunctionDao;

        /// <summary>
        /// logger is a private attribute of the type Logger
        /// It is assigned the instance of the logger
        /// We have instance of the logger in Utility
        /// </summary>
        AppLogger logger = new AppLogger(typeof(PageControllerForCVIEW));

        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public PageControllerForCVIEW(CdFunctionDao cdFunctionDao)
        {
            this._cdFunctionDao = cdFunctionDao;
        }

        /// <summary>
        /// Builds a redirect from the function URL stored for action. isPopup and getRedirectUrl
        /// are not read. A blank or unknown action leaves routeValues null and gives a not-found result.
        /// </summary>
        public ActionResult redirectToPage(string action, bool isPopup,bool getRedirectUrl =false)
        {
            logger.debug("Entering PageControllerForCVIEW.redirectToPage() ");
            ActionResult locActionResult = null;
            Tuple<string, RouteValueDictionary> routeValues = null;

            try
            { 
                if (StringUtil.isNotBlank(action))
                {
                    CdFunctionDto locCdFunctionDto = _cdFunctionDao.getCdFunctionDto(action);

                    if (locCdFunctionDto != null)
                    {
                        // The function URL is stored as "Controller;key=value". Entry 0 is the
                        // controller, and each later entry must contain "=". Keys repeated in the
                        // URL, or a URL key named controller or action, throw on Add.
                        string[] values = locCdFunctionDto.FunctionUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        RouteValueDictionary routeValuesDictionary =
                                   new RouteValueDictionary();
                        for (int i = 1; i < values.Length; i++)
                        {
                            string[] values1 = values[i].Split(new Char[] { '=' });
                            routeValuesDictionary.Add(values1[0], values1[1]);
                        }

                        routeValues = new
                            Tuple<string, RouteValueDictionary>(values[0].ToString(), routeValuesDictionary);
                    }
                }

                if (routeValues == null)
                {
                    locActionResult = new NotFoundResult();
                }
                else if (locActionResult == null)
                {
                    routeValues.Item2.Add("controller", routeValues.Item1);
                    routeValues.Item2.Add("action", "ProcessRequest");
                    locActionResult = new RedirectToRouteResult(routeValues.Item2);
                }
            }
            catch(Exception e)
            {
                // Only the message is kept in the rethrown exception, so the original exception
                // and its stack trace are not preserved.
                throw new Exception("Excception in PageControllerForCVIEW.redirectToPage() Message:" + e.Message); 
            }
          
            finally { }
            
            logger.debug("Exiting PageControllerForCVIEW.redirectToPage() ");
            return locActionResult;
        }
    }

}
