// Stand-in for the app store's billing: no store is reached, so every purchase answers unpaid and
// nothing is owned. Only a test's own call marks a product as paid.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("tests")]

namespace UnityEngine.Purchasing
{
    public static class Store
    {
        static readonly HashSet<string> paid = new HashSet<string>();

        internal static void MarkPaid(string productId) => paid.Add(productId);

        /// <summary>True when the purchase is paid; a refusal is printed.</summary>
        public static bool Purchase(string productId)
        {
            if (paid.Contains(productId)) return true;
            Console.WriteLine("[store] " + productId + ": purchase refused, not paid");
            return false;
        }

        public static bool IsOwned(string productId) => paid.Contains(productId);
    }
}
