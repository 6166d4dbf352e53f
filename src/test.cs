using UnityEngine;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Meant to be reached by name, for example through SendMessage, since nothing here calls it.
	/// </summary>
	void callThatEvent()
	{
		Debug.Log("do something here");
	}
}
