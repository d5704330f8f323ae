/*
 * Drives a row of UIItem buttons as a sequence: ActivateButton enables only the chosen item, while
 * SelectItem and EndUseItem disable it and set its icon. Each item needs a UIButton component, and
 * every id must be a valid index into items.
 */
using UnityEngine;

public class UISpaButtons : MonoBehaviour
{
    public UIItem[] items;

	// Use this for initialization
	void Start ()
    {
		
	}

    /// <summary>
    /// First resets every item to icon shown, hint hidden and not interactive, then unlocks just
    /// the chosen one and shows its hint.
    /// </summary>
    public void ActivateButton(int id)
    {
        for(int i=0; i < items.Length; i++)
        {

            items[i].ShowIcon();
            items[i].HideHint();
            items[i].GetComponent<UIButton>().interactable = false;
        }

        items[id].ShowHint();
        items[id].GetComponent<UIButton>().interactable = true;
    }

    public void SelectItem(int id)
    {
        items[id].HideHint();
        items[id].HideIcon();
        items[id].GetComponent<UIButton>().interactable = false;
    }

    public void EndUseItem(int id)
    {
        items[id].HideHint();
        items[id].ShowIcon();
        items[id].GetComponent<UIButton>().interactable = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
