/*
 * Holds one second-order IIR filter section as five coefficients normalised so that a0 is 1, in
 * two copies: doubles and fixed-point integers scaled by 2 to the power of precision.
 * SetParameters goes forward, computing the coefficients for a filter type from centre frequency,
 * Q and gain in dB. The SetCoefficients overloads go backward: they load coefficients, then
 * ExtractParameters infers the filter type, F0, Q and A_dB by matching coefficient patterns.
 * sampleRate and precision must be set before either direction is used, because both take part in
 * the arithmetic.
 */
using System;

namespace AUDINT4Interface
{
    public class Biquad
    {
        /// <summary>
        /// Unknown is only produced by ExtractParameters, when coefficients match no recognised
        /// pattern.
        /// </summary>
        public enum FilterTypes
        {
            Mute,
            Flat,
            Lowpass,
            Highpass,
            Bandpass,
            BandpassQ,
            Notch,
            Allpass,
            Peaking,
            LowShelf,
            HighShelf,
            Unknown
        };

        /// <summary>
        /// Fixed-point copies, each equal to the double value times 2^precision truncated toward
        /// zero.
        /// </summary>
        private int _Ib0;
        private int _Ib1;
        private int _Ib2;
        private int _Ia1;
        private int _Ia2;

        /// <summary>
        /// The a terms carry the sign they have in the denominator 1 + a1·z⁻¹ + a2·z⁻², so a
        /// lowpass has a negative a1.
        /// </summary>
        private double _Db0;
        private double _Db1;
        private double _Db2;
        private double _Da1;
        private double _Da2;

        /// <summary>
        /// Scratch values shared by SetParameters and ExtractParameters and overwritten on every
        /// call; they do not reliably describe the current filter.
        /// </summary>
        private double w0;
        private double A;
        private double alpha;
        private double cosw0;

        public FilterTypes filterType { get; set; }
        public double sampleRate { get; set; } = 48000;
        public double F0 { get; private set; }
        public double A_dB { get; private set; }
        public double Q { get; private set; }
        /// <summary>
        /// With 28 fractional bits only coefficients whose magnitude is below 2^(31−28) = 8 fit in
        /// an int.
        /// </summary>
        public double precision { get; set; } = 28;

        /// <summary>
        /// Tolerance for the computed comparisons in ExtractParameters; the structural tests there
        /// use exact equality instead.
        /// </summary>
        private double marginOfError = 0.00002;

        public Biquad()
        {
            filterType = FilterTypes.Mute;
            sampleRate = (double)48000;
            precision = 28;
        }

