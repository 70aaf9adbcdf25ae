/*
 * Checks the Loading screen, which loads the scene named in the static Loading.levelName after
 * about eight seconds. Progress is read from the percent label the last frame drew, and the
 * spinner from a TextMesh.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LoadingTests : GameTest
{
	// The bar's percent label, as the last frame drew it.
	static int Percent()
	{
		string label = Engine.drawn.Single(d => d.StartsWith("Label"));
		// Takes the text between the first two single quotes, trims spaces and the percent sign,
		// and parses the number.
		return int.Parse(label.Split('\'')[1].Trim().TrimEnd('%'));
	}

	[Fact]
	public void BarFillsThenLoadsTheNamedScene()
	{
		Start();
		Loading.levelName = "Store";
		Type("load Loading", "wait 1");
		int early = Percent();
		Type("wait 3");
		Assert.InRange(early, 1, 99);
		// The second reading must be strictly higher, so the bar kept moving, yet still below 100
		// before the load.
		Assert.InRange(Percent(), early + 1, 99);
		Assert.Equal("Loading", Scene);
		Type("wait 4");
		Assert.Equal("Store", Scene);
	}

	[Fact]
	public void SpinnerTextCycles()
	{
		// Far enough that the screen stays while the spinner is watched.
		Loading.levelName = "TruckSelection";
		Start();
		Type("load Loading");
		TextMesh text = GameObject.Find("loadingTxt").GetComponent<TextMesh>();
		string[] seen = new string[5];
		seen[0] = text.text;
		Type("wait 1.25");
		for (int i = 1; i < seen.Length; i++)
		{
			seen[i] = text.text;
			Type("wait 0.5");
		}
		Assert.Equal(new[] { "Loading.", "Loading..", "Loading...", "Loading.", "Loading.." }, seen);
	}

	[Fact]
	public void UnknownSceneIsReportedAndNothingChanges()
	{
		Start();
		Loading.levelName = "Level13";
		Type("load Loading", "wait 8");
		Assert.True(Logged("No scene named Level13"));
		Assert.Equal("Loading", Scene);
		Assert.Single(Engine.FindAll<Loading>());
		// The bar still reaches 100 when the scene cannot be loaded.
		Assert.Equal(100, Percent());
	}
}
