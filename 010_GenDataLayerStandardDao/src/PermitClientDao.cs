/*
 * Declares permit client CRUD; the writes return a bool, and delete needs a sequence number beyond
 * the account number that get uses.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface PermitClientDao
    {
        bool insertPermitClnt(PermitClientDto permitClientDto);

        PermitClientDto getPermitClient(int can);

        bool deletePermitClnt(int can, int acSeqNbr);

        bool updatePermitClnt(PermitClientDto permitClientDto);
    }
}
