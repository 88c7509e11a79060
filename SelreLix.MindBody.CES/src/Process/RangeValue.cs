/*
 * Describes one row of a lookup table: an interval from Min to Max and the result for inputs
 * inside it, either the constant Value or Func applied to the input. The constructor used sets
 * UseFunc, which cannot change afterwards. MoreThanMin and LessThanMax make the lower and upper
 * bounds exclusive; otherwise both bounds are inclusive.
 */
using System;

namespace SelreLix.MindBody.CES.Process
{
    public class RangeValue
    {
        public double Min { get; set; }

        public double Max { get; set; }

        public double Value { get; set; }

        public bool UseFunc { get; }

        public Func<double, double> Func { get; set; }

        public bool MoreThanMin { get; set; }

        public bool LessThanMax { get; set; }

        public RangeValue(double min, double max, Func<double, double> func, bool moreThanMin = false, bool lessThanMax = false)
        {
            Min = min;
            Max = max;
            Func = func;
            UseFunc = true;
            MoreThanMin = moreThanMin;
            LessThanMax = lessThanMax;
        }

        public RangeValue(double min, double max, double value, bool moreThanMin = false, bool lessThanMax = false)
        {
            Min = min;
            Max = max;
            Value = value;
            UseFunc = false;
            MoreThanMin = moreThanMin;
            LessThanMax = lessThanMax;
        }
    }
}
