namespace tsbficEntrustParaT.Web.FrmtsbficEntrustParaT_tsbficEntrustPara
{
    public partial class Modify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtoulaycode;
        protected global::System.Web.UI.WebControls.FormView FormView1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl editDiv;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbEntrustSelectMode;
        protected global::System.Web.UI.WebControls.DropDownList ddlDirectEntrustCause;
        protected global::System.Web.UI.WebControls.TextBox txtEntrustOtherCause;
        protected global::System.Web.UI.WebControls.DropDownList ddlSelectProcessMode;
        protected global::System.Web.UI.WebControls.TextBox txtContractMoney;
        protected global::System.Web.UI.WebControls.CheckBox chkisUnContractMoney;
        protected global::System.Web.UI.WebControls.TextBox txtUnContractCause;
        protected global::System.Web.UI.WebControls.TextBox txtContractDate;
        protected global::System.Web.UI.WebControls.TextBox txtOverContractDateCause;
        protected global::System.Web.UI.WebControls.TextBox txtContractBDate;
        protected global::System.Web.UI.WebControls.TextBox txtOverBDateCause;
        protected global::System.Web.UI.WebControls.TextBox txtContractEDate;
        protected global::System.Web.UI.WebControls.TextBox txtOverFinishDateCause;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisGov;
        protected global::System.Web.UI.WebControls.TextBox txtisGovCause;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisAuth;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisReport;
        protected global::System.Web.UI.WebControls.TextBox txtisReportCause;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisJudge;
        protected global::System.Web.UI.WebControls.TextBox txtisJudgeCause;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisProc;
        protected global::System.Web.UI.WebControls.TextBox txtisProcCause;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisCheck;
        protected global::Sys.FileUploadManager.ServerControl.FileUploadManagerX FileUploadManagerX1;
        protected global::Sys.FileUploadManager.ServerControl.FileUploadedList FileUploadedList1;
        protected global::System.Web.UI.WebControls.TextBox txtisCheckMemo;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbExpenseDocKind;
        protected global::System.Web.UI.WebControls.TextBox txttsbOrganApprovedNo;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbExpenseDocCancelMode;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisClose;
        protected global::System.Web.UI.WebControls.TextBox txtCloseDate;
        protected global::System.Web.UI.WebControls.TextBox txtunfinishMemo;
        protected global::System.Web.UI.WebControls.TextBox txtunfinishMoney;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisBenefitFlag;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisReachBenefit;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisMutiPlan;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisFinishMutiPlan;
        protected global::System.Web.UI.WebControls.TextBox txtunfinishCause;
        protected global::System.Web.UI.WebControls.TextBox txtExcuteEffects;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisThreeYSamePlan;
        protected global::System.Web.UI.WebControls.TextBox txtContinuteCause;
        protected global::System.Web.UI.WebControls.TextBox txtLastYSubMoney;
        protected global::System.Web.UI.WebControls.TextBox txtBeforeLastYSubMoney;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisPayAbroadExpenses;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisAbroadExcutePlan;
        protected global::System.Web.UI.WebControls.TextBox txtNoExcutePlanCause;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbisAbroadReport;
        protected global::System.Web.UI.WebControls.TextBox txtNoAbroadReportCause;
        protected global::System.Web.UI.WebControls.TextBox txtAbroadMoney;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnClose;
    }
}