        public void SetParameters(double fc, double q, double gain, FilterTypes typ)
        {
            this.F0 = fc;
            this.Q = q;
            this.A_dB = gain;
            this.filterType = typ;

            // For example, fc = 1000 and sampleRate = 48000 give w0 ≈ 0.1309 rad. With q = 0.7071
            // this gives alpha ≈ 0.0923.
            w0 = (2 * Math.PI * fc / sampleRate);
            // A is the square root of the linear gain, because the peaking and shelf formulas use
            // it that way; 6 dB gives A ≈ 1.41.
            A = Math.Pow(10, (gain / 40));
            alpha = Math.Sin(w0) / (2 * q);
            cosw0 = Math.Cos(w0);

            switch (typ)
            {
                case FilterTypes.Mute:
                // Unknown and any other unlisted type also fall here and produce an all-zero,
                // muting section.
                default:
                    _Db0 = 0;
                    _Db1 = 0;
                    _Db2 = 0;
                    _Da1 = 0;
                    _Da2 = 0;
                    break;

                case FilterTypes.Flat:
                    // Flat uses the full linear gain in b0 only, so 6 dB gives b0 ≈ 2.0.
                    _Db0 = Math.Pow(10, (gain / 20));
                    _Db1 = 0;
                    _Db2 = 0;
                    _Da1 = 0;
                    _Da2 = 0;
                    break;

                case FilterTypes.Lowpass:
                    // With the example values above this gives b0 ≈ 0.0039, b1 ≈ 0.0078, a1 ≈
                    // −1.815 and a2 ≈ 0.831.
                    _Db0 = (1 - cosw0) / 2 / (1 + alpha);
                    _Db1 = (1 - cosw0) / (1 + alpha);
                    _Db2 = _Db0;
                    _Da1 = -2 * cosw0 / (1 + alpha);
                    _Da2 = (1 - alpha) / (1 + alpha);
                    break;

                case FilterTypes.Highpass:
                    _Db0 = (1 + cosw0) / 2 / (1 + alpha);
                    _Db1 = -(1 + cosw0) / (1 + alpha);
                    _Db2 = _Db0;
                    _Da1 = -2 * cosw0 / (1 + alpha);
                    _Da2 = (1 - alpha) / (1 + alpha);
                    break;

                case FilterTypes.Bandpass:
                    _Db0 = alpha / (1 + alpha);
                    _Db1 = 0;
                    _Db2 = -_Db0;
                    _Da1 = -2 * cosw0 / (1 + alpha);
                    _Da2 = (1 - alpha) / (1 + alpha);
                    break;

                case FilterTypes.BandpassQ:
                    _Db0 = Q * alpha / (1 + alpha);
                    _Db1 = 0;
                    _Db2 = -_Db0;
                    _Da1 = -2 * cosw0 / (1 + alpha);
                    _Da2 = (1 - alpha) / (1 + alpha);
                    break;

                case FilterTypes.Notch:
                    _Db0 = 1 / (1 + alpha);
                    _Db1 = -2 * cosw0 / (1 + alpha);
                    _Db2 = _Db0;
                    _Da1 = -2 * cosw0 / (1 + alpha);
                    _Da2 = (1 - alpha) / (1 + alpha);
                    break;

                case FilterTypes.Allpass:
                    _Db0 = (1 - alpha) / (1 + alpha);
                    _Db1 = -2 * cosw0 / (1 + alpha);
                    // Always equals 1.
                    _Db2 = (1 + alpha) / (1 + alpha);
                    _Da1 = -2 * cosw0 / (1 + alpha);
                    _Da2 = (1 - alpha) / (1 + alpha);
                    break;

                case FilterTypes.Peaking:
                    _Db0 = (1 + (alpha * A)) / (1 + (alpha / A));
                    _Db1 = -2 * cosw0 / (1 + (alpha / A));
                    _Db2 = (1 - (alpha * A)) / (1 + (alpha / A));
                    _Da1 = -2 * cosw0 / (1 + (alpha / A));
                    _Da2 = (1 - (alpha / A)) / (1 + (alpha / A));
                    break;

                case FilterTypes.LowShelf:
                    _Db0 = A * ((A + 1) - ((A - 1) * cosw0) + 2 * Math.Sqrt(A) * alpha) / ((A + 1) + ((A - 1) * cosw0) + 2 * Math.Sqrt(A) * alpha);
                    _Db1 = 2 * A * ((A - 1) - ((A + 1) * cosw0)) / ((A + 1) + ((A - 1) * cosw0) + 2 * Math.Sqrt(A) * alpha);
                    _Db2 = A * ((A + 1) - ((A - 1) * cosw0) - 2 * Math.Sqrt(A) * alpha) / ((A + 1) + ((A - 1) * cosw0) + 2 * Math.Sqrt(A) * alpha);
                    _Da1 = -2 * ((A - 1) + ((A + 1) * cosw0)) / ((A + 1) + ((A - 1) * cosw0) + 2 * Math.Sqrt(A) * alpha);
                    _Da2 = ((A + 1) + ((A - 1) * cosw0) - 2 * Math.Sqrt(A) * alpha) / ((A + 1) + ((A - 1) * cosw0) + 2 * Math.Sqrt(A) * alpha);
                    break;

                case FilterTypes.HighShelf:
                    _Db0 = A * ((A + 1) + ((A - 1) * cosw0) + 2 * Math.Sqrt(A) * alpha) / ((A + 1) - ((A - 1) * cosw0) + 2 * Math.Sqrt(A) * alpha);
                    _Db1 = -2 * A * ((A - 1) + ((A + 1) * cosw0)) / ((A + 1) - ((A - 1) * cosw0) + 2 * Math.Sqrt(A) * alpha);
                    _Db2 = A * ((A + 1) + ((A - 1) * cosw0) - 2 * Math.Sqrt(A) * alpha) / ((A + 1) - ((A - 1) * cosw0) + 2 * Math.Sqrt(A) * alpha);
                    _Da1 = 2 * ((A - 1) - ((A + 1) * cosw0)) / ((A + 1) - ((A - 1) * cosw0) + 2 * Math.Sqrt(A) * alpha);
                    _Da2 = ((A + 1) - ((A - 1) * cosw0) - 2 * Math.Sqrt(A) * alpha) / ((A + 1) - ((A - 1) * cosw0) + 2 * Math.Sqrt(A) * alpha);
                    break;
            }

            // Keeps the integer copies in step with the new doubles, using the current precision.
            UpdateIntegerValuesFromDoubles();
        }

