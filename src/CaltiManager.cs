using UnityEngine;

/// <summary>
/// The tangles (calti) that the brush combs out in spa step 9. Each piece is a HairSpa area for
/// the brush; a piece under the moving brush fades, and hides once its fade is done.
/// </summary>
public class CaltiManager : MonoBehaviour
{
    [SerializeField] private HairSpa[] calti;

    void Update()
    {
        DragScript perie = MainManager.instance.gameManager.perieDrag;

        if (perie.hasTrigger && MainManager.instance.gameManager.inputMoving)
        {
            for (int i = 0; i < calti.Length; i++)
            {
                if (calti[i].gameObject.activeSelf)
                {
                    Bounds bounds = calti[i].GetComponent<SpriteRenderer>().bounds;
                    Vector3 periePos = perie.transform.position;
                    periePos.z = bounds.center.z;

                    if (bounds.Contains(periePos))
                    {
                        calti[i].DecreaseAlpha();
                        if (calti[i].fadeOutDone)
                        {
                            calti[i].SetInactive();
                        }
                    }
                }
            }
        }
    }

    public bool CaltiDone()
    {
        for (int i = 0; i < calti.Length; i++)
        {
            if (!calti[i].fadeOutDone)
            {
                return false;
            }
        }
        return true;
    }

    public void ShowHint()
    {
        for (int i = 0; i < calti.Length; i++)
        {
            if (!calti[i].fadeOutDone)
            {
                calti[i].ShowHint();
                return;
            }
        }
    }

    public void ResetCalti()
    {
        for (int i = 0; i < calti.Length; i++)
        {
            calti[i].ResetToInitState();
            calti[i].SetActive();
        }
    }

    public void SetActive()
    {
        gameObject.SetActive(true);
    }

    public void SetInactive()
    {
        gameObject.SetActive(false);
    }
}
