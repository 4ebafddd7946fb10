/*
 * Scales a UI element to the screen in the editor as well as at runtime; at runtime it also moves
 * the element so its starting anchored position keeps its place relative to a reference layout.
 */
using UnityEngine;

[ExecuteInEditMode()] 

public class ImageScaller : MonoBehaviour {
	
	Vector2 _initPosition;
	
	float originalW = 1104;
	float originalH = 621;

	void Awake ()
	{
		_initPosition = this.GetComponent<RectTransform>().anchoredPosition;
	}
	
	void Update () {
		
		float backgroundChromeScale = 0.5164627f;
		
		float imageW = (Screen.width>Screen.height)? Screen.width: Screen.height;

		// Example: at 1920 by 1080 the scale is 1920 / 1104, about 1.74, before the fixed factor
		// is applied.
		float scale = (Screen.width>Screen.height)? imageW/originalW: imageW/originalH;

		Vector3 scaleV = Vector3.one * backgroundChromeScale * scale;

		transform.localScale = scaleV;
	
		if (Application.isPlaying)
		{
			float screenW = Screen.width; 
			float screenH = Screen.height;

			float currentRatio = (float)Screen.width/Screen.height;
			float originalRatio = originalW/originalH;
			
			// Example: 1024 by 768 is narrower than the reference, so screenH becomes 576 and both
			// axes scale by about 0.93.
			if (currentRatio < originalRatio)
			{
				screenH = originalH * ( screenW / originalW );
			}
			else if (currentRatio > originalRatio)
			{
				screenW = originalW * ( screenH / originalH );
			}
			
			Vector3 position = Vector2.one;
			
			position.x = _initPosition.x * ( screenW / originalW );
			position.y = _initPosition.y * ( screenH / originalH );
			
			this.GetComponent<RectTransform>().anchoredPosition = position;
			
		}
	}

}
