// Stand-in for the Bugly crash reporter's Unity agent (BuglyAgent): keeps its app id and whether the exception handler is on.
public static class BuglyAgent
{
    public static string AppId { get; private set; }

    public static bool ExceptionHandlerEnabled { get; private set; }

    public static void InitWithAppId(string appId)
    {
        AppId = appId;
    }

    public static void EnableExceptionHandler()
    {
        ExceptionHandlerEnabled = true;
    }
}
