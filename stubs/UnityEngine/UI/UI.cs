// Stand-ins for Unity's uGUI: holders that record what is set and draw nothing.
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : EventSystems.UIBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
	}

	public class Toggle : EventSystems.UIBehaviour
	{
		public bool isOn { get; set; }
	}

	/// <summary>
	/// No onClick event here, unlike Unity's Button, so nothing can subscribe to clicks.
	/// </summary>
	public class Button : EventSystems.UIBehaviour { }

	public class Shadow : EventSystems.UIBehaviour
	{
		public Color effectColor { get; set; } = Color.black;
	}

	public class Outline : Shadow { }
}
