/*
 * Describes one step of route directions as an order number, direction text, and decimal distance
 * and time, each a DataContract member with a plain backing field.
 */
using System;
using System.Runtime.Serialization;


namespace GenUtil.Dto.Routing.VO
{
    [Serializable()]
	[DataContractAttribute()]
    public class RouteDirectionsVo
    {
        private int orderNbr;
        private string direction;
        private decimal distance;
        private decimal time;


        /// <summary>
        /// Stored as given; nothing here sorts steps by this number or checks that it is unique.
        /// </summary>
        [DataMemberAttribute]
        public int OrderNbr
        {
            get
            {
                return orderNbr;
            }
            set
            {
                orderNbr = value;
            }
        }

        [DataMemberAttribute]
        public string Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }

        /// <summary>
        /// Distance and Time are kept exactly as set, and no unit or rounding is applied in this
        /// class.
        /// </summary>
        [DataMemberAttribute]
        public decimal Distance
        {
            get
            {
                return distance;
            }
            set
            {
                distance = value;
            }
        }

        [DataMemberAttribute]
        public decimal Time
        {
            get
            {
                return time;
            }
            set
            {
                time = value;
            }
        }


    }
}
