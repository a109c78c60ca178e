/*
 * Tiles the object's sprite across a grid of copies on Awake and hides the original renderer. With
 * x and y as the reach in each direction, the copies cover columns -x to x and rows -y to y. Each
 * copy is registered in the MjTextureController's wallrenderers with the original sorting order.
 * The object needs an MjTextureController whenever x or y is non-zero.
 */
using UnityEngine;

[RequireComponent (typeof (SpriteRenderer))]
public class RepeatSpriteBoundary : MonoBehaviour
{
	private SpriteRenderer sprite;
	public int x;
	public int y;

	void Awake ()
	{
		MjTextureController mtc = GetComponent<MjTextureController> ();
		
		if( x == 0 && y == 0 )
			return;

		sprite = GetComponent<SpriteRenderer> ();
		// Dividing by localScale gives the size at scale 1, matching the unscaled copies, so
		// neighbours touch edge to edge.
		Vector2 spriteSize = new Vector2 (
								sprite.bounds.size.x / transform.localScale.x,
								sprite.bounds.size.y / transform.localScale.y );

		GameObject originSp = new GameObject ();
		SpriteRenderer originSr = originSp.AddComponent<SpriteRenderer> ();
		originSp.transform.position = transform.position;
		originSr.sprite = sprite.sprite;
		mtc.wallrenderers.Add (originSr);
		originSr.sortingOrder = sprite.sortingOrder;

		// Each pass always places (+xi,+yi) and adds each mirrored cell only when its mirrored
		// index is non-zero, so no cell repeats: x 1 and y 1 give 9 copies. The template itself
		// also sits at the centre, under the (0,0) copy.
		for( int xi = 0; xi <= x; xi++ )
			for( int yi = 0; yi <= y; yi++ )
			{
				GameObject newSp = Instantiate(originSp);
				newSp.transform.position = transform.position + new Vector3( spriteSize.x * xi, spriteSize.y * yi, 0 );
				
				newSp.transform.parent = transform;
				SpriteRenderer sr = newSp.GetComponent<SpriteRenderer>();
				mtc.wallrenderers.Add( sr );
				sr.sortingOrder = sprite.sortingOrder;
				
				if( xi > 0 && yi > 0 )
				{
					newSp = Instantiate(originSp);
					newSp.transform.position = transform.position + new Vector3( -1 * spriteSize.x * xi, -1 * spriteSize.y * yi, 0 );
					
					newSp.transform.parent = transform;
					sr = newSp.GetComponent<SpriteRenderer>();
					mtc.wallrenderers.Add( sr );
					sr.sortingOrder = sprite.sortingOrder;

				}
				if( xi > 0 )
				{
					newSp = Instantiate(originSp);
					newSp.transform.position = transform.position + new Vector3( -1 * spriteSize.x * xi, spriteSize.y * yi, 0 );
					
					newSp.transform.parent = transform;
					sr = newSp.GetComponent<SpriteRenderer>();
					mtc.wallrenderers.Add( sr );
					sr.sortingOrder = sprite.sortingOrder;
				}
				
				if( yi > 0 )
				{
					newSp = Instantiate(originSp);
					newSp.transform.position = transform.position + new Vector3( spriteSize.x * xi, -1 * spriteSize.y * yi, 0 );
					
					newSp.transform.parent = transform;
					sr = newSp.GetComponent<SpriteRenderer>();
					mtc.wallrenderers.Add( sr );
					sr.sortingOrder = sprite.sortingOrder;
				}
			}
		originSp.transform.parent = transform;
		sprite.enabled = false;
	}
}