        /// <summary>
        /// lsb is a double, so b0 / lsb is floating-point division. At precision 28, b0 = 134217728
        /// becomes 0.5.
        /// </summary>
        public void SetCoefficients(int b0, int b1, int b2, int a1, int a2)
        {
            _Ib0 = b0;
            _Ib1 = b1;
            _Ib2 = b2;
            _Ia1 = a1;
            _Ia2 = a2;

            double lsb = (double)Math.Pow(2, precision);

            _Db0 = (double)(b0 / lsb);
            _Db1 = (double)(b1 / lsb);
            _Db2 = (double)(b2 / lsb);
            _Da1 = (double)(a1 / lsb);
            _Da2 = (double)(a2 / lsb);

            ExtractParameters();
        }

        /// <summary>
        /// The integer copies are truncated toward zero, so a tiny negative coefficient such as
        /// −1e−9 becomes 0 at precision 28.
        /// </summary>
        public void SetCoefficients(double b0, double b1, double b2, double a1, double a2)
        {
            _Db0 = b0;
            _Db1 = b1;
            _Db2 = b2;
            _Da1 = a1;
            _Da2 = a2;

            double lsb = (double)Math.Pow(2, precision);

            _Ib0 = (int)(b0 * lsb);
            _Ib1 = (int)(b1 * lsb);
            _Ib2 = (int)(b2 * lsb);
            _Ia1 = (int)(a1 * lsb);
            _Ia2 = (int)(a2 * lsb);

            ExtractParameters();
        }

        private void UpdateIntegerValuesFromDoubles()
        {
            double lsb = (double)Math.Pow(2, precision);

            _Ib0 = (int)(_Db0 * lsb);
            _Ib1 = (int)(_Db1 * lsb);
            _Ib2 = (int)(_Db2 * lsb);
            _Ia1 = (int)(_Da1 * lsb);
            _Ia2 = (int)(_Da2 * lsb);
        }

