// Stand-ins for the analytics services, which are not rebuilt: Google Analytics' Client and
// Unity Analytics. Each call only writes a log line.
namespace GoogleAnalytics
{
    public static class Client
    {
        public static void SendEventHit(string category, string action, string label, int value) =>
            UnityEngine.Debug.Log($"Analytics: {category} / {action} / {label} / {value}");
    }
}

namespace UnityEngine.Cloud.Analytics
{
    public static class UnityAnalytics
    {
        public static void StartSDK(string projectId) => Debug.Log("Unity Analytics started");
    }
}
