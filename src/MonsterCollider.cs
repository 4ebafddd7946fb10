/*
 * Passes torch triggers on to the monster and plays the torch's burn sound, whether or not the
 * monster dies.
 */
using UnityEngine;

public class MonsterCollider : MonoBehaviour {
	
	public Monster monster;
	
	void OnTriggerEnter2D ( Collider2D collider)
	{
		if (collider.gameObject.tag == "Torch")
		{
			monster.TorchTouch();
			
			GameObject.FindGameObjectWithTag("TorchScript").GetComponentInChildren<Torch>().PlaySoundBurn();
		}
	}

}
