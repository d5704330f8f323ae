using UnityEngine;

/// <summary>
/// The five shades of each hair colour; the index is the colour id, 0 the natural hair.
/// </summary>
[System.Serializable]
public class HairColors
{
    public Color[] c1Colors;
    public Color[] c2Colors;
    public Color[] c3Colors;
    public Color[] c4Colors;
    public Color[] c5Colors;
}
