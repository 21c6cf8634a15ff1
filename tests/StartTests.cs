/*
 * Checks that after start-up only the main scene, build index 1, is loaded, and that the main
 * camera carries STATIC_ATTR.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
	public StartTests() { Game.Start(); }

	[Fact]
	public void LoadingSceneOpensTheMainSceneAndUnloadsItself()
	{
		Assert.Equal(1, SceneManager.GetSceneAt(0).buildIndex);
		Assert.Null(GameObject.Find("LoadingScene"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("MainCamera").GetComponent<STATIC_ATTR>());
		Assert.Empty(Engine.errors);
	}
}
