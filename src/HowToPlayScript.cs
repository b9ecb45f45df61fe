using UnityEngine;

// The how-to-play panel of the main menu: its pages are children with a "Page" object each.
public class HowToPlayScript : MonoBehaviour {

	public void TutorialEnd() {
		for(int i = 0; i < transform.childCount; i++) {
			Transform Page = transform.GetChild(i).FindChild("Page");
			if(Page != null) {
				Page.gameObject.SetActive(false);
			}
		}
		gameObject.SetActive(false);
	}
}
