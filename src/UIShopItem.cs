/*
 * Shop entry that can show or hide its object and display a price string; SetPrice does nothing if
 * the text field isn't assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopItem : MonoBehaviour
{
    [SerializeField]
    private Text priceValue1;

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

    public void SetPrice(string price)
    {
        if (priceValue1 != null)
        {
            priceValue1.text = price;
        }  
    }
	
}
