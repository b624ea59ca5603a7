// The example host's commands answer errors and go on.
using Xunit;

public class HostTests
{
    [Fact]
    public void UnknownCommandComponentOrMethodIsAnError()
    {
        // This calls host.Run directly because Game.Run fails on any answer containing error; the
        // last tap checks that a valid command still works after the errors.
        Host host = new Game().host;
        Assert.StartsWith("error: unknown command", host.Run("jump"));
        Assert.StartsWith("error: no active RewardView", host.Run("tap RewardView OnClaim"));
        Assert.StartsWith("error: MenuView has no method Fly", host.Run("tap MenuView Fly"));
        Assert.StartsWith("tapped", host.Run("tap MenuView OnShop"));
    }
}
