/*
 * End-to-end tests that drive Modify.aspx over HTTP through PageClient. They cover menu rights,
 * how a decided item is displayed, saving, deleting, and the rules that refuse a save. They read
 * stored items R1, R2, R3 and RI, and rows S and D whose state changes from step to step, so tests
 * run one at a time and the order of steps inside a test matters. ValidForm builds a form that
 * passes every rule, and each refusal case changes only one or a few of its fields.
 */
using System.Collections.Generic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class ModifyPageTests
    {
        /// <summary>
        /// ROC year of today, so ValidForm's dates fall in the current year.
        /// </summary>
        private static readonly int Y = PageClient.RocYear;

        // A form that every rule accepts for an item of outlay code 025101 without inspect.
        private static Dictionary<string, string> ValidForm(Dictionary<string, string> changes = null)
        {
            // The contract date is in the first half of the year and the planned finish is within
            // the year, so no cause field is needed.
            var form = new Dictionary<string, string>
            {
                ["rdbEntrustSelectMode"] = "2", ["ddlSelectProcessMode"] = "1",
                ["txtContractDate"] = Y + "/03/01", ["txtContractBDate"] = Y + "/12/01", ["txtContractEDate"] = Y + "/11/30",
                ["rdbisGov"] = "1", ["rdbisAuth"] = "1", ["rdbisReport"] = "1", ["rdbisJudge"] = "1", ["rdbisProc"] = "2",
                ["rdbExpenseDocKind"] = "1", ["rdbExpenseDocCancelMode"] = "2", ["rdbisClose"] = "1", ["txtCloseDate"] = Y + "/12/10"
            };
            // Each change replaces or adds a field; an empty string clears a field or unchecks a
            // box when posted.
            foreach (var change in changes ?? new Dictionary<string, string>())
                form[change.Key] = change.Value;
            return form;
        }

        [Fact]
        public void Open_ChecksTheMenuRightAndShowsTheItem()
        {
            // User 2 has no right to menu M01, so the response carries the no-permission message
            // instead of the form.
            Assert.Contains("您沒有權限進入此單元。", new PageClient(userSysNo: 2).Open("R1"));

            var page = new PageClient();
            page.Open("R1");
            Assert.Equal("衛字第001號", page.Value("FormView1$txttsbApplyWordNum"));
            Assert.Equal("025101", page.Value("txtoulaycode"));
            Assert.Equal("1,234,567", page.Value("txtContractMoney"));
            Assert.Equal("115/03/01", page.Value("txtContractBDate"));
            Assert.Equal("115/11/30", page.Value("txtContractEDate"));
            // With Mod 2 the save button is rendered, the delete button is not, and the pass-flag
            // box is enabled. Reopening with Mod 1 renders the box disabled.
            Assert.Contains("name=\"btnSave\"", page.Html);
            Assert.DoesNotContain("name=\"btnDelete\"", page.Html);
            Assert.DoesNotMatch("chktsbPassFlag\"[^>]*disabled", page.Html);
            Assert.Matches("disabled[^>]*chktsbPassFlag|chktsbPassFlag\"[^>]*disabled", page.Open("R1", mod: "1"));

            // R3 shows its stored radio choices, not ValidForm's values.
            page.Open("R3");
            Assert.Equal("3", page.Checked("rdbisAuth"));
            Assert.Equal("4", page.Checked("rdbisProc"));
        }

        [Fact]
        public void Save_InsertsTheFirstTimeAndUpdatesTheNext()
        {
            var page = new PageClient();
            page.Open("S");
            // The first save of S goes through with the pass-flag box posted as checked, and
            // reopening shows every posted value.
            Assert.Contains("資料更新成功！", page.Post("btnSave", ValidForm(new Dictionary<string, string> { ["FormView1$chktsbPassFlag"] = "on" })));
            page.Open("S");
            Assert.Equal("2", page.Checked("rdbEntrustSelectMode"));
            Assert.Equal(Y + "/03/01", page.Value("txtContractDate"));
            Assert.Equal("on", page.Checked("FormView1$chktsbPassFlag"));

            // Only the date is changed here. PageClient resends every other field as rendered, so
            // this exercises saving a row that already exists.
            Assert.Contains("資料更新成功！", page.Post("btnSave", new Dictionary<string, string> { ["txtContractDate"] = Y + "/04/01" }));
            page.Open("S");
            Assert.Equal(Y + "/04/01", page.Value("txtContractDate"));

            // Modify_woFile has to save the same way Modify_wFile does.
            page.Open("S", formStatus: "Modify_woFile");
            Assert.Contains("資料更新成功！", page.Post("btnSave", new Dictionary<string, string> { ["txtContractDate"] = Y + "/05/01" }));
            page.Open("S");
            Assert.Equal(Y + "/05/01", page.Value("txtContractDate"));

            // planned finish within the year, actual finish not known yet: the 12/31 cause is asked for and kept
            var unfinished = new Dictionary<string, string>
            {
                ["txtContractEDate"] = "", ["txtOverFinishDateCause"] = "尚未完成",
                ["rdbisClose"] = "0", ["txtunfinishMemo"] = "執行中", ["txtunfinishMoney"] = "1000"
            };
            Assert.Contains("資料更新成功！", page.Post("btnSave", unfinished));
            page.Open("S");
            Assert.Equal("尚未完成", page.Value("txtOverFinishDateCause"));
        }

        [Fact]
        public void Delete_RemovesTheSavedRow()
        {
            var page = new PageClient();
            // D's stored radio value shows even in Add mode, which proves the row is there before
            // it is deleted.
            page.Open("D", formStatus: "Add");
            Assert.Equal("2", page.Checked("rdbEntrustSelectMode"));
            Assert.Contains("資料刪除成功！", page.Post("btnDelete", new Dictionary<string, string>()));
            page.Open("D", formStatus: "Add");
            Assert.Null(page.Checked("rdbEntrustSelectMode"));
            // A second delete with no row left gives the delete error alert.
            Assert.Contains("資料刪除發生錯誤！", page.Post("btnDelete", new Dictionary<string, string>()));
        }

        public static TheoryData<string, string, string, string> Refusals()
        {
            // Next ROC year, used to push the planned finish past the year's end.
            int next = Y + 1;
            return new TheoryData<string, string, string, string>
            {
                { "R1", "rdbEntrustSelectMode=1", "", "選『直接委辦』時，需填寫『直接委辦之原因』。" },
                { "R1", "txtContractDate=" + Y + "/07/01", "", "『合約日期』欄位若超過當年度 6/30 者，需填寫『未能於 6/30 前簽約之原因』。" },
                { "R1", "txtContractBDate=" + next + "/01/15", "", "『完成時間(預定)』欄位若超過當年度 12/31 者，需填寫『未能於 12/31 前簽約之原因』。" },
                { "R1", "txtContractDate=" + Y + "/13/45", "", "資料儲存發生錯誤！" },
                { "R3", "rdbisAuth=1", "", "若用途別為『025103 委託辦理』時，只可勾選『其他委託事項』。" },
                { "R2", "rdbisAuth=3", "rdbisReport=2;rdbisJudge=2;rdbisProc=4", "若用途別為『025102 委託研究』時，只可『行政及政策類、科學及技術類』二選一。" },
                { "RI", "rdbExpenseDocCancelMode=2", "", "【核定就地審計】有勾選" },
                { "R1", "rdbExpenseDocCancelMode=1", "", "【核定就地審計】未勾選" },
                { "R1", "rdbisClose=0", "", "【計畫結案與否】欄位選『否』時，需填寫未完成原因。" },
                { "R1", "rdbisThreeYSamePlan=1", "txtContinuteCause=續辦;txtLastYSubMoney=0", "上年度補助經費金額不可為零。" },
                { "R1", "rdbisPayAbroadExpenses=1", "", "需勾選【是否依計畫確實執行】。" },
            };
        }

        [Theory]
        [MemberData(nameof(Refusals))]
        public void Save_RefusesWhatARuleForbidsAndWritesNothing(string applyNo, string change, string more, string alert)
        {
            var changes = new Dictionary<string, string>();
            // Pairs are split at the first '=', so a value may itself contain '='.
            // RemoveEmptyEntries drops the empty piece when more is "".
            foreach (string pair in (change + ";" + more).Split(';', System.StringSplitOptions.RemoveEmptyEntries))
                changes[pair.Split('=')[0]] = pair.Substring(pair.IndexOf('=') + 1);
            var page = new PageClient();
            page.Open(applyNo);
            string html = page.Post("btnSave", ValidForm(changes));
            Assert.Contains(alert, html);
            Assert.DoesNotContain("資料更新成功！", html);
            // ValidForm posts isGov 1, so finding rdbisGov unchecked after reopening shows that
            // nothing was written.
            page.Open(applyNo);
            Assert.Null(page.Checked("rdbisGov"));
        }
    }
}
