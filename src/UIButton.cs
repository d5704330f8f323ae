using UnityEngine.UI;

/// <summary>
/// The game's button: a click reaches onClick only while it is interactable.
/// </summary>
public class UIButton : Button
{
}
