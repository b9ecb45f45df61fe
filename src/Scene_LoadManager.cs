/*
 * Drives a loading screen through a small step machine kept in updateSyquence. It starts at -1,
 * which shows a random tooltip, then moves to -2 for a garbage collection, and then to -3, which
 * picks a scene from the saved game data and loads it asynchronously. After starting each
 * coroutine, Update sets the step to 10, which no case handles, so nothing more happens until that
 * coroutine writes the next step. The final load sets the step to 0, which is also unhandled, so
 * the manager stays idle after that.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class Scene_LoadManager : MonoBehaviour {

	public GameObject LoadingUI;

	/// <summary>
	/// Scene chosen in step -3 and passed to SceneLoad.
	/// </summary>
	string SceneName = string.Empty;
	/// <summary>
	/// Current step. Only -1, -2 and -3 do work in Update; any other value waits for a coroutine to
	/// change it.
	/// </summary>
	int updateSyquence = -1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		switch (updateSyquence)
		{
			// If Game_Data is still null, the step stays at -3 and is tried again on the next
			// frame. The first rule that matches sets Path_On, which blocks all later rules.
			case -3:
				bool Path_On = false;
				if(XmlSaveLoad.Game_Data != null)
				{
					if( !Path_On && XmlSaveLoad.Game_Data.InShipMissionNumber == null)
					{
						Path_On = true;
						SceneName = "01_Main";
						if(XmlSaveLoad.InfinityModeCheck)
						{
							// Reloads the save file before going to the main scene, but only when
							// InfinityModeCheck is set.
							XmlSaveLoad.XmlScript.DataLoad("GameSaveData.xml");
						}
					}
					if( !Path_On && XmlSaveLoad.Game_Data.InShipMissionNumber == string.Empty)
					{
						Path_On = true;
						SceneName = "04_Bridge";
					}
					if(!Path_On)
					{
						// A mission number starting with '9' is used as the scene name unchanged.
						if(XmlSaveLoad.Game_Data.InShipMissionNumber[0].ToString() == "9")
						{
							Path_On = true;
							SceneName = XmlSaveLoad.Game_Data.InShipMissionNumber;
						}
					}
					if(!Path_On)
					{
						Path_On = true;
						SceneName = XmlSaveLoad.Game_Data.InShipMissionNumber;
						// Three fixed ten-character values each map to a named scene. Any other
						// ten-character value loads "02_InShip". Values of any other length are
						// used as the scene name unchanged.
						if(XmlSaveLoad.Game_Data.InShipMissionNumber.Length == 10)
						{
							if(SceneName.Equals("0000000000"))
							{
								SceneName = "10005101N";
							}
							else if(SceneName.Equals("1111111111"))
							{
								SceneName = "02_InShip Tutorial";
							}
							else if(SceneName.Equals("2222222222"))
							{
								SceneName = "04_Bridge Tutorial";
							}
							else
							{
								SceneName = "02_InShip";
							}
						}
					}

					StartCoroutine(SceneLoad(SceneName,0,0f));
					updateSyquence = 10;
				}
			break;
			case -2:
				StartCoroutine(GcCall(-3,0f));
				updateSyquence = 10;
			break;
			case -1:
				StartCoroutine(ToolTipSelect(-2,0f));
				updateSyquence = 10;
			break;
		}
	}

	IEnumerator ToolTipSelect(int nextSyquence , float waitTime)
	{
		TextAsset textXML = Resources.Load("XML/Bridge/Game_ToolTip") as TextAsset;
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(textXML.text);
		
		XmlNodeList elem = xmldoc.GetElementsByTagName("ToolTip");
		// Random.Range with int arguments excludes the upper bound, so this picks an index from 0
		// to Count-1.
		XmlNode xn = elem[Random.Range(0,elem.Count)];

		
		for(int n = 0 ; n < LoadingUI.transform.childCount; n++)
		{
			if(LoadingUI.transform.GetChild(n).name == "Label")
			{
				LoadingUI.transform.GetChild(n).GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.StringConvert("Resource_String_Tooltip", "GAME_TOOLTIP_OTHER_01"); 
			}
			
			if(LoadingUI.transform.GetChild(n).name == "TooltipLabel")
			{
				// A random child's inner text is used as the lookup key for the localized string.
				LoadingUI.transform.GetChild(n).GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.StringConvert("Resource_String_Tooltip", xn.ChildNodes[Random.Range(0,xn.ChildNodes.Count)].InnerText); 
			}
		}

		yield return new WaitForSeconds(waitTime);
		updateSyquence = nextSyquence;

		if(Platform_Manager.PM != null)
		{
			Platform_Manager.PM.DebugLog("ToolTipSelect End : " + Time.time);
		}
	}

	IEnumerator GcCall(int nextSyquence , float waitTime)
	{
		System.GC.Collect();
		yield return new WaitForSeconds(waitTime);
		updateSyquence = nextSyquence;
		if(Platform_Manager.PM != null)
		{
			Platform_Manager.PM.DebugLog("GCCall End : " + Time.time);
		}
	}

	IEnumerator SceneLoad(string SceneName,int nextSyquence, float waitTime ) {

		if(Platform_Manager.PM != null)
		{
			Platform_Manager.PM.DebugLog("LoadSceneName : " + SceneName);
		}
		AsyncOperation AO;
		AO = SceneManager.LoadSceneAsync(SceneName);
		// Yields once per frame until the async load completes.
		while (!AO.isDone) {
			yield return true;
		}

		yield return new WaitForSeconds(waitTime);
		updateSyquence = nextSyquence;

		if(Platform_Manager.PM != null)
		{
			Platform_Manager.PM.DebugLog("LoadLevelAsync End : " + Time.time);
		}


	}
}
