/*
 * Serializable row classes whose property names match table columns. BaseDAO.query fills them by
 * matching column names to property names without regard to case. tsbficEntrustParaDAO.Save builds
 * its INSERT and UPDATE column lists from tsbficEntrustPara's properties, so adding, renaming or
 * removing a property here changes the SQL that Save sends. The five properties from tsbYear to
 * tsbDecideSeq form the key that every lookup by KeyWhere filters on.
 */
using System;

namespace DBModel
{
    /// <summary>
    /// Save inserts and updates every public property here, audit fields included, so each property
    /// needs a matching column in tsbficEntrustPara or every save fails.
    /// </summary>
    [Serializable]
    public class tsbficEntrustPara
    {
        /// <summary>
        /// The key parts are non-nullable, so a NULL column leaves them at 0, because query skips
        /// NULL columns.
        /// </summary>
        public short tsbYear { get; set; }
        public string tsbApplyNo { get; set; }
        public short tsbApplySeq { get; set; }
        public string tsbDecideNo { get; set; }
        public short tsbDecideSeq { get; set; }
        public string tsbPayeeNo { get; set; }
        public string tsbPayeeName { get; set; }
        public string tsbPayeeKind { get; set; }
        public string inspect { get; set; }
        public string EntrustSelectMode { get; set; }
        public string DirectEntrustCause { get; set; }
        public string EntrustOtherCause { get; set; }
        public string SelectProcessMode { get; set; }
        /// <summary>
        /// Nullable money and date properties stay null for NULL columns, and Save writes them back
        /// as SQL NULL through BaseDAO's DBNull replacement.
        /// </summary>
        public int? ContractMoney { get; set; }
        public string isUnContractMoney { get; set; }
        public string UnContractCause { get; set; }
        public DateTime? ContractDate { get; set; }
        public string OverContractDateCause { get; set; }
        public DateTime? ContractBDate { get; set; }
        public string OverBDateCause { get; set; }
        public DateTime? ContractEDate { get; set; }
        public string OverFinishDateCause { get; set; }
        public string isGov { get; set; }
        public string isGovCause { get; set; }
        public string isAuth { get; set; }
        public string isReport { get; set; }
        public string isReportCause { get; set; }
        public string isJudge { get; set; }
        public string isJudgeCause { get; set; }
        public string isProc { get; set; }
        public string isProcCause { get; set; }
        public string isCheckMemo { get; set; }
        public string ExpenseDocKind { get; set; }
        public string ExpenseDocCancelMode { get; set; }
        public string tsbOrganApprovedNo { get; set; }
        public string isClose { get; set; }
        public DateTime? CloseDate { get; set; }
        public string unfinishMemo { get; set; }
        public int? unfinishMoney { get; set; }
        public string isBenefitFlag { get; set; }
        public string isReachBenefit { get; set; }
        public string isMutiPlan { get; set; }
        public string isFinishMutiPlan { get; set; }
        public string MutiPlanMode { get; set; }
        public string unfinishCause { get; set; }
        public string ExcuteEffects { get; set; }
        public string isThreeYSamePlan { get; set; }
        public string ContinuteCause { get; set; }
        public int? LastYSubMoney { get; set; }
        public int? BeforeLastYSubMoney { get; set; }
        public string isPayAbroadExpenses { get; set; }
        public string isAbroadExcutePlan { get; set; }
        public string NoExcutePlanCause { get; set; }
        public string isAbroadReport { get; set; }
        public string NoAbroadReportCause { get; set; }
        public int? AbroadMoney { get; set; }
        /// <summary>
        /// The pass and audit fields are plain properties, so Save's UPDATE rewrites them with
        /// whatever the object holds, like any other field.
        /// </summary>
        public string tsbPassFlag { get; set; }
        public DateTime? tsbPassDTime { get; set; }
        public string tsbPassUser { get; set; }
        public DateTime? tsbCreateDTime { get; set; }
        public string tsbCreateUser { get; set; }
        public DateTime? tsbModifyDTime { get; set; }
        public string tsbModifyUser { get; set; }
    }

    /// <summary>
    /// Read by tsbDecideDtlDAO.getData with the same five-part key; getView reads other columns of
    /// the same table into its own view class.
    /// </summary>
    [Serializable]
    public class tsbDecideDtl
    {
        public short tsbYear { get; set; }
        public string tsbApplyNo { get; set; }
        public short tsbApplySeq { get; set; }
        public string tsbDecideNo { get; set; }
        public short tsbDecideSeq { get; set; }
        public string tsbPayeeNo { get; set; }
        public string tsbPayeeName { get; set; }
        public string tsbPayeeKind { get; set; }
        public short tsbOutlayYear { get; set; }
        public string tsbOutlayCode { get; set; }
        public int? tsbContractMoney { get; set; }
        public string inspect { get; set; }
    }

    /// <summary>
    /// Only these two dates are mapped from a tsbRptInputData row; query ignores any other column
    /// because no property matches it.
    /// </summary>
    [Serializable]
    public class tsbRptInputData
    {
        public DateTime? tsbStartDate { get; set; }
        public DateTime? tsbEndDate { get; set; }
    }
}
