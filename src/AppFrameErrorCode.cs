/*
 * Defines the AppFrame module's error codes as strings, each a six-digit number, a dollar sign and
 * a symbolic name. QuerySchemeService passes some of them to AppFrameException when an ownership,
 * lookup or name check fails.
 */
namespace VALRELIO.AppFrame
{
    public static class AppFrameErrorCode
    {
        public const string CAN_FIND_QUERY_SCHEME_ID = "000001$CAN_FIND_QUERY_SCHEME_ID";

        public const string MUST_HAVE_SEARCH_COLUMNS = "000002$MUST_HAVE_SEARCH_COLUMNS";

        public const string CANNOT_MODIFY_OTHERS = "000003$CANNOT_MODIFY_OTHERS";

        public const string CANNOT_SHARE_SAME_NAME = "000004$CANNOT_SHARE_SAME_NAME";

        public const string CANNOT_DELETE_OTHERS = "000005$CANNOT_DELETE_OTHERS";

        public const string CANNOT_INSERT_SAME_NAME = "000006$CANNOT_INSERT_SAME_NAME";

        public const string CANNOT_MODIFY_AS_SAME_NAME = "000007$CANNOT_MODIFY_AS_SAME_NAME";

        public const string BLANK_BILLCODE = "000008$BLANK_BILLCODE";
        public const string BLANK_NAME = "000009$BLANK_NAME";
    }
}
