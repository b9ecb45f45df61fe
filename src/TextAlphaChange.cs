/*
 * Fades a TextMesh's alpha in when AlphaStatus is 1, out when it is 0, and does nothing when it is
 * -1, over ChangeTime seconds.
 */
using UnityEngine;

public class TextAlphaChange : MonoBehaviour {
	public float AlphaStatus;
	public float ChangeTime;
	public float AlphaAmount;
	private TextMesh fot;

	// Use this for initialization
	void Start () {
		fot = GetComponent<TextMesh>();
		AlphaStatus = -1;
		// AlphaAmount is kept on a 0–255 scale and divided back into 0–1 when the colour is set.
		AlphaAmount = GetComponent<Renderer>().material.color.a * 255f;

	}
	
	// Update is called once per frame
	void Update () {
		if(AlphaStatus != -1)
		{
			if(AlphaStatus == 1)
			{
				// With ChangeTime 2, the alpha rises by 127.5 per second, so a full fade takes 2
				// seconds. The last frame can overshoot 255 before the fade stops.
				AlphaAmount +=  255 * (1f/ChangeTime) * Time.deltaTime;
				fot.color = new Color(fot.color.r, fot.color.g, fot.color.b, AlphaAmount / 255f);
				if(AlphaAmount >= 255)
				{
					AlphaStatus = -1;
				}
			}
			else if (AlphaStatus == 0)
			{
				AlphaAmount -= 255 * (1f/ChangeTime) * Time.deltaTime;
				fot.color = new Color(fot.color.r, fot.color.g, fot.color.b, AlphaAmount / 255f);
				
				if(AlphaAmount <= 0)
				{
					AlphaStatus = -1;
				}
			}
		}

	}
}
