<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="WaterBillingRouteSetup.aspx.cs"
    Inherits="Welririx.MeterManagement.Water.WaterBillingRouteSetup" %>
    <%@ Register TagPrefix="uc1" TagName="ActivityLogControl" Src="../../ActivityLog/pages/ActivityLogControl.ascx" %>
    <%@ Register Assembly="ServerControls" Namespace="Welririx.UI.Web.Controls" TagPrefix="WELRIRIX1" %>
<WELRIRIX1:NavigationBar ID="NavigationBar1" runat="server">
        <WELRIRIX1:Section ID="scWaterBillingRouteSetup" LabelID="string_WaterBillingRouteSetup"
            runat="server">
            <WELRIRIX1:Item ID="iWaterBillingRouteSetup" runat="server" NavigateUrl="WaterBillingRouteSetup.aspx"
                ExecuteEventClick="True" EventClickName="EventSave" LabelID="string_SaveWaterBillingRouteSetup"
                ToolTipLabelID="tip_SaveWaterBillingRouteSetup" TaskID="SAVEWATERBILLINGROUTESETUP" TipLabel="Save Water Billing Route Setup">
                <icon fileName="images/Save24.gif" renderMode="Sprite" width="24px" height="24px"
                    left="-160px" top="-432px" hoverLeft="-160px" hoverTop="-408px" />
            </WELRIRIX1:Item>
        </WELRIRIX1:Section>
        <WELRIRIX1:Section ID="scActivityLog" runat="server">
        <WELRIRIX1:Item ID="iActivityLog" runat="server" ExecuteEventClick="True" EventClickName="EventActivityLog" LabelID="string_Log" ToolTipLabelID="tip_Log" TipLabel="Water Billing Route Setup Activity Log">
            <icon fileName="images/log_note.gif" left="-64px" top="-296px" renderMode="Sprite" width="16px" height="16px" hoverLeft="-64px" hoverTop="-312px" />
        </WELRIRIX1:Item>
    </WELRIRIX1:Section>
    </WELRIRIX1:NavigationBar>

<welririx1:groupArea ID="gaWaterBillingRouteSetup" LabelID="string_WaterBillingRouteSetup" runat="server">
    <welririx1:editbox ID="ebStartSequence" runat="server" DependsCheckState="checked_0" DependsOn="rbaUpdateSequenceNumberOption"
        BusComponentID="RouteSetUp" BusProperty="StartSequenceNumber"
        EditBoxMode="Numeric" LabelID="string_StartSeqNo" NumericDecimalPlaces="0" NumericMaximum="999999" NumericMinimum="1"
        ReadOnly="N" Required="NO" ValidateRegEx="None" Width="51px" NumericDigits="6">
        <ValidateErrorText ValidateFail="error_WBSequenceNumberInvalid"/>
        </welririx1:editbox>
    <welririx1:editbox ID="ebSequenceInterval" runat="server" DependsCheckState="checked_0,checked_1" DependsOn="rbaUpdateSequenceNumberOption"
        BusComponentID="RouteSetUp" BusProperty="SequenceNumberInterval"
        EditBoxMode="Numeric" LabelID="string_Interval" NumericDecimalPlaces="0" NumericMaximum="999999" NumericMinimum="1"
        ReadOnly="N" Required="NO" ValidateRegEx="None" Width="51px" NumericDigits="6">
        <ValidateErrorText ValidateFail="error_WBSequenceIntervalInvalid"/>
        </welririx1:editbox>
    <welririx1:RadioButtonArray ID="rbaUpdateSequenceNumberOption" runat="server" DontTranslateChoiceText="False"
        BusComponentID="RouteSetUp" BusProperty="UpdateSequenceNumberOption"
        LabelID="string_UpdateSeqOption" OnChange="OnChangeUpdateSequenceNumberOption" RepeatColumns="1">
        <welririx1:RadioButtonArrayItem ID="rbaUseNextAvailable" runat="server" LabelID="string_UseNextAvail"
            Value="U">
            <HelpDescription><Content LabelID="hlp_UseNextAvail"></Content></HelpDescription>
        </welririx1:RadioButtonArrayItem>
        <welririx1:RadioButtonArrayItem ID="rbaRenumber" runat="server" LabelID="string_Renumber"
            Value="R">
            <HelpDescription><Content LabelID="hlp_Renumber"></Content></HelpDescription>
        </welririx1:RadioButtonArrayItem>
    </welririx1:RadioButtonArray>
    <uc1:ActivityLogControl ID="uActivityLog" runat="server" />
</welririx1:groupArea>
