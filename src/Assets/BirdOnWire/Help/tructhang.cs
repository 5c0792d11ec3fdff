/*
 * Flies the player under constant Gravity; Space or a left click resets the upward speed to 1.5
 * and plays WingSound, and the body tilts with its velocity. Any trigger contact plays HitSound,
 * fires the animator trigger "no" and sets IsGameOver. After 0.15 seconds the game freezes and
 * shows the end text, and any key then clears the static flags of Ship and the maybay classes and
 * reloads the current scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class tructhang : MonoBehaviour {
	private Animator _animator;
	public float jumpVelocity ;
	public float Gravity = -5.8f;
	public bool IsGameOver;
	public float GameOverTimer;
	private Text text;
	public AudioSource WingSound;
	public AudioSource HitSound;
	// Use this for initialization
	void Start () {
		_animator = transform.GetComponentInChildren<Animator>();
		text = GameObject.Find("ketthuc").GetComponent<Text>();
		text.enabled = false;
		WingSound = GameObject.Find("sfx_wing (1)").GetComponent<AudioSource>();
		HitSound = GameObject.Find ("no").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		// Uses the velocity from before this frame's update: with v=1.5, g=-5.8 and dt=0.02, it
		// moves 0.03-0.00116=0.02884 units.
		transform.position += Vector3.up * (jumpVelocity * Time.deltaTime + Gravity * Time.deltaTime * Time.deltaTime / 2);
		jumpVelocity += Gravity * Time.deltaTime;

		if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0)) {

			WingSound.Play();
			jumpVelocity=1.5f;
				}
		
		if(jumpVelocity>0)
		{
			// Lerp clamps its factor, so the tilt reaches its maximum of 20 degrees at a velocity
			// of 3; a velocity of 1.5 gives 10 degrees.
			transform.rotation = Quaternion.Euler (0, 0, Mathf.Lerp(0, 20, jumpVelocity / 3));
		}
		else
		{
			transform.rotation = Quaternion.Euler (0, 0, Mathf.Lerp(0, -50, -jumpVelocity / 6));
		}
		if(IsGameOver==true)
		{
			GameOverTimer=GameOverTimer+Time.deltaTime;
			// With timeScale at 0, deltaTime stays 0 and the timer stops, but Update keeps
			// running, so the key check below still fires.
			if (GameOverTimer>=0.15f){
			Time.timeScale = 0;
			text.enabled=true;
				if(Input.anyKeyDown)
				{
					// Static fields keep their values across LoadLevel, so they are cleared here.
					Ship.LeftActive = false;
					Ship.RightActive = false;
					maybay.BombActive = false;
					maybay1.BombActive = false;
					maybay2.BombActive = false;
					Application.LoadLevel(Application.loadedLevel);
				}
			}
		}
	}
	void OnTriggerEnter2D(Collider2D coll) {
		HitSound.Play();
		_animator.SetTrigger("no");
		IsGameOver=true;
	}
}
