using UnityEngine;

/// <summary>
/// A tool the player moves over the girl. hasTrigger is set by the HairSpa areas it overlaps.
/// </summary>
public class DragScript : MonoBehaviour
{
    public bool hasTrigger;

    private Vector3 initPos;

    void Awake()
    {
        initPos = transform.position;
    }

    /// <summary>
    /// The tool keeps its depth.
    /// </summary>
    public void SetPosition(Vector2 pos)
    {
        transform.position = new Vector3(pos.x, pos.y, transform.position.z);
    }

    /// <summary>
    /// The tool is let go: back where it stood when the scene started.
    /// </summary>
    public void ReleaseDrag()
    {
        hasTrigger = false;
        transform.position = initPos;
    }

    /// <summary>
    /// SalonDragStateMachine clears "Animate" when the animation starts.
    /// </summary>
    public void PlayAnimation()
    {
        GetComponent<Animator>().SetBool("Animate", true);
    }
}
