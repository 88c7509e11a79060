/*
 * Builds a randomized, timed schedule of sound clips on five tracks (brain waves, natural sound,
 * atmosphere, special effects, guide voice) and returns it as a JSON array of ClsAudioPlan
 * entries. Either public GetAudioPlan overload calls getBasics first, which draws the slot length
 * and each track's start slot. It then calls getAudioPlan, which runs TempInfo to fill the clip
 * tables for the big mode, picks one group per track and appends each track builder's entries in a
 * fixed track order. All tables and timing values are static fields, so every instance shares them
 * and each call overwrites them. The natural track must be built before the guide track, because
 * the guide reuses the natural track's mode and group index.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sleep
{
    /// <summary>
    /// 睡眠引导音频生成类
    /// </summary>
    public class SleepAudioPlan
    {
        /// <summary>
        /// Clip tables for each track, stored as jagged arrays of groups of file names. They stay
        /// null until TempInfo fills them for the chosen big mode, and they are static, so every
        /// instance shares them and every plan rebuilds them.
        /// </summary>
        private static string[][] vBrainWavesFixed = null;
        private static string[][] vBrainWavesChange = null;
        private static string[][] vNaturalFixed = null;
        private static string[][] vNaturalChange = null;
        private static string[][] vAtmosphereFixed = null;
        private static string[][] vAtmosphereChange = null;
        private static string[][] vSpecialEffectsFixed = null;
        private static string[][] vSpecialEffectsChange = null;
        /// <summary>
        /// The guide tables are indexed with vNaturalID, not with a draw of their own. Each needs
        /// at least as many groups as the natural table of the same mode; big mode 1 has 5 fixed
        /// and 2 changing groups on both sides.
        /// </summary>
        private static string[][] vGuideLanguageFixed = null;
        private static string[][] vGuideLanguageChange = null;
        /// <summary>
        /// One-group table from which getGuideLanguage draws the first guide clip. getAudioPlan
        /// reads it in both guide modes, not only in fixed mode.
        /// </summary>
        private static string[][] vGuideLanguage_Advance_Fixed = null;

        /// <summary>
        /// Seconds per start slot. getBasics redraws it as 5 to 10 before every plan, so this
        /// initial 5 only matters if no plan has been built yet.
        /// </summary>
        private static int vIntervalTime = 5;
        /// <summary>
        /// Start slot of each track by index: 0 brain waves, 1 natural, 2 atmosphere, 3 special
        /// effects, 4 guide. A track's first clip starts at slot × vIntervalTime. getBasics
        /// overwrites all five values before each plan.
        /// </summary>
        private static int[] vStartUpOrder = new int[] { 2, 1, 0, 3, 4 };
        /// <summary>
        /// Extra seconds added to the guide track's start, so its first clip comes 5 s after slot
        /// 4.
        /// </summary>
        private static int vIntervalTime_5 = 5;
        /// <summary>
        /// Mode chosen for the natural track, kept so that the guide track is built with the same
        /// mode.
        /// </summary>
        private static int vMode_Natural_GuideLanguage = 0;
        /// <summary>
        /// Group index drawn for the natural track. getAudioPlan reuses it as the guide group
        /// index, which pairs natural group i with guide group i.
        /// </summary>
        private static int vNaturalID = 0;

        /// <summary>
        /// 返回引导音频json字符串
        /// </summary>
        /// <param name="vBigMode">大模式 1自动，2半自动</param>
        /// <param name="vMode_1">音频选择模式 1固定音频，2随机音频</param>
        /// <param name="vMode_2">音频选择模式 1固定音频，2随机音频</param>
        /// <param name="vMode_3">音频选择模式 1固定音频，2随机音频</param>
        /// <param name="vMode_4">音频选择模式 1固定音频，2随机音频</param>
        /// <param name="vMode_5">音频选择模式 1固定音频，2随机音频</param>
        /// <returns></returns>
        public string GetAudioPlan(int vBigMode, int vMode_1,int vMode_2, int vMode_3, int vMode_4, int vMode_5)
        {
          
            //获取基础信息
            getBasics();

            //序列化数据集Json
            string Json = JsonConvert.SerializeObject(getAudioPlan(vBigMode, vMode_1,vMode_2, vMode_3, vMode_4, vMode_5));

            //返回结果
            return Json;
        }

        /// <summary>
        /// 返回引导音频json字符串
        /// </summary>
        /// <param name="vBigMode">大模式 1自动，2半自动</param>
        /// <returns></returns>
        public string GetAudioPlan(int vBigMode)
        {
            //音频选择模式标记
            int vMode_1 = 0;
            int vMode_2 = 0;
            int vMode_3 = 0;
            int vMode_4 = 0;
            int vMode_5 = 0;
            // Drawn once and given to both mode 2 and mode 5, so the natural and guide modes
            // always match in this overload. Random.Next(1, 3) excludes its upper bound, so every
            // mode here is 1 or 2.
            int temp35 = 0;
            //定义个随机数
            Random vRandom = new Random();

            //随机 模式2、模式5
            temp35 = vRandom.Next(1, 3);
 

            //随机 模式1
            vMode_1 = vRandom.Next(1, 3);
            // The natural track takes the shared draw, while modes 1, 3 and 4 below get
            // independent draws.
            vMode_2 = temp35;

            //随机 模式3、模式4
            vMode_3 = vRandom.Next(1, 3);
            // The atmosphere and special-effects modes are drawn separately, so each can differ
            // from the others.
            vMode_4 = vRandom.Next(1, 3);
 

            //随机 模式5
            vMode_5 = temp35;


            //获取基础信息
            getBasics();

            //序列化数据集Json
            string Json = JsonConvert.SerializeObject(getAudioPlan(vBigMode, vMode_1, vMode_2, vMode_3, vMode_4, vMode_5));

            //返回结果
            return Json;
        }

        /// <summary>
        /// 获取基础信息
        /// </summary> 
        private void getBasics()
        {
            //定义个随机数
            Random vRandom = new Random();

            //定义每段音频的间隔时长5-10秒
            vIntervalTime = vRandom.Next(5, 11);


            //5段乐音的浮动配置 序号取值0-5，不同序号浮动间隔时间数为vIntervalTime
            vStartUpOrder[0] = vRandom.Next(2, 4);//脑波 2，3取其一
            // Special effects take whichever of 2 and 3 the brain waves did not, so these two
            // tracks fill slots 2 and 3 in some order and never start together. For example, brain
            // 3 leaves effects at 2.
            vStartUpOrder[3] = (vStartUpOrder[0] == 2) ? 3 : 2;//特音效 2，3取其不是脑波的一个
            // Natural sound gets slot 0 or 1, because Next(0, 2) excludes 2.
            vStartUpOrder[1] = vRandom.Next(0, 2);//空灵自然 0，1取其一
            // Atmosphere takes the other low slot. With vIntervalTime 7 and natural at 0, natural
            // starts at 0 s and atmosphere at 7 s; brain waves at slot 3 start at 21 s and effects
            // at 14 s.
            vStartUpOrder[2] = (vStartUpOrder[1] == 0) ? 1 : 0;//环境背景 0，1取其不是自然的一个
            // The guide is always last, at slot 4: 28 s for vIntervalTime 7, before
            // getGuideLanguage adds vIntervalTime_5.
            vStartUpOrder[4] = 4;//引导语音
        }
        /// <summary>
        /// 获取音频方案数据集
        /// </summary>
        /// <param name="vBigMode">大模式 1自动，2半自动</param>
        /// <param name="vMode_1">音频选择模式 1固定音频，2随机音频</param>
        /// <param name="vMode_2">音频选择模式 1固定音频，2随机音频</param>
        /// <param name="vMode_3">音频选择模式 1固定音频，2随机音频</param>
        /// <param name="vMode_4">音频选择模式 1固定音频，2随机音频</param>
        /// <param name="vMode_5">音频选择模式 1固定音频，2随机音频</param>
        /// <returns></returns>
        private static List<ClsAudioPlan> getAudioPlan
            (int vBigMode, int vMode_1,int vMode_2, int vMode_3, int vMode_4, int vMode_5)
        {
            //创建音频列表
            List<ClsAudioPlan> listaudioplan = new List<ClsAudioPlan>();

            //定义个随机数
            Random vRandom = new Random();

            //随机临时变量
            int RandomData = 0;

            //脑波
            string[] vBrainWaves = null;

            //空灵
            string[] vNatural = null;

            //环境背景
            string[] vAtmosphere = null;

            //特殊音效
            string[] vSpecialEffects = null;

            //引导语音语言
            string[] vGuideLanguage = null;
            // Stays null when the guide switch matches no case, and getGuideLanguage then returns
            // no entries.
            string[] vGuideLanguage_Advance = null;

            //模式标记
            int temp1 = 0;
        
            // The condition is constant, so this block always runs.
            if (true)
            {
                //获取临时信息
                TempInfo(vBigMode);


                //获取脑波
                temp1 = vMode_1;
                // TempInfo must run first, since the tables are null until then and differ per big
                // mode. A mode other than 1 or 2 matches no case and leaves vBrainWaves null;
                // getBrainWaves's own switch then matches nothing, so that track just has no
                // entries.
                switch (temp1)
                {
                    case 1:
                        // Next(n) yields 0 to n−1 and picks a whole group. getBrainWaves then
                        // plays one random clip of it in mode 1, or every clip in order in mode 2.
                        RandomData = vRandom.Next(vBrainWavesFixed.Length);
                        vBrainWaves = vBrainWavesFixed[RandomData];
                        break;
                    case 2:
                        // In big mode 1 the changing groups hold 9, 7 and 7 clips, which sets how
                        // long the mode 2 clip sequence runs before the volume ramp.
                        RandomData = vRandom.Next(vBrainWavesChange.Length);
                        vBrainWaves = vBrainWavesChange[RandomData];
                        break;
                }
                //数据合并
                listaudioplan.AddRange(getBrainWaves(vBigMode, temp1, vBrainWaves));

                //获取空灵自然
                temp1 = vMode_2;
                // Remembered before the switch so the guide section further down uses this same
                // mode value.
                vMode_Natural_GuideLanguage = temp1;
                switch (temp1)
                {
                    case 1:
                        RandomData = vRandom.Next(vNaturalFixed.Length);
                        // Kept so the guide section can pick the group with the same index as the
                        // chosen natural group.
                        vNaturalID = RandomData;
                        vNatural = vNaturalFixed[RandomData];
                        break;
                    case 2:
                        RandomData = vRandom.Next(vNaturalChange.Length);
                        vNaturalID = RandomData;
                        vNatural = vNaturalChange[RandomData];
                        break;
                }
                //数据合并
                listaudioplan.AddRange(getNatural(vBigMode, temp1, vNatural));

                //获取环境背景
                temp1 = vMode_3;
                switch (temp1)
                {
                    case 1:
                        // The atmosphere tables have one group in both big modes, so this draw
                        // always returns 0.
                        RandomData = vRandom.Next(vAtmosphereFixed.Length);
                        vAtmosphere = vAtmosphereFixed[RandomData];
                        break;
                    case 2:
                        RandomData = vRandom.Next(vAtmosphereChange.Length);
                        vAtmosphere = vAtmosphereChange[RandomData];
                        break;
                }
                //数据合并
                listaudioplan.AddRange(getAtmosphere(vBigMode, temp1, vAtmosphere));

                //获取特殊音效
                temp1 = vMode_4;
                switch (temp1)
                {
                    case 1:
                        RandomData = vRandom.Next(vSpecialEffectsFixed.Length);
                        vSpecialEffects = vSpecialEffectsFixed[RandomData];
                        break;
                    case 2:
                        // In big mode 1 this table has eight two-clip groups, so this draw chooses
                        // which pair and which order mode 2 plays.
                        RandomData = vRandom.Next(vSpecialEffectsChange.Length);
                        vSpecialEffects = vSpecialEffectsChange[RandomData];
                        break;
                }
                //数据合并
                listaudioplan.AddRange(getSpecialEffects(vBigMode, temp1, vSpecialEffects));

                //获取引导语音
                temp1 = vMode_5;
                // The guide track follows the natural track's mode, so the vMode_5 value assigned
                // just above is replaced by the natural mode.
                temp1 = vMode_Natural_GuideLanguage;
                switch (temp1)
                {
                    case 1:
                        // Reusing the natural index pairs natural group i with guide group i. If
                        // the guide table has fewer groups than the natural one, this index throws
                        // IndexOutOfRangeException.
                        RandomData = vNaturalID;
                        vGuideLanguage = vGuideLanguageFixed[RandomData];

                        // The first guide clip always comes from the fixed table. It has one
                        // group, so this draw returns 0.
                        RandomData = vRandom.Next(vGuideLanguage_Advance_Fixed.Length);
                        vGuideLanguage_Advance = vGuideLanguage_Advance_Fixed[RandomData];
                        break;
                    case 2:
                        RandomData = vNaturalID;
                        // In changing mode the natural index is at most 1, which matches the two
                        // groups of vGuideLanguageChange.
                        vGuideLanguage = vGuideLanguageChange[RandomData];

                        RandomData = vRandom.Next(vGuideLanguage_Advance_Fixed.Length);
                        vGuideLanguage_Advance = vGuideLanguage_Advance_Fixed[RandomData];
                        break;
                }
                //数据合并
                listaudioplan.AddRange(getGuideLanguage(vBigMode, temp1, vGuideLanguage, vGuideLanguage_Advance));


            }

            // Entries are grouped by track (brain, natural, atmosphere, effects, guide), with each
            // track's starts before its volume steps. The list is not sorted by PlanSeconds.
            return listaudioplan;
        }
        /// <summary>
        /// 获取临时信息
        /// </summary>
        private static void TempInfo(int vBigMode)
        {
            // Rebuilds every table on each call. Any other vBigMode matches no case and keeps the
            // previous call's tables; before any call they are null, so the Length reads in
            // getAudioPlan throw NullReferenceException.
            switch(vBigMode)
            {
                case 1:
                    //脑波
                    vBrainWavesFixed = new string[][]{
                    new string[]{ //入睡期0.5-13Hz β波 α波
                        "20ab11245fb843d3baadfd51c0033d04.ogg",//【入睡期】β波
                        "b4f62b3d429f47a88fbe8a4816c2efdf.ogg"//【入睡期】α波
                    },
                    new string[]{ //浅睡期4-7Hz θ波 
                        "4d83f1ce30b1490d8dad1c5e8738a009.ogg",//【入睡浅睡期】θ波
                        "fd1e9bf37f6d415285b4a66d8b4920cc.ogg",//【入睡浅睡期】θ 波触发低频为 6HZ
                    },
                    new string[]{//深睡期0-4Hz δ波
                        "6e4e79968c3a4af99f3483e92f6abdd0.ogg",//【入睡深睡期】δ 波
                        "88ca8e5528ac461e9b8c78ce2f13dca7.ogg"//【入睡深睡期】δ 波触发高频为 8HZ
                        }
                    };
                    // Three groups of 9, 7 and 7 clips. In mode 2, getBrainWaves starts each clip
                    // of the chosen group 60 s after the previous one.
                    vBrainWavesChange = new string[][]{
                    new string[] { //入睡期0.5-13Hz β波 α波
                        "1f25e17ff25a476d8325443047a89c48.ogg",//【入睡期】β波触发高频为9HZ
                        "ee3b5b3d27b94ab79a81d6235679ae0b.ogg",//【入睡期】β波触发低频为10HZ
                        "5418f22b37534d0097fc08e75616c084.ogg",//【入睡期】β波尾声
                        "428f00ca1bc341f98e50afcbf2133ac5.ogg",//【入睡期】β波尾声触发7HZ
                        "b4f62b3d429f47a88fbe8a4816c2efdf.ogg",//【入睡期】α波
                        "20ab11245fb843d3baadfd51c0033d04.ogg",//【入睡期】β波
                        "b8b8656e711a475aad9a76b565dd9dbb.ogg",//【入睡期】α波尾声触发9HZ
                        "761fc64026d54c84896e28024fe730f3.ogg",//【入睡期】α波尾声触发11HZ
                        "b5a0f1d3ef3e4cd58770211b5f59c455.ogg"//【入睡期】α波尾声
                    },

                    new string[] { //浅睡期4-7Hz θ波
                        "929da83415de459fb2ad65d090e7b4f4.ogg",//【入睡浅睡期】θ波触发高频为7HZ
                        "c8654074d6544ee1865ee38e65c53d0f.ogg",//【入睡浅睡期】θ波触发低频为5HZ
                        "fd1e9bf37f6d415285b4a66d8b4920cc.ogg",//【入睡浅睡期】θ 波触发低频为 6HZ
                        "4d83f1ce30b1490d8dad1c5e8738a009.ogg",//【入睡浅睡期】θ波
                        "5d0da7c0b34d455592cb4be4d7fe9ca2.ogg",//【入睡浅睡期】θ波触发高频为9HZ
                        "cd3361cf0b1e423ba36d68a52b7e839a.ogg",//【入睡浅睡期】θ波触发低频为6HZ
                        "062a43318ba34248b75c79b876764793.ogg",//【入睡浅睡期】θ波尾声
                    },
                    new string[]{//深睡期0-4Hz δ波
                        "57af1e366de140ec8f2aba2238b8e51e.ogg",//【入睡深睡期】δ波触发低频为2HZ
                        "d4895675aec540698a6aeea9dfbba1b4.ogg",//【入睡深睡期】δ波触发高频为5HZ
                        "88ca8e5528ac461e9b8c78ce2f13dca7.ogg",//【入睡深睡期】δ 波触发高频为 8HZ
                        "6e4e79968c3a4af99f3483e92f6abdd0.ogg",//【入睡深睡期】δ波
                        "36d92590c5924ca4a1bd95e06c6e2e16.ogg",//【入睡深睡期】δ波触发低频为3HZ
                        "474dadfbc0544383b27eb54daed3c15a.ogg",//【入睡深睡期】δ波尾声
                        "2ce1fbf535e748d79e2c3a2034564c2f.ogg"//【入睡深睡期】δ波尾声触发7HZ
                        }
                    };
                    //空灵
                    vNaturalFixed = new string[][]{
                    new string[] {
                        "dffd9a8c55de4614ad6eed218998504a.ogg",//入睡期1：亲切聆听1.ogg
                    },
                    new string[] {
                        "ecc606279fa7401ab8bb65fbc7e74253.ogg",//入睡期2：放松思考2.ogg
                    },
                    new string[] {
                        "c9829779ade64e25b4cff3402928bdf6.ogg",//入睡期3：冥想唤醒3.ogg
                    },
                    new string[] {
                        "083e88f8f7394a0daa91534de136eff6.ogg",//入睡期4：意境抚慰4.ogg
                    },
                    new string[] {
                        "84bf67006ddc40ce9feca5321cf07979.ogg",//入睡期5：安定倾听.ogg
                    }};
                    // Two groups of three clips. In mode 2, getNatural starts them 180 s apart.
                    vNaturalChange = new string[][]{
                    new string[] {
                        "9d5e9046234c46fbbf67aac3cc6f0fd6.ogg",//入睡期1：感伤1.ogg
                        "083e88f8f7394a0daa91534de136eff6.ogg",//入睡期4：意境抚慰4.ogg
                        "2cdfaa97380e4c9a829b86b4194e6b68.ogg"//空灵20190916
                    },
                    new string[] {
                        "9d5e9046234c46fbbf67aac3cc6f0fd6.ogg",//入睡期1：感伤1.ogg
                        "083e88f8f7394a0daa91534de136eff6.ogg",//入睡期4：意境抚慰4.ogg
                        "a84cc489d3c14698858faf8abcda23e2.ogg"//空灵20190916-2
                    }
                    };
                    //环境背景
                    vAtmosphereFixed = new string[][]{
                    new string[] {
                        "ef9b8e9cd2364800a6bbff66f30ebad9.ogg",//入睡期：1锤炼-蟋蟀.ogg
                        "8c6f493943bd4e189694dc0e90acd93f.ogg",//入睡期：2托马斯-五彩
                        "5697a4d309734fe391550d5c6105c7e1.ogg",//入睡期：3托马斯-蟋蟀迷幻
                        "69f99d373b5042589d25051a105d7313.ogg",//入睡期：4托马斯-莲
                        "e441cd51fe004ed3bc2a124599556fa9.ogg",//入睡期：5托马斯-米歇尔
                        "e12ec5b3ff9d46beaaeb4720427a34c7.ogg",//入睡期：6夹竹桃叶
                        "e017d700b300465297fa21a679094d93.ogg"//金盏花
                    }
                    };
                    // One group of seven clips. In mode 2, getAtmosphere shuffles their indices
                    // and plays 2 to 4 of them.
                    vAtmosphereChange = new string[][]{
                    new string[] {
                        "ef9b8e9cd2364800a6bbff66f30ebad9.ogg",//入睡期：1锤炼-蟋蟀.ogg
                        "8c6f493943bd4e189694dc0e90acd93f.ogg",//入睡期：2托马斯-五彩
                        "5697a4d309734fe391550d5c6105c7e1.ogg",//入睡期：3托马斯-蟋蟀迷幻
                        "69f99d373b5042589d25051a105d7313.ogg",//入睡期：4托马斯-莲
                        "e441cd51fe004ed3bc2a124599556fa9.ogg",//入睡期：5托马斯-米歇尔
                        "e12ec5b3ff9d46beaaeb4720427a34c7.ogg",//入睡期：6夹竹桃叶
                        "e017d700b300465297fa21a679094d93.ogg"//金盏花
                    }
                    };
                    //特殊音效
                    vSpecialEffectsFixed = new string[][]{
                    new string[] {
                        "1fc68174850a42e5bf4c05b019645653.ogg",//古琴 给音乐部分
                        "e1e931e435f34f93ac7697e7dfcbb8d3.ogg",//得第
                        "e9a877c201cd46d1a7575e870f79bdb3.ogg",//音博词汇（见面）
                        "ddca94291ae44438a9d5c6bf5538d889.ogg"//主播
                    }
                    };
                    // Eight ordered pairs. Mode 2 plays both clips of the chosen pair, 300 s
                    // apart, in the listed order.
                    vSpecialEffectsChange = new string[][]{
                    new string[] {
                        "1fc68174850a42e5bf4c05b019645653.ogg",//古琴 给音乐部分
                        "e9a877c201cd46d1a7575e870f79bdb3.ogg"//音博词汇（见面）
                    },
                    new string[] {
                        "1fc68174850a42e5bf4c05b019645653.ogg",//古琴 给音乐部分
                        "ddca94291ae44438a9d5c6bf5538d889.ogg"//主播
                    },
                    new string[] {
                        "e1e931e435f34f93ac7697e7dfcbb8d3.ogg",//得第
                        "e9a877c201cd46d1a7575e870f79bdb3.ogg"//音博词汇（见面）
                    },
                    new string[] {
                        "e1e931e435f34f93ac7697e7dfcbb8d3.ogg",//得第
                        "ddca94291ae44438a9d5c6bf5538d889.ogg"//主播
                    },
                    new string[] {
                        "e9a877c201cd46d1a7575e870f79bdb3.ogg",//音博词汇（见面）
                        "1fc68174850a42e5bf4c05b019645653.ogg"//古琴 给音乐部分
                    },
                    new string[] {
                        "e9a877c201cd46d1a7575e870f79bdb3.ogg",//音博词汇（见面）
                        "e1e931e435f34f93ac7697e7dfcbb8d3.ogg"//得第
                    },
                    new string[] {
                        "ddca94291ae44438a9d5c6bf5538d889.ogg",//主播
                        "1fc68174850a42e5bf4c05b019645653.ogg"//古琴 给音乐部分
                    },
                    new string[] {
                        "ddca94291ae44438a9d5c6bf5538d889.ogg",//主播
                        "e1e931e435f34f93ac7697e7dfcbb8d3.ogg"//得第
                    }
                    };
                    //引导语言
                    vGuideLanguageFixed = new string[][]{
                    new string[] {
                        "3fbee2b5614d4a4daf70e166e253f42d.ogg"//语音句子5-3
                    },
                    new string[] {
                        "e5f8373178134ae580261a7ebe7b03ab.ogg"//语音句子5-4
                    },
                    new string[] {
                        "5346c4b255a34e278e5ca5b88fd43582.ogg"//语音句子5-5
                    },
                    new string[] {
                        "980707bc97fc4e678bf078f6d18689ee.ogg"//语音句子5-6
                    },
                    new string[] {
                        "4b41e442e167405998ec939894d73647.ogg"//语音句子5-2
                    }
                    };
                    // Two groups, one per group of vNaturalChange, so the shared index vNaturalID
                    // stays in range.
                    vGuideLanguageChange = new string[][]{
                    new string[] {
                        "4b41e442e167405998ec939894d73647.ogg",//语音句子5-2
                        "980707bc97fc4e678bf078f6d18689ee.ogg",//语音句子5-6
                        "e5f8373178134ae580261a7ebe7b03ab.ogg"//语音句子5-4
                    },
                    new string[] {
                        "4b41e442e167405998ec939894d73647.ogg",//语音句子5-2
                        "980707bc97fc4e678bf078f6d18689ee.ogg",//语音句子5-6
                        "e5f8373178134ae580261a7ebe7b03ab.ogg"//语音句子5-4
                    }
                    };
                    // One group of six clips. getGuideLanguage draws one of them as the first
                    // guide entry.
                    vGuideLanguage_Advance_Fixed = new string[][]{
                    new string[] {
                        "1c58d8943a984e3ca4306cef4e387410.ogg",//语音句子5-5-1
                        "c3e8afaa54544cbd93cd638612d51769.ogg",//语音句子5-5-2
                        "cad5b7bce5e34ff8867069416a6967e5.ogg",//语音句子5-5-3
                        "6f6d5453d1264bb2ae444c9c21c23d03.ogg",//语音句子5-5-4
                        "95ce50b05fb34e1daccda7156352762c.ogg",//语音句子5-5-5
                        "c43ec2fc680046d2ba5f1cc2a4bc03d1.ogg"//语音句子5-5-6
                    }
                    };
                    break;
                // Every big mode 2 table has a single group, so every group draw in getAudioPlan
                // returns 0.
                case 2:
                    //脑波
                    vBrainWavesFixed = new string[][]{
                    new string[]{ //入睡期0.5-13Hz β波 α波
                        "5fee5da9182f43589123a5bc6c89f67f.ogg",//【睡眠初期】β 波
                        "7aa4c3c47f0741e4852b44b33294ad58.ogg",//【睡眠初期】α 波
                        "37a077de459b4f3e91f344c36bca1197.ogg"//【睡眠初期】α 波 尾声
                    }
                    };
                    vBrainWavesChange = new string[][]{
                    new string[] { 
                        "5fee5da9182f43589123a5bc6c89f67f.ogg",//【睡眠初期】β 波
                        "7aa4c3c47f0741e4852b44b33294ad58.ogg",//【睡眠初期】α 波
                        "37a077de459b4f3e91f344c36bca1197.ogg"//【睡眠初期】α 波 尾声
                    }
                    };
                    //空灵
                    vNaturalFixed = new string[][]{
                    new string[] {
                        "bdaff2ee694c4984a44715a24cc41e66.ogg",//空灵乐音1
                        "a8e72f6aa36e496fbe69cde11323c56f.ogg"//空灵乐音2
                    }
                    };
                    vNaturalChange = new string[][]{
                    new string[] {
                        "bdaff2ee694c4984a44715a24cc41e66.ogg",//空灵乐音1
                        "a8e72f6aa36e496fbe69cde11323c56f.ogg"//空灵乐音2
                    }
                    };
                    //环境背景
                    vAtmosphereFixed = new string[][]{
                    new string[] {
                        "7069403001e44913a6d6799edfa21a7a.ogg",//背景音-袅袅林风
                        "fabbd77750e647fb99755fdcaab8d1fb.ogg",//背景音-蟋蟀
                        "bfa139103762480a8959b10a5700d65d.ogg"//背景音-夹竹桃叶
                    }
                    };
                    vAtmosphereChange = new string[][]{
                    new string[] {
                        "7069403001e44913a6d6799edfa21a7a.ogg",//背景音-袅袅林风
                        "fabbd77750e647fb99755fdcaab8d1fb.ogg",//背景音-蟋蟀
                        "bfa139103762480a8959b10a5700d65d.ogg"//背景音-夹竹桃叶
                    }
                    };
                    //特殊音效
                    vSpecialEffectsFixed = new string[][]{
                    new string[] {
                        "b15a46a995114c7d85916cffbffcb698.ogg",//古琴 给音乐部分
                        "ed4180a405c0409889dbfa9db8e02126.ogg"//主播
                    }
                    };
                    vSpecialEffectsChange = new string[][]{
                    new string[] {
                        "b15a46a995114c7d85916cffbffcb698.ogg",//古琴 给音乐部分
                        "ed4180a405c0409889dbfa9db8e02126.ogg"//主播
                    }
                    };
                    //引导语言 此模式暂不配置引导语言。
                    vGuideLanguageFixed = new string[][]{
                     new string[]{}
                    };
                    // The guide tables hold one empty group. getGuideLanguage returns nothing
                    // unless vBigMode is 1, so these clips are never read.
                    vGuideLanguageChange = new string[][]{
                     new string[]{}
                    };
                    // Keeping one group, even an empty one, lets getAudioPlan index [0] after
                    // Next(1) without going out of range.
                    vGuideLanguage_Advance_Fixed = new string[][]{
                     new string[]{}
                    };
                    break;
            }
        }
        
     
        /// <summary>
        /// 获取脑波音频方案
        /// </summary>
        /// <param name="vBigMode">大模式 1自动，2半自动</param>
        /// <param name="vMode">模式 1重复 2连续</param>
        /// <param name="vBrainWaves">脑波音频</param>
        /// <returns></returns>
        private static List<ClsAudioPlan> getBrainWaves
            (int vBigMode, int vMode, string[] vBrainWaves)
        {
            // Every builder returns entries of two kinds. Operation 1 entries name a file to start
            // on the track. Operation 3 entries carry an empty name and only set a new volume at
            // PlanSeconds.
            List<ClsAudioPlan> listaudioplan = new List<ClsAudioPlan>();
            ClsAudioPlan classaudioplan = new ClsAudioPlan();

            //定义个随机数
            Random vRandom = new Random();

            //定义间隔时间
            int vIntervalTime_60 = 60;

            //定义早切时长
            int vStartTime = 600;

            //定义开始音量
            int vStartVolume = 80;

            //定义结束音量
            int vEndVolume = 50;

            //定义音量递减单位
            int vVolume_Minus_Single_Unit = 1;

            int i = 0;
            int vRandomData = 0;
            // Multiplier for the 60 s step, so volume steps fall 120 s apart.
            int temp2 = 2;
            double temp3 = 0.0d;
            // A vMode other than 1 or 2 falls through and returns an empty list, so a null
            // vBrainWaves is never read.
            switch (vMode)
            {
                case 1:
                    //随机脑波音频选择
                    vRandomData = vRandom.Next(vBrainWaves.Length);

                    //设置脑波开始音频信息
                    classaudioplan = new ClsAudioPlan();
                    classaudioplan.AudioTrack = 1;
                    // Starts at the track's slot, for example slot 3 × 7 s = 21 s.
                    classaudioplan.PlanSeconds = vStartUpOrder[0] * vIntervalTime;
                    classaudioplan.Operation = 1;
                    classaudioplan.FileNameWithExtension = vBrainWaves[vRandomData];
                    // Big mode 1 starts loud (0.80) and steps down. Any other big mode starts at
                    // 0.50 and steps up.
                    if (vBigMode == 1)
                        classaudioplan.Volume = vStartVolume / 100.0;
                    else
                        classaudioplan.Volume = vEndVolume / 100.0;
                    listaudioplan.Add(classaudioplan);


                    //设置音量变化
                    for (i = 0; i < (vStartVolume - vEndVolume); i = i + 1)
                    {
                        // The loop runs vStartVolume − vEndVolume = 30 times, one entry per
                        // 1-point volume step.
                        classaudioplan = new ClsAudioPlan();
                        classaudioplan.AudioTrack = 1;
                        // 600 + 120·i gives 600, 720 … and 4080 s for i = 29, whatever the clip's
                        // start.
                        classaudioplan.PlanSeconds = vStartTime + vIntervalTime_60 * i * temp2;
                        classaudioplan.Operation = 3;
                        classaudioplan.FileNameWithExtension = "";

                        // Big mode 1 goes 79, 78 … 50; otherwise 51, 52 … 80. Either way the last
                        // step reaches the other end of the 50–80 range.
                        if (vBigMode == 1)
                            temp3 = vStartVolume - vVolume_Minus_Single_Unit * (i + 1);
                        else
                            temp3 = vEndVolume + vVolume_Minus_Single_Unit * (i + 1);
                        // Stored as a fraction of full volume, for example 79 becomes 0.79.
                        classaudioplan.Volume = temp3 / 100.0;
                        listaudioplan.Add(classaudioplan);
                    }

                    break;
                case 2:
                    //设置各个脑波开始音频信息
                    for (i = 0; i < vBrainWaves.Length; i++)
                    {
                        classaudioplan = new ClsAudioPlan();
                        classaudioplan.AudioTrack = 1;
                        // Clip i starts 60·i s after the slot. With 9 clips and a 21 s slot the
                        // starts are 21, 81 … 501 s.
                        classaudioplan.PlanSeconds = vIntervalTime_60 * (i) + vStartUpOrder[0] * vIntervalTime;
                        classaudioplan.Operation = 1;
                        classaudioplan.FileNameWithExtension = vBrainWaves[i];
                        if (vBigMode == 1)
                            classaudioplan.Volume = vStartVolume / 100.0;
                        else
                            classaudioplan.Volume = vEndVolume / 100.0;
                        listaudioplan.Add(classaudioplan);
                    }

                    //设置音量变化
                    for (i = 0; i < (vStartVolume - vEndVolume); i = i + 1)
                    {
                        classaudioplan = new ClsAudioPlan();
                        classaudioplan.AudioTrack = 1;
                        // The ramp begins after 60 s per clip, without the slot offset: 9 clips
                        // give 540, 660 … 4020 s. Mode 1 instead starts at a fixed 600 s.
                        classaudioplan.PlanSeconds = vIntervalTime_60 * vBrainWaves.Length + vIntervalTime_60 * i * temp2;
                        classaudioplan.Operation = 3;
                        classaudioplan.FileNameWithExtension = "";


                        if (vBigMode == 1)
                            temp3 = vStartVolume - vVolume_Minus_Single_Unit * (i + 1);
                        else
                            temp3 = vEndVolume + vVolume_Minus_Single_Unit * (i + 1);


                        classaudioplan.Volume = temp3 / 100.0;
                        listaudioplan.Add(classaudioplan);
                    }
                    break;

            }
            return listaudioplan;
        }

        /// <summary>
        /// 获取空灵音频方案
        /// </summary>
        /// <param name="vBigMode">大模式 1自动，2半自动</param>
        /// <param name="vMode">模式 1重复 2连续</param>
        /// <param name="vNatural">空灵音频</param>
        /// <returns></returns>
        private static List<ClsAudioPlan> getNatural
            (int vBigMode, int vMode, string[] vNatural)
        {
            // Same scheme as getBrainWaves, but on track 2 with volumes between 0.50 and 0.30, so
            // each ramp has 20 steps.
            List<ClsAudioPlan> listaudioplan = new List<ClsAudioPlan>();
            ClsAudioPlan classaudioplan = new ClsAudioPlan();

            //定义个随机数
            Random vRandom = new Random();

            //定义间隔时间
            int vIntervalTime_60 = 60;

            //定义早切时长
            int vStartTime = 600;

            //定义开始音量
            int vStartVolume = 50;

            //定义结束音量
            int vEndVolume = 30;

            //定义音量递减单位
            int vVolume_Minus_Single_Unit = 1;

            int i = 0;
            int vRandomData = 0;
            int temp2 = 2;
            double temp3 = 0.0d;
            switch (vMode)
            {
                case 1:
                    //随机空灵音频选择
                    vRandomData = vRandom.Next(vNatural.Length);

                    //设置空灵开始音频信息
                    classaudioplan = new ClsAudioPlan();
                    classaudioplan.AudioTrack = 2;
                    // Starts at slot 0 or 1, so 0 s or vIntervalTime.
                    classaudioplan.PlanSeconds = vStartUpOrder[1] * vIntervalTime;
                    classaudioplan.Operation = 1;
                    classaudioplan.FileNameWithExtension = vNatural[vRandomData];
                    if (vBigMode == 1)
                        classaudioplan.Volume = vStartVolume / 100.0;
                    else
                        classaudioplan.Volume = vEndVolume / 100.0;
                    listaudioplan.Add(classaudioplan);


                    //设置音量变化
                    for (i = 0; i < (vStartVolume - vEndVolume); i = i + 1)
                    {
                        classaudioplan = new ClsAudioPlan();
                        classaudioplan.AudioTrack = 2;
                        // 600 + 120·i for i = 0 to 19, ending at 2880 s.
                        classaudioplan.PlanSeconds = vStartTime + vIntervalTime_60 * i * temp2;
                        classaudioplan.Operation = 3;
                        classaudioplan.FileNameWithExtension = "";

                        if (vBigMode == 1)
                            temp3 = vStartVolume - vVolume_Minus_Single_Unit * (i + 1);
                        else
                            temp3 = vEndVolume + vVolume_Minus_Single_Unit * (i + 1);
                        classaudioplan.Volume = temp3 / 100.0;
                        listaudioplan.Add(classaudioplan);
                    }

                    break;
                case 2:
                    //设置各个空灵开始音频信息
                    for (i = 0; i < vNatural.Length; i++)
                    {
                        classaudioplan = new ClsAudioPlan();
                        classaudioplan.AudioTrack = 2;
                        // Clips start 60·3 = 180 s apart. With 3 clips, slot 1 and vIntervalTime 7
                        // the starts are 7, 187 and 367 s.
                        classaudioplan.PlanSeconds = vIntervalTime_60 * (i) * (temp2 + 1) + vStartUpOrder[1] * vIntervalTime;
                        classaudioplan.Operation = 1;
                        classaudioplan.FileNameWithExtension = vNatural[i];
                        if (vBigMode == 1)
                            classaudioplan.Volume = vStartVolume / 100.0;
                        else
                            classaudioplan.Volume = vEndVolume / 100.0;
                        listaudioplan.Add(classaudioplan);
                    }

                    //设置音量变化
                    for (i = 0; i < (vStartVolume - vEndVolume); i = i + 1)
                    {
                        classaudioplan = new ClsAudioPlan();
                        classaudioplan.AudioTrack = 2;
                        // The ramp begins after 180 s per clip: 3 clips give 540, then 660 … 2820
                        // s.
                        classaudioplan.PlanSeconds = vIntervalTime_60 * (temp2 + 1) * (vNatural.Length) + vIntervalTime_60 * i * temp2;
                        classaudioplan.Operation = 3;
                        classaudioplan.FileNameWithExtension = "";

                        if (vBigMode == 1)
                            temp3 = vStartVolume - vVolume_Minus_Single_Unit * (i + 1);
                        else
                            temp3 = vEndVolume + vVolume_Minus_Single_Unit * (i + 1);

                        classaudioplan.Volume = temp3 / 100.0;
                        listaudioplan.Add(classaudioplan);
                    }
                    break;

            }
            return listaudioplan;
        }

        /// <summary>
        /// 获取环境背景方案
        /// </summary>
        /// <param name="vBigMode">大模式 1自动，2半自动</param>
        /// <param name="vMode">模式 1重复 2连续</param>
        /// <param name="vAtmosphere">环境背景音频</param>
        /// <returns></returns>
        private static List<ClsAudioPlan> getAtmosphere
            (int vBigMode, int vMode, string[] vAtmosphere)
        {
            List<ClsAudioPlan> listaudioplan = new List<ClsAudioPlan>();
            ClsAudioPlan classaudioplan = new ClsAudioPlan();

            //定义个随机数
            Random vRandom = new Random();

            //定义间隔时间
            int vIntervalTime_60 = 60;

            //定义早切时长
            int vStartTime = 600;

            //定义开始音量
            int vStartVolume = 50;

            //定义结束音量
            int vEndVolume = 30;

            //定义音量递减单位
            int vVolume_Minus_Single_Unit = 1;

            int i = 0;
            int vRandomData = 0;
            int temp2 = 2;
            double temp3 = 0.0d;
            // temp4 is the largest and temp5 the smallest number of atmosphere clips played in
            // mode 2.
            int temp4 = 4;
            int temp5 = 2;
            switch (vMode)
            {
                case 1:
                    //随机选择
                    vRandomData = vRandom.Next(vAtmosphere.Length);

                    //设置环境开始音频信息
                    classaudioplan = new ClsAudioPlan();
                    classaudioplan.AudioTrack = 3;
                    // Starts at slot 0 or 1, whichever natural sound did not take.
                    classaudioplan.PlanSeconds = vStartUpOrder[2] * vIntervalTime;
                    classaudioplan.Operation = 1;
                    classaudioplan.FileNameWithExtension = vAtmosphere[vRandomData];
                    if (vBigMode == 1)
                        classaudioplan.Volume = vStartVolume / 100.0;
                    else
                        classaudioplan.Volume = vEndVolume / 100.0;
                    listaudioplan.Add(classaudioplan);
                    

                    //设置音量变化
                    for (i = 0; i < (vStartVolume - vEndVolume); i = i + 1)
                    {
                        classaudioplan = new ClsAudioPlan();
                        classaudioplan.AudioTrack = 3;
                        // In mode 1 the ramp starts at a fixed 600 s and runs 20 steps to 2880 s.
                        classaudioplan.PlanSeconds = vStartTime + vIntervalTime_60 * i * temp2;
                        classaudioplan.Operation = 3;
                        classaudioplan.FileNameWithExtension = "";

                        if (vBigMode == 1)
                            temp3 = vStartVolume - vVolume_Minus_Single_Unit * (i + 1);
                        else
                            temp3 = vEndVolume + vVolume_Minus_Single_Unit * (i + 1);
                        classaudioplan.Volume = temp3 / 100.0;
                        listaudioplan.Add(classaudioplan);
                    }

                    break;
                case 2:
                    // Clamping keeps the draw within the clips available. Mode 2 still needs at
                    // least two clips: with one, Next(2, 2) returns 2 and GetRange throws; with
                    // none, Next(2, 1) throws.
                    if (temp4 > vAtmosphere.Length)
                        temp4 = vAtmosphere.Length;

                    List<int> vlist = new List<int>();
                    //获取应该产生的随机数临时值vlist
                    for (i = 0; i < vAtmosphere.Length; i++)
                    {
                        // Indices 0 to n−1, shuffled next so that clips are chosen without
                        // repeats.
                        vlist.Add(i);
                    }
                    //随机打乱数据
                    List<int> vRandomlist = new List<int>();
                    foreach (var item in vlist)
                    {
                        // Inserting each index at a random position among Count + 1 places builds
                        // a random ordering with every index exactly once.
                        vRandomlist.Insert(vRandom.Next(vRandomlist.Count + 1), item);
                    }
                    //随机 间隔时长 产生的个数
                    vRandomData = vRandom.Next(temp5, temp4 + 1);
                    //取vRandomlist的值放入vlist2
                    List<int> vlist2 = vRandomlist.GetRange(0, vRandomData);


                    //设置各个环境开始音频信息
                    for (i = 0; i < vlist2.Count; i++)
                    {
                        classaudioplan = new ClsAudioPlan();
                        classaudioplan.AudioTrack = 3;
                        // Chosen clips start 120 s apart from the slot: slot 7 s gives 7, 127 and
                        // 247 s for three clips.
                        classaudioplan.PlanSeconds = vIntervalTime_60 * (i) * temp2 + vStartUpOrder[2] * vIntervalTime;
                        classaudioplan.Operation = 1;

                        // Indexing through the shuffled list means no clip is scheduled twice.
                        classaudioplan.FileNameWithExtension = vAtmosphere[vlist2[i]];
                        if (vBigMode == 1)
                            classaudioplan.Volume = vStartVolume / 100.0;
                        else
                            classaudioplan.Volume = vEndVolume / 100.0;
                        listaudioplan.Add(classaudioplan);
                    }

                    //设置音量变化
                    for (i = 0; i < (vStartVolume - vEndVolume); i = i + 1)
                    {
                        classaudioplan = new ClsAudioPlan();
                        classaudioplan.AudioTrack = 3;
                        // The ramp begins after 120 s per clip: 3 clips give 360, then 480 … 2640
                        // s.
                        classaudioplan.PlanSeconds = vIntervalTime_60 * (temp2) * vlist2.Count + vIntervalTime_60 * i * temp2;
                        classaudioplan.Operation = 3;
                        classaudioplan.FileNameWithExtension = "";

                        if (vBigMode == 1)
                            temp3 = vStartVolume - vVolume_Minus_Single_Unit * (i + 1);
                        else
                            temp3 = vEndVolume + vVolume_Minus_Single_Unit * (i + 1);
                        classaudioplan.Volume = temp3 / 100.0;
                        listaudioplan.Add(classaudioplan);
                    }
                    break;

            }
            return listaudioplan;
        }

        /// <summary>
        /// 获取特殊音效方案
        /// </summary>
        /// <param name="vBigMode">大模式 1自动，2半自动</param>
        /// <param name="vMode">模式 1重复 2连续</param>
        /// <param name="vSpecialEffects">特殊音效</param>
        /// <returns></returns>
        private static List<ClsAudioPlan> getSpecialEffects
            (int vBigMode, int vMode, string[] vSpecialEffects)
        {
            List<ClsAudioPlan> listaudioplan = new List<ClsAudioPlan>();
            ClsAudioPlan classaudioplan = new ClsAudioPlan();

            //定义个随机数
            Random vRandom = new Random();

            //定义间隔时间
            int vIntervalTime_60 = 60;

            //定义早切时长
            int vStartTime = 600;

            //定义开始音量
            int vStartVolume = 50;

            //定义结束音量
            int vEndVolume = 30;

            //定义音量递减单位
            int vVolume_Minus_Single_Unit = 1;

            int i = 0;
            int vRandomData = 0;
            int temp2 = 2;
            double temp3 = 0.0d;
            switch (vMode)
            {
                case 1:
                    //随机配置选择
                    vRandomData = vRandom.Next(vSpecialEffects.Length);

                    //设置特音开始音频信息
                    classaudioplan = new ClsAudioPlan();
                    classaudioplan.AudioTrack = 4;
                    // Starts at slot 2 or 3, whichever the brain waves did not take.
                    classaudioplan.PlanSeconds = vStartUpOrder[3] * vIntervalTime;
                    classaudioplan.Operation = 1;
                    classaudioplan.FileNameWithExtension = vSpecialEffects[vRandomData];
                    if (vBigMode == 1)
                        classaudioplan.Volume = vStartVolume / 100.0;
                    else
                        classaudioplan.Volume = vEndVolume / 100.0;
                    listaudioplan.Add(classaudioplan);

                    //设置音量变化
                    for (i = 0; i < (vStartVolume - vEndVolume); i = i + 1)
                    {
                        classaudioplan = new ClsAudioPlan();
                        classaudioplan.AudioTrack = 4;
                        classaudioplan.PlanSeconds = vStartTime + vIntervalTime_60 * i * temp2;
                        classaudioplan.Operation = 3;
                        classaudioplan.FileNameWithExtension = "";

                        if (vBigMode == 1)
                            temp3 = vStartVolume - vVolume_Minus_Single_Unit * (i + 1);
                        else
                            temp3 = vEndVolume + vVolume_Minus_Single_Unit * (i + 1);
                        classaudioplan.Volume = temp3 / 100.0;
                        listaudioplan.Add(classaudioplan);
                    }
                    break;
                case 2:
                    //设置各个特音开始音频信息
                    for (i = 0; i < vSpecialEffects.Length; i++)
                    {
                        classaudioplan = new ClsAudioPlan();
                        classaudioplan.AudioTrack = 4;
                        // Clips start 300 s apart. With slot 2 and vIntervalTime 7 the pair starts
                        // at 14 s and 314 s.
                        classaudioplan.PlanSeconds = 300 * (i) + vStartUpOrder[3] * vIntervalTime;
                        classaudioplan.Operation = 1;
                        classaudioplan.FileNameWithExtension = vSpecialEffects[i];
                        if (vBigMode == 1)
                            classaudioplan.Volume = vStartVolume / 100.0;
                        else
                            classaudioplan.Volume = vEndVolume / 100.0;
                        listaudioplan.Add(classaudioplan);
                    }

                    //设置音量变化
                    for (i = 0; i < (vStartVolume - vEndVolume); i = i + 1)
                    {
                        classaudioplan = new ClsAudioPlan();
                        classaudioplan.AudioTrack = 4;
                        // Unlike the other mode 2 builders, this ramp begins at a fixed 600 s
                        // regardless of clip count, ending at 2880 s.
                        classaudioplan.PlanSeconds = vStartTime + vIntervalTime_60 * i * temp2;
                        classaudioplan.Operation = 3;
                        classaudioplan.FileNameWithExtension = "";

                        if (vBigMode == 1)
                            temp3 = vStartVolume - vVolume_Minus_Single_Unit * (i + 1);
                        else
                            temp3 = vEndVolume + vVolume_Minus_Single_Unit * (i + 1);
                        classaudioplan.Volume = temp3 / 100.0;
                        listaudioplan.Add(classaudioplan);
                    }

                    break;

            }
            return listaudioplan;
        }

        /// <summary>
        /// 获取引导语音方案
        /// </summary>
        /// <param name="vBigMode">大模式 1自动，2半自动</param>
        /// <param name="vMode">模式 1固定语音，2随机语音</param>
        /// <param name="vGuideLanguage">引导语音</param>
        /// <param name="vGuideLanguage_Advance">引导语音之乙</param>
        /// <returns></returns>
        private static List<ClsAudioPlan> getGuideLanguage
           (int vBigMode, int vMode, string[] vGuideLanguage, string[] vGuideLanguage_Advance)
        {
            List<ClsAudioPlan> listaudioplan = new List<ClsAudioPlan>();
            ClsAudioPlan classaudioplan = new ClsAudioPlan();

            //定义个随机数
            Random vRandom = new Random();

            //定义间隔时间
            int vIntervalTime_60 = 60;

            //定义早切时长
            int vStartTime = 600;

            //定义开始音量
            int vStartVolume = 50;

            //定义结束音量
            int vEndVolume = 30;

            //定义音量递减单位
            int vVolume_Minus_Single_Unit = 1;

            int i = 0;
            int vRandomData = 0;
            int temp2 = 2;
            double temp3 = 0.0d;
            // Entries are built only in big mode 1 and only when a first clip was drawn. Big mode
            // 2, and a guide mode outside 1 and 2, therefore give an empty list.
            if (vBigMode == 1 && vGuideLanguage_Advance != null)
            {
                vRandomData = vRandom.Next(vGuideLanguage_Advance.Length);

                //设置引导语音-之楽部分开始音频信息
                classaudioplan = new ClsAudioPlan();
                classaudioplan.AudioTrack = 5;
                // 4 × vIntervalTime + 5: with vIntervalTime 7 the first guide clip starts at 33 s.
                classaudioplan.PlanSeconds = vStartUpOrder[4] * vIntervalTime + vIntervalTime_5;
                classaudioplan.Operation = 1;

                classaudioplan.FileNameWithExtension = vGuideLanguage_Advance[vRandomData];
                // Guide clips keep a fixed 0.50 volume; this track gets no Operation 3 steps.
                classaudioplan.Volume = vStartVolume / 100.0;
                listaudioplan.Add(classaudioplan);

                // A vMode outside 1 and 2 leaves only the first clip on the track.
                switch (vMode)
                {
                    case 1:
                        //随机语音
                        vRandomData = vRandom.Next(vGuideLanguage.Length);

                        //设置引导语音开始音频信息
                        classaudioplan = new ClsAudioPlan();
                        classaudioplan.AudioTrack = 5;
                        // One guide clip, 60 s after the first: 93 s for vIntervalTime 7.
                        classaudioplan.PlanSeconds = vStartUpOrder[4] * vIntervalTime + vIntervalTime_5 + vIntervalTime_60;
                        classaudioplan.Operation = 1;

                        classaudioplan.FileNameWithExtension = vGuideLanguage[vRandomData];
                        classaudioplan.Volume = vStartVolume / 100.0;
                        listaudioplan.Add(classaudioplan);
                        break;
                    case 2:
                        //设置各个引导语音开始音频信息
                        for (i = 0; i < vGuideLanguage.Length; i++)
                        {
                            classaudioplan = new ClsAudioPlan();
                            classaudioplan.AudioTrack = 5;
                            // Clip 0 follows the first clip by 60 s. Later clips are timed from
                            // the natural slot as 180·i + slot + 10, which is 10 s after natural
                            // clip i starts in natural mode 2. For example, slot 7 s gives 197 s
                            // and 377 s.
                            if (i == 0)
                                classaudioplan.PlanSeconds = vIntervalTime_60 * (i) * (temp2 + 1) + vStartUpOrder[4] * vIntervalTime + vIntervalTime_5 + vIntervalTime_60;
                            else
                                classaudioplan.PlanSeconds = vIntervalTime_60 * (i) * (temp2 + 1) + vStartUpOrder[1] * vIntervalTime + 10;
                            classaudioplan.Operation = 1;

                            classaudioplan.FileNameWithExtension = vGuideLanguage[i];
                            classaudioplan.Volume = vStartVolume / 100.0;

                            listaudioplan.Add(classaudioplan);
                        }
                        break;
                }
            }

            // Holds the first clip plus the fixed or sequential guide clips, all on track 5.
            return listaudioplan;
        }
    }
}
