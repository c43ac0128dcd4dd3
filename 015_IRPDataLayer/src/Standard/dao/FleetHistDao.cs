/*
 * Declares storage for fleet history rows keyed by account, fleet number, expiration year and
 * month, and for single rows a service timestamp. Depending on the lookup, the timestamp comes as
 * a string, a nullable DateTime or a DateTime. A paged tree query pairs with a matching count
 * method, and removal works per timestamp or per whole fleet.
 */
using System;
using Utility.Standard.Dto.IRP;
using System.Data;

namespace IRPDataLayer.Standard.Dao
{
    public interface FleetHistDao
    {
        void setFleetHist(FleetHistDto fleetHistDto);

        FleetHistDto[] getHistFleets(int acctNbr, int fltYy, int fltMm, int fltNbr);

        FleetHistDto getFleetHistryforInquiry(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm, string fleetSerTs);

        FleetHistDto getFleetHistryforInquiryByFlSrvcTs(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm, DateTime? fleetSerTs);

        FleetHistDto getFleetHistry(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm, DateTime fleetSerTs);

        void removeFleetHist(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm, DateTime fleetSerTs);

        DataSet fetchFleetHistForInquiryTree(int acctNbr, int fltYy, int fltMm, int fltNbr, int startIndex, int count);

        int fetchFleetHistCountForInquiryTree(int acctNbr, int fltYy, int fltMm, int fltNbr);

        void removeFleetHist(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm);
    }
}
