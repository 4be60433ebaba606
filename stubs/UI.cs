// Stand-in for Unity's UI, UnityEvent and scene manager (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement): no drawing and no event system; the host presses a button by its label.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

namespace UnityEngine.Events
{
	// One entry of the inspector's OnClick list: a target and the name of its method.
	public class UnityEvent
	{
		public Object target;
		public string method;

		/// <summary>
		/// This event holds one target and method and has no AddListener; Unity's UnityEvent calls
		/// every listener it holds.
		/// </summary>
		public void Invoke() => Engine.Call((Component) target, method);

		internal UnityEvent Copy(Dictionary<object, object> map) => new UnityEvent { target = map.ContainsKey(target) ? (Object) map[target] : target, method = method };
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string name) => Engine.loading = name;

		public static Scene GetActiveScene() => new Scene { name = Engine.scene };
	}
}
