/*
 * Maps a number through an ordered list of RangeValue rows and returns the result of the first row
 * whose interval contains it, or 0 when no row does.
 */
using System.Collections.Generic;

namespace SelreLix.MindBody.CES.Process
{
    public class RangeValueCollection : List<RangeValue>
    {
        public double GetValue(double sourceValue)
        {
            foreach (var item in this)
            {
                if (item.MoreThanMin && sourceValue <= item.Min)
                {
                    continue;
                }
                else if (!item.MoreThanMin && sourceValue < item.Min)
                {
                    continue;
                }
                else if (item.LessThanMax && sourceValue >= item.Max)
                {
                    continue;
                }
                else if (!item.LessThanMax && sourceValue > item.Max)
                {
                    continue;
                }
                // Rows are checked in order, so where two inclusive bounds meet, the earlier row
                // wins.
                return item.UseFunc ? item.Func(sourceValue) : item.Value;
            }
            return 0;
        }
    }
}
