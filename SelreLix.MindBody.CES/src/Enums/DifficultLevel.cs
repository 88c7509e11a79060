/*
 * Difficulty settings, each selecting its own score-step thresholds in FeedbackProcessor.
 */
namespace SelreLix.MindBody.CES.Enums
{
    public enum DifficultLevel
    {
        Easy,
        Normal,
        Hard,
    }
}
