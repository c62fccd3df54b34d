/*
 * Checks the Login scene against a Google Play connection that starts out connected. Logging out
 * disconnects, hides the logout button's parts and disables the shop. Logging in again re-enables
 * the shop, and quitting the application disconnects and clears the default account. The sign-in
 * message and the achievements log line are checked too.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GooglePlayTests : World
{
    [Fact]
    public void SignInOutAndQuitDriveTheButtonsAndTheConnection()
    {
        Host.LoadScene("Login");
        Host.Step();
        Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
        Assert.True(Find<Button>("btn_logout").enabled && Find<Image>("btn_logout").enabled && Find<Text>("Text_logout").enabled);
        Assert.True(Find<Button>("btn_shop").interactable);

        Login login = Object.FindObjectOfType<Login>();
        login.LogIn();
        Assert.Equal("Logged Into Google Play Services", TextOf("Text_Logout"));
        // The sign-in message is cleared within 2.1 s.
        Host.Run(2.1f);
        Assert.Equal(string.Empty, TextOf("Text_Logout"));

        login.ShowAchievements();
        Assert.Contains("Google Play: achievements", Host.Log);

        login.LogOut();
        Host.Step();
        Assert.Equal(GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.State);
        Assert.False(Find<Button>("btn_logout").enabled || Find<Image>("btn_logout").enabled || Find<Text>("Text_logout").enabled);
        Assert.False(Find<Button>("btn_shop").interactable);

        login.LogIn();
        Host.Step();
        Assert.True(Find<Button>("btn_shop").interactable);
        // Quitting alone disconnects, with no LogOut called first.
        Application.Quit();
        Assert.Equal(GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.State);
        Assert.Contains("Google Play: default account cleared", Host.Log);
        Assert.Empty(Host.Errors);
    }
}
