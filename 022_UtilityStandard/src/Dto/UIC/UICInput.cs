/*
 * Bundles a call's inputs in one object: source and destination objects, interface and operation
 * names, a parameter object, a user name, entity and fleet-type strings, a SessionContext and a
 * pipe-joined details string. SuppDetails has no setter, so setStringForSuppDetails is the only
 * way to change it.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC
{
    public class UICInput
    {
        private object source;
        private object destination;
        private string interfaceName;
        private string operationName;
        private object parameterDto;
        private string uname;
        /// <summary>
        /// Starts empty, not null, so SuppDetails can be read before setStringForSuppDetails runs.
        /// </summary>
        private string suppDetails = string.Empty;
        /// <summary>
        /// Each instance gets its own SessionContext, so the property is non-null unless a caller
        /// assigns null.
        /// </summary>
        private SessionContext sessionContext = new SessionContext();
        private string enitity;
        private string fleetType;

        public object Source
        {
            get { return source; }
            set { source = value; }
        }

        public object Destination
        {
            get { return destination; }
            set { destination = value; }
        }

        public string InterfaceName
        {
            get { return interfaceName; }
            set { interfaceName = value; }
        }

        public string OperationName
        {
            get { return operationName; }
            set { operationName = value; }
        }

        public object ParameterDto
        {
            get { return parameterDto; }
            set { parameterDto = value; }
        }

        public string UNAME
        {
            get { return uname; }
            set { uname = value; }
        }

        public string SuppDetails
        {
            get { return suppDetails; }
        }

        /// <summary>
        /// Joins six values with '|', padding fleetNbr to 3 digits and fleetMm to 2 digits; for
        /// example, 12345, 7, 1234, 3, 2 and "V1" give "12345|007|1234|03|2|V1". PadLeft never
        /// truncates, so a fleetNbr of 1234 stays "1234", and a null vin adds nothing after the
        /// last '|'.
        /// </summary>
        public void setStringForSuppDetails(int accountNbr, short fleetNbr, short fleetCcYy, short fleetMm, int supNbr, string vin)
        {
            suppDetails = accountNbr + "|" + fleetNbr.ToString().PadLeft(3, '0') + "|" + fleetCcYy + "|" + fleetMm.ToString().PadLeft(2, '0') + "|" + supNbr + "|" + vin;
        }

        public string Enitity
        {
            get { return enitity; }
            set { enitity = value; }
        }
        public string FleetType
        {
            get { return fleetType; }
            set { fleetType = value; }
        }

        public SessionContext SessionContext
        {
            get { return sessionContext; }
            set { sessionContext = value; }
        }
    }
}
