// Stands in for Unity's scene loading (UnityEngine.SceneManagement) over the scenes registered with Engine.RegisterScene.
namespace UnityEngine
{
	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		internal int scene;
		internal SceneManagement.LoadSceneMode mode;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
		{
			var op = new AsyncOperation { scene = sceneBuildIndex, mode = mode };
			Engine.ops.Add(op);
			return op;
		}

		public static Scene GetSceneAt(int index) { return new Scene { buildIndex = Engine.loaded[index] }; }
		/// <summary>
		/// This always returns true, even for a scene that is not loaded, where Unity returns
		/// false.
		/// </summary>
		public static bool SetActiveScene(Scene scene) { Engine.active = scene.buildIndex; return true; }
		public static bool UnloadScene(int sceneBuildIndex) { return Engine.Unload(sceneBuildIndex); }
	}
}
