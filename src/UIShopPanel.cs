/*
 * Shop panel with remove-ads and restore buttons. SetShopPanel refreshes them: the restore button
 * is hidden on iOS, and the remove-ads button shows only while purchasesManager reports 0.
 */
using UnityEngine;

public class UIShopPanel : MonoBehaviour
{
    [SerializeField]
    private UIShopItem removeAdsButton;

    [SerializeField]
    private UIShopItem restoreButton;

	// Use this for initialization
	void Start ()
    {
		
	}

    public void SetActive()
    {
        gameObject.SetActive(true);
    }

    public void SetInactive()
    {
        gameObject.SetActive(false);
    }

    public void SetShopPanel()
    {
        // This only hides the button; on other platforms its current active state is left
        // unchanged.
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            restoreButton.SetInactive();
        }


        if(MainManager.instance.purchasesManager.GetPlayerPurchased() == 0)
        {
            removeAdsButton.SetActive();
        }
        else
        {
            removeAdsButton.SetInactive();
        }
    }

    public void SetRemoveAdsPrice(string price)
    {
        removeAdsButton.SetPrice(price);
    }
	
}
