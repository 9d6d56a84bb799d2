// Stand-in for the phone's app-store billing. It takes no payment: every purchase answers unpaid,
// unless a test's own call sets pays.
using System;
using System.Collections.Generic;

public static class Billing
{
    public static bool pays;
    public static List<string> owned = new List<string>();

    public static bool purchase(string productId)
    {
        Console.WriteLine("[billing] purchase " + productId + (pays ? ": paid" : ": unpaid"));
        if (pays) owned.Add(productId);
        return pays;
    }

    public static void consume(string productId)
    {
        owned.Remove(productId);
    }

    // The products still owned: bought and not consumed.
    public static List<string> restore()
    {
        Console.WriteLine("[billing] restore: " + owned.Count + " owned");
        return new List<string>(owned);
    }
}
