/*
 * Collects upcoming temporary road restrictions from the point, line and polygon restriction DAOs
 * and flattens them into one list of TemporaryRestriconsVo. getUpcomingRestriconsExp turns the
 * process date into a start date, runs the three fetches and hands the results to
 * ConvertToTemporaryRestriconsVo, which copies the shared fields of each row into a new VO. Both
 * methods log failures as fatal and rethrow them wrapped in a plain Exception, so a failure inside
 * the conversion reaches the caller wrapped twice.
 */
using RoutingDataLayer.Dao;
using GenUtil.Util;
using System;
using System.Collections.Generic;

namespace RoutingServiceLayer.Service.Impl
{
    public class GISONRestrictionServiceImpl : GISONRestrictionService
    {
        private static AppLogger logger = new AppLogger(typeof(GISONRestrictionServiceImpl));

        /// <summary>
        /// Returns all three kinds of restriction as one list, ordered line rows first, then point
        /// rows, then polygon rows. Empty DAO results give an empty list.
        /// </summary>
        public List<GenUtil.Dto.Routing.VO.TemporaryRestriconsVo> getUpcomingRestriconsExp(DateTime processDate)
        {
            logger.debug("Entering GISONRestrictionServiceImpl.getmailIds()");
            List<GenUtil.Dto.Routing.VO.TemporaryRestriconsVo> list = new List<GenUtil.Dto.Routing.VO.TemporaryRestriconsVo>();

            try
            {             
                // The start date is the process date plus five whole days, and the time of day is
                // kept: a process date of the 1st at 08:00 gives the 6th at 08:00. All three
                // fetches receive this same value.
                DateTime FromDate = processDate.AddDays(5);  // Start day
                List<GenUtil.Dto.Routing.ONPointRestrictionsDto> pointRestrictionDtos = RoutingDaoFactory.getGISONPointRestrictionsDao().getONPointRestrictionsDto(FromDate);
                List<GenUtil.Dto.Routing.ONLineRestrictionsDto> lineRestrictionDtos = RoutingDaoFactory.getGISONLineRestrictionsDao().getONLineRestrictionsDto(FromDate);
                List<GenUtil.Dto.Routing.ONPolyRestrictionsDto> polyRestrictonDtos = RoutingDaoFactory.getGISONPolyRestrictionsDao().getONPolyRestrictionsDto(FromDate);
                // The lists are passed in the order line, point, polygon, which is the parameter
                // order of the conversion and not the order in which they were fetched.
                list = ConvertToTemporaryRestriconsVo(lineRestrictionDtos, pointRestrictionDtos, polyRestrictonDtos);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GISONRestrictionServiceImpl.getmailIds():" + e?.ToString());
                // The original exception is kept as InnerException, so a caller that needs the
                // DAO's own error must look there.
                throw new Exception("Exception in GISONRestrictionServiceImpl.getmailIds():" + e.Message, e);
            }

            return list;
        }

