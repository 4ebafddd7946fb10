/*
 * Keeps the first object with each objectId alive across scene loads through a static registry;
 * any later object with that id is destroyed immediately in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class PermanentGameObject : MonoBehaviour {



   public string objectId = "tmp";

   static Dictionary<string, PermanentGameObject> _instances = new Dictionary<string, PermanentGameObject>();

	void Awake () {

      if(!_instances.ContainsKey( objectId ))
      {
          _instances[objectId] = this;
          DontDestroyOnLoad(gameObject);
      }
      else
      {
      	DestroyImmediate(gameObject);
      }
   }

}
