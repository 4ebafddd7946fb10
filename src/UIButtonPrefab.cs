/*
 * Copies the label string into the button's text and its shadow text once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButtonPrefab : MonoBehaviour
{
    public Text labelGO;
    public Text labelShadowGO;
    public string label;

    void Start()
    {
        labelShadowGO.text = labelGO.text = label;
    }

    public void OnClick()
    {
    }
}
