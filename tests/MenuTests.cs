using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene and time in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	/// <summary>Loads a level, which clears the scene, with time running.</summary>
	public static void Load(string level)
	{
		Application.LoadLevel(level);
		// LoadLevel leaves timeScale alone, so a test that paused time would otherwise freeze the
		// next.
		Time.timeScale = 1;
	}

	public static GameObject Make(string name, string tag = "Untagged", bool active = true, GameObject parent = null)
	{
		var go = new GameObject(name) { tag = tag };
		go.SetActive(active);
		go.transform.parent = parent?.transform;
		return go;
	}
}

public class MenuTests
{
	[Fact]
	public void DifficultyButtonStoresTheLevel()
	{
		Scene.Load("menu");
		var saver = Scene.Make("Menu").AddComponent<DifficultySaver>();
		saver.Hardness(2);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		saver.Hardness();
		Assert.Equal(0, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void StarterCarIsUnlockedOnStart()
	{
		Scene.Load("menu");
		// PlayerPrefs outlive a scene reload, so the key is cleared first.
		PlayerPrefs.SetInt("car123", 0);
		Scene.Make("Menu").AddComponent<StarterCarUnlocker>();
		Engine.Run(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt("car123"));
	}

	[Fact]
	public void BannerIsShownThenHiddenAndSkippedWithoutAdService()
	{
		Scene.Load("menu");
		Scene.Make("Ads").AddComponent<AdsHandler>();
		Scene.Make("Menu").AddComponent<AdBannerShower>();
		Engine.Run(0.02f);
		Assert.True(AdsHandler.Instance.BannerShown);
		Scene.Load("game");
		Scene.Make("Game").AddComponent<AdBannerHider>();
		Engine.Run(0.02f);
		Assert.False(AdsHandler.Instance.BannerShown);

		// With Instance cleared, the last frame only shows that shower and hider run without an ad
		// service.
		AdsHandler.Instance = null;
		Scene.Make("Menu").AddComponent<AdBannerShower>();
		Scene.Make("Game").AddComponent<AdBannerHider>();
		Engine.Run(0.02f);
	}
}
