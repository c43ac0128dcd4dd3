namespace IRPServiceLayer.ErrorCorrection.Service.Impl
{
    /// <summary>
    /// Key of one vehicle row under error correction: account, fleet, fleet expiry, supplement,
    /// correction id and vehicle id. The Do/Undo processors read the rows they change through it.
    /// </summary>
    public class ErrorQuery
    {
        private readonly int accountNbr;
        private readonly short fltNbr;
        private readonly short fltExpCcyy;
        private readonly short fltExpMm;
        private readonly short supNbr;
        private readonly int corUid;
        private readonly int vehId;

        public ErrorQuery(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr, int corUid, int vehId)
        {
            this.accountNbr = accountNbr;
            this.fltNbr = fltNbr;
            this.fltExpCcyy = fltExpCcyy;
            this.fltExpMm = fltExpMm;
            this.supNbr = supNbr;
            this.corUid = corUid;
            this.vehId = vehId;
        }

        public int getAccountNbr() { return accountNbr; }
        public short getFltNbr() { return fltNbr; }
        public short getFltExpCcyy() { return fltExpCcyy; }
        public short getFltExpMm() { return fltExpMm; }
        public short getSupNbr() { return supNbr; }
        public int getCorUid() { return corUid; }
        public int getVehId() { return vehId; }
    }
}
