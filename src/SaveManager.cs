/*
 * Holds the game's persisted integer settings as SavedInt objects. Init must run before they are
 * used, because the fields stay null until then and each constructor loads or seeds its
 * PlayerPrefs key.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    public SavedInt soundOn;
    public SavedInt notificationsAllowed;
    public SavedInt gameplayCount;
    public SavedInt notificationShown;
    public SavedInt playerPurchased;

    public void Init()
    {
        // The second argument is written only when the key is absent: sound starts on (1) and the
        // other settings start at 0.
        soundOn = new SavedInt("SoundOn", 1);
        notificationsAllowed = new SavedInt("NotificationsAllowed", 0);
        gameplayCount = new SavedInt("GameplayCount", 0);
        notificationShown = new SavedInt("NotificationShown", 0);
        playerPurchased = new SavedInt("PlayerPurchased", 0);
    }
}
