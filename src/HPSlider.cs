/*
 * Copies currentHP into the Slider on the same object every frame; Awake must find that Slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class HPSlider : MonoBehaviour
{
    public float currentHP;
    Slider slider;

    void Awake()
    {
        slider = GetComponent<Slider>();
    }

    void Update()
    {
        slider.value = currentHP;
    }
}
