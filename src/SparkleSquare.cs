/*
 * Scatters short-lived sparkle objects over the area covered by one or two sprites. AddSparkles
 * reads a sprite's world bounds into minPos and maxPos, then clones the game manager's sparkle
 * template a random number of times. Each copy gets a random x and y inside those bounds, sits on
 * the z = 0 plane, and is told to destroy itself. When the second sprite is assigned, both sprites
 * get a smaller batch of the same size.
 */
using UnityEngine;

public class SparkleSquare : MonoBehaviour {

	[SerializeField]
	private SpriteRenderer spriteRend;

	[SerializeField]
	private SpriteRenderer spriteRend2;

	/// <summary>
	/// Corners of the bounds being filled. They are overwritten for each sprite in turn, so they
	/// only hold meaning during AddSparkles.
	/// </summary>
	private Vector3 minPos;
	private Vector3 maxPos;

	// Use this for initialization
	void Start () {
	
	}

	public void AddSparkles()
	{
		if(spriteRend2 == null)
		{
			minPos = spriteRend.bounds.min;
			// Zeroing z keeps every sparkle on the z = 0 plane, whatever depth the sprite sits at.
			minPos.z = 0;
			maxPos = spriteRend.bounds.max;
			maxPos.z = 0;

			int randomMinAmount = 20;
			int randomMaxAmount = 40;

			int randomAmount = UnityEngine.Random.Range(randomMinAmount,randomMaxAmount);

			// Integer Random.Range excludes its upper bound, so randomAmount is 20 to 39, and this
			// inclusive loop spawns 21 to 40 sparkles.
			for(int i=0; i <= randomAmount; i++)
			{
				GameObject sparkle = (GameObject)Instantiate( MainManager.instance.gameManager.sparkeTemplate );

				Vector3 pos = new Vector3(0,0,0);

				pos.x = UnityEngine.Random.Range(minPos.x,maxPos.x);
				pos.y = UnityEngine.Random.Range (minPos.y, maxPos.y);

				sparkle.transform.position = pos;

				sparkle.GetComponent<Sparkle>().SetAutoDestroy();
			}
		}
		else
		{
			minPos = spriteRend.bounds.min;
			minPos.z = 0;
			maxPos = spriteRend.bounds.max;
			maxPos.z = 0;

			int randomMinAmount = 5;
			int randomMaxAmount = 10;

			// Here randomAmount is 5 to 9, giving 6 to 10 sparkles per sprite.
			int randomAmount = UnityEngine.Random.Range(randomMinAmount,randomMaxAmount);

			for(int i=0; i <= randomAmount; i++)
			{
				GameObject sparkle = (GameObject)Instantiate( MainManager.instance.gameManager.sparkeTemplate );
				
				Vector3 pos = new Vector3(0,0,0);
				
				pos.x = UnityEngine.Random.Range(minPos.x,maxPos.x);
				pos.y = UnityEngine.Random.Range (minPos.y, maxPos.y);
				
				sparkle.transform.position = pos;
				
				sparkle.GetComponent<Sparkle>().SetAutoDestroy();
			}

			// The bounds switch to the second sprite, but the count drawn above is kept, so both
			// sprites get equal batches.
			minPos = spriteRend2.bounds.min;
			minPos.z = 0;
			maxPos = spriteRend2.bounds.max;
			maxPos.z = 0;

			for(int i=0; i <= randomAmount; i++)
			{
				GameObject sparkle = (GameObject)Instantiate( MainManager.instance.gameManager.sparkeTemplate );
				
				Vector3 pos = new Vector3(0,0,0);
				
				pos.x = UnityEngine.Random.Range(minPos.x,maxPos.x);
				pos.y = UnityEngine.Random.Range (minPos.y, maxPos.y);
				
				sparkle.transform.position = pos;
				
				sparkle.GetComponent<Sparkle>().SetAutoDestroy();
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
