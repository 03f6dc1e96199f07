// Stand-in for Unity Ads (an ad service), written from the scripts' calls: no network; an ad shown is
// at once watched to the end.
using System;

namespace UnityEngine.Advertisements {
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement {
        static bool initialized;
        public static void Initialize(string gameId, bool testMode = false) => initialized = true;
        public static bool IsReady(string placementId) => initialized;
        public static void Show(string placementId, ShowOptions showOptions) => showOptions.resultCallback?.Invoke(ShowResult.Finished);
    }
}
