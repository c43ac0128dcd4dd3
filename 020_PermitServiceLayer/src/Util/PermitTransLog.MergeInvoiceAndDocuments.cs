/*
 * Merges several kinds of permit-related records field by field, building a fourth object from
 * three copies of the same record: the current database copy, the transaction's after-image and
 * the transaction's before-image. Each private method takes the three copies plus a
 * caller-supplied target and, for every field it handles, passes the database, after and before
 * values, in that order, to the inherited merge helper, then stores the result on the target. Some
 * methods also compare selected identifying fields of the database copy against the after-image
 * and return true when any differ; the others return false in every case. None of the methods
 * creates or returns the target: the caller owns it and reads the merged values from it
 * afterwards.
 */
using System;
using GenServiceLayer.Util;
using GenUtil.Util;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Util {
    public partial class PermitTransLog : TransLog {

		/// <summary>
		/// Fills newDto with merged invoice values and returns true only when the database invoice
		/// number and the after-image invoice number differ. Only the invoice number is compared: a
		/// change to the account number, amounts, status or office leaves the result false. All
		/// four arguments must be non-null, since each getter or property is read directly and a
		/// null argument throws before any field is written. Fields are set in sequence, so an
		/// exception part-way through leaves newDto partly merged.
		/// </summary>
		private bool mergeEntInvoiceDto(EntInvoiceDto dbEntInvoiceDto, EntInvoiceDto transAfterEnvoiceDto, EntInvoiceDto transBeforeInvoiceDto, EntInvoiceDto newDto) {
			bool modify = false;
			String modifyList = "";

			// The account number is merged but not compared, so it never affects the returned
			// flag.
			newDto.setAccountNo( mergeData(dbEntInvoiceDto.getAccountNo(),transAfterEnvoiceDto.getAccountNo(), transBeforeInvoiceDto.getAccountNo()));

			// The comparison uses only the database and after-image values; the before-image plays
			// no part in the flag. For example, a database value of A1 and an after-image value of
			// A2, if StringUtil.isEqual treats them as unequal, set modify to true. Because the
			// comparison runs before newDto is written, it sees the original value even if newDto
			// is the same object as the database copy.
			if(!StringUtil.isEqual( dbEntInvoiceDto.getInvoiceNo(),transAfterEnvoiceDto.getInvoiceNo())){
				modify = true;
				modifyList += "[getInvoiceNo]";
			}
			newDto.setInvoiceNo( mergeData(dbEntInvoiceDto.getInvoiceNo(),transAfterEnvoiceDto.getInvoiceNo(), transBeforeInvoiceDto.getInvoiceNo()));
			newDto.setInvoiceStatus(mergeData(dbEntInvoiceDto.getInvoiceStatus(),transAfterEnvoiceDto.getInvoiceStatus(), transBeforeInvoiceDto.getInvoiceStatus()));
			// Each null batch flag is replaced by an empty string before the merge, so the helper
			// never receives null for this field and treats a missing flag and an empty flag
			// alike. No other field in this method gets this treatment, so other null values go to
			// the helper unchanged.
			newDto.setBatchFlg( mergeData((dbEntInvoiceDto.getBatchFlg()==null) ? "" : dbEntInvoiceDto.getBatchFlg(),(transAfterEnvoiceDto.getBatchFlg()==null) ? "" : transAfterEnvoiceDto.getBatchFlg(), (transBeforeInvoiceDto.getBatchFlg()==null) ? "" : transBeforeInvoiceDto.getBatchFlg()));
			newDto.setProgramArea(mergeData(dbEntInvoiceDto.getProgramArea(),transAfterEnvoiceDto.getProgramArea(), transBeforeInvoiceDto.getProgramArea()));
			newDto.setProgramTxn(mergeData(dbEntInvoiceDto.getProgramTxn(),transAfterEnvoiceDto.getProgramTxn(), transBeforeInvoiceDto.getProgramTxn()));
			newDto.setInvoiceDt(mergeData(dbEntInvoiceDto.getInvoiceDt(),transAfterEnvoiceDto.getInvoiceDt(), transBeforeInvoiceDto.getInvoiceDt()));
			newDto.setLastUpdTs(mergeData(dbEntInvoiceDto.getLastUpdTs(),transAfterEnvoiceDto.getLastUpdTs(), transBeforeInvoiceDto.getLastUpdTs()));
			newDto.setLastUpdUserId(mergeData(dbEntInvoiceDto.getLastUpdUserId(),transAfterEnvoiceDto.getLastUpdUserId(), transBeforeInvoiceDto.getLastUpdUserId()));
			// The amount and office fields are public properties rather than getter and setter
			// pairs, but they go through the same three-way merge. Their values are not compared,
			// so a changed amount alone does not set the flag.
			newDto.InvoiceAdjAmtCad =  mergeData(dbEntInvoiceDto.InvoiceAdjAmtCad,transAfterEnvoiceDto.InvoiceAdjAmtCad, transBeforeInvoiceDto.InvoiceAdjAmtCad);
			newDto.InvoiceAdjAmtUsd =  mergeData(dbEntInvoiceDto.InvoiceAdjAmtUsd,transAfterEnvoiceDto.InvoiceAdjAmtUsd, transBeforeInvoiceDto.InvoiceAdjAmtUsd);
			newDto.InvoiceAmtDueCad =  mergeData(dbEntInvoiceDto.InvoiceAmtDueCad,transAfterEnvoiceDto.InvoiceAmtDueCad, transBeforeInvoiceDto.InvoiceAmtDueCad);
			newDto.InvoiceAmtDueRoundedUsd =  mergeData(dbEntInvoiceDto.InvoiceAmtDueRoundedUsd,transAfterEnvoiceDto.InvoiceAmtDueRoundedUsd, transBeforeInvoiceDto.InvoiceAmtDueRoundedUsd);
			newDto.InvoiceAmtDueUsd =  mergeData(dbEntInvoiceDto.InvoiceAmtDueUsd,transAfterEnvoiceDto.InvoiceAmtDueUsd, transBeforeInvoiceDto.InvoiceAmtDueUsd);
			newDto.OfficeId =  mergeData(dbEntInvoiceDto.OfficeId,transAfterEnvoiceDto.OfficeId, transBeforeInvoiceDto.OfficeId);
			newDto.OriginalInvoiceAmtCad =  mergeData(dbEntInvoiceDto.OriginalInvoiceAmtCad,transAfterEnvoiceDto.OriginalInvoiceAmtCad, transBeforeInvoiceDto.OriginalInvoiceAmtCad);
			newDto.OriginalInvoiceAmtUsd =  mergeData(dbEntInvoiceDto.OriginalInvoiceAmtUsd,transAfterEnvoiceDto.OriginalInvoiceAmtUsd, transBeforeInvoiceDto.OriginalInvoiceAmtUsd);

			// True here means only that the invoice number differed between the database copy and
			// the after-image.
			return modify;

		}
		/// <summary>
		/// Merges a special field value record into newDto and returns true when any identifying
		/// field differs between the database copy and the after-image. The compared fields are the
		/// account number plus the columns listed in the key comment below: nine comparisons in
		/// all. Each field is compared first and then merged, so the flag reflects the values as
		/// they were before newDto was written. All four arguments must be non-null.
		/// </summary>
		private bool margePermitSPFieldValueDto(McsPermitSpecialFieldValueDto dbSPFieldValueDto,McsPermitSpecialFieldValueDto transAfterSPFieldValueDto,McsPermitSpecialFieldValueDto transBeforeSPFieldValueDto,McsPermitSpecialFieldValueDto newDto){
			bool modify = false;
			String modifyList = "";

			// A difference in any single compared field is enough to make the method return true.
			// Later matches do not reset the flag, because modify is only ever set to true.
			if(!StringUtil.isEqual( dbSPFieldValueDto.getAccountNbr(),transAfterSPFieldValueDto.getAccountNbr())){
				modify = true;
				modifyList += "[ACCOUNT_NBR]";
			}
			newDto.setAccountNbr(margeData(dbSPFieldValueDto.getAccountNbr(),transAfterSPFieldValueDto.getAccountNbr(), transBeforeSPFieldValueDto.getAccountNbr()));
			//PERMIT_CD@PERMIT_CCYY@PERMIT_MM@SUP_SEQ_NBR@SUP_NBR@SCREEN_ID@USERCONTROL_ID@SP_F_ID
			if(!StringUtil.isEqual( dbSPFieldValueDto.getPermitCd(),transAfterSPFieldValueDto.getPermitCd())){
				modify = true;
				modifyList += "[PERMIT_CD]";
			}
			newDto.setPermitCd(margeData(dbSPFieldValueDto.getPermitCd(),transAfterSPFieldValueDto.getPermitCd(), transBeforeSPFieldValueDto.getPermitCd()));
			if(!StringUtil.isEqual( dbSPFieldValueDto.getPermitCcyy(),transAfterSPFieldValueDto.getPermitCcyy())){
				modify = true;
				modifyList += "[PERMIT_CCYY]";
			}
			newDto.setPermitCcyy(margeData(dbSPFieldValueDto.getPermitCcyy(),transAfterSPFieldValueDto.getPermitCcyy(), transBeforeSPFieldValueDto.getPermitCcyy()));
			if(!StringUtil.isEqual( dbSPFieldValueDto.getSupSeqNbr(),transAfterSPFieldValueDto.getSupSeqNbr())){
				modify = true;
				modifyList += "[SUP_SEQ_NBR]";
			}
			newDto.setSupSeqNbr(margeData(dbSPFieldValueDto.getSupSeqNbr(),transAfterSPFieldValueDto.getSupSeqNbr(), transBeforeSPFieldValueDto.getSupSeqNbr()));
			if(!StringUtil.isEqual( dbSPFieldValueDto.getSupNbr(),transAfterSPFieldValueDto.getSupNbr())){
				modify = true;
				modifyList += "[SUP_NBR]";
			}
			newDto.setSupNbr(margeData(dbSPFieldValueDto.getSupNbr(),transAfterSPFieldValueDto.getSupNbr(), transBeforeSPFieldValueDto.getSupNbr()));
			if(!StringUtil.isEqual( dbSPFieldValueDto.getScreenId(),transAfterSPFieldValueDto.getScreenId())){
				modify = true;
				modifyList += "[SCREEN_ID]";
			}
			newDto.setScreenId(margeData(dbSPFieldValueDto.getScreenId(),transAfterSPFieldValueDto.getScreenId(), transBeforeSPFieldValueDto.getScreenId()));
			if(!StringUtil.isEqual( dbSPFieldValueDto.getUserControlId(),transAfterSPFieldValueDto.getUserControlId())){
				modify = true;
				modifyList += "[USERCONTROL_ID]";
			}
			newDto.setUserControlId(margeData(dbSPFieldValueDto.getUserControlId(),transAfterSPFieldValueDto.getUserControlId(), transBeforeSPFieldValueDto.getUserControlId()));
			if(!StringUtil.isEqual( dbSPFieldValueDto.getSpecialFieldId(),transAfterSPFieldValueDto.getSpecialFieldId())){
				modify = true;
				modifyList += "[SP_F_ID]";
			}
			newDto.setSpecialFieldId(margeData(dbSPFieldValueDto.getSpecialFieldId(),transAfterSPFieldValueDto.getSpecialFieldId(), transBeforeSPFieldValueDto.getSpecialFieldId()));
			// The month is compared last even though it sits third in the key comment above; the
			// order of the checks does not change the result, since each check only sets modify to
			// true.
			if(!StringUtil.isEqual( dbSPFieldValueDto.PermitMm,transAfterSPFieldValueDto.PermitMm)){
				modify = true;
				modifyList += "[PERMIT_MM]";
			}
			newDto.PermitMm =  margeData(dbSPFieldValueDto.PermitMm,transAfterSPFieldValueDto.PermitMm, transBeforeSPFieldValueDto.PermitMm);
			// From here on, the row id, the field value itself, the update audit fields and the
			// office id are merged without comparison. A record whose only change is a new field
			// value therefore returns false.
			newDto.RowId =  margeData(dbSPFieldValueDto.RowId,transAfterSPFieldValueDto.RowId, transBeforeSPFieldValueDto.RowId);
			newDto.setFieldValue(margeData(dbSPFieldValueDto.getFieldValue(),transAfterSPFieldValueDto.getFieldValue(), transBeforeSPFieldValueDto.getFieldValue()));
			newDto.setLastUpdTs(margeData(dbSPFieldValueDto.getLastUpdTs(),transAfterSPFieldValueDto.getLastUpdTs(), transBeforeSPFieldValueDto.getLastUpdTs()));
			newDto.setLastUpdUserid(margeData(dbSPFieldValueDto.getLastUpdUserid(),transAfterSPFieldValueDto.getLastUpdUserid(), transBeforeSPFieldValueDto.getLastUpdUserid()));
			newDto.OfficeId =  margeData(dbSPFieldValueDto.OfficeId,transAfterSPFieldValueDto.OfficeId, transBeforeSPFieldValueDto.OfficeId);

			// True means at least one of the nine identifying fields differed between the database
			// copy and the after-image.
			return modify;
		}

		/// <summary>
		/// Merges a supplement fee record into newDto and returns true when any of seven fields
		/// differs between the database copy and the after-image: account, permit code, permit
		/// year, permit sequence number, supplement number, administrative fee type and month.
		/// Amounts, the waiver flag, the GL code and the audit fields are merged without
		/// comparison. All four arguments must be non-null, and newDto must be created by the
		/// caller.
		/// </summary>
		private bool margeOdowSupplementFeeDto(ODSuppFeeDto dbSuppFeeDto, ODSuppFeeDto transAfterSupFeeDto, ODSuppFeeDto transBeforeSupFeeDto, ODSuppFeeDto newDto) {
			bool modify = false;
			String modifyList = "";

			if(!StringUtil.isEqual( dbSuppFeeDto.getAccountNbr(),transAfterSupFeeDto.getAccountNbr())){
				modify = true;
				modifyList += "[ACCOUNT_NBR]";
			}
			newDto.setAccountNbr(margeData(dbSuppFeeDto.getAccountNbr(),transAfterSupFeeDto.getAccountNbr(), transBeforeSupFeeDto.getAccountNbr()));
			if(!StringUtil.isEqual( dbSuppFeeDto.getPermitCode(),transAfterSupFeeDto.getPermitCode())){
				modify = true;
				modifyList += "[PERMIT_CD]";
			}
			newDto.setPermitCode(margeData(dbSuppFeeDto.getPermitCode(),transAfterSupFeeDto.getPermitCode(), transBeforeSupFeeDto.getPermitCode()));
			if(!StringUtil.isEqual( dbSuppFeeDto.getPermitYear(),transAfterSupFeeDto.getPermitYear())){
				modify = true;
				modifyList += "[PERMIT_CCYY]";
			}
			newDto.setPermitYear(margeData(dbSuppFeeDto.getPermitYear(),transAfterSupFeeDto.getPermitYear(), transBeforeSupFeeDto.getPermitYear()));
			// The permit sequence number is recorded under the label SEQ_NBR rather than the
			// SUP_SEQ_NBR label used for special field values, although the check itself works the
			// same way.
			if(!StringUtil.isEqual( dbSuppFeeDto.getPermitSeqNbr(),transAfterSupFeeDto.getPermitSeqNbr())){
				modify = true;
				modifyList += "[SEQ_NBR]";
			}
			newDto.setPermitSeqNbr(margeData(dbSuppFeeDto.getPermitSeqNbr(),transAfterSupFeeDto.getPermitSeqNbr(), transBeforeSupFeeDto.getPermitSeqNbr()));
			if(!StringUtil.isEqual( dbSuppFeeDto.getSuppNbr(),transAfterSupFeeDto.getSuppNbr())){
				modify = true;
				modifyList += "[SUP_NBR]";
			}
			newDto.setSuppNbr(margeData(dbSuppFeeDto.getSuppNbr(),transAfterSupFeeDto.getSuppNbr(), transBeforeSupFeeDto.getSuppNbr()));
			// The fee type counts among the compared fields, so changing a fee's type sets the
			// flag while changing only its amount does not.
			if(!StringUtil.isEqual( dbSuppFeeDto.getAdm_FeeType(),transAfterSupFeeDto.getAdm_FeeType())){
				modify = true;
				modifyList += "[ADM_FEE_TYPE]";
			}
			newDto.setAdm_FeeType(margeData(dbSuppFeeDto.getAdm_FeeType(),transAfterSupFeeDto.getAdm_FeeType(), transBeforeSupFeeDto.getAdm_FeeType()));
			if(!StringUtil.isEqual( dbSuppFeeDto.PermitMm,transAfterSupFeeDto.PermitMm)){
				modify = true;
				modifyList += "[PERMIT_MM]";
			}
			newDto.PermitMm =  margeData(dbSuppFeeDto.PermitMm,transAfterSupFeeDto.PermitMm, transBeforeSupFeeDto.PermitMm);
			// Fee amounts and the waiver flag come after the comparisons, so they never influence
			// the returned value.
			newDto.setAdm_FeeAmount(margeData(dbSuppFeeDto.getAdm_FeeAmount(),transAfterSupFeeDto.getAdm_FeeAmount(), transBeforeSupFeeDto.getAdm_FeeAmount()));
			newDto.setWaiverF(margeData(dbSuppFeeDto.getWaiverF(),transAfterSupFeeDto.getWaiverF(), transBeforeSupFeeDto.getWaiverF()));
			newDto.setOri_FeeAmount(margeData(dbSuppFeeDto.getOri_FeeAmount(),transAfterSupFeeDto.getOri_FeeAmount(), transBeforeSupFeeDto.getOri_FeeAmount()));
			newDto.setGlCode(margeData(dbSuppFeeDto.getGlCode(),transAfterSupFeeDto.getGlCode(), transBeforeSupFeeDto.getGlCode()));
			newDto.setLastUpdTs(margeData(dbSuppFeeDto.getLastUpdTs(),transAfterSupFeeDto.getLastUpdTs(), transBeforeSupFeeDto.getLastUpdTs()));
			newDto.setLastUpdUserId(margeData(dbSuppFeeDto.getLastUpdUserId(),transAfterSupFeeDto.getLastUpdUserId(), transBeforeSupFeeDto.getLastUpdUserId()));

			// True means at least one of the seven compared fields differed between the database
			// copy and the after-image.
			return modify;
		}

		/// <summary>
		/// Merges five document fields into newDto and returns false in every case, because modify
		/// is never set. Callers can therefore learn nothing about changes from the return value
		/// and must inspect newDto if they need to know what changed. All four arguments must be
		/// non-null.
		/// </summary>
		private bool margeDocumentDto(McsDocumentDto dbDocumentDto, McsDocumentDto transAfterDocumentDto, McsDocumentDto transBeforeDocumentDto, McsDocumentDto newDto) {
			bool modify = false;
		
			
			// The document number goes through the same three-way merge as the status and audit
			// fields.
			newDto.DocNbr = margeData(dbDocumentDto.DocNbr,transAfterDocumentDto.DocNbr, transBeforeDocumentDto.DocNbr);
			newDto.ApplicationType = margeData(dbDocumentDto.ApplicationType,transAfterDocumentDto.ApplicationType, transBeforeDocumentDto.ApplicationType);
			newDto.DocStatInd = margeData(dbDocumentDto.DocStatInd,transAfterDocumentDto.DocStatInd, transBeforeDocumentDto.DocStatInd);
			newDto.LastUpdTs = margeData(dbDocumentDto.LastUpdTs,transAfterDocumentDto.LastUpdTs, transBeforeDocumentDto.LastUpdTs);
			newDto.LastUpdUserid = margeData(dbDocumentDto.LastUpdUserid,transAfterDocumentDto.LastUpdUserid, transBeforeDocumentDto.LastUpdUserid);

			return modify;
		}

		/// <summary>
		/// Merges the link between a document and a permit, vehicle and module into newDto, one
		/// field at a time, and always returns false, since no field is compared. Getter and setter
		/// pairs are used for most fields and properties for the month and office. The three source
		/// records and the target must all be non-null.
		/// </summary>
		private bool margeDocumentRelCparsDto(McsDocumentRelCparsDto dbDocumentRelCparsDto, McsDocumentRelCparsDto transAfterDocumentRelCparseDto, McsDocumentRelCparsDto transBeforeDocumentRelCparsDto, McsDocumentRelCparsDto newDto) {
			bool modify = false;
		
             // Every identifying field of the link, from document number to vehicle id, is merged
             // with the same call pattern as the audit fields, with no special handling.
             newDto.setDocNbr( margeData(dbDocumentRelCparsDto.getDocNbr(),transAfterDocumentRelCparseDto.getDocNbr(), transBeforeDocumentRelCparsDto.getDocNbr()));
             newDto.setAccountNbr( margeData(dbDocumentRelCparsDto.getAccountNbr(),transAfterDocumentRelCparseDto.getAccountNbr(), transBeforeDocumentRelCparsDto.getAccountNbr()));
             newDto.setPermitCcyy( margeData(dbDocumentRelCparsDto.getPermitCcyy(),transAfterDocumentRelCparseDto.getPermitCcyy(), transBeforeDocumentRelCparsDto.getPermitCcyy()));
             newDto.setPermitCd( margeData(dbDocumentRelCparsDto.getPermitCd(),transAfterDocumentRelCparseDto.getPermitCd(), transBeforeDocumentRelCparsDto.getPermitCd()));
             newDto.setSeqNbr( margeData(dbDocumentRelCparsDto.getSeqNbr(),transAfterDocumentRelCparseDto.getSeqNbr(), transBeforeDocumentRelCparsDto.getSeqNbr()));
             newDto.setPermitNbr( margeData(dbDocumentRelCparsDto.getPermitNbr(),transAfterDocumentRelCparseDto.getPermitNbr(), transBeforeDocumentRelCparsDto.getPermitNbr()));
             newDto.setSupNbr( margeData(dbDocumentRelCparsDto.getSupNbr(),transAfterDocumentRelCparseDto.getSupNbr(), transBeforeDocumentRelCparsDto.getSupNbr()));
             newDto.setVehId( margeData(dbDocumentRelCparsDto.getVehId(),transAfterDocumentRelCparseDto.getVehId(), transBeforeDocumentRelCparsDto.getVehId()));
             newDto.setDocType( margeData(dbDocumentRelCparsDto.getDocType(),transAfterDocumentRelCparseDto.getDocType(), transBeforeDocumentRelCparsDto.getDocType()));
             newDto.setLastUpdTs( margeData(dbDocumentRelCparsDto.getLastUpdTs(),transAfterDocumentRelCparseDto.getLastUpdTs(), transBeforeDocumentRelCparsDto.getLastUpdTs()));
             newDto.setLastUpdUserid( margeData(dbDocumentRelCparsDto.getLastUpdUserid(),transAfterDocumentRelCparseDto.getLastUpdUserid(), transBeforeDocumentRelCparsDto.getLastUpdUserid()));
             newDto.setModuleName( margeData(dbDocumentRelCparsDto.getModuleName(),transAfterDocumentRelCparseDto.getModuleName(), transBeforeDocumentRelCparsDto.getModuleName()));
			// The month and office are exposed as properties on this type, so they are assigned
			// directly rather than through setters.
			newDto.PermitMm = margeData(dbDocumentRelCparsDto.PermitMm,transAfterDocumentRelCparseDto.PermitMm, transBeforeDocumentRelCparsDto.PermitMm);
			newDto.OfficeId = margeData(dbDocumentRelCparsDto.OfficeId,transAfterDocumentRelCparseDto.OfficeId, transBeforeDocumentRelCparsDto.OfficeId);


			return modify;
		}

        /// <summary>
        /// Merges a credential assignment record into newDto and always returns false, as no
        /// comparison sets modify. The fields cover the account, the two document references, the
        /// permit key parts, the status and the audit columns, each merged independently of the
        /// others. All four arguments must be non-null.
        /// </summary>
        private bool margeMcsOoCredAssignDto(McsOoCredAssignDto dbMcsOoCredAssignDto, McsOoCredAssignDto transAfterMcsOoCredAssignDto, McsOoCredAssignDto transBeforeMcsOoCredAssignDto, McsOoCredAssignDto newDto)
        {
            bool modify = false;

            newDto.AccountNbr = margeData(dbMcsOoCredAssignDto.AccountNbr, transAfterMcsOoCredAssignDto.AccountNbr, transBeforeMcsOoCredAssignDto.AccountNbr);
			// The creation timestamp and user id are merged like any other field, so the helper
			// decides whether the database copy or a transaction value ends up on newDto.
			newDto.CreateTs = margeData(dbMcsOoCredAssignDto.CreateTs, transAfterMcsOoCredAssignDto.CreateTs, transBeforeMcsOoCredAssignDto.CreateTs);
			newDto.CreateUserid = margeData(dbMcsOoCredAssignDto.CreateUserid, transAfterMcsOoCredAssignDto.CreateUserid, transBeforeMcsOoCredAssignDto.CreateUserid);
			newDto.DocRefNbr1 = margeData(dbMcsOoCredAssignDto.DocRefNbr1, transAfterMcsOoCredAssignDto.DocRefNbr1, transBeforeMcsOoCredAssignDto.DocRefNbr1);
			newDto.DocRefNbr2 = margeData(dbMcsOoCredAssignDto.DocRefNbr2, transAfterMcsOoCredAssignDto.DocRefNbr2, transBeforeMcsOoCredAssignDto.DocRefNbr2);
			newDto.DocType = margeData(dbMcsOoCredAssignDto.DocType, transAfterMcsOoCredAssignDto.DocType, transBeforeMcsOoCredAssignDto.DocType);
			newDto.LastUpdTs = margeData(dbMcsOoCredAssignDto.LastUpdTs, transAfterMcsOoCredAssignDto.LastUpdTs, transBeforeMcsOoCredAssignDto.LastUpdTs);
			newDto.LastUpdUserid = margeData(dbMcsOoCredAssignDto.LastUpdUserid, transAfterMcsOoCredAssignDto.LastUpdUserid, transBeforeMcsOoCredAssignDto.LastUpdUserid);
			newDto.OfficeId = margeData(dbMcsOoCredAssignDto.OfficeId, transAfterMcsOoCredAssignDto.OfficeId, transBeforeMcsOoCredAssignDto.OfficeId);
			newDto.PermitCcyy = margeData(dbMcsOoCredAssignDto.PermitCcyy, transAfterMcsOoCredAssignDto.PermitCcyy, transBeforeMcsOoCredAssignDto.PermitCcyy);
			newDto.PermitCd = margeData(dbMcsOoCredAssignDto.PermitCd, transAfterMcsOoCredAssignDto.PermitCd, transBeforeMcsOoCredAssignDto.PermitCd);
			newDto.PermitNbr = margeData(dbMcsOoCredAssignDto.PermitNbr, transAfterMcsOoCredAssignDto.PermitNbr, transBeforeMcsOoCredAssignDto.PermitNbr);
			newDto.SeqNbr = margeData(dbMcsOoCredAssignDto.SeqNbr, transAfterMcsOoCredAssignDto.SeqNbr, transBeforeMcsOoCredAssignDto.SeqNbr);
			newDto.Status = margeData(dbMcsOoCredAssignDto.Status, transAfterMcsOoCredAssignDto.Status, transBeforeMcsOoCredAssignDto.Status);
			newDto.SupNbr = margeData(dbMcsOoCredAssignDto.SupNbr, transAfterMcsOoCredAssignDto.SupNbr, transBeforeMcsOoCredAssignDto.SupNbr);
			// The Uid field is merged like the other fields and gets no special protection here.
			newDto.Uid = margeData(dbMcsOoCredAssignDto.Uid, transAfterMcsOoCredAssignDto.Uid, transBeforeMcsOoCredAssignDto.Uid);
			newDto.PermitMm = margeData(dbMcsOoCredAssignDto.PermitMm, transAfterMcsOoCredAssignDto.PermitMm, transBeforeMcsOoCredAssignDto.PermitMm);

			return modify;
        }

		/// <summary>
		/// Merges a work queue entry into newDto and always returns false, since no field is
		/// compared. Despite the parameter names, the arguments are work queue records, passed in
		/// the same order as elsewhere: database copy, after-image, before-image, then the target.
		/// Each of the twenty-six properties is merged independently.
		/// </summary>
		private bool margeWorkQueueDto(ODWorkQueueDto dbPermitDto, ODWorkQueueDto transAfterPermitDto, ODWorkQueueDto transBeforePermitDto, ODWorkQueueDto newDto) {
			bool modify = false;

			newDto.AccountNbr =  margeData(dbPermitDto.AccountNbr,transAfterPermitDto.AccountNbr, transBeforePermitDto.AccountNbr);
			newDto.AlternativeIndex =  margeData(dbPermitDto.AlternativeIndex,transAfterPermitDto.AlternativeIndex, transBeforePermitDto.AlternativeIndex);
			newDto.AltIndexType =  margeData(dbPermitDto.AltIndexType,transAfterPermitDto.AltIndexType, transBeforePermitDto.AltIndexType);
			newDto.ApplicationNo =  margeData(dbPermitDto.ApplicationNo,transAfterPermitDto.ApplicationNo, transBeforePermitDto.ApplicationNo);
			newDto.CreateTS =  margeData(dbPermitDto.CreateTS,transAfterPermitDto.CreateTS, transBeforePermitDto.CreateTS);
			newDto.CreateUserId =  margeData(dbPermitDto.CreateUserId,transAfterPermitDto.CreateUserId, transBeforePermitDto.CreateUserId);
			// The due date and due time are separate properties, so each is merged on its own; the
			// result can combine a date from one source with a time from another if the helper
			// picks differently for each.
			newDto.DueDate =  margeData(dbPermitDto.DueDate,transAfterPermitDto.DueDate, transBeforePermitDto.DueDate);
			newDto.DueTime =  margeData(dbPermitDto.DueTime,transAfterPermitDto.DueTime, transBeforePermitDto.DueTime);
			newDto.FinalDispositionTime =  margeData(dbPermitDto.FinalDispositionTime,transAfterPermitDto.FinalDispositionTime, transBeforePermitDto.FinalDispositionTime);
			newDto.FrInternalUserF =  margeData(dbPermitDto.FrInternalUserF,transAfterPermitDto.FrInternalUserF, transBeforePermitDto.FrInternalUserF);
			newDto.LastUpdTs =  margeData(dbPermitDto.LastUpdTs,transAfterPermitDto.LastUpdTs, transBeforePermitDto.LastUpdTs);
			newDto.LastUpdUserId =  margeData(dbPermitDto.LastUpdUserId,transAfterPermitDto.LastUpdUserId, transBeforePermitDto.LastUpdUserId);
			newDto.OfficeId =  margeData(dbPermitDto.OfficeId,transAfterPermitDto.OfficeId, transBeforePermitDto.OfficeId);
			newDto.PermitNo =  margeData(dbPermitDto.PermitNo,transAfterPermitDto.PermitNo, transBeforePermitDto.PermitNo);
			newDto.QueueAgent =  margeData(dbPermitDto.QueueAgent,transAfterPermitDto.QueueAgent, transBeforePermitDto.QueueAgent);
			newDto.QueueCycle =  margeData(dbPermitDto.QueueCycle,transAfterPermitDto.QueueCycle, transBeforePermitDto.QueueCycle);
			newDto.QueueId =  margeData(dbPermitDto.QueueId,transAfterPermitDto.QueueId, transBeforePermitDto.QueueId);
			newDto.QueuePriority =  margeData(dbPermitDto.QueuePriority,transAfterPermitDto.QueuePriority, transBeforePermitDto.QueuePriority);
			newDto.QueueRecipientAck =  margeData(dbPermitDto.QueueRecipientAck,transAfterPermitDto.QueueRecipientAck, transBeforePermitDto.QueueRecipientAck);
			newDto.QueueType =  margeData(dbPermitDto.QueueType,transAfterPermitDto.QueueType, transBeforePermitDto.QueueType);
			newDto.ServiceLocationId =  margeData(dbPermitDto.ServiceLocationId,transAfterPermitDto.ServiceLocationId, transBeforePermitDto.ServiceLocationId);
			newDto.Status =  margeData(dbPermitDto.Status,transAfterPermitDto.Status, transBeforePermitDto.Status);
			newDto.VceFileNo =  margeData(dbPermitDto.VceFileNo,transAfterPermitDto.VceFileNo, transBeforePermitDto.VceFileNo);
			newDto.WorkStationId =  margeData(dbPermitDto.WorkStationId,transAfterPermitDto.WorkStationId, transBeforePermitDto.WorkStationId);
			newDto.JSonDataUid =  margeData(dbPermitDto.JSonDataUid,transAfterPermitDto.JSonDataUid, transBeforePermitDto.JSonDataUid);
			// IsModified is itself merged as data from the three copies, rather than computed from
			// whether any other field changed.
			newDto.IsModified =  margeData(dbPermitDto.IsModified,transAfterPermitDto.IsModified, transBeforePermitDto.IsModified);


			return modify;
		}


		/// <summary>
		/// Merges a work queue assignment record into newDto and always returns false, as modify is
		/// never set. The properties include the assignment target user and group, the approval
		/// order, the location, the status and the three check flags, all merged through the same
		/// helper call.
		/// </summary>
		private bool margeWorkQueueAssignDto(McsWorkQueueAssignDto dbPermitDto, McsWorkQueueAssignDto transAfterPermitDto, McsWorkQueueAssignDto transBeforePermitDto, McsWorkQueueAssignDto newDto) {
			bool modify = false;

			newDto.APPROVAL_ORDER =  margeData(dbPermitDto.APPROVAL_ORDER,transAfterPermitDto.APPROVAL_ORDER, transBeforePermitDto.APPROVAL_ORDER);
			newDto.ASSIGN_ID =  margeData(dbPermitDto.ASSIGN_ID,transAfterPermitDto.ASSIGN_ID, transBeforePermitDto.ASSIGN_ID);
			newDto.ASSIGN_TO_GROUP =  margeData(dbPermitDto.ASSIGN_TO_GROUP,transAfterPermitDto.ASSIGN_TO_GROUP, transBeforePermitDto.ASSIGN_TO_GROUP);
			newDto.ASSIGN_TO_USER =  margeData(dbPermitDto.ASSIGN_TO_USER,transAfterPermitDto.ASSIGN_TO_USER, transBeforePermitDto.ASSIGN_TO_USER);
			// The add, delete and update check flags are merged as plain values like the other
			// fields.
			newDto.ChkAdd =  margeData(dbPermitDto.ChkAdd,transAfterPermitDto.ChkAdd, transBeforePermitDto.ChkAdd);
			newDto.ChkDelete =  margeData(dbPermitDto.ChkDelete,transAfterPermitDto.ChkDelete, transBeforePermitDto.ChkDelete);
			newDto.ChkUpdate =  margeData(dbPermitDto.ChkUpdate,transAfterPermitDto.ChkUpdate, transBeforePermitDto.ChkUpdate);
			newDto.COMMENT_NBR =  margeData(dbPermitDto.COMMENT_NBR,transAfterPermitDto.COMMENT_NBR, transBeforePermitDto.COMMENT_NBR);
			newDto.CREATE_TS =  margeData(dbPermitDto.CREATE_TS,transAfterPermitDto.CREATE_TS, transBeforePermitDto.CREATE_TS);
			newDto.CREATE_USERID =  margeData(dbPermitDto.CREATE_USERID,transAfterPermitDto.CREATE_USERID, transBeforePermitDto.CREATE_USERID);
			newDto.LAST_UPD_TS =  margeData(dbPermitDto.LAST_UPD_TS,transAfterPermitDto.LAST_UPD_TS, transBeforePermitDto.LAST_UPD_TS);
			newDto.LAST_UPD_USERID =  margeData(dbPermitDto.LAST_UPD_USERID,transAfterPermitDto.LAST_UPD_USERID, transBeforePermitDto.LAST_UPD_USERID);
			newDto.LOC_ID =  margeData(dbPermitDto.LOC_ID,transAfterPermitDto.LOC_ID, transBeforePermitDto.LOC_ID);
			newDto.LOC_NAME =  margeData(dbPermitDto.LOC_NAME,transAfterPermitDto.LOC_NAME, transBeforePermitDto.LOC_NAME);
			newDto.OFFICE_ID =  margeData(dbPermitDto.OFFICE_ID,transAfterPermitDto.OFFICE_ID, transBeforePermitDto.OFFICE_ID);
			newDto.QUEUE_ID =  margeData(dbPermitDto.QUEUE_ID,transAfterPermitDto.QUEUE_ID, transBeforePermitDto.QUEUE_ID);
			// The Row property is merged as well, so newDto takes whatever row value the helper
			// selects from the three copies.
			newDto.Row =  margeData(dbPermitDto.Row,transAfterPermitDto.Row, transBeforePermitDto.Row);
			newDto.STATUS =  margeData(dbPermitDto.STATUS,transAfterPermitDto.STATUS, transBeforePermitDto.STATUS);


			return modify;
		}

	}
}
