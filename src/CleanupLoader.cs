using UnityEngine.SceneManagement;

public static class CleanupLoader
{
	public static void LoadLobby()
	{
		SceneManager.LoadScene("Lobby");
	}
}
