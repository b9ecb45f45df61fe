/*
 * Applies one pending reward or penalty kept in the shared save data and shows the result in the
 * reward popup under ButtonMng. RewardUI checks the pending values in a fixed order: particles,
 * gold, reward ships, reward units, then ship damage. It handles only the first one that is set,
 * so the others wait for a later call. Each branch moves its pending value into the saved totals
 * or fleet and then clears it, so a second call does not grant it again. The damage branch can end
 * the run: it fills the game-over panel, replaces Game_Data and deletes a save file.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Linq;

public partial class Bridge_Manager : MonoBehaviour
{	
	public void RewardUI( )
	{
		// The label is cleared first because the gold branches append to its text and the ship and
		// unit branches leave it alone for a language outside their list, so text from the
		// previous popup would otherwise remain.
		ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().text = string.Empty;
		if( XmlSaveLoad.Game_Data.RewardParticle != 0 )
		{
			// Particle branch, which also handles gold when both are pending; the label starts
			// with the particle count and has the reward message appended to it.
			UISprite obj = this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").GetComponent<UISprite>();
			Color ObjColor	= this.ButtonMng.GreenColor;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Line").GetComponent<UISprite>().color			= ObjColor;
			obj.color = ObjColor;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().color	= Color.black;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().text	= XmlSaveLoad.Game_Data.RewardParticle.ToString();		
			// With gold pending too, both go into the totals together, so RewardParticle 50 and
			// RewardGold 1200 show "50", a message, "1,200" and a closing message; the "n0" format
			// adds group separators for the current culture.
			if( XmlSaveLoad.Game_Data.RewardGold != 0 )
			{
				XmlSaveLoad.Game_Data.Gold			+= XmlSaveLoad.Game_Data.RewardGold;
				XmlSaveLoad.Game_Data.Particles		+= XmlSaveLoad.Game_Data.RewardParticle;
				UILabel Dlabel			= this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>();
				Dlabel.text				= Dlabel.text+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_06_01" ) + XmlSaveLoad.Game_Data.RewardGold.ToString("n0") + " "+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_06_02" );
				// The chained assignment zeroes both pending values.
				XmlSaveLoad.Game_Data.RewardGold		= XmlSaveLoad.Game_Data.RewardParticle = 0;
			}
			else
			{
				XmlSaveLoad.Game_Data.Particles		+= XmlSaveLoad.Game_Data.RewardParticle;
				XmlSaveLoad.Game_Data.RewardParticle	= 0;
				UILabel Dlabel			= this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>();
				Dlabel.text				= Dlabel.text+" "+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_02_01" );
			}
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").gameObject.SetActive( true );
		}
		else if( XmlSaveLoad.Game_Data.RewardGold != 0 )
		{
			// Gold-only branch: the amount is shown, added to Gold and then cleared, and the frame
			// is moved back to the origin.
			UISprite obj = this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").GetComponent<UISprite>();
			Color ObjColor	= this.ButtonMng.GreenColor;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Line").GetComponent<UISprite>().color			= ObjColor;
			obj.color = ObjColor;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().color	= Color.black;
			UILabel Dlabel			= this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>();
			Dlabel.text				= Dlabel.text+XmlSaveLoad.Game_Data.RewardGold.ToString("n0") + " "+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_01_01" );
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").gameObject.SetActive( true );
			XmlSaveLoad.Game_Data.Gold			+= XmlSaveLoad.Game_Data.RewardGold;
			XmlSaveLoad.Game_Data.RewardGold		= 0;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").localPosition = Vector3.zero;
		}
		else if( XmlSaveLoad.Game_Data.RewardShipIndex.Count != 0 )
		{
			UISprite obj = this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").GetComponent<UISprite>();
			Color ObjColor	= this.ButtonMng.GreenColor;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Line").GetComponent<UISprite>().color			= ObjColor;
			obj.color = ObjColor;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().color	= Color.black;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").gameObject.SetActive( true );
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").localPosition = Vector3.zero;
			// Each pending index becomes a new ShipInfomation built from its string form and
			// appended to the fleet; ConvertCheck_Fleet ends up false whenever at least one ship
			// was added.
			for( int i = 0 ; i < XmlSaveLoad.Game_Data.RewardShipIndex.Count ; ++i )
			{
				XmlSaveLoad.Game_Data.ShipInfo.Add( new ShipInfomation( XmlSaveLoad.Game_Data.RewardShipIndex[i].ToString() ));
				ConvertCheck_Fleet = false;
			}

			// Only the last ship added is named, even when several were granted; GameLanguage
			// picks the name field, and any other language leaves the label empty.
			if(XmlSaveLoad.Status_Data.GameLanguage    == "Kor"){
					this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().text	= XmlSaveLoad.Game_Data.ShipInfo[ XmlSaveLoad.Game_Data.ShipInfo.Count - 1 ].ShipName+" "+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_03_01" );
				}	else	if(XmlSaveLoad.Status_Data.GameLanguage    == "Eng"){
					this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().text	= XmlSaveLoad.Game_Data.ShipInfo[ XmlSaveLoad.Game_Data.ShipInfo.Count - 1 ].ShipName_Eng+" "+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_03_01" );
				}	else	if(XmlSaveLoad.Status_Data.GameLanguage    == "Dch"){
					this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().text	= XmlSaveLoad.Game_Data.ShipInfo[ XmlSaveLoad.Game_Data.ShipInfo.Count - 1 ].ShipName_Dch+" "+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_03_01" );
				}	else	if(XmlSaveLoad.Status_Data.GameLanguage    == "Rus"){
					this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().text	= XmlSaveLoad.Game_Data.ShipInfo[ XmlSaveLoad.Game_Data.ShipInfo.Count - 1 ].ShipName_Rus+" "+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_03_01" );
				}	else	if(XmlSaveLoad.Status_Data.GameLanguage    == "Ukr"){
					this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().text	= XmlSaveLoad.Game_Data.ShipInfo[ XmlSaveLoad.Game_Data.ShipInfo.Count - 1 ].ShipName_Ukr+" "+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_03_01" );
				}
			// The pending list is cleared so the same ships are not added again.
			XmlSaveLoad.Game_Data.RewardShipIndex.Clear();
		}
		else if( XmlSaveLoad.Game_Data.RewardUnitIndex.Count != 0 )
		{
			UISprite obj = this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").GetComponent<UISprite>();
			Color ObjColor	= this.ButtonMng.GreenColor;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Line").GetComponent<UISprite>().color			= ObjColor;
			obj.color = ObjColor;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().color	= Color.black;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").gameObject.SetActive( true );
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").localPosition = Vector3.zero;
			// Same as the ship branch: units are appended to UnitInfo and ConvertCheck_Company is
			// set false.
			for( int i = 0 ; i < XmlSaveLoad.Game_Data.RewardUnitIndex.Count ; ++i )
			{
				XmlSaveLoad.Game_Data.UnitInfo.Add( new UnitInfomation( XmlSaveLoad.Game_Data.RewardUnitIndex[i].ToString() ));
				ConvertCheck_Company = false;
			}
				// The label names only the last unit added, using the field for GameLanguage.
				if(XmlSaveLoad.Status_Data.GameLanguage    == "Kor"){
					this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().text	= XmlSaveLoad.Game_Data.UnitInfo[ XmlSaveLoad.Game_Data.UnitInfo.Count - 1 ].UnitName+" "+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_04_01" );
				}	else	if(XmlSaveLoad.Status_Data.GameLanguage    == "Eng"){
					this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().text	= XmlSaveLoad.Game_Data.UnitInfo[ XmlSaveLoad.Game_Data.UnitInfo.Count - 1 ].UnitName_Eng+" "+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_04_01" );
				}	else	if(XmlSaveLoad.Status_Data.GameLanguage    == "Dch"){
					this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().text	= XmlSaveLoad.Game_Data.UnitInfo[ XmlSaveLoad.Game_Data.UnitInfo.Count - 1 ].UnitName_Dch+" "+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_04_01" );
				}	else	if(XmlSaveLoad.Status_Data.GameLanguage    == "Rus"){
					this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().text	= XmlSaveLoad.Game_Data.UnitInfo[ XmlSaveLoad.Game_Data.UnitInfo.Count - 1 ].UnitName_Rus+" "+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_04_01" );
				}	else	if(XmlSaveLoad.Status_Data.GameLanguage    == "Ukr"){
					this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().text	= XmlSaveLoad.Game_Data.UnitInfo[ XmlSaveLoad.Game_Data.UnitInfo.Count - 1 ].UnitName_Ukr+" "+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_04_01" );
				}
			XmlSaveLoad.Game_Data.RewardUnitIndex.Clear();
		}
		else if( XmlSaveLoad.Game_Data.ShipDamage != 0 )
		{
			UISprite obj = this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").GetComponent<UISprite>();
			// Red with white text marks a penalty rather than a reward.
			Color ObjColor	= UnityEngine.Color.red;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Line").GetComponent<UISprite>().color			= ObjColor;
			obj.color = ObjColor;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().color	= Color.white;
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame/Label").GetComponent<UILabel>().text	= XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_05_01" ) + " " +XmlSaveLoad.Game_Data.ShipDamage +"%"+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "POPUP_EVENT_REWARD_TEXT_TITLE_05_02" );
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").gameObject.SetActive( true );
			this.ButtonMng.transform.FindChild("Root UI 99 SelectReward/Frame").localPosition = Vector3.zero;

			// Counts ships lost to this damage, for the popup shown after the loop.
			int DeadCount	= 0;
			// i advances only for survivors: RemoveAt shifts the next ship into slot i, so that
			// slot is checked again on the next pass.
			for( int i = 0 ; i < XmlSaveLoad.Game_Data.ShipInfo.Count ; )
			{
				ShipInfomation ship	= XmlSaveLoad.Game_Data.ShipInfo[i];
				// Damage is a percent of max health, rounded to an int: ShipMaxHealth 200 and
				// ShipDamage 15 take 30 health.
				ship.ShipCurrentHealth -= Mathf.RoundToInt( ship.ShipMaxHealth * XmlSaveLoad.Game_Data.ShipDamage * 0.01f );
				if( ship.ShipCurrentHealth <= 0 )
				{
					++DeadCount;
					XmlSaveLoad.Game_Data.ShipInfo.RemoveAt( i );
					bool Check =false;
					// Outside infinity mode the run is lost when the ship at index 0 dies; in
					// infinity mode it is lost only when no ships are left.
					if(!XmlSaveLoad.InfinityModeCheck)
					{
						if( i == 0){
							Check =true;
						}
					}
					else if(XmlSaveLoad.Game_Data.ShipInfo.Count == 0){
							Check =true;
					}

					// The break at the end of this block leaves the ship loop, so later ships take
					// no damage and FinalShip and the research entries are not adjusted for this
					// ship.
					if( Check )
					{
						this.ButtonMng.transform.FindChild("GameOver").gameObject.SetActive( true );
						// Play time in seconds is split into hours, minutes and seconds: 3725
						// gives 1, 2 and 5, shown as "01:02:05".
						int time = XmlSaveLoad.Game_Data.PlayTime;
						int Dtime = time / 3600;
						int Mtime = (time - Dtime * 3600 ) / 60;
						int Stime = (time - Dtime * 3600 ) % 60;
						
						// The icon uses the index of the ship whose loss ended the run.
						this.ButtonMng.transform.FindChild("GameOver/GameOverFrame/Unit/Icon").GetComponent<UISprite>().spriteName		= ship.ShipIndex;
						this.ButtonMng.transform.FindChild("GameOver/GameOverFrame/Unit/DScoreLabel").GetComponent<UILabel>().text		= XmlSaveLoad.Game_Data.Score.ToString("n0");

						string str									= XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "BRIDGE_TEXT_03" );
						StringBuilder NewLine						= new StringBuilder( );
						// Expands the template: '$' becomes a newline, and '%' is followed by a
						// two-letter code, where DI inserts PlayDistance, TT the play time, and
						// any other code is dropped. "Dist %DI$Time %TT" becomes "Dist 120", a
						// newline, then "Time 01:02:05". A '%' in the last two characters makes
						// Substring throw.
						for( int j = 0 ; j < str.Length ; ++j )
						{
							if( str[j] == '$' )
							{
								NewLine.Append( "\n" );
							}
							else if( str[j] == '%' )
							{
								switch( str.Substring( j + 1 , 2 ) )
								{
								case"DI":	NewLine.Append(XmlSaveLoad.Game_Data.PlayDistance.ToString()); break;
								case"TT":
									NewLine.Append(Dtime.ToString("00")+":"+Mtime.ToString("00")+":"+Stime.ToString("00")); break;
								}
								// Skips the two code letters so they are not copied as text.
								j += 2;
							}
							else
							{
								NewLine.Append( str[j] );
							}
						}
						this.ButtonMng.transform.FindChild("GameOver/GameOverFrame/Unit/DStatLabel").GetComponent<UILabel>().text	= NewLine.ToString( );
						if( XmlSaveLoad.InfinityModeCheck )
						{
							// Infinity mode resets the save data and deletes
							// Infinite_GameSaveData.xml from persistentDataPath;
							// DataLoad("GameSaveData.xml") is called once for every file in that
							// folder, before its name is checked.
							XmlSaveLoad.Game_Data				= new GameSaveData( );
							if( Directory.Exists( Application.persistentDataPath ) ){
								DirectoryInfo d= new DirectoryInfo(Application.persistentDataPath);
								foreach( FileInfo file in d.GetFiles() ){
									XmlSaveLoad.XmlScript.DataLoad( "GameSaveData.xml" );
									if( file.Name == "Infinite_GameSaveData.xml"){ 
										file.Delete();
									}
								}
							}
						}
						else
						{
							// Normal mode counts the loss, keeps the higher score, resets the save
							// data and deletes GameSaveData.xml.
							XmlSaveLoad.Status_Data.GameLoseCount++;
							if(XmlSaveLoad.Status_Data.GameHighScore < XmlSaveLoad.Game_Data.Score)
							{	
								XmlSaveLoad.Status_Data.GameHighScore = XmlSaveLoad.Game_Data.Score;
							}
							XmlSaveLoad.Game_Data				= new GameSaveData( );
							if( Directory.Exists( Application.persistentDataPath ) ){
								DirectoryInfo d= new DirectoryInfo(Application.persistentDataPath);
								foreach( FileInfo file in d.GetFiles() ){
									if( file.Name == "GameSaveData.xml"){ 
										file.Delete();
									}
								}
							}
						} break;
					}
					// q is the index the ship held before removal. FinalShip entries are ShipInfo
					// indexes. An entry equal to q, negative, or not below the old count becomes
					// -1, and entries above q shift down by one. For example, with q = 2, an entry
					// of 3 becomes 2.
					int q = i;
					int[] arr					= XmlSaveLoad.Game_Data.FinalShip;
					for( int j = 0 ; j < arr.Length ; ++j )
					{
						if( arr[j] < 0 ){
							arr[j]			= -1;
						}
						else if( arr[j] > XmlSaveLoad.Game_Data.ShipInfo.Count ){
							arr[j]			= -1;
						}
						else if( arr[j] == q ){
							arr[j]			= -1;
						}
						else if( arr[j] > q ){
							arr[j]--;
						}
					}
					XmlSaveLoad.Game_Data.FinalShip			= arr;

					// Research entries that point at ship slots get the same shift as FinalShip.
					for( int j = 0 ; j < XmlSaveLoad.Game_Data.CurrentResearchingList.Count ; ++j )
					{
						Researching researching					= XmlSaveLoad.Game_Data.CurrentResearchingList[j];
						// Only entries whose ResearchIndex has '2' as its third character refer to
						// a ship through UnitNum. An entry for the removed ship is dropped, and
						// j-- keeps the next entry from being skipped; higher slots move down, so
						// UnitNum 4 with q = 2 becomes 3.
						if( researching.ResearchIndex[2].ToString( ) == "2" )
						{
							if( researching.UnitNum == q ){
								XmlSaveLoad.Game_Data.CurrentResearchingList.RemoveAt( j );
								j--;
								continue;
							}
							else if( researching.UnitNum > q ){
								researching.UnitNum--;
							}
						}
						// Stores the possibly changed entry back into its slot in the list.
						XmlSaveLoad.Game_Data.CurrentResearchingList[j]					= researching;
					}
				}
				else
				{
					// Writes the damaged ship back into its slot so the reduced health is kept in
					// the list.
					XmlSaveLoad.Game_Data.ShipInfo[ i ]	= ship;
					++i;
				}
			}			
			// Cleared after the loop; after a game over this sets the value on the new
			// GameSaveData.
			XmlSaveLoad.Game_Data.ShipDamage		= 0;
			// Two lost ships show "2" followed by the status text in the dead-ship popup.
			if( DeadCount != 0 )
			{
				this.ButtonMng.transform.FindChild("Root UI 99 DeadShip/Frame/DLabel").GetComponent<UILabel>().text	= DeadCount+XmlSaveLoad.XmlScript.StringConvert( "Resource_String_Bridge" , "BRIDGE_TEXT_STATUS_01" );
				this.ButtonMng.transform.FindChild("Root UI 99 DeadShip/Frame").localPosition						= Vector3.zero;
				this.ButtonMng.transform.FindChild("Root UI 99 DeadShip").gameObject.SetActive( true );
			}
		}
		// Reward_UI is shown even when nothing was pending.
		this.ButtonMng.Reward_UI.SetActive( true );
	}
}
