/*
 * Shows or hides its object and can shift its RectTransform up by a share of the screen height.
 * The first position call records the starting local position, and both calls place the panel
 * relative to that recorded point, so repeated calls don't add up.
 */
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    [SerializeField]
    private RectTransform thisRect;

    private Vector3 initPos;
    private Vector3 currentPos;
    private float adSize;
    private bool hasInitPos;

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

    public void SetWithAdsPosition()
    {
        float height = Screen.height;

        // Every branch below overrides this value: below 1000 px height the shift is 10%, below
        // 2000 px it is 6.5%, else 4%; for example, 1920 px gives 124.8.
        float prc = 0.08f;

        if (height < 1000.0f)
        {
            prc = 0.1f;
        }
        else if(height < 2000.0f)
        {
            prc = 0.065f;
        }
        else
        {
            prc = 0.04f;
        }

        adSize = height * prc;

        if(!hasInitPos)
        {
            initPos = thisRect.localPosition;
            hasInitPos = true;
        }

        currentPos = initPos;
        currentPos.y += adSize;

        thisRect.localPosition = currentPos;
    }

    public void SetWithoutAdsPosition()
    {
        if (!hasInitPos)
        {
            initPos = thisRect.localPosition;
            hasInitPos = true;
        }

        // Restores the recorded start; on a first call this is simply the current position.
        thisRect.localPosition = initPos;
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
