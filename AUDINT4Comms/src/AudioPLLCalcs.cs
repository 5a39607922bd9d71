using System;
using System.Linq;

namespace AUDINT4Comms
{
    /// <summary>
    /// Derives register values for fpll = 24 MHz × (DIV_SELECT + NUMERATOR/DENOMINATOR), which is
    /// then divided by powers of two down to the target. Example: 12.288 MHz needs ×64 to reach
    /// 786.432 MHz. That gives DIV_SELECT 32, fraction 0.768 = 96/125, post divider 4, audio
    /// divider 4, PRED 3 (÷4) and PODF 0 (÷1).
    /// </summary>
    public class AudioPLLCalcs
    {
        /// <summary>
        /// DIV_SELCT Register value
        /// </summary>
        public byte DIV_SELECT { get; private set; }

        /// <summary>
        /// Numerator register value
        /// </summary>
        public int NUMERATOR { get; private set; }

        /// <summary>
        /// Denominator register value
        /// </summary>
        public uint DENOMINATOR { get; private set; }

        /// <summary>
        /// Post PLL Divider value
        /// </summary>
        public byte POST_DIV_SELECT { get; private set; }

        /// <summary>
        /// Audio PLL divider
        /// </summary>
        public byte AUDIO_DIV { get; private set; }

        /// <summary>
        /// Divider before the sai bit clock divider.
        /// divides by 1 to 8 (+1)
        /// </summary>
        public byte SAI_CLK_PRED { get; private set; }
        /// <summary>
        /// Divider for the sai bit clock divider.
        /// Divides by 1 to 64 (+1)
        /// </summary>
        public byte SAI_CLK_PODF { get; private set; }

        /// <summary>
        /// Actual frequency gerenaed by the settings
        /// </summary>
        public double ActualFrequency { get; private set; }

        // Post divider map
        int[] postdivmap = new int[] { 4, 2, 1, 0 };
        // Audio divider map
        int[] audiodivmap = new int[] { 1, 2, 1, 4 };

        /// <summary>
        /// Computes values for desired frequency
        /// </summary>
        /// <param name="frequency">Desired frequency in hertz.</param>
        public AudioPLLCalcs(double frequency)
        {
            RunAlgorithm(frequency);
        }

        #region Constants:
        private const double refclk = 24E6;             //< Reference clock for the PLL.

        private const double fpllmin = 650E6;           //< This is the minimum frequency the PLL can run.
        private const double fpllmax = 1300E6;          //< This is the maximum frequency the PLL can run.
        #endregion

        /// <summary>
        /// Runs the calculations to achieve a desired frequency
        /// </summary>
        /// <param name="frequency">Desired frequency in hertz</param>
        private void RunAlgorithm(double frequency)
        {
            // Limit range
            if (frequency < 79345.70312500)
                throw new ArgumentOutOfRangeException("frequency", "Must be > "+79345.70312500.ToString("F4"));
            // The lower limit is 650 MHz / 8192, where 8192 is the largest total division: post
            // and audio dividers ÷16, PRED ÷8, PODF ÷64.
            if (frequency > 300E6)
                throw new ArgumentOutOfRangeException("frequency", "Must be < 300MHz");
            // Get minimum power of two for pll
            double reqpow2 = (fpllmin / (double)frequency);
            // Rounds the ratio up to a power of two.
            int pow2 = NextPow2(reqpow2);
            // Compute desired outfrequency after power of two adjustment
            double fpll = frequency * pow2;
            // Rejects cases where that power does not put fpll in the 650-1300 MHz band.
            if (fpll < fpllmin || fpll > fpllmax)
                throw new ArithmeticException("Error: unable to calcluate pll value.");
            // Determine divider for next stage
            SetDividers(pow2);
   
            // Final scale value
            double DIV_RESULT = (fpll/refclk);
            // 650/24 ≈ 27.1 and 1300/24 ≈ 54.2, so an in-band fpll always yields 27..54.
            int div_integral = (int)DIV_RESULT;
            // these should at all times be a valid integer
            if (div_integral < 27 || div_integral > 54) // Device specific limitations
                throw new ArithmeticException("Error: calculated DIV_SELECT (" + div_integral.ToString() + ") is out-of-range");
            DIV_SELECT = (byte)div_integral;
            DIV_RESULT -= div_integral;
            // Accuracy is relative, at 1e-5. A fraction within that of 1 comes back as 1/1, and
            // one near 0 comes back as 0/1.
            Fraction outfrac = RealToFraction(DIV_RESULT, 0.00001);
            NUMERATOR = outfrac.N;
            DENOMINATOR = (uint)outfrac.D;
            GetActualFrequency();
        }
        /// <summary>
        /// Sets all register dividers
        /// </summary>
        /// <param name="div">divider</param>
        private void SetDividers(int div)
        {
            // div is a power of two, so counting its trailing zero bits gives the exponent; 64
            // gives 6.
            int bitsize_twotothe = 0;
            for (int val = 1; (div & val) == 0; val <<= 1)
                bitsize_twotothe++;
            // The first four powers go to the post and audio dividers, the next three to PRED, and
            // the rest to PODF. Exponent 13 gives ÷16, ÷8 and ÷64.
            SetPostDividerValues(bitsize_twotothe <= 4 ? bitsize_twotothe : 4);
            bitsize_twotothe = bitsize_twotothe <= 4 ? 0 : bitsize_twotothe - 4;
            // In order to assure the max values are reachable but unsupported frequencies are rejected
            // both the PRED and PODF dividers are not used beyond the 1 and 7 bits respectivly
            SAI_CLK_PRED = bitsize_twotothe >= 3 ? (byte)7 : (byte)(((byte)1 << bitsize_twotothe) - 1);
            bitsize_twotothe = bitsize_twotothe >= 3 ? bitsize_twotothe - 3 : 0;
            SAI_CLK_PODF = (byte)(((uint)1 << bitsize_twotothe) - 1);
        }

