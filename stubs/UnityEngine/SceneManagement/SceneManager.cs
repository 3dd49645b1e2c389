// Stand-in for Unity's SceneManager: the loaded scene's name and index, and the sceneLoaded event
// that the host uses to build the scene.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>
		/// Until SetActive runs, GetActiveScene reports buildIndex -1, while Unity always reports
		/// the scene the player is running.
		/// </summary>
		static Scene s_active = new Scene { name = "", buildIndex = -1 };
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return s_active; }
		public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName, false, null); }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.RequestLoad(sceneName, mode == LoadSceneMode.Additive, null); }
		public static void LoadScene(int sceneBuildIndex) { LoadScene(Engine.Scenes[sceneBuildIndex]); }

		internal static void SetActive(string name) { s_active = new Scene { name = name, buildIndex = Engine.Scenes.IndexOf(name) }; }
		internal static void RaiseLoaded(string name, bool additive)
		{
			sceneLoaded?.Invoke(new Scene { name = name, buildIndex = Engine.Scenes.IndexOf(name) }, additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
		}
		internal static void Reset() { s_active = new Scene { name = "", buildIndex = -1 }; sceneLoaded = null; }
	}
}
