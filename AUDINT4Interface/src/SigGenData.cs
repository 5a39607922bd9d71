/*
 * Keeps the settings of an eight-channel signal generator on an AUDINT3 board and binds each
 * channel to a row of combo boxes built inside a parent control. Each channel's frequency is held
 * as a double epsilon, 2·sin(π/2·f/fs), and its level as a fraction of full scale; both are scaled
 * to fixed-point ints only when talking to the board. Typed text flows from the KeyPress and Leave
 * handlers into string parsers that pick a unit, convert, write the board through AI3COM, and
 * refill the combo box with the value in every unit. UpdateFromBoard runs the other way, reading
 * all channels and refreshing every control. A small MovingAverage helper sits alongside.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

using System.Text.RegularExpressions;

namespace AUDINT3Interface
{
    #region Moving Average
    /// <summary>
    /// Mean of the last count integers, kept in a ring buffer with a running sum so reading the
    /// average needs no loop; min and max cover every value since the last clear, including values
    /// already pushed out of the window.
    /// </summary>
    public class MovingAverage
    {
        int[] valArray;
        int arraySize;
        public int valCount;
        /// <summary>
        /// Slot holding the oldest value once the buffer is full; it is the next one overwritten.
        /// </summary>
        int arrayIndex;
        /// <summary>
        /// Kept as long so that adding up count int values cannot overflow.
        /// </summary>
        long sum;
        int min;       // offsets for min and max
        int max;

        public double average
        {
            get
            {
                // Divides by the number of values actually held, so before the window fills it is
                // the mean of those seen so far; with nothing held it is 0.0/0.0, which gives NaN.
                return (double)this.sum / (double)this.valCount;
            }
        }

        public int minimum
        {
            get
            {
                return this.min;
            }
        }
        public int maximum
        {
            get
            {
                return this.max;
            }
        }

        /// <summary>
        /// Throws for a count of zero or less. min and max start at 0 until clear is called.
        /// </summary>
        public MovingAverage(int count)
        {
            if (count <= 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            valArray = new int[count];
            arraySize = count;
        }

        public void clear()
        {
            valCount = 0;
            arrayIndex = 0;
            sum = 0;
            // min starts at int.MaxValue so the first element sets it; max starts at 0, so it
            // stays 0 if every element is negative.
            min = int.MaxValue;
            max = 0;
        }

        public void AddElement(int elem)
        {
            // Full window: swap the oldest value out of the sum and the new one in. With count 3,
            // after 1, 2, 3 the sum is 6; adding 4 overwrites slot 0 (the 1), giving sum 9 and
            // average 3.
            if (valCount >= arraySize)
            {
                // array full
                sum -= valArray[arrayIndex];
                sum += elem;
                valArray[arrayIndex++] = elem;
                if (arrayIndex >= arraySize)
                {
                    arrayIndex = 0;
                }
            }
            else
            {
                // While filling, values go into slots 0 to count-1 in order, so slot 0 is the
                // oldest when overwriting begins at arrayIndex 0.
                valArray[valCount++] = elem;
                sum += elem;
            }

            if (elem > max)
            {
                max = elem;

            }

            if (elem < min)
            {
                this.min = elem;
            }
        }
    }
    #endregion

    /// <summary>
    /// Every per-channel array here has eight entries indexed by channel number, and that number is
    /// also the Tag of the channel's combo boxes, which is how each event handler finds its
    /// channel.
    /// </summary>
    public class SigGenData
    {
        #region NVM

        /// <summary>
        /// Each setter writes here first and only updates its local copy when the board call
        /// succeeds.
        /// </summary>
        private AUDINT3Comms.AI3COM board;
        private Control _parentContainer;

        /// <summary>
        /// Epsilon per channel, 2·sin(π/2·f/fs), in the range 0 to 2 for 0 to fs; the level array
        /// holds a fraction of full scale where 1.0 is full.
        /// </summary>
        private double[] _epsArray;
        private double[] _amplArray;
        private double _fs;

        /// <summary>
        /// Scales epsilon to the board integer: eps 1.0 becomes 0x20000000, and the largest eps 2.0
        /// (f = fs) becomes 2^30, which still fits an int.
        /// </summary>
        const int epsFactor = 536870912;      // 2^29
        /// <summary>
        /// A level of 1.0 maps to int.MaxValue.
        /// </summary>
        const int amplFactor = int.MaxValue;  // (2^31)-1

        /// <summary>
        /// The generator modes in the drop-down's order, with the NCO auto sweep last (the highest
        /// mode the automation server accepts).
        /// </summary>
        public enum Modes { DISABLED, SINE, SQUARE, WHITE, PINK, CONSTANT, NCO_AUTO_SWEEP };

        /// <summary>
        /// Replaced as a whole by UpdateFromBoard rather than filled in place.
        /// </summary>
        public AUDINT3Comms.AI3COM.SGEN_MODE[] modeArray;
        public LookAndFeel.ADIComboBox[] cmbModeArray;
        public ComboBox[] cmbFreqArray;
        public ComboBox[] cmbAmplArray;
        /// <summary>
        /// Current display unit per channel; the strings stored here always match an entry of
        /// frequencyUnits or amplitudeUnits so Array.IndexOf can find the combo box index for them.
        /// </summary>
        public string[] freqUnitArray;
        public string[] amplUnitArray;

        // raw array - in steps
        public int[] EpsilonArray
        {
            get
            {
                int[] eps = new int[_epsArray.Length];
                for (int i = 0; i < _epsArray.Length; i++)
                {
                    // The cast truncates toward zero, so a value read back from the board may
                    // differ from the double by under one step.
                    eps[i] = (int)(_epsArray[i] * epsFactor);
                }
                return eps;
            }
            set
            {
                // Copies only where both arrays have entries; surplus input is ignored and
                // channels not covered keep their old values.
                for (int i = 0; i < value.Length && i < _epsArray.Length; i++)
                {
                    _epsArray[i] = value[i] / (double)epsFactor;
                }
            }
        }

        public int[] AmplitudeArray
        {
            get
            {
                int[] amp = new int[_amplArray.Length];
                for (int i = 0; i < _amplArray.Length; i++)
                {
                    amp[i] = (int)(_amplArray[i] * amplFactor);
                }
                return amp;
            }
            set
            {
                for (int i = 0; i < value.Length && i < _amplArray.Length; i++)
                {
                    _amplArray[i] = value[i] / (double)amplFactor;
                }
            }
        }

        // actual values
        public double[] FrequencyArray
        {
            get
            {
                double[] freq = new double[_epsArray.Length];
                for (int i = 0; i < _epsArray.Length; i++)
                {
                    // Inverse of the setter below: eps 1.0 at 48 kHz gives 48000·2·asin(0.5)/π =
                    // 16000 Hz.
                    freq[i] = _fs * 2 * Math.Asin(_epsArray[i] / 2) / Math.PI;
                }
                return freq;
            }
            set
            {
                for (int i = 0; i < value.Length && i < _epsArray.Length; i++)
                {
                    // Example: 16000 Hz at 48 kHz gives 2·sin(π/6) = 1.0.
                    _epsArray[i] = 2 * Math.Sin((Math.PI / 2.0) * (value[i] / _fs));
                }
            }
        }

        // sampling rate
        public double sampleRate
        {
            get
            {
                return _fs;
            }
            set
            {
                // Changes _fs without refreshing the controls; SetSamplingFrequency refreshes
                // them.
                if (value != _fs)
                {
                    _fs = value;
                }
            }
        }

        
        public SigGenData(AUDINT3Comms.AI3COM _brd,Control Parent)
        {
            board = _brd;
            _parentContainer = Parent;
            _epsArray = new double[8];
            _amplArray = new double[8];
            // 48 kHz until SetSamplingFrequency supplies the board's rate.
            _fs = 48e3;
            modeArray = new AUDINT3Comms.AI3COM.SGEN_MODE[8];
            cmbModeArray = new LookAndFeel.ADIComboBox[8];
            cmbFreqArray = new ComboBox[8];
            cmbAmplArray = new ComboBox[8];
            freqUnitArray = new string[8];
            amplUnitArray = new string[8];
            for(int n=0;n < 8;n++) {
                // Every channel starts out shown in Hz and dBFS.
                freqUnitArray[n] = "Hz";
                amplUnitArray[n] = "dBFS";
            }
            // The order of these two lists is the order of the combo box items and the unitIndex
            // accepted by the int overloads of SetFrequencyUnits and SetAmplitudeUnits.
            frequencyUnits = new string[4];
            amplitudeUnits = new string[4];

            frequencyUnits[0] = "Hz";
            frequencyUnits[1] = "f / fs";
            frequencyUnits[2] = "%fs";
            frequencyUnits[3] = "Hex";

            amplitudeUnits[0] = "FFS";
            amplitudeUnits[1] = "dBFS";
            amplitudeUnits[2] = "%FS";
            amplitudeUnits[3] = "Hex";

            // Must run after the arrays above exist, because it fills the combo box arrays.
            CreateSignalGenControls();
        }
        
        // update board with current settings
        public void SetSamplingFrequency(double freq)
        {
            // Rates under 1000 Hz or equal to the current one are ignored. Epsilons are not
            // touched and nothing goes to the board, so the same setting shows a new Hz value: eps
            // 1.0 reads 16 kHz at 48 kHz and 32 kHz at 96 kHz.
            if((freq>=1000.0)&&(freq!=_fs))
            {
                _fs = freq;
                SetAllControls();
            }
        }

        public bool UpdateFromBoard()
        {
            // The out parameter replaces modeArray at once, so if a later read fails the method
            // returns false with the new modes but the old epsilons and levels, and no control
            // refresh.
            if(!board.GetSgenModes(out modeArray)) {
                return false;
            }

            int[] eps = new int[8];
            int[] amp = new int[8];
            if(!board.GetSgenEpsilons(out eps)) {
                return false;
            }
            if(!board.GetSgenLevels(out amp)) {
                return false;
            }
            // The setters turn the board integers back into doubles before the controls are
            // redrawn.
            AmplitudeArray = amp;
            EpsilonArray = eps;
            SetAllControls();
            
            return true;
        }

        #region Accessors / Converters

        /// <summary>
        /// Truncates; -1.0 maps to -(2^31-1).
        /// </summary>
        private int GetAmplitudeInt(double val)
        {
            return (int)((val * amplFactor));
        }
        
        private int GetEpsilonInt(double val)
        {
            return (int)((val*epsFactor));
        }
        
        public string[] frequencyUnits;
        public string[] amplitudeUnits;
        
        /// <summary>
        /// The unit string must equal an entry of frequencyUnits exactly, such as "f / fs"; any
        /// other string or index returns false and leaves the unit unchanged.
        /// </summary>
        public bool SetFrequencyUnits(int index, string unitString)
        {
            if((index<0)||(index>=freqUnitArray.Length)) {
                return false;
            }

            int unitIndex = Array.IndexOf(frequencyUnits, unitString);
            if(unitIndex<0) {
                return false;
            }

            freqUnitArray[index] = frequencyUnits[unitIndex];
            return true;
        }

        /// <summary>
        /// A combo box whose items were just cleared reports SelectedIndex -1, which fails the
        /// range check here and leaves the stored unit alone.
        /// </summary>
        public bool SetFrequencyUnits(int genIndex,int unitIndex)
        {
            if((genIndex<0)||(genIndex>=freqUnitArray.Length)) {
                return false;
            }
            if((unitIndex<0)||(unitIndex>=frequencyUnits.Length)) {
                return false;
            }

            freqUnitArray[genIndex] = frequencyUnits[unitIndex];
            
            return true;
        }

        public bool SetAmplitudeUnits(int index, string unitString)
        {
            if((index<0)||(index>=amplUnitArray.Length)) {
                return false;
            }

            int unitIndex = Array.IndexOf(amplitudeUnits, unitString);
            if(unitIndex<0) {
                return false;
            }
            amplUnitArray[index] = amplitudeUnits[unitIndex];
            return true;
        }

        public bool SetAmplitudeUnits(int genIndex,int unitIndex)
        {
            if((genIndex<0)||(genIndex>=amplUnitArray.Length)) {
                return false;
            }
            if((unitIndex<0)||(unitIndex>=amplitudeUnits.Length)) {
                return false;
            }

            amplUnitArray[genIndex] = amplitudeUnits[unitIndex];
            return true;
        }


        /// <summary>
        /// Unit names are upper-cased and stripped of spaces, so "f / fs" and "F/FS" are the same.
        /// Returns -2 for a bad index and -1 for an unknown unit; callers treat any negative result
        /// as failure.
        /// </summary>
        public double GetFrequency(int index,string unitString)
        {
            double frequency = 0.0;
            if((index<0)||(index>=_epsArray.Length)) {
                return -2.0;
            }
            switch(unitString.ToUpper().Replace(" ",string.Empty)) {
                case "HZ":
                    // Hz
                    frequency = (2 * _fs / Math.PI) * Math.Asin((_epsArray[index] / 2));
                    break;
                case "%FS":
                    // percentage
                    frequency = (1.0 / (Math.PI / 2.0)) * Math.Asin((_epsArray[index] / 2)) * 100.0;
                    break;
                case "F/FS":
                    // fraction
                    frequency = (1.0 / (Math.PI / 2.0)) * Math.Asin((_epsArray[index] / 2));
                    break;
                case "HEX":
                    // hex
                    frequency = _epsArray[index] * epsFactor;
                    break;
                default:
                    frequency = -1.0;
                    break;
            }

            

            return frequency;

        }

        /// <summary>
        /// Accepted ranges: Hz 0 to fs, %fs 0 to 50, f/fs 0 to 0.5, hex 0 to 2^29. If the board
        /// call fails the stored value stays as it was and false is returned.
        /// </summary>
        public bool SetFrequency(int index,double val,string unitString)
        {
            if((index<0)||(index>=_epsArray.Length)) {
                return false;
            }
            double eps = 0.0;
            switch(unitString.ToUpper().Replace(" ",string.Empty)) {
                case "HZ":
                    // Hz
                    if((val>_fs)||(val<0)) {
                        return false;
                    }
                    eps = 2 * Math.Sin((Math.PI / 2.0) * val / _fs);
                    break;
                case "%FS":
                    // percentage
                    if((val>50.0)||(val<0)) {
                        return false;
                    }
                    eps = 2 * Math.Sin((Math.PI / 2.0) * (val / 100.0));
                    break;
                case "F/FS":
                    // fraction
                    if((val>0.5)||(val<0)) {
                        return false;
                    }
                    eps = 2 * Math.Sin((Math.PI / 2.0) * val);
                    break;
                case "HEX":
                    // hexadecimal
                    if((val>epsFactor)||(val<0)) {
                        return false;
                    }
                    eps = val / (double)epsFactor;
                    break;
                default:
                    return false;
            }

            // An unchanged epsilon returns true without touching the board or the combo box.
            if(eps!=_epsArray[index]) {
                int epsInt = GetEpsilonInt(eps);
                if(!board.SetSgenEpsilon(index,epsInt)) {
                    return false;
                }
                _epsArray[index] = eps;
                // Refilled only after storing, so the listed strings show the new value.
                PopulateFrequencyComboBox(index);
            }
            return true;
        }

        /// <summary>
        /// Parses free text typed into a frequency box, choosing the unit from what follows the
        /// number, then hands off to the numeric overload.
        /// </summary>
        public bool SetFrequency(int index,string valString)
        {
            if((index<0)||(index>=_epsArray.Length)) {
                return false;
            }

            // "1 kHz" becomes "1KHZ" before splitting.
            valString = valString.ToUpper().Replace(" ","");

            // Runs of digits and dots form the number and everything else forms the unit; number
            // pieces are rejoined with '.', so "1K5" gives "1.5" with unit "K", and "2.5MF/FS"
            // gives "2.5" with unit "MF/FS".
            var numberValue = Regex.Split(valString,@"[^\d\.\s]").Where(s=>s!=string.Empty);
            var units = Regex.Split(valString,@"[\d\.\s]").Where(s=>s!=string.Empty);
            string numStr = string.Join(".",numberValue);
            string unitStr = string.Join("",units);

            double val = 0.0;

            // Hex applies when the unit text starts with X, as in "0X20000000", or whenever the
            // channel is already in Hex; then every entry is read as hex, so "1000" means 0x1000.
            if(unitStr.StartsWith("X")||freqUnitArray[index]=="Hex") {
                // hex
                if(valString.Contains("X")) {
                    // Keeps only what follows the last X.
                    valString = valString.Split('X').Last();
                }
                int intVal = 0;
                // The whole remaining text must be hex digits; anything else fails and nothing
                // changes.
                if(!Int32.TryParse(valString,System.Globalization.NumberStyles.HexNumber,null,out intVal)) {
                    return false;
                }
                freqUnitArray[index] = "Hex";
                val = (double)intVal;
            }
            else if(!double.TryParse(numStr,out val)) {
                return false;
            }

            // With no unit text, the number is taken in the channel's current unit, so a bare
            // "440" means 440 in whatever unit is shown.
            if(unitStr!=string.Empty) {
                switch(freqUnitArray[index]) {
                    default:
                        // "K" gives Hz times 1000, a trailing HZ gives Hz, a trailing F/FS gives f
                        // / fs with M or U prefixes dividing by 1e3 or 1e6 ("2.5MF/FS" is 0.0025),
                        // and "%" gives %fs; any other unit text leaves the unit as it was.
                        if(unitStr.StartsWith("K")) {
                            val = val * 1.0e3;
                            freqUnitArray[index] = "Hz";
                        }
                        else if(unitStr.EndsWith("HZ")) {
                            freqUnitArray[index] = "Hz";
                        }
                        else if(unitStr.EndsWith("F/FS")) {
                            freqUnitArray[index] = "f / fs";
                            if(unitStr.StartsWith("M")) {
                                val = val / (1.0e3);
                            }
                            else if(unitStr.StartsWith("U")) {
                                val = val / (1.0e6);
                            }
                        }
                        else if(unitStr.StartsWith("%")) {
                            freqUnitArray[index] = "%fs";
                        }
                        break;
                }
            }
            

            // The unit may already have been switched above even if this call then fails its range
            // check.
            return SetFrequency(index,val,freqUnitArray[index]);
        }

        /// <summary>
        /// Formats the value in the channel's currently selected unit.
        /// </summary>
        public string GetFrequencyString(int index)
        {
            return GetFrequencyString(index,freqUnitArray[index]);
        }

        public string GetFrequencyString(int index,string unitString)
        {
            if((index<0)||(index>=_epsArray.Length)) {
                return string.Empty;
            }

            // A negative result means a bad index or unit, so an empty string is returned.
            double frequency = GetFrequency(index,unitString);
            if(frequency<0) {
                return string.Empty;
            }
            switch(unitString.ToUpper().Replace(" ","")) {
                case "HZ":
                    // 16000 Hz shows as "16.0000 kHz"; 440 Hz shows as "440.000 Hz".
                    if(frequency>=1000.0) {
                        return (frequency/1.0e3).ToString("F4") + " kHz";
                    }
                    else {
                        return frequency.ToString("F3") + " Hz";
                    }
                case "F/FS":
                    // Fractions under 1e-3 show in micro units, others in milli: 1/3 shows as
                    // "333.33 mf / fs".
                    if(frequency<1.0e-3) {
                        return (frequency*1e6).ToString("F2") + " uf / fs";
                    }
                    else {
                        return (frequency*1000.0).ToString("F2") + " mf / fs";
                    }
                case "%FS":
                    return frequency.ToString("F3") + " %fs";
                case "HEX":
                    // eps 1.0 shows as "0x20000000".
                    return "0x" + ((int)frequency).ToString("X8");
                default:
                    return string.Empty;
            }
        }
        
        public string[] GetFrequencyStringsAllUnits(int index)
        {
            // Entries follow the order of frequencyUnits, so item n of a combo box is the value in
            // unit n.
            string[] returnVal = new string[frequencyUnits.Length];
            for(int n=0;n<returnVal.Length;n++)
            {
                returnVal[n] = GetFrequencyString(index,frequencyUnits[n]);
            }
            return returnVal;
        }

        /// <summary>
        /// Refills the list and selects the current unit. Setting SelectedIndex raises
        /// SelectedIndexChanged, which calls SetFrequencyUnits with that same index and so leaves
        /// the unit as it is.
        /// </summary>
        public void PopulateFrequencyComboBox(int index)
        {
            if((index<0)||(index>cmbFreqArray.Length)) {
                return;
            }
            string[] items = GetFrequencyStringsAllUnits(index);
            ComboBox cb = cmbFreqArray[index];
            SetComboBoxItems(cb,items);
            SetComboBoxSelectedIndex(cb,Array.IndexOf(frequencyUnits,freqUnitArray[index]));
        }

        /// <summary>
        /// Returns NaN for a bad index or unknown unit. In dBFS a level of 0.5 gives -6.021, and a
        /// level of 0 gives negative infinity from Math.Log10.
        /// </summary>
        public double GetAmplitude(int index,string unitString)
        {
            double amplitude = 0.0;
            if((index<0)||(index>=_amplArray.Length)) {
                return double.NaN;
            }

            switch(unitString.ToUpper().Replace(" ",string.Empty)) {
                case "FFS":
                    amplitude = _amplArray[index];
                    break;
                case "DBFS":
                    amplitude = 20.0 * Math.Log10(_amplArray[index]);
                    break;
                case "%FS":
                    amplitude = _amplArray[index] * 100.0;
                    break;
                case "HEX":
                    amplitude = _amplArray[index] * amplFactor;
                    break;
                default:
                    return double.NaN;
            }
            return amplitude;
        }

        /// <summary>
        /// Accepted ranges: FFS 0 to 1, dBFS -999 to 0, %FS 0 to 100, hex -2^31 to 2^31-1. Example:
        /// -6.0206 dBFS becomes 0.5, sent as 1073741823.
        /// </summary>
        public bool SetAmplitude(int index,double val,string unitString)
        {
            if((index<0)||(index>=_amplArray.Length)) {
                return false;
            }
            double amplitude = 0.0;
            switch(unitString.ToUpper().Replace(" ",string.Empty)) {
                case "FFS":
                    if((val>1.0)||(val<0)) {
                        return false;
                    }
                    amplitude = val;
                    break;
                case "DBFS":
                    if((val>0.0)||(val<-999.0)) {
                        return false;
                    }
                    amplitude = Math.Pow(10.0,val/20.0);
                    break;
                case "%FS":
                    if((val>100.0)||(val<0)) {
                        return false;
                    }
                    amplitude = val / 100.0;
                    break;
                case "HEX":
                    if((val>amplFactor)||(val<(-1-amplFactor))) {
                        return false;
                    }
                    amplitude = val / (double)amplFactor;
                    break;
                default:
                    return false;
            }

            // An unchanged level returns true without a board write; a failed write keeps the old
            // level.
            if(amplitude!=_amplArray[index]) {
                // update the board setting
                int amplInt = GetAmplitudeInt(amplitude);

                if(!board.SetSgenLevel(index,amplInt)) {
                    return false;
                }
                _amplArray[index] = amplitude;
                PopulateAmplitudeComboBox(index);
            }
            return true;
        }

        /// <summary>
        /// Same parsing as the frequency overload, except '-' belongs to the number, so "-6DBFS"
        /// gives -6 with unit "DBFS".
        /// </summary>
        public bool SetAmplitude(int index,string valString)
        {
            if((index<0)||(index>=_amplArray.Length)) {
                return false;
            }

            valString = valString.ToUpper().Replace(" ","");

            var numberValue = Regex.Split(valString,@"[^\d\.\s-]").Where(s=>s!=string.Empty);
            var units = Regex.Split(valString,@"[\d\.\s-]").Where(s=>s!=string.Empty);
            string numStr = string.Join(".",numberValue);
            string unitStr = string.Join("",units);

            double val = 0.0;

            // As for frequency, a leading X or a channel already in Hex makes the whole entry read
            // as hex.
            if(unitStr.StartsWith("X")||amplUnitArray[index]=="Hex") {
                // hex
                if(valString.Contains("X")) {
                    valString = valString.Split('X').Last();
                }
                int intVal = 0;
                if(!Int32.TryParse(valString,System.Globalization.NumberStyles.HexNumber,null,out intVal)) {
                    return false;
                }
                amplUnitArray[index] = "Hex";
                val = (double)intVal;
            }
            else if(!double.TryParse(numStr,out val)) {
                return false;
            }

            if(unitStr!=string.Empty) {
                switch(amplUnitArray[index]) {
                    default:
                        // "DB" gives dBFS, a trailing FFS gives FFS with M or U prefixes dividing
                        // by 1e3 or 1e6 ("500MFFS" is 0.5), and "%" gives %FS; other unit text
                        // keeps the current unit.
                        if(unitStr.StartsWith("DB")) {
                            amplUnitArray[index] = "dBFS";
                        }
                        else if(unitStr.EndsWith("FFS")) {
                            amplUnitArray[index] = "FFS";
                            if(unitStr.StartsWith("M")) {
                                val = val / (1.0e3);
                            }
                            else if(unitStr.StartsWith("U")) {
                                val = val / (1.0e6);
                            }
                        }
                        else if(unitStr.StartsWith("%")) {
                            amplUnitArray[index] = "%FS";
                        }
                        break;
                }
            }

            // The range checks for the chosen unit happen in the numeric overload.
            return SetAmplitude(index,val,amplUnitArray[index]);
        }

        public string GetAmplitudeString(int index)
        {
            return GetAmplitudeString(index,amplUnitArray[index]);
        }

        public string GetAmplitudeString(int index,string unitString)
        {
            if((index<0)||(index>=_amplArray.Length)) {
                return string.Empty;
            }

            double amplitude = GetAmplitude(index,unitString);
            if(double.IsNaN(amplitude)) {
                return string.Empty;
            }
            switch(unitString.ToUpper().Replace(" ","")) {
                case "FFS":
                    // Levels below full scale show in milli units: 0.5 shows as "500.00 mFFS".
                    if(amplitude<1.0) {
                        return (amplitude*1000.0).ToString("F2") + " mFFS";
                    }
                    else {
                        return amplitude.ToString("F3") + " FFS";
                    }
                case "DBFS":
                    return amplitude.ToString("F3") + " dBFS";
                case "%FS":
                    return amplitude.ToString("F3") + " %FS";
                case "HEX":
                    // Full scale shows as "0x7FFFFFFF".
                    return "0x" + ((int)amplitude).ToString("X8");
                default:
                    return string.Empty;
            }
        }
        
        public string[] GetAmplitudeStringsAllUnits(int index)
        {
            // Entries follow the order of amplitudeUnits so item n matches unit n.
            string[] returnVal = new string[amplitudeUnits.Length];
            for(int n=0;n<returnVal.Length;n++)
            {
                returnVal[n] = GetAmplitudeString(index,amplitudeUnits[n]);
            }
            return returnVal;
        }

        /// <summary>
        /// Same pattern as the frequency box: the items are refilled and the current unit's item is
        /// selected.
        /// </summary>
        public void PopulateAmplitudeComboBox(int index)
        {
            if((index<0)||(index>cmbFreqArray.Length)) {
                return;
            }
            string[] items = GetAmplitudeStringsAllUnits(index);
            ComboBox cb = cmbAmplArray[index];
            SetComboBoxItems(cb,items);
            SetComboBoxSelectedIndex(cb,Array.IndexOf(amplitudeUnits,amplUnitArray[index]));
        }
        #endregion

        
        /// <summary>
        /// The index is cast straight to the board's mode type. Because the board is written only
        /// when the mode differs, the SelectedIndexChanged raised by PopulateModeComboBox, which
        /// carries the stored mode, sends nothing.
        /// </summary>
        public bool SetGenMode(int genIndex,int modeIndex)
        {
            if((genIndex<0)||(genIndex>=modeArray.Length)) {
                return false;
            }
            AUDINT3Comms.AI3COM.SGEN_MODE mode = (AUDINT3Comms.AI3COM.SGEN_MODE)modeIndex;
            // update the board only if the mode changed
            if(mode!=modeArray[genIndex]) {
                if(!board.SetSgenMode(genIndex,mode)) {
                    return false;
                }
                modeArray[genIndex] = mode;
                // Redraws so that the frequency box's enabled state follows the new mode.
                PopulateModeComboBox(genIndex);
            }

            return true;
        }

        /// <summary>
        /// The frequency box is enabled only for mode values 1 and 2, the Sine and Square items in
        /// the drop-down order. A mode value above the item count selects item 0 instead.
        /// </summary>
        public void PopulateModeComboBox(int index)
        {
            if((index<0)||(index>=modeArray.Length)) {
                return;
            }
            int mode = (int)modeArray[index];
            LookAndFeel.ADIComboBox cb = cmbModeArray[index];
            ComboBox cbFreqChild = cmbFreqArray[index];
            SetComboBoxEnable(cbFreqChild,mode==1||mode==2);
            if(mode>cb.Items.Count) {
                SetADIComboBoxSelectedIndex(cb,0);
            }
            else {
                SetADIComboBoxSelectedIndex(cb,mode);
            }
        }
        
        public void SetAllControls()
        {
            // Refreshes mode, frequency and level for each channel in turn.
            for(int n=0;n<cmbModeArray.Length;n++)
            {
                PopulateModeComboBox(n);
                PopulateFrequencyComboBox(n);
                PopulateAmplitudeComboBox(n);
            }
        }

        private delegate void BooleanDelegate(bool val);
        private delegate void cmbBooleanDelegate(ComboBox cb,bool val);
        private delegate void cmbItemsDelegate(ComboBox cb,string[] items);
        private delegate void cmbIndexDelegate(ComboBox cb,int index);
        private delegate void cmbMaximIndexDelegate(LookAndFeel.ADIComboBox cb,int index);
        
        /// <summary>
        /// These helpers call themselves again through Control.Invoke when used from another
        /// thread; Invoke waits for the UI thread to finish before returning.
        /// </summary>
        private void SetComboBoxItems(ComboBox cb,string[] items)
        {
            if(cb.InvokeRequired) {
                cmbItemsDelegate d = new cmbItemsDelegate(SetComboBoxItems);
                cb.Invoke(d,new object[] {cb,items});
            }
            else {
                cb.Items.Clear();
                cb.Items.AddRange(items);
            }
        }

        private void SetComboBoxSelectedIndex(ComboBox cb,int index)
        {
            if(cb.InvokeRequired) {
                cmbIndexDelegate d = new cmbIndexDelegate(SetComboBoxSelectedIndex);
                cb.Invoke(d,new object[] {cb,index});
            }
            else {
                cb.SelectedIndex = index;
            }
        }

        private void SetADIComboBoxSelectedIndex(LookAndFeel.ADIComboBox cb,int index)
        {
            if(cb.InvokeRequired) {
                cmbMaximIndexDelegate d = new cmbMaximIndexDelegate(SetADIComboBoxSelectedIndex);
                cb.Invoke(d,new object[] {cb,index});
            }
            else {
                cb.SelectedIndex = index;
            }
        }

        private void SetComboBoxEnable(ComboBox cb,bool enable)
        {
            if(cb.InvokeRequired) {
                cmbBooleanDelegate d = new cmbBooleanDelegate(SetComboBoxEnable);
                cb.Invoke(d,new object[] {cb,enable});
            }
            else {
                cb.Enabled = enable;
            }
        }

        /// <summary>
        /// Builds eight rows 22 pixels apart: label, mode at x 88, frequency at 177 and level at
        /// 276. TabIndex 3n+1 to 3n+3 makes Tab move across a row and then down to the next.
        /// </summary>
        private void CreateSignalGenControls()
        {
            const int offsetSet = 22;
            
            LookAndFeel.ADIComboBox cmbNew;
            ComboBox cmbNewFrequency;
            ComboBox cmbNewLevel;
            Label lblNewCh;
            Font fontOptions = new Font("Arial",9,FontStyle.Regular);

            for(int n = 0;n < 8;n++)
            {
                lblNewCh = new Label();
                lblNewCh.Font = fontOptions;
                lblNewCh.Location = new System.Drawing.Point(0,n*offsetSet+51);
                lblNewCh.Name = "lblSignalGenChnl" + n.ToString();
                lblNewCh.Size = new System.Drawing.Size(78,13);
                lblNewCh.TabIndex = 1;
                lblNewCh.Text = "Channel " + n.ToString();
                lblNewCh.TextAlign = ContentAlignment.MiddleRight;
                _parentContainer.Controls.Add(lblNewCh);

                cmbNew = new LookAndFeel.ADIComboBox();
                cmbNew.BackColor = Color.White;
                cmbNew.DropDownHeight = 200;
                cmbNew.DropDownWidth = 80;
                cmbNew.Location = new Point(88,n*offsetSet+47);
                cmbNew.Name = "cmbSignalGenModeChnl" + n.ToString();
                cmbNew.Size = new System.Drawing.Size(90,23);
                cmbNew.TabIndex = 3*n+1;
                cmbNew.Tag = n;
                cmbNew.TextAlign = HorizontalAlignment.Center;
                cmbNew.TextAlignDropDownList = HorizontalAlignment.Left;
                // The item position is what SetGenMode sends as the mode, so the order of these
                // names must match the board's mode numbers.
                cmbNew.Items.Add("Disabled");
                cmbNew.Items.Add("Sine");
                cmbNew.Items.Add("Square");
                cmbNew.Items.Add("White");
                cmbNew.Items.Add("Pink");
                cmbNew.Items.Add("Constant");
                cmbNew.ReadOnlyTextField = true;
                cmbNew.SelectedIndexChanged += new EventHandler(CmbSigGenMode_SelectedIndexChanged);
                cmbModeArray[n] = cmbNew;
                _parentContainer.Controls.Add(cmbNew);

                cmbNewFrequency = new ComboBox();
                cmbNewFrequency.BackColor = Color.White;
                cmbNewFrequency.FormattingEnabled = true;
                cmbNewFrequency.Location = new Point(177,n*offsetSet+47);
                cmbNewFrequency.Name = "cmbSignalGenFreqChnl" + n.ToString();
                cmbNewFrequency.Size = new Size(100,23);
                cmbNewFrequency.TabIndex = 3*n+2;
                cmbNewFrequency.Tag = n;
                cmbNewFrequency.SelectedIndexChanged += new EventHandler(CmbSigGenFrequency_SelectedIndexChanged);
                cmbNewFrequency.KeyPress += CmbSigGenFrequency_KeyPress;
                cmbNewFrequency.Leave += CmbSigGenFrequency_Leave;
                cmbFreqArray[n] = cmbNewFrequency;
                _parentContainer.Controls.Add(cmbNewFrequency);

                cmbNewLevel = new ComboBox();
                cmbNewLevel.BackColor = Color.White;
                cmbNewLevel.FormattingEnabled = true;
                cmbNewLevel.Location = new Point(276,n*offsetSet+47);
                cmbNewLevel.Name = "cmbSignalGenLevelChnl" + n.ToString();
                cmbNewLevel.Size = new Size(100,23);
                cmbNewLevel.TabIndex = 3 * n + 3;
                cmbNewLevel.Tag = n;
                cmbNewLevel.SelectedIndexChanged += new EventHandler(CmbSigGenAmplitude_SelectedIndexChanged);
                cmbNewLevel.KeyPress += CmbSigGenAmplitude_KeyPress;
                cmbNewLevel.Leave += CmbSigGenAmplitude_Leave;
                cmbAmplArray[n] = cmbNewLevel;
                _parentContainer.Controls.Add(cmbNewLevel);
            }
        }
        /// <summary>
        /// Commits the typed text on leaving the box, then repopulates even if parsing failed, so
        /// rejected text is replaced by the stored value.
        /// </summary>
        private void CmbSigGenAmplitude_Leave(object sender,EventArgs e)
        {
            ComboBox siggenCB = (ComboBox)sender;
            SetAmplitude((int)siggenCB.Tag,siggenCB.Text);
            PopulateAmplitudeComboBox((int)siggenCB.Tag);
        }

        private void CmbSigGenFrequency_Leave(object sender,EventArgs e)
        {
            ComboBox siggenCB = (ComboBox)sender;
            SetFrequency((int)siggenCB.Tag,siggenCB.Text);
            PopulateFrequencyComboBox((int)siggenCB.Tag);
       }

        /// <summary>
        /// Enables or disables the whole parent container, and with it every channel row.
        /// </summary>
        public void EnableSgenControls(bool enable)
        {
            if(_parentContainer.InvokeRequired) {
                BooleanDelegate d = new BooleanDelegate(EnableSgenControls);
                _parentContainer.Invoke(d,new object[] {enable});
            }
            else {
                _parentContainer.Enabled = enable;
            }
        }

        /// <summary>
        /// Lets digits, hex letters, unit letters, '%', '.', '-', space and Backspace through,
        /// commits on Return or Tab like Leave, and swallows every other key by setting Handled.
        /// </summary>
        private void CmbSigGenAmplitude_KeyPress(Object sender,KeyPressEventArgs e)
        {
            ComboBox siggenCB = (ComboBox)sender;

            char key = char.ToUpper(e.KeyChar);

            if((key>='0')&&(key<='9')) {
                // number
                return;
            }
            if((key>='A')&&(key<='F')) {
                // hexadecimal
                return;
            }

            switch(key) {
                case 'X':
                case 'D':
                case 'B':
                case 'M':
                case 'F':
                case 'S':
                case '%':
                case '.':
                case (char)Keys.Back:
                case ' ':
                case '-':
                    // Allow decimals
                    return;
                case (char)Keys.Return:
                case (char)Keys.Tab:
                    // The channel comes from the Tag set in CreateSignalGenControls.
                    int chIndex = (int)siggenCB.Tag;
                    SetAmplitude(chIndex,siggenCB.Text);
                    PopulateAmplitudeComboBox(chIndex);
                    break;
                default:
                    // disable everything else
                    e.Handled = true;
                    break;

            }
        }

        /// <summary>
        /// Same filter for frequency entry, with the letters used by Hz, kHz and f / fs units and
        /// '/' allowed.
        /// </summary>
        private void CmbSigGenFrequency_KeyPress(Object sender,KeyPressEventArgs e)
        {
            ComboBox siggenCB = (ComboBox)sender;

            char key = char.ToUpper(e.KeyChar);

            if((key>='0')&&(key<='9')) {
                // number
                return;
            }
            if((key>='A')&&(key<='F')) {
                // hexadecimal
                return;
            }

            switch(key) {
                case 'X':
                case 'H':
                case 'Z':
                case 'M':
                case 'F':
                case 'S':
                case '/':
                case 'K':
                case '%':
                case '.':
                case (char)Keys.Back:
                case ' ':
                case 'U':
                case (char)0xB5:
                    // Allow decimals
                    return;
                case (char)Keys.Return:
                case (char)Keys.Tab:
                    int chIndex = (int)siggenCB.Tag;
                    SetFrequency(chIndex,siggenCB.Text);
                    PopulateFrequencyComboBox(chIndex);
                    break;
                default:
                    // disable everything else
                    e.Handled = true;
                    break;

            }
        }
        /// <summary>
        /// Picking an item changes only the display unit; its text is parsed and stored when the
        /// box is left or Return or Tab is pressed.
        /// </summary>
        private void CmbSigGenAmplitude_SelectedIndexChanged(object sender,EventArgs e)
        {
            ComboBox siggenCB = (ComboBox)sender;
            SetAmplitudeUnits((int)siggenCB.Tag,siggenCB.SelectedIndex);
        }

        private void CmbSigGenFrequency_SelectedIndexChanged(object sender,EventArgs e)
        {
            ComboBox siggenCB = (ComboBox)sender;
            SetFrequencyUnits((int)siggenCB.Tag,siggenCB.SelectedIndex);
        }
        /// <summary>
        /// If the board rejects the mode, repopulating reselects the stored mode so the drop-down
        /// shows what the board holds.
        /// </summary>
        private void CmbSigGenMode_SelectedIndexChanged(object sender,EventArgs e)
        {
            LookAndFeel.ADIComboBox mode = (LookAndFeel.ADIComboBox)sender;
            if(!SetGenMode((int)mode.Tag,mode.SelectedIndex)) {
                PopulateModeComboBox((int)mode.Tag);
            }
            
        }
        #endregion
    }
}
