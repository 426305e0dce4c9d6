// Stand-in for the Tapjoy ad and offer service's plug-in: its server cannot be reached, so a
// connect succeeds when an app id and a secret key are given and fails otherwise; actions are
// only logged.
using System;
using System.Collections.Generic;

namespace SampleClassLibrary
{
    public static class TapjoyPlugin
    {
        public static event Action connectCallSucceeded;
        public static event Action connectCallFailed;

        public static void RequestTapjoyConnect(string appId, string secretKey, Dictionary<string, object> flags)
        {
            Action result = string.IsNullOrEmpty(appId) || string.IsNullOrEmpty(secretKey) ? connectCallFailed : connectCallSucceeded;
            if (result != null)
                result();
        }

        public static void ActionComplete(string actionId) { UnityEngine.Debug.Log("Tapjoy action complete: " + actionId); }
    }
}
