/*
 * Swaps the renderer's main texture to a random entry of phases after a random delay: 3 to 6
 * seconds at first, then 2 to 8 seconds between swaps.
 */
using UnityEngine;

public class textureAnim : MonoBehaviour {

	public Texture2D[] phases;
	public int arrayPos = 0;
	public bool changetexture = false;
	public float timer = 0.0f;
	public float clock = 0.0f;

	void Start () {
		clock = Random.Range (3f, 6f);
	}

	
	void Update () {
		if (changetexture == false) {
				
			timer += Time.deltaTime;
			if(timer >= clock){
				changetexture = true;
			};
		}
		if (changetexture == true) {

			// The integer overload of Random.Range excludes its upper bound, so the index stays
			// within phases.
			arrayPos = Random.Range (0, phases.Length);			
			GetComponent<Renderer>().material.mainTexture = phases[arrayPos];
			timer = 0;	
			clock = Random.Range(2f, 8f);
			changetexture = false; 
		
		}
	}

}
