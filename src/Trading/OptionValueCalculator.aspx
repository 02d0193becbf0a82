<%@ Page Language="C#" Inherits="OptionValueCalculator" %>
<%@ Register TagPrefix="uc" TagName="PopupHeader" Src="~/UserControls/PopupHeader.ascx" %>
<%@ Register TagPrefix="ft" Namespace="FTWebControl" Assembly="OptionValueCalculator" %>
<!DOCTYPE html>
<html>
<head><title>Option Value Calculator</title><%= strCSS %></head>
<body>
<form id="frmOptionValueCalculator" runat="server">
<uc:PopupHeader ID="PopupHeader1" runat="server" />
<h1><ft:FTWebLiteral ID="FTWebLiteral1" runat="server" Text="Option Value Calculator" /></h1>
<table class="Grid">
<tr><td><ft:FTWebLiteral ID="FTWebLiteral2" runat="server" Text="Spot Price" /></td><td><input type="text" id="txtSpotPrice" runat="server" /></td></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral3" runat="server" Text="Strike Price" /></td><td><input type="text" id="txtStrikePrice" runat="server" /></td></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral4" runat="server" Text="Volatility (%)" /></td><td><input type="text" id="txtVolatility" runat="server" /></td></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral5" runat="server" Text="Interest Rate (%)" /></td><td><input type="text" id="txtInterestRate" runat="server" /></td></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral6" runat="server" Text="Dividend Yield (%)" /></td><td><input type="text" id="txtDividendYield" runat="server" /></td></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral7" runat="server" Text="Days Until Expiration" /></td><td><input type="text" id="txtDaysUntilExpiration" runat="server" /></td></tr>
<tr><td><asp:Label ID="FTWebLiteral8" runat="server" Text="Option Type" /></td><td>
<input type="radio" id="rdbCall" name="OptionType" runat="server" />Call
<input type="radio" id="rdbPut" name="OptionType" runat="server" />Put</td></tr>
<tr><td><asp:Label ID="FTWebLiteral9" runat="server" Text="Exercise Style" /></td><td>
<input type="radio" id="rdbUSD" name="ExerciseStyle" runat="server" />American
<input type="radio" id="rdbEUR" name="ExerciseStyle" runat="server" />European</td></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral171" runat="server" Text="Market Value" /></td><td><input type="text" id="txtMarketValue" runat="server" /></td></tr>
</table>
<ft:FTWebButton ID="btnCalculate" runat="server" Text="Calculate" OnClick="btnCalculate_Click" />
<asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
<table class="Grid">
<tr><th colspan="3"><ft:FTWebLiteral ID="FTWebLiteral10" runat="server" Text="Results" /></th></tr>
<tr><th></th><th><ft:FTWebLiteral ID="lblcall" runat="server" Text="Call" /></th><th><ft:FTWebLiteral ID="FTWebLiteral20" runat="server" Text="Put" /></th></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral11" runat="server" Text="Theoretical Value" /></td><td id="divTheoCall" runat="server" /><td id="divTheoPut" runat="server" /></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral12" runat="server" Text="Delta" /></td><td id="divDeltaCall" runat="server" /><td id="divDeltaPut" runat="server" /></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral13" runat="server" Text="Gamma" /></td><td id="divGammaCall" runat="server" /><td id="divGammaPut" runat="server" /></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral14" runat="server" Text="Theta" /></td><td id="divThetaCall" runat="server" /><td id="divThetaPut" runat="server" /></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral15" runat="server" Text="Vega" /></td><td id="divVegaCall" runat="server" /><td id="divVegaPut" runat="server" /></tr>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral16" runat="server" Text="Rho" /></td><td id="divRhoCall" runat="server" /><td id="divRhoPut" runat="server" /></tr>
</table>
</form>
</body>
</html>
