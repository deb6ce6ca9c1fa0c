using Xunit;

public class SmokeTest : GameTest
{
	[Fact]
	public void MenuShows()
	{
		Play("screen");
		Assert.Contains("cameras: MenuCamera MenuCamera_Bkg", output.ToString());
	}
}
