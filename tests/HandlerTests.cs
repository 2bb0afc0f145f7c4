/*
 * Checks that the purchase handler accepts only the test product and has no public key.
 */
using Xunit;

public class HandlerTests
{
    [Fact]
    public void PurchaseHandlerTakesOnlyTheTestSku()
    {
        GoogleMobileAdsDemoHandler handler = new GoogleMobileAdsDemoHandler();
        Assert.True(handler.IsValidPurchase("android.test.purchased"));
        Assert.False(handler.IsValidPurchase("bus.unlock.all"));
        Assert.Null(handler.AndroidPublicKey);
    }
}
