using System.Collections.Generic;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand
{
    /// <summary>
    /// Adds and updates fleets, their addresses and history, and fleet correction rows.
    /// </summary>
    public interface IErrorCorrectionFleetCommandService
    {
        #region addFleet
        /// <summary>
        /// Adds a fleet row only, while the updateFleet overload taking a session context also
        /// writes the physical, mailing and shipping addresses.
        /// </summary>
        void addFleet(FleetDto fltdto);
        #endregion

        /// <summary>
        /// To Update FleetInf in Database
        /// </summary>
        /// <param name="ftDto"></param>
        void updateFleet(FleetDto ftDto);
        /// <summary>
        /// To set FleetHist in the databse
        /// </summary>
        /// <param name="fleetHistDto"></param>
        void setFleetHist(FleetHistDto fleetHistDto);
        /// <summary>
        /// To Delete Address from Database
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="addType"></param>
        /// <param name="serviceTs"></param>
        void deleteFleetAddress(int accountNbr, short fleetNo, string addType, System.DateTime serviceTs);
        /// <summary>
        ///  To update Fleet information in the database
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="fleetDto"></param>
        /// <param name="phyAddr"></param>
        /// <param name="mailAddr"></param>
        /// <param name="shipAddr"></param>
        /// <param name="remoteAddr"></param>
        void updateFleet(SessionContext irpSessionContext, FleetDto fleetDto, AddressDto phyAddr, AddressDto mailAddr, AddressDto shipAddr, string remoteAddr);
        /// <summary>
        /// To insert Fleet to database
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="fleetDto"></param>
        /// <param name="phyAddr"></param>
        /// <param name="mailAddr"></param>
        /// <param name="shipAddr"></param>
        /// <param name="oneTimeMailingAddr"></param>
        /// <param name="remoteAddr"></param>
        void insertFleet4Renewal(SessionContext irpSessionContext, FleetDto fleetDto, AddressDto phyAddr, AddressDto mailAddr, AddressDto shipAddr, AddressDto oneTimeMailingAddr, string remoteAddr);
        #region insertToCorrectionFl

        /// <summary>
        /// Writes the fleet correction together with its comments for the current session.
        /// </summary>
        void insertToCorrectionFl(CorrectionFleetDto correctionFleetDto, SessionContext irpSessionContext, List<CommentDtoVO> commentList);

        #endregion

        #region updateCorrection
        /// <summary>
        /// Updates an existing fleet correction row.
        /// </summary>
        void updateCorrectionFl(CorrectionFleetDto fleettDto);
        #endregion
    }
}
