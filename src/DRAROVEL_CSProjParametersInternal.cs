/*
 * Stores a set of projection parameters sparsely, as a growable array of key/value pairs keyed by
 * a byte taken from a CsName constant. Every typed accessor pair funnels into getValue and
 * setValue. A parameter absent from the array therefore reads as 0, and writing 0 or NaN removes
 * its entry instead of storing it. The public properties wrap those accessors, and All copies all
 * nineteen of them to or from a DRAROVEL_CSProjParameters value through the same properties. Bulk
 * copies therefore get the same zero-dropping and scale-factor default of 1. Entries keep the
 * order in which they were first added.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// A default instance has a null array, which every loop here treats as length 0, so it reads 0
    /// for every parameter except ScaleFactor, which reads 1.
    /// </summary>
    public struct DRAROVEL_CSProjParametersInternal
    {
        /// <summary>
        /// Holds only parameters with a nonzero, non-NaN value, and each Id appears at most once
        /// because setValue updates a matching entry before it would ever append. Copies of the
        /// struct hold the same array reference, so an in-place value update through one copy is
        /// seen by the other.
        /// </summary>
        DRAROVEL_CSProjParametersInternalElement[] FListParams; // internal parameters list

        /// <summary>
        /// Linear search for the first entry whose Id equals _key; returns its value, or 0 when
        /// nothing matches or the array is null, so callers cannot tell an absent parameter from a
        /// zero one.
        /// </summary>
        double getValue(byte _key)
        {
            double Result = 0;

            // For a null array the bound works out to -1, so the body never runs and the null
            // array is never indexed.
            for (int i = 0; i <= (FListParams == null ? 0 : FListParams.Length) - 1; i++)
            {
                if (FListParams[i].Id == _key)
                {
                    Result = FListParams[i].Value;
                    return Result;
                }
            }

            return Result;
        }

        /// <summary>
        /// Updates, removes or appends the entry for _key; 0 and NaN are never stored and act as
        /// "remove this parameter". Example: with entries [(3, 2.5)], setValue(3, 0) deletes index
        /// 0 and leaves no entries, while setValue(4, 0) on the same list changes nothing.
        /// </summary>
        void setValue(byte _key, double _value)
        {
            for (int i = 0; i <= (FListParams == null ? 0 : FListParams.Length) - 1; i++)
            {
                if (FListParams[i].Id == _key)
                {
                    // A matching entry is dropped for NaN or 0 and overwritten otherwise; the
                    // return ends the search so the append path below runs only for a key not yet
                    // present.
                    if (__Global.IsNan(_value))
                        delete(i);
                    else
                        if (_value == 0)
                            delete(i);
                        else
                            FListParams[i].Value = _value;

                    return;
                }
            }

            // A new key with NaN or 0 needs no entry because getValue already returns 0 for it,
            // which also means a NaN written here reads back as 0.
            if (__Global.IsNan(_value))
                return;
            if (_value == 0)
                return;

            // Grows the array by one slot; the index expressions below re-read the length after
            // resizing, so length - 1 addresses the slot just added.
            LorlaRel.RTL.__Global.SetLength<DRAROVEL_CSProjParametersInternalElement>(ref FListParams, ((FListParams == null) ? 0 : FListParams.Length) + 1);
            FListParams[((FListParams == null) ? 0 : FListParams.Length) - 1].Id = _key;
            FListParams[((FListParams == null) ? 0 : FListParams.Length) - 1].Value = _value;
        }

        double prmCentralMeridian()
        {
            return getValue((Byte)(CsName.ParamCentralMeridian));
        }

        void prmCentralMeridian(double _value)
        {
            setValue((Byte)(CsName.ParamCentralMeridian), _value);
        }

        double prmLatitudeOfOrigin()
        {
            return getValue((Byte)(CsName.ParamLatitudeOfOrigin));
        }

        void prmLatitudeOfOrigin(double _value)
        {
            setValue((Byte)(CsName.ParamLatitudeOfOrigin), _value);
        }

        double prmFalseEasting()
        {
            return getValue((Byte)(CsName.ParamFalseEasting));
        }

        void prmFalseEasting(double _value)
        {
            setValue((Byte)(CsName.ParamFalseEasting), _value);
        }

        double prmFalseNorthing()
        {
            return getValue((Byte)(CsName.ParamFalseNorthing));
        }

        void prmFalseNorthing(double _value)
        {
            setValue((Byte)(CsName.ParamFalseNorthing), _value);
        }

        double prmStandardParallel_1()
        {
            return getValue((Byte)(CsName.ParamStandardParallel1));
        }

        void prmStandardParallel_1(double _value)
        {
            setValue((Byte)(CsName.ParamStandardParallel1), _value);
        }

        double prmStandardParallel_2()
        {
            return getValue((Byte)(CsName.ParamStandardParallel2));
        }

        void prmStandardParallel_2(double _value)
        {
            setValue((Byte)(CsName.ParamStandardParallel2), _value);
        }

        double prmPseudoStandardParallel_1()
        {
            return getValue((Byte)(CsName.ParamPseudoStandardParallel1));
        }

        void prmPseudoStandardParallel_1(double _value)
        {
            setValue((Byte)(CsName.ParamPseudoStandardParallel1), _value);
        }

        /// <summary>
        /// Zone is kept as a double like every other parameter and converted back on read by
        /// passing it through Round and casting to int; a zone of 0 is not stored, so an unset zone
        /// reads 0.
        /// </summary>
        int prmZone()
        {
            return (int)(LorlaRel.RTL.__Global.Round(getValue((Byte)(CsName.ParamZone))));
        }

        void prmZone(int _value)
        {
            setValue((Byte)(CsName.ParamZone), _value);
        }

        /// <summary>
        /// A stored entry is never 0 and a missing one reads as 0, so this check turns "no entry"
        /// into the default scale factor of 1.
        /// </summary>
        double prmScaleFactor()
        {
            double Result = getValue((Byte)(CsName.ParamScaleFactor));
            if (Result == 0)
                Result = 1;
            return Result;
        }

        /// <summary>
        /// 1 and NaN are mapped to 0 so that the default is represented by having no entry.
        /// Example: setting 0.9996 stores it, then setting 1 removes the entry and the getter
        /// returns 1 again; setting 0 also removes the entry, so it too reads back as 1.
        /// </summary>
        void prmScaleFactor(double _value)
        {
            if ((__Global.IsNan(_value)) || (_value == 1))
                setValue((Byte)(CsName.ParamScaleFactor), 0);
            else
                setValue((Byte)(CsName.ParamScaleFactor), _value);
        }

        double prmLongitudeOfCenter()
        {
            return getValue((Byte)(CsName.ParamLongitudeOfCenter));
        }

        void prmLongitudeOfCenter(double _value)
        {
            setValue((Byte)(CsName.ParamLongitudeOfCenter), _value);
        }

        double prmLatitudeOfCenter()
        {
            return getValue((Byte)(CsName.ParamLatitudeOfCenter));
        }

        void prmLatitudeOfCenter(double _value)
        {
            setValue((Byte)(CsName.ParamLatitudeOfCenter), _value);
        }

        double prmAzimuth()
        {
            return getValue((Byte)(CsName.ParamAzimuth));
        }

        void prmAzimuth(double _value)
        {
            setValue((Byte)(CsName.ParamAzimuth), _value);
        }

        double prmLongitudeOfPoint_1()
        {
            return getValue((Byte)(CsName.ParamLongitudeOfPoint1));
        }

        void prmLongitudeOfPoint_1(double _value)
        {
            setValue((Byte)(CsName.ParamLongitudeOfPoint1), _value);
        }

        double prmLatitudeOfPoint_1()
        {
            return getValue((Byte)(CsName.ParamLatitudeOfPoint1));
        }

        void prmLatitudeOfPoint_1(double _value)
        {
            setValue((Byte)(CsName.ParamLatitudeOfPoint1), _value);
        }

        double prmLongitudeOfPoint_2()
        {
            return getValue((Byte)(CsName.ParamLongitudeOfPoint2));
        }

        void prmLongitudeOfPoint_2(double _value)
        {
            setValue((Byte)(CsName.ParamLongitudeOfPoint2), _value);
        }

        double prmLatitudeOfPoint_2()
        {
            return getValue((Byte)(CsName.ParamLatitudeOfPoint2));
        }

        void prmLatitudeOfPoint_2(double _value)
        {
            setValue((Byte)(CsName.ParamLatitudeOfPoint2), _value);
        }

        double prmXScale()
        {
            return getValue((Byte)(CsName.ParamXScale));
        }

        void prmXScale(double _value)
        {
            setValue((Byte)(CsName.ParamXScale), _value);
        }

        double prmYScale()
        {
            return getValue((Byte)(CsName.ParamYScale));
        }

        void prmYScale(double _value)
        {
            setValue((Byte)(CsName.ParamYScale), _value);
        }

        double prmXYPlaneRotation()
        {
            return getValue((Byte)(CsName.ParamXYPlaneRotation));
        }

        void prmXYPlaneRotation(double _value)
        {
            setValue((Byte)(CsName.ParamXYPlaneRotation), _value);
        }

        /// <summary>
        /// Reads every parameter through its public property, so values arrive already defaulted:
        /// an unset ScaleFactor comes back as 1 and an unset Zone as 0.
        /// </summary>
        DRAROVEL_CSProjParameters prmAll()
        {
            DRAROVEL_CSProjParameters Result = new DRAROVEL_CSProjParameters();

            Result.CentralMeridian = CentralMeridian;
            Result.LatitudeOfOrigin = LatitudeOfOrigin;
            Result.FalseEasting = FalseEasting;
            Result.FalseNorthing = FalseNorthing;
            Result.StandardParallel_1 = StandardParallel_1;
            Result.StandardParallel_2 = StandardParallel_2;
            Result.PseudoStandardParallel_1 = PseudoStandardParallel_1;
            Result.Zone = Zone;
            Result.ScaleFactor = ScaleFactor;
            Result.LongitudeOfCenter = LongitudeOfCenter;
            Result.LatitudeOfCenter = LatitudeOfCenter;
            Result.Azimuth = Azimuth;
            Result.LongitudeOfPoint_1 = LongitudeOfPoint_1;
            Result.LatitudeOfPoint_1 = LatitudeOfPoint_1;
            Result.LongitudeOfPoint_2 = LongitudeOfPoint_2;
            Result.LatitudeOfPoint_2 = LatitudeOfPoint_2;
            Result.XScale = XScale;
            Result.YScale = YScale;
            Result.XYPlaneRotation = XYPlaneRotation;
            
            return Result;
        }

        /// <summary>
        /// Writes each parameter through its property, so each one passes through setValue: zero or
        /// NaN fields in _value remove existing entries, and a ScaleFactor of 1 leaves no entry.
        /// Since all nineteen keys are written, the stored entries for those keys end up matching
        /// _value whatever was stored before.
        /// </summary>
        void prmAll(DRAROVEL_CSProjParameters _value)
        {
            CentralMeridian = _value.CentralMeridian;
            LatitudeOfOrigin = _value.LatitudeOfOrigin;
            FalseEasting = _value.FalseEasting;
            FalseNorthing = _value.FalseNorthing;
            StandardParallel_1 = _value.StandardParallel_1;
            StandardParallel_2 = _value.StandardParallel_2;
            PseudoStandardParallel_1 = _value.PseudoStandardParallel_1;
            Zone = _value.Zone;
            ScaleFactor = _value.ScaleFactor;
            LongitudeOfCenter = _value.LongitudeOfCenter;
            LatitudeOfCenter = _value.LatitudeOfCenter;
            Azimuth = _value.Azimuth;
            LongitudeOfPoint_1 = _value.LongitudeOfPoint_1;
            LatitudeOfPoint_1 = _value.LatitudeOfPoint_1;
            LongitudeOfPoint_2 = _value.LongitudeOfPoint_2;
            LatitudeOfPoint_2 = _value.LatitudeOfPoint_2;
            XScale = _value.XScale;
            YScale = _value.YScale;
            XYPlaneRotation = _value.XYPlaneRotation;
        }

        /// <summary>
        /// Removes the entry at index i by shifting every later entry down one place and then
        /// shrinking the array by one, which keeps the remaining entries in order. Example: Ids [3,
        /// 5, 7] with i = 0 become [5, 7, 7] after the shift and [5, 7] after the shrink. Callers
        /// pass an index found by their own search, so i is always within the array.
        /// </summary>
        void delete(int i)
        {
            for (int j = i + 1; j <= (FListParams == null ? 0 : FListParams.Length) - 1; j++ )
                FListParams[j - 1] = FListParams[j];
            LorlaRel.RTL.__Global.SetLength<DRAROVEL_CSProjParametersInternalElement>(ref FListParams, ((FListParams == null) ? 0 : FListParams.Length) - 1);
        }

        /// <summary>
        /// Like every property below, the getter and setter only forward to the matching accessor
        /// pair, which reads or writes the sparse list.
        /// </summary>
        public double CentralMeridian
         {
            get {
            return prmCentralMeridian();
            }
            set {
            prmCentralMeridian(value);
            }
         }

        public double LatitudeOfOrigin
         {
            get {
            return prmLatitudeOfOrigin();
            }
            set {
            prmLatitudeOfOrigin(value);
            }
         }

        public double FalseEasting
         {
            get {
            return prmFalseEasting();
            }
            set {
            prmFalseEasting(value);
            }
         }

        public double FalseNorthing
         {
            get {
            return prmFalseNorthing();
            }
            set {
            prmFalseNorthing(value);
            }
         }

        public double StandardParallel_1
         {
            get {
            return prmStandardParallel_1();
            }
            set {
            prmStandardParallel_1(value);
            }
         }

        public double StandardParallel_2
         {
            get {
            return prmStandardParallel_2();
            }
            set {
            prmStandardParallel_2(value);
            }
         }

        public double PseudoStandardParallel_1
         {
            get {
            return prmPseudoStandardParallel_1();
            }
            set {
            prmPseudoStandardParallel_1(value);
            }
         }

        /// <summary>
        /// Exposed as an int while stored as a double; the setter widens the value before it
        /// reaches setValue.
        /// </summary>
        public int Zone
         {
            get {
            return prmZone();
            }
            set {
            prmZone(value);
            }
         }

        /// <summary>
        /// Unlike the other properties, this one reads 1 rather than 0 when no entry is stored.
        /// </summary>
        public double ScaleFactor
         {
            get {
            return prmScaleFactor();
            }
            set {
            prmScaleFactor(value);
            }
         }

        public double LongitudeOfCenter
         {
            get {
            return prmLongitudeOfCenter();
            }
            set {
            prmLongitudeOfCenter(value);
            }
         }

        public double LatitudeOfCenter
         {
            get {
            return prmLatitudeOfCenter();
            }
            set {
            prmLatitudeOfCenter(value);
            }
         }

        public double Azimuth
         {
            get {
            return prmAzimuth();
            }
            set {
            prmAzimuth(value);
            }
         }

        public double LongitudeOfPoint_1
         {
            get {
            return prmLongitudeOfPoint_1();
            }
            set {
            prmLongitudeOfPoint_1(value);
            }
         }

        public double LatitudeOfPoint_1
         {
            get {
            return prmLatitudeOfPoint_1();
            }
            set {
            prmLatitudeOfPoint_1(value);
            }
         }

        public double LongitudeOfPoint_2
         {
            get {
            return prmLongitudeOfPoint_2();
            }
            set {
            prmLongitudeOfPoint_2(value);
            }
         }

        public double LatitudeOfPoint_2
         {
            get {
            return prmLatitudeOfPoint_2();
            }
            set {
            prmLatitudeOfPoint_2(value);
            }
         }

        public double XScale
         {
            get {
            return prmXScale();
            }
            set {
            prmXScale(value);
            }
         }

        public double YScale
         {
            get {
            return prmYScale();
            }
            set {
            prmYScale(value);
            }
         }

        public double XYPlaneRotation
         {
            get {
            return prmXYPlaneRotation();
            }
            set {
            prmXYPlaneRotation(value);
            }
         }

        /// <summary>
        /// Each get builds a new DRAROVEL_CSProjParameters from the current entries; each set
        /// rewrites the nineteen parameters one by one through the individual properties.
        /// </summary>
        public DRAROVEL_CSProjParameters All
         {
            get {
            return prmAll();
            }
            set {
            prmAll(value);
            }
         }
    }
}
