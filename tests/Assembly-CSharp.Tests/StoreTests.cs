/*
 * Opens the store after the menu and checks the product text on the buttons. It then buys with and
 * without the billing mock marking a product as paid. Only marked purchases change PlayerData and
 * PlayerPrefs, and the shop then shows the archer as owned.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : World
{
    [Fact]
    public void ProductsShowOnTheButtonsAndOnlyPaidPurchasesTakeEffect()
    {
        Host.LoadScene("MainMenu");
        Host.Step();
        Host.LoadScene("Store");
        // After 0.1 s of frames the buttons, built non-interactable, are usable and show the
        // product text.
        Host.Run(0.1f);
        Assert.True(Find<Button>("Purchase1").interactable);
        Assert.Equal("android.test.purchased\nPrice : \n", TextOf("Description"));

        Find<Button>("Purchase0").onClick.Invoke();
        Host.Step();
        Assert.Contains("Product Purchase Failed: Can't purchase product", Host.Log);
        Assert.False(PlayerData._MicroArcher);

        AndroidInAppPurchaseManager billing = SA_Singleton<AndroidInAppPurchaseManager>.Instance;
        billing.MarkPaid(IAPManager.ARCHER);
        billing.MarkPaid(IAPManager.GOLD1K);
        IAPManager.purchase(IAPManager.ARCHER);
        IAPManager.purchase(IAPManager.GOLD1K);
        Host.Run(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("_SMicroArcher", 0));
        // GOLD1K adds 1000 to the 100 already saved.
        Assert.Equal(100 + 1000, PlayerPrefs.GetInt("Gold", 0));

        Host.LoadScene("Shop");
        Host.Step();
        Assert.True(Object.FindObjectOfType<Shop>().GoldenBought);
        // The paid archer appears in the shop as bought, with its image at full red.
        Assert.Equal(1f, Find<Image>("GoldenArcher").color.r);

        Host.LoadScene("Store");
        Host.Step();
        Assert.True(Find<Button>("Purchase1").interactable);
        Assert.Equal("android.test.purchased\nPrice : \n", TextOf("Description"));
        Assert.Empty(Host.Errors);
    }
}
