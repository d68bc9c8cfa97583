/*
 * Binds the required slider to the shared NGUI sound volume: Awake shows the stored level, and
 * each later slider change stores the new one.
 */
using UnityEngine;

/// <summary>
/// Sound volume controller. Save the sound volume setting.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Sound Volume")]
[RequireComponent(typeof(UISlider))]
public class UISoundVolume : MonoBehaviour
{
    void Awake()
    {
        UISlider slider = base.GetComponent<UISlider>();
        // Assigned before subscribing, so loading the stored level never calls OnChange.
        slider.value = NGUITools.soundVolume;
        EventDelegate.Add(slider.onChange, new EventDelegate.Callback(this.OnChange));
    }

    void OnChange()
    {
        NGUITools.soundVolume = UIProgressBar.current.value;
    }
}
