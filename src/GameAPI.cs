using UnityEngine.SceneManagement;

public class GameAPI
{
	public static GameAPI	Instance	= new GameAPI();

	// The level itself is the "Hog" scene.
	public void LoadHog()
	{
		SceneManager.LoadScene("Hog");
	}
}
