// Stand-in for the COM option calculator, which is not to be had here: it hands on to OptionCalc.
namespace OPTIONCALCLib
{
    public class OptionCalculatorClass
    {
        public string CalculateOptionPrice(double dblSpotPrice, double dblStrikePrice, double dblInterestRate, double dblDaysUntilExpiration, double dblVolatility, double dblDividendYield, double dblMarketValue, int intCallOrPut, int intAmerOrEuro)
        {
            return string.Join("|", new FT.TradingBL.OptionCalc().CalculateOptionPrice(dblSpotPrice, dblStrikePrice, dblInterestRate, dblDaysUntilExpiration, dblVolatility, dblDividendYield, dblMarketValue, intCallOrPut, intAmerOrEuro));
        }
    }
}
