/*
 * Holds the five coefficients of one second-order filter section, normalized so that a0 is 1, both
 * as doubles and as integers scaled by 2^precision. SetParameters works forward: from F0, Q, gain
 * in dB and a filter type it computes the doubles with the usual second-order design formulas,
 * then derives the integers. The SetCoefficients overloads work backward: they store one form,
 * derive the other, and call ExtractParameters to classify the coefficients and recover F0, Q and
 * A_dB. sampleRate and precision are read at the moment of each call and nothing is recomputed
 * later, so set them first.
 */
using System;
using System.Linq;

namespace AUDINT3Interface
{
    public class Biquad
    {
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
            /// <summary>
            /// Set only by ExtractParameters, for coefficients with b0 equal to b2 or to -b2 that
            /// match none of the types tested in that family.
            /// </summary>
            Unknown
        }

        public FilterTypes filterType { get; set; }
        public double sampleRate { get; set; }
        /// <summary>
        /// Number of fraction bits in the fixed-point form. The default 28 scales by 2^28 =
        /// 268435456, so 0.5 becomes 134217728, and only coefficients between -8 and 8 fit in an
        /// int.
        /// </summary>
        public double precision { get; set; }

        /// <summary>
        /// Fixed-point copies of the doubles below. a1 and a2 are the terms of the denominator 1 +
        /// a1·z⁻¹ + a2·z⁻², so they keep the sign from the design formulas: a1 is -2·cos w0 divided
        /// by a0 for most types.
        /// </summary>
        int _Ib0, _Ib1, _Ib2, _Ia1, _Ia2;
        double _Db0, _Db1, _Db2, _Da1, _Da2;
        /// <summary>
        /// Working values shared by SetParameters and ExtractParameters, overwritten on each call.
        /// </summary>
        double w0, A, alpha, cosw0;

        public double F0 { get; private set; }
        public double A_dB { get; private set; }
        public double Q { get; private set; }

        /// <summary>
        /// Tolerance for the approximate matches in ExtractParameters; fixed-point truncation at
        /// precision 28 is at most 2^-28 ≈ 3.7e-9 per coefficient, far inside it.
        /// </summary>
        double marginOfError = 0.00002;


        //Don't support arbitrary shifts quickly lol
        public Biquad()
        {
            // Starts muted with all coefficients zero, at a sample rate of 48000 and 28 fraction
            // bits.
            filterType = FilterTypes.Mute;
            sampleRate = 48000.0;
            precision = 28;
        }


