/*
 * Turns an integer series into a smoothed curve built from half-cosine segments between
 * alternating peaks and troughs. WList cuts the data into fixed windows and takes the first
 * maximum and minimum of each window. It feeds them in order to ReplaceWaveData, which holds one
 * pending peak and one pending trough and appends a segment through GWave.GetWave when a window
 * breaks the current trend. ReplaceLastWaveData then closes the final pending segment. Segments
 * collect in static lists shared by every instance, which WList copies into a TwoList and then
 * clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics;

#pragma warning disable 1591

namespace Sleep
{
    public class GWave
    {
        /// <summary>
        /// Appends points to yList and returns the same list. When maxWave comes first, it adds
        /// width points that end exactly at minWave.Data; otherwise it adds points that end exactly
        /// at maxWave.Data. The first branch depends only on index order, so it also interpolates
        /// correctly when maxWave.Data is the smaller value. Equal indices append nothing.
        /// </summary>
        public static List<double> GetWave(List<double> yList, Wave maxWave, Wave minWave)
        {
            if (maxWave.Index < minWave.Index)
            {
                int width = minWave.Index - maxWave.Index;
                //的步长
                double stepLong = Math.PI / width;

                double avg = (maxWave.Data - minWave.Data) / 2.0;

                for (int i = 1; i <= width; i++)
                {
                    // Example: max (index 2, data 10) and min (index 4, data 2) give width 2, avg
                    // 4 and midpoint 6, so the points are 4*cos(pi/2)+6 = 6, then 4*cos(pi)+6 = 2.
                    yList.Add(avg * Math.Cos(stepLong * i) + (maxWave.Data + minWave.Data) / 2.0);
                }
            }
            else
            {
                int width = maxWave.Index - minWave.Index;
                //的步长
                double stepLong = Math.PI / width;

                double avg = (maxWave.Data - minWave.Data) / 2.0;
                // Angles run from pi+step to 2pi, so the cosine climbs to 1 and the last point
                // equals maxWave.Data.
                for (int i = width + 1; i <= width * 2; i++)
                {
                    yList.Add(avg * Math.Cos(stepLong * i) + (maxWave.Data + minWave.Data) / 2.0);
                }
            }
            return yList;
        }
    }

    public class Rwave
    {
        /// <summary>
        /// Static, so every Rwave and every WList call shares these lists until WList clears them.
        /// </summary>
        public static List<double> wave_list = new List<double>();
        public static List<int> index_list = new List<int>();

        /// <summary>
        /// Pending extremes; when the max index is at or after the min index, the code is following
        /// a rise.
        /// </summary>
        private Wave previousMaxWave = null;
        private Wave previousMinWave = null;
        public void ReplaceWaveData(Wave currenthMaxWave, Wave currenthMinWave)
        {
            // A window with no extremes is ignored.
            if (currenthMaxWave == null || currenthMinWave == null)
            {
            }
            else if (previousMaxWave != null && previousMinWave != null)
            {
                //第一个情况
                if (previousMaxWave.Index >= previousMinWave.Index)
                {
                    //新极大值小于局部最小值
                    if (currenthMaxWave.Data <= previousMinWave.Data)
                    {
                        // A window maximum at or below the trough ends the rise. The
                        // trough-to-peak segment is emitted, its start index minus one is
                        // recorded, and the peak becomes the start of the next fall.
                        wave_list = GWave.GetWave(wave_list, previousMaxWave, previousMinWave);
                        index_list.Add(previousMinWave.Index - 1);
                        previousMinWave = currenthMinWave;
                    }
                    //新极小值大于局部最大值
                    else if (currenthMinWave.Data >= previousMaxWave.Data)
                    {
                        // The whole window lies above the peak, so the rise continues to a new
                        // peak.
                        previousMaxWave = currenthMaxWave;
                    }
                    //处于升阶段
                    else if (currenthMaxWave.Index >= currenthMinWave.Index)
                    {
                        // The window rises internally; a window maximum below the pending peak
                        // changes nothing.
                        if(currenthMaxWave.Data >= previousMaxWave.Data)
                        {
                            // Only a rise spanning more than 360 samples is cut here; shorter
                            // rises extend to the new peak. This path records
                            // previousMinWave.Index itself.
                            if (previousMaxWave.Index - previousMinWave.Index > 360)
                            {
                                wave_list = GWave.GetWave(wave_list, previousMaxWave, previousMinWave);
                                index_list.Add(previousMinWave.Index);
                                previousMinWave = currenthMinWave;
                            }
                            else
                            {
                                previousMaxWave = currenthMaxWave;
                            }
                        }
                        
                    }
                    //处于降阶段
                    else if (currenthMaxWave.Index < currenthMinWave.Index)
                    {
                        // The window falls internally. The peak is raised if needed, then the rise
                        // is closed and a fall starts toward the window minimum.
                        if(currenthMaxWave.Data >= previousMaxWave.Data)
                        {
                            previousMaxWave = currenthMaxWave;
                        }
                        wave_list = GWave.GetWave(wave_list, previousMaxWave, previousMinWave);
                        index_list.Add(previousMinWave.Index - 1);
                        previousMinWave = currenthMinWave;
                    }
                }
                //第二个情况
                else
                {
                    // While following a fall, a window wholly at or above the pending peak ends
                    // it. The peak-to-trough segment is emitted and the trough starts the next
                    // rise.
                    if (currenthMinWave.Data >= previousMaxWave.Data)
                    {
                        wave_list = GWave.GetWave(wave_list, previousMaxWave, previousMinWave);
                        index_list.Add(previousMaxWave.Index - 1);
                        previousMaxWave = currenthMaxWave;
                    }
                    else if (currenthMaxWave.Data <= previousMinWave.Data)
                    {
                        // A window wholly at or below the trough extends the fall.
                        previousMinWave = currenthMinWave;
                    }
                    else if (currenthMaxWave.Index <= currenthMinWave.Index)
                    {
                        if((currenthMinWave.Data <= previousMinWave.Data)) {
                            // Mirrors the 360-sample rule used for rises.
                            if (previousMinWave.Index - previousMaxWave.Index > 360) {
                                wave_list = GWave.GetWave(wave_list, previousMaxWave, previousMinWave);
                                index_list.Add(previousMaxWave.Index - 1);
                                previousMaxWave = currenthMaxWave;
                            } else {
                                previousMinWave = currenthMinWave;
                            }
                        }
                    }
                    else if (currenthMaxWave.Index > currenthMinWave.Index)
                    {
                        // An internally rising window lowers the trough if needed, then closes the
                        // fall.
                        if (currenthMinWave.Data <= previousMinWave.Data)
                        {
                            previousMinWave = currenthMinWave;
                        }
                        wave_list = GWave.GetWave(wave_list, previousMaxWave, previousMinWave);
                        index_list.Add(previousMaxWave.Index - 1);
                        previousMaxWave = currenthMaxWave;
                    }
                }
            }
            //首次赋值
            else
            {
                // The first non-null window seeds both extremes.
                previousMaxWave = currenthMaxWave;
                previousMinWave = currenthMinWave;
            }
        }

        /// <summary>
        /// Moves the later extreme's Index to length, which mutates that Wave object, then records
        /// both ends minus one and emits the segment. Throws NullReferenceException if no non-null
        /// pair ever arrived, for example with empty data.
        /// </summary>
        public void ReplaceLastWaveData(int length)
        {
            if (previousMaxWave.Index >= previousMinWave.Index)
            {
                previousMaxWave.Index = length;
                index_list.Add(previousMinWave.Index - 1);
                index_list.Add(previousMaxWave.Index - 1);
                wave_list = GWave.GetWave(wave_list, previousMaxWave, previousMinWave);
            }
            else
            {
                previousMinWave.Index = length;
                index_list.Add(previousMaxWave.Index - 1);
                index_list.Add(previousMinWave.Index - 1);
                wave_list = GWave.GetWave(wave_list, previousMaxWave, previousMinWave);
            }

        }

        /// <summary>
        /// Window must be positive, because the modulo divides by it.
        /// </summary>
        public static TwoList WList(List<int> datas, int window)
        {
            Rwave rwave = new Rwave();
            int index = 0;
            // Rounds up: 10 values with window 4 give three windows of 4, 4 and 2 values.
            for (int i = 0; i < (datas.Count % window == 0 ? datas.Count / window : datas.Count / window + 1); i++)
            {
                List<int> list = datas.Take(i * window + window).Skip(i * window).ToList();
                // index is shared across windows, so each Wave carries its position in datas.
                Wave[] ws = list.Select(data => new Wave(index++, data)).ToArray();
                int maxData = ws.Max(wave => wave.Data);
                int minData = ws.Min(wave => wave.Data);
                // FirstOrDefault picks the earliest occurrence of a repeated extreme.
                Wave maxWave = ws.FirstOrDefault(wave => wave.Data == maxData);
                Wave minWave = ws.FirstOrDefault(wave => wave.Data == minData);
                rwave.ReplaceWaveData(maxWave, minWave);
            }
            rwave.ReplaceLastWaveData(datas.Count);
            TwoList twoList = new TwoList();
            // If the first segment does not start at data index 0, a lead-in segment is built.
            // Zero at index -1 interpolates from datas[0] to datas[index_list[0]] over
            // index_list[0]+1 points.
            if (index_list[0] != -1)
            {
                List<double> first = new List<double>();
                Wave zero = new Wave(-1, datas[0]);
                Wave firstIndex = new Wave(index_list[0], datas[index_list[0]]);
                first = GWave.GetWave(first, zero, firstIndex);
                twoList.two_wave_list.AddRange(first);
                twoList.two_index_list.Add(-1);
            }
            twoList.two_wave_list.AddRange(wave_list);
            twoList.two_index_list.AddRange(index_list);
            // AddRange has already copied the elements, so clearing resets the shared lists for
            // the next call without touching the result.
            wave_list.Clear();
            index_list.Clear();
            return twoList;
        }
    }
    #pragma warning restore 1591
}
