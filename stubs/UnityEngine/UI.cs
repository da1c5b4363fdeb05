// Stand-in of the Unity engine's UI, not Unity's code: the components the game's scripts get and
// set. Nothing is drawn; the start prints what is active with its text and sprite.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		private string m_Text = string.Empty;
		public Color color = Color.white;

		/// <summary>As in the engine, a null text is kept as an empty one.</summary>
		public string text
		{
			get { return m_Text; }
			set { m_Text = value ?? string.Empty; }
		}
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;

		/// <summary>Sizes the image to its sprite; there is no size to set in the stand-in.</summary>
		public void SetNativeSize()
		{
		}
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick
		{
			get { return m_OnClick; }
		}
	}

	public class InputField : MonoBehaviour
	{
		public string text = string.Empty;
	}

	public class GridLayoutGroup : MonoBehaviour
	{
	}

	public class HorizontalLayoutGroup : MonoBehaviour
	{
	}
}