        //Set all the class values and calculate coefficients
        public void SetParameters(double fc, double q, double gain, FilterTypes typ)
        {
            // Stores the requested values as given; this path does not run ExtractParameters, so
            // F0, Q and A_dB are exactly what was passed.
            F0 = fc;
            Q = q;
            A_dB = gain;
            filterType = typ;

            // Example: fc 1000 at 48000 gives w0 = 2π/48 ≈ 0.1309 and cos w0 ≈ 0.9914, and with q
            // 0.7071, alpha ≈ 0.0923. A is the square root of the linear gain, so 6 dB gives A ≈
            // 1.41. Mute and Flat do not use alpha, so any q works for them.
            w0 = 2 * Math.PI * fc / sampleRate;
            A = Math.Pow(10.0, gain / 40.0);
            alpha = Math.Sin(w0) / 2 / q;
            cosw0 = Math.Cos(w0);

            switch (typ)
            {
                case FilterTypes.Mute:
                    _Db0 = 0.0;
                    _Db1 = 0.0;
                    _Db2 = 0.0;
                    _Da1 = 0.0;
                    _Da2 = 0.0;
                    break;
                case FilterTypes.Flat:
                    // Flat is a pure gain: 6 dB gives b0 = 10^(6/20) ≈ 1.995.
                    _Db0 = Math.Pow(10.0, gain / 20.0);
                    _Db1 = 0.0;
                    _Db2 = 0.0;
                    _Da1 = 0.0;
                    _Da2 = 0.0;
                    break;
                case FilterTypes.Lowpass:
                    double _Db_div_a0 = (1 + alpha);
                    // Each case divides by its own a0, here 1 + alpha, so that a0 becomes 1. With
                    // the example above, b0 ≈ 0.0086 / 2 / 1.0923 ≈ 0.0039.
                    _Db0 = ((1 - cosw0) / 2) / _Db_div_a0;
                    _Db1 = ((1 - cosw0)) / _Db_div_a0;
                    _Db2 = _Db0;
                    _Da1 = (-2 * cosw0) / _Db_div_a0;
                    _Da2 = ((1 - alpha) / (1 + alpha));
                    break;
                case FilterTypes.Highpass:
                    _Db_div_a0 = (1 + alpha);
                    _Db0 = ((1 + cosw0) / 2) / _Db_div_a0;
                    _Db1 = (-(1 + cosw0)) / _Db_div_a0;
                    _Db2 = _Db0;
                    _Da1 = ((-2 * cosw0) / (1 + alpha));
                    _Da2 = ((1 - alpha) / (1 + alpha));
                    break;
                case FilterTypes.Bandpass:
                    _Db_div_a0 = (1 + alpha);
                    // b0 = alpha / (1 + alpha) gives a peak gain of 1 (0 dB) at F0.
                    _Db0 = (alpha) / _Db_div_a0;
                    _Db1 = 0;
                    _Db2 = -_Db0;
                    _Da1 = ((-2 * cosw0) / (1 + alpha));
                    _Da2 = ((1 - alpha) / (1 + alpha));
                    break;
                case FilterTypes.BandpassQ:
                    //ok this is also weird, thanks peaking eq
                    _Db_div_a0 = (1 + alpha);
                    // Q·alpha equals sin(w0)/2, so the peak gain is Q instead of 1. With Q = 1 the
                    // coefficients equal the Bandpass case, and ExtractParameters reports them as
                    // Bandpass.
                    _Db0 = ((Q * alpha)) / _Db_div_a0;
                    _Db1 = (0);
                    _Db2 = -_Db0;
                    _Da1 = ((-2 * cosw0) / (_Db_div_a0));
                    _Da2 = ((1 - alpha) / (_Db_div_a0));
                    break;
                case FilterTypes.Notch:
                    _Db_div_a0 = (1 + alpha);
                    _Db0 = (1) / _Db_div_a0;
                    _Db1 = ((-2 * cosw0)) / _Db_div_a0;
                    _Db2 = _Db0;
                    _Da1 = ((-2 * cosw0) / (1 + alpha));
                    _Da2 = ((1 - alpha) / (1 + alpha));
                    break;
                case FilterTypes.Allpass:
                    _Db_div_a0 = (1 + alpha);
                    // Here b0 equals a2 and b2 equals 1, which is how ExtractParameters recognizes
                    // an allpass.
                    _Db0 = ((1 - alpha)) / _Db_div_a0;
                    _Db1 = ((-2 * cosw0)) / _Db_div_a0;
                    _Db2 = ((1 + alpha)) / _Db_div_a0;
                    _Da1 = (-2 * cosw0) / _Db_div_a0;
                    _Da2 = ((1 - alpha) / (1 + alpha));
                    break;
                case FilterTypes.Peaking:
                    // Every term is divided by 1 + alpha/A, so b1 equals a1 exactly;
                    // ExtractParameters depends on that exact equality.
                    _Db_div_a0 = (1 + alpha / A);
                    _Db0 = ((1 + alpha * A)) / _Db_div_a0;
                    _Db1 = ((-2 * cosw0)) / _Db_div_a0;
                    _Db2 = ((1 - alpha * A)) / _Db_div_a0;
                    _Da1 = ((-2 * cosw0)) / _Db_div_a0;
                    _Da2 = (1 - alpha / A) / _Db_div_a0;
                    break;
                case FilterTypes.LowShelf:
                    // The shelves use sqrt(A)·alpha as the slope term. At 0 dB, A is 1 and each b
                    // equals its a, giving a flat response.
                    _Db_div_a0 = (A + 1 + (A - 1) * cosw0 + 2 * Math.Sqrt(A) * alpha);
                    _Db0 = (A * ( (A + 1) - (A - 1) * cosw0 + 2 * Math.Sqrt(A) * alpha)) / _Db_div_a0;
                    _Db1 = (2 * A * ( (A - 1) - (A + 1) * cosw0)) / _Db_div_a0;
                    _Db2 = (A * ( (A + 1) - (A - 1) * cosw0 - 2 * Math.Sqrt(A) * alpha)) / _Db_div_a0;
                    _Da1 = ((-2 * ( (A - 1) + (A + 1) * cosw0))) / _Db_div_a0;
                    _Da2 = ((A + 1 + (A - 1) * cosw0 - 2 * Math.Sqrt(A) * alpha)) / _Db_div_a0;
                    break;
                case FilterTypes.HighShelf:
                    _Db_div_a0 = (A + 1 - (A - 1) * cosw0 + 2 * Math.Sqrt(A) * alpha);
                    _Db0 = (A *( (A + 1) + (A - 1) * cosw0 + 2 * Math.Sqrt(A) * alpha)) / _Db_div_a0;
                    _Db1 = ((-2 * A * ( (A - 1) + (A + 1) * cosw0))) / _Db_div_a0;
                    _Db2 = (A *( (A + 1) + (A - 1) * cosw0 - 2 * Math.Sqrt(A) * alpha)) / _Db_div_a0;
                    _Da1 = ((2 * ( (A - 1) - (A + 1) * cosw0))) / _Db_div_a0;
                    _Da2 = ((A + 1 - (A - 1) * cosw0 - 2 * Math.Sqrt(A) * alpha)) / _Db_div_a0;
                    break;
            }

            // Refreshes the fixed-point copies from the new doubles at the current precision.
            UpdateIntegerValuesFromDoubles();

        }

