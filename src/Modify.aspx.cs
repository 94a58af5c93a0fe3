/*
 * Shows and saves one entrust-parameter record tied to a decision detail, identified by a
 * five-part key (year, apply number and sequence, decide number and sequence). Page_Load checks
 * menu permission and restores the key and page settings. Page_PreRender, on the first request
 * only, loads the saved record, the source decision detail and report dates, caches them in
 * ViewState and fills the form. btnSave_Click re-reads some text fields from the raw post and runs
 * an ordered chain of validation rules that stops at the first failure with an alert; it then
 * calls DataEdit inside a TransactionScope to update or create the record, while btnDel_Click
 * deletes the record for the same key. The save path depends on the ViewState entries written in
 * Page_PreRender.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using System.Web.UI.WebControls;
using Core.BaseForm;
using MyLibrary;
using MyLibrary.Plugin;
using ShareTable.DAO;
using tsbficEntrustParaT.Web.ViewModels.FrmtsbficEntrustParaT_tsbficEntrustPara;
using DBModel;
using ShareFunc;
using ToolsFun;
namespace tsbficEntrustParaT.Web.FrmtsbficEntrustParaT_tsbficEntrustPara
{
    public partial class Modify : basePage
    {
        /// <summary>
        /// Five-part key of the record being edited, kept in ViewState so it survives postbacks.
        /// Objects stored in ViewState must be serializable. Returns null until Page_Load assigns
        /// it.
        /// </summary>
        public tsbficEntrustParaDAO.tsbficEntrustParaView Keys
        {
            get { return ViewState["Keys"] != null ? ViewState["Keys"] as tsbficEntrustParaDAO.tsbficEntrustParaView : null; }
            set { ViewState["Keys"] = value; }
        }

        /// <summary>
        /// Page settings are looked up once and then carried in ViewState, so later postbacks skip
        /// the lookup in Page_Load.
        /// </summary>
        public ModifyPageSettingViewModel PageSetting
        {
            get { return ViewState["PageSetting"] != null ? ViewState["PageSetting"] as ModifyPageSettingViewModel : null; }
            set { ViewState["PageSetting"] = value; }
        }

        #region Init、Preload
        /// <summary>
        /// Runs on every request, postbacks included, so the menu permission check is repeated
        /// before any event handler executes.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string menuid = Request.QueryString["MenuID"];
            // The user number comes from session, and together with the menu ID it decides the Mod
            // value checked below.
            short userid = DBConver.ToShort(Session["default_UserSysNo"]);

            using (var sysDB = new sysMenuBaseDAO())
            {
                this.Mod = sysDB.checkMenu(menuid, userid);
            }

            // An empty or whitespace Mod means no access. After the message, Response.End stops
            // the request, so nothing below runs for such a user.
            if (string.IsNullOrWhiteSpace(this.Mod))
            {
                WebMsgFun.Show("您沒有權限進入此單元。");
                this.Response.End();
            }
            // Guarantees a non-null Keys on every request, so the key fields read later come from
            // an object. On postbacks the ViewState copy is kept unchanged.
            Keys = Keys ?? new tsbficEntrustParaDAO.tsbficEntrustParaView();
            if (!IsPostBack)
            {
                // Only the first request reads the key from the query string; postbacks rely on
                // the copy already held in ViewState.
                var keysData = QueryString.GetValue("Keys");
                if (!string.IsNullOrEmpty(keysData))
                    Keys = keysData.GetDeserializeData<tsbficEntrustParaDAO.tsbficEntrustParaView>();
            }

            if (PageSetting == null) 
            {
                // The compiled page class derives from this code-behind class, so BaseType.Name
                // gives the code-behind class name, which serves as the settings key.
                PageSetting =
                    MyLibrary.WebPage.GetPageSettingsByModel<ModifyPageSettingViewModel>(this.GetType().BaseType.Name);
            }
        }

        /// <summary>
        /// Fills the form only on the first request. On postbacks the controls keep their posted
        /// values, and reloading here would overwrite what the user entered.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Keys != null)
                {
                    tsbficEntrustParaDAO.tsbficEntrustParaView tsbSourceView;
                    DBModel.tsbDecideDtl tsbSourceData;
                    DBModel.tsbficEntrustPara dbModel;

                    // The three lookups below share one BaseDAO instance and use the same five key
                    // parts from Keys.
                    using (BaseDAO baseDao = BaseDAO.CreateDao())
                    {
                        // This is the saved entrust-parameter row for the key. It may be absent
                        // when nothing has been saved yet, a case that both the dbModel null check
                        // and DataEdit handle. btnSave_Click reads the cached copy.
                        ViewState["tsbView"] = new tsbficEntrustParaDAO(baseDao).getData(Keys.tsbYear,
                                                                                         Keys.tsbApplyNo,
                                                                                         Keys.tsbApplySeq,
                                                                                         Keys.tsbDecideNo,
                                                                                         Keys.tsbDecideSeq);
                        // The view object with display fields is bound to FormView1 below and also
                        // kept in ViewState with the other two entries.
                        ViewState["tsbSourceView"] = new tsbficEntrustParaDAO(baseDao).getView(Keys.tsbYear,
                                                                                               Keys.tsbApplyNo,
                                                                                               Keys.tsbApplySeq,
                                                                                               Keys.tsbDecideNo,
                                                                                               Keys.tsbDecideSeq);
                        // Decision detail row. btnSave_Click reads its outlay code, outlay year
                        // and inspect flag from this cache, and DataEdit copies its key and payee
                        // fields into a new row.
                        ViewState["tsbSourceData"] = new tsbDecideDtlDAO(baseDao).getData(Keys.tsbYear,
                                                                                               Keys.tsbApplyNo,
                                                                                               Keys.tsbApplySeq,
                                                                                               Keys.tsbDecideNo,
                                                                                               Keys.tsbDecideSeq);

                        tsbSourceView = (tsbficEntrustParaDAO.tsbficEntrustParaView)ViewState["tsbSourceView"];
                        tsbSourceData = (DBModel.tsbDecideDtl)ViewState["tsbSourceData"];
                        // A FormView binds to an enumerable source, so the single view object is
                        // wrapped in a one-item list.
                        FormView1.DataSource = new List<tsbficEntrustParaDAO.tsbficEntrustParaView>() { tsbSourceView };
                        FormView1.DataBind();

                        //開始日期、結束日期
                        var rptInputData = new tsbRptInputDataDAO(baseDao).getData(Keys.tsbYear,
                                                                                       Keys.tsbApplyNo,
                                                                                       Keys.tsbApplySeq,
                                                                                       Keys.tsbDecideNo,
                                                                                       Keys.tsbDecideSeq);
                        // Report input dates prefill the contract begin and end boxes. When a
                        // saved row exists, its ContractBDate and ContractEDate overwrite these
                        // values further down.
                        if (rptInputData != null)
                        {
                            txtContractBDate.Text = DBConver.ToRocDate(rptInputData.tsbStartDate);
                            txtContractEDate.Text = DBConver.ToRocDate(rptInputData.tsbEndDate);

                        }

                    }

                    txtoulaycode.Text = tsbSourceData.tsbOutlayCode;
                    //用途別勾選
                    if (tsbSourceData.tsbOutlayCode == "025103")
                    {
                        // Presets the four lists to the values the rdbisAuth "3" rule in
                        // btnSave_Click demands: report "2", judge "2", process "4". That also
                        // satisfies the 025103 rule there. When a saved row exists, its values
                        // assigned below replace these presets.
                        rdbisAuth.SelectedValue = "3";
                        rdbisReport.SelectedValue = "2";
                        rdbisJudge.SelectedValue = "2";
                        rdbisProc.SelectedValue = "4";
                    }

                    txtContractMoney.Text = DBConver.ToMoney(tsbSourceData.tsbContractMoney);

					// dbModel is the cached tsbView row. When it is null, only the presets and
					// report dates above reach the form.
					dbModel = (DBModel.tsbficEntrustPara)ViewState["tsbView"];
                    if (dbModel != null)
                    {
                        rdbEntrustSelectMode.SelectedValue = dbModel.EntrustSelectMode;
                        ddlDirectEntrustCause.SelectedValue = dbModel.DirectEntrustCause;
                        // The other-cause text is shown only for cause "4", which matches DataEdit
                        // storing it only in that case.
                        if ("4".Equals(dbModel.DirectEntrustCause))
                            txtEntrustOtherCause.Text = dbModel.EntrustOtherCause;
                            
                        ddlSelectProcessMode.SelectedValue = dbModel.SelectProcessMode;

                        // Only the stored string "0" leaves the box unchecked; "1", null or any
                        // other value checks it.
                        chkisUnContractMoney.Checked = (
                                    dbModel.isUnContractMoney == "0" ? false : true);
                        txtUnContractCause.Text = dbModel.UnContractCause;
                        txtContractDate.Text = DBConver.ToRocDate(dbModel.ContractDate);
                        txtOverContractDateCause.Text = dbModel.OverContractDateCause;
                        txtContractBDate.Text = DBConver.ToRocDate(dbModel.ContractBDate);
                        txtOverBDateCause.Text = dbModel.OverBDateCause;
                        txtContractEDate.Text = DBConver.ToRocDate(dbModel.ContractEDate);
                        txtOverFinishDateCause.Text = dbModel.OverFinishDateCause;
                        rdbisGov.SelectedValue = dbModel.isGov;
                        txtisGovCause.Text = dbModel.isGovCause;
                        rdbisAuth.SelectedValue = dbModel.isAuth;
                        rdbisReport.SelectedValue = dbModel.isReport;
                        txtisReportCause.Text = dbModel.isReportCause;
                        rdbisJudge.SelectedValue = dbModel.isJudge;
                        txtisJudgeCause.Text = dbModel.isJudgeCause;
                        rdbisProc.SelectedValue = dbModel.isProc;
                        txtisProcCause.Text = dbModel.isProcCause;
                        txtisCheckMemo.Text = dbModel.isCheckMemo;

                        rdbExpenseDocKind.SelectedValue = dbModel.ExpenseDocKind;
                        rdbExpenseDocCancelMode.SelectedValue = dbModel.ExpenseDocCancelMode;

                        txttsbOrganApprovedNo.Text = dbModel.tsbOrganApprovedNo;

                        rdbisClose.SelectedValue = dbModel.isClose;
                        txtCloseDate.Text = DBConver.ToRocDate(dbModel.CloseDate);
                        txtunfinishMemo.Text = dbModel.unfinishMemo;
                        txtunfinishMoney.Text = DBConver.ToMoney(dbModel.unfinishMoney);

                        rdbisBenefitFlag.SelectedValue = dbModel.isBenefitFlag;
                        rdbisReachBenefit.SelectedValue = dbModel.isReachBenefit;
                        rdbisMutiPlan.SelectedValue = dbModel.isMutiPlan;

                        // Reverses the mapping in DataEdit. isFinishMutiPlan "1" selects option 1;
                        // otherwise MutiPlanMode "1" selects option 2 and "0" selects option 3.
                        // Any other MutiPlanMode leaves the list as it was.
                        if (dbModel.isFinishMutiPlan == "1")
                            rdbisFinishMutiPlan.SelectedValue = "1";
                        else
                        {
                            if (dbModel.MutiPlanMode == "1")
                                rdbisFinishMutiPlan.SelectedValue = "2";
                            else if (dbModel.MutiPlanMode == "0")
                                rdbisFinishMutiPlan.SelectedValue = "3";
                        }

                        txtunfinishCause.Text = dbModel.unfinishCause;
                        txtExcuteEffects.Text = dbModel.ExcuteEffects;

                        // The pass-flag checkbox sits inside the FormView template, so it has no
                        // designer field and is found by ID after DataBind.
                        CheckBox chktsbPassFlag = (CheckBox)FormView1.FindControl("chktsbPassFlag");
                        chktsbPassFlag.Checked = (dbModel.tsbPassFlag == "1") ?
                                                            true : false;

                        rdbisThreeYSamePlan.SelectedValue = dbModel.isThreeYSamePlan;
                        txtContinuteCause.Text = dbModel.ContinuteCause;
                        txtLastYSubMoney.Text = DBConver.ToMoney(dbModel.LastYSubMoney);
                        txtBeforeLastYSubMoney.Text = DBConver.ToMoney(dbModel.BeforeLastYSubMoney);

                        rdbisPayAbroadExpenses.SelectedValue = dbModel.isPayAbroadExpenses;
                        rdbisAbroadExcutePlan.SelectedValue = dbModel.isAbroadExcutePlan;
                        rdbisAbroadReport.SelectedValue = dbModel.isAbroadReport;
                        txtAbroadMoney.Text = DBConver.ToMoney(dbModel.AbroadMoney);

                        txtNoExcutePlanCause.Text = dbModel.NoExcutePlanCause;
                        txtNoAbroadReportCause.Text = dbModel.NoAbroadReportCause;
                    }
                }

                // Called after binding, so the FormView template controls exist when the helpers
                // search for them by ID.
                SetControlsEnable();
                SetControlsVisible();
            }

        }

        /// <summary>
        /// Locks the key and display fields against editing. Only a Mod query value of "2" leaves
        /// the pass-flag checkbox editable. This Mod is read from the query string, not from the
        /// Mod field set in Page_Load.
        /// </summary>
        private void SetControlsEnable()
        {
            string mod = Request.QueryString["Mod"];

            if (mod != "2")
                MyLibrary.WebControlExt.SetControlsEnable(this.FormView1, "chktsbPassFlag", false);

            // Contract money comes from the decision detail and stays read-only, but DataEdit
            // still reads this box when saving.
            txtContractMoney.Enabled = false;
            MyLibrary.WebControlExt.SetControlsEnable(this.FormView1, "txtaccYear", false);
            MyLibrary.WebControlExt.SetControlsEnable(this.FormView1, "txttsbYear", false);
            MyLibrary.WebControlExt.SetControlsEnable(this.FormView1, "txttsbApplyWordNum", false);
            MyLibrary.WebControlExt.SetControlsEnable(this.FormView1, "txttsbDecideSeq", false);
            MyLibrary.WebControlExt.SetControlsEnable(this.FormView1, "txttsbPayeeName", false);
            MyLibrary.WebControlExt.SetControlsEnable(this.FormView1, "txttsbTrustSubsidyName", false);
            MyLibrary.WebControlExt.SetControlsEnable(this.FormView1, "txttsbPlanCode", false);
        }

        /// <summary>
        /// Sets the Save and Delete buttons for three groups of form status. Each check is
        /// independent, and any other status leaves the buttons as the markup defines them.
        /// </summary>
        private void SetControlsVisible()
        {
            if (
                this.FormStatus == PageFormStatus.Modify_wFile
                ||
                this.FormStatus == PageFormStatus.Modify_woFile
                )
            {
                MyLibrary.WebControlExt.SetControlVisible(this.Panel1, "btnSave", true);
                MyLibrary.WebControlExt.SetControlVisible(this.Panel1, "btnDelete", false);
            }

            if (
                this.FormStatus == PageFormStatus.Read_wFile
                )
            {
                // Read_wFile hides both buttons, so the page can only be viewed.
                MyLibrary.WebControlExt.SetControlVisible(this.Panel1, "btnSave", false);
                MyLibrary.WebControlExt.SetControlVisible(this.Panel1, "btnDelete", false);
            }

            if (
                this.FormStatus == PageFormStatus.Add
                )
            {
                // Add status shows Delete and hides Save, the reverse of the two Modify statuses.
                MyLibrary.WebControlExt.SetControlVisible(this.Panel1, "btnSave", false);
                MyLibrary.WebControlExt.SetControlVisible(this.Panel1, "btnDelete", true);
            }
        }
        #endregion
        #region Submit
        /// <summary>
        /// Checks the posted form against a fixed sequence of rules, and the first failing rule
        /// shows one alert and returns. Only after every rule passes does it write through DataEdit
        /// inside a transaction. Returning before Complete lets the TransactionScope dispose
        /// without committing; nothing has been written at that point.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // These cause and memo boxes are overwritten with the raw posted value under each
            // control's ID, so what the browser sent under that name is what gets validated and
            // saved.
            txtOverContractDateCause.Text = Request.Form["txtOverContractDateCause"];
            // The no-contract cause is kept only while the no-contract-money box is checked;
            // otherwise it is cleared here, so both the rules and DataEdit see an empty string.
            if (chkisUnContractMoney.Checked)
                txtUnContractCause.Text = Request.Form["txtUnContractCause"];
            else
                txtUnContractCause.Text = "";
            
            txtOverBDateCause.Text = Request.Form["txtOverBDateCause"];
            txtOverFinishDateCause.Text = Request.Form["txtOverFinishDateCause"];
            txtisGovCause.Text = Request.Form["txtisGovCause"];
            txtisReportCause.Text = Request.Form["txtisReportCause"];
            txtisJudgeCause.Text = Request.Form["txtisJudgeCause"];
            txtisProcCause.Text = Request.Form["txtisProcCause"];
            txtisCheckMemo.Text = Request.Form["txtisCheckMemo"];
            txtunfinishMemo.Text = Request.Form["txtunfinishMemo"];


            // Cached by Page_PreRender on the first request. The outlay code, outlay year and
            // inspect rules below all read it.
            tsbDecideDtl tsbSourceData = (tsbDecideDtl)ViewState["tsbSourceData"];
            using (TransactionScope transactionScope = new TransactionScope())
            {
                try
                {
                    // Entrust selection mode "1" needs a direct-entrust cause, and cause "4" also
                    // needs the free-text other cause.
                    if ("1"==rdbEntrustSelectMode.SelectedValue && ""==ddlDirectEntrustCause.SelectedValue)
					{
                        MyLibrary.JavaScriptExt.Alert("【受委辦單位徵選方式】選『直接委辦』時，需填寫『直接委辦之原因』。");
                        return;
					}
                     
                    if ("1"==rdbEntrustSelectMode.SelectedValue && "4"==ddlDirectEntrustCause.SelectedValue
                        && string.IsNullOrWhiteSpace(txtEntrustOtherCause.Text))
                    {
                        MyLibrary.JavaScriptExt.Alert("【受委辦單位徵選方式】的『直接委辦原因』選『其他規定時』，需填寫『原因』。");
                        return;
                    }
                    // With selection mode "2", the save continues only when the selected process
                    // mode is "1"; any other value, blank included, raises the alert.
                    if ("2" == rdbEntrustSelectMode.SelectedValue && ddlSelectProcessMode.SelectedValue!="1")
                    {
                        MyLibrary.JavaScriptExt.Alert("【受委辦單位徵選方式】選『公開徵選』時，需填寫『徵選辦理方式』。");
                        return;
                    }

                    // When the no-contract-money box is checked, a cause is required and a
                    // contract date is forbidden, so ContractDate below stays null in that case.
                    if (chkisUnContractMoney.Checked)
                    {
                        if (string.IsNullOrWhiteSpace(txtUnContractCause.Text)) {
                            MyLibrary.JavaScriptExt.Alert("【無合約金額】欄位若打勾，需填寫『無簽約原因』。");
                            return;
                        }
                        if (!string.IsNullOrWhiteSpace(txtContractDate.Text))
                        {
                            MyLibrary.JavaScriptExt.Alert("【無合約金額】欄位若打勾，不可填寫『簽約日期』。");
                            return;
                        }
                        
                    }

                    // Parsed only when text is present. A blank box leaves ContractDate null, and
                    // the rules below treat that as having no contract date.
                    DateTime? ContractDate = null;

					//2014-8-5 未打勾，需填『簽約日期』
					if (!string.IsNullOrWhiteSpace(this.txtContractDate.Text))
						ContractDate = this.txtContractDate.Text.ToDate();

                    {

                        // With the box unchecked, a contract date is required, and the June 30
                        // cause must be filled exactly when the date is after June 30 of DefYear.
                        // A date equal to June 30 fails neither comparison, so the cause is then
                        // optional.
                        if (!chkisUnContractMoney.Checked) {
                            if (ContractDate == null) {
                                MyLibrary.JavaScriptExt.Alert("【無合約金額】欄位若不打勾，需填寫『簽約日期』。");
                                return;
                            }

                            if (ContractDate > DBConver.ToDate(DefYear.ToString() + "/06/30") && string.IsNullOrWhiteSpace(txtOverContractDateCause.Text)) {
                                MyLibrary.JavaScriptExt.Alert("『合約日期』欄位若超過當年度 6/30 者，需填寫『未能於 6/30 前簽約之原因』。");
                                return;
                            }

                            if (ContractDate < DBConver.ToDate(DefYear.ToString() + "/06/30") && !string.IsNullOrWhiteSpace(txtOverContractDateCause.Text)) {
                                MyLibrary.JavaScriptExt.Alert("『合約日期』欄位若未超過當年度 6/30 者，不可填寫『未能於 6/30 前簽約之原因』。");
                                return;
                            }
                        }

                        // The planned completion date is always required. CheckValue shows its own
                        // message when the check fails, so this line only returns.
                        if (!DataFunc.CheckValue(txtContractBDate.Text, "『完成時間(預定)』", "required", ""))
                            return;

                        // When ContractDate is null, comparing the nullable dates yields false, so
                        // this check is skipped for rows without a contract date.
                        if (DBConver.ToDate(txtContractBDate.Text) < ContractDate) {
                            MyLibrary.JavaScriptExt.Alert("『完成時間(預定)』欄位不可小於『簽約日期』。");
                            return;
                        }

                        // Adding 1911 turns the ROC-era outlay year into a Gregorian year. For
                        // example, outlay year 103 gives 2014, so a planned date in 2013 is
                        // rejected.
                        if ((DBConver.ToDate(txtContractBDate.Text)).Value.Year < (1911 + tsbSourceData.tsbOutlayYear)) {
                            MyLibrary.JavaScriptExt.Alert("『完成時間(預定)』欄位的年度不可小於預算年度。");
                            return;
                        }
                        // If the planned date is after DefYear's year end, the overrun cause is
                        // required and the actual completion date must stay blank. Otherwise, when
                        // an actual date is given, the overrun cause must be blank.
                        if ((DBConver.ToDate(txtContractBDate.Text)) > (DBConver.ToYearEndDay(DefYear))) {
                            if (string.IsNullOrWhiteSpace(txtOverFinishDateCause.Text)) {
                                MyLibrary.JavaScriptExt.Alert("『完成時間(預定)』欄位若超過當年度 12/31 者，需填寫『未能於 12/31 前簽約之原因』。");
                                return;
                            }
                            if (!string.IsNullOrWhiteSpace(txtContractEDate.Text)) {
                                MyLibrary.JavaScriptExt.Alert("『完成時間(預定)』欄位若超過當年度 12/31 者，不可填寫『完成時間/實際』。");
                                return;
                            }
                        }
                        else if (!string.IsNullOrWhiteSpace(txtContractEDate.Text)) {
                            if (!string.IsNullOrWhiteSpace(txtOverFinishDateCause.Text)) {
                                MyLibrary.JavaScriptExt.Alert("『完成時間(預定)』欄位若未超過當年度 12/31 者，不可填寫『未能於 12/31 前簽約之原因』。");
                                return;
                            }
                        }

                        // An actual date may not precede the contract date or the outlay year. The
                        // not-as-contracted cause is required when the actual date is later than
                        // the planned one and forbidden when it is earlier; equal dates allow
                        // either.
                        if (!string.IsNullOrWhiteSpace(txtContractEDate.Text)) {

                            if (DBConver.ToDate(txtContractEDate.Text) < ContractDate) {
                                MyLibrary.JavaScriptExt.Alert("『完成時間(實際)』欄位不可小於『簽約日期』。");
                                return;
                            }

                            if ((DBConver.ToDate(txtContractEDate.Text)).Value.Year < (1911 + tsbSourceData.tsbOutlayYear)) {
                                MyLibrary.JavaScriptExt.Alert("『完成時間(實際)』欄位的年度不可小於預算年度。");
                                return;
                            }
                            if ((DBConver.ToDate(txtContractEDate.Text) > (DBConver.ToDate(txtContractBDate.Text))) && string.IsNullOrWhiteSpace(txtOverBDateCause.Text)) {
                                MyLibrary.JavaScriptExt.Alert("『完成時間(實際)』大於『完成時間(預定)』時，需填寫『未依約完成之原因』。");
                                return;
                            }

                            if ((DBConver.ToDate(txtContractEDate.Text) < (DBConver.ToDate(txtContractBDate.Text))) && !string.IsNullOrWhiteSpace(txtOverBDateCause.Text)) {
                                MyLibrary.JavaScriptExt.Alert("『完成時間(實際)』小於『完成時間(預定)』時，不可填寫『未依約完成之原因』。");
                                return;
                            }
                        }
                        else {
                            // A blank actual completion date always needs the overrun cause,
                            // whatever the planned date is.
                            if (string.IsNullOrWhiteSpace(txtOverFinishDateCause.Text)) {
                                MyLibrary.JavaScriptExt.Alert("『完成時間(實際)』欄位若為空白時，需填寫『未能於 12/31 前簽約之原因』。");
                                return;
                            }

                        }
                    }

                    // Procurement answer "0" requires a cause and "1" forbids one; any other
                    // selection skips both checks.
                    if ((rdbisGov.SelectedValue == "0") && (string.IsNullOrWhiteSpace(txtisGovCause.Text))) {
                        MyLibrary.JavaScriptExt.Alert("【是否按政府採購法辦理】欄位選『否』時，需填寫原因。");
                        return;
                    }

                    if ((rdbisGov.SelectedValue == "1") && (!string.IsNullOrWhiteSpace(txtisGovCause.Text))) {
                        MyLibrary.JavaScriptExt.Alert("【是否按政府採購法辦理】欄位選『是』時，不可填寫原因。");
                        return;
                    }

                    // Expense document kind "2" together with procurement "0" requires the
                    // approval number. DataEdit keeps that number only for this same combination
                    // and blanks it otherwise.
                    if (("2" == rdbExpenseDocKind.SelectedValue) && ("0" == rdbisGov.SelectedValue) && (string.IsNullOrWhiteSpace(txttsbOrganApprovedNo.Text))) {
                        MyLibrary.JavaScriptExt.Alert("【是否按政府採購法辦理】欄位選『無』時加上【支出憑證之種類】選『領據』時，應填寫『委託機關核准文號』。");
                        return;
                    }
                    if ((rdbisReport.SelectedValue == "0") && (string.IsNullOrWhiteSpace(txtisReportCause.Text))) {
                        MyLibrary.JavaScriptExt.Alert("【有無報告】欄位若點選『無』，需填寫原因。");
                        return;
                    }

                    if ((rdbisJudge.SelectedValue == "0") && (string.IsNullOrWhiteSpace(txtisJudgeCause.Text))) {
                        MyLibrary.JavaScriptExt.Alert("【有無評審】欄位若點選『無』，需填寫原因。");
                        return;
                    }

                    // Process options "1" and "3" need a cause, and DataEdit stores the cause only
                    // for these two values.
                    if (((rdbisProc.SelectedValue == "1") || (rdbisProc.SelectedValue == "3")) && (string.IsNullOrWhiteSpace(txtisProcCause.Text))) {
                        MyLibrary.JavaScriptExt.Alert("【委託事項(報告)處理】欄位若點選『存參』或『其他』，需填寫原因。");
                        return;
                    }

                    // With authorization type "3", report and judge must be "2" and process must
                    // be "4", the same values Page_PreRender presets for outlay code 025103.
                    if (rdbisAuth.SelectedValue == "3")//其他委辦
                    {
                        if ((rdbisReport.SelectedValue != "2" || rdbisJudge.SelectedValue != "2") || (rdbisProc.SelectedValue != "4")) {
                            MyLibrary.JavaScriptExt.Alert("【委託辦理事項類別】欄位若點選『其他委託事項』，則【有無報告、有無評審、委託事項(報告)處理】三項需點選『無需填寫』。");
                            return;
                        }
                    }

                    if (tsbSourceData.tsbOutlayCode == "025103")//用途別【025103委託辦理】的話，委託辦理事項類別只可勾選『其他委託事項』
                    {
                        if (rdbisAuth.SelectedValue != "3") {
                            MyLibrary.JavaScriptExt.Alert("【委託辦理事項類別】欄位若用途別為『025103 委託辦理』時，只可勾選『其他委託事項』。");
                            return;
                        }
                    }

                    // Outlay code 025102 excludes type "3". The next block also rejects a blank
                    // type and the "2" or "4" options for report, judge and process, while still
                    // requiring causes for "0", "1" or "3".
                    if (tsbSourceData.tsbOutlayCode == "025102") {
                        if (rdbisAuth.SelectedValue == "3") {
                            MyLibrary.JavaScriptExt.Alert("【委託辦理事項類別】欄位若用途別為『025102 委託研究』時，只可『行政及政策類、科學及技術類』二選一。");
                            return;
                        }
                    }

                    if (tsbSourceData.tsbOutlayCode == "025102")//用途別【025102委託研究】的話，有無報告為『無』時，需填寫原因。
                    {
                        if (rdbisAuth.SelectedValue == "") {
                            MyLibrary.JavaScriptExt.Alert("若用途別為『025102 委託研究』時『委託辦理事項類別』欄位必須勾選 行政及政策 或 科學及技術類。");
                            return;
                        }
                        if (rdbisReport.SelectedValue == "0") {
                            if ((string.IsNullOrWhiteSpace(txtisReportCause.Text))) {
                                MyLibrary.JavaScriptExt.Alert("【有無報告】欄位選『無』時，需填寫原因。");
                                return;
                            }
                        }
                        if (rdbisReport.SelectedValue == "2") {
                            MyLibrary.JavaScriptExt.Alert("若用途別為『025102 委託研究』時，【有無報告】欄位不可勾選無需填寫。");
                            return;
                        }

                        if (rdbisJudge.SelectedValue == "0") {
                            if ((string.IsNullOrWhiteSpace(txtisJudgeCause.Text))) {
                                MyLibrary.JavaScriptExt.Alert("【有無評審】欄位選『無』時，需填寫原因。");
                                return;
                            }
                        }
                        if (rdbisJudge.SelectedValue == "2") {
                            MyLibrary.JavaScriptExt.Alert("若用途別為『025102 委託研究』時，【有無評審】欄位不可勾選無需填寫。");
                            return;
                        }

                        if (rdbisProc.SelectedValue == "1" | rdbisProc.SelectedValue == "3") {
                            if ((string.IsNullOrWhiteSpace(txtisProcCause.Text))) {
                                MyLibrary.JavaScriptExt.Alert("【委託事項(報告)處理】欄位選『存參』『其他』時，需填寫原因。");
                                return;
                            }
                        }

                        if (rdbisProc.SelectedValue == "4") {
                            MyLibrary.JavaScriptExt.Alert("若用途別為『025102 委託研究』時，【委託事項(報告)處理】欄位不可勾選無需填寫。");
                            return;
                        }
                    }

					// The decision detail's inspect flag governs the cancel mode. Flag "1"
					// requires mode "1", while any other flag value, null included, forbids mode
					// "1".
					if ("1".Equals(tsbSourceData.inspect))
					{
						if (this.rdbExpenseDocCancelMode.SelectedValue != "1")
						{
							MyLibrary.JavaScriptExt.Alert("【核定就地審計】有勾選，則【支出憑證核銷方式】一定要選「經本署同意憑證由受委辦單位留存」。");
							return ;
						}
					}
					else
					{
						if (this.rdbExpenseDocCancelMode.SelectedValue == "1")
						{
							MyLibrary.JavaScriptExt.Alert("【核定就地審計】未勾選，則【支出憑證核銷方式】不能選「經本署同意憑證由受委辦單位留存」。");
							return ;
						}
					}

					//計畫結案與否
					if (rdbisClose.SelectedValue == "1")
					{//結案
						// Closed ("1") forbids an unfinished memo and requires a close date and an
						// actual completion date. The close year may not precede the outlay year,
						// and the close date may not be earlier than the actual date; equal dates
						// pass.
						if (string.IsNullOrWhiteSpace(txtunfinishMemo.Text) == false) {
							MyLibrary.JavaScriptExt.Alert("【計畫結案與否】欄位選『是』時，不可填寫未完成原因。");
							return;
						}
						if (string.IsNullOrWhiteSpace(txtCloseDate.Text)) {
							MyLibrary.JavaScriptExt.Alert("【計畫結案與否】欄位選『是』時，需填寫結案日期。");
							return;
						}

						if (string.IsNullOrWhiteSpace(txtContractEDate.Text)) {
							MyLibrary.JavaScriptExt.Alert("【計畫結案與否】欄位選『是』時，需填寫『完成時間(實際)』。");
							return;
						}

						if (DBConver.ToDate(txtCloseDate.Text).Value.Year < (1911 + tsbSourceData.tsbOutlayYear)) {
							MyLibrary.JavaScriptExt.Alert("『結案日期』不可小於預算年度。");
							return;
						}

						if (DBConver.ToDate(txtCloseDate.Text) < DBConver.ToDate(txtContractEDate.Text).Value) {
							MyLibrary.JavaScriptExt.Alert("『結案日期』需大於『完成時間(實際)』。");
							return;
						}
					}
					else if (rdbisClose.SelectedValue == "0") {//未結案
						// Not closed ("0") requires a memo and an amount, and the amount must
						// convert to a positive integer, so "0" is rejected. A blank close
						// selection skips both this block and the closed one.
						if (string.IsNullOrWhiteSpace(txtunfinishMemo.Text)) {
							MyLibrary.JavaScriptExt.Alert("【計畫結案與否】欄位選『否』時，需填寫未完成原因。");
							return;
						}
						if (string.IsNullOrWhiteSpace(txtunfinishMoney.Text)) {
							MyLibrary.JavaScriptExt.Alert("【計畫結案與否】欄位選『否』時，需填寫未完成金額。");
							return;
						}
						if (DBConver.ToInt(txtunfinishMoney.Text) <= 0) {
							MyLibrary.JavaScriptExt.Alert("未完成金額不可為零。");
							return;
						}
					}

					//多年期計畫是否如期完成時未完成原因的值檢查
					if (this.rdbisFinishMutiPlan.SelectedValue == "2" && string.IsNullOrWhiteSpace(this.txtunfinishCause.Text))
					{
						MyLibrary.JavaScriptExt.Alert("【原定當年度完成多年期計畫是否如期完成】欄位選『延宕完成』時，需填寫未完成原因。");
						return ;
					}
					// Options "2" and "3" both require the unfinished cause. DataEdit stores that
					// cause for these options only when the multi-year answer is "1".
					if (this.rdbisFinishMutiPlan.SelectedValue == "3" && string.IsNullOrWhiteSpace(this.txtunfinishCause.Text))
					{
						MyLibrary.JavaScriptExt.Alert("【原定當年度完成多年期計畫是否如期完成】欄位選『註銷計畫』時，需填寫未完成原因。");
						return ;
					}

					//連續三年補助同單位的計畫
					if (this.rdbisThreeYSamePlan.SelectedValue == "1")
					{
						// Answer "1" requires the continuation cause and both prior-year amounts,
						// and each amount must convert to a positive integer.
						if (string.IsNullOrWhiteSpace(this.txtContinuteCause.Text))
						{
							MyLibrary.JavaScriptExt.Alert("【是否為連續三年補助同一單位之計畫】欄位選『是』時，需填寫連續補助之原因。");
							return ;
						}
						if (string.IsNullOrWhiteSpace(this.txtLastYSubMoney.Text))
						{
							MyLibrary.JavaScriptExt.Alert("【是否為連續三年補助同一單位之計畫】欄位選『是』時，需填寫上年度補助經費。");
							return ;
						}
						if (DBConver.ToInt(this.txtLastYSubMoney.Text) <= 0)
						{
							MyLibrary.JavaScriptExt.Alert("上年度補助經費金額不可為零。");
							return;
						}
						if (string.IsNullOrWhiteSpace(this.txtBeforeLastYSubMoney.Text))
						{
							MyLibrary.JavaScriptExt.Alert("【是否為連續三年補助同一單位之計畫】欄位選『是』時，需填寫前年度補助經費。");
							return ;
						}
						if (DBConver.ToInt(this.txtBeforeLastYSubMoney.Text) <= 0)
						{
							MyLibrary.JavaScriptExt.Alert("前年度補助經費金額不可為零。");
							return;
						}
					}

					//檢查計畫經費有無支出應出國旅費欄位
					if (this.rdbisPayAbroadExpenses.SelectedValue == "1")
					{
						// With travel expenses "1", both follow-up answers must be chosen, each
						// "0" answer needs its cause, and the travel amount must be a positive
						// integer.
						if (this.rdbisAbroadExcutePlan.SelectedValue == "")
						{
							MyLibrary.JavaScriptExt.Alert("【計畫經費有無支出應出國旅費】欄位選『是』時，需勾選【是否依計畫確實執行】。");
							return;
						}
						if (this.rdbisAbroadExcutePlan.SelectedValue == "0" && string.IsNullOrWhiteSpace(this.txtNoExcutePlanCause.Text))
						{
							MyLibrary.JavaScriptExt.Alert("【是否依計畫確實執行】欄位選『否』時，需填寫原因。");
							return;
						}
						if (this.rdbisAbroadReport.SelectedValue == "")
						{
							MyLibrary.JavaScriptExt.Alert("【計畫經費有無支出應出國旅費】欄位選『是』時，需勾選【是否提交出國報告】。");
							return;
						}
						if (this.rdbisAbroadReport.SelectedValue == "0" && string.IsNullOrWhiteSpace(this.txtNoAbroadReportCause.Text))
						{
							MyLibrary.JavaScriptExt.Alert("【是否提交出國報告】欄位選『否』時，需填寫原因。");
							return;
						}
						if (string.IsNullOrWhiteSpace(this.txtAbroadMoney.Text))
						{
							MyLibrary.JavaScriptExt.Alert("【計畫經費有無支出應出國旅費】欄位選『是』時，需填寫【出國旅費金額】。");
							return;
						}
						if (DBConver.ToInt(this.txtAbroadMoney.Text) <= 0)
						{
							MyLibrary.JavaScriptExt.Alert("出國旅費金額金額不可為零。");
							return;
						}
					}



                    // Only the two Modify statuses write data. For any other status the
                    // transaction still completes and the success script still runs, with nothing
                    // saved here.
                    if (FormStatus == PageFormStatus.Modify_wFile
                        || FormStatus == PageFormStatus.Modify_woFile)
                    {
                        tsbficEntrustPara tmpView = (tsbficEntrustPara)ViewState["tsbView"];
                        
                        // tmpView is null when no row existed at load time, and DataEdit then
                        // builds a new row.
                        DataEdit(tmpView);
                    }

                    // Commits before the success script is registered. An exception before this
                    // point leaves the scope uncommitted, and the catch below reports it.
                    transactionScope.Complete();

                    // After a 50 ms delay the script alerts success, reloads the parent page with
                    // &WIN=0 appended to its URL, and closes the Kendo window that hosts this
                    // page.
                    string js = @"
setTimeout(function(){
    alert('資料更新成功！');
    parent.location.href = parent.location.href+'&WIN=0';
    parent.MyLibraryJs.JqPluginExt.fnKendoWindowClose();
}, 50);
";
                    MyLibrary.JavaScriptExt.RegisterStartupJS(
                            "save", js
                        );
                }
                catch (Exception ex)
                {
                    // Uses the inner exception's message when one exists and the outer message
                    // otherwise, each passed through ToErrorMsg.
                    string errorMsg = "資料儲存發生錯誤！" + Environment.NewLine;
                    if (ex.InnerException != null)
                    {
                        errorMsg += ex.InnerException.Message.ToErrorMsg();
                    }
                    else
                        errorMsg += ex.Message.ToErrorMsg();

                    MyLibrary.JavaScriptExt.Alert(errorMsg);
                }
            }
        }

        /// <summary>
        /// Copies the form into a tsbficEntrustPara row and saves it. The row is re-read by
        /// tmpView's key with this method's own DAO. When tmpView is null or no row is found, a new
        /// row is built from the decision detail's key and payee fields and marked for Add. Fields
        /// whose condition is not met are blanked or zeroed, so values from earlier saves are not
        /// kept.
        /// </summary>
        private void DataEdit(DBModel.tsbficEntrustPara tmpView)
        {
            using (tsbficEntrustParaDAO tmpDAO = new tsbficEntrustParaDAO())
            {
                tsbDecideDtl tsbSourceData = (tsbDecideDtl)ViewState["tsbSourceData"];
                int Add_Mode = 0;

                DBModel.tsbficEntrustPara dbModel = null;
                // The ViewState copy supplies only the key. The row that is changed and saved is
                // the one read here.
                if (tmpView != null)
                    dbModel = tmpDAO.getData(tmpView.tsbYear, tmpView.tsbApplyNo, tmpView.tsbApplySeq, tmpView.tsbDecideNo, tmpView.tsbDecideSeq);

                if (dbModel == null)
                {
                    dbModel = new DBModel.tsbficEntrustPara();

                    dbModel.tsbYear = tsbSourceData.tsbYear;
                    dbModel.tsbApplyNo = tsbSourceData.tsbApplyNo;
                    dbModel.tsbApplySeq = tsbSourceData.tsbApplySeq;
                    dbModel.tsbDecideNo = tsbSourceData.tsbDecideNo;
                    dbModel.tsbDecideSeq = tsbSourceData.tsbDecideSeq;
                    dbModel.tsbPayeeNo = tsbSourceData.tsbPayeeNo;
                    dbModel.tsbPayeeName = tsbSourceData.tsbPayeeName;
                    dbModel.tsbPayeeKind = tsbSourceData.tsbPayeeKind;
                    dbModel.tsbCreateDTime = DateTime.Now;
                    dbModel.tsbCreateUser = UserName;

                    // The inspect flag is copied from the decision detail only when a row is
                    // created; an existing row keeps its stored flag.
                    dbModel.inspect = tsbSourceData.inspect;

                    Add_Mode = 1;

                }

                // The three dependent fields are blanked first. Mode "1" then keeps only the
                // direct cause, plus the other cause for "4", and every other mode keeps only the
                // process mode.
                dbModel.EntrustSelectMode = rdbEntrustSelectMode.SelectedValue;
                dbModel.DirectEntrustCause = "";
                dbModel.SelectProcessMode = "";
                dbModel.EntrustOtherCause = "";
                if ("1" == dbModel.EntrustSelectMode)
                {
                    dbModel.DirectEntrustCause = ddlDirectEntrustCause.SelectedValue;
                    if ("4".Equals(dbModel.DirectEntrustCause))
                        dbModel.EntrustOtherCause = txtEntrustOtherCause.Text;

                }
                else
                {
                    dbModel.SelectProcessMode = ddlSelectProcessMode.SelectedValue;
                }

                // Contract money is read from the read-only box that Page_PreRender filled from
                // the decision detail.
                dbModel.ContractMoney = DBConver.ToInt(txtContractMoney.Text);
                dbModel.isUnContractMoney = (chkisUnContractMoney.Checked==true)?"1":"0";
                dbModel.UnContractCause = txtUnContractCause.Text;
                dbModel.ContractDate = DBConver.ToDate(txtContractDate.Text);
                dbModel.OverContractDateCause = txtOverContractDateCause.Text;
                dbModel.ContractBDate = DBConver.ToDate(txtContractBDate.Text);
                dbModel.OverBDateCause = txtOverBDateCause.Text;
                dbModel.ContractEDate = DBConver.ToDate(txtContractEDate.Text);
                dbModel.OverFinishDateCause = txtOverFinishDateCause.Text;

                dbModel.isGov = rdbisGov.SelectedValue;
                dbModel.isGovCause = txtisGovCause.Text;
                dbModel.isAuth = rdbisAuth.SelectedValue;
                dbModel.isReport = rdbisReport.SelectedValue;
                // Each cause is stored only for the answer that requires it, mirroring the
                // validation: report "0", judge "0", and process "1" or "3".
                if (dbModel.isReport == "0")
                    dbModel.isReportCause = txtisReportCause.Text;
                else
                    dbModel.isReportCause = "";

                dbModel.isJudge = rdbisJudge.SelectedValue;
                if (dbModel.isJudge == "0")
                    dbModel.isJudgeCause = txtisJudgeCause.Text;
                else
                    dbModel.isJudgeCause = "";

                dbModel.isProc = rdbisProc.SelectedValue;
                if (dbModel.isProc == "1"  | dbModel.isProc == "3")
                    dbModel.isProcCause = txtisProcCause.Text;
                else
                    dbModel.isProcCause = "";

                dbModel.isCheckMemo = txtisCheckMemo.Text;

                dbModel.ExpenseDocKind = rdbExpenseDocKind.SelectedValue;
                dbModel.ExpenseDocCancelMode = rdbExpenseDocCancelMode.SelectedValue;

                dbModel.tsbOrganApprovedNo = "";
                if ("2" == rdbExpenseDocKind.SelectedValue && "0" == rdbisGov.SelectedValue)
                    dbModel.tsbOrganApprovedNo = txttsbOrganApprovedNo.Text.Trim();


                //計畫結案與否
                dbModel.isClose = rdbisClose.SelectedValue;
                // isClose "1" stores the close date and zeroes the unfinished fields, while "0"
                // clears the date and stores memo and money. Any other value leaves these three
                // fields as they were.
                if (dbModel.isClose == "1")
                {
                    dbModel.CloseDate = DBConver.ToDate(txtCloseDate.Text);
                    dbModel.unfinishMemo = "";
                    dbModel.unfinishMoney = 0;
                }
                else if (dbModel.isClose == "0")
                {
                    dbModel.CloseDate = null;
                    dbModel.unfinishMemo = txtunfinishMemo.Text;
                    dbModel.unfinishMoney = DBConver.ToInt(txtunfinishMoney.Text);
                }

                dbModel.isBenefitFlag = rdbisBenefitFlag.SelectedValue;
                dbModel.isReachBenefit = rdbisReachBenefit.SelectedValue;
                dbModel.isMutiPlan = rdbisMutiPlan.SelectedValue;
                // Multi-year answer "1" maps option 1 to isFinishMutiPlan "1", option 2 to "0"
                // with MutiPlanMode "1", and option 3 to "0" with MutiPlanMode "0"; Page_PreRender
                // reverses this. Any other answer blanks all three fields.
                if ("1".Equals(dbModel.isMutiPlan))
				{
					if (this.rdbisFinishMutiPlan.SelectedValue == "1")
					{//如期完成
						dbModel.isFinishMutiPlan = "1";
						dbModel.unfinishCause = "";
						dbModel.MutiPlanMode = "";
					}
					else
					{//延宕完成或註銷
						// A blank option also lands here, storing "0" and the cause text while
						// leaving MutiPlanMode unchanged.
						dbModel.isFinishMutiPlan = "0";
						if (this.rdbisFinishMutiPlan.SelectedValue == "2")
							dbModel.MutiPlanMode = "1" ;//延宕完成
						else if (this.rdbisFinishMutiPlan.SelectedValue == "3")
							dbModel.MutiPlanMode = "0";//註銷
						dbModel.unfinishCause = this.txtunfinishCause.Text;
					}
				}
				else
				{
					dbModel.isFinishMutiPlan = "";
					dbModel.unfinishCause = "";
					dbModel.MutiPlanMode = "";
				}

                dbModel.ExcuteEffects = txtExcuteEffects.Text;
				dbModel.isThreeYSamePlan = rdbisThreeYSamePlan.SelectedValue;
				// Answer "1" stores the cause and both amounts and "0" clears them; a blank answer
				// leaves all three unchanged.
				if (this.rdbisThreeYSamePlan.SelectedValue == "1")
				{
					dbModel.ContinuteCause = txtContinuteCause.Text;
					dbModel.LastYSubMoney = DBConver.ToInt(this.txtLastYSubMoney.Text);
					dbModel.BeforeLastYSubMoney = DBConver.ToInt(this.txtBeforeLastYSubMoney.Text);
				}
				else if (this.rdbisThreeYSamePlan.SelectedValue == "0")
				{
					dbModel.ContinuteCause = "";
					dbModel.LastYSubMoney = 0;
					dbModel.BeforeLastYSubMoney = 0;
				}

				//計畫經費有無支出應出國旅費
				dbModel.isPayAbroadExpenses = this.rdbisPayAbroadExpenses.SelectedValue;
				// Travel answer "1" stores both follow-up answers, their causes only for "0", and
				// the amount, while "0" clears all five. A blank answer keeps the flags and amount
				// but still writes both cause texts.
				if (dbModel.isPayAbroadExpenses == "1")
				{
					dbModel.isAbroadExcutePlan = this.rdbisAbroadExcutePlan.SelectedValue;
					if (dbModel.isAbroadExcutePlan == "0")
						dbModel.NoExcutePlanCause = this.txtNoExcutePlanCause.Text;
					else
						dbModel.NoExcutePlanCause = "";

					dbModel.isAbroadReport = this.rdbisAbroadReport.SelectedValue;
					if (dbModel.isAbroadReport == "0")
						dbModel.NoAbroadReportCause = this.txtNoAbroadReportCause.Text;
					else
						dbModel.NoAbroadReportCause = "";

					dbModel.AbroadMoney = DBConver.ToInt(this.txtAbroadMoney.Text);
				}
				else if (dbModel.isPayAbroadExpenses == "0")
				{
					dbModel.isAbroadExcutePlan = "";
					dbModel.isAbroadReport = "";
					dbModel.NoExcutePlanCause = "";
					dbModel.NoAbroadReportCause = "";
					dbModel.AbroadMoney = 0;
				}
				else
				{
					dbModel.NoExcutePlanCause = this.txtNoExcutePlanCause.Text;
					dbModel.NoAbroadReportCause = this.txtNoAbroadReportCause.Text;
				}



                // The modify stamp is set on every save, new rows included.
                dbModel.tsbModifyDTime = DateTime.Now;
                dbModel.tsbModifyUser = UserName;

                // A checked pass flag restamps the pass date, with its time cut to midnight, and
                // the user on every save. Unchecked clears both and stores "0".
                CheckBox chktsbPassFlag = (CheckBox)FormView1.FindControl("chktsbPassFlag");
                if (chktsbPassFlag.Checked)
                {
                    dbModel.tsbPassDTime = DateTime.Now.Date;
                    dbModel.tsbPassUser = UserName;
                    dbModel.tsbPassFlag = "1";
                }
                else
                {
                    dbModel.tsbPassDTime = null;
                    dbModel.tsbPassUser = null;
                    dbModel.tsbPassFlag = "0";
                }

                // Only a newly built row is passed to Add. Save is called in both cases, inside
                // the TransactionScope opened by btnSave_Click.
                if (Add_Mode == 1)
                    tmpDAO.Add(dbModel);

                tmpDAO.Save();
            }
        }


        #endregion

        #region Delete
        /// <summary>
        /// Deletes the row for the key in Keys inside a transaction, then runs the same
        /// parent-refresh script as a save, with a delete message. On error the scope is left
        /// uncommitted and the message is shown in an alert.
        /// </summary>
        protected void btnDel_Click(object sender, EventArgs e)
        {
            using (TransactionScope transactionScope = new TransactionScope()) 
            {
                try
                {
                    //3.刪除tsbficEntrustPara資料
                    using (tsbficEntrustParaDAO tmpDAO = new tsbficEntrustParaDAO())
                    {
                        // The row is read fresh by the five key parts from Keys, not taken from
                        // the cached tsbView.
                        DBModel.tsbficEntrustPara item = tmpDAO.getData(Keys.tsbYear, Keys.tsbApplyNo, Keys.tsbApplySeq, Keys.tsbDecideNo, Keys.tsbDecideSeq);
                        tmpDAO.Del(item);
                        tmpDAO.Save();
                    }

                    transactionScope.Complete();

                    string js = @"
setTimeout(function(){
    alert('資料刪除成功！');
    parent.location.href = parent.location.href+'&WIN=0';
    parent.MyLibraryJs.JqPluginExt.fnKendoWindowClose();
}, 50);
";
                    MyLibrary.JavaScriptExt.RegisterStartupJS(
                            "delete", js
                        );
                }
                catch (Exception ex)
                {
                    string errorMsg = "資料刪除發生錯誤！" + Environment.NewLine;
                    if (ex.InnerException != null)
                    {
                        errorMsg += ex.InnerException.Message.ToErrorMsg();
                    }
                    else
                        errorMsg += ex.Message.ToErrorMsg();

                    MyLibrary.JavaScriptExt.Alert(errorMsg);
                }
            }

        }
        #endregion
    }
}
