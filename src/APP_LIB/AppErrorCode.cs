// APP_LIB.AppErrorCode: the result codes that HTML_LIB returns.
namespace APP_LIB
{
    public enum AppErrorCode
    {
        /// <summary>
        /// Success is listed first, so it is this enum's default (0) value.
        /// </summary>
        Success,
        Cancel,
        WebServerError
    }
}
