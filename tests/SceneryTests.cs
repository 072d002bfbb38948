// Jobs 17 to 21: sound and music, tweens, moving scenery, the loading bar, the text gradient.
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class SceneryTests
{
	[Fact]
	public void LoadingBarFillsOverLoadingTimeAndShowsThePercent ()
	{
		Start (() => GoogleMobileAds.Api.AdRequest.AnswerSeconds = 10);
		Do ("wait 0.5");
		Assert.Equal (0.5f, Find<Image> ("LoadingCanvas/LoadingBar").fillAmount, 2);
		Assert.Equal ("LoadingCanvas/Percent: shown \"50\"", Show ("LoadingCanvas/Percent"));
		NoExceptions ();
	}
}
