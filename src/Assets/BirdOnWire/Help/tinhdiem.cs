using UnityEngine;
using UnityEngine.UI;
public class tinhdiem : MonoBehaviour {
	public int Score;
	private Text scoreText;
	// Use this for initialization
	void Start () {
		scoreText = GameObject.Find("diem").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Every trigger contact scores a point, whatever the other collider's name.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll) {
		Score++;
		scoreText.text = "POINT: "  + Score;
	}
}