        //Set the coefficient directly but assume they're given as integer values for the selected precision
        public void SetCoefficients(int b0, int b1, int b2, int a1, int a2)
        {
            _Ib0 = b0;
            _Ib1 = b1;
            _Ib2 = b2;
            _Ia1 = a1;
            _Ia2 = a2;

            double scalar = Math.Pow(2, precision);

            // Dividing by 2^precision is exact, so 134217728 at precision 28 gives 0.5, and equal
            // integers give equal doubles for the exact tests in ExtractParameters.
            _Db0 = (double)b0 / scalar;
            _Db1 = (double)b1 / scalar;
            _Db2 = (double)b2 / scalar;
            _Da1 = (double)a1 / scalar;
            _Da2 = (double)a2 / scalar;

            ExtractParameters();
        }

        public void SetCoefficients(double b0, double b1, double b2, double a1, double a2)
        {
            _Db0 = b0;
            _Db1 = b1;
            _Db2 = b2;
            _Da1 = a1;
            _Da2 = a2;

            double scalar = Math.Pow(2, precision);

            // The cast truncates toward zero, so each integer can differ from its double by just
            // under one step of 2^-precision; the doubles kept are the ones given.
            _Ib0 = (int)(b0 * scalar);
            _Ib1 = (int)(b1 * scalar);
            _Ib2 = (int)(b2 * scalar);
            _Ia1 = (int)(a1 * scalar);
            _Ia2 = (int)(a2 * scalar);

            ExtractParameters();
        }

        void UpdateIntegerValuesFromDoubles()
        {
            double scalar = Math.Pow(2, precision);

            _Ib0 = (int)(_Db0 * scalar);
            _Ib1 = (int)(_Db1 * scalar);
            _Ib2 = (int)(_Db2 * scalar);
            _Ia1 = (int)(_Da1 * scalar);
            _Ia2 = (int)(_Da2 * scalar);
        }

