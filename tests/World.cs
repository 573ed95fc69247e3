using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Puts the example's scenes into an empty world and loads one, as the player would.
/// </summary>
static class World
{
	public const int Menu = 1, Track = 2;

	/// <summary>
	/// Saves the prefs (ints or strings), loads the scene and runs its first frame (Start).
	/// </summary>
	public static void Load(int buildIndex, params (string key, object value)[] prefs)
	{
		Engine.Reset();
		Scenes.Register();
		foreach (var (key, value) in prefs)
		{
			if (value is int i)
			{
				PlayerPrefs.SetInt(key, i);
			}
			else
			{
				PlayerPrefs.SetString(key, (string)value);
			}
		}
		SceneManager.LoadScene(buildIndex);
		Engine.Step();
		Engine.Step();
	}

	public static GameObject Player
	{
		get { return GameObject.FindWithTag("Player"); }
	}

	public static int ActiveRivals
	{
		get { return Scenes.compCars.Count(c => c.activeSelf); }
	}

	public static float Alpha(GameObject go)
	{
		return go.GetComponent<UIWidget>().alpha;
	}
}
