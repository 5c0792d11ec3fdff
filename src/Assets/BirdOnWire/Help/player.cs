using UnityEngine;
using UnityEngine.UI;
public class player : MonoBehaviour {
	private Text text;
	// Use this for initialization
	void Start () {
		// The scene stays frozen at time scale zero until any key is pressed.
		Time.timeScale = 0;
		text=GameObject.Find("play").GetComponent<Text>();
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.anyKeyDown) {
			GetComponent<Text>().enabled=false;
			Time.timeScale = 1;
		}
	}
}