        /// <summary>
        /// Each input list must be non-null: a null list makes its foreach throw
        /// NullReferenceException, which is logged and rethrown wrapped. Rows keep their order
        /// within each list, and the lists are appended one after another.
        /// </summary>
        public List<GenUtil.Dto.Routing.VO.TemporaryRestriconsVo> ConvertToTemporaryRestriconsVo(List<GenUtil.Dto.Routing.ONLineRestrictionsDto> lineRestrictionDtos, List<GenUtil.Dto.Routing.ONPointRestrictionsDto> pointRestrictionDtos, List<GenUtil.Dto.Routing.ONPolyRestrictionsDto> polyRestrictonDtos)
        {
            logger.debug("Entering GISONRestrictionServiceImpl.getmailIds()");
            List<GenUtil.Dto.Routing.VO.TemporaryRestriconsVo> list = new List<GenUtil.Dto.Routing.VO.TemporaryRestriconsVo>();

            try
            {              
                foreach (GenUtil.Dto.Routing.ONLineRestrictionsDto online in lineRestrictionDtos)
                {
                    // Each row gets a fresh VO. The source property Highwayname maps to
                    // HighwayName, and the effective and expiry dates go to the underscored VO
                    // properties. None of the assignments records which kind of restriction the
                    // row came from, so after merging, line, point and polygon rows look alike.
                    GenUtil.Dto.Routing.VO.TemporaryRestriconsVo restrictionsVo = new GenUtil.Dto.Routing.VO.TemporaryRestriconsVo();
                    restrictionsVo.Description = online.Description;
                    restrictionsVo.Reason = online.Reason;
                    restrictionsVo.HighwayName = online.Highwayname;
                    restrictionsVo.Restriction_Eff_Dt = online.RestrictionEffDt;
                    restrictionsVo.Restriction_Exp_Dt = online.RestrictionExpDt;

                    restrictionsVo.CreateUserId = online.CreateUserid;
                    restrictionsVo.Status = online.Status;
                    restrictionsVo.GVW = online.Gvw;
                    restrictionsVo.Width = online.Width;
                    restrictionsVo.Height = online.Height;
                    restrictionsVo.Length = online.Length;
                    restrictionsVo.WarningMsg = online.Warningmsg;
                    restrictionsVo.Description = online.Description;
                    list.Add(restrictionsVo);
                }

                // Point rows use the same field-by-field mapping as the line rows above.
                foreach (GenUtil.Dto.Routing.ONPointRestrictionsDto point in pointRestrictionDtos)
                {
                    GenUtil.Dto.Routing.VO.TemporaryRestriconsVo restrictionsVo = new GenUtil.Dto.Routing.VO.TemporaryRestriconsVo();
                    restrictionsVo.Description = point.Description;
                    restrictionsVo.Reason = point.Reason;
                    restrictionsVo.HighwayName = point.Highwayname;
                    restrictionsVo.Restriction_Eff_Dt = point.RestrictionEffDt;
                    restrictionsVo.Restriction_Exp_Dt = point.RestrictionExpDt;

                    restrictionsVo.CreateUserId = point.CreateUserid;
                    restrictionsVo.Status = point.Status;
                    restrictionsVo.GVW = point.Gvw;
                    restrictionsVo.Width = point.Width;
                    restrictionsVo.Height = point.Height;
                    restrictionsVo.Length = point.Length;
                    restrictionsVo.WarningMsg = point.Warningmsg;
                    restrictionsVo.Description = point.Description;
                    list.Add(restrictionsVo);
                }

                // Polygon rows follow the same mapping and come last in the returned list.
                foreach (GenUtil.Dto.Routing.ONPolyRestrictionsDto poly in polyRestrictonDtos)
                {
                    GenUtil.Dto.Routing.VO.TemporaryRestriconsVo restrictionsVo = new GenUtil.Dto.Routing.VO.TemporaryRestriconsVo();
                    restrictionsVo.Description = poly.Description;
                    restrictionsVo.Reason = poly.Reason;
                    restrictionsVo.HighwayName = poly.Highwayname;
                    restrictionsVo.Restriction_Eff_Dt = poly.RestrictionEffDt;
                    restrictionsVo.Restriction_Exp_Dt = poly.RestrictionExpDt;

                    restrictionsVo.CreateUserId = poly.CreateUserid;
                    restrictionsVo.Status = poly.Status;
                    restrictionsVo.GVW = poly.Gvw;
                    restrictionsVo.Width = poly.Width;
                    restrictionsVo.Height = poly.Height;
                    restrictionsVo.Length = poly.Length;
                    restrictionsVo.WarningMsg = poly.Warningmsg;
                    restrictionsVo.Description = poly.Description;
                    list.Add(restrictionsVo);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GISONRestrictionServiceImpl.getmailIds():" + e?.ToString());
                throw new Exception("Exception in GISONRestrictionServiceImpl.getmailIds():" + e.Message, e);

            }

            logger.debug("Exiting GISONRestrictionServiceImpl.getmailIds()");
            return list;
        }
    }
}
