/*
 * Declares user authentication and menu loading. The menu members pass a List of tuples that pairs
 * a string with a list of MenuListVo.
 */
using Utility.Standard.Util;
using System.Collections.Generic;
using System;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IUserQueryService
    {
        /// <summary>
        /// Reports results through a bool return, the passed AppErrors, and three ref parameters,
        /// so the caller must assign loadMenu, redirect and redirectionUrl before the call.
        /// </summary>
        bool AuthenticateUser(SessionContext context, AppErrors errors, string userName, string password, ref bool loadMenu, ref bool redirect, ref string redirectionUrl, bool skipPasswordChecking, string LocationId);
        bool loadMenu(SessionContext context);
        List<Tuple<string, List<MenuListVo>>> getAllApplicationMenus(SessionContext context, ref bool isMenuassigned);
        /// <summary>
        /// Takes the same tuple-list type that getAllApplicationMenus returns, so that result can
        /// be passed here directly.
        /// </summary>
        void cacheMenus(List<Tuple<string, List<MenuListVo>>> appMenuTupleList);
        void CheckAppAccountforMenuAssignment(SessionContext context, GenMenus cardmenu);
    }
}
