using UnityEngine;

/// <summary>
/// The start of the game: it holds the managers every script reaches through instance, opens the
/// load screen, then the title, and starts a new game from the title's Play button.
/// </summary>
public class MainManager : MonoBehaviour
{
    public static MainManager instance;

    public enum ActivePanel
    {
        Title,
        Spa,
        DressUp,
        DressUpColor,
        DressUpAcc,
        DressUpDress
    }

    public SaveManager saveManager;
    public UIManager uiManager;
    public SoundManager soundManager;
    public AdmobManager admobManager;
    public PurchasesManager purchasesManager;
    public GameManager gameManager;

    public ActivePanel activePanel;

    void Awake()
    {
        instance = this;
        // The saved values are read before any other script uses them.
        saveManager.Init();
    }

    void Start()
    {
        gameManager.Init();
        soundManager.DoVolumeChange();
        uiManager.loadScreen.ShowLoadScreen();
    }

    /// <summary>
    /// Only the title shows, and no touch moves a tool until a new game starts.
    /// </summary>
    public void ShowTitleScreen()
    {
        activePanel = ActivePanel.Title;
        uiManager.titlePanel.SetActive();
        uiManager.soundBtnTitle.SetActive();
        uiManager.doneButton.SetInactive();
        uiManager.restartButton.SetInactive();
        uiManager.menuInGameButton.SetInactive();
        uiManager.backButton.SetInactive();
        uiManager.bottomBtnsSpa.SetInactive();
        uiManager.hairSalonMainBtns.SetInactive();
        uiManager.hairColorsBtns.SetInactive();
        uiManager.accBtns.SetInactive();
        uiManager.dressBtns.SetInactive();
        uiManager.endGamePanel.SetInactive();
        uiManager.capturedScreen.SetInactive();

        gameManager.spaStarted = false;
        gameManager.hairSalonStarted = false;
    }

    public void StartGame()
    {
        activePanel = ActivePanel.Spa;
        uiManager.titlePanel.SetInactive();
        uiManager.endGamePanel.SetInactive();
        uiManager.capturedScreen.SetInactive();
        uiManager.doneButton.SetInactive();
        uiManager.backButton.SetInactive();
        uiManager.bottomBtnsSpa.SetActive();
        uiManager.menuInGameButton.SetActive();
        uiManager.soundBtnTitle.SetActive();

        gameManager.StartGame();
    }
}