        //Extract parameters from given b0,b1,b2,a1,a2
        void ExtractParameters()
        {
            //Mute
            if ((_Db0 == 0) && (_Db1 == 0) && (_Db2 == 0) && (_Da1 == 0) && (_Da2 == 0))
            {
                // All five zero means mute; its gain is reported as negative infinity.
                filterType = FilterTypes.Mute;
                F0 = 0.0;
                Q = 1.0;
                A_dB = double.NegativeInfinity;
                return;
            }

            //Flat
            if ((_Db0 != 0) && (_Db1 == 0) && (_Db2 == 0) && (_Da1 == 0) && (_Da2 == 0))
            {
                filterType = FilterTypes.Flat;
                F0 = 0.0;
                Q = 1.0;
                // Only b0 is nonzero, so this is a pure gain: b0 = 0.5 gives about -6.02 dB, and
                // the absolute value reads a negative b0 as an inverted gain.
                A_dB = 20 * Math.Log10(Math.Abs(_Db0));
                return;
            }
            // The tests below run in a fixed order and each returns on its first match: exact
            // equalities pick the family, and marginOfError checks pick the type within it.
            double sqt;

            //The following filters will have SYMMETRICAL b0 and b2
            //Lowpass, Highpass, Notch
            if (_Db0 == _Db2)
            {
                // Inverts a2 = (1 - alpha)/(1 + alpha) to get alpha = (1 - a2)/(1 + a2), so a2 ≈
                // 0.831 gives alpha ≈ 0.0923. Then a1·(1 + alpha) = -2·cos w0, so w0 =
                // acos(-sqt/2), and F0 and Q follow from w0.
                alpha = (1 - _Da2) / (1 + _Da2);
                sqt = _Da1 * (1 + alpha);

                w0 = Math.Acos(-sqt / 2);
                
                F0 = (w0 * sampleRate) / (2 * Math.PI);
                Q = Math.Sin(w0) / 2 / alpha;
                A_dB = 0;

                //Notch
                if (_Db1 == _Da1)
                {
                    // Notch coefficients also have a1 equal to b1, so this family test must stay
                    // ahead of the allpass and peaking test below.
                    filterType = FilterTypes.Notch;
                    return;
                }

                //Lowpass
                if (Math.Abs(_Db1 - ((1 - Math.Cos(w0)) / (1 + alpha))) < marginOfError)
                {
                    filterType = FilterTypes.Lowpass;
                    return;
                }

                //Highpass
                if (Math.Abs(_Db1 + ((1 + Math.Cos(w0)) / (1 + alpha))) < marginOfError)
                {
                    filterType = FilterTypes.Highpass;
                    return;
                }

                //Undefined symmetry, shouldnt be possible
                filterType = FilterTypes.Unknown;
                return;
            }


            //Unity gain Bandpass (L)
            //==gain_dB = 0
            if (_Db0 == -_Db2)
            {
                alpha = (1 - _Da2) / (1 + _Da2);
                sqt = _Da1 * (1 + alpha);

                w0 = Math.Acos(-sqt / 2);

                F0 = (w0 * sampleRate) / (2 * Math.PI);
                Q = Math.Sin(w0) / 2 / alpha;
                A_dB = 0;

                //Unity gain Narrow Bandpass
                if(Math.Abs(_Db0 * (1 + alpha) - alpha) < marginOfError)
                {
                    // Bandpass has b0·(1 + alpha) equal to alpha, and BandpassQ has it equal to
                    // alpha·Q; when Q is 1 both match and Bandpass, tested first, wins.
                    filterType = FilterTypes.Bandpass;
                    return;
                }

                //Unity gain Wide Bandpass
                if (Math.Abs(_Db0 * (1 + alpha) - alpha * Q) < marginOfError)
                {
                    filterType = FilterTypes.BandpassQ;
                    return;
                }

                //Undefined symmetry, shouldnt be possible
                filterType = FilterTypes.Unknown;
                return;
            }

            //Unity gain Allpass/Constant Gain Peaking
            //Constant gain Peaking
            if (_Da1 == _Db1)
            {
                //Unity gain allpass
                if (Math.Abs(_Db0 - _Da2) < marginOfError)
                {
                    // An allpass has b0 equal to a2; any other coefficients with a1 equal to b1
                    // are taken as peaking.
                    alpha = (1 - _Da2) / (1 + _Da2);
                    sqt = _Da1 * (1 + alpha);

                    w0 = Math.Acos(-sqt / 2);

                    F0 = (w0 * sampleRate) / (2 * Math.PI);
                    Q = Math.Sin(w0) / 2 / alpha;
                    A_dB = 0;

                    filterType = FilterTypes.Allpass;
                    return;
                }

                //Remaining cases
                filterType = FilterTypes.Peaking;

                // For peaking, (b2 - b0)/(b2 + b0 - 2) works out to A², and alpha = A·(1 - b2)/(b2
                // + A²). With A known, a1·(1 + alpha/A) = -2·cos w0 gives w0. A_dB uses 40·log10
                // because A is the square root of the linear gain.
                double A = Math.Sqrt((_Db2 - _Db0) / (_Db2 + _Db0 - 2));
                A_dB = 40 * Math.Log10(A);
                alpha = A * (1 - _Db2) / (_Db2 + A * A);
                double sqt_n = (_Da1 * ((1 + alpha / A)));
                w0 = Math.Acos(-sqt_n / 2);                
                F0 = (w0 * sampleRate) / (2 * Math.PI);
                Q = Math.Sin(w0) / 2 / alpha;
                return;
            }

            //Unity gain low shelf
            //Unity gain high shelf
            double gain = 20 * Math.Log10((_Db0 + _Db1 + _Db2) / (1 + _Da1 + _Da2));
            // Any other coefficients are tried as a low shelf. Its gain at DC, (b0 + b1 + b2)/(1 +
            // a1 + a2), is A², so s here is A; alpha and w0 are solved from a2 and b2. The match
            // is accepted only if these values reproduce b1 within marginOfError.
            double s = Math.Pow(10, gain / 40);
            alpha = -(Math.Sqrt(s) * (s + 1) * (_Da2 - 1)) / (2*(s + _Db2));
            w0 = Math.Acos((4 * Math.Sqrt(s) * alpha/(1-_Da2) - (s+1) - 2*Math.Sqrt(s)*alpha)/(s - 1));
            
            if (Math.Abs(2.0*s*( (s - 1) - (s + 1)*Math.Cos(w0)) /((s+1) + (s-1)*Math.Cos(w0)+2*Math.Sqrt(s)*alpha) - _Db1) < marginOfError)
            {
                F0 = (w0 * sampleRate) / (2 * Math.PI);
                Q = Math.Sin(w0) / 2 / alpha;
                A_dB = gain;
                filterType = FilterTypes.LowShelf;
                return;
            }

            // Otherwise the same is done with the gain at half the sample rate, (b0 - b1 + b2)/(1
            // - a1 + a2), and the result is reported as a high shelf with no further check.
            gain = 20 * Math.Log10((_Db0 - _Db1 + _Db2) / (1 - _Da1 + _Da2));
            s = Math.Pow(10, gain / 40);
            alpha = -(Math.Sqrt(s) * (s + 1) * (_Da2 - 1)) / (2 * (s + _Db2));
            w0 = Math.Acos((4 * Math.Sqrt(s) * alpha / (1 - _Da2) - (s+1) - 2 * Math.Sqrt(s) * alpha) / ( -(s - 1)));
            

            F0 = (w0 * sampleRate) / (2 * Math.PI);
            Q = Math.Sin(w0) / 2 / alpha;
            A_dB = gain;
            filterType = FilterTypes.HighShelf;
            return;


        }
    }
}
