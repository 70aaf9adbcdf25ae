using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstStartCreditsCoinsOnce()
	{
		Start();
		Assert.Equal("100", GameObject.Find("TOTAL_COINS").guiText.text);
		Type("load NewMenu");
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
	}
}
