/*
 * Turns a PermanantRestrictionDto, which exposes eight numbered lane slots, into a list with one
 * object per lane in use. getmultipleVofromRouteRestrictionDto checks slots 1 to 8 in order. For
 * each slot whose lane number is above zero, it copies the number, direction and type code, then
 * asks the two clearance helpers for horizontal and vertical clearance. The helpers pick the
 * clearance slot by the lane number's value rather than by the slot being read. Instances serve
 * both as per-lane results and as holders of these methods, which use no instance state.
 */
using System;
using System.Collections.Generic;
namespace GenUtil.Dto.Routing.VO
{
    public class RouteRestrictionMiltipleVo
    {
        private string _DIROFLANE;
        public string DIROFLANE
        {
            get { return _DIROFLANE; }
            set { _DIROFLANE = value; }
        }
        private string _LANETYPE;
        public string LANETYPE
        {
            get { return _LANETYPE; }
            set { _LANETYPE = value; }
        }
        /// <summary>
        /// HORZCLRN and VERTCLRN receive the clearances chosen by LaneNumber. Each is 0 when the
        /// lane number matches no slot.
        /// </summary>
        private double _HORZCLRN;
        public double HORZCLRN
        {
            get { return _HORZCLRN; }
            set { _HORZCLRN = value; }
        }
        /// <summary>
        /// LaneNumber is a double, and the clearance helpers compare it against 1 to 8 with exact
        /// equality.
        /// </summary>
        private double _LaneNumber = 0;
        public double LaneNumber
                {
        	get { return _LaneNumber; }
        	set { _LaneNumber = value; }
        }
        private double _VERTCLRN;
		public double VERTCLRN
        {
			get { return _VERTCLRN; }
			set { _VERTCLRN = value; }
		}

		/// <summary>
		/// Returns an empty list when no lane number is above zero. Otherwise the list keeps slot
		/// order 1 to 8, skipping unused slots. A null argument throws NullReferenceException at
		/// the first property read.
		/// </summary>
		public List<RouteRestrictionMiltipleVo> getmultipleVofromRouteRestrictionDto(PermanantRestrictionDto routeRestrictionDto)
        {

            List<RouteRestrictionMiltipleVo> routeList = new List<RouteRestrictionMiltipleVo>();

            // Slots with a lane number of 0 or below are treated as unused. For example,
            // LaneNumber1 = 0 and LaneNumber2 = 2 yields a one-item list built from slot 2.
            if (routeRestrictionDto.LaneNumber1 > Convert.ToDouble(0))
            {
                RouteRestrictionMiltipleVo routeVo = new RouteRestrictionMiltipleVo();
                routeVo.LaneNumber = routeRestrictionDto.LaneNumber1;
                routeVo.DIROFLANE = routeRestrictionDto.LaneDirection1;
                routeVo.LANETYPE = routeRestrictionDto.LaneTypeCode1;

                // The clearance is looked up by the value of LaneNumber1, not by slot 1. If
                // LaneNumber1 is 3, the result takes LaneHorizClearance3 and LaneVertClearance3.
                routeVo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber1, routeRestrictionDto);
                
                routeVo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber1, routeRestrictionDto);
                
                routeList.Add(routeVo);

            }

            // Slots 2 to 8 repeat the slot-1 steps with their own number, direction and type code,
            // so a change to the mapping has to be made in each block.
            if (routeRestrictionDto.LaneNumber2 > Convert.ToDouble(0))
                {
                RouteRestrictionMiltipleVo routeVo = new RouteRestrictionMiltipleVo();
                routeVo.LaneNumber = routeRestrictionDto.LaneNumber2;
                routeVo.DIROFLANE = routeRestrictionDto.LaneDirection2;
                routeVo.LANETYPE = routeRestrictionDto.LaneTypeCode2;

                routeVo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber2, routeRestrictionDto);
                
