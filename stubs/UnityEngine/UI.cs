// Stand-in for Unity's UI (UnityEngine.UI): images, texts and buttons that keep what the game sets;
// the console clicks a Button by invoking its onClick.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class RawImage : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			private Action _listeners;

			public void AddListener(Action __call) { _listeners += __call; }
			public void Invoke() { _listeners?.Invoke(); }
		}
	}
}
