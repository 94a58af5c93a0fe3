TRUNCATE sysMenuBase, tsbDecideDtl, tsbRptInputData, tsbficEntrustPara;
INSERT INTO sysMenuBase (MenuID, UserSysNo, Mod) VALUES ('M01', 1, '2');
INSERT INTO tsbDecideDtl (tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq, accYear, tsbApplyWordNum, tsbTrustSubsidyName,
    tsbPlanCode, tsbPayeeNo, tsbPayeeName, tsbPayeeKind, tsbOutlayYear, tsbOutlayCode, tsbContractMoney, inspect) VALUES
    (115, 'R1', 1, 'D1', 1, 115, '衛字第001號', '委辦計畫甲', 'P001', 'V01', '受款單位甲', '1', 115, '025101', 1234567, '0'),
    (115, 'R2', 1, 'D1', 1, 115, '衛字第002號', '委託研究乙', 'P002', 'V02', '受款單位乙', '1', 115, '025102', 500000, '0'),
    (115, 'R3', 1, 'D1', 1, 115, '衛字第003號', '委託辦理丙', 'P003', 'V03', '受款單位丙', '1', 115, '025103', 300000, '0'),
    (115, 'RI', 1, 'D1', 1, 115, '衛字第004號', '就地審計丁', 'P004', 'V04', '受款單位丁', '1', 115, '025101', 200000, '1'),
    (115, 'S', 1, 'D1', 1, 115, '衛字第005號', '委辦計畫戊', 'P005', 'V05', '受款單位戊', '1', 115, '025101', 100000, '0'),
    (115, 'D', 1, 'D1', 1, 115, '衛字第006號', '委辦計畫己', 'P006', 'V06', '受款單位己', '1', 115, '025101', 100000, '0');
INSERT INTO tsbRptInputData (tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq, tsbStartDate, tsbEndDate) VALUES
    (115, 'R1', 1, 'D1', 1, '2026-03-01', '2026-11-30');
INSERT INTO tsbficEntrustPara (tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq, EntrustSelectMode, SelectProcessMode, isUnContractMoney) VALUES
    (115, 'D', 1, 'D1', 1, '2', '1', '0');
