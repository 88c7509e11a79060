/*
 * Wave pairs a sample position with its integer value. TwoList returns an interpolated curve
 * together with the segment start indices that produced it.
 */
using System;
using System.Collections.Generic;
using MathNet.Numerics;

#pragma warning disable 1591

namespace Sleep
{
    public class Wave
    {
        public int Index { get; set; }
        public int Data { get; set; }

        public Wave(int index, int data)
        {
            this.Index = index;
            this.Data = data;
        }
    }

    public class TwoList
    {
        public List<double> two_wave_list = new List<double>();
        public List<int> two_index_list = new List<int>();
    }
}
