using UnityEngine;

public class testMainScene : MonoBehaviour {

	/// <summary>
	/// Loads a fixed scene, or quits the application.
	/// </summary>
	void Inship () {
		Application.LoadLevel ("02_InShip");
	}
	
	void Ingame () {
		Application.LoadLevel ("11005112");
	}

	void Exit () {
		Application.Quit ();
	}
}
