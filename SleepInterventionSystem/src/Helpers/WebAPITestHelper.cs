/*
 * Builds a synthetic mattress report from random samples taken every 10 seconds between two times,
 * submits it through WebAPIHelper.SubmitMattressData and returns that response. Each sample offset
 * is added to the start time of day by ConvertTimeSpan, which wraps past midnight. Sleep periods
 * become runs of equal status with start and end times, plus total time per status. Heart and
 * breath samples become "times;values" strings through ConvertPoints, while movement samples are
 * serialized as a JSON list. The report's start and end times are shifted from local time to UTC+8
 * before upload.
 */
using BRARENEX.XamPlugin.AudioPlayer;
using BRARENEX.XamPlugin.Downloader;
using Newtonsoft.Json;
using SleepInterventionSystem.DAL;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ESleep.DAL;
using SelreLix.IO.Xamarin.BLE;
using SelreLix.MindBody.Core;
using Prism.Ioc;
using Xamarin.Essentials;
using System.Linq;

namespace SleepInterventionSystem.Helpers
{
    public static class WebAPITestHelper
    {
        public static async Task<WebAPIResponse> TesstSubmitMattressData(DateTime startTime, DateTime endTime)
        {
            TimeSpan interval = endTime.Subtract(startTime);
            TimeSpan recordingInterval = TimeSpan.FromSeconds(10);
            // The count of whole 10-second steps, truncated: 8 hours is 28800 s, which gives 2880.
            int count = (int)(interval.TotalSeconds / recordingInterval.TotalSeconds);
            var period = new DataPointCollection();
            var heart = new DataPointCollection();
            var breath = new DataPointCollection();
            var move = new DataPointCollection();
            var random = new Random();
            // Starting at 1 and stopping before count gives count−1 samples at offsets 10 s to
            // (count−1)×10 s: for 2880, that is 2879 samples, the last at 28790 s. An interval
            // under 20 s produces no samples.
            for (int i = 1; i < count; i++)
            {
                var ts = TimeSpan.FromSeconds(i * 10);
                // Random.Next excludes its upper bound, so period is −1..5, heart 50..99, breath
                // 10..19 and move 0..3.
                period.Add(new DataPoint()
                {
                    TimeSpan = ts,
                    YValue = random.Next(-1, 6)
                });
                heart.Add(new DataPoint()
                {
                    TimeSpan = ts,
                    YValue = random.Next(50, 100)
                });
                breath.Add(new DataPoint()
                {
                    TimeSpan = ts,
                    YValue = random.Next(10, 20)
                });
                move.Add(new DataPoint()
                {
                    TimeSpan = ts,
                    YValue = random.Next(0, 4)
                });
            }
            var testStartTimeSpan = startTime.TimeOfDay;
            // Rebuilding from hours, minutes and seconds drops fractions of a second, so every
            // later time is in whole seconds.
            testStartTimeSpan=new TimeSpan(testStartTimeSpan.Hours, testStartTimeSpan.Minutes, testStartTimeSpan.Seconds);
            // FindSystemTimeZoneById throws TimeZoneNotFoundException when the platform has no
            // zone with this id.
            var timeZone = TimeZoneInfo.FindSystemTimeZoneById("GMT+8");
            //上传的数据为东八区时间，需要转换时间
            startTime=startTime.Subtract(TimeZoneInfo.Local.BaseUtcOffset);
            startTime = startTime.Add(timeZone.BaseUtcOffset);
            endTime=endTime.Subtract(TimeZoneInfo.Local.BaseUtcOffset);
            endTime = endTime.Add(timeZone.BaseUtcOffset);
            // Requires a mattress entry in DeviceSettings; without one, FirstOrDefault returns
            // null and reading UUID throws.
            var report = new MattressReport()
            {
                user_uuid = Settings.Instance.UUID,
                mattress_id = Settings.Instance.DeviceSettings.FirstOrDefault(d=>d.DeviceType == DeviceType.Mattress).UUID,
                start_time = startTime,
                end_time = endTime,
                sleep_hour = (float)interval.TotalHours,
                mattress_version = Settings.Instance.DeviceSettings.FirstOrDefault(d=>d.DeviceType== DeviceType.Mattress).CurrentVersion,
                phone_version = VersionTracking.CurrentVersion
            };

            // statusJsons collects runs of consecutive equal period status, each with a start and
            // an end time; periodTimes collects the total time spent in each status.
            var statusJsons = new List<StatusData1>();
            var periodTimes = new List<StatusData2>();
            if (period.Count > 0)
            {
                StatusData1 statusData1 = null;
                foreach (var pt in period)
                {
                    var periodStatus = (int)pt.YValue;
                    // The first run starts at the start time itself, not at the first sample,
                    // which lies 10 s later.
                    if (statusData1 == null)
                    {
                        statusData1 = new StatusData1()
                        {
                            status = periodStatus,
                            time = new List<TimeSpan>() { testStartTimeSpan }
                        };
                    }
                    else if (statusData1.status != periodStatus)
                    {
                        // On a status change the open run ends at this sample's time, and the new
                        // run starts at the same time: statuses 2,2,3 at 10, 20 and 30 s from
                        // 23:00:00 close {2, [23:00:00, 23:00:30]}.
                        statusData1.time.Add(ConvertTimeSpan(testStartTimeSpan, pt.TimeSpan));
                        statusJsons.Add(statusData1);
                        statusData1 = new StatusData1()
                        {
                            status = periodStatus,
                            time = new List<TimeSpan>() { ConvertTimeSpan(testStartTimeSpan, pt.TimeSpan) }
                        };
                    }

                    // Every sample adds 10 s to its status total, so three samples of status 2
                    // give 00:00:30.
                    var periodTime = periodTimes.FirstOrDefault(p => p.status == periodStatus);
                    if (periodTime != null)
                    {
                        // TimeSpan is immutable, so the sum has to be assigned back.
                        periodTime.time = periodTime.time.Add(recordingInterval);
                    }
                    else
                    {
                        periodTimes.Add(new StatusData2
                        {
                            status = periodStatus,
                            time = new TimeSpan(recordingInterval.Ticks)
                        });
                    }
                }
                // Closes the last open run at the last sample's time; statusData1 is set here
                // because period has at least one point.
                statusData1.time.Add(ConvertTimeSpan(testStartTimeSpan, period.Last().TimeSpan));
                statusJsons.Add(statusData1);
            }
            //睡眠状态
            report.period_json = JsonConvert.SerializeObject(statusJsons);
            //睡眠时长
            report.period_data = JsonConvert.SerializeObject(periodTimes);
            //睡眠趋势
            var statusDatas2 = new List<StatusData2>();
            // status_json is always the empty JSON list "[]".
            report.status_json = JsonConvert.SerializeObject(statusDatas2);
            var heartRates = new List<StatusData2>();
            if (heart.Count > 0)
            {
                foreach (var pt in heart)
                {
                    heartRates.Add(new StatusData2()
                    {
                        status = (int)pt.YValue,
                        time = ConvertTimeSpan(testStartTimeSpan, pt.TimeSpan)
                    });
                }
                // Average is called only on a non-empty collection, and the int cast truncates, so
                // 74.8 becomes 74.
                report.heart_avg = (int)heart.Average(d => d.YValue);
                // heart_points takes the "times;values" text form built by ConvertPoints.
                report.heart_points = ConvertPoints(heartRates);
            }
            var breathRates = new List<StatusData2>();
            if (breath.Count > 0)
            {
                foreach (var pt in breath)
                {
                    breathRates.Add(new StatusData2
                    {
                        status = (int)pt.YValue,
                        time = ConvertTimeSpan(testStartTimeSpan, pt.TimeSpan)
                    });
                }
                report.breath_avg = (int)breath.Average(d => d.YValue);
                report.breath_points = ConvertPoints(breathRates);
            }

            var moveRates = new List<StatusData2>();
            if (move.Count > 0)
            {
                foreach (var pt in move)
                {
                    moveRates.Add(new StatusData2()
                    {
                        status = (int)pt.YValue,
                        time = ConvertTimeSpan(testStartTimeSpan, pt.TimeSpan)
                    });
                }
                // Unlike heart and breath, movement points are stored as a JSON list of status and
                // time objects.
                report.move_points = JsonConvert.SerializeObject(moveRates);
            }
            // move_avg and trans_avg are fixed at 100 and 50 whatever the samples are.
            report.move_avg = 100;
            report.trans_avg = 50;
            var positions = new List<StatusData2>();
            // position_json and cough_json are always empty JSON lists.
            report.position_json = JsonConvert.SerializeObject(positions);
            var statusData1s = new List<StatusData1>();
            report.cough_json = JsonConvert.SerializeObject(statusData1s);
            var response = await WebAPIHelper.SubmitMattressData(report);
            string fileId = null;
            string[] resFiles = null;
            // 新增打包上传离床文件功能
            if (response.Response is SubmitMattressDataResp resp && !string.IsNullOrEmpty(fileId) && resFiles != null)
            {
                await WebAPIHelper.SubmitMattressFile(resp.report_id, fileId, resFiles);
            }
            // Returns the submission response as is, including any code, message or exception it
            // carries.
            return response;
        }
        /// <summary>
        /// Joins all times and then all values with commas, with a semicolon between the two
        /// groups: [(72, 23:00:10), (75, 23:00:20)] gives "23:00:10,23:00:20;72,75". The list must
        /// be non-empty, and callers pass it only after checking Count &gt; 0.
        /// </summary>
        private static string ConvertPoints(List<StatusData2> dataCollection)
        {
            var status = string.Empty;
            var time = string.Empty;
            foreach (var status1 in dataCollection)
            {
                time += status1.time.ToString() + ",";
                status += status1.status.ToString() + ",";
            }

            // Removes the trailing comma; on an empty list Remove(−1) would throw
            // ArgumentOutOfRangeException.
            time = time.Remove(time.Length - 1);
            status = status.Remove(status.Length - 1);
            return $"{time};{status}";
        }

        /// <summary>
        /// Adds the sample offset to the start time of day and keeps only the clock part once
        /// midnight is passed: 23:59:50 plus 00:00:20 gives 1.00:00:10, which becomes 00:00:10.
        /// </summary>
        private static TimeSpan ConvertTimeSpan(TimeSpan originalTime, TimeSpan currentTime)
        {
            var result = originalTime.Add(currentTime);
            if (result.Days >= 1)
            {
                result = new TimeSpan(result.Hours, result.Minutes, result.Seconds);
            }
            return result;
        }
    }
}
