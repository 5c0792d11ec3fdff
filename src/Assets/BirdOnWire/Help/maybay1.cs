/*
 * Does the same as maybay but drives the "danbay2" projectile, using its own static BombActive.
 * That flag is still set by the same "ban1" trigger name, and ReturnTrigger clears it on
 * "returndan2". While the flag is set, the projectile is shown and moves left at 2 units per
 * second. While it is clear, the projectile is hidden and its localPosition is set from the values
 * recorded in Start.
 */
using UnityEngine;

public class maybay1 : MonoBehaviour {
	public static bool BombActive;
	public float vantoc;
	public GameObject DangerObject;
	private float toadox;
	private float toadoy;
	public AudioSource FlySound;
	// Use this for initialization
	void Start () {
		DangerObject = GameObject.Find ("danbay2");
		DangerObject.GetComponent<SpriteRenderer>().enabled = false;
		// Captured before any frame moves the projectile, so each inactive frame restores these
		// same values.
		toadox = DangerObject.transform.position.x;
		toadoy = DangerObject.transform.position.y;
		FlySound = GameObject.Find("948_1245802373 (1)").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += Vector3.left * (vantoc * Time.deltaTime);
		if (BombActive) {
			DangerObject.GetComponent<SpriteRenderer>().enabled = true;
			DangerObject.transform.position += Vector3.left * (2 * Time.deltaTime);
			FlySound = GameObject.Find("948_1245802373 (1)").GetComponent<AudioSource>();
		}
		
		if (!BombActive) {
			DangerObject.transform.localPosition = new Vector3 (toadox, toadoy, 0.0F);
			DangerObject.GetComponent<SpriteRenderer>().enabled = false;
			
			DangerObject.transform.position += Vector3.up * (0 * Time.deltaTime);
			DangerObject.transform.position += Vector3.left * (0 * Time.deltaTime);
		}
	}
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.name=="returnbautroi") {
			transform.Translate (new Vector2(12.265f,0));
		}
		if (coll.name=="ban1") {
			BombActive=true;

			FlySound.Play();
		}
	}
}
