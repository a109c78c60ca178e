using UnityEngine;

/// <summary>
/// One die of the check-in roll: thrown from a point, it falls under gravity, bounces on the table
/// until the bounce dies out, and lies with the thrown face up. Pooled by ObjectPool ("dice"):
/// Release hides it, which returns it to the pool.
/// </summary>
public class DiceRoll : MonoBehaviour
{
	public float tableY = 0f;
	public float gravity = 20f;
	/// <summary>Share of the speed kept at each bounce.</summary>
	public float bounce = 0.4f;

	public bool isDone { get; private set; }
	/// <summary>The face up, 1 to 6, known from the throw.</summary>
	public int face { get; private set; }

	private bool rolling;
	private Vector3 velocity;
	private Vector3 spin;

	// Turns that bring each face (1 on top, 6 below, 2/5 front/back, 3/4 right/left) up.
	private static readonly Vector3[] faceUp =
	{
		new Vector3(0, 0, 0), new Vector3(-90, 0, 0), new Vector3(0, 0, 90),
		new Vector3(0, 0, -90), new Vector3(90, 0, 0), new Vector3(180, 0, 0),
	};

	public void roll(Vector3 from)
	{
		gameObject.SetActive(true);
		transform.position = from;
		face = Random.Range(1, 7);
		// Thrown forward onto the table with a little sideways drift and a tumble.
		velocity = new Vector3(Random.Range(-1f, 1f), 0f, 3f);
		spin = new Vector3(Random.Range(360f, 720f), Random.Range(-180f, 180f), Random.Range(-360f, 360f));
		isDone = false;
		rolling = true;
	}

	void Update()
	{
		if(!rolling) return;
		float dt = Time.deltaTime;
		velocity.y -= gravity * dt;
		Vector3 pos = transform.position + velocity * dt;
		transform.rotation = Quaternion.Euler(spin * dt) * transform.rotation;
		if(pos.y <= tableY)
		{
			pos.y = tableY;
			velocity = new Vector3(velocity.x * bounce, -velocity.y * bounce, velocity.z * bounce);
			spin *= bounce;
			// Too slow to leave the table again: it settles on its face.
			if(velocity.y < 1f)
			{
				transform.rotation = Quaternion.Euler(faceUp[face - 1]);
				rolling = false;
				isDone = true;
			}
		}
		transform.position = pos;
	}

	public void Release()
	{
		rolling = false;
		isDone = false;
		gameObject.SetActive(false);
	}
}
