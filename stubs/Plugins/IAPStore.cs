// Stand-in for the app store's in-app purchases: nothing is bought here, so a purchase fails and
// a restore finds nothing. Only the tests may make it answer paid.
using UnityEngine;

public static class IAPStore
{
    internal static bool Paid;

    public static bool Purchase(string productId)
    {
        Debug.Log("[Store] purchase " + productId + (Paid ? ": paid" : ": not paid"));
        return Paid;
    }

    public static bool Restore(string productId)
    {
        Debug.Log("[Store] restore " + productId + (Paid ? ": found" : ": nothing to restore"));
        return Paid;
    }
}
