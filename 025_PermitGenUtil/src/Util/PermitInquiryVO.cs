/*
 * Plain holder for permit inquiry criteria: account, date range, load code, vehicle dimensions
 * with a comparison operator string for most of them, vehicle identifiers, and From/To values. It
 * performs no validation and carries no logic.
 */
using System;

namespace PermitGenUtil.Util
{
    public class PermitInquiryVO
    {
        int accountNbr;
        /// <summary>
        /// DateTime cannot be null, so both dates start at DateTime.MinValue. A caller cannot tell
        /// an unset date from one deliberately set to that value.
        /// </summary>
        DateTime permitStartDt = System.DateTime.MinValue;
        DateTime permitEndDt = System.DateTime.MinValue;
        /// <summary>
        /// Strings start as empty rather than null, but the setters accept null and will replace
        /// that default.
        /// </summary>
        String loadCode = "";
        /// <summary>
        /// The numeric criteria default to 0, which cannot be told apart from an explicit zero.
        /// </summary>
        double width;
        double height;
        double length;
        double grossWeight;
        double frontOverHang;
        double rearOverHang;
        /// <summary>
        /// Each operator is a free-form string paired with the dimension of the same name; gross
        /// weight has no operator field.
        /// </summary>
        String lengthOperator = "";
        String widthOperator = "";
        String heightOperator = "";
        String frontOverHangOperator = "";
        String rearOverHangOperator = "";
        String vinId = "";
        String plateNbr = "";
        String unitNbr = "";
        /// <summary>
        /// From and To are stored as strings with no format check and no check that From comes
        /// before To.
        /// </summary>
        String _from = "";
        String _to = "";

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        /// <summary>
        /// Nothing checks that the start date falls on or before the end date.
        /// </summary>
        public DateTime PermitStartDt
        {
            get { return permitStartDt; }
            set { permitStartDt = value; }
        }

        public DateTime PermitEndDt
        {
            get { return permitEndDt; }
            set { permitEndDt = value; }
        }

        public String LoadCode
        {
            get { return loadCode; }
            set { loadCode = value; }
        }

        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        public double GrossWeight
        {
            get { return grossWeight; }
            set { grossWeight = value; }
        }

        public double FrontOverHang
        {
            get { return frontOverHang; }
            set { frontOverHang = value; }
        }

        public double RearOverHang
        {
            get { return rearOverHang; }
            set { rearOverHang = value; }
        }

        public String LengthOperator
        {
            get { return lengthOperator; }
            set { lengthOperator = value; }
        }

        public String WidthOperator
        {
            get { return widthOperator; }
            set { widthOperator = value; }
        }

        public String HeightOperator
        {
            get { return heightOperator; }
            set { heightOperator = value; }
        }

        public String FrontOverHangOperator
        {
            get { return frontOverHangOperator; }
            set { frontOverHangOperator = value; }
        }

        public String RearOverHangOperator
        {
            get { return rearOverHangOperator; }
            set { rearOverHangOperator = value; }
        }

        public String VinId
        {
            get { return vinId; }
            set { vinId = value; }
        }

        public String PlateNbr
        {
            get { return plateNbr; }
            set { plateNbr = value; }
        }

        public String UnitNbr
        {
            get { return unitNbr; }
            set { unitNbr = value; }
        }

        public String From
        {
            get { return _from; }
            set { _from = value; }
        }

        public String To
        {
            get { return _to; }
            set { _to = value; }
        }
    }
}
