using UnityEngine;

/// <summary>
/// The saved purchase state. No store is reached here, so nothing is bought.
/// </summary>
public class PurchasesManager : MonoBehaviour
{
    public int GetPlayerPurchased()
    {
        return MainManager.instance.saveManager.playerPurchased.GetValue();
    }
}
