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
	/// Saves the prefs (ints, floats or strings), loads the scene and runs its first frame (Start).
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
			else if (value is float f)
			{
				PlayerPrefs.SetFloat(key, f);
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

	/// <summary>
	/// Plays the race, the player's car driving, until that time.
	/// </summary>
	public static void PlayUntil(float time)
	{
		while (Time.time < time - 1e-4f)
		{
			Scenes.Frame();
		}
	}

	/// <summary>
	/// Gives the active rivals the speeds, in their order.
	/// </summary>
	public static void RivalSpeeds(params float[] speeds)
	{
		GameObject[] rivals = Scenes.compCars.Where(c => c.activeSelf).ToArray();
		for (int i = 0; i < rivals.Length; i++)
		{
			rivals[i].GetComponent<UnityStandardAssets.Vehicles.Car.CarAIControl>().speed = speeds[i];
		}
	}

	/// <summary>
	/// Holds the keys, releases the last one and runs that frame; then lets the others go.
	/// </summary>
	public static void Keys(params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
		{
			Engine.Press(key);
		}
		Engine.Release(keys[keys.Length - 1]);
		Engine.Step();
		foreach (KeyCode key in keys.Take(keys.Length - 1))
		{
			Engine.Release(key);
		}
	}

	public static int Scene
	{
		get { return SceneManager.GetActiveScene().buildIndex; }
	}

	public static GameObject Player
	{
		get { return GameObject.FindWithTag("Player"); }
	}

	/// <summary>
	/// The renderer of the player's car body.
	/// </summary>
	public static Renderer PlayerBody
	{
		get { return Player.transform.GetComponentsInChildren(typeof(Renderer)).Cast<Renderer>().Single(); }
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
