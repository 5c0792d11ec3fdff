/*
 * Moves this object left at vantoc units per second and drives two projectiles found by name in
 * Start. Touching "ban1" or "ban2" sets the static LeftActive or RightActive flag and plays
 * FlySound. While a flag is set, its projectile is shown and drifts up and left; while it is
 * clear, the projectile is hidden and set back to a fixed local position. Because the flags are
 * static, all Ship instances share them; ReturnTrigger clears both on "returndan1", and tructhang
 * clears both before reloading the scene.
 */
using UnityEngine;

public class Ship : MonoBehaviour {
	public float vantoc;
	public static bool LeftActive;
	public static bool RightActive;
	public GameObject LeftDanger;
	public GameObject RightDanger;
	public AudioSource FlySound;
	// Use this for initialization
	void Start () {
		LeftDanger = GameObject.Find ("dantau1");
		LeftDanger.GetComponent<SpriteRenderer>().enabled = false;
		RightDanger = GameObject.Find ("dantau2");
		RightDanger.GetComponent<SpriteRenderer>().enabled = false;
		FlySound = GameObject.Find("948_1245802373 (1)").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by Time.deltaTime makes vantoc a speed per second: a vantoc of 3 at 60 frames
		// per second gives 0.05 units per frame.
		transform.position += Vector3.left * (vantoc * Time.deltaTime);
		if (LeftActive) {
			LeftDanger.GetComponent<SpriteRenderer>().enabled = true;
			// Together with the next line this is a velocity of (-1, 0.6) units per second, in
			// world space.
			LeftDanger.transform.position += Vector3.up * (0.6F * Time.deltaTime);
			LeftDanger.transform.position += Vector3.left * (1 * Time.deltaTime);
		}

		if (!LeftActive) {
			LeftDanger.transform.localPosition = new Vector3 (1.002F, -0.55F, 0.0F);
			LeftDanger.GetComponent<SpriteRenderer>().enabled = false;
			
			LeftDanger.transform.position += Vector3.up * (0 * Time.deltaTime);
			LeftDanger.transform.position += Vector3.left * (0 * Time.deltaTime);
		}

		if (RightActive) {
			RightDanger.GetComponent<SpriteRenderer>().enabled = true;
			RightDanger.transform.position += Vector3.up * (0.6F * Time.deltaTime);
			RightDanger.transform.position += Vector3.left * (1 * Time.deltaTime);
		}
		
		if (!RightActive) {
			RightDanger.transform.localPosition = new Vector3 (-0.021F, -0.55F, 0.0F);
			RightDanger.GetComponent<SpriteRenderer>().enabled = false;
			
			RightDanger.transform.position += Vector3.up * (0 * Time.deltaTime);
			RightDanger.transform.position += Vector3.left * (0 * Time.deltaTime);
		}
	}
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.name=="returnbautroi") {
			// Translate defaults to local space, so this 12.265 shift follows the object's own
			// rotation.
			transform.Translate (new Vector2(12.265f,0));
		}
		if (coll.name=="ban1") {
			LeftActive=true;
			FlySound.Play();
		}
		if (coll.name=="ban2") {
			RightActive=true;
			FlySound.Play();
		}
	}
}
