/*
 * Wakes the parent monster when the player enters this trigger; each entry calls WakeUp again,
 * which reruns _Start.
 */
using UnityEngine;

public class MonsterContact : MonoBehaviour {
	
	private Monster _monster;
	
	// Use this for initialization
	void Start () {
		_monster = GetComponentInParent<Monster>();
	}
	
	void OnTriggerEnter2D ( Collider2D collider)
	{
		GameObject go = collider.gameObject;
		
		if (go.tag == "Player")
		{
			_monster.WakeUp();
		}
	}
}
