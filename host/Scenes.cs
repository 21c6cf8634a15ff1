using UnityEngine;

// The boot the host and the tests share: scene 0 (loading) and scene 1 (main), then scene 0 loaded.
public static class Scenes
{
	public static void Boot()
	{
		Engine.RegisterScene(0, () =>
		{
			GameObject g = new GameObject("LoadingScene");
			g.AddComponent<LoadingScene>().animator = g.AddComponent<Animator>();
		});
		Engine.RegisterScene(1, MainScene.Build);
		Engine.LoadScene(0);
	}
}
