// Stand-in for the in-app billing plug-in (not the plug-in): no store is reached and every purchase answers unpaid.
using UnityEngine;

public static class GameBillingManagerExample
{
    // Only a test's own call sets this; nothing in the game or the example does.
    public static bool answerPaidInTest;

    public static void init() => Debug.Log("Billing stand-in ready");

    public static void purchase(string sku)
    {
        Debug.Log("Billing: " + sku + (answerPaidInTest ? " paid" : " unpaid"));
        if (answerPaidInTest) TouchForCharacterSelectionScreen.instance.CharacterUnlockedSuccess(false);
        else TouchForCharacterSelectionScreen.instance.CharacterUnlockedFailed();
    }
}
