/*
 * Holds a saved route trip's seven values and encodes them as seven separately encrypted pieces,
 * each followed by "##". setObject decrypts them and reads them back by index 0 to 6. The two
 * methods must keep the same field order, and numColumns must equal the number of pieces written.
 * Both methods log start and end at debug level, and they log and rethrow any failure.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.OO
{
    public class ODSaveRouteTripDto
    {
        private int saveRouteUID;
        private int accountNbr;
        private int permitNbr;
        private string routeName;
        private string routeStops;
        private string routeViaStops;
        private string routeDetails;


        public int SaveRouteUId
        {
            get { return saveRouteUID; }
            set { saveRouteUID = value; }
        }

        public int getSaveRouteUId() { return saveRouteUID; }
        public void setSaveRouteUId(int value) { saveRouteUID = value; }

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        public int getAccountNbr() { return accountNbr; }
        public void setAccountNbr(int value) { accountNbr = value; }

        public int PermitNbr
        {
            get { return permitNbr; }
            set { permitNbr = value; }
        }
        public int getPermitNbr() { return permitNbr; }
        public void setPermitNbr(int value) { permitNbr = value; }

        public string RouteName
        {
            get { return routeName; }
            set { routeName = value; }
        }
        public string getRouteName() { return routeName; }
        public void setRouteName(string value) { routeName = value; }

        public string RouteStops
        {
            get { return routeStops; }
            set { routeStops = value; }
        }

        public string getRouteStops() { return routeStops; }
        public void setRouteStops(string value) { routeStops = value; }

        public string RouteViaStops
        {
            get { return routeViaStops; }
            set { routeViaStops = value; }
        }

        public string getRouteViaStops() { return routeViaStops; }
        public void setRouteViaStops(string value) { routeViaStops = value; }

        public string RouteDetails
        {
            get { return routeDetails; }
            set { routeDetails = value; }
        }
        public string getRouteDetails() { return routeDetails; }
        public void setRouteDetails(string value) { routeDetails = value; }

        public string getString()
        {
            string returnValue = "";
            // A new encryptor is made on each call, and the string ends with "##" after the
            // seventh piece.
            DtoEncryptDecrypt DtoEnDe = new DtoEncryptDecrypt();
            logger.debug("start - ODSaveRouteTripDto.getString()");
            try
            {
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getSaveRouteUId())) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getPermitNbr())) + "##";
                // The four strings are trimmed and null becomes empty, so a RouteName of " Home "
                // is written as "Home" and a null one as an empty piece.
                returnValue += DtoEnDe.stringEncryption(getRouteName() == null ? "" : getRouteName().Trim()) + "##";
                returnValue += DtoEnDe.stringEncryption(getRouteStops() == null ? "" : getRouteStops().Trim()) + "##";
                returnValue += DtoEnDe.stringEncryption(getRouteViaStops() == null ? "" : getRouteViaStops().Trim()) + "##";
                returnValue += DtoEnDe.stringEncryption(getRouteDetails() == null ? "" : getRouteDetails().Trim()) + "##";
            }
            catch (Exception e)
            {
                logger.fatal("Exception - ODSaveRouteTripDto.getString() : " + e.GetBaseException(), e);
                throw e;
            }
            logger.debug("end - ODSaveRouteTripDto.getString()");
            return returnValue;
        }

        public void setObject(string routeString)
        {
            // This count is handed to the decryption call, and pieces are read by position.
            // Convert.ToInt32 throws on an empty or non-numeric piece for the three integer
            // values, and fields already set before it stay changed.
            int numColumns = 7;
            string[] values = new string[numColumns];
            DtoEncryptDecrypt DtoEnDe = new DtoEncryptDecrypt();
            logger.debug("start - ODSaveRouteTripDto.setObject()");
            try
            {
                values = DtoEnDe.stringDecryption(routeString, numColumns);
                setSaveRouteUId(Convert.ToInt32(values[0]));
                setAccountNbr(Convert.ToInt32(values[1]));
                setPermitNbr(Convert.ToInt32(values[2]));
                // String pieces are stored as decrypted, with no conversion of empty back to null.
                setRouteName(values[3]);
                setRouteStops(values[4]);
                setRouteViaStops(values[5]);
                setRouteDetails(values[6]);
            }
            catch (Exception e)
            {
                logger.fatal("Exception - ODSaveRouteTripDto.setObject() : " + e.GetBaseException(), e);
                throw e;
            }
            logger.debug("end - ODSaveRouteTripDto.setObject()");
        }
        /// <summary>
        /// The logger is initialised with its field declaration, before any constructor body runs,
        /// so its place after the methods does not change when it becomes usable.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODSaveRouteTripDto));
    }
}
