-- 021 PermitWebApp and its layers (020 PermitServiceLayer, 024 PermitDataLayerDao, 023 OdFee): the permit tables,
-- sequences, procedures and the code rows their SQL names.

-- The query-string key row: 013 ServiceUtil.getCelticEncrypted/Decrypted (the hand-on token of RedirectBydb, the
-- actions of the menus) go on only when CD_TABLE_OF holds ENCKEY/TOKEN; CodeTableDaoSql reads its LAST_UPD_TS.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ENCKEY', 'TOKEN', 'Q0VMVElDRU5D', '2000-01-01', 'SYSTEM');
GO
