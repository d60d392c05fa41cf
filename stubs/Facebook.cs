// Stand-in for the Facebook SDK for Unity (Facebook.Unity): Init succeeds locally.
namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(string appId, string clientToken, bool cookie, bool logging, bool status, bool xfbml,
            bool frictionlessRequests, string authResponse, string javascriptSDKLocale, HideUnityDelegate onHideUnity,
            InitDelegate onInitComplete)
        {
            // Here Init succeeds at once and calls onInitComplete synchronously; the real SDK
            // finishes asynchronously.
            IsInitialized = true;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }
    }
}
