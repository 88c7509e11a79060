/*
 * Turns decoded mattress samples into per-interval record buckets and live display values.
 * AddDataInner appends each sample to the current bucket and updates the bound model, clamping
 * breathing and heart rate for the chart. Update closes the bucket, forces it to exactly
 * DATA_COUNT_PER_SECOND records and opens a new one. UpdateAvg later flattens closed buckets in
 * groups of RECORD_COUNT. Start registers the first bucket in _recordCollection, so samples added
 * before it never reach UpdateAvg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SelreLix.Core.Codec;
using SelreLix.MindBody.Core;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using HCMattressData = BRARENEX.Device.Mattress.Data;
using Xamarin.Essentials;

namespace SleepInterventionSystem.ViewModels
{
    public class MattressViewModel : DefaultMindBodyViewModelBase<MattressModel>
    {
        /// <summary>
        /// Buckets in arrival order; after Start or Update the last entry is the bucket still being
        /// filled.
        /// </summary>
        List<List<MattressRecord>> _recordCollection = new List<List<MattressRecord>>();
        List<MattressRecord> _currentRecordCollection;
        /// <summary>
        /// Last stored record, used to detect heart rate rising from zero and to pad short buckets
        /// in Update.
        /// </summary>
        MattressRecord _prevRecord;

        public const int DATA_COUNT_PER_SECOND = 5;
        public const int RECORD_COUNT = 10;

        /// <summary>
        /// HXZT of the previous sample, kept so a drop to zero can be detected.
        /// </summary>
        int _currentHXZT;

        /// <summary>
        /// Number of upcoming samples whose heart rate and breathing are replaced by random values.
        /// </summary>
        int simulationHeartRateCount = 0;

        public MattressViewModel()
        {
            _currentRecordCollection = new List<MattressRecord>();
            _recordCollection = new List<List<MattressRecord>>();
        }

        public override void Start()
        {
            // A fresh bucket is created and registered so samples from this run are grouped
            // separately.
            _currentRecordCollection = new List<MattressRecord>();
            _recordCollection.Add( _currentRecordCollection );
            base.Start();
        }

        protected override bool AddDataInner( IDecodeData data )
        {
            if(data is HCMattressData.DecodeADData adData)
            {
                // When heart rate goes from 0 on the previous record to non-zero now, the next
                // DATA_COUNT_PER_SECOND samples get random values, this one included.
                if(_prevRecord != null && _prevRecord.HeartRate == 0 && adData.HeartRate != 0)
                {
                    simulationHeartRateCount = DATA_COUNT_PER_SECOND;
                }
                if(simulationHeartRateCount > 0)
                {
                    simulationHeartRateCount--;
                    var random = new Random();
                    // Random.Next(20) yields 0 to 19, so heart rate lands in 60 to 79, and
                    // Next(15) puts breathing in 15 to 29. The decoded object itself is
                    // overwritten, so both the record and the model see these values.
                    adData.HeartRate = (int)(60 + random.Next( 20 ));
                    adData.Breathing = (int)(15 + random.Next( 15 ));
                }
                // IsSimulation stays false here, even for randomized samples; only padding in
                // Update sets it.
                var record = new MattressRecord
                {
                    Breathing = adData.Breathing,
                    HeartRate = adData.HeartRate,
                    BodyMovement = adData.BodyMovement,
                    Shake = adData.Shake,
                };
                _currentRecordCollection.Add( record );
                _prevRecord = record;
                InnerModel.Breathing = adData.Breathing;
                InnerModel.HeartRate = adData.HeartRate;

                // 方便画折线图
                if(adData.Breathing > 24)
                {
                    // Breathing above 24 is shown as 24 and 1 to 7 as 8, while zero or negative
                    // values pass through: 30 displays 24, 5 displays 8, 0 displays 0.
                    InnerModel.BreathingDisplay = 24;
                }
                else if(adData.Breathing < 8 && adData.Breathing > 0)
                {
                    InnerModel.BreathingDisplay = 8;
                }
                else
                {
                    InnerModel.BreathingDisplay = adData.Breathing;
                }

                if(adData.HeartRate > 120)
                {
                    // Heart rate is clamped the same way to 48 to 120, with zero or negative kept:
                    // 130 shows 120 and 40 shows 48.
                    InnerModel.HeartRateDisplay = 120;
                }
                else if(adData.HeartRate < 48 && adData.HeartRate > 0)
                {
                    InnerModel.HeartRateDisplay = 48;
                }
                else
                {
                    InnerModel.HeartRateDisplay = adData.HeartRate;
                }

                InnerModel.BodyMovement = adData.BodyMovement;

                // The model's HXZT is set only on a fall to zero, using the value held before it.
                // For samples 0, 3, 3, 0 it becomes 3 at the fourth sample and stays there until
                // CleanHXZT.
                if(_currentHXZT != 0 && adData.HXZT == 0)
                {
                    InnerModel.HXZT = _currentHXZT;
                }
                _currentHXZT = adData.HXZT;
            }
            // Returns false for every input, whether or not it was a mattress AD sample.
            return false;
        }

        /// <summary>
        /// Values of -1 mark an interval with no samples at all.
        /// </summary>
        MattressRecord CreateDisconnectedRecord()
        {
            return new MattressRecord
            {
                IsSimulation = false,
                Breathing = -1,
                HeartRate = -1,
                BodyMovement = -1,
                Shake = -1,
            };
        }

        public void CleanHXZT()
        {
            InnerModel.HXZT = 0;
        }

        /// <summary>
        /// Closes the current bucket and returns it with exactly DATA_COUNT_PER_SECOND records
        /// stamped with currentTime. The returned list is the same object still held in
        /// _recordCollection, so the trimming and padding also show up in UpdateAvg.
        /// </summary>
        public List<MattressRecord> Update( TimeSpan currentTime )
        {
            var recordCollection = _currentRecordCollection;
            _currentRecordCollection = new List<MattressRecord>();
            _recordCollection.Add( _currentRecordCollection );

            var record = _prevRecord;

            // More than five records keeps only the first five; for example, 7 records lose the
            // last 2.
            if(recordCollection.Count > DATA_COUNT_PER_SECOND)
            {
                recordCollection.RemoveRange( DATA_COUNT_PER_SECOND, recordCollection.Count - DATA_COUNT_PER_SECOND );
            }
            else if(recordCollection.Count == 0)
            {
                // No samples arrived in this interval, so the bucket is filled with disconnected
                // records.
                for(int i = 0; i < DATA_COUNT_PER_SECOND; i++)
                {
                    recordCollection.Add( CreateDisconnectedRecord() );
                }
            }
            else if(recordCollection.Count < DATA_COUNT_PER_SECOND)
            {
                // Pads with the single _prevRecord instance, flagged as simulated and added
                // repeatedly. For example, 3 records become 5 with two more references to that
                // record, which may come from an earlier bucket.
                while(recordCollection.Count < DATA_COUNT_PER_SECOND)
                {
                    record.IsSimulation = true;
                    recordCollection.Add( record );
                }
            }
            // Stamping happens after padding, so every reference, repeated ones included, gets the
            // same time; a padded record from an earlier bucket has its time overwritten.
            recordCollection.ForEach( r => r.CurrentTime = currentTime );
            return recordCollection;
        }

        /// <summary>
        /// Returns null until more than RECORD_COUNT buckets exist, then flattens the oldest
        /// RECORD_COUNT and removes them. Requiring more than ten keeps the bucket still being
        /// filled out of the result; with five records per normalized bucket, a batch is 50
        /// records.
        /// </summary>
        public List<MattressRecord> UpdateAvg( TimeSpan currentTime )
        {
            if(_recordCollection.Count <= RECORD_COUNT)
            {
                return null;
            }
            var recordCollection = _recordCollection.Take( RECORD_COUNT ).SelectMany( r => r ).ToList();
            _recordCollection.RemoveRange( 0, RECORD_COUNT );
            return recordCollection;
        }

        public override void Clear()
        {
            base.Clear();
            _recordCollection.Clear();
            // A default record has heart rate 0, so the first non-zero heart rate after Clear
            // starts a randomized stretch.
            _prevRecord = new MattressRecord();
        }
    }

    /// <summary>
    /// One mattress sample row with DisplayName labels. A value of -1 comes from
    /// CreateDisconnectedRecord, and IsSimulation marks padding added by Update.
    /// </summary>
    public class MattressRecord
    {
        [DisplayName( "床垫实时序号" )]
        public int ID { get; set; }

        [DisplayName( "实时时间" )]
        public TimeSpan CurrentTime { get; set; }

        [DisplayName( "模拟数据" )]
        public bool IsSimulation { get; set; }

        /// <summary>
        /// 单位：次/分钟
        /// </summary>
        [DisplayName( "呼吸频率" )]
        public int Breathing { get; set; }

        /// <summary>
        /// 单位：次/分钟
        /// </summary>
        [DisplayName( "静态心率" )]
        public int HeartRate { get; set; }

        [DisplayName( "体动指数" )]
        public int BodyMovement { get; set; }

        [DisplayName( "床震动" )]
        public int Shake { get; set; }
    }
}
