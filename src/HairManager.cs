using UnityEngine;

/// <summary>
/// The salon girl's strands: a curly and a straight variant of each, indexed by SuvitaColor.id.
/// </summary>
public class HairManager : MonoBehaviour
{
    public SuvitaColor[] suviteCrete;
    public SuvitaColor[] suviteDrepte;

    public void ActivateHints()
    {
        for (int i = 0; i < suviteCrete.Length; i++)
        {
            suviteCrete[i].ActivateHint();
            suviteDrepte[i].ActivateHint();
        }
    }

    public void DeactivateHints()
    {
        for (int i = 0; i < suviteCrete.Length; i++)
        {
            suviteCrete[i].DeactivateHint();
            suviteDrepte[i].DeactivateHint();
        }
    }

    /// <summary>
    /// Every strand back to its natural colour and full length, straight.
    /// </summary>
    public void ResetSuvite()
    {
        for (int i = 0; i < suviteCrete.Length; i++)
        {
            suviteCrete[i].ResetColor();
            suviteCrete[i].ResetHintScale();
            suviteCrete[i].SetInactive();

            suviteDrepte[i].ResetColor();
            suviteDrepte[i].ResetHintScale();
            suviteDrepte[i].SetActive();
        }
    }
}