                routeVo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber2, routeRestrictionDto);
                
                routeList.Add(routeVo);

            }


            if (routeRestrictionDto.LaneNumber3 > Convert.ToDouble(0))
            {
                RouteRestrictionMiltipleVo routeVo = new RouteRestrictionMiltipleVo();
                routeVo.LaneNumber = routeRestrictionDto.LaneNumber3;
                routeVo.DIROFLANE = routeRestrictionDto.LaneDirection3;
                routeVo.LANETYPE = routeRestrictionDto.LaneTypeCode3;

                routeVo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber3, routeRestrictionDto);

                routeVo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber3, routeRestrictionDto);

                routeList.Add(routeVo);

            }


            if (routeRestrictionDto.LaneNumber4 > Convert.ToDouble(0))
            {
                RouteRestrictionMiltipleVo routeVo = new RouteRestrictionMiltipleVo();
                routeVo.LaneNumber = routeRestrictionDto.LaneNumber4;
                routeVo.DIROFLANE = routeRestrictionDto.LaneDirection4;
                routeVo.LANETYPE = routeRestrictionDto.LaneTypeCode4;

                routeVo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber4, routeRestrictionDto);

                routeVo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber4, routeRestrictionDto);

                routeList.Add(routeVo);

            }
            if (routeRestrictionDto.LaneNumber5 > Convert.ToDouble(0))
            {
                RouteRestrictionMiltipleVo routeVo = new RouteRestrictionMiltipleVo();
                routeVo.LaneNumber = routeRestrictionDto.LaneNumber5;
                routeVo.DIROFLANE = routeRestrictionDto.LaneDirection5;
                routeVo.LANETYPE = routeRestrictionDto.LaneTypeCode5;

                routeVo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber5, routeRestrictionDto);

                routeVo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber5, routeRestrictionDto);

                routeList.Add(routeVo);


            }

            if (routeRestrictionDto.LaneNumber6 > Convert.ToDouble(0))
            {
                RouteRestrictionMiltipleVo routeVo = new RouteRestrictionMiltipleVo();
                routeVo.LaneNumber = routeRestrictionDto.LaneNumber6;
                routeVo.DIROFLANE = routeRestrictionDto.LaneDirection6;
                routeVo.LANETYPE = routeRestrictionDto.LaneTypeCode6;

                routeVo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber6, routeRestrictionDto);

                routeVo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber6, routeRestrictionDto);

                routeList.Add(routeVo);

            }
            if (routeRestrictionDto.LaneNumber7 > Convert.ToDouble(0))
            {
                RouteRestrictionMiltipleVo routeVo = new RouteRestrictionMiltipleVo();
                routeVo.LaneNumber = routeRestrictionDto.LaneNumber7;
                routeVo.DIROFLANE = routeRestrictionDto.LaneDirection7;
                routeVo.LANETYPE = routeRestrictionDto.LaneTypeCode7;

                routeVo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber7, routeRestrictionDto);

                routeVo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber7, routeRestrictionDto);

                routeList.Add(routeVo);

            }

            if (routeRestrictionDto.LaneNumber8 > Convert.ToDouble(0))
            {
                RouteRestrictionMiltipleVo routeVo = new RouteRestrictionMiltipleVo();
                routeVo.LaneNumber = routeRestrictionDto.LaneNumber8;
                routeVo.DIROFLANE = routeRestrictionDto.LaneDirection8;
                routeVo.LANETYPE = routeRestrictionDto.LaneTypeCode8;

                routeVo.HORZCLRN = gethoriClearancefromLaneNum(routeRestrictionDto.LaneNumber8, routeRestrictionDto);

                routeVo.VERTCLRN = getvertiClearancefromLaneNum(routeRestrictionDto.LaneNumber8, routeRestrictionDto);

                routeList.Add(routeVo);

            }






            return routeList;
        }

        /// <summary>
        /// Maps lane numbers 1 to 8 to the matching LaneHorizClearance property by exact double
        /// comparison. Any other value, such as 0, 9 or 2.5, returns 0.
        /// </summary>
        public double gethoriClearancefromLaneNum(double laneNum, PermanantRestrictionDto routeRestrictionDto) {

            double horiClearance = 0;

            if (laneNum == 1)
            {
                horiClearance = routeRestrictionDto.LaneHorizClearance1;


            }
            else if (laneNum == 2)
            {
                horiClearance = routeRestrictionDto.LaneHorizClearance2;


            }
            else if (laneNum == 3)
            {
                horiClearance = routeRestrictionDto.LaneHorizClearance3;


            }
            else if (laneNum == 4)
            {
                horiClearance = routeRestrictionDto.LaneHorizClearance4;


            }
            else if (laneNum == 5)
            {
                horiClearance = routeRestrictionDto.LaneHorizClearance5;


            }
            else if (laneNum == 6)
            {
                horiClearance = routeRestrictionDto.LaneHorizClearance6;


            }
            else if (laneNum == 7)
            {
                horiClearance = routeRestrictionDto.LaneHorizClearance7;


            }
            else if (laneNum == 8)
            {
                horiClearance = routeRestrictionDto.LaneHorizClearance8;


            }

            return horiClearance;
        }


        /// <summary>
        /// Does the same lookup as gethoriClearancefromLaneNum against the LaneVertClearance
        /// properties. A lane number outside 1 to 8, or one with a fraction, returns 0.
        /// </summary>
        public double getvertiClearancefromLaneNum(double laneNum, PermanantRestrictionDto routeRestrictionDto)
        {

            double vertiClearance = 0;

            if (laneNum == 1)
            {
                vertiClearance = routeRestrictionDto.LaneVertClearance1;


            }
            else if (laneNum == 2)
            {
                vertiClearance = routeRestrictionDto.LaneVertClearance2;


            }
            else if (laneNum == 3)
            {
                vertiClearance = routeRestrictionDto.LaneVertClearance3;


            }
            else if (laneNum == 4)
            {
                vertiClearance = routeRestrictionDto.LaneVertClearance4;


            }
            else if (laneNum == 5)
            {
                vertiClearance = routeRestrictionDto.LaneVertClearance5;


            }
            else if (laneNum == 6)
            {
                vertiClearance = routeRestrictionDto.LaneVertClearance6;


            }
            else if (laneNum == 7)
            {
                vertiClearance = routeRestrictionDto.LaneVertClearance7;


            }
            else if (laneNum == 8)
            {
                vertiClearance = routeRestrictionDto.LaneVertClearance8;


            }

            return vertiClearance;
        }



    }
}
