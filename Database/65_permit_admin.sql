-- 021 PermitWebApp's administration, inquiries, reports and batches: the rows 60_permit.sql does not hold.

-- The permit categories (PermitConstant.PERMIT_CATEGORY's codes; a definition's property 101 holds the description,
-- ODOWConstants.PermitCategory's names): the definition inquiry's category list, the production reports' categories.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OOPMTCAT', 'AN', 'ANNUAL',      '2000-01-01', 'SYSTEM'),
('OOPMTCAT', 'SN', 'SINGLE',      '2000-01-01', 'SYSTEM'),
('OOPMTCAT', 'PR', 'PROJECT',     '2000-01-01', 'SYSTEM'),
('OOPMTCAT', 'SV', 'SVC',         '2000-01-01', 'SYSTEM'),
('OOPMTCAT', 'VC', 'VCE',         '2000-01-01', 'SYSTEM'),
('OOPMTCAT', 'CF', 'CERTIFICATE', '2000-01-01', 'SYSTEM');
GO
