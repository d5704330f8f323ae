/*
 * Carries a speed value that Unity serializes when this object is a component's field.
 */
using UnityEngine;

[System.Serializable]
public class  iTweenScale{
public  float  speed;

public iTweenScale()
{
	
}

private void Start () {
}

public void Animate(GameObject gameObj)
{
}
}
