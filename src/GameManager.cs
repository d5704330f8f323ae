/*
 * Runs one play session of a hair spa and salon game, from the timed spa steps through the
 * dress-up panels to the end screen. StartGame resets every outfit, tool and flag and then begins
 * spa step 1. Each frame, Update sends input to the salon handler once hairSalonStarted is set,
 * and to the spa handler while spaStarted is set. The spa moves through ten numbered steps, each
 * started by a StartSpaStep method and checked by the matching CheckSpaStep method until a fade
 * flag on tipaSpa is set. The done and back buttons then move the dress-up stages in the order
 * Main, Color, Dress, Acc, and then to the end screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public TipaSpa tipaSpa;
    public TipaSalon tipaSalon;
    /// <summary>
    /// Shown whenever no entry of dresses is chosen; SelectDress and StartGame switch it against
    /// the dresses array.
    /// </summary>
    [SerializeField]
    GameObject defaultDress;
    /// <summary>
    /// Indexed directly by the value passed to SelectDress, so button indices must match this
    /// order. At most one entry is active at a time.
    /// </summary>
    [SerializeField]
    GameObject[] dresses;
    /// <summary>
    /// Treated as three pairs of slots, 0 with 3, 1 with 4 and 2 with 5. Choosing one slot hides
    /// both slots of its pair, so up to three accessories can show at once, one from each pair.
    /// </summary>
    [SerializeField]
    GameObject[] access;
    public HairColors hairColors;
    /// <summary>
    /// Index passed to SetColor on both strand lists when a strand is tapped in the Color stage.
    /// StartGame resets it to 0.
    /// </summary>
    int currentSelectedHairColor = 0;
    /// <summary>
    /// 0 until StartSpaStep1 runs, then 1 to 10. CheckSpaInput uses it to choose which CheckSpaStep
    /// method handles input, so any other value ignores spa input.
    /// </summary>
    int currentSpaStep = 0;

    /// <summary>
    /// Last dress chosen, or -1 while the default dress is shown.
    /// </summary>
    int currentDress = -1;
    bool hasDefaultDress = true;
    /// <summary>
    /// Only the most recent accessory is tracked here, so pressing it again hides its pair, while
    /// accessories from the other pairs stay on.
    /// </summary>
    int currentAcc = -1;
    bool hasDefaultAcc = true;

    //Spa tools
    public DragScript drierDrag;
    public DragScript showerDrag;
    public DragScript perieDrag;
    public DragScript shampooDrag;
    public DragScript conditionerDrag;
    public DragScript prosopDrag;
    /// <summary>
    /// The spa tool that the player is holding. It is set by SelectSpaTool and moved to the input
    /// position by every CheckSpaStep method, and StartDressUp releases it.
    /// </summary>
    DragScript currentDragScript;
    /// <summary>
    /// World position where a spa tool is placed the moment it is picked, before the first drag
    /// moves it.
    /// </summary>
    public Vector3 spaToolSelectPos;
    /// <summary>
    /// Blocks SelectSpaTool once a tool is held, and blocks spa input until one is. Each
    /// StartSpaStep method clears it, so one tool is picked for each step.
    /// </summary>
    bool spaToolSelected = false;

    //Alpha Speeds
    public float alphaDecreaseSpeed = 0.2f;
    public float alphaIncreaseSpeed = 0.2f;

    public GameObject sparkeTemplate;

    public GameObject endGameSparkles;

    //Panel Stages
    public enum DressUpStage
    {
        Main,
        Color,
        Acc,
        Dress
    }

    /// <summary>
    /// Empty makes CheckHairRaycastHit ignore strand hits. Placa, Ondulator, Grower and Foarfece
    /// are set by SelectSalonTool, and Color by ShowDressUpColor.
    /// </summary>
    public enum HairSalonTool
    {
        Empty,
        Foarfece,
        Ondulator,
        Grower,
        Placa,
        Color,
        Access,
        Dress
    }

    public enum HairSpaTool
    {
        Empty,
        Perie,
        Dush,
        Shampon,
        Prosop,
        Conditioner,
        Drier
    }

    /// <summary>
    /// Decides where DoDoneButton and DoBackButton go next. The forward order is Main, Color,
    /// Dress, Acc, which differs from the order in which the values are declared.
    /// </summary>
    public DressUpStage dressUpStage;
    /// <summary>
    /// Read by CheckHairRaycastHit and DoSuvitaAction to decide what a strand hit does.
    /// </summary>
    public HairSalonTool hairSalonTool;
    public HairSpaTool hairSpaTool;

    /// <summary>
    /// spaStarted is set by StartGame and cleared when step 10 ends or dress-up starts. spaDone is
    /// set only when step 10 ends. Either flag makes the done button open dress-up.
    /// </summary>
    public bool spaStarted = false;
    public bool spaDone = false;
    public bool hairSalonStarted = false;

    /// <summary>
    /// Set by CheckSpaInput each frame it runs. It is true when a touch begins or moves, and always
    /// true in the macOS editor.
    /// </summary>
    public bool inputMoving;
    public bool inputMovingDown;

    public void Init()
    {

    }

    public void StartGame()
    {

        // Hides every accessory and dress so that a restart shows only the default outfit, and
        // clears the tracking fields to match.
        for(int i = 0; i < access.Length; i++)
        {
            access[i].SetActive(false);
        }
        for (int i = 0; i < dresses.Length; i++)
        {
            dresses[i].SetActive(false);
        }
        hasDefaultAcc = true;
        hasDefaultDress = true;
        defaultDress.SetActive(true);
        currentAcc = -1;
        currentDress = -1;

        // Clearing currentSuvita and currentDragSalon keeps a strand or salon tool from the last
        // session from being used by a later hit or by ReleaseDrag.
        currentSelectedHairColor = 0;
        hairSalonTool = HairSalonTool.Empty;
        spaToolSelected = false;
        spaStarted = true;
        hairSalonStarted = false;
        spaDone = false;
        currentSpaStep = 0;
        currentSuvita = null;
        currentDragSalon = null;

        // tipaSalon is turned off and tipaSpa turned on, so the session opens on the spa
        // character.
        tipaSalon.SetInactive();
        tipaSalon.ResetToInitState();
        tipaSpa.SetActive();
        tipaSpa.ResetToInitState();
        endGameSparkles.SetActive(false);

        // gameplayCount is raised in StartDressUp, so the done button appears during the spa only
        // after an earlier session reached dress-up. Pressing it then skips the rest of the spa,
        // because spaStarted is already true.
        if(MainManager.instance.saveManager.gameplayCount.GetValue() > 0)
        {
            MainManager.instance.uiManager.doneButton.SetActive();
        }

        // Activates button 0 and the dirty hair, which sets currentSpaStep to 1.
        StartSpaStep1();
    }

    public void RestartGame()
    {
        // The ad roll comes first, before the in-game buttons are hidden and MainManager starts a
        // new game.
        GetEndGameAd();
        MainManager.instance.uiManager.restartButton.SetInactive();
        MainManager.instance.uiManager.menuInGameButton.SetInactive();
        MainManager.instance.StartGame();
    }

    public void GetMainMenu()
    {
        GetEndGameAd();
        MainManager.instance.ShowTitleScreen();
    }

    private void GetEndGameAd()
    {
        // Random.Range with integer bounds leaves out the upper bound, so this gives 0 or 1. An ad
        // is tried on about half of the restarts and returns to the menu.
        int monetizeValue = Random.Range(0, 2);

        if (monetizeValue == 0)
        {
            

            bool unityLoaded = false;
            bool admobLoaded = false;

            if (MainManager.instance.admobManager.IsInterstitialLoaded())
            {
                admobLoaded = true;
            }

            if (MainManager.instance.admobManager.IsUnityAdLoaded())
            {
                unityLoaded = true;
            }

            // When both ad kinds are loaded, the Unity ad is shown. When neither is loaded,
            // nothing is shown.
            if (unityLoaded)
            {
                MainManager.instance.admobManager.ShowUnityAd();
            }
            else if (admobLoaded)
            {
                MainManager.instance.admobManager.ShowInterstitial();
            }
        }
    }

    public void SelectHairColor(int value)
    {
        currentSelectedHairColor = value;
        MainManager.instance.uiManager.SetColorButtonActive(value);
    }

    public void SelectAccesory(int value)
    {
        
        // The first branch picks an accessory when the last one was cleared or none was ever
        // picked. Then it works like the last branch: hide the pair, show the slot and store it.
        if (hasDefaultAcc)
        {
            hasDefaultAcc = false;

            // Only indices 0 to 5 can be hidden by this loop, and only the two that share a pair
            // with value. For example, value 4 hides slots 1 and 4 and leaves 0, 2, 3 and 5 as
            // they were.
            for (int i = 0; i < access.Length; i++)
            {
                if (i == 0 || i == 3)
                {
                    if (value == 0 || value == 3)
                    {
                        access[i].SetActive(false);
                    }
                }
                if (i == 1 || i == 4)
                {
                    if (value == 1 || value == 4)
                    {
                        access[i].SetActive(false);
                    }
                }
                if (i == 2 || i == 5)
                {
                    if (value == 2 || value == 5)
                    {
                        access[i].SetActive(false);
                    }
                }

            }

            // Shows the chosen slot after its pair is cleared, so the other slot of the pair is
            // never left showing beside it.
            access[value].SetActive(true);
            access[value].GetComponent<SparkleSquare>().AddSparkles();
            currentAcc = value;
        }
        else
        {
            // Pressing the current accessory again works as a toggle. Its pair is hidden and
            // currentAcc goes back to -1. Trace: pick 1, then 3, then 3 again, and slot 1 still
            // shows while 0 and 3 are hidden.
            if (value == currentAcc)
            {
                hasDefaultAcc = true;
                for (int i = 0; i < access.Length; i++)
                {
                    if (i == 0 || i == 3)
                    {
                        if (value == 0 || value == 3)
                        {
                            access[i].SetActive(false);
                        }
                    }
                    if (i == 1 || i == 4)
                    {
                        if (value == 1 || value == 4)
                        {
                            access[i].SetActive(false);
                        }
                    }
                    if (i == 2 || i == 5)
                    {
                        if (value == 2 || value == 5)
                        {
                            access[i].SetActive(false);
                        }
                    }

                }
                currentAcc = -1;
            }
            else
            {
                // A different accessory replaces only the pair it belongs to. Accessories from
                // other pairs that are still showing are kept.
                hasDefaultAcc = false;

                for (int i = 0; i < access.Length; i++)
                {
                    if (i == 0 || i == 3)
                    {
                        if (value == 0 || value == 3)
                        {
                            access[i].SetActive(false);
                        }
                    }
                    if (i == 1 || i == 4)
                    {
                        if (value == 1 || value == 4)
                        {
                            access[i].SetActive(false);
                        }
                    }
                    if (i == 2 || i == 5)
                    {
                        if (value == 2 || value == 5)
                        {
                            access[i].SetActive(false);
                        }
                    }

                }

                access[value].SetActive(true);
                access[value].GetComponent<SparkleSquare>().AddSparkles();
                currentAcc = value;
            }
        }

        MainManager.instance.soundManager.PlayRandomWinSound();
    }

    public void SelectDress(int value)
    {
        // With the default dress on, the first pick hides it and shows the dress at value. Every
        // dress is hidden first, so only one can be active.
        if (hasDefaultDress)
        {
            hasDefaultDress = false;
            defaultDress.SetActive(false);
            
            for (int i = 0; i < dresses.Length; i++)
            {
                dresses[i].SetActive(false);
            }
            dresses[value].SetActive(true);
            dresses[value].GetComponent<SparkleSquare>().AddSparkles();

            currentDress = value;
        }
        else
        {
            // Pressing the dress that is already worn brings back the default dress. Any other
            // value swaps dresses and keeps the default hidden.
            if (value == currentDress)
            {
                hasDefaultDress = true;
                defaultDress.SetActive(true);
                for (int i = 0; i < dresses.Length; i++)
                {
                    dresses[i].SetActive(false);
                }

                currentDress = -1;
            }
            else
            {
                hasDefaultDress = false;

                for (int i = 0; i < dresses.Length; i++)
                {
                    dresses[i].SetActive(false);
                }

                dresses[value].SetActive(true);
                dresses[value].GetComponent<SparkleSquare>().AddSparkles();

                currentDress = value;
            }
        }

        MainManager.instance.soundManager.PlayRandomWinSound();
    }

    public DragScript foarfeceDrag;
    public DragScript ondulatorDrag;
    public DragScript placaDrag;
    public DragScript growerDrag;
    DragScript currentDragSalon;

    public void SelectSalonTool(int value)
    {
        // Every salon button shows its icon again before the chosen one is hidden, so only the
        // active tool's button lacks its icon.
        for(int i = 0; i < MainManager.instance.uiManager.hairSalonButtons.Length; i++)
        {
            MainManager.instance.uiManager.hairSalonButtons[i].gameObject.GetComponent<UIItem>().ShowIcon();
        }

        // The old tool is released before currentDragSalon is replaced, so it is not left in the
        // drag.
        if (currentDragSalon != null)
        {
            currentDragSalon.ReleaseDrag();
        }

        // Button values map to tools as 0 Placa, 1 Ondulator, 2 Grower, 3 Foarfece. Any other
        // value changes neither the tool nor currentDragSalon, so the tool just released is only
        // moved back to its parking position below.
        switch (value)
        {
            case 0:
                hairSalonTool = HairSalonTool.Placa;
                MainManager.instance.uiManager.hairSalonButtons[0].gameObject.GetComponent<UIItem>().HideIcon();
                currentDragSalon = placaDrag;
                break;
            case 1:
                hairSalonTool = HairSalonTool.Ondulator;
                MainManager.instance.uiManager.hairSalonButtons[1].gameObject.GetComponent<UIItem>().HideIcon();
                currentDragSalon = ondulatorDrag;
                break;
            case 2:
                hairSalonTool = HairSalonTool.Grower;
                MainManager.instance.uiManager.hairSalonButtons[2].gameObject.GetComponent<UIItem>().HideIcon();
                currentDragSalon = growerDrag;
                break;
            case 3:
                hairSalonTool = HairSalonTool.Foarfece;
                MainManager.instance.uiManager.hairSalonButtons[3].gameObject.GetComponent<UIItem>().HideIcon();
                currentDragSalon = foarfeceDrag;
                break;
        }

        // Parks the chosen tool at world point (0, -2) until a strand hit moves it onto the
        // strand. ResetCurrentToolAnim uses the same point.
        if(currentDragSalon != null)
        { currentDragSalon.SetPosition(new Vector2(0.0f, -2.0f)); }
    }

    void Update()
    {
        CheckBackButtonInput();
        // Salon input is checked before spa input, so once dress-up has started the spa steps get
        // no input, even if spaStarted were still set.
        if (hairSalonStarted)
        {
            CheckHairSalonInput();
        }
        else if (spaStarted)
        {
            CheckSpaInput();
        }
    }

    void CheckBackButtonInput()
    {
        // Fires on the frame Escape is pressed or P is released. The Spa and main dress-up panels
        // go to the title screen through GetMainMenu, which may show an ad. Sub-panels step back
        // one stage.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyUp(KeyCode.P))
        {
            switch (MainManager.instance.activePanel)
            {
                case MainManager.ActivePanel.Spa:
                    GetMainMenu();
                    break;
                case MainManager.ActivePanel.DressUp:
                    GetMainMenu();
                    break;
                case MainManager.ActivePanel.DressUpColor:
                    DoBackButton();
                    break;
                case MainManager.ActivePanel.DressUpAcc:
                    DoBackButton();
                    break;
                case MainManager.ActivePanel.DressUpDress:
                    DoBackButton();
                    break;
            }
        }
    }

    public void DoDoneButton()
    {
        // While the spa runs or has just finished, done opens dress-up whatever dressUpStage
        // holds.
        if(spaStarted || spaDone)
        {
            StartDressUp();
        }
        else
        {
            // Acc is the last stage, so done there opens the end screen instead of another panel.
            switch(dressUpStage)
            {
                case DressUpStage.Main:
                    MainManager.instance.uiManager.HideHairSalonMainButtons();
                    ShowDressUpColor();
                    break;
                case DressUpStage.Color:
                    ShowDressUpDress();
                    break;
                case DressUpStage.Acc:
                    ShowEndGame();
                    break;
                case DressUpStage.Dress:
                    ShowDressUpAcc();
                    break;
            }
        }
    }

    public void DoBackButton()
    {
        // Back moves Color to Main, Dress to Color and Acc to Dress, hiding the current panel's
        // buttons first. Main has no case, so back does nothing there.
        switch (dressUpStage)
        {
            case DressUpStage.Color:
                MainManager.instance.uiManager.hairColorsBtns.SetInactive();
                ShowDressUpMain();
                break;
            case DressUpStage.Acc:
                MainManager.instance.uiManager.accBtns.SetInactive();
                ShowDressUpDress();
                break;
            case DressUpStage.Dress:
                MainManager.instance.uiManager.dressBtns.SetInactive();
                ShowDressUpColor();
                break;
        }
    }

    private void StartDressUp()
    {
        // The shower sound can still be playing when done skips the spa during a shower step, so
        // it is stopped here.
        MainManager.instance.soundManager.dushSound.StopSound();
        tipaSalon.hairManager.ActivateHints();
        // This count is what StartGame checks before showing the done button during the spa.
        MainManager.instance.saveManager.gameplayCount.AddToValue(1);

        spaStarted = false;
        spaDone = false;
        hairSalonStarted = true;

        // Releases any spa tool still held when the spa is skipped part way through.
        if (currentDragScript != null)
        {
            currentDragScript.ReleaseDrag();
        }

        MainManager.instance.uiManager.bottomBtnsSpa.SetInactive();

        tipaSpa.SetInactive();
        tipaSalon.SetActive();

        // All four salon tools start ready. A flag turns false when its tool starts an action, and
        // while it is false CheckHairRaycastHit ignores that tool.
        foarfeceAnimEnded = true;
        growerAnimEnded = true;
        ondulatorAnimEnded = true;
        placaAnimEnded = true;

        ShowDressUpMain();
    }

    private void ShowDressUpMain()
    {
        MainManager.instance.activePanel = MainManager.ActivePanel.DressUp;
        // Main is the first stage, so it has no back button. The back key on this panel goes to
        // the main menu instead.
        MainManager.instance.uiManager.backButton.SetInactive();
        MainManager.instance.uiManager.ShowHairSalonMainButtons();
        dressUpStage = DressUpStage.Main;
        hairSalonTool = HairSalonTool.Empty;
    }

    private void ShowDressUpColor()
    {
        // Entering Color releases the salon tools and shows every salon button icon again, so no
        // tool stays held while painting.
        tipaSalon.hairManager.ActivateHints();
        MainManager.instance.activePanel = MainManager.ActivePanel.DressUpColor;
        MainManager.instance.uiManager.backButton.SetActive();
        dressUpStage = DressUpStage.Color;
        MainManager.instance.uiManager.ShowHairColorBtns();
        hairSalonTool = HairSalonTool.Color;
        MainManager.instance.uiManager.dressBtns.SetInactive();
        foarfeceDrag.ReleaseDrag();
        placaDrag.ReleaseDrag();
        ondulatorDrag.ReleaseDrag();
        foarfeceDrag.ReleaseDrag();

        if (currentDragSalon != null)
        {
            currentDragSalon.ReleaseDrag();
        }
        // This restores the icon hidden by SelectSalonTool, because no salon tool is active while
        // painting.
        for (int i = 0; i < MainManager.instance.uiManager.hairSalonButtons.Length; i++)
        {
            MainManager.instance.uiManager.hairSalonButtons[i].GetComponent<UIItem>().ShowIcon();
        }
    }

    private void ShowDressUpAcc()
    {
        // Hints are turned off for the accessory stage and turned on again when the Color stage
        // opens.
        tipaSalon.hairManager.DeactivateHints();
        MainManager.instance.activePanel = MainManager.ActivePanel.DressUpAcc;
        dressUpStage = DressUpStage.Acc;
        MainManager.instance.uiManager.dressBtns.SetInactive();
        MainManager.instance.uiManager.ShowAccBtns();
        hairSalonTool = HairSalonTool.Empty;
    }

    private void ShowDressUpDress()
    {
        // Reached from Color going forward or from Acc going back. Both sets of neighbouring
        // buttons are hidden, so either route leaves only the dress buttons.
        MainManager.instance.activePanel = MainManager.ActivePanel.DressUpDress;
        dressUpStage = DressUpStage.Dress;
        MainManager.instance.uiManager.hairColorsBtns.SetInactive();
        MainManager.instance.uiManager.accBtns.SetInactive();
        MainManager.instance.uiManager.ShowDressBtns();
        hairSalonTool = HairSalonTool.Empty;
    }

    private void ShowEndGame()
    {
        MainManager.instance.soundManager.PlayRandomWinSound();
        // activePanel goes back to DressUp, so the back key on the end screen goes to the main
        // menu.
        MainManager.instance.activePanel = MainManager.ActivePanel.DressUp;
        MainManager.instance.uiManager.accBtns.SetInactive();
        MainManager.instance.uiManager.dressBtns.SetInactive();
        MainManager.instance.uiManager.doneButton.SetInactive();
        MainManager.instance.uiManager.backButton.SetInactive();
        MainManager.instance.uiManager.soundBtnTitle.SetInactive();
        MainManager.instance.uiManager.menuInGameButton.SetInactive();
        MainManager.instance.uiManager.ShowEndScreen();
        endGameSparkles.SetActive(true);
    }

    

    void CheckHairSalonInput()
    {
        // Only the macOS editor uses the mouse, and then only on the frame the button goes down.
        // Every other platform reads the first touch.
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector2 mousePos = Input.mousePosition;
                // A zero direction makes this a point test. It hits the collider under the screen
                // point after converting it to world space, with z dropped.
                RaycastHit2D hitInfo = Physics2D.Raycast(new Vector2(Camera.main.ScreenToWorldPoint(mousePos).x, Camera.main.ScreenToWorldPoint(mousePos).y), Vector2.zero);
                if (hitInfo)
                {
                    CheckHairRaycastHit(hitInfo);
                }
            }
        }
        else
        {
            // With a tool, any touch phase, including a held finger, casts a ray every frame, and
            // the tools are held back by their anim flags. Color paints only where a touch begins,
            // as a mouse click does in the editor.
            if (Input.touchCount > 0 && (hairSalonTool != HairSalonTool.Color || Input.GetTouch(0).phase == TouchPhase.Began))
            {
                Vector2 touchPos = Input.GetTouch(0).position;

                RaycastHit2D hitInfo = Physics2D.Raycast(new Vector2(Camera.main.ScreenToWorldPoint(touchPos).x, Camera.main.ScreenToWorldPoint(touchPos).y), Vector2.zero);
                if (hitInfo)
                {
                    CheckHairRaycastHit(hitInfo);
                }
            }
        }
    }

    /// <summary>
    /// Moves the current salon tool back to its parking point at (0, -2) and leaves the anim flags
    /// alone.
    /// </summary>
    public void ResetCurrentToolAnim()
    {
        if(currentDragSalon != null)
        {
            currentDragSalon.SetPosition(new Vector2(0.0f, -2.0f));
        }
    }

    /// <summary>
    /// The ready flags for the four salon tools. Each is set to false when its tool starts on a
    /// strand. This class sets them back to true only in StartDressUp.
    /// </summary>
    public bool foarfeceAnimEnded = true;
    public bool placaAnimEnded = true;
    public bool growerAnimEnded = true;
    public bool ondulatorAnimEnded = true;

    /// <summary>
    /// The strand hit most recently, which CheckHairRaycastHit reads from the parent of the hit
    /// collider. DoToolAction captures it before its wait.
    /// </summary>
    SuvitaColor currentSuvita;

    public void DoSuvitaAction()
    {
        // Nothing happens if no strand has been hit. Empty and Color also do nothing here, because
        // Color is applied at once in CheckHairRaycastHit.
        if (currentSuvita != null)
        {
            switch (hairSalonTool)
            {
                case HairSalonTool.Foarfece:
                    // Foarfece and Grower skip the strand with id 0. They change length on the
                    // same index of both strand lists, suviteCrete and suviteDrepte, so the two
                    // lists must stay in step.
                    if(currentSuvita.id != 0)
                    {
                        tipaSalon.hairManager.suviteCrete[currentSuvita.id].CutHair();
                        tipaSalon.hairManager.suviteDrepte[currentSuvita.id].CutHair();
                        currentSuvita.GetComponent<SparkleSquare>().AddSparkles();
                        MainManager.instance.soundManager.PlayRandomWinSound();
                    }
                    break;
                case HairSalonTool.Grower:
                    if(currentSuvita.id != 0)
                    {
                        tipaSalon.hairManager.suviteCrete[currentSuvita.id].GrowHair();
                        tipaSalon.hairManager.suviteDrepte[currentSuvita.id].GrowHair();
                        currentSuvita.GetComponent<SparkleSquare>().AddSparkles();
                        MainManager.instance.soundManager.PlayRandomWinSound();
                    }
                    break;
                // Placa and Ondulator swap which of the two versions of the strand is shown. Placa
                // shows the suviteDrepte one and Ondulator shows the suviteCrete one.
                case HairSalonTool.Placa:
                    tipaSalon.hairManager.suviteDrepte[currentSuvita.id].SetActive();
                    tipaSalon.hairManager.suviteCrete[currentSuvita.id].SetInactive();
                    currentSuvita.GetComponent<SparkleSquare>().AddSparkles();
                    MainManager.instance.soundManager.PlayRandomWinSound();
                    break;
                case HairSalonTool.Ondulator:
                    tipaSalon.hairManager.suviteDrepte[currentSuvita.id].SetInactive();
                    tipaSalon.hairManager.suviteCrete[currentSuvita.id].SetActive();
                    currentSuvita.GetComponent<SparkleSquare>().AddSparkles();
                    MainManager.instance.soundManager.PlayRandomWinSound();
                    break;
            }
        }
    }

    /// <summary>
    /// The 0.5 s wait lets the tool animation start before the strand changes. The strand touched
    /// when the tool started is kept, so a later touch on another strand doesn't take the action.
    /// </summary>
    IEnumerator DoToolAction()
    {
        SuvitaColor suvita = currentSuvita;
        yield return new WaitForSeconds(0.5f);
        currentSuvita = suvita;
        DoSuvitaAction();
    }

    void CheckHairRaycastHit(RaycastHit2D hitInfo)
    {
        // Only colliders tagged "suvita" count. The SuvitaColor is read from the collider's
        // parent, so the collider must sit on a child of the strand object.
        if (hitInfo.collider.gameObject.tag == "suvita")
        {
            Transform transf = hitInfo.collider.transform.parent;
            currentSuvita = transf.GetComponent<SuvitaColor>();

            // The tool snaps to the strand's toolPos transform instead of to the touch point.
            Vector2 toolPos = new Vector2(currentSuvita.toolPos.position.x, currentSuvita.toolPos.position.y);

            switch (hairSalonTool)
            {
                case HairSalonTool.Empty:
                    break;
                case HairSalonTool.Foarfece:
                    // Each tool does the same thing: play its sound, move the tool to the strand,
                    // start its animation, clear its ready flag, and start the delayed action.
                    // When the flag is false, or no tool has been picked, the hit is ignored.
                    if (foarfeceAnimEnded && currentDragSalon != null)
                    {
                        MainManager.instance.soundManager.foarfeceSound.PlaySound();
                        currentDragSalon.SetPosition(toolPos);
                        currentDragSalon.PlayAnimation();
                        foarfeceAnimEnded = false;
                        StartCoroutine(DoToolAction());
                    }
                    break;
                case HairSalonTool.Grower:
                    if (growerAnimEnded && currentDragSalon != null)
                    {
                        MainManager.instance.soundManager.growerSound.PlaySound();
                        currentDragSalon.SetPosition(toolPos);
                        currentDragSalon.PlayAnimation();
                        growerAnimEnded = false;
                        StartCoroutine(DoToolAction());
                    }
                    break;
                case HairSalonTool.Ondulator:
                    if (ondulatorAnimEnded && currentDragSalon != null)
                    {
                        MainManager.instance.soundManager.ondulatorSound.PlaySound();
                        currentDragSalon.SetPosition(toolPos);
                        currentDragSalon.PlayAnimation();
                        ondulatorAnimEnded = false;
                        StartCoroutine(DoToolAction());
                    }
                    break;
                case HairSalonTool.Placa:
                    if (placaAnimEnded && currentDragSalon != null)
                    {
                        MainManager.instance.soundManager.placaSound.PlaySound();
                        currentDragSalon.SetPosition(toolPos);
                        currentDragSalon.PlayAnimation();
                        placaAnimEnded = false;
                        StartCoroutine(DoToolAction());
                    }
                    break;
                case HairSalonTool.Color:
                    // Colour is applied to both strand versions at once with no delay. It is
                    // skipped while HairColorBtnsHasAction reports true.
                    if (currentSuvita != null && !MainManager.instance.uiManager.HairColorBtnsHasAction())
                    {
                        currentSuvita.GetComponent<SparkleSquare>().AddSparkles();
                        tipaSalon.hairManager.suviteCrete[currentSuvita.id].SetColor(currentSelectedHairColor);
                        tipaSalon.hairManager.suviteDrepte[currentSuvita.id].SetColor(currentSelectedHairColor);
                        MainManager.instance.soundManager.PlayRandomWinSound();                    
                    }
                    break;
            }

        }
    }

    public void SelectSpaTool(int value)
    {
        // A press is ignored while a tool is held. Values 0 to 5 map to Perie, Dush, Shampon,
        // Prosop, Conditioner and Drier, and any other value leaves nothing selected.
        if(!spaToolSelected)
        { 
            switch(value)
            {
                case 0:
                    hairSpaTool = HairSpaTool.Perie;
                    MainManager.instance.uiManager.spaButtons.SelectItem(0);
                    // Only Perie shows the dirty-hair hint when picked, and only Dush starts its
                    // sound here. The steps that use Dush stop that sound when they finish.
                    perieDrag.transform.position = spaToolSelectPos;
                    tipaSpa.defaultHairBad.ShowHint();
                    currentDragScript = perieDrag;
                    spaToolSelected = true;
                    break;
                case 1:
                    hairSpaTool = HairSpaTool.Dush;
                    MainManager.instance.soundManager.dushSound.PlaySound();
                    MainManager.instance.uiManager.spaButtons.SelectItem(1);
                    showerDrag.transform.position = spaToolSelectPos;
                    currentDragScript = showerDrag;
                    spaToolSelected = true;
                    break;
                case 2:
                    hairSpaTool = HairSpaTool.Shampon;
                    MainManager.instance.uiManager.spaButtons.SelectItem(2);
                    shampooDrag.transform.position = spaToolSelectPos;
                    currentDragScript = shampooDrag;
                    spaToolSelected = true;
                    break;
                case 3:
                    hairSpaTool = HairSpaTool.Prosop;
                    MainManager.instance.uiManager.spaButtons.SelectItem(3);
                    prosopDrag.transform.position = spaToolSelectPos;
                    currentDragScript = prosopDrag;
                    spaToolSelected = true;
                    break;
                case 4:
                    hairSpaTool = HairSpaTool.Conditioner;
                    MainManager.instance.uiManager.spaButtons.SelectItem(4);
                    conditionerDrag.transform.position = spaToolSelectPos;
                    currentDragScript = conditionerDrag;
                    spaToolSelected = true;
                    break;
                case 5:
                    hairSpaTool = HairSpaTool.Drier;
                    MainManager.instance.uiManager.spaButtons.SelectItem(5);
                    drierDrag.transform.position = spaToolSelectPos;
                    currentDragScript = drierDrag;
                    spaToolSelected = true;
                    break;
            }
        }
    }

    void StartSpaStep1()
    {
        // Each StartSpaStep activates the button of the tool its step expects, shows or resets any
        // hair layer it will fade, clears spaToolSelected and sets currentSpaStep. The step checks
        // only read currentDragScript.hasTrigger and do not check which tool was picked.
        MainManager.instance.uiManager.spaButtons.ActivateButton(0);
        tipaSpa.defaultHair.SetActive();
        tipaSpa.defaultHairBad.SetActive();
        spaToolSelected = false;

        currentSpaStep = 1;
    }

    /// <summary>
    /// Wet hair and water start at minimum alpha, so step 2 can fade them in from nothing.
    /// </summary>
    void StartSpaStep2()
    {
        MainManager.instance.uiManager.spaButtons.ActivateButton(1);
        tipaSpa.defaultHairWet.SetActive();
        tipaSpa.defaultHairWet.SetToMinAlpha();

        tipaSpa.hairWater.SetActive();
        tipaSpa.hairWater.SetToMinAlpha();
        spaToolSelected = false;


        currentSpaStep = 2;
    }

    /// <summary>
    /// The foam layer starts hidden, and step 3 fills it in with the Shampon button.
    /// </summary>
    void StartSpaStep3()
    {
        MainManager.instance.uiManager.spaButtons.ActivateButton(2);
        tipaSpa.hairSpuma.SetActive();
        tipaSpa.hairSpuma.SetToMinAlpha();
        spaToolSelected = false;

        currentSpaStep = 3;
    }

    /// <summary>
    /// Buttons are reused: step 4 uses button 1 again to rinse the foam, step 5 uses button 3 to
    /// dry the water, and steps 7 and 8 repeat that pattern after the conditioner.
    /// </summary>
    void StartSpaStep4()
    {
        MainManager.instance.uiManager.spaButtons.ActivateButton(1);
        spaToolSelected = false;

        currentSpaStep = 4;
    }

    void StartSpaStep5()
    {
        MainManager.instance.uiManager.spaButtons.ActivateButton(3);
        spaToolSelected = false;

        currentSpaStep = 5;
    }

    /// <summary>
    /// The conditioner layer starts at minimum alpha and is filled in during step 6 and rinsed out
    /// in step 7.
    /// </summary>
    void StartSpaStep6()
    {
        MainManager.instance.uiManager.spaButtons.ActivateButton(4);
        tipaSpa.hairConditioner.SetActive();
        tipaSpa.hairConditioner.SetToMinAlpha();
        spaToolSelected = false;

        currentSpaStep = 6;
    }

    void StartSpaStep7()
    {
        MainManager.instance.uiManager.spaButtons.ActivateButton(1);
        spaToolSelected = false;

        currentSpaStep = 7;
    }

    void StartSpaStep8()
    {
        MainManager.instance.uiManager.spaButtons.ActivateButton(3);
        spaToolSelected = false;

        currentSpaStep = 8;
    }
    /// <summary>
    /// Button 0 comes back for step 9, which waits on tipaSpa.calti, switched on when step 3 ends.
    /// </summary>
    void StartSpaStep9()
    {
        Debug.Log("Start Step 9");
        MainManager.instance.uiManager.spaButtons.ActivateButton(0);
        spaToolSelected = false;

        currentSpaStep = 9;
    }

    void StartSpaStep10()
    {
        Debug.Log("Start Step 10");
        MainManager.instance.uiManager.spaButtons.ActivateButton(5);
        // defaultHairWet.fadeOutDone is cleared here, so step 10's fade-out check starts again and
        // is not ended at once by a value left from before.
        tipaSpa.defaultHairWet.fadeOutDone = false;
        tipaSpa.hairEnd.SetActive();
        tipaSpa.hairEnd.SetToMinAlpha();
        spaToolSelected = false;

        currentSpaStep = 10;
    }

    void CheckSpaInput()
    {
        // Spa input counts only on frames that are active. In the macOS editor every frame is
        // active and the mouse position is used whether or not a button is down.
        bool inputActive = false;

        Vector2 inputPos = Vector2.zero;

        if(Application.platform == RuntimePlatform.OSXEditor)
        {
            inputPos = Input.mousePosition;
            inputActive = true;
            inputMoving = true;
        }
        else if(Input.touchCount > 0)
        {
            // On touch devices only the Began and Moved phases count. A finger held still, or a
            // lifted finger, neither moves the tool nor changes any fade, so progress needs
            // movement.
            Touch touchInput = Input.GetTouch(0);
            inputPos = touchInput.position;

            if (touchInput.phase == TouchPhase.Began)
            {
                inputActive = true;
                inputMoving = true;
            }
            else if (touchInput.phase == TouchPhase.Moved)
            {
                inputActive = true;
                inputMoving = true;
            }
            else if (touchInput.phase == TouchPhase.Ended || touchInput.phase == TouchPhase.Stationary || touchInput.phase == TouchPhase.Canceled)
            {
                inputMoving = false;
            }
        }
        else
        {
            inputActive = false;
            inputMoving = false;
        }

        // With no touch, inputPos stays at zero and is still converted, but it is ignored because
        // inputActive is false.
        Vector2 mousePos = new Vector2(Camera.main.ScreenToWorldPoint(inputPos).x, Camera.main.ScreenToWorldPoint(inputPos).y);

        // Nothing runs until a tool is picked. A step's completion branch runs on the next active
        // frame after its fade flag is set, not on the frame the fade ends.
        if(inputActive && spaToolSelected)
        {
            switch (currentSpaStep)
            {
                case 1:
                    CheckSpaStep1(mousePos);
                    break;
                case 2:
                    CheckSpaStep2(mousePos);
                    break;
                case 3:
                    CheckSpaStep3(mousePos);
                    break;
                case 4:
                    CheckSpaStep4(mousePos);
                    break;
                case 5:
                    CheckSpaStep5(mousePos);
                    break;
                case 6:
                    CheckSpaStep6(mousePos);
                    break;
                case 7:
                    CheckSpaStep7(mousePos);
                    break;
                case 8:
                    CheckSpaStep8(mousePos);
                    break;
                case 9:
                    CheckSpaStep9(mousePos);
                    break;
                case 10:
                    CheckSpaStep10(mousePos);
                    break;
            }
        }
    }

    /// <summary>
    /// Each check follows one pattern. While its fade flag is unset, the tool follows the input and
    /// fades its layers only while hasTrigger is true, otherwise showing a hint. Once the flag is
    /// set, it hides the hint, sets alphas to their final values, releases the tool and starts the
    /// next step.
    /// </summary>
    private void CheckSpaStep1(Vector2 mousePos)
    {
        if(!tipaSpa.defaultHairBad.fadeOutDone)
        {
            currentDragScript.SetPosition(mousePos);
            if (currentDragScript.hasTrigger) //reda perie = hasTrigger true
            {
                tipaSpa.defaultHairBad.DecreaseAlpha();
                tipaSpa.defaultHairBad.HideHint();
            }
            else
            {
                tipaSpa.defaultHairBad.ShowHint();
            }
        }
        else
        {
            tipaSpa.defaultHairBad.HideHint();
            currentDragScript.ReleaseDrag();
            tipaSpa.defaultHairBad.AddSparkles();
            tipaSpa.defaultHairBad.SetInactive();
            StartSpaStep2();
            MainManager.instance.soundManager.PlayRandomWinSound();
        }
    }

    private void CheckSpaStep2(Vector2 mousePos)
    {
        if(!tipaSpa.defaultHairWet.fadeInDone)
        {
            currentDragScript.SetPosition(mousePos);
            if(currentDragScript.hasTrigger) //dush = hasTrigger true
            {
                tipaSpa.defaultHairWet.IncreaseAlpha();
                tipaSpa.hairWater.IncreaseAlpha();
                tipaSpa.defaultHair.DecreaseAlpha();
                tipaSpa.defaultHairWet.HideHint();
            }
            else
            {
                tipaSpa.defaultHairWet.ShowHint();
            }
        }
        else
        {
            // The shower sound started in SelectSpaTool is stopped when a shower step ends. Steps
            // 4, 5 and 7 stop it again.
            MainManager.instance.soundManager.dushSound.StopSound();
            tipaSpa.defaultHairWet.HideHint();
            tipaSpa.defaultHairWet.SetToMaxAlpha();
            tipaSpa.hairWater.SetToMaxAlpha();
            tipaSpa.defaultHair.SetToMinAlpha();
            tipaSpa.defaultHair.SetInactive();
            tipaSpa.defaultHairWet.AddSparkles();
            currentDragScript.ReleaseDrag();
            StartSpaStep3();
            MainManager.instance.soundManager.PlayRandomWinSound();
        }
    }

    private void CheckSpaStep3(Vector2 mousePos)
    {
        if(!tipaSpa.hairSpuma.fadeInDone)
        {
            currentDragScript.SetPosition(mousePos);
            if (currentDragScript.hasTrigger) //Shampon = hasTrigger true
            {
                tipaSpa.hairSpuma.IncreaseAlpha();
                tipaSpa.hairSpuma.HideHint();
            }
            else
            {
                tipaSpa.hairSpuma.ShowHint();
            }
        }
        else
        {
            tipaSpa.hairSpuma.HideHint();
            tipaSpa.hairSpuma.SetToMaxAlpha();
            // Turning on calti here is what gives step 9 something to work on through CaltiDone.
            tipaSpa.calti.SetActive();
            currentDragScript.ReleaseDrag();
            tipaSpa.defaultHairWet.AddSparkles();
            StartSpaStep4();
            MainManager.instance.soundManager.PlayRandomWinSound();
        }
    }

    private void CheckSpaStep4(Vector2 mousePos)
    {
        if(!tipaSpa.hairSpuma.fadeOutDone)
        {
            currentDragScript.SetPosition(mousePos);
            if (currentDragScript.hasTrigger) //Dush = hasTrigger true
            {
                tipaSpa.hairSpuma.DecreaseAlpha();
                tipaSpa.hairSpuma.HideHint();
            }
            else
            {
                tipaSpa.hairSpuma.ShowHint();
            }
        }
        else
        {
            MainManager.instance.soundManager.dushSound.StopSound();
            tipaSpa.hairSpuma.HideHint();
            tipaSpa.hairSpuma.SetToMinAlpha();
            currentDragScript.ReleaseDrag();
            tipaSpa.defaultHairWet.AddSparkles();
            StartSpaStep5();
            MainManager.instance.soundManager.PlayRandomWinSound();
        }
    }

    private void CheckSpaStep5(Vector2 mousePos)
    {
        if(!tipaSpa.hairWater.fadeOutDone)
        {
            currentDragScript.SetPosition(mousePos);
            if (currentDragScript.hasTrigger) //Prosop = hasTrigger true
            {
                tipaSpa.hairWater.DecreaseAlpha();
                tipaSpa.hairWater.HideHint();
            }
            else
            {
                tipaSpa.hairWater.ShowHint();
            }
        }
        else
        {
            MainManager.instance.soundManager.dushSound.StopSound();
            tipaSpa.defaultHairWet.AddSparkles();
            tipaSpa.hairWater.HideHint();
            tipaSpa.hairWater.SetToMinAlpha();
            currentDragScript.ReleaseDrag();            
            StartSpaStep6();
            MainManager.instance.soundManager.PlayRandomWinSound();
        }
    }

    private void CheckSpaStep6(Vector2 mousePos)
    {
        if(!tipaSpa.hairConditioner.fadeInDone)
        {
            currentDragScript.SetPosition(mousePos);
            if (currentDragScript.hasTrigger) //Conditioner = hasTrigger true
            {
                tipaSpa.defaultHairWet.HideHint();
                tipaSpa.hairConditioner.IncreaseAlpha();
            }
            else
            {
                tipaSpa.defaultHairWet.ShowHint();
            }
        }
        else
        {
            tipaSpa.defaultHairWet.AddSparkles();
            tipaSpa.defaultHairWet.HideHint();
            currentDragScript.ReleaseDrag();
            tipaSpa.hairConditioner.SetToMaxAlpha();            
            StartSpaStep7();
            MainManager.instance.soundManager.PlayRandomWinSound();
        }
    }

    private void CheckSpaStep7(Vector2 mousePos)
    {
        if(!tipaSpa.hairConditioner.fadeOutDone)
        {
            currentDragScript.SetPosition(mousePos);
            if (currentDragScript.hasTrigger) //dush = hasTrigger true
            {
                tipaSpa.defaultHairWet.HideHint();
                tipaSpa.hairConditioner.DecreaseAlpha();
                tipaSpa.hairWater.IncreaseAlpha();
            }
            else
            {
                tipaSpa.defaultHairWet.ShowHint();
            }
        }
        else
        {
            MainManager.instance.soundManager.dushSound.StopSound();
            tipaSpa.defaultHairWet.AddSparkles();
            tipaSpa.defaultHairWet.HideHint();
            tipaSpa.hairConditioner.SetToMinAlpha();
            tipaSpa.hairWater.SetToMaxAlpha();
            // Step 5 already faded hairWater out and set this flag. Clearing it lets step 8 fade
            // the water out again instead of ending at once.
            tipaSpa.hairWater.fadeOutDone = false;
            currentDragScript.ReleaseDrag();
            StartSpaStep8();
            MainManager.instance.soundManager.PlayRandomWinSound();
        }
    }

    private void CheckSpaStep8(Vector2 mousePos)
    {
        if(!tipaSpa.hairWater.fadeOutDone)
        {
            currentDragScript.SetPosition(mousePos);
            if (currentDragScript.hasTrigger) //Prosop = hasTrigger true
            {
                tipaSpa.hairWater.DecreaseAlpha();
                tipaSpa.hairWater.HideHint();
            }
            else
            {
                tipaSpa.hairWater.ShowHint();
            }
        }
        else
        {
            tipaSpa.defaultHairWet.AddSparkles();
            tipaSpa.hairWater.HideHint();
            tipaSpa.hairWater.SetToMinAlpha();
            currentDragScript.ReleaseDrag();
            StartSpaStep9();
            MainManager.instance.soundManager.PlayRandomWinSound();
        }
    }

    private void CheckSpaStep9(Vector2 mousePos)
    {
        // Step 9 does not fade anything itself while hasTrigger is true. It only moves the brush
        // and waits for calti to report done.
        if(!tipaSpa.calti.CaltiDone())
        {
            currentDragScript.SetPosition(mousePos);
            if (currentDragScript.hasTrigger) //reda perie = hasTrigger true
            { }
            else
            {
                tipaSpa.calti.ShowHint();
            }
        }
        else
        {
            tipaSpa.defaultHairWet.AddSparkles();
            currentDragScript.ReleaseDrag();
            StartSpaStep10();
            MainManager.instance.soundManager.PlayRandomWinSound();
        }
    }

    private void CheckSpaStep10(Vector2 mousePos)
    {
        if (!tipaSpa.defaultHairWet.fadeOutDone)
        {
            currentDragScript.SetPosition(mousePos);
            if (currentDragScript.hasTrigger) //drier = hasTrigger true
            {
                tipaSpa.defaultHairWet.HideHint();
                tipaSpa.defaultHairWet.DecreaseAlpha();
                tipaSpa.hairEnd.IncreaseAlpha();
            }
            else
            {
                tipaSpa.defaultHairWet.ShowHint();
            }
        }
        else
        {
            MainManager.instance.soundManager.drierSound.StopSound();
            tipaSpa.defaultHairWet.HideHint();
            tipaSpa.hairEnd.AddSparkles();
            currentDragScript.ReleaseDrag();
            MainManager.instance.uiManager.bottomBtnsSpa.SetInactive();
            // Ending step 10 hides the spa buttons and shows done, and sets spaDone instead of
            // spaStarted. Update then stops sending spa input, and the next done press opens
            // dress-up.
            MainManager.instance.uiManager.doneButton.SetActive();
            spaStarted = false;
            spaDone = true;
            MainManager.instance.soundManager.PlayRandomWinSound();
        }
    }



}
