/*
 * Fills a DataSet, shaped by an XSD report schema, with the rows of a cash drawer transaction
 * inquiry report. CreateDynamicTable walks each inquiry detail. For each detail it appends a
 * drawer row, then adds rows to two parallel tables split by the pay type prefixes "CI" and "UI":
 * a caption row, one row per transaction record, a Sub Total row after each group of records, and
 * a Grand Total row when groups exist. GetHeaderCells turns the looked-up pay types into caption
 * cells and records their codes by 1-based position in a dictionary, which the transaction rows
 * later search when placing amounts. Row order in each table is the report layout, so rows are
 * appended strictly in that sequence, and one ReportInfo row closes the data set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {

        /// <summary>
        /// Each element of the list yields its own block of rows in the same tables, so several
        /// details stack their caption, data and total rows one after another. An empty list leaves
        /// only the ReportInfo row. The context is passed to the pay type lookup and supplies the
        /// language for title descriptions.
        /// </summary>
        private void CreateDynamicTable(List<TransactionInquiryDetailVO> transactionInquiryDetailVOs, DataSet ds, SessionContext context)
        {
            // The schema must be read first because it creates the named tables and columns used
            // below. DataSet's table name indexer returns null for a missing table, so any lookup
            // before this would end in a NullReferenceException.
            ds.ReadXmlSchema(Utility.Standard.Util.Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            foreach (TransactionInquiryDetailVO transactionInquiryDetailVO in transactionInquiryDetailVOs)
            {
                #region CashDrawerTrans
                // No drawer row is added when CashdrDto is null, and the US data rows below
                // then leave their CashDrId blank.
                if (transactionInquiryDetailVO.CashdrDto != null)
                {
                    DataTable cashDrawerTrans = ds.Tables["CashDrawerTrans"];
                    DataRow newRow2 = cashDrawerTrans.NewRow();
                    newRow2["CashDrId"] = transactionInquiryDetailVO.CashdrDto.CashDrId.ToString();
                    // Resolves the drawer's location id to its name through the location service,
                    // one lookup per detail.
                    newRow2["CashLocId"] = _CdLocationQueryService.getCdLocationDto(transactionInquiryDetailVO.CashdrDto.LocId).LocName;
                    // ToUpper is called directly on UserId, so a null UserId throws.
                    newRow2["CashUserId"] = transactionInquiryDetailVO.CashdrDto.UserId.ToUpper();
                    newRow2["BusinessDate"] = Utility.Standard.Util.StringUtil.DateToString(transactionInquiryDetailVO.CashdrDto.BusDt);
                    cashDrawerTrans.Rows.Add(newRow2);
                }
                #endregion

                #region CashDrTransTableDetail
                DataTable caTransAccTable = ds.Tables["PaymentTypeCA"];
                DataTable usTransAccTable = ds.Tables["PaymentTypeUS"];
                int i;
                i = 0;
                // The pay type list is fetched again for every detail. The CI and UI groups below
                // keep the service's order, and that order sets the order of the caption columns.
                List<CdPayTypeDto> listCdPayTypeDtos = _CodeTableQueryService.getPayTypeDtosWithoutOrderBy(context);
                List<CdPayTypeDto> cdPayTypeListCa = listCdPayTypeDtos.Where(a => a.PayType.StartsWith("CI")).ToList();
                List<CdPayTypeDto> cdPayTypeListUs = listCdPayTypeDtos.Where(a => a.PayType.StartsWith("UI")).ToList();
                // Maps a 1-based position to a pay type code and is filled by both GetHeaderCells
                // calls. GetHeaderCells skips a key that is already present, so the CI types take
                // positions 1..n and a UI code is only stored at a position beyond the CI count.
                // Example: with two CI and three UI types, keys 1 and 2 hold CI codes and key 3
                // holds the third UI code.
                Dictionary<int, string> payTypeDic = new Dictionary<int, string>();
                DataTable CashDrTransCa = ds.Tables["CashDrTransCA"];
                DataTable CashDrTransUs = ds.Tables["CashDrTransUS"];
                DataRow headerRowCa = null;
                DataRow headerRowUs = null;
                headerRowCa = CashDrTransCa.NewRow();
                headerRowUs = CashDrTransUs.NewRow();
                // The first row of each table holds column captions rather than data. CA and US
                // columns have distinct names, such as PaymentDate and PaymentDateUs.
                headerRowCa["PaymentDate"] = "Payment Date";
                headerRowUs["PaymentDateUs"] = "Payment Date";
                headerRowCa["CartId"] = "Cart Id";
                headerRowUs["CartIdUs"] = "Cart Id";
                headerRowCa["PaymentAccNo"] = "Payer Account No";
                headerRowUs["PaymentAccNoUs"] = "Payer Account No";
                headerRowCa["PayerName"] = "Payer Name";
                headerRowUs["PayerNameUS"] = "Payer Name";
                headerRowCa["TransDescription"] = "Transcation Decription";
                headerRowUs["TransDescriptionUs"] = "Transcation Decription";
                headerRowCa["TrnasKey"] = "Transaction Key";
                headerRowUs["TrnasKeyUs"] = "Transaction Key";
                if (cdPayTypeListCa.Count > 0)
                {
                    List<TableCellVo> headerCellsCashPayType = GetHeaderCells(cdPayTypeListCa, payTypeDic);
                    int k = 0;
                    for (int j = 0; j < headerCellsCashPayType.Count; j++)
                    {

                        k += 1;
                        // Captions fill PayType1, PayType2, ... in list order. The schema must
                        // define a column for each CI pay type, or the DataRow indexer throws
                        // ArgumentException.
                        headerRowCa["PayType" + k.ToString()] = headerCellsCashPayType[j].Text;
                    }
                }
                if (cdPayTypeListUs.Count > 0)
                {
                    List<TableCellVo> checkHeaderCellsCashPayType = GetHeaderCells(cdPayTypeListUs, payTypeDic);
                    int k = 0;
                    for (int j = 0; j < checkHeaderCellsCashPayType.Count; j++)
                    {

                        k += 1;
                        // US captions fill PayTypeUs1, PayTypeUs2, ... the same way.
                        headerRowUs["PayTypeUs" + k.ToString()] = checkHeaderCellsCashPayType[j].Text;
                    }
                }


                // Caption rows are added even when the detail has no transactions, so every detail
                // contributes at least these two rows.
                CashDrTransCa.Rows.Add(headerRowCa);
                CashDrTransUs.Rows.Add(headerRowUs);
                // Each group's records become data rows in both tables, followed by one Sub Total
                // row per table.
                if (transactionInquiryDetailVO.CashDrawerTransVOsByDt != null && transactionInquiryDetailVO.CashDrawerTransVOsByDt.Count > 0)
                {
                    foreach (CashDrawerTransVOsByDt cashDrawerTransVOsByDtItem in transactionInquiryDetailVO.CashDrawerTransVOsByDt)
                    {
                        i += cashDrawerTransVOsByDtItem.CashDrawerTransReportVOs.Count;
                        // PayDt restarts at the default DateTime for each group and holds the last
                        // date written. Within a group, the payment date is therefore shown only
                        // on the first row of each run of equal formatted dates, and later rows of
                        // that run leave the column empty.
                        DateTime PayDt = new DateTime();
                        foreach (CashDrawerTransReportVO cashdrawerRecord in cashDrawerTransVOsByDtItem.CashDrawerTransReportVOs)
                        {
                            DataRow newRowCa = CashDrTransCa.NewRow();
                            DataRow newRowUs = CashDrTransUs.NewRow();
                            if (!Utility.Standard.Util.StringUtil.DateToString(PayDt).Equals(Utility.Standard.Util.StringUtil.DateToString(cashdrawerRecord.FinPayDt)))
                            {
                                PayDt = cashdrawerRecord.FinPayDt;
                                newRowCa["PaymentDate"] = Utility.Standard.Util.StringUtil.DateToString(cashdrawerRecord.FinPayDt);
                                newRowUs["PaymentDateUs"] = Utility.Standard.Util.StringUtil.DateToString(cashdrawerRecord.FinPayDt);
                            }
                            newRowCa["CartId"] = cashdrawerRecord.CartId.ToString();
                            newRowUs["CartIdUs"] = cashdrawerRecord.CartId.ToString();
                            // Only the US row carries the drawer id, and only when a drawer DTO
                            // exists.
                            if (transactionInquiryDetailVO.CashdrDto != null)
                            {
                                newRowUs["CashDrId"] = transactionInquiryDetailVO.CashdrDto.CashDrId.ToString();
                            }
                            newRowCa["PaymentAccNo"] = cashdrawerRecord.Can.ToString();
                            newRowUs["PaymentAccNoUs"] = cashdrawerRecord.Can.ToString();
                            newRowCa["PayerName"] = cashdrawerRecord.Name;
                            newRowUs["PayerNameUS"] = cashdrawerRecord.Name;
                            // Joins the descriptions. Every item but the last is followed by ", "
                            // when non-blank and by a single space when blank, and the last item
                            // is followed by a space. Example: "A", "", "B" with Count 3 gives "A,
                            // " at p=1, then "A,  " at p=2, then "A,  B " because p=3 exceeds
                            // Count-1.
                            string transDesc = "";
                            int p = 1;
                            foreach (string description in cashdrawerRecord.TransDesc)
                            {
                                if (p <= cashdrawerRecord.TransDesc.Count - 1)
                                {
                                    p += 1;
                                    if (Utility.Standard.Util.StringUtil.isNotBlank(description))
                                    {
                                        transDesc = transDesc + description + ", ";
                                    }
                                    else
                                    {
                                        transDesc = transDesc + description + " ";
                                    }
                                }
                                else
                                {
                                    p += 1;
                                    transDesc = transDesc + description + " ";
                                }
                            }
                            newRowCa["TransDescription"] = transDesc;
                            newRowUs["TransDescriptionUs"] = transDesc;
                            // transKeyText is created per record, so keys never carry over between
                            // rows.
                            TableCellVo transKeyText = new TableCellVo();
                            int t = 1;
                            foreach (string transKey in cashdrawerRecord.TransKey)
                            {
                                string transKeyrec = transKey;
                                // The key's first ';' segment is its code. A TITLE key needs a ':'
                                // in its last segment, or the Split(':')[1] below throws
                                // IndexOutOfRangeException.
                                string TransactionKeyCode = transKeyrec.Split(';')[0];
                                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(TransactionKeyCode, "TITLE"))
                                {
                                    // Takes the last ';' segment and its text after the first ':',
                                    // then replaces that text in the last segment with its
                                    // description, e.g. "TITLE;A:X;F:5" becomes "TITLE;A:X;F:"
                                    // followed by the description of "5".
                                    string currentValue = transKeyrec.Split(';')[transKeyrec.Split(';').Count() - 1].Split(':')[1];
                                    string Code = _CodeTableQueryService.getCodeTableDesc("TTLFUNCTION", currentValue, context.UserLanguagePref);
                                    // valueStart is the index just past the first ':' of the last
                                    // segment. Only that occurrence of the value is replaced, even
                                    // if the same text appears earlier in the key.
                                    int valueStart = transKeyrec.IndexOf(':', transKeyrec.LastIndexOf(';') + 1) + 1;
                                    transKeyrec = transKeyrec.Substring(0, valueStart) + Code + transKeyrec.Substring(valueStart + currentValue.Length);
                                }
                                var transKeytext1 = "";
                                // Keys are separated the same way as descriptions but without a
                                // blank check: ", " after every key but the last, and a space
                                // after the last.
                                if (t <= cashdrawerRecord.TransKey.Count - 1)
                                {
                                    t += 1;
                                    transKeytext1 = transKeyrec + ", ";

                                }
                                else
                                {
                                    t += 1;
                                    transKeytext1 = transKeyrec + " ";
                                }

                                if (transKeytext1 != null)
                                {
                                    // Every branch of this loop appends the current character, so
                                    // the whole piece ends up appended to transKeyText.Text
                                    // unchanged. String concatenation treats a null Text as empty.
                                    for (int j = 0; j < transKeytext1.Length; j++)
                                    {
                                        if (j % 10 == 0)
                                        {
                                            if (j == 0)
                                                transKeyText.Text += transKeytext1[j].ToString();
                                            else
                                            {
                                                transKeyText.Text = transKeyText.Text != null ? transKeyText.Text : "";
                                                transKeyText.Text += transKeytext1[j].ToString();
                                            }
                                        }
                                        else
                                            transKeyText.Text += transKeytext1[j].ToString();
                                    }
                                }
                            }
                            newRowCa["TrnasKey"] = transKeyText.Text;
                            newRowUs["TrnasKeyUs"] = transKeyText.Text;
                            // Amount columns are numbered per table by how many of this record's
                            // pay types have matched so far, not by the caption's position.
                            // Amounts line up with the captions only when the record lists its pay
                            // types in caption order without gaps. Example: a record holding only
                            // the second CI type writes its amount to PayType1.
                            int currentValueCa = 0;
                            int currentValueUs = 0;
                            foreach (DepositCashDrawerVO offlineRecord in cashdrawerRecord.PayTypeCashDrawerVOs)
                            {
                                foreach (string payTypeStr in payTypeDic.Values)
                                {
                                    // Both sides drop their first two characters, so a match
                                    // ignores the CI/UI prefix and the record's own prefix picks
                                    // the table. A pay type shorter than two characters throws
                                    // ArgumentOutOfRangeException here. The break after a match
                                    // means each record entry fills at most one column. An entry
                                    // with neither prefix writes nothing.
                                    string payType = payTypeStr.Substring(2);
                                    string payType1 = offlineRecord.PayType.Substring(2);
                                    if (offlineRecord.PayType.StartsWith("UI"))
                                    {
                                        if (payType.Equals(payType1))
                                        {
                                            currentValueUs += 1;
                                            newRowUs["PayTypeUs" + currentValueUs.ToString()] = Utility.Standard.Util.StringUtil.amtToString(offlineRecord.TotAmt, true);
                                            break;
                                        }

                                    }
                                    else if (offlineRecord.PayType.StartsWith("CI"))
                                    {
                                        if (payType.Equals(payType1))
                                        {
                                            currentValueCa += 1;
                                            newRowCa["PayType" + currentValueCa.ToString()] = Utility.Standard.Util.StringUtil.amtToString(offlineRecord.TotAmt, true);
                                            break;
                                        }
                                    }
                                }

                            }
                            CashDrTransCa.Rows.Add(newRowCa);
                            CashDrTransUs.Rows.Add(newRowUs);
                        }
                        // Sub Total rows take the group's precomputed TotalAmountPayTypeList
                        // rather than summing the rows above. CI totals go to the CA row and UI
                        // totals to the US row, numbered by order within their prefix; other
                        // prefixes are skipped.
                        DataRow newRowCaTotal = CashDrTransCa.NewRow();
                        DataRow newRowUsTotal = CashDrTransUs.NewRow();
                        int currentValueTotCa = 0;
                        int currentValueTotUs = 0;
                        newRowCaTotal["PaymentDate"] = "Sub Total";
                        newRowUsTotal["PaymentDateUs"] = "Sub Total";
                        foreach (DepositCashDrawerVO offlineRecord in cashDrawerTransVOsByDtItem.TotalAmountPayTypeList)
                        {
                            if (offlineRecord.PayType.StartsWith("CI"))
                            {
                                currentValueTotCa += 1;
                                newRowCaTotal["PayType" + currentValueTotCa.ToString()] = Utility.Standard.Util.StringUtil.amtToString(offlineRecord.TotAmt, true);
                            }
                            else if (offlineRecord.PayType.StartsWith("UI"))
                            {
                                currentValueTotUs += 1;
                                newRowUsTotal["PayTypeUs" + currentValueTotUs.ToString()] = Utility.Standard.Util.StringUtil.amtToString(offlineRecord.TotAmt, true);
                            }
                        }
                        CashDrTransCa.Rows.Add(newRowCaTotal);
                        CashDrTransUs.Rows.Add(newRowUsTotal);
                    }
                    #endregion CashDrTransTableDetail
                }


                // Grand Total rows are added once per detail, after all its groups, and only when
                // it has at least one group. GrandTotalCashDrawerVOs is read without a null check.
                if (transactionInquiryDetailVO.CashDrawerTransVOsByDt != null && transactionInquiryDetailVO.CashDrawerTransVOsByDt.Count > 0)
                {
                    #region TransactionExternalForm
                    DataRow TotalCa = null;
                    DataRow TotalUs = null;
                    TotalCa = CashDrTransCa.NewRow();
                    TotalUs = CashDrTransUs.NewRow();
                    TotalCa["PaymentDate"] = "Grand Total";
                    TotalUs["PaymentDateUs"] = "Grand Total";
                    int currentValueTotCa = 0;
                    int currentValueTotUs = 0;
                    foreach (var TotalList in transactionInquiryDetailVO.GrandTotalCashDrawerVOs)
                    {

                        // Unlike the Sub Total loop, any pay type not starting with CI goes to the
                        // US row here.
                        if (TotalList.PayType.StartsWith("CI"))
                        {
                            currentValueTotCa += 1;
                            TotalCa["PayType" + currentValueTotCa.ToString()] = Utility.Standard.Util.StringUtil.amtToString(TotalList.TotAmt, true);
                        }
                        else
                        {
                            currentValueTotUs += 1;
                            TotalUs["PayTypeUs" + currentValueTotUs.ToString()] = Utility.Standard.Util.StringUtil.amtToString(TotalList.TotAmt, true);
                        }
                    }
                    CashDrTransCa.Rows.Add(TotalCa);
                    CashDrTransUs.Rows.Add(TotalUs);
                    #endregion
                }
            }

            #region ReportInfo
            // ReportInfo gets a single row after all details, carrying the configured report
            // header and the watermark text.
            DataTable reportInfo = ds.Tables["ReportInfo"];
            DataRow newRow7 = reportInfo.NewRow();
            newRow7["Header1"] = UtilSettings.CMVReportHeader;
            string waterMarks = "";
            waterMarks = IrpSettings.WaterMarkTxt;
            newRow7["watermark"] = waterMarks;
            reportInfo.Rows.Add(newRow7);
            #endregion
        }
        /// <summary>
        /// Turns each pay type into a caption cell, with the description as text and the code as
        /// ID, in input order. Each code is recorded in payTypeDic under its 1-based position
        /// unless that position is already taken. The returned list has one cell per input item,
        /// while the dictionary may hold fewer new entries.
        /// </summary>
        private List<TableCellVo> GetHeaderCells(List<CdPayTypeDto> cdPayTypeDtoList, Dictionary<int, string> payTypeDic)
        {
            List<TableCellVo> cellVoList = new List<TableCellVo>();
            int i = 0;
            foreach (CdPayTypeDto cdPayTypeDto in cdPayTypeDtoList)
            {
                TableCellVo cell = new TableCellVo();
                cell.Text = cdPayTypeDto.PayTypeDesc;
                cell.ID = cdPayTypeDto.PayType;
                cellVoList.Add(cell);
                i++;
                if (!payTypeDic.ContainsKey(i))
                {
                    payTypeDic.Add(i, cdPayTypeDto.PayType);
                }
            }
            return cellVoList;
        }
    }
}
