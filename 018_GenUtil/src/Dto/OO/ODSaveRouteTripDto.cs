/*
 * Holds a saved route trip and, like ODRoutingDto, round-trips all seven of its fields through one
 * encrypted string. getString encrypts each field with DtoEncryptDecrypt in a fixed order and
 * appends "##" after every piece. setObject decrypts with a count of seven and assigns the pieces
 * back by index in that same order. The two methods share that order and count, so adding or
 * moving a field means changing both.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.OO
{
    public class ODSaveRouteTripDto
    {
        private int saveRouteUID;
        private int accountNbr;
        private int permitNbr;
        private String routeName;
        /// <summary>
        /// RouteStops, RouteViaStops and RouteDetails are each stored as a single string; any inner
        /// structure they carry is built and parsed outside this class.
        /// </summary>
        private String routeStops;
        private String routeViaStops;
        private String routeDetails;

        public int SaveRouteUId { get => saveRouteUID; set => saveRouteUID = value; }
        public int getSaveRouteUId()
        {
            return this.saveRouteUID;
        }
        public void setSaveRouteUId(int value)
        {
            this.saveRouteUID = value;
        }
        public int AccountNbr { get => accountNbr; set => accountNbr = value; }
        public int getAccountNbr()
        {
            return this.accountNbr;
        }
        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }
        public int PermitNbr { get => permitNbr; set => permitNbr = value; }
        public int getPermitNbr()
        {
            return this.permitNbr;
        }
        public void setPermitNbr(int value)
        {
            this.permitNbr = value;
        }
        public String RouteName { get => routeName; set => routeName = value; }
        public String getRouteName()
        {
            return this.routeName;
        }
        public void setRouteName(String value)
        {
            this.routeName = value;
        }
        public String RouteStops { get => routeStops; set => routeStops = value; }
        public String getRouteStops()
        {
            return this.routeStops;
        }
        public void setRouteStops(String value)
        {
            this.routeStops = value;
        }
        public String RouteViaStops { get => routeViaStops; set => routeViaStops = value; }
        public String getRouteViaStops()
        {
            return this.routeViaStops;
        }
        public void setRouteViaStops(String value)
        {
            this.routeViaStops = value;
        }
        public String RouteDetails { get => routeDetails; set => routeDetails = value; }
        public String getRouteDetails()
        {
            return this.routeDetails;
        }
        public void setRouteDetails(String value)
        {
            this.routeDetails = value;
        }
        public String getString()
        {
            String outputString = "";
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODSaveRouteTripDto.getString()");

            try
            {
                // The three ints are written through Convert.ToString, so unset values travel as
                // "0". setObject converts them back with Convert.ToInt32.
                outputString += dtoEncrypt.stringEncryption(Convert.ToString(getSaveRouteUId())) + "##";
                outputString += dtoEncrypt.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                outputString += dtoEncrypt.stringEncryption(Convert.ToString(getPermitNbr())) + "##";
                // Null strings become empty and the rest are trimmed, so after a round trip
                // RouteStops holds "" rather than null and loses any outer spaces.
                outputString += dtoEncrypt.stringEncryption(getRouteName() == null ? "" : getRouteName().Trim()) + "##";
                outputString += dtoEncrypt.stringEncryption(getRouteStops() == null ? "" : getRouteStops().Trim()) + "##";
                outputString += dtoEncrypt.stringEncryption(getRouteViaStops() == null ? "" : getRouteViaStops().Trim()) + "##";
                outputString += dtoEncrypt.stringEncryption(getRouteDetails() == null ? "" : getRouteDetails().Trim()) + "##";
            }
            catch (Exception e)
            {
                // Failures are logged at fatal level and rethrown, and no partial string is
                // returned.
                logger.fatal("Exception - ODSaveRouteTripDto.getString() : " + e.GetBaseException(), e);
                throw e;
            }

            logger.debug("end - ODSaveRouteTripDto.getString()");
            return outputString;
        }
        /// <summary>
        /// The logger is declared after getString, but as a field initializer it is set when the
        /// object is constructed, before any method can use it.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODSaveRouteTripDto));

        public void setObject(String routeString)
        {
            // This count must match the seven pieces getString writes; indices 0 to 6 below follow
            // the same order.
            int count = 7;
            String[] dtoItemsArray = new String[count];

            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODSaveRouteTripDto.setObject()");

            try
            {
                dtoItemsArray = dtoEncrypt.stringDecryption(routeString, count);
                // An empty or non-numeric piece in positions 0 to 2 makes Convert.ToInt32 throw
                // FormatException before the string fields are touched.
                setSaveRouteUId(Convert.ToInt32(dtoItemsArray[0]));
                setAccountNbr(Convert.ToInt32(dtoItemsArray[1]));
                setPermitNbr(Convert.ToInt32(dtoItemsArray[2]));
                setRouteName(dtoItemsArray[3]);
                setRouteStops(dtoItemsArray[4]);
                setRouteViaStops(dtoItemsArray[5]);
                setRouteDetails(dtoItemsArray[6]);
            }
            catch (Exception e)
            {
                // If a later setter's input fails, fields assigned earlier keep their new values.
                // The exception is logged and rethrown.
                logger.fatal("Exception - ODSaveRouteTripDto.setObject() : " + e.GetBaseException(), e);
                throw e;
            }
            logger.debug("end - ODSaveRouteTripDto.setObject()");
        }
    }
}
