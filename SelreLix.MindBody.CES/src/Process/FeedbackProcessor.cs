/*
 * Turns streamed heart-rate, HRV and breathing measurements into a running score held in a
 * CESModel. The Get methods keep a current and previous value for each reading. Each reading, or
 * its percentage change, goes through a RangeValueCollection table to give a sub-score: the a–e
 * fields for heart data and j–n for breathing. The heart-rate and HRV methods then call CalcScore,
 * which combines the sub-scores into T and adds a difficulty-dependent step to Model.Score.
 * Breathing input only updates j–n, so it counts at the next heart-rate or HRV call. Start enables
 * a one-time heart-rate baseline capture over the first two minutes.
 */
using SelreLix.MindBody.CES.Enums;
using SelreLix.MindBody.CES.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelreLix.MindBody.CES.Process
{
    public class FeedbackProcessor
    {
        /// <summary>
        /// Each measured quantity keeps a current and previous reading; a previous reading of 0
        /// means there is nothing to compare yet, and the change-based sub-score becomes 0.
        /// </summary>
        protected double _currentHeartRate;
        protected double _prevHeartRate;
        protected double _aValue;
        protected double _currentLFDivideHF;
        protected double _bValue;
        protected double _prevLFDivideHF;
        protected double _cValue;
        protected double _currentSDNN;
        protected double _prevSDNN;
        protected double _dValue;
        /// <summary>
        /// Heart-rate cycle samples from minute 0 and minute 1 of the session clock, averaged once
        /// to produce _evaluationHeartRate.
        /// </summary>
        protected List<int> _firstHeartRateBaseList;
        protected List<int> _secondHeartRateBaseList;
        protected double _evaluationHeartRate;
        /// <summary>
        /// Set by Start and cleared by Stop, Clear or the end of baseline evaluation, so the
        /// baseline is computed at most once per Start.
        /// </summary>
        protected bool _canCollectEvaluationHR;
        protected double _eValue;
        /// <summary>
        /// _HValue is the heart total a+b+c+d+e, _BValue the breathing total j+k+l+m+n, and _TValue
        /// their weighted combination that selects the score step.
        /// </summary>
        protected double _HValue;
        protected double _jValue;
        protected double _kValue;
        protected double _currentBreathing;
        protected double _prevBreathing;
        protected double _lValue;
        protected double _currentIERate;
        protected double _prevIERate;
        protected double _mValue;
        protected double _currentInhalationTime;
        protected double _prevInhalationTime;
        protected double _nValue;
        protected double _BValue;
        protected double _TValue;
        /// <summary>
        /// Picks which table in _scoreRangeValueDictionary converts T into a score step; it is
        /// fixed at construction.
        /// </summary>
        protected DifficultLevel _difficultLevel;

        /// <summary>
        /// CalcScore reads and writes Model.Score, so the score accumulates across calls rather
        /// than being recomputed.
        /// </summary>
        public CESModel Model { get; }

        /// <summary>
        /// When false, CalcScore ignores the breathing sub-scores, though GetBreathing still
        /// updates them.
        /// </summary>
        public bool IsBreathingValid { get; internal set; }

        /// <summary>  
        /// 心率(HR)在上一次量測<br/>
        /// 與本次量測之間差異Df[n]%  
        /// </summary> 
        protected RangeValueCollection _heartRateDifferentRVCollection = new RangeValueCollection()
        {
            new RangeValue(1, double.MaxValue, d =>
            {
                // For a rise over 1%, e.g. 80 to 82 is 2.5%, giving -5*2.5+24 = 11.5; rises of
                // 4.8% or more clamp to 0.
                var v = -5 * d + 24;
                return v < 0 ? 0 : v > 44 ? 44 : v;
            }, true),
            new RangeValue(-1, 1, 44),
            new RangeValue(double.MinValue, -1, d =>
            {
                // For a fall below -1%, e.g. -2% gives 11*-2+54 = 32; falls of about 4.9% or more
                // clamp to 0. Changes within ±1% score the maximum 44.
                var v = 11 * d + 54;
                return v < 0 ? 0 : v > 44 ? 44 : v;
            }, false, true),
        };

        /// <summary>  
        /// 換算為心率變異性(HRV)的參數：<br/>
        /// LF/HF[j]
        /// </summary>
        protected RangeValueCollection _lfDivideHFRVCollection = new RangeValueCollection()
        {
            new RangeValue(double.MinValue, double.MaxValue, d =>
            {
                // A parabola that peaks at 17 when LF/HF is 1 and reaches 0 at -1 and 3, so ratios
                // outside that span score 0; e.g. 2 gives -17+17+12.75 = 12.75.
                var v = -4.25 * Math.Pow(d, 2)  + 8.5 * d + 12.75;
                return v < 0 ? 0 : v;
            })
        };

        /// <summary>  
        /// 心率變異性(HRV)在上一次量測<br/>
        /// 與本次量測之間差異Df[n]%
        /// </summary>
        protected RangeValueCollection _lfDivideHFDifferentRVCollection = new RangeValueCollection()
        {
            new RangeValue(double.MinValue, -5, d =>
            {
                // For a fall of more than 5%, e.g. -10% gives 0.4*-10+21.6 = 17.6, reaching 0 at
                // -54%. Changes from -5% to 39% score the full 22.
                var v = 0.4 * d + 21.6;
                return v < 0 ? 0 : v > 22 ? 22 : v;
            }, false, true),
            new RangeValue(-5, 39, 22),
            new RangeValue(39, double.MaxValue, d =>
            {
                // For a rise above 39%, e.g. 50% gives -0.18*50+15.12 = 6.12, reaching 0 at 84%.
                var v = -0.18 * d + 15.12;
                return v < 0 ? 0 : v > 22 ? 22 : v;
            }, true),
        };

        /// <summary>  
        /// 脈搏(HR)在上一次量測<br/>
        /// 與本次量測之間差異Df[n]  
        /// </summary>
        protected RangeValueCollection _sdnnDifferentRVCollection = new RangeValueCollection()
        {
            new RangeValue(0, 4, 5),
            new RangeValue(4, 12, 4.15, true),
            new RangeValue(12, 24, 3.35, true),
            new RangeValue(24, 29, 2.35, true),
            new RangeValue(29, 37, 1.2, true),
            new RangeValue(37, double.MaxValue, 0, true),
        };

        /// <summary>  
        /// 心率(HR)在兩次量測<br/>
        /// 之間的平均變化值  
        /// </summary>
        protected RangeValueCollection _evaluationHeartRateRVCollection = new RangeValueCollection()
        {
            new RangeValue(0, 1.3, 12, true),
            new RangeValue(1.3, 2.9, 7, true),
            new RangeValue(2.9, 4.5, 4, true),
            new RangeValue(4.5, 6.1, 2, true),
            new RangeValue(6.1, double.MaxValue, 0, true, true),
        };

        /// <summary>  
        /// 呼吸強度(B幅度值)
        /// </summary>
        protected RangeValueCollection _breathingRVCollection = new RangeValueCollection()
        {
            new RangeValue(4, 9, 5, false, true),
            new RangeValue(9, 17, 4, false, true),
            new RangeValue(17, 25, 3, false, true),
            new RangeValue(25, 33, 1, false, true),
            new RangeValue(33, double.MaxValue, -1),
        };

        /// <summary>  
        /// 呼吸強度(B幅度值)在上一次量測與本次量測<br/>
        /// 之間標準差的差異Df[f%]  
        /// </summary>
        protected RangeValueCollection _breathingSDDifferentRVCollection = new RangeValueCollection()
        {
            new RangeValue(double.MinValue, 1.8, 1, true, true),
            new RangeValue(1.8, 3.3, 0.6, false, true),
            new RangeValue(3.3, 4.6, 0.3, false, true),
            new RangeValue(4.6, 6, 0, false, true),
            new RangeValue(6, double.MaxValue, -0.5, false, true),
        };

        /// <summary>  
        /// 呼吸強度與呼吸適切度的比例<br/>
        /// K/J  
        /// </summary>
        protected RangeValueCollection _jToKRangeValueCollection = new RangeValueCollection()
        {
            new RangeValue(double.MinValue, -1, 1.2, true),
            new RangeValue(-1, 1, 1.5, true),
            new RangeValue(1, 3, 1.5, true),
            new RangeValue(3, 4, 1, true),
            new RangeValue(4, double.MaxValue, 1.2, true),
        };

        /// <summary>  
        /// 呼吸強度（B幅度值）在上一次量測<br/>
        /// 與本次量測之間的呼吸變化值
        /// </summary>
        protected RangeValueCollection _breathingDifferentRVCollection = new RangeValueCollection()
        {
            new RangeValue(double.MinValue, -0.4, 0.1),
            new RangeValue(-0.4, -0.25, 0.6, true),
            new RangeValue(-0.25, -0.1, 0.8, true),
            new RangeValue(-0.1, 0.1, 1, true, true),
            new RangeValue(0.1, 0.25, 0.4, false, true),
            new RangeValue(0.25, 0.4, 0.2, false, true),
            new RangeValue(0.4, double.MaxValue, 0, false, true),
        };

        /// <summary>  
        /// 呼吸適切度與贊同性的比例<br/>
        /// L/J  
        /// </summary>
        protected RangeValueCollection _jToLRangeValueCollection = new RangeValueCollection()
        {
            new RangeValue(double.MinValue, -1, 2, true),
            new RangeValue(-1, 1, 1.5, true),
            new RangeValue(1, 3, 1, true),
            new RangeValue(3, 4, 0.5, true),
            new RangeValue(4, double.MaxValue, 0.8, true),
        };

        /// <summary>
        /// 將量測到的IE比的數值變化<br/>
        /// 換算成IE比的百分比
        /// </summary>
        protected RangeValueCollection _ieRateDifferentRVCollection = new RangeValueCollection()
        {
            new RangeValue(double.MinValue, -80, -1, true),
            new RangeValue(-80, -50, 0.0, true),
            new RangeValue(-50, -30, 0.5, true),
            new RangeValue(-30, -20, 0.8, true),
            new RangeValue(-20, 20, 1.0, true, true),
            new RangeValue(20, 30, -0.3, false, true),
            new RangeValue(30, 50, -0.5, false, true),
            new RangeValue(50, 80, -0.8, false, true),
            new RangeValue(80, double.MaxValue, -1, false, true),
        };

        /// <summary>
        /// 呼吸適切度與呼吸規律性的比例<br/>
        /// M/J
        /// </summary>
        protected RangeValueCollection _jToMRangeValueCollection = new RangeValueCollection()
        {
            new RangeValue(double.MinValue, -1, 0.9, true),
            new RangeValue(-1, 1, 1, true),
            new RangeValue(1, 3, 1.5, true),
            new RangeValue(3, 4, 2, true),
            new RangeValue(4, double.MaxValue, 2, true),
        };

        /// <summary>
        /// 將量測到的吸氣時間的數值變化<br/>
        /// 換算成吸氣時間的百分比
        /// </summary>
        protected RangeValueCollection _inhalationTimeDifferentRVCollection = new RangeValueCollection()
        {
            new RangeValue(double.MinValue, -49, -1, true),
            new RangeValue(-49, -36, -0.8, true),
            new RangeValue(-36, -20, 0.5, true),
            new RangeValue(-20, -10, 0.0, true),
            new RangeValue(-10, 10, 1.0, true, true),
            new RangeValue(10, 20, 0.5, false, true),
            new RangeValue(20, 36, 0.3, false, true),
            new RangeValue(36, 49, -0.3, false, true),
            new RangeValue(49, double.MaxValue, -1, false, true),
        };

        /// <summary>
        /// 呼吸適切度與呼吸舒適性的比例<br/>
        /// N/J
        /// </summary>
        protected RangeValueCollection _jToNRangeValueCollection = new RangeValueCollection()
        {
            new RangeValue(double.MinValue, -1, 0.9, true),
            new RangeValue(-1, 1, 1, true),
            new RangeValue(1, 3, 1, true),
            new RangeValue(3, 4, 1.5, true),
            new RangeValue(4, double.MaxValue, 1, true),
        };

        /// <summary>
        /// 讀取合一知覺狀況的統合分析輸出<br/>
        /// 並換算為以0.1為單位的連續系統分數
        /// </summary>
        protected Dictionary<DifficultLevel, RangeValueCollection> _scoreRangeValueDictionary
            = new Dictionary<DifficultLevel, RangeValueCollection>()
            {
                {
                    DifficultLevel.Hard,
                    new RangeValueCollection()
                    {
                        new RangeValue(8.37, double.MaxValue, 2, true),
                        new RangeValue(6.7, 8.37, 1, true),
                        new RangeValue(5.03, 6.7, 0, true),
                        new RangeValue(0, 5.03, -1),
                    }
                },
                {
                    DifficultLevel.Normal,
                    new RangeValueCollection()
                    {
                        new RangeValue(8.2, double.MaxValue, 2, true),
                        new RangeValue(6.37, 8.2, 1, true),
                        new RangeValue(4.53, 6.37, 0, true),
                        new RangeValue(0, 4.53, -1),
                    }
                },
                {
                    DifficultLevel.Easy,
                    new RangeValueCollection()
                    {
                        new RangeValue(8.03, double.MaxValue, 2, true),
                        new RangeValue(6.03, 8.03, 1, true),
                        new RangeValue(4.03, 6.03, 0, true),
                        new RangeValue(0, 4.03, -1),
                    }
                },
            };

        /// <summary>
        /// Difficulty fixes the score table for the processor's lifetime; with isBreathingValid
        /// false, the breathing sub-scores are left out of T.
        /// </summary>
        public FeedbackProcessor(CESModel model, bool isBreathingValid = true, DifficultLevel difficultLevel = DifficultLevel.Normal)
        {
            Model = model;
            IsBreathingValid = isBreathingValid;
            _difficultLevel = difficultLevel;
            _firstHeartRateBaseList = new List<int>();
            _secondHeartRateBaseList = new List<int>();
        }

        /// <summary>
        /// 獲取心率變異性(HRV)相關數據
        /// </summary>
        public void GetHRVData(double sdnn, float lfDivideHF)
        {
            // A NaN LF/HF leaves the LF/HF pair and the b and c sub-scores as they were, while
            // SDNN is still updated and the score still recalculated.
            if (!float.IsNaN(lfDivideHF))
            {
                _prevLFDivideHF = _currentLFDivideHF;
                _currentLFDivideHF = lfDivideHF;
                // b comes from the ratio itself, and c from its percentage change since the last
                // non-NaN ratio.
                _bValue = _lfDivideHFRVCollection.GetValue(_currentLFDivideHF);
                _cValue = GetValue(_prevLFDivideHF, _currentLFDivideHF, _lfDivideHFDifferentRVCollection);
            }
            _prevSDNN = _currentSDNN;
            _currentSDNN = sdnn;
            // An SDNN rise of 0–4% scores 5, stepping down to 0 above 37%, e.g. 40 to 44 is 10%
            // and gives 4.15. Any fall in SDNN matches no range and scores 0.
            _dValue = GetValue(_prevSDNN, _currentSDNN, _sdnnDifferentRVCollection);
            CalcScore();
        }

        /// <summary>
        /// 獲取心率相關數據
        /// </summary>
        public void GetHeartRate(double heartRate, int heartRateCycle, TimeSpan currentTime, bool hasBaseValue)
        {
            // With a base value, each reading is compared with the previous one. Without one,
            // cycle samples feed the one-time baseline evaluation instead, and neither the
            // heart-rate pair nor a changes.
            if (hasBaseValue)
            {
                _prevHeartRate = _currentHeartRate;
                _currentHeartRate = heartRate;
                // The first reading after construction or Clear has no previous value, so a is 0.
                _aValue = _prevHeartRate == 0 ? 0 : _heartRateDifferentRVCollection.GetValue((_currentHeartRate - _prevHeartRate) * 100 / _prevHeartRate);
                CalcScore();
            }
            else
            {
                if (_canCollectEvaluationHR)
                {
                    // TimeSpan.Minutes is the minutes component, so samples in minute 0 fill the
                    // first list and samples in minute 1 fill the second.
                    if (currentTime.Minutes == 0)
                    {
                        _firstHeartRateBaseList.Add(heartRateCycle);
                    }
                    else if (currentTime.Minutes == 1)
                    {
                        _secondHeartRateBaseList.Add(heartRateCycle);
                    }
                    else
                    {
                        // Collection stops at the first sample outside minutes 0 and 1. The
                        // evaluation below therefore runs once, and e is only computed if such a
                        // sample arrives while there is still no base value.
                        _canCollectEvaluationHR = false;
                        if (_firstHeartRateBaseList.Count > 0 && _secondHeartRateBaseList.Count > 0)
                        {
                            var firstAvg = _firstHeartRateBaseList.Average();
                            if (firstAvg > 0)
                            {
                                // Percentage change of the minute-1 average over the minute-0
                                // average, e.g. 60 to 62 gives 3.33%.
                                _evaluationHeartRate = (_secondHeartRateBaseList.Average() - firstAvg) * 100 / firstAvg;
                            }
                            else
                            {
                                _evaluationHeartRate = 0;
                            }
                        }
                        else
                        {
                            _evaluationHeartRate = 0;
                        }
                        // Only the magnitude counts. Above 0 up to 1.3% scores 12, then 7, 4 and 2
                        // up to 6.1%, and 0 above that; the 3.33% example gives 4. Exactly 0, as
                        // from either fallback, matches no range and scores 0.
                        _eValue = _evaluationHeartRateRVCollection.GetValue(Math.Abs(_evaluationHeartRate));
                        CalcScore();
                    }
                }
            }
        }

        /// <summary>
        /// 獲取呼吸相關數據
        /// </summary>
        public void GetBreathing(double breathing, double breathingSDDifferent, double ieRate, double inhalationTime)
        {
            _prevBreathing = _currentBreathing;
            _currentBreathing = breathing;
            // j is 5 for amplitude 4–9, 4 for 9–17, 3 for 17–25, 1 for 25–33 and -1 from 33 up,
            // with each lower bound included; below 4 it is 0. j also selects the multiplier for
            // k, l, m and n.
            _jValue = _breathingRVCollection.GetValue(breathing);
            // The SD-difference factor is 1 below 1.8 and falls to -0.5 from 6; e.g. a difference
            // of 1 with j=5 gives 1*1.2 = 1.2.
            _kValue = _breathingSDDifferentRVCollection.GetValue(breathingSDDifferent) * _jToKRangeValueCollection.GetValue(_jValue);
            // k, l, m and n are each floored at 0, so a negative factor only removes that
            // sub-score's contribution.
            _kValue = _kValue < 0 ? 0 : _kValue;
            // This change is a fraction, not a percentage: 10 to 11 gives 0.1, which scores 0.4,
            // and breathing 11 makes j=4, whose multiplier 0.5 gives l = 0.2.
            _lValue = (_prevBreathing == 0 ? 0 : _breathingDifferentRVCollection.GetValue((_currentBreathing - _prevBreathing) / _prevBreathing)) * _jToLRangeValueCollection.GetValue(_jValue);
            _lValue = _lValue < 0 ? 0 : _lValue;
            _prevIERate = _currentIERate;
            _currentIERate = ieRate;
            // An IE-ratio change within ±20% scores 1. Decreases beyond that score 0.8 down to -1,
            // increases score -0.3 down to -1, and the result is multiplied by up to 2 when j is 4
            // or 5.
            _mValue = GetValue(_prevIERate, _currentIERate, _ieRateDifferentRVCollection) * _jToMRangeValueCollection.GetValue(_jValue);
            _mValue = _mValue < 0 ? 0 : _mValue;
            _prevInhalationTime = _currentInhalationTime;
            _currentInhalationTime = inhalationTime;
            // Inhalation time is scored the same way, with full credit of 1 within ±10% and a
            // multiplier of 1.5 when j is 4.
            _nValue = GetValue(_prevInhalationTime, _currentInhalationTime, _inhalationTimeDifferentRVCollection) * _jToNRangeValueCollection.GetValue(_jValue);
            _nValue = _nValue < 0 ? 0 : _nValue;
        }

        /// <summary>
        /// 計算分數
        /// </summary>
        protected void CalcScore()
        {
            // a–e peak at 44, 17, 22, 5 and 12, so H is at most 100.
            _HValue = _aValue + _bValue + _cValue + _dValue + _eValue;
            // With breathing, T = 0.06H + 0.4B; without it, T = 0.1H. E.g. H=60 without breathing
            // gives T=6.0, which on Normal falls in 4.53–6.37 and leaves the score unchanged.
            if (IsBreathingValid)
            {
                _BValue = _jValue + _kValue + _lValue + _mValue + _nValue;
                _TValue = _HValue * 0.06 + _BValue * 0.4;
            }
            else
            {
                _TValue = _HValue * 0.10;
            }
            // The difficulty table turns T into a step of +2, +1, 0 or -1. Hard needs a higher T
            // than Easy for each step. A negative T, possible when j is -1 and H is near 0,
            // matches no range and adds 0.
            var newValue = Model.Score + _scoreRangeValueDictionary[_difficultLevel].GetValue(_TValue);
            // Clamped to 0–100, so repeated steps saturate at either end.
            Model.Score = newValue > 100 ? 100 : newValue < 0 ? 0 : newValue;
        }

        /// <summary>
        /// 取得兩個值的差異百分比並換算為指定值
        /// </summary>
        protected double GetValue(double prevSourceValue, double currentSourceValue, RangeValueCollection rvCollection)
        {
            // A previous value of 0, as for the first sample after construction or Clear, returns
            // 0 instead of dividing by zero; e.g. 50 to 55 passes 10 to the table.
            return prevSourceValue == 0 ? 0 : rvCollection.GetValue((currentSourceValue - prevSourceValue) * 100 / prevSourceValue);
        }

        /// <summary>
        /// 開始
        /// </summary>
        public void Start()
        {
            // Turns on baseline collection in GetHeartRate until a sample past minute 1, Stop or
            // Clear turns it off.
            _canCollectEvaluationHR = true;
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            _canCollectEvaluationHR = false;
        }

        /// <summary>
        /// 清除數據
        /// </summary>
        public void Clear()
        {
            // Resets readings, sub-scores and baseline lists to their starting values and turns
            // off baseline collection, so Start is needed again to collect a new baseline.
            // Model.Score, the difficulty and IsBreathingValid are left as they are.
            _prevHeartRate = 0;
            _currentHeartRate = 0;
            _aValue = 0;
            _prevLFDivideHF = 0;
            _currentLFDivideHF = 0;
            _bValue = 0;
            _cValue = 0;
            _prevSDNN = 0;
            _currentSDNN = 0;
            _dValue = 0;
            _firstHeartRateBaseList.Clear();
            _secondHeartRateBaseList.Clear();
            _evaluationHeartRate = 0;
            _canCollectEvaluationHR = false;
            _eValue = 0;
            _HValue = 0;
            _currentBreathing = 0;
            _jValue = 0;
            _kValue = 0;
            _prevBreathing = 0;
            _lValue = 0;
            _currentIERate = 0;
            _prevIERate = 0;
            _mValue = 0;
            _currentInhalationTime = 0;
            _prevInhalationTime = 0;
            _nValue = 0;
            _BValue = 0;
            _TValue = 0;
        }
    }
}
