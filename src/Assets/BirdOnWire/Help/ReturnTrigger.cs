using UnityEngine;

public class ReturnTrigger : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Colliders named returndan1 reset both ship projectiles; returndan2 resets all three plane
	/// bombs.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.name=="returndan1") {
			Ship.LeftActive = false;
			Ship.RightActive = false;
		}
		if (coll.name=="returndan2") {
			maybay.BombActive = false;
			maybay1.BombActive = false;
			maybay2.BombActive = false;
		}
	}
}
