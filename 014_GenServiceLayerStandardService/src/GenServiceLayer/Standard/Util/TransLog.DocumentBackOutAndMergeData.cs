/*
 * Backs out logged transactions on the document table and its IRP and IFTA relation tables by
 * replaying transaction-log row images against the live rows. Each backOut method parses the log
 * row's image into a DTO, reads the current row by DocNbr, and acts on the action indicator: an
 * insert is undone by deleting, a delete by reinserting the logged image, and an update by a
 * three-way merge. The merge helpers build a new DTO field by field through the typed mergeData
 * overloads. These restore the before value where the live value still equals the logged after
 * value, apart from a DateTime special case, and otherwise keep the live value. Update backouts
 * read the following entry of the shared tlogDtos array and advance the caller's counter past it,
 * so callers must walk that array in log order.
 */
using System;
using System.Data.Common;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Util
{
	public partial class TransLog
	{
		/// <param name="locTransLogCounter">
		/// Represents the current TransLogDto element of the tlogDtos array to handle.
		/// </param>
		/// <remarks>
		/// Special locTransLogCounter incrementation:
		///
		///	- if the backout action results in a no-op, then increment the
		///     locTransLogCounter if needed.
		///
		///	- if the backout action is successful, then the locTransLogCounter is
		///	  incremented as part of the the update.	The update modifies the tlog record
		///	  and an UPDATE merge does the following:
		///			(a) update 'after' merged dto record to the db
		///			(b) update the 'after' tlog row
		///			(c) update the 'before' tlog row (pointed to by locTransLogCounter++)
		///</remarks>
		protected int backOutMcsDocument(SessionContext context, TransLogDto transLogDto, ref int locTransLogCounter) {
			// Returns 0 when the step was applied or when no case matched, 1 when an update
			// backout wrote nothing, and throws otherwise; rownum holds the first character of the
			// table action indicator and starts as '\0'.
			var rownum = new char();
			var currDto = new McsDocumentDto();
			var transDtoAf = new McsDocumentDto();
			var retCode = 0;
			try {
				// setObject fills currDto from the logged row image text; its DocNbr is the key
				// for every DAO call below, so the image must carry it.
				currDto.setObject(transLogDto.getRowImageText());
				// This is the live row as it stands now; the merge compares it with the logged
				// after image to find the columns nobody has changed since the logged update.
				transDtoAf = _McsDocumentDao.getMcsDocumentDto(currDto.DocNbr);

				// Only the first character of the indicator selects the case; any other letter
				// falls through the switch with no action and retCode 0.
				rownum = transLogDto.getTableActionInd()[(0)];
				switch (rownum) {
					// insert - 2 rows: A (after-image), B (delete)
					case ('I'):
					// An insert backout acts only on the A (after-image) row; the B row of the
					// same insert is passed over without change.
					if (transLogDto.getRowImageTyeInd()[(0)] == 'A') {
						var mergeDto = new McsDocumentDto();
						// An empty DTO stands in for the before image because an inserted row had
						// no prior state; only the returned flag is consulted here.
						var areDtosEqual = mergeMcsDocumentDto(transDtoAf, currDto, new McsDocumentDto(), mergeDto);
						if (!areDtosEqual) {
							// the row was modified, delete the row now
							_McsDocumentDao.deleteMcsDocumentDto(currDto.DocNbr);
							// Marks the A log row through updateTransLog with the service
							// transaction id, that row's log uid and the acting user, after the
							// row itself has been deleted.
							_TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
								context.getUserId());
						}
					}

					break;
						// update - 3 rows: A (after -image), B (before-image) and C (original - before)
						// Note: only B (before-image) identifies the backout record
					case ('U'):
					// Only the A row starts an update backout, and it expects the B (before-image)
					// row to be the very next tlogDtos element.
					if (transLogDto.getRowImageTyeInd()[(0)] == 'A') {
						var modCounter = false;
						// get the before image <TransLogDto>
						var beforeImageDto = this.tlogDtos[(++locTransLogCounter)];
						// The ++ on the ref counter both reads the next entry and moves the
						// caller's position past it, so the caller will not handle the B row
						// again. If no next element exists, the index error is wrapped by the
						// catch below with the counter already advanced.
						var transBeforeMcsDocumentDto = new McsDocumentDto();
						transBeforeMcsDocumentDto.setObject(beforeImageDto.getRowImageText());
						var mergeMcsDocumentDto = new McsDocumentDto();
						// For each field the merge keeps a live value changed since the logged
						// update and restores the before value for an untouched one; e.g. live 5,
						// after 5, before 3 gives 3, while live 8, after 5 gives 8.
						var areDtosEqual = this.mergeMcsDocumentDto(transDtoAf, currDto, transBeforeMcsDocumentDto,
							mergeMcsDocumentDto);
						// update the dtos only if they are different
						mergeMcsDocumentDto.LastUpdTs = DateTime.Now;
						// The audit fields are stamped after merging, so the merged LastUpdTs,
						// LastUpdUserid and OfficeId are replaced by the current time, user and
						// office.
						mergeMcsDocumentDto.LastUpdUserid = context.getUserId();
						mergeMcsDocumentDto.OfficeId = context.OfficeId;
						if (!areDtosEqual) {
							// Writes the merged row, then marks both the A and the B log rows,
							// which is the (a) to (c) sequence described in the remarks.
							_McsDocumentDao.updateMcsDocumentDto(mergeMcsDocumentDto);
							_TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
								context.getUserId());
							_TransLogDao.updateTransLog(transLogDto.getServiceTransID(), beforeImageDto.getTransLogUid(),
								context.getUserId());
							modCounter = true;
						}

						if (!modCounter) {
							// retCode 1 tells the caller the backout succeeded without writing
							// anything.
							retCode = 1; // backed-out sp was success but without any updates
						}
					}

					break;
						// delete - 2 rows: A (after -image), B (delete row image - before image)
					case ('D'):
					// A delete backout acts on the B row, which holds the deleted row's image; the
					// A row is passed over.
					if (transLogDto.getRowImageTyeInd()[(0)] == 'B') {
						// insert the row based on the B tlog row image
						currDto.LastUpdTs = DateTime.Now;
						currDto.LastUpdUserid = context.getUserId();
						// Reinserts the deleted row from its logged image with fresh audit fields;
						// unlike the update case, the counter is not moved.
						_McsDocumentDao.insertMcsDocumentDto(currDto);
						_TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
							context.getUserId());
						//NOTE: locTransLogCounter stays the same
					}

					break;
				}
			}
			catch (Exception e) {
				retCode = 4;
				// Any failure, including DAO errors and the index error from reading past the
				// array, is rethrown wrapped with the method name, so callers get an exception
				// rather than a return code.
				throw new Exception("Exception in TransLog.backOutMcsDocument() :" + e.Message, e);
			}

			return retCode;
		}

		/// <summary>
		/// Builds newDto column by column from the live row, the logged after image and the logged
		/// before image, using the mergeData overload that matches each property's type. The
		/// returned flag is the local set to false, and none of the assignments change it, so it
		/// comes back false.
		/// </summary>
		private bool
			mergeMcsDocumentDto(McsDocumentDto dbMcsDocumentDto, McsDocumentDto transAfterMcsDocumentDto,
				McsDocumentDto transBeforeMcsDocumentDto, McsDocumentDto newDto)
		{
			var areDtosEqual = false;
			newDto.AccountNbr = mergeData(dbMcsDocumentDto.AccountNbr, transAfterMcsDocumentDto.AccountNbr,
				transBeforeMcsDocumentDto.AccountNbr);
			newDto.ApplicationType = mergeData(dbMcsDocumentDto.ApplicationType, transAfterMcsDocumentDto.ApplicationType,
				transBeforeMcsDocumentDto.ApplicationType);
			newDto.DocNbr = mergeData(dbMcsDocumentDto.DocNbr, transAfterMcsDocumentDto.DocNbr,
				transBeforeMcsDocumentDto.DocNbr);
			newDto.DocRefNbr = mergeData(dbMcsDocumentDto.DocRefNbr, transAfterMcsDocumentDto.DocRefNbr,
				transBeforeMcsDocumentDto.DocRefNbr);
			newDto.DocStatInd = mergeData(dbMcsDocumentDto.DocStatInd, transAfterMcsDocumentDto.DocStatInd,
				transBeforeMcsDocumentDto.DocStatInd);
			newDto.DocType = mergeData(dbMcsDocumentDto.DocType, transAfterMcsDocumentDto.DocType,
				transBeforeMcsDocumentDto.DocType);
			newDto.LastUpdTs = mergeData(dbMcsDocumentDto.LastUpdTs, transAfterMcsDocumentDto.LastUpdTs,
				transBeforeMcsDocumentDto.LastUpdTs);
			newDto.LastUpdUserid = mergeData(dbMcsDocumentDto.LastUpdUserid, transAfterMcsDocumentDto.LastUpdUserid,
				transBeforeMcsDocumentDto.LastUpdUserid);
			newDto.OfficeId = mergeData(dbMcsDocumentDto.OfficeId, transAfterMcsDocumentDto.OfficeId,
				transBeforeMcsDocumentDto.OfficeId);
			newDto.WorkStationId = mergeData(dbMcsDocumentDto.WorkStationId, transAfterMcsDocumentDto.WorkStationId,
				transBeforeMcsDocumentDto.WorkStationId);

			return areDtosEqual;
		}

		/// <param name="locTransLogCounter">
		/// Represents the current TransLogDto element of the tlogDtos array to handle.
		/// </param>
		/// <remarks>
		/// Special locTransLogCounter incrementation:
		///
		///	- if the backout action results in a no-op, then increment the
		///     locTransLogCounter if needed.
		///
		///	- if the backout action is successful, then the locTransLogCounter is
		///	  incremented as part of the the update.	The update modifies the tlog record
		///	  and an UPDATE merge does the following:
		///			(a) update 'after' merged dto record to the db
		///			(b) update the 'after' tlog row
		///			(c) update the 'before' tlog row (pointed to by locTransLogCounter++)
		///</remarks>
		protected int backOutMcsDocumentRelIrp(SessionContext context, TransLogDto transLogDto, ref int locTransLogCounter) {
			// Follows the same flow as backOutMcsDocument, but for the IRP relation table through
			// its own DAO; return codes, log-row marking and counter handling are the same.
			var rownum = new char();
			var currDto = new McsDocumentRelIrpDto();
			var transDtoAf = new McsDocumentRelIrpDto();
			var retCode = 0;
			try {
				currDto.setObject(transLogDto.getRowImageText());
				// Fetches the live IRP relation row for the logged DocNbr to compare with the
				// after image.
				transDtoAf = _McsDocumentRelIrpDao.getMcsDocumentRelIrpDto(currDto.DocNbr);

				rownum = transLogDto.getTableActionInd()[(0)];
				switch (rownum) {
					// insert - 2 rows: A (after-image), B (delete)
					case ('I'):
					if (transLogDto.getRowImageTyeInd()[(0)] == 'A') {
						var mergeDto = new McsDocumentRelIrpDto();
						var areDtosEqual = mergeMcsDocumentRelIrpDto(transDtoAf, currDto, new McsDocumentRelIrpDto(), mergeDto);
						if (!areDtosEqual) {
							// the row was modified, delete the row now
							_McsDocumentRelIrpDao.deleteMcsDocumentRelIrpDto(currDto.DocNbr);
							_TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
								context.getUserId());
						}
					}

					break;
						// update - 3 rows: A (after -image), B (before-image) and C (original - before)
						// Note: only B (before-image) identifies the backout record
					case ('U'):
					if (transLogDto.getRowImageTyeInd()[(0)] == 'A') {
						var modCounter = false;
						// get the before image <TransLogDto>
						var beforeImageDto = this.tlogDtos[(++locTransLogCounter)];
						// Reading tlogDtos at ++locTransLogCounter also advances the caller's
						// counter past the B row; a missing next element raises an index error
						// that the catch wraps.
						var transBeforeMcsDocumentRelIrpDto = new McsDocumentRelIrpDto();
						transBeforeMcsDocumentRelIrpDto.setObject(beforeImageDto.getRowImageText());
						var mergeMcsDocumentRelIrpDto = new McsDocumentRelIrpDto();
						var areDtosEqual = this.mergeMcsDocumentRelIrpDto(transDtoAf, currDto, transBeforeMcsDocumentRelIrpDto,
							mergeMcsDocumentRelIrpDto);
						// update the dtos only if they are different
						mergeMcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
						mergeMcsDocumentRelIrpDto.LastUpdUserid = context.getUserId();
						// The stamps overwrite the merged audit values with the current time, user
						// and office before the update is written.
						mergeMcsDocumentRelIrpDto.OfficeId = context.OfficeId;
						if (!areDtosEqual) {
							// Writes the merged row, then marks the A and B log rows for this
							// transaction.
							_McsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(mergeMcsDocumentRelIrpDto);
							_TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
								context.getUserId());
							_TransLogDao.updateTransLog(transLogDto.getServiceTransID(), beforeImageDto.getTransLogUid(),
								context.getUserId());
							modCounter = true;
						}

						if (!modCounter) {
							retCode = 1; // backed-out sp was success but without any updates
						}
					}

					break;
						// delete - 2 rows: A (after -image), B (delete row image - before image)
					case ('D'):
					if (transLogDto.getRowImageTyeInd()[(0)] == 'B') {
						// insert the row based on the B tlog row image
						currDto.LastUpdTs = DateTime.Now;
						currDto.LastUpdUserid = context.getUserId();
						// Reinserts the deleted relation row from the B image; the counter stays
						// where it is.
						_McsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(currDto);
						_TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
							context.getUserId());
						//NOTE: locTransLogCounter stays the same
					}

					break;
				}
			}
			catch (Exception e) {
				retCode = 4;
				// Every failure surfaces as a wrapped exception naming this method; retCode is not
				// returned on that path.
				throw new Exception("Exception in TransLog.backOutMcsDocumentRelIrp() :" + e.Message, e);
			}

			return retCode;
		}

		/// <summary>
		/// Differs from the other two backouts in matching whole indicator strings instead of first
		/// characters, in also stamping the workstation on update, and in logging entry and exit at
		/// debug level.
		/// </summary>
		protected int backOutMcsDocumentRelIfta(SessionContext context, TransLogDto transLogDto, ref int locTransLogCounter) {
			string rownum;
			var currDto = new McsDocumentRelIftaDto();
			var transDtoAf = new McsDocumentRelIftaDto();
			var mcsDocumentRelIftaDao = this._McsDocumentRelIftaDao;

			var retCode = 0;
			logger.debug("Entering TransLog.backOutMcsDocumentRelIfta()");
			try {
				currDto.setObject(transLogDto.getRowImageText());
				// Reads the live IFTA relation row through the ByDocNbr lookup, keyed by the
				// DocNbr parsed from the log image.
				transDtoAf = mcsDocumentRelIftaDao.getMcsDocumentRelIftaDtoByDocNbr(currDto.DocNbr);

				// The switch takes the whole Table_Action_Ind string, so only exactly "I", "U" or
				// "D" selects a case; a null or longer value matches none and leaves retCode 0.
				rownum = transLogDto.Table_Action_Ind;
				switch (rownum) {
					case ("I"):
					// insert - 2 rows: A (after-image), B (delete)
					if (transLogDto.Row_Image_Type_Ind == "A") {
						var mergeDto = new McsDocumentRelIftaDto();
						var areDtosEqual = mergeMcsDocumentRelIftaDto(transDtoAf, currDto, new McsDocumentRelIftaDto(),
							mergeDto);
						if (!areDtosEqual) {
							// the row was modified, delete the row now
							mcsDocumentRelIftaDao.deleteMcsDocumentRelIftaDtoByDocNbr(currDto.DocNbr);
							_TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
								context.getUserId());
						}
					}

					break;
						// update - 3 rows: A (after -image), B (before-image) and C (original - before)
						// Note: only B (before-image) identifies the backout record
					case ("U"):
					if (transLogDto.Row_Image_Type_Ind == "A") {
						var modCounter = false;
						// get the before image <TransLogDto>
						var beforeImageDto = this.tlogDtos[(++locTransLogCounter)];
						// Reading tlogDtos at ++locTransLogCounter consumes the B row for the
						// caller as well, the same as in the other update backouts.
						var transBeforeMcsDocumentRelIftaDto = new McsDocumentRelIftaDto();
						transBeforeMcsDocumentRelIftaDto.setObject(beforeImageDto.getRowImageText());
						var mergeMcsDocumentRelIftaDto = new McsDocumentRelIftaDto();
						var areDtosEqual = this.mergeMcsDocumentRelIftaDto(transDtoAf, currDto, transBeforeMcsDocumentRelIftaDto,
							mergeMcsDocumentRelIftaDto);
						// update the dtos only if they are different
						mergeMcsDocumentRelIftaDto.LastUpdTs = DateTime.Now;
						mergeMcsDocumentRelIftaDto.LastUpdUserid = context.getUserId();
						mergeMcsDocumentRelIftaDto.OfficeId = context.OfficeId;
						// Only this backout also copies the session's workstation into the merged
						// row.
						mergeMcsDocumentRelIftaDto.WorkStationId = context.WorkstationId;
						if (!areDtosEqual) {
							mcsDocumentRelIftaDao.updateMcsDocumentRelIftaDto(mergeMcsDocumentRelIftaDto);
							_TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
								context.getUserId());
							_TransLogDao.updateTransLog(transLogDto.getServiceTransID(), beforeImageDto.getTransLogUid(),
								context.getUserId());
							modCounter = true;
						}

						if (!modCounter) {
							retCode = 1; // backed-out sp was success but without any updates
						}
					}

					break;
						// delete - 2 rows: A (after -image), B (delete row image - before image)
					case ("D"):
					if (transLogDto.Row_Image_Type_Ind == "B") {
						// insert the row based on the B tlog row image
						currDto.LastUpdTs = DateTime.Now;
						currDto.LastUpdUserid = context.getUserId();
						mcsDocumentRelIftaDao.insertMcsDocumentRelIftaDto(currDto);
						_TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(),
							context.getUserId());
						//NOTE: locTransLogCounter stays the same
					}

					break;
				}
			}
			catch (Exception e) {
				retCode = 4;
				// The wrapped message adds the context and log DTO serialized through
				// SerializationUtil.InvokeMethods, so the failing row's data appears in the
				// message.
				throw new Exception("Exception in TransLog.backOutMcsDocumentRelIfta() -Data[" +
				                    SerializationUtil.InvokeMethods(context) + "," +
				                    SerializationUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
			}
			// Logs the return code only on normal exit; the exception path skips this line.
			logger.debug("Ending of TransLog.backOutMcsDocumentRelIfta()" + retCode);
			return retCode;
		}

		/// <summary>
		/// Applies the same field-wise three-way merge over the IRP relation columns, and returns
		/// the same false flag.
		/// </summary>
		private bool
			mergeMcsDocumentRelIrpDto(McsDocumentRelIrpDto dbMcsDocumentRelIrpDto, McsDocumentRelIrpDto transAfterMcsDocumentRelIrpDto,
				McsDocumentRelIrpDto transBeforeMcsDocumentRelIrpDto, McsDocumentRelIrpDto newDto)
		{
			var areDtosEqual = false;
			newDto.DocNbr = mergeData(dbMcsDocumentRelIrpDto.DocNbr, transAfterMcsDocumentRelIrpDto.DocNbr,
				transBeforeMcsDocumentRelIrpDto.DocNbr);
			newDto.AccountNbr = mergeData(dbMcsDocumentRelIrpDto.AccountNbr, transAfterMcsDocumentRelIrpDto.AccountNbr,
				transBeforeMcsDocumentRelIrpDto.AccountNbr);
			newDto.FlNbr = mergeData(dbMcsDocumentRelIrpDto.FlNbr, transAfterMcsDocumentRelIrpDto.FlNbr,
				transBeforeMcsDocumentRelIrpDto.FlNbr);
			newDto.FlExpCcyy = mergeData(dbMcsDocumentRelIrpDto.FlExpCcyy, transAfterMcsDocumentRelIrpDto.FlExpCcyy,
				transBeforeMcsDocumentRelIrpDto.FlExpCcyy);
			newDto.FlExpMm = mergeData(dbMcsDocumentRelIrpDto.FlExpMm, transAfterMcsDocumentRelIrpDto.FlExpMm,
				transBeforeMcsDocumentRelIrpDto.FlExpMm);
			newDto.SupNbr = mergeData(dbMcsDocumentRelIrpDto.SupNbr, transAfterMcsDocumentRelIrpDto.SupNbr,
				transBeforeMcsDocumentRelIrpDto.SupNbr);
			newDto.VehId = mergeData(dbMcsDocumentRelIrpDto.VehId, transAfterMcsDocumentRelIrpDto.VehId,
				transBeforeMcsDocumentRelIrpDto.VehId);
			newDto.DocType = mergeData(dbMcsDocumentRelIrpDto.DocType, transAfterMcsDocumentRelIrpDto.DocType,
				transBeforeMcsDocumentRelIrpDto.DocType);
			newDto.ModuleName = mergeData(dbMcsDocumentRelIrpDto.ModuleName, transAfterMcsDocumentRelIrpDto.ModuleName,
				transBeforeMcsDocumentRelIrpDto.ModuleName);
			newDto.WorkStationId = mergeData(dbMcsDocumentRelIrpDto.WorkStationId, transAfterMcsDocumentRelIrpDto.WorkStationId,
				transBeforeMcsDocumentRelIrpDto.WorkStationId);
			newDto.LastUpdTs = mergeData(dbMcsDocumentRelIrpDto.LastUpdTs, transAfterMcsDocumentRelIrpDto.LastUpdTs,
				transBeforeMcsDocumentRelIrpDto.LastUpdTs);
			newDto.LastUpdUserid = mergeData(dbMcsDocumentRelIrpDto.LastUpdUserid, transAfterMcsDocumentRelIrpDto.LastUpdUserid,
				transBeforeMcsDocumentRelIrpDto.LastUpdUserid);
			newDto.OfficeId = mergeData(dbMcsDocumentRelIrpDto.OfficeId, transAfterMcsDocumentRelIrpDto.OfficeId,
				transBeforeMcsDocumentRelIrpDto.OfficeId);

			return areDtosEqual;
		}

		/// <summary>
		/// Applies the same field-wise three-way merge over the IFTA relation columns, and returns
		/// the same false flag.
		/// </summary>
		private bool
			mergeMcsDocumentRelIftaDto(McsDocumentRelIftaDto dbMcsDocumentRelIftaDto, McsDocumentRelIftaDto transAfterMcsDocumentRelIftaDto,
				McsDocumentRelIftaDto transBeforeMcsDocumentRelIftaDto, McsDocumentRelIftaDto newDto)
		{
			var areDtosEqual = false;
			newDto.DocNbr = mergeData(dbMcsDocumentRelIftaDto.DocNbr, transAfterMcsDocumentRelIftaDto.DocNbr,
				transBeforeMcsDocumentRelIftaDto.DocNbr);
			newDto.Can = mergeData(dbMcsDocumentRelIftaDto.Can, transAfterMcsDocumentRelIftaDto.Can,
				transBeforeMcsDocumentRelIftaDto.Can);
			newDto.FleetNbr = mergeData(dbMcsDocumentRelIftaDto.FleetNbr, transAfterMcsDocumentRelIftaDto.FleetNbr,
				transBeforeMcsDocumentRelIftaDto.FleetNbr);
			newDto.ReturnYear = mergeData(dbMcsDocumentRelIftaDto.ReturnYear, transAfterMcsDocumentRelIftaDto.ReturnYear,
				transBeforeMcsDocumentRelIftaDto.ReturnYear);
			newDto.ReturnQtr = mergeData(dbMcsDocumentRelIftaDto.ReturnQtr, transAfterMcsDocumentRelIftaDto.ReturnQtr,
				transBeforeMcsDocumentRelIftaDto.ReturnQtr);
			newDto.AmendmentNbr = mergeData(dbMcsDocumentRelIftaDto.AmendmentNbr, transAfterMcsDocumentRelIftaDto.AmendmentNbr,
				transBeforeMcsDocumentRelIftaDto.AmendmentNbr);
			newDto.FuelType = mergeData(dbMcsDocumentRelIftaDto.FuelType, transAfterMcsDocumentRelIftaDto.FuelType,
				transBeforeMcsDocumentRelIftaDto.FuelType);
			newDto.VehId = mergeData(dbMcsDocumentRelIftaDto.VehId, transAfterMcsDocumentRelIftaDto.VehId,
				transBeforeMcsDocumentRelIftaDto.VehId);
			newDto.DocType = mergeData(dbMcsDocumentRelIftaDto.DocType, transAfterMcsDocumentRelIftaDto.DocType,
				transBeforeMcsDocumentRelIftaDto.DocType);
			newDto.ModuleName = mergeData(dbMcsDocumentRelIftaDto.ModuleName, transAfterMcsDocumentRelIftaDto.ModuleName,
				transBeforeMcsDocumentRelIftaDto.ModuleName);
			newDto.WorkStationId = mergeData(dbMcsDocumentRelIftaDto.WorkStationId, transAfterMcsDocumentRelIftaDto.WorkStationId,
				transBeforeMcsDocumentRelIftaDto.WorkStationId);
			newDto.LastUpdTs = mergeData(dbMcsDocumentRelIftaDto.LastUpdTs, transAfterMcsDocumentRelIftaDto.LastUpdTs,
				transBeforeMcsDocumentRelIftaDto.LastUpdTs);
			newDto.LastUpdUserid = mergeData(dbMcsDocumentRelIftaDto.LastUpdUserid, transAfterMcsDocumentRelIftaDto.LastUpdUserid,
				transBeforeMcsDocumentRelIftaDto.LastUpdUserid);
			newDto.OfficeId = mergeData(dbMcsDocumentRelIftaDto.OfficeId, transAfterMcsDocumentRelIftaDto.OfficeId,
				transBeforeMcsDocumentRelIftaDto.OfficeId);

			return areDtosEqual;
		}

		/// <summary>
		/// This is the rule shared by the overloads: if the live value still equals the logged
		/// after value, the change is undone with the before value, and otherwise a later edit is
		/// kept; e.g. live 7, after 7, before 3 gives 3, while live 9, after 7 gives 9.
		/// </summary>
		private int mergeData(int currStr, int tranStrAf, int transStrBe) {
			return ((currStr == tranStrAf)) ? transStrBe : currStr;
		}

		private short mergeData(short currStr, short tranStrAf, short transStrBe) {
			return ((currStr == tranStrAf)) ? transStrBe : currStr;
		}

		/// <summary>
		/// Floats are compared exactly, with no tolerance, unlike the decimal overload.
		/// </summary>
		private float mergeData(float currStr, float tranStrAf, float transStrBe) {
			return ((currStr == tranStrAf)) ? transStrBe : currStr;
		}

		/// <summary>
		/// Both values are rounded to two decimals before comparing, so 10.004 and 10.001 both
		/// become 10.00 and count as equal, which restores the before value; the returned value
		/// itself is not rounded.
		/// </summary>
		private decimal mergeData(decimal currStr, decimal tranStrAf, decimal transStrBe) {
			return ((Math.Round(currStr, 2) == Math.Round(tranStrAf, 2))) ? transStrBe : currStr;
		}

		private long mergeData(long currStr, long tranStrAf, long transStrBe) {
			return ((currStr == tranStrAf)) ? transStrBe : currStr;
		}

		/// <summary>
		/// Equality is delegated to StringUtil.isEqual, so how that method treats null and letter
		/// case decides whether a value is restored.
		/// </summary>
		private string mergeData(string currStr, string tranStrAf, string transStrBe) {
			return StringUtil.isEqual(currStr, tranStrAf) ? transStrBe : currStr;
		}

		/// <summary>
		/// Values count as equal only when both are null or both hold the same value. For null
		/// against 0 the defaults match but HasValue differs, so the live null is kept. The &amp;
		/// evaluates both bool operands, which gives the same result as &amp;&amp; here.
		/// </summary>
		private int? mergeData(int? currStr, int? tranStrAf, int? transStrBe) {
			return (((currStr.GetValueOrDefault() == tranStrAf.GetValueOrDefault())) & currStr.HasValue == tranStrAf.HasValue)
				? transStrBe
				: currStr;
		}

		/// <summary>
		/// A live MinValue is returned unchanged whatever the after value is, because the first two
		/// branches cover both cases; e.g. live MinValue, after MinValue, before a real date still
		/// gives MinValue. All other dates follow the general rule through Equals.
		/// </summary>
		private DateTime mergeData(DateTime currStr, DateTime tranStrAf, DateTime transStrBe) {
			if (currStr == DateTime.MinValue && tranStrAf != DateTime.MinValue) {
				return currStr;
			}

			if (currStr == DateTime.MinValue && tranStrAf == DateTime.MinValue) {
				return DateTime.MinValue;
			}

			return ((currStr.Equals(tranStrAf))) ? transStrBe : currStr;
		}

		/// <summary>
		/// Applies the same three-way merge to client DTOs and is open to derived code since it is
		/// protected; getter and setter pairs are merged like the properties, and the flag comes
		/// back false as in the other merge methods.
		/// </summary>
		protected bool margeEntClientDto(EntClientDto dbEntClientDto, EntClientDto transAfterEntClientDto,
			EntClientDto transBeforeEntClientDto, EntClientDto newDto)
		{
			var areDtosEqual = false;
			// Each line picks the mergeData overload from the property's static type, so nullable,
			// decimal and DateTime properties get the special equality rules above.
			newDto.can = mergeData(dbEntClientDto.can, transAfterEntClientDto.can, transBeforeEntClientDto.can);
			newDto.uid = mergeData(dbEntClientDto.uid, transAfterEntClientDto.uid, transBeforeEntClientDto.uid);
			newDto.tinType = mergeData(dbEntClientDto.tinType, transAfterEntClientDto.tinType, transBeforeEntClientDto.tinType);
			newDto.tin = mergeData(dbEntClientDto.tin, transAfterEntClientDto.tin, transBeforeEntClientDto.tin);
			newDto.OwnerRin = mergeData(dbEntClientDto.OwnerRin, transAfterEntClientDto.OwnerRin, transBeforeEntClientDto.OwnerRin);
			newDto.GratisCustomerId = mergeData(dbEntClientDto.GratisCustomerId, transAfterEntClientDto.GratisCustomerId,
				transBeforeEntClientDto.GratisCustomerId);
			newDto.NscNo = mergeData(dbEntClientDto.NscNo, transAfterEntClientDto.NscNo, transBeforeEntClientDto.NscNo);
			newDto.NscExempCode = mergeData(dbEntClientDto.NscExempCode, transAfterEntClientDto.NscExempCode, transBeforeEntClientDto.NscExempCode);
			newDto.clientType = mergeData(dbEntClientDto.clientType, transAfterEntClientDto.clientType, transBeforeEntClientDto.clientType);
			newDto.clientAppType = mergeData(dbEntClientDto.clientAppType, transAfterEntClientDto.clientAppType,
				transBeforeEntClientDto.clientAppType);
			newDto.clientStatus = mergeData(dbEntClientDto.clientStatus, transAfterEntClientDto.clientStatus, transBeforeEntClientDto.clientStatus);
			// Accessor pairs take the same route: the getter values of the three DTOs go into
			// mergeData and the result goes into newDto's setter.
			newDto.setDupCan(mergeData(dbEntClientDto.getDupCan(), transAfterEntClientDto.getDupCan(), transBeforeEntClientDto.getDupCan()));
			newDto.RetentionDate = mergeData(dbEntClientDto.RetentionDate, transAfterEntClientDto.RetentionDate, transBeforeEntClientDto.RetentionDate);
			newDto.LegacyIRPNo = mergeData(dbEntClientDto.LegacyIRPNo, transAfterEntClientDto.LegacyIRPNo, transBeforeEntClientDto.LegacyIRPNo);
			newDto.BondF = mergeData(dbEntClientDto.BondF, transAfterEntClientDto.BondF, transBeforeEntClientDto.BondF);
			newDto.BondExp_Dt = mergeData(dbEntClientDto.BondExp_Dt, transAfterEntClientDto.BondExp_Dt, transBeforeEntClientDto.BondExp_Dt);
			newDto.BankEndDate = mergeData(dbEntClientDto.BankEndDate, transAfterEntClientDto.BankEndDate, transBeforeEntClientDto.BankEndDate);
			newDto.setBadCheckLastDate(mergeData(dbEntClientDto.getBadCheckLastDate(), transAfterEntClientDto.getBadCheckLastDate(),
				transBeforeEntClientDto.getBadCheckLastDate()));
			newDto.setPenalty_YR_QTR(mergeData(dbEntClientDto.getPenalty_YR_QTR(), transAfterEntClientDto.getPenalty_YR_QTR(),
				transBeforeEntClientDto.getPenalty_YR_QTR()));
			newDto.setIR_Last_Date(mergeData(dbEntClientDto.getIR_Last_Date(), transAfterEntClientDto.getIR_Last_Date(),
				transBeforeEntClientDto.getIR_Last_Date()));
			newDto.setUsdotNo(mergeData(dbEntClientDto.getUsdotNo(), transAfterEntClientDto.getUsdotNo(), transBeforeEntClientDto.getUsdotNo()));
			newDto.UsdotTypeF = mergeData(dbEntClientDto.UsdotTypeF, transAfterEntClientDto.UsdotTypeF, transBeforeEntClientDto.UsdotTypeF);
			newDto.setCash_Only_F(mergeData(dbEntClientDto.getCash_Only_F(), transAfterEntClientDto.getCash_Only_F(),
				transBeforeEntClientDto.getCash_Only_F()));
			newDto.setPenalty_YR_QTR(mergeData(dbEntClientDto.getPenalty_YR_QTR(), transAfterEntClientDto.getPenalty_YR_QTR(),
				transBeforeEntClientDto.getPenalty_YR_QTR()));
			newDto.ContactSupervisorF = mergeData(dbEntClientDto.ContactSupervisorF, transAfterEntClientDto.ContactSupervisorF,
				transBeforeEntClientDto.ContactSupervisorF);
			newDto.ESCROW_ALLOWED_F = mergeData(dbEntClientDto.ESCROW_ALLOWED_F, transAfterEntClientDto.ESCROW_ALLOWED_F,
				transBeforeEntClientDto.ESCROW_ALLOWED_F);
			newDto.NSFFlag = mergeData(dbEntClientDto.NSFFlag, transAfterEntClientDto.NSFFlag, transBeforeEntClientDto.NSFFlag);
			newDto.RecordRetentionF = mergeData(dbEntClientDto.RecordRetentionF, transAfterEntClientDto.RecordRetentionF,
				transBeforeEntClientDto.RecordRetentionF);
			newDto.RefundToEscrow = mergeData(dbEntClientDto.RefundToEscrow, transAfterEntClientDto.RefundToEscrow, transBeforeEntClientDto.RefundToEscrow);
			newDto.CredLangPref = mergeData(dbEntClientDto.CredLangPref, transAfterEntClientDto.CredLangPref, transBeforeEntClientDto.CredLangPref);
			newDto.comment = mergeData(dbEntClientDto.comment, transAfterEntClientDto.comment, transBeforeEntClientDto.comment);
			newDto.lastUpdTs = mergeData(dbEntClientDto.lastUpdTs, transAfterEntClientDto.lastUpdTs, transBeforeEntClientDto.lastUpdTs);
			newDto.lastUpdUserId = mergeData(dbEntClientDto.lastUpdUserId, transAfterEntClientDto.lastUpdUserId,
				transBeforeEntClientDto.lastUpdUserId);
			newDto.PrePaidF = mergeData(dbEntClientDto.PrePaidF, transAfterEntClientDto.PrePaidF, transBeforeEntClientDto.PrePaidF);
			newDto.OfficeId = mergeData(dbEntClientDto.OfficeId, transAfterEntClientDto.OfficeId, transBeforeEntClientDto.OfficeId);
			newDto.RinCoveInd = mergeData(dbEntClientDto.RinCoveInd, transAfterEntClientDto.RinCoveInd, transBeforeEntClientDto.RinCoveInd);
			newDto.carrierType = mergeData(dbEntClientDto.carrierType, transAfterEntClientDto.carrierType, transBeforeEntClientDto.carrierType);
			newDto.custType = mergeData(dbEntClientDto.custType, transAfterEntClientDto.custType, transBeforeEntClientDto.custType);
			newDto.regType = mergeData(dbEntClientDto.regType, transAfterEntClientDto.regType, transBeforeEntClientDto.regType);
			newDto.nameChangeCondition = mergeData(dbEntClientDto.nameChangeCondition, transAfterEntClientDto.nameChangeCondition,
				transBeforeEntClientDto.nameChangeCondition);
			newDto.Bond_M = mergeData(dbEntClientDto.Bond_M, transAfterEntClientDto.Bond_M, transBeforeEntClientDto.Bond_M);
			newDto.ContactTitle = mergeData(dbEntClientDto.ContactTitle, transAfterEntClientDto.ContactTitle,
				transBeforeEntClientDto.ContactTitle);
			newDto.Bond_Nbr = mergeData(dbEntClientDto.Bond_Nbr, transAfterEntClientDto.Bond_Nbr, transBeforeEntClientDto.Bond_Nbr);
			return areDtosEqual;
		}
	}
}
