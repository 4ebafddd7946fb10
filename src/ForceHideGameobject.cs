/*
 * Deactivates its own GameObject in LateUpdate, after that frame's Update calls have run.
 */
using UnityEngine;

public class ForceHideGameobject : MonoBehaviour
{
    void LateUpdate()
    {
        gameObject.SetActive(false);
    }
}
