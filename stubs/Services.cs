// Stand-ins for the outside services the game's managers call: the app store (a billing service: it
// answers every purchase unpaid; only a test's own call makes the next one complete), the analytics
// service (prints each event) and the phone's share sheet (prints what it is handed).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Services
{
    public static class AppStore
    {
        private static bool payNext;

        public static void Purchase(string productId, Action<string> onPurchased, Action<string, string> onFailed)
        {
            Engine.Print("[store] purchase " + productId);
            if (payNext)
            {
                payNext = false;
                Engine.Print("[store] paid " + productId);
                onPurchased(productId);
            }
            else
            {
                Engine.Print("[store] unpaid " + productId);
                onFailed(productId, "unpaid");
            }
        }

        // For tests only: the next purchase completes as paid.
        public static void PayNextPurchaseInTest()
        {
            payNext = true;
        }

        internal static void Reset()
        {
            payNext = false;
        }
    }

    public static class AnalyticsService
    {
        public static void LogEvent(string eventName, Dictionary<string, object> parameters)
        {
            Engine.Print("[analytics] " + eventName + string.Concat(parameters.Select(p => " " + p.Key + "=" + p.Value)));
        }
    }

    public static class ShareSheet
    {
        public static void Share(string text)
        {
            Engine.Print("[share] " + text);
        }
    }
}
