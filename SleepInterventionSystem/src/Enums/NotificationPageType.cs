namespace SleepInterventionSystem.Enums
{
    //跳转到推送消息的方式.
    public enum NotificationPageType
    {
        //打开一个WebView页面, Body中为url
        WebUrl = 1,

        //跳转到应用程序的指定界面页面, Body中为ALU
        Page = 2,

        //弹出一个对话框提示框, Body中为提示内容
        Popup = 3,

        //推送一个询问框, Body中键为:ButtonText[为按钮上的字内容], Command[为按下按钮后，应用程序scheme命令, 如果命令为空，那么只提示一个“我知道了”], Message[消息内容]
        PopupWithConfirm = 4,

        /// <summary>
        /// Values start at 1, so 0 is not a valid page type.
        /// </summary>
        PopupWithFeedback = 5,
    }
}
