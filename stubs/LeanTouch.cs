// Stand-in for Lean Touch (Lean.LeanTouch, Lean.LeanFinger): a LeanTouch behaviour in the scene turns
// the mouse's button 0 into one finger and raises the static finger events.
using System;
using UnityEngine;

namespace Lean
{
	public class LeanFinger
	{
		public Vector2 StartScreenPosition;
		public Vector2 ScreenPosition;
	}

	public class LeanTouch : MonoBehaviour
	{
		public static Action<LeanFinger> OnFingerDown;
		public static Action<LeanFinger> OnFingerDrag;
		public static Action<LeanFinger> OnFingerUp;

		private LeanFinger _finger;

		void Update()
		{
			Vector2 position = Input.mousePosition;
			if (Input.GetMouseButton(0) && _finger == null)
			{
				_finger = new LeanFinger { StartScreenPosition = position, ScreenPosition = position };
				OnFingerDown?.Invoke(_finger);
			}
			else if (Input.GetMouseButton(0))
			{
				if (position.Equals(_finger.ScreenPosition)) return;
				_finger.ScreenPosition = position;
				OnFingerDrag?.Invoke(_finger);
			}
			else if (_finger != null)
			{
				_finger.ScreenPosition = position;
				OnFingerUp?.Invoke(_finger);
				_finger = null;
			}
		}
	}
}
