using UnityEngine;

public class MonsterTestSpeed : MonoBehaviour
{

	public float			speed = 1;

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Translate(new Vector3(-speed * Time.deltaTime,0,0));
	}
}
