using UnityEngine;

/// <summary>
/// Holds the screen's panels and buttons and turns them on and off for the other scripts.
/// </summary>
public class UIManager : MonoBehaviour
{
    public UIPanel titlePanel;
    public UIPanel doneButton;
    public UIPanel restartButton;
    public UIPanel menuInGameButton;
    public UIPanel backButton;
    public UIPanel soundBtnTitle;
    public UIPanel bottomBtnsSpa;
    public UIPanel hairSalonMainBtns;
    public UIPanel hairColorsBtns;
    public UIPanel accBtns;
    public UIPanel dressBtns;
    public UIPanel endGamePanel;
    public UIPanel capturedScreen;

    public UISpaButtons spaButtons;
    /// <summary>
    /// The salon tool buttons: 0 Placa, 1 Ondulator, 2 Grower, 3 Foarfece.
    /// </summary>
    public UIButton[] hairSalonButtons;
    /// <summary>
    /// The hair colour buttons, in colour id order.
    /// </summary>
    public UIItem[] hairColorItems;
    public UILoadScreen loadScreen;

    private bool hairColorBtnsHasAction = false;

    public void ShowHairSalonMainButtons()
    {
        hairSalonMainBtns.SetActive();
    }

    public void HideHairSalonMainButtons()
    {
        hairSalonMainBtns.SetInactive();
    }

    public void ShowHairColorBtns()
    {
        hairColorsBtns.SetActive();
    }

    public void ShowAccBtns()
    {
        accBtns.SetActive();
    }

    public void ShowDressBtns()
    {
        dressBtns.SetActive();
    }

    public void ShowEndScreen()
    {
        endGamePanel.SetActive();
        restartButton.SetActive();
    }

    /// <summary>
    /// Only the chosen colour button shows its mask. The touch that picked it must not paint a
    /// strand, so HairColorBtnsHasAction stays true until no finger is down.
    /// </summary>
    public void SetColorButtonActive(int value)
    {
        for (int i = 0; i < hairColorItems.Length; i++)
        {
            hairColorItems[i].colorMask.gameObject.SetActive(i == value);
        }

        hairColorBtnsHasAction = true;
    }

    public bool HairColorBtnsHasAction()
    {
        return hairColorBtnsHasAction;
    }

    void Update()
    {
        if (Input.touchCount == 0)
        {
            hairColorBtnsHasAction = false;
        }
    }
}
