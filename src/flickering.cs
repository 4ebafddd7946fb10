/*
 * Varies the attached Light's intensity every frame around the value read at Start.
 */
using UnityEngine;

public class flickering : MonoBehaviour
{
    float intensity;
    float t = 0f;
    public float coeff = 15;

    void Start()
    {
        intensity = GetComponent<Light>().intensity;
    }

    void Update()
    {
        t = t + Time.deltaTime;

        // The sine stays within ±1, so the swing is at most intensity / coeff, e.g. base 3 with
        // coeff 15 stays between 2.8 and 3.2.
        GetComponent<Light>().intensity = intensity + Mathf.Sin(t * (1 - Mathf.Sin(t * 25)) * 5) * intensity / coeff;
    }
}
