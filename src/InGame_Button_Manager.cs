using UnityEngine;

// The squad battle's order buttons on the UI Root.
public class InGame_Button_Manager : MonoBehaviour {

	public float timescale = 1f;			// Time.timeScale kept while a window pauses the battle
}
