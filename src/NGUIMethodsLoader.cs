using UnityEngine;
using UnityEngine.SceneManagement;

public class NGUIMethodsLoader : MonoBehaviour 
{
	/// <summary>
	/// This is the same link as NGUIButtonMethods.GoToSeldeliaGames, so change both together.
	/// </summary>
	public void GoToSeldeliaGames()
	{
		Application.OpenURL("http://www.racing-studio.example/");
	}
}
