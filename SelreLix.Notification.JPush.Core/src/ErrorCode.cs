namespace SelreLix.Notification.JPush.Core
{
    /// <summary>
    /// Result codes from the push service. Zero means success; 60xx values are tag and alias
    /// errors, 10xx are appkey errors, negative values are connection errors and 7000 and up are
    /// geofence errors. The numbers are fixed by the service, so values must not be renumbered.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        ///     调用 API 成功
        /// </summary>
        Succeed = 0,

        //
        // 摘要:
        //     空的 tag 或 alias
        NullTagOrAlias = 6001,

        //
        // 摘要:
        //     超时
        TimeOut = 6002,

        //
        // 摘要:
        //     非法的 alias
        InvalidAlias = 6003,

        //
        // 摘要:
        //     alias 过长
        AliasTooLong = 6004,

        //
        // 摘要:
        //     非法的 tag
        InvalidTag = 6005,

        //
        // 摘要:
        //     单个 tag 过长
        TagLengthTooLong = 6006,

        //
        // 摘要:
        //     tag 超出数量
        TagOutOfRange = 6007,

        //
        // 摘要:
        //     tag 总长度过长
        TotalTagLengthTooLong = 6008,

        //
        // 摘要:
        //     未知错误
        Unknown = 6009,

        //
        // 摘要:
        //     频繁操作
        FrequentlyOperation = 6011,

        //
        // 摘要:
        //     操作被终止
        Stop = 6012,

        //
        // 摘要:
        //     时间异常
        AbnormalTime = 6013,

        //
        // 摘要:
        //     Server 忙
        ServerBusy = 6014,

        //
        // 摘要:
        //     命中黑名单(如：licence 过期，域名备案失效等)
        BlackList = 6015,

        //
        // 摘要:
        //     用户不在可控范围内(如：不在灰度用户内)
        InvalidUser = 6016,

        //
        // 摘要:
        //     非法请求(如：请求中必填的字段未填写)
        InvalidRequest = 6017,

        //
        // 摘要:
        //     每天设置 tag/alias 的次数过多
        TagTooMuch = 6018,

        //
        // 摘要:
        //     过期的设置请求，或者重复的操作
        ExpiredRequestOrFailedTag = 6019,

        //
        // 摘要:
        //     应用处于暂停状态
        PauseTAOrFailedRequest = 6020,

        //
        // 摘要:
        //     tag 正在被操作
        TagBusy = 6021,

        //
        // 摘要:
        //     alias 正在被操作
        AliasBusy = 6022,

        //
        // 摘要:
        //     手机号码有误
        InvalidMobileNumber = 6023,

        //
        // 摘要:
        //     Server程序出现异常
        ServerError = 6024,

        //
        // 摘要:
        //     手机号码过长
        MobileNumberTooLong = 6025,

        //
        // 摘要:
        //     数据包过大,REST请求的body体过大
        DataPkgTooBig = 6026,

        //
        // 摘要:
        //     AliasOutOfrange
        AliasOutOfRange = 6027,

        //
        // 摘要:
        //     消息发送者的 appkey 和 secret 与消息 32 位接收者的 appkey 和 secret 不同
        MismatchAppKey = 1005,

        //
        // 摘要:
        //     32 位 appkey 错误。注： 不包括not found ， registry id 无效 等错误
        InvalidAppKey = 1008,

        //
        // 摘要:
        //     registry id 绑定的 32 位 appkey 不存在
        NoApp = 1009,

        //
        // 摘要:
        //     网络连接失败
        FailedLogin = -997,

        //
        // 摘要:
        //     连接丢失
        ConnectionLost = -996,

        //
        // 摘要:
        //     连接超时
        ConnectionTimeOut = -994,

        //
        // 摘要:
        //     geofence 过期
        ExpiredGeofence = 7000,

        //
        // 摘要:
        //     geofence 非法
        InvalidGeofence = 7001
    }
}