        /// <summary>
        /// Attempts to calculate a post divider to fit the desired frequency
        /// assuming pre and post are maxed out
        /// </summary>
        /// <param name="fout">output frequency</param>
        /// <returns>scaled frequency after the post divider</returns>
        private double GetPODF(double fout)
        {
            // will divide clock by PODF * PRED
            // Remove fractional portion, since it will always be rounded down
            int iFout = (int)fout;
            // Will divde max value by desired frequency
            // if this is > 64 use the max pODF value.
            int PODF = 300000000 / iFout;
            // The divisor is 300 MHz over the integer part of fout, capped at 64. An fout under 1
            // Hz makes the divisor zero and throws.
            if (PODF > 64)
                PODF = 64;
            this.SAI_CLK_PODF = ((byte)(PODF - 1));
            // Return scaled value for next stage
            return fout * PODF;          
        }
        /// <summary>
        /// Attempts to calculate a PRE divider to fit the desired frequency
        /// </summary>
        /// <param name="fout">output frequency</param>
        /// <returns>pre divider, returns negative value if not possible</returns>
        private double GetPRED(double fout)
        {
            // Picks the smallest factor 1-8 that lifts fout above 40.625 MHz and stores it minus
            // one; returns -1 when even ×8 is not enough.
            if (fout > 40.625E6)
            {
                SAI_CLK_PRED = 0x00;
                return fout;
            }
            else
            {
                for (int i = 1; i <= 8; i++)
                {
                    if (fout * i > 40.625E6)
                    {
                        SAI_CLK_PRED = (byte)(i - 1);
                        return fout * i;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Attempts to determine a post divider, power of two, to fit the desired frequency
        /// </summary>
        /// <param name="fout">desired frequency</param>
        /// <returns>shift for PLL</returns>
        private double GetPostDiv(double fout)
        {
            // Tries ×1 to ×16 and keeps the first factor that lands strictly inside the PLL band;
            // returns -1 when none does.
            for (int i = 0; i <= 4; i++)
            {
                int div = (1 << i);
                if ((fout* div) > fpllmin && (fout*div) < fpllmax)
                {
                    SetPostDividerValues(i);
                    return fout * div;
                }
            }
            return -1;
        }
        /// <summary>
        /// Sets the two post divider values
        /// </summary>
        /// <param name="power">The power of output divider (power of 2)</param>
        private void SetPostDividerValues(int power) {
            // Powers 0-4 give total divisions of 1, 2, 4, 8 and 16 through postdivmap and
            // audiodivmap; any other power leaves both fields as they were.
            switch (power)
            {
                case 0:
                    POST_DIV_SELECT = 2;
                    AUDIO_DIV = 0;
                    break;
                case 1:
                    POST_DIV_SELECT = 1;
                    AUDIO_DIV = 0;
                    break;
                case 2:
                    POST_DIV_SELECT = 0;
                    AUDIO_DIV = 0;
                    break;
                case 3:
                    POST_DIV_SELECT = 0;
                    AUDIO_DIV = 1;
                    break;
                case 4:
                    POST_DIV_SELECT = 0;
                    AUDIO_DIV = 3;
                    break;
            }
        }

        /// <summary>
        /// Computes the predicted frequency of a SAI module with the a
        /// given configuration.
        /// </summary>
        private void GetActualFrequency()
        {
            // Example: 24 MHz × 32.768 = 786.432 MHz, divided by 4, 4, 4 and 1, gives 12.288 MHz.
            double result2 = refclk * (DIV_SELECT + ((double)NUMERATOR / (double)DENOMINATOR));
            result2 = result2 / this.postdivmap[POST_DIV_SELECT] / this.audiodivmap[AUDIO_DIV];
            result2 = result2 / (SAI_CLK_PRED + 1) / (SAI_CLK_PODF + 1);
            ActualFrequency = result2;
        }

        /// <summary>
        /// Calculates the next power of two value fitting a given number.
        /// Example: 51 -> 64 ;; 256 -> 256 ;; 33 -> 64 ;; 34 -> 64
        /// </summary>
        /// <param name="value">Number to calculate from.</param>
        /// <returns>The minimum power of two that will fit the given value.</returns>
        private int NextPow2(double value)
        {
            int ivalue = (int)Math.Ceiling(value);
            int power = 0;
            for (power = 0; power < 32; power++)
            {
                // power ends as the number of leading zero bits, which locates the highest set
                // bit.
                if ((ivalue & (2147483648u >> power)) != 0)
                    break;
            }
            uint mask = (uint)(0xFFFFFFFFu >> (power + 1));
            // If no bit below the highest is set, the value is already a power of two and is
            // returned as is. 52 has bits set below 32, so it becomes 64.
            if ((mask & ivalue) == 0)
                return ivalue;
            return (int)(2147483648u >> (power - 1));
        }

        /// <summary>
        /// Converts real numbers to fractions
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="accuracy">Accuracy of conversion</param>
        /// <returns></returns>
        private Fraction RealToFraction(double value, double accuracy)
        {
            if (accuracy <= 0.0 || accuracy >= 1.0)
            {
                throw new ArgumentOutOfRangeException("accuracy", "Must be > 0 and < 1.");
            }

            int sign = Math.Sign(value);

            if (sign == -1)
            {
                value = Math.Abs(value);
            }

            // Accuracy is the maximum relative error; convert to absolute maximum
            double error = (sign == 0) ? accuracy : value * accuracy;

            // The integer part is split off, and the search runs on the remainder in [0, 1).
            int n = (int)Math.Floor(value);
            value -= n;

            if (value < error)
            {
                return new Fraction(sign * n, 1);
            }

            if (1 - error < value)
            {
                return new Fraction(sign * (n + 1), 1);
            }

            // The lower fraction is 0/1
            int lower_n = 0;
            int lower_d = 1;

            // The upper fraction is 1/1
            int upper_n = 1;
            int upper_d = 1;

            // Stern-Brocot search: the mediant of the two bounds replaces whichever bound lies on
            // its side of the target interval, until a mediant falls within error. The first hit
            // therefore has the smallest denominator.
            while (true)
            {
                // The middle fraction is (lower_n + upper_n) / (lower_d + upper_d)
                int middle_n = lower_n + upper_n;
                int middle_d = lower_d + upper_d;

                if (middle_d * (value + error) < middle_n)
                {
                    // real + error < middle : middle is our new upper
                    upper_n = middle_n;
                    upper_d = middle_d;
                }
                else if (middle_n < (value - error) * middle_d)
                {
                    // middle < real - error : middle is our new lower
                    lower_n = middle_n;
                    lower_d = middle_d;
                }
                else
                {
                    // Middle is our best fraction
                    return new Fraction((n * middle_d + middle_n) * sign, middle_d);
                }
            }
        }

        /// <summary>
        /// N carries the sign; D is always positive as built here.
        /// </summary>
        public struct Fraction
        {
            public Fraction(int n, int d) : this()
            {
                N = n;
                D = d;
            }

            public int N { get; private set; }
            public int D { get; private set; }
        }
    }
}
