/*
 * Declares insert, get, update and delete for CdDocumentsDto, addressing one record by base
 * jurisdiction plus document code and listing records by base jurisdiction.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

using GenUtil;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
	public interface CdDocumentsDao
	{
		void insertCdDocumentsDto(CdDocumentsDto cdDocumentsDto);
		CdDocumentsDto getCdDocumentsDto(String baseJur, String docCd);
		void updateCdDocumentsDto(CdDocumentsDto cdDocumentsDto);
		void deleteCdDocumentsDto(String baseJur, String docCd);
		List<CdDocumentsDto> getCdDocumentsDtoList(String baseJur);
	}
}
