using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bar filled from 0 to 1 through its Image.
/// </summary>
public class UIFillBar : MonoBehaviour
{
    public void SetFill(float value)
    {
        GetComponent<Image>().fillAmount = value;
    }
}
