/*
 * Splits one PermanantRestrictionDto, which stores up to eight lanes as numbered sets of
 * properties, into a list of per-lane records. Each record holds a lane number, direction, type,
 * and horizontal and vertical clearance. The list builder checks the eight lane-number slots in
 * order, and for every slot whose number is above zero it looks up the clearances through the two
 * helper methods. The helpers select the clearance field by the lane's number value rather than by
 * the slot it came from. The methods read only their arguments and never touch the instance's own
 * fields, so any instance, even a blank one, can act as the converter.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Routing;

namespace Utility.Standard.Vo.Routing 
{
    /// <summary>
    /// Each instance serves both as one lane's output record and as the host of the conversion
    /// methods.
    /// </summary>
    public class RouteRestrictionMiltipleVo
    {

        public string DIROFLANE { get => _DIROFLANE; set => _DIROFLANE = value; }
        public string LANETYPE { get => _LANETYPE; set => _LANETYPE = value; }
        public double HORZCLRN { get => _HORZCLRN; set => _HORZCLRN = value; }
        public double LaneNumber { get => _LaneNumber; set => _LaneNumber = value; }
        public double VERTCLRN { get => _VERTCLRN; set => _VERTCLRN = value; }

        /// <summary>
        /// Backing fields for the properties above; the properties add no checks or conversions.
        /// </summary>
        private string _DIROFLANE;
        private string _LANETYPE;
        private double _HORZCLRN;
        private double _LaneNumber;
        private double _VERTCLRN;

        /// <summary>
        /// Returns a new list, empty when no slot is used, never null; a null dto throws
        /// NullReferenceException at the first slot check.
        /// </summary>
        public List<RouteRestrictionMiltipleVo> getmultipleVofromRouteRestrictionDto(PermanantRestrictionDto routeRestrictionDto) 
        {
            var resultDt = new List<RouteRestrictionMiltipleVo>();
            if (Convert.ToDouble(0) < routeRestrictionDto.LaneNumber1)
            {
                // Each used slot gets a fresh record; direction and type come from the
                // same-numbered slot fields, while the clearances come from the lane-number lookup
                // below.
                var vo = new RouteRestrictionMiltipleVo();
                vo.LaneNumber = routeRestrictionDto.LaneNumber1;
                vo.DIROFLANE = routeRestrictionDto.LaneDirection1;
                vo.LANETYPE = routeRestrictionDto.LaneTypeCode1;
                // The clearance comes from the field matching the lane's number value, not slot 1.
                // For example, with LaneNumber1 = 3 and LaneHorizClearance3 = 14.5, this record
                // gets HORZCLRN 14.5.
                vo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber1,routeRestrictionDto);
                vo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber1, routeRestrictionDto);
                resultDt.Add(vo);
            }
            // The remaining seven blocks repeat the slot-1 steps for slots 2 to 8, so the per-slot
            // mapping lives in eight copies that must stay alike.
            if (Convert.ToDouble(0) < routeRestrictionDto.LaneNumber2)
            {
                var vo = new RouteRestrictionMiltipleVo();
                vo.LaneNumber = routeRestrictionDto.LaneNumber2;
                vo.DIROFLANE = routeRestrictionDto.LaneDirection2;
                vo.LANETYPE = routeRestrictionDto.LaneTypeCode2;
                vo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber2,routeRestrictionDto);
                vo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber2, routeRestrictionDto);
                resultDt.Add(vo);
            }
            if (Convert.ToDouble(0) < routeRestrictionDto.LaneNumber3)
            {
                var vo = new RouteRestrictionMiltipleVo();
                vo.LaneNumber = routeRestrictionDto.LaneNumber3;
                vo.DIROFLANE = routeRestrictionDto.LaneDirection3;
                vo.LANETYPE = routeRestrictionDto.LaneTypeCode3;
                vo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber3, routeRestrictionDto);
                vo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber3, routeRestrictionDto);
                resultDt.Add(vo);
            }
            if (Convert.ToDouble(0) < routeRestrictionDto.LaneNumber4)
            {
                var vo = new RouteRestrictionMiltipleVo();
                vo.LaneNumber = routeRestrictionDto.LaneNumber4;
                vo.DIROFLANE = routeRestrictionDto.LaneDirection4;
                vo.LANETYPE = routeRestrictionDto.LaneTypeCode4;
                vo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber4, routeRestrictionDto);
                vo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber4, routeRestrictionDto);
                resultDt.Add(vo);
            }
            if (Convert.ToDouble(0) < routeRestrictionDto.LaneNumber5)
            {
                var vo = new RouteRestrictionMiltipleVo();
                vo.LaneNumber = routeRestrictionDto.LaneNumber5;
                vo.DIROFLANE = routeRestrictionDto.LaneDirection5;
                vo.LANETYPE = routeRestrictionDto.LaneTypeCode5;
                vo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber5, routeRestrictionDto);
                vo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber5, routeRestrictionDto);
                resultDt.Add(vo);
            }
            if (Convert.ToDouble(0) < routeRestrictionDto.LaneNumber6)
            {
                var vo = new RouteRestrictionMiltipleVo();
                vo.LaneNumber = routeRestrictionDto.LaneNumber6;
                vo.DIROFLANE = routeRestrictionDto.LaneDirection6;
                vo.LANETYPE = routeRestrictionDto.LaneTypeCode6;
                vo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber6, routeRestrictionDto);
                vo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber6, routeRestrictionDto);
                resultDt.Add(vo);
            }
            if (Convert.ToDouble(0) < routeRestrictionDto.LaneNumber7)
            {
                var vo = new RouteRestrictionMiltipleVo();
                vo.LaneNumber = routeRestrictionDto.LaneNumber7;
                vo.DIROFLANE = routeRestrictionDto.LaneDirection7;
                vo.LANETYPE = routeRestrictionDto.LaneTypeCode7;
                vo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber7, routeRestrictionDto);
                vo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber7, routeRestrictionDto);
                resultDt.Add(vo);
            }
            if (Convert.ToDouble(0) < routeRestrictionDto.LaneNumber8)
            {
                var vo = new RouteRestrictionMiltipleVo();
                vo.LaneNumber = routeRestrictionDto.LaneNumber8;
                vo.DIROFLANE = routeRestrictionDto.LaneDirection8;
                vo.LANETYPE = routeRestrictionDto.LaneTypeCode8;
                vo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber8, routeRestrictionDto);
                vo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber8, routeRestrictionDto);
                resultDt.Add(vo);
            }

            // Output order follows slot order 1 to 8, not lane-number order; two slots holding the
            // same lane number produce two records with the same clearances.
            return resultDt;
        }
        /// <summary>
        /// Maps a lane number to its LaneHorizClearanceN field by exact double equality. Numbers
        /// outside 1 to 8 or with a fraction, such as 2.5 or 9, match no branch and return 0, which
        /// cannot be told apart from a stored clearance of 0.
        /// </summary>
        public double gethoriClearancefromLaneNum(double laneNum , PermanantRestrictionDto routeRestrictionDto)
        {
            double horiClearnce = 0;
            // Comparison is exact, so 3.0 matches lane 3 but 2.9999 matches nothing.
            if (laneNum == 1)
            {
                horiClearnce = routeRestrictionDto.LaneHorizClearance1;
            }
            else if (laneNum == 2)
            {
                horiClearnce = routeRestrictionDto.LaneHorizClearance2;
            }
            else if (laneNum == 3)
            {
                horiClearnce = routeRestrictionDto.LaneHorizClearance3;
            }
            else if (laneNum == 4)
            {
                horiClearnce = routeRestrictionDto.LaneHorizClearance4;
            }
            else if (laneNum == 5)
            {
                horiClearnce = routeRestrictionDto.LaneHorizClearance5;
            }
            else if (laneNum == 6)
            {
                horiClearnce = routeRestrictionDto.LaneHorizClearance6;
            }
            else if (laneNum == 7)
            {
                horiClearnce = routeRestrictionDto.LaneHorizClearance7;
            }
            else if (laneNum == 8)
            {
                horiClearnce = routeRestrictionDto.LaneHorizClearance8;
            }
            return horiClearnce;
        }
        /// <summary>
        /// Same lookup as the horizontal helper but over the LaneVertClearanceN fields; only 1 to 8
        /// match, and anything else returns 0.
        /// </summary>
        public double getvertiClearancefromLaneNum(double laneNum,PermanantRestrictionDto routeRestrictionDto )
        {
            double vertiClearnce =0;
            if (laneNum == 1)
            {
                vertiClearnce = routeRestrictionDto.LaneVertClearance1;
            }
            else if (laneNum== 2)
            {
                vertiClearnce = routeRestrictionDto.LaneVertClearance2;
            }else if(laneNum== 3)
            {
                vertiClearnce = routeRestrictionDto.LaneVertClearance3;
            }
            else if (laneNum == 4)
            {
                vertiClearnce = routeRestrictionDto.LaneVertClearance4;
            }
            else if (laneNum == 5)
            {
                vertiClearnce = routeRestrictionDto.LaneVertClearance5;
            }
            else if (laneNum == 6)
            {
                vertiClearnce = routeRestrictionDto.LaneVertClearance6;
            }
            else if (laneNum == 7)
            {
                vertiClearnce = routeRestrictionDto.LaneVertClearance7;
            }
            else if (laneNum == 8)
            {
                vertiClearnce = routeRestrictionDto.LaneVertClearance8;
            }
            return vertiClearnce;
        }
    }
}
