/*
 * Button component for one selectable item: its id and ItemType decide which gameManager selection
 * DoAction calls. Hair items also tint five Image swatches in Start from the hairColors palette at
 * index id, so for those id must be a valid index into all five color arrays. The hint and icon
 * helpers toggle optional objects and do nothing when those references are unassigned;
 * UISpaButtons drives them in sequence.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItem : MonoBehaviour
{
    public enum ItemType
    {
        Hair = 0,
        Acc = 1,
        Dress = 2,
        Tool = 3
    }

    /// <summary>
    /// Serves both as the index into the hair palette arrays and as the argument passed to
    /// whichever gameManager selection method fires.
    /// </summary>
    [SerializeField]
    private int id;
    public ItemType itemType;

    [SerializeField]
    private Image c1, c2, c3, c4, c5;

    [SerializeField]
    private HintScript hint;

    [SerializeField]
    private GameObject icon;

    public Image colorMask;

	// Use this for initialization
	void Start ()
    {
        // Only hair items read the palette, so c1 to c5 must be assigned only on hair items.
        if(itemType == ItemType.Hair)
        {
            c1.color = MainManager.instance.gameManager.hairColors.c1Colors[id];
            c2.color = MainManager.instance.gameManager.hairColors.c2Colors[id];
            c3.color = MainManager.instance.gameManager.hairColors.c3Colors[id];
            c4.color = MainManager.instance.gameManager.hairColors.c4Colors[id];
            c5.color = MainManager.instance.gameManager.hairColors.c5Colors[id];
        }
    }
	
	/// <summary>
	/// Tool items go to SelectSpaTool here, while SelectTool below calls SelectSalonTool with the
	/// same id.
	/// </summary>
	public void DoAction()
    {
        switch(itemType)
        {
            case ItemType.Hair:
                MainManager.instance.gameManager.SelectHairColor(id);
                break;

            case ItemType.Acc:
                MainManager.instance.gameManager.SelectAccesory(id);
                break;

            case ItemType.Dress:
                MainManager.instance.gameManager.SelectDress(id);
                break;

            case ItemType.Tool:
                MainManager.instance.gameManager.SelectSpaTool(id);
                break;
        }
    }

    public void SelectTool()
    {
        MainManager.instance.gameManager.SelectSalonTool(id);
    }

    public void ShowHint()
    {
        if(hint != null)
        {
            hint.SetActive();
        }

    }

    public void HideHint()
    {
        if(hint != null)
        {
            hint.SetInactive();
        }
    }

    public void ShowIcon()
    {
        if(icon != null)
        {
            icon.SetActive(true);
        }
    }

    public void HideIcon()
    {
        if(icon != null)
        {
            icon.SetActive(false);
        }
    }
	// Update is called once per frame
	void Update ()
    {
		
	}

}
