/*
 * ASP.NET code-behind for an option pricing form. Page_Load sets default radio choices on the
 * first request. btnCalculate_Click reads the numeric inputs and the two radio pairs and passes
 * them to OptionCalc.CalculateOptionPrice. It then copies the returned positional string array
 * into the result table cells and the input boxes. btnClear_Click resets the form by transferring
 * to a fresh page, chosen by device type.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using FT.GenericBL;
using FT.TradingBL;
using FT.AddIns;

public partial class OptionValueCalculator : FT.BasePage
{
    protected ASP.usercontrols_popupheader_ascx PopupHeader1;
    protected FTWebControl.FTWebLiteral FTWebLiteral1;
    protected FTWebControl.FTWebLiteral FTWebLiteral2;
    protected HtmlInputText txtSpotPrice;
    protected FTWebControl.FTWebLiteral FTWebLiteral3;
    protected HtmlInputText txtStrikePrice;
    protected FTWebControl.FTWebLiteral FTWebLiteral4;
    protected HtmlInputText txtVolatility;
    protected FTWebControl.FTWebLiteral FTWebLiteral5;
    protected HtmlInputText txtInterestRate;
    protected FTWebControl.FTWebLiteral FTWebLiteral6;
    protected HtmlInputText txtDividendYield;
    protected FTWebControl.FTWebLiteral FTWebLiteral7;
    protected HtmlInputText txtDaysUntilExpiration;
    protected Label FTWebLiteral8;
    protected HtmlInputRadioButton rdbCall;
    protected HtmlInputRadioButton rdbPut;
    protected Label FTWebLiteral9;
    protected HtmlInputRadioButton rdbUSD;
    protected HtmlInputRadioButton rdbEUR;
    protected FTWebControl.FTWebLiteral FTWebLiteral171;
    protected HtmlInputText txtMarketValue;
    protected FTWebControl.FTWebButton btnCalculate;
    protected Button btnClear;
    protected FTWebControl.FTWebLiteral FTWebLiteral10;
    protected FTWebControl.FTWebLiteral lblcall;
    protected FTWebControl.FTWebLiteral FTWebLiteral20;
    protected FTWebControl.FTWebLiteral FTWebLiteral11;
    protected HtmlTableCell divTheoCall;
    protected HtmlTableCell divTheoPut;
    protected FTWebControl.FTWebLiteral FTWebLiteral12;
    protected HtmlTableCell divDeltaCall;
    protected HtmlTableCell divDeltaPut;
    protected FTWebControl.FTWebLiteral FTWebLiteral13;
    protected HtmlTableCell divGammaCall;
    protected HtmlTableCell divGammaPut;
    protected FTWebControl.FTWebLiteral FTWebLiteral14;
    protected HtmlTableCell divThetaCall;
    protected HtmlTableCell divThetaPut;
    protected FTWebControl.FTWebLiteral FTWebLiteral15;
    protected HtmlTableCell divVegaCall;
    protected HtmlTableCell divVegaPut;
    protected FTWebControl.FTWebLiteral FTWebLiteral16;
    protected HtmlTableCell divRhoCall;
    protected HtmlTableCell divRhoPut;
    protected HtmlForm frmOptionValueCalculator;

    /// <summary>
    /// Rebuilt on every load from IncludeCSS("Grid"); it is protected so the page markup can emit
    /// it.
    /// </summary>
    protected string strCSS = string.Empty;
    /// <summary>
    /// Both device flags are recomputed per request; IsTabletRequest later decides which page
    /// btnClear_Click transfers to.
    /// </summary>
    protected bool IsMobileRequest;
    protected bool IsTabletRequest;

    protected void Page_Load(object sender, EventArgs e)
    {
        // These are set on postbacks too, because page fields do not survive between requests.
        IsMobileRequest = FT.Utility.IsMobileDevice();
        IsTabletRequest = FT.Utility.IsTabletDevice();
        strCSS = FT.Utility.IncludeCSS("Grid");
        
        // Defaults apply only on the first request, so a postback keeps the user's radio choices
        // and focus is not forced back.
        if (!Page.IsPostBack)
        {
            rdbCall.Checked = true;
            rdbUSD.Checked = true;
            txtSpotPrice.Focus();
        }
    }

    protected void btnCalculate_Click(object sender, EventArgs e)
    {
        try
        {
            double dblSpotPrice = Convert.ToDouble(txtSpotPrice.Value.Trim());
            double dblStrikePrice = Convert.ToDouble(txtStrikePrice.Value.Trim());
            double dblInterestRate = 0;
            double dblDividendYield = 0;
            double dblDaysUntilExpiration = Convert.ToDouble(txtDaysUntilExpiration.Value.Trim());

            int intCallOrPut;
            int intAmerOrEuro;
            double dblVolatility = 0;
            double dblMarketValue = 0;
            string[] strArrCalculatedValues;

            // Optional inputs fall back to 0 when blank, so an empty interest rate is priced as a
            // zero rate.
            if (txtInterestRate.Value.Trim().Length > 0)
            {
                dblInterestRate = Convert.ToDouble(txtInterestRate.Value.Trim());
            }
            else
            {
                dblInterestRate = 0;
            }

            if (txtDividendYield.Value.Trim().Length > 0)
            {
                dblDividendYield = Convert.ToDouble(txtDividendYield.Value.Trim());
            }
            else
            {
                dblDividendYield = 0;
            }

            // Option type flag: call gives 0, put gives 1.
            if (rdbCall.Checked)
                intCallOrPut = 0;
            else
                intCallOrPut = 1;

            // Style flag: rdbUSD checked gives 0, otherwise 1.
            if (rdbUSD.Checked)
                intAmerOrEuro = 0;
            else
                intAmerOrEuro = 1;

            if (txtVolatility.Value.Trim().Length > 0)
            {
                dblVolatility = Convert.ToDouble(txtVolatility.Value);
            }
            else
            {
                dblVolatility = 0;
            }

            if (txtMarketValue.Value.Trim().Length > 0)
            {
                dblMarketValue = Convert.ToDouble(txtMarketValue.Value.Trim());
            }
            else
            {
                dblMarketValue = 0;
            }

            if (dblVolatility.ToString().Trim().Length > 0 && dblMarketValue.ToString().Trim().Equals("0"))
            {
                dblMarketValue = 0;
            }

            OptionCalc objOptionCalc = new OptionCalc();
            // Arguments are positional and their order differs from the form's order: interest
            // rate comes before days, and volatility before dividend yield.
            strArrCalculatedValues = objOptionCalc.CalculateOptionPrice(dblSpotPrice, dblStrikePrice, dblInterestRate, dblDaysUntilExpiration, dblVolatility, dblDividendYield, dblMarketValue, intCallOrPut, intAmerOrEuro);

             // The array is read by index 0 to 12. Pairs 0/1 through 10/11 are call/put values for
             // theoretical price, delta, gamma, theta, vega and rho. A shorter array throws
             // IndexOutOfRangeException, which goes to the catch.
             if (strArrCalculatedValues != null)
             {
                divTheoCall.InnerText = strArrCalculatedValues[0];
                divTheoPut.InnerText = strArrCalculatedValues[1];
                divDeltaCall.InnerText = strArrCalculatedValues[2];
                divDeltaPut.InnerText = strArrCalculatedValues[3];
                divGammaCall.InnerText = strArrCalculatedValues[4];
                divGammaPut.InnerText = strArrCalculatedValues[5];
                divThetaCall.InnerText = strArrCalculatedValues[6];
                divThetaPut.InnerText = strArrCalculatedValues[7];
                divVegaCall.InnerText = strArrCalculatedValues[8];
                divVegaPut.InnerText = strArrCalculatedValues[9];
                divRhoCall.InnerText = strArrCalculatedValues[10];
                divRhoPut.InnerText = strArrCalculatedValues[11];

                // Parsed values are written back so that blank optional boxes now show 0.
                txtInterestRate.Value = dblInterestRate.ToString().Trim();
                txtDividendYield.Value = dblDividendYield.ToString().Trim();
                // Entry 12 replaces the market value box, reformatted to four decimals; for
                // example "3.5" becomes "3.5000". A non-numeric entry throws here after the cells
                // are already filled.
                txtMarketValue.Value = Convert.ToDouble(strArrCalculatedValues[12]).ToString("#0.0000");
             }
        }
        catch (Exception ex)
        {
            // Failures are only logged, and the user sees no error message.
            ErrorLog.WriteLog("OptionValueCalculator.aspx", "btnCalculate_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Calls the OPTIONCALCLib component and splits its
    /// pipe-delimited reply into the same positional array. It returns null if the call or the
    /// split throws.
    /// </summary>
    private string[] Calculate(double dblSpotPrice, double dblStrikePrice, double dblInterestRate, double dblDaysUntilExpiration, double dblVolatility, double dblDividendYield, double dblMarketValue, int intCallOrPut, int intAmerOrEuro)
    {

        try
        {
           
            OPTIONCALCLib.OptionCalculatorClass objCls = new OPTIONCALCLib.OptionCalculatorClass();
            // The component returns a single string; Split turns "1.2|0.8" into {"1.2","0.8"}. A
            // null reply throws on Split, and the catch turns that into a null result.
            string strCalculatedValues = objCls.CalculateOptionPrice(dblSpotPrice, dblStrikePrice, dblInterestRate, dblDaysUntilExpiration, dblVolatility, dblDividendYield, dblMarketValue, intCallOrPut, intAmerOrEuro);
            return strCalculatedValues.Split('|');
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OptionValueCalculator.aspx", "Calculate", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
            return null;
        }
    }

    protected void btnClear_Click(object sender, EventArgs e)
    {
        // Server.Transfer with preserveForm false runs the target page on the server without the
        // posted values, so the inputs come back empty while the browser URL stays the same.
        // Tablet requests go to the tablet calculator instead.
        if (!IsTabletRequest)
            Server.Transfer("~/Trading/OptionValueCalculator.aspx", false);
        else
            Server.Transfer("~/Tablet/OptionCalculatorTablet.aspx", false);
    }
}
