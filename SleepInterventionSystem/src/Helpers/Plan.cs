using System;
using System.Collections.Generic;

namespace SleepInterventionSystem.Helpers
{
    /// <summary>
    /// Detail of one course, read through PlanDetailsData.plan; dayList holds one entry per day of
    /// the course.
    /// </summary>
    public class Plan
    {
        /// <summary>
        ///   简介
        /// </summary>
        public string brief { get; set; }

        /// <summary>
        ///   详情
        /// </summary>
        public string illustration { get; set; }

        /// <summary>
        ///  图片路径
        /// </summary>
        public string imgUrl { get; set; }

        /// <summary>
        ///   课程名称
        /// </summary>
        public string planName { get; set; }

        /// <summary>
        ///  课程Id
        /// </summary>
        public string planId { get; set; }

        /// <summary>
        ///  是否被关注
        /// </summary>
        public int isAdd { get; set; }

        /// <summary>
        ///   课程总天数
        /// </summary>
        public int totalDay { get; set; }

        /// <summary>  
        ///  每一天的课程
        /// </summary>
        public List<dayList> dayList { get; set; }
    }

    /// <summary>
    /// One day of a course and its tasks; isCurrentTask and finishStatus are ints, not bools.
    /// </summary>
    public class dayList
    {
        /// <summary>
        ///  当天的信息介绍
        /// </summary>
        public string dayTitle { get; set; }

        /// <summary>
        ///   是否当前进度
        /// </summary>
        public int isCurrentTask { get; set; }

        /// <summary>
        ///  计划是完成状态
        /// </summary>

        public int finishStatus { get; set; }
        /// <summary>
        ///  当前为第几天
        /// </summary>

        public string dayName { get; set; }
        /// <summary>
        ///  计划Id
        /// </summary>

        public int dayId { get; set; }
        /// <summary>
        /// 当前计划共(多少天)
        /// </summary>

        public int taskDay { get; set; }
        /// <summary>
        ///  任务
        /// </summary>
        public List<Tasks> taskList { get; set; }

    }

    /// <summary>
    /// One task within a day; resourceList holds the resources behind it.
    /// </summary>
    public class Tasks
    {

        /// <summary>
        ///   课程的资源 如果为音频：可以当做音频的Id
        /// </summary>
        public string resourceId { get; set; }

       
        /// <summary>
        ///  课程的标题
        /// </summary>
        public string taskName { get; set; }

        /// <summary>
        ///  Id
        /// </summary>
        public string taskId { get; set; }

        /// <summary>
        ///  标记为完成状态（0，未完成  1，已完成）
        /// </summary>
        public int taskStatus { get; set; }

        /// <summary>
        ///  画热度图用的，用规定的时间画点
        /// </summary>
        public DateTime taskTime { get; set; }

        public  List<Resource> resourceList { get; set; }
    }

    /// <summary>
    /// Summary of a course as listed in Data.list: the same fields as Plan except the day list.
    /// </summary>
    public class list
    {
        /// <summary>
        ///   简介
        /// </summary>
        public string brief { get; set; }

        /// <summary>
        ///   详情
        /// </summary>
        public string illustration { get; set; }

        /// <summary>
        ///  图片路径
        /// </summary>
        public string imgUrl { get; set; }

        /// <summary>
        ///   课程名称
        /// </summary>
        public string planName { get; set; }

        /// <summary>
        ///  课程Id
        /// </summary>
        public string planId { get; set; }

        /// <summary>
        ///  是否被关注
        /// </summary>
        public int isAdd { get; set; }

        /// <summary>
        ///   课程总天数
        /// </summary>
        public int totalDay { get; set; }
    }

    /// <summary>
    /// Wrapper for the course list; list is null when the payload has no list.
    /// </summary>
    public class Data
    {
        /// <summary>
        ///  所有的课程
        /// </summary>
        public List<list> list { get; set; }
    }

    /// <summary>
    /// Wrapper holding the single course returned by a details request.
    /// </summary>
    public class PlanDetailsData
    {
        /// <summary>
        ///  课程
        /// </summary>
        public Plan plan { get; set; }
    }
}
