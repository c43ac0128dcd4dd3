/*
 * Holds the working values of a summary report as plain settable members, added on top of the
 * members inherited from ClearFeeDto, with no logic of its own. The names group the members into
 * JURIS, ACCT, TOTAL and GRAND levels. Each level has decimal amounts for calculated, adjusted,
 * final and collected figures, plus int or Int64 counters. Nothing in the class links one level to
 * the next; rolling figures up and copying them into the WS_DISP_ members is left to whatever code
 * sets them.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Every member is public and writable, so an instance keeps whatever the last writer left. A
    /// caller reusing one instance for another report must reset the amounts and counters itself.
    /// </summary>
    public class AAVTSummaryReportDto:ClearFeeDto
    {
        public String WS_LOOK_UP_JURIS_CD { get; set; }

        public String WS_PREV_SRC_JUR_CD { get; set; }

        public int WS_PREV_ACCT_NBR { get; set; }

        public int WS_PREV_FLT_NBR { get; set; }

        public int WS_PREV_SUPP_NBR { get; set; }

        public int WS_PREV_FLT_EXPRTN_CCYY { get; set; }

        public int WS_PREV_FLT_EXPRTN_MM { get; set; }

        public decimal WS_REG_PERCENT { get; set; }

        public decimal WS_AAVT_PERCENT { get; set; }

        public decimal TOTAL_AMT_DUE { get; set; }

        public decimal WS_LOW_AMT { get; set; }

        public decimal WS_HIGH_AMT { get; set; }

        public decimal WS_FINAL_REG_AMT { get; set; }

        public decimal WS_FINAL_AAVT_AMT { get; set; }

        public decimal WS_ADJUSTED_REG_AMT { get; set; }

        public decimal WS_ADJUSTED_AAVT_AMT { get; set; }

        public decimal WS_JURIS_FINAL_REG_AMT { get; set; }

        public decimal WS_JURIS_FINAL_AAVT_AMT { get; set; }

        public decimal WS_JURIS_FINAL_TOT_AMT { get; set; }

        public decimal WS_JURIS_CALC_REG_AMT { get; set; }

        public decimal WS_JURIS_CALC_AAVT_AMT { get; set; }

        public decimal WS_JURIS_ADJ_REG_AMT { get; set; }

        public decimal WS_JURIS_ADJ_AAVT_AMT { get; set; }

        public decimal WS_JURIS_COLLECTED_AMT { get; set; }

        /// <summary>
        /// This count is a decimal, while the WS_GRAND_NBR_OF_MTHS_ERROR count it sits beside is
        /// Int64. Adding one into the other needs an explicit conversion.
        /// </summary>
        public decimal WS_JURIS_NBR_OF_MTHS_ERROR { get; set; }

        /// <summary>
        /// The WS_DISP_ amounts are int, while their sources are decimal, so the conversion decides
        /// the shown figure. For example, (int)1234.56m stores 1234, whereas
        /// Convert.ToInt32(1234.56m) rounds to 1235.
        /// </summary>
        public int WS_DISP_JURIS_FINAL_REG_AMT { get; set; }

        public int WS_DISP_JURIS_FINAL_AAVT_AMT { get; set; }

        public int WS_DISP_JURIS_FINAL_TOT_AMT { get; set; }

        public decimal WS_ACCT_FINAL_REG_AMT { get; set; }

        public decimal WS_ACCT_FINAL_AAVT_AMT { get; set; }

        public decimal WS_ACCT_FINAL_TOT_AMT { get; set; }

        public decimal WS_GRAND_FINAL_REG_AMT { get; set; }

        public decimal WS_GRAND_FINAL_AAVT_AMT { get; set; }

        public decimal WS_GRAND_FINAL_TOT_AMT { get; set; }

        public decimal WS_GRAND_ADJ_REG_AMT { get; set; }

        public decimal WS_GRAND_ADJ_AAVT_AMT { get; set; }

        public decimal WS_GRAND_CALC_REG_AMT { get; set; }

        public decimal WS_GRAND_CALC_AAVT_AMT { get; set; }

        public decimal WS_GRAND_COLLECTED_AMT { get; set; }

        public Int64 WS_GRAND_NBR_OF_MTHS_ERROR { get; set; }

        public int WS_JURIS_VEH_RECORDS { get; set; }

        public int WS_TOTAL_VEH_RECORDS { get; set; }

        public int WS_JURIS_AMT_ERRORS { get; set; }

        public int WS_JURIS_OTHER_ERRORS { get; set; }

        public int WS_TOTAL_AMT_ERRORS { get; set; }

        public int WS_TOTAL_OTHER_ERRORS { get; set; }

        public int WS_JURIS_FLTUPDT_ERRS { get; set; }

        public int WS_JURIS_NOAAVT_ERRS { get; set; }

        /// <summary>
        /// This juris counter is Int64, while the other juris counters are int.
        /// </summary>
        public Int64 WS_JURIS_NOAAVT_FLTUPDT_ERRS { get; set; }

        /// <summary>
        /// The TOTAL counters are Int64, but their WS_DISP_ forms are int. A total above
        /// 2,147,483,647 cannot fit when narrowed: a checked conversion throws OverflowException,
        /// and an unchecked one wraps.
        /// </summary>
        public Int64 WS_TOTAL_FLTUPDT_ERRS { get; set; }

        public Int64 WS_TOTAL_NOAAVT_ERRS { get; set; }

        public Int64 WS_TOTAL_NOAAVT_FLTUPDT_ERRS { get; set; }

        public int WS_DISP_TOTAL_FLTUPDT_ERRS { get; set; }

        public int WS_DISP_TOTAL_NOAAVT_ERRS { get; set; }

        public int WS_DISP_TOT_NOAAVT_FLTUPD_ERR { get; set; }

        public int WS_DISP_JURIS_VEH_RECORDS { get; set; }

        public int WS_DISP_JURIS_AMT_ERRORS { get; set; }

        public int WS_DISP_JURIS_OTHER_ERRORS { get; set; }

        public int WS_DISP_TOTAL_VEH_RECORDS { get; set; }

        public int WS_DISP_TOTAL_AMT_ERRORS { get; set; }

        public int WS_DISP_TOTAL_OTHER_ERRORS { get; set; }

        public int WS_DISP_GRAND_FINAL_REG_AMT { get; set; }

        public int WS_DISP_GRAND_FINAL_AAVT_AMT { get; set; }

        public int WS_DISP_GRAND_FINAL_TOT_AMT { get; set; }

        public int WS_TEST_9 { get; set; }

        public decimal WS_TEST_Z { get; set; }

        public string WS_TEST_X { get; set; }

        public int WS_SPACE_CNT { get; set; }

        public String WS_START_JURIS { get; set; }

        public String WS_END_JURIS { get; set; }

        /// <summary>
        /// This is the only public field here rather than a property. Code that enumerates
        /// properties alone, such as GetProperties, will not see it. Its initializer gives the same
        /// value that default(DateTime) would.
        /// </summary>
        public DateTime WS_START_TSTMP = DateTime.MinValue;

        /// <summary>
        /// The end timestamp is a string while the start is a DateTime, so comparing the two needs
        /// a parse step first.
        /// </summary>
        public String WS_END_TSTMP { get; set; }

        /// <summary>
        /// When never set, this holds DateTime.MinValue, which is indistinguishable from a real
        /// value of that date.
        /// </summary>
        public DateTime WS_SUPP_EFCTV_DT { get; set; }
    }
}
