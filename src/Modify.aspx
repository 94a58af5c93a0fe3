<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Modify.aspx.cs" Inherits="tsbficEntrustParaT.Web.FrmtsbficEntrustParaT_tsbficEntrustPara.Modify" %>
<%@ Register Assembly="tsbficEntrustParaT.Web" Namespace="Sys.FileUploadManager.ServerControl" TagPrefix="fum" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>委辦參數</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:FormView ID="FormView1" runat="server">
            <ItemTemplate>
                <div>會計年度 <asp:TextBox ID="txtaccYear" runat="server" Text='<%# Eval("accYear") %>' />
                    年度 <asp:TextBox ID="txttsbYear" runat="server" Text='<%# Eval("tsbYear") %>' />
                    申請字號 <asp:TextBox ID="txttsbApplyWordNum" runat="server" Text='<%# Eval("tsbApplyWordNum") %>' />
                    核定序號 <asp:TextBox ID="txttsbDecideSeq" runat="server" Text='<%# Eval("tsbDecideSeq") %>' /></div>
                <div>受款人 <asp:TextBox ID="txttsbPayeeName" runat="server" Text='<%# Eval("tsbPayeeName") %>' />
                    委辦補助名稱 <asp:TextBox ID="txttsbTrustSubsidyName" runat="server" Text='<%# Eval("tsbTrustSubsidyName") %>' />
                    計畫代碼 <asp:TextBox ID="txttsbPlanCode" runat="server" Text='<%# Eval("tsbPlanCode") %>' />
                    <asp:CheckBox ID="chktsbPassFlag" runat="server" Text="審核通過" /></div>
            </ItemTemplate>
        </asp:FormView>
        <div>用途別 <asp:TextBox ID="txtoulaycode" runat="server" /></div>
        <div id="editDiv" runat="server">
            <div>受委辦單位徵選方式
                <asp:RadioButtonList ID="rdbEntrustSelectMode" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">直接委辦</asp:ListItem>
                    <asp:ListItem Value="2">公開徵選</asp:ListItem>
                </asp:RadioButtonList>
                直接委辦之原因
                <asp:DropDownList ID="ddlDirectEntrustCause" runat="server">
                    <asp:ListItem Value="">請選擇</asp:ListItem>
                    <asp:ListItem Value="1">1</asp:ListItem>
                    <asp:ListItem Value="2">2</asp:ListItem>
                    <asp:ListItem Value="3">3</asp:ListItem>
                    <asp:ListItem Value="4">其他規定</asp:ListItem>
                </asp:DropDownList>
                原因 <asp:TextBox ID="txtEntrustOtherCause" runat="server" />
                徵選辦理方式
                <asp:DropDownList ID="ddlSelectProcessMode" runat="server">
                    <asp:ListItem Value="">請選擇</asp:ListItem>
                    <asp:ListItem Value="1">1</asp:ListItem>
                </asp:DropDownList></div>
            <div>合約金額 <asp:TextBox ID="txtContractMoney" runat="server" />
                <asp:CheckBox ID="chkisUnContractMoney" runat="server" Text="無合約金額" />
                無簽約原因 <asp:TextBox ID="txtUnContractCause" runat="server" /></div>
            <div>簽約日期 <asp:TextBox ID="txtContractDate" runat="server" />
                未能於 6/30 前簽約之原因 <asp:TextBox ID="txtOverContractDateCause" runat="server" /></div>
            <div>完成時間(預定) <asp:TextBox ID="txtContractBDate" runat="server" />
                未依約完成之原因 <asp:TextBox ID="txtOverBDateCause" runat="server" /></div>
            <div>完成時間(實際) <asp:TextBox ID="txtContractEDate" runat="server" />
                未能於 12/31 前簽約之原因 <asp:TextBox ID="txtOverFinishDateCause" runat="server" /></div>
            <div>是否按政府採購法辦理
                <asp:RadioButtonList ID="rdbisGov" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">是</asp:ListItem>
                    <asp:ListItem Value="0">否</asp:ListItem>
                </asp:RadioButtonList>
                原因 <asp:TextBox ID="txtisGovCause" runat="server" /></div>
            <div>委託辦理事項類別
                <asp:RadioButtonList ID="rdbisAuth" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">行政及政策類</asp:ListItem>
                    <asp:ListItem Value="2">科學及技術類</asp:ListItem>
                    <asp:ListItem Value="3">其他委託事項</asp:ListItem>
                </asp:RadioButtonList></div>
            <div>有無報告
                <asp:RadioButtonList ID="rdbisReport" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">有</asp:ListItem>
                    <asp:ListItem Value="0">無</asp:ListItem>
                    <asp:ListItem Value="2">無需填寫</asp:ListItem>
                </asp:RadioButtonList>
                原因 <asp:TextBox ID="txtisReportCause" runat="server" /></div>
            <div>有無評審
                <asp:RadioButtonList ID="rdbisJudge" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">有</asp:ListItem>
                    <asp:ListItem Value="0">無</asp:ListItem>
                    <asp:ListItem Value="2">無需填寫</asp:ListItem>
                </asp:RadioButtonList>
                原因 <asp:TextBox ID="txtisJudgeCause" runat="server" /></div>
            <div>委託事項(報告)處理
                <asp:RadioButtonList ID="rdbisProc" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">存參</asp:ListItem>
                    <asp:ListItem Value="2">2</asp:ListItem>
                    <asp:ListItem Value="3">其他</asp:ListItem>
                    <asp:ListItem Value="4">無需填寫</asp:ListItem>
                </asp:RadioButtonList>
                原因 <asp:TextBox ID="txtisProcCause" runat="server" /></div>
            <div>查核
                <asp:RadioButtonList ID="rdbisCheck" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">有</asp:ListItem>
                    <asp:ListItem Value="0">無</asp:ListItem>
                </asp:RadioButtonList>
                <fum:FileUploadManagerX ID="FileUploadManagerX1" runat="server" />
                <fum:FileUploadedList ID="FileUploadedList1" runat="server" />
                說明 <asp:TextBox ID="txtisCheckMemo" runat="server" /></div>
            <div>支出憑證之種類
                <asp:RadioButtonList ID="rdbExpenseDocKind" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">1</asp:ListItem>
                    <asp:ListItem Value="2">領據</asp:ListItem>
                </asp:RadioButtonList>
                委託機關核准文號 <asp:TextBox ID="txttsbOrganApprovedNo" runat="server" /></div>
            <div>支出憑證核銷方式
                <asp:RadioButtonList ID="rdbExpenseDocCancelMode" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">經本署同意憑證由受委辦單位留存</asp:ListItem>
                    <asp:ListItem Value="2">2</asp:ListItem>
                </asp:RadioButtonList></div>
            <div>計畫結案與否
                <asp:RadioButtonList ID="rdbisClose" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">是</asp:ListItem>
                    <asp:ListItem Value="0">否</asp:ListItem>
                </asp:RadioButtonList>
                結案日期 <asp:TextBox ID="txtCloseDate" runat="server" />
                未完成原因 <asp:TextBox ID="txtunfinishMemo" runat="server" />
                未完成金額 <asp:TextBox ID="txtunfinishMoney" runat="server" /></div>
            <div>是否具效益
                <asp:RadioButtonList ID="rdbisBenefitFlag" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">是</asp:ListItem>
                    <asp:ListItem Value="0">否</asp:ListItem>
                </asp:RadioButtonList>
                是否達成效益
                <asp:RadioButtonList ID="rdbisReachBenefit" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">是</asp:ListItem>
                    <asp:ListItem Value="0">否</asp:ListItem>
                </asp:RadioButtonList></div>
            <div>是否為多年期計畫
                <asp:RadioButtonList ID="rdbisMutiPlan" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">是</asp:ListItem>
                    <asp:ListItem Value="0">否</asp:ListItem>
                </asp:RadioButtonList>
                原定當年度完成多年期計畫是否如期完成
                <asp:RadioButtonList ID="rdbisFinishMutiPlan" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">如期完成</asp:ListItem>
                    <asp:ListItem Value="2">延宕完成</asp:ListItem>
                    <asp:ListItem Value="3">註銷計畫</asp:ListItem>
                </asp:RadioButtonList>
                未完成原因 <asp:TextBox ID="txtunfinishCause" runat="server" /></div>
            <div>執行成效 <asp:TextBox ID="txtExcuteEffects" runat="server" TextMode="MultiLine" /></div>
            <div>是否為連續三年補助同一單位之計畫
                <asp:RadioButtonList ID="rdbisThreeYSamePlan" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">是</asp:ListItem>
                    <asp:ListItem Value="0">否</asp:ListItem>
                </asp:RadioButtonList>
                連續補助之原因 <asp:TextBox ID="txtContinuteCause" runat="server" />
                上年度補助經費 <asp:TextBox ID="txtLastYSubMoney" runat="server" />
                前年度補助經費 <asp:TextBox ID="txtBeforeLastYSubMoney" runat="server" /></div>
            <div>計畫經費有無支出應出國旅費
                <asp:RadioButtonList ID="rdbisPayAbroadExpenses" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">是</asp:ListItem>
                    <asp:ListItem Value="0">否</asp:ListItem>
                </asp:RadioButtonList>
                是否依計畫確實執行
                <asp:RadioButtonList ID="rdbisAbroadExcutePlan" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">是</asp:ListItem>
                    <asp:ListItem Value="0">否</asp:ListItem>
                </asp:RadioButtonList>
                原因 <asp:TextBox ID="txtNoExcutePlanCause" runat="server" />
                是否提交出國報告
                <asp:RadioButtonList ID="rdbisAbroadReport" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1">是</asp:ListItem>
                    <asp:ListItem Value="0">否</asp:ListItem>
                </asp:RadioButtonList>
                原因 <asp:TextBox ID="txtNoAbroadReportCause" runat="server" />
                出國旅費金額 <asp:TextBox ID="txtAbroadMoney" runat="server" /></div>
        </div>
        <asp:Panel ID="Panel1" runat="server">
            <asp:Button ID="btnDelete" runat="server" Text="刪除" OnClick="btnDel_Click" />
            <asp:Button ID="btnSave" runat="server" Text="儲存" OnClick="btnSave_Click" />
            <asp:Button ID="btnClose" runat="server" Text="關閉" OnClientClick="window.close(); return false;" UseSubmitBehavior="false" />
        </asp:Panel>
    </form>
</body>
</html>
