/*
 * Prices a call and a put and their sensitivities, by closed Black-Scholes-Merton formulas or,
 * when intAmerOrEuro is 0, by a 500-step binomial tree whose bumped reprices give vega and rho.
 * CalculateOptionPrice turns percents into fractions and days into years, may first solve for
 * volatility, then calls Greeks once per type. The closed formulas divide by sigma times the root
 * of time, so both must be positive.
 */
using System;

namespace FT.TradingBL
{
    public class OptionCalc
    {
        private const int TreeSteps = 500;

        /// <summary>
        /// Rates and volatility in percent. Returns call and put in turn for value, delta, gamma, theta, vega
        /// and rho, then the value of the type chosen.
        /// </summary>
        public string[] CalculateOptionPrice(double dblSpotPrice, double dblStrikePrice, double dblInterestRate, double dblDaysUntilExpiration, double dblVolatility, double dblDividendYield, double dblMarketValue, int intCallOrPut, int intAmerOrEuro)
        {
            string[] strArrValues = new string[13];
            // Index 0 gives sign 1 (call) and any other index gives -1 (put); intAmerOrEuro 0
            // chooses the tree.
            Func<double, int, double[]> greeksAt = (sigma, i) => Greeks(dblSpotPrice, dblStrikePrice, dblInterestRate / 100, dblDividendYield / 100, sigma / 100, dblDaysUntilExpiration / 365, i == 0 ? 1 : -1, intAmerOrEuro == 0);
            // No volatility: the one at which the type chosen is worth the market value, by bisection up to 1000%.
            for (double low = 0, high = dblVolatility == 0 && dblMarketValue > 0 ? 1000 : 0; high - low > 1e-6; )
            {
                // With no volatility and a positive market value the range is 0 to 1000, halved
                // about 30 times to a width under 1e-6; otherwise high equals low, the loop never
                // runs and the given volatility stays.
                dblVolatility = (low + high) / 2;
                // Value rises with volatility, so a model price above the target moves the top
                // down; a target above the 1000% price ends just under 1000.
                if (greeksAt(dblVolatility, intCallOrPut)[0] > dblMarketValue) high = dblVolatility; else low = dblVolatility;
            }
            for (int i = 0; i < 2; i++)
            {
                double[] greeks = greeksAt(dblVolatility, i);
                for (int j = 0; j < 6; j++)
                {
                    // Even slots hold call figures and odd slots hold put figures, so put delta (j
                    // 1, i 1) lands at 2*1+1 = 3.
                    strArrValues[2 * j + i] = greeks[j].ToString("#0.0000");
                }
            }
            strArrValues[12] = strArrValues[intCallOrPut == 0 ? 0 : 1];
            return strArrValues;
        }

        // Value, delta, gamma, theta (per day), vega and rho (per point) of a call (sign 1) or a put (-1):
        // Black-Scholes-Merton for a European option, the tree for an American one.
        private static double[] Greeks(double spot, double strike, double rate, double yield, double sigma, double time, double sign, bool isAmerican)
        {
            if (isAmerican)
            {
                Func<double, double, double> price = (r, s) => BinomialTree(spot, strike, r, yield, s, time, sign)[0];
                double[] treeGreeks = BinomialTree(spot, strike, rate, yield, sigma, time, sign);
                // Bumping by 0.01 either way and halving the spread gives the change per point,
                // matching the closed-form scaling.
                treeGreeks[4] = (price(rate, sigma + 0.01) - price(rate, sigma - 0.01)) / 2;
                treeGreeks[5] = (price(rate + 0.01, sigma) - price(rate - 0.01, sigma)) / 2;
                return treeGreeks;
            }
            double sqrtTime = Math.Sqrt(time);
            double d1 = (Math.Log(spot / strike) + (rate - yield + sigma * sigma / 2) * time) / (sigma * sqrtTime);
            double d2 = d1 - sigma * sqrtTime;
            double spotDiscounted = spot * Math.Exp(-yield * time);
            double density = NormalDensity(d1);
            // Carrying sign in both shares makes the value S·e^(-qT)·N(d1) − K·e^(-rT)·N(d2) for a
            // call and K·e^(-rT)·N(−d2) − S·e^(-qT)·N(−d1) for a put.
            double spotShare = sign * spotDiscounted * CumulativeNormal(sign * d1);
            double strikeShare = sign * strike * Math.Exp(-rate * time) * CumulativeNormal(sign * d2);
            return new double[]
            {
                spotShare - strikeShare,
                spotShare / spot,
                spotDiscounted * density / (spot * spot * sigma * sqrtTime),
                (-spotDiscounted * density * sigma / (2 * sqrtTime) - rate * strikeShare + yield * spotShare) / 365,
                spotDiscounted * density * sqrtTime / 100,
                strikeShare * time / 100
            };
        }

        // Value, delta, gamma and theta from a Cox-Ross-Rubinstein tree that exercises early where that pays.
        private static double[] BinomialTree(double spot, double strike, double rate, double yield, double sigma, double time, double sign)
        {
            double dt = time / TreeSteps;
            double up = Math.Exp(sigma * Math.Sqrt(dt));
            double probabilityUp = (Math.Exp((rate - yield) * dt) - 1 / up) / (up - 1 / up);
            double discount = Math.Exp(-rate * dt);
            // One array serves every level: slot j of level i reads slots j and j+1 of level i+1
            // before either is overwritten.
            double[] values = new double[TreeSteps + 1];
            double[] firstNodes = new double[5];
            for (int i = TreeSteps; i >= 0; i--)
            {
                for (int j = 0; j <= i; j++)
                {
                    double exercise = sign * (spot * Math.Pow(up, 2 * j - i) - strike);
                    // At expiry hold is 0, leaving max(0, payoff); earlier levels take the better
                    // of holding and exercising.
                    double hold = i == TreeSteps ? 0 : discount * (probabilityUp * values[j + 1] + (1 - probabilityUp) * values[j]);
                    values[j] = Math.Max(hold, exercise);
                }
                if (i == 2 || i == 1)
                {
                    // Level 2 goes to slots 0 to 2 and level 1 to slots 3 and 4, before the next
                    // level overwrites them.
                    Array.Copy(values, 0, firstNodes, i == 2 ? 0 : 3, i + 1);
                }
            }
            double spotUp = spot * up;
            double spotDown = spot / up;
            // Gamma compares the slopes across the level-2 nodes at spot/up², spot and spot·up²;
            // theta uses the middle one, the same spot two steps later.
            return new double[]
            {
                values[0],
                (firstNodes[4] - firstNodes[3]) / (spotUp - spotDown),
                ((firstNodes[2] - firstNodes[1]) / (spotUp * up - spot) - (firstNodes[1] - firstNodes[0]) / (spot - spotDown / up)) / ((spotUp * up - spotDown / up) / 2),
                (firstNodes[1] - values[0]) / (2 * dt) / 365,
                0,
                0
            };
        }

        // The standard normal distribution function, by Abramowitz and Stegun's approximation 26.2.17.
        private static double CumulativeNormal(double x)
        {
            // The polynomial gives the upper tail at |x|; the density is even, so the result is
            // mirrored for x ≥ 0.
            double k = 1 / (1 + 0.2316419 * Math.Abs(x));
            double tail = NormalDensity(x) * k * (0.319381530 + k * (-0.356563782 + k * (1.781477937 + k * (-1.821255978 + k * 1.330274429))));
            return x >= 0 ? 1 - tail : tail;
        }

        private static double NormalDensity(double x)
        {
            return Math.Exp(-x * x / 2) / Math.Sqrt(2 * Math.PI);
        }
    }
}