        private void ExtractParameters()
        {
            // Tests run in a fixed order, and the first match wins. The order is: all zero (Mute),
            // b0 only (Flat), b0 == b2 (Notch, Lowpass or Highpass), b0 == −b2 (the two
            // bandpasses), b1 == a1 (Allpass or Peaking), and finally the shelves. Reordering them
            // would misclassify types; for example, a Notch also has b1 == a1.
            double gain = 0;
            double r = 0;
            double temp;

            // Mute
            if ((_Db0 == 0) && (_Db1 == 0) && (_Db2 == 0) && (_Da1 == 0) && (_Da2 == 0))
            {
                this.filterType = FilterTypes.Mute;
                this.F0 = 0;
                this.Q = 1;
                this.A_dB = double.NegativeInfinity;

                return;
            }

            // Flat
            if ((_Db0 != 0) && (_Db1 == 0) && (_Db2 == 0) && (_Da1 == 0) && (_Da2 == 0))
            {
                this.filterType = FilterTypes.Flat;
                this.F0 = 0;
                this.Q = 1;
                this.A_dB = 20 * Math.Log10(Math.Abs(_Db0));

                return;
            }

            // Lowpass, Highpass, Bandpass, BandpassQ or Notch

            if (_Db0 == _Db2)        // Lowpass, Highpass or Notch
            {
                // Inverts a2 = (1 − alpha)/(1 + alpha). w0 then follows from a1 = −2·cos(w0)/(1 +
                // alpha).
                alpha = (1 - _Da2) / (1 + _Da2);

                temp = _Da1 * (1 + alpha);
                w0 = Math.Acos(-temp / 2);

                this.F0 = (w0 * sampleRate) / (2 * Math.PI);
                this.Q = (Math.Sin(w0) / (2 * alpha));

                this.A_dB = 0;

                // Notch
                if (_Db1 == _Da1)
                {
                    // Uses exact equality, because the Notch formulas set b1 and a1 from the same
                    // expression.
                    this.filterType = FilterTypes.Notch;
                    return;
                }
                // Lowpass
                else if (Math.Abs(_Db1 - ((1 - Math.Cos(w0)) / (1 + alpha))) < marginOfError)
                {
                    this.filterType = FilterTypes.Lowpass;
                    return;
                }
                // Highpass
                else if (Math.Abs(_Db1 - (-(1 + Math.Cos(w0)) / (1 + alpha))) < marginOfError)
                {
                    this.filterType = FilterTypes.Highpass;
                    return;
                }
                else
                {
                    filterType = FilterTypes.Unknown;
                    return;
                }
            }

            if (_Db0 == -_Db2)       // Bandpass or BandpassQ
            {
                alpha = (1 - _Da2) / (1 + _Da2);

                temp = _Da1 * (1 + alpha);
                w0 = Math.Acos(-temp / 2);

                this.F0 = (w0 * sampleRate) / (2 * Math.PI);
                this.Q = Math.Sin(w0) / (2 * alpha);

                this.A_dB = 0;

                // Bandpass
                if (Math.Abs((_Db0 * (1 + alpha)) - alpha) < marginOfError)
                {
                    this.filterType = FilterTypes.Bandpass;
                    return;
                }
                // BandpassQ
                else if (Math.Abs((_Db0 * (1 + alpha)) - (alpha * Q)) < marginOfError)
                {
                    this.filterType = FilterTypes.BandpassQ;
                    return;
                }
                else
                {
                    filterType = FilterTypes.Unknown;
                    return;
                }
            }

            // Allpass or Peaking

            if (_Da1 == _Db1)        // Allpass or Peaking
            {
                // Allpass
                if (Math.Abs(_Db0 - _Da2) < marginOfError)
                {
                    // Allpass is recognised by b0 matching a2, as both are (1 − alpha)/(1 +
                    // alpha).
                    alpha = (1 - _Da2) / (1 + _Da2);

                    temp = _Da1 * (1 + alpha);
                    w0 = Math.Acos(-temp / 2);

                    this.F0 = (w0 * sampleRate) / (2 * Math.PI);
                    this.Q = Math.Sin(w0) / (2 * alpha);

                    this.A_dB = 0;

                    filterType = FilterTypes.Allpass;
                    return;
                }
                // Peaking
                else
                {
                    filterType = FilterTypes.Peaking;

                    // From the Peaking formulas, (b2 − b0)/(b2 + b0 − 2) = A². So r is A, and
                    // 40·log10(r) recovers the gain in dB: 6 dB gives r² ≈ 1.995.
                    r = Math.Sqrt((_Db2 - _Db0) / (_Db2 + _Db0 - 2));

                    this.A_dB = 40 * Math.Log10(r);
                    alpha = r * (1 - _Db2) / (_Db2 + (r * r));

                    temp = _Da1 * (1 + (alpha / r));
                    w0 = Math.Acos(-temp / 2);

                    this.F0 = (w0 * sampleRate) / (2 * Math.PI);
                    this.Q = Math.Sin(w0) / (2 * alpha);
                    return;
                }
            }

            // LowShelf or HighShelf

            // LowShelf
            gain = 20 * Math.Log10(((_Db0 + _Db1 + _Db2) / (1 + _Da1 + _Da2)));
            // The gain just computed is the response at z = 1 (DC), which for a low shelf equals
            // A², so r recovers A. The recomputed b1 below then confirms whether the coefficients
            // really are a low shelf.
            r = Math.Pow(10, (gain / 40));
            alpha = -((Math.Sqrt(r) * (r + 1) * (_Da2 - 1)) / (2 * (r + _Db2)));
            w0 = Math.Acos(((4 * Math.Sqrt(r) * alpha) / (1 - _Da2) - (r + 1) - 2 * Math.Sqrt(r) * alpha) / (r - 1));

            if (Math.Abs(((2 * r * (r - 1 - ((r + 1) * Math.Cos(w0)))) / (r + 1 + ((r - 1) * Math.Cos(w0)) + 2 * Math.Sqrt(r) * alpha)) - _Db1) < marginOfError)
            {
                this.F0 = (w0 * sampleRate) / (2 * Math.PI);
                this.Q = Math.Sin(w0) / (2 * alpha);
                this.A_dB = gain;

                filterType = FilterTypes.LowShelf;
                return;
            }

            // Otherwise we have to presume its a HighShelf
            gain = 20 * Math.Log10(((_Db0 - _Db1 + _Db2) / (1 - _Da1 + _Da2)));
            // For a high shelf the full gain appears at z = −1 (Nyquist), hence the sign changes
            // on b1 and a1 when computing gain.
            r = Math.Pow(10, (gain / 40));
            alpha = -((Math.Sqrt(r) * (r + 1) * (_Da2 - 1)) / (2 * (r + _Db2)));
            w0 = Math.Acos(((4 * Math.Sqrt(r) * alpha) / (1 - _Da2) - (r + 1) - 2 * Math.Sqrt(r) * alpha) / -(r - 1));

            this.F0 = (w0 * sampleRate) / (2 * Math.PI);
            this.Q = Math.Sin(w0) / (2 * alpha);
            this.A_dB = gain;

            filterType = FilterTypes.HighShelf;
        }


    }
}
