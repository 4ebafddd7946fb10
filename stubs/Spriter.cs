// Stand-ins for the Spriter runtimes: Spriter2UnityDX.EntityRenderer (a colour passed on to the sprite
// renderers below it) and SpriterDotNetUnity.SpriterDotNetBehaviour (an animator that keeps the
// animation played and its speed).
using UnityEngine;

namespace Spriter2UnityDX
{
	public class EntityRenderer : MonoBehaviour
	{
		private Color _color = new Color(1, 1, 1, 1);

		public Color Color
		{
			get { return _color; }
			set
			{
				_color = value;
				foreach (SpriteRenderer renderer in GetComponentsInChildren<SpriteRenderer>()) renderer.color = value;
			}
		}
	}
}

namespace SpriterDotNetUnity
{
	public class SpriterDotNetBehaviour : MonoBehaviour
	{
		public readonly SpriterAnimator Animator = new SpriterAnimator();
	}

	public class SpriterAnimator
	{
		public float Speed = 1;
		public string CurrentAnimation { get; private set; }

		public void Play(string __name)
		{
			CurrentAnimation = __name;
		}
	}
}
