// Stand-in for Unity's UI and event system: the fields the game's scripts read and set, and the click
// handler that the example wires in place of the inspector's On Click list.
using System;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public Action onClick;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new();
		public GameObject currentSelectedGameObject;
	}
}
