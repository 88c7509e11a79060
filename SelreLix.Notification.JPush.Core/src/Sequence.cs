/*
 * Kinds of tag and alias operations, numbered from 1, so CHECK_TAG_BIND_STATE is 9.
 */
namespace SelreLix.Notification.JPush.Core
{
    public enum Sequence
    {
        SET_ALIAS = 1,
        DELETE_ALIAS,
        GET_ALIAS,
        SET_TAGS,
        ADD_TAGS,
        DELETE_TAGS,
        GET_ALL_TAGS,
        CLEAN_TAGS,
        CHECK_TAG_BIND_STATE
    }
}
