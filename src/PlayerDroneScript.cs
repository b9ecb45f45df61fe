/*
 * Drives a support drone owned by a Player_Unit. Start registers it with GameMng, loads its weapon
 * stats from an XML entry, detaches it from its parent and puts it on one of two anchors on the
 * unit, chosen by its name. Each turn while the game is Ready, Update flies it to a random offset
 * around TargetTransform, fires a random burst from the bullet pool, returns it to its anchor,
 * then sets TurnEnd and counts it in TurnEndUnit once. Outside an attack the drone's model bobs up
 * and down.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

public class PlayerDroneScript : MonoBehaviour
{
    GameMng IngameMng;

    public ParticleSystem[] Muzzle = new ParticleSystem[0];

    public bool TurnEnd = false;
    /// <summary>
    /// Loaded from ExplodeRange. The methods here do not read it.
    /// </summary>
    public int Range = 1;

    int Damage = 0;
    int MaxAmmo = 0;
    int Critical = 0;
    int Distance = 0;
    int CurrentAngle = 0;
    /// <summary>
    /// Loaded from the Shield element and used as the width of the square the attack position is
    /// drawn from.
    /// </summary>
    int RandomRange = 0;
    /// <summary>
    /// Used as the gap in seconds between shots, not as a travel speed.
    /// </summary>
    float BulletSpeed = 0;

    public bool AttackCheck = false;
    public bool AttackEndCheck = false;

	public AudioSource SoundPlay; //사운드 담당할 오디오 소스
	public string FireOnSoundIndex; //파이어 개시음 관련 인덱스
    public string FireStartSoundIndex; //파이어 개시음 관련 인덱스
    public string FireOffSoundIndex; //파이어 종료음 관련 인덱스
	public SoundStatus FireOnSoundStatus; //파이어 개시음을 컴포넌트에 불러옴
	public SoundStatus FireStartSoundStatus; //파이어 개시음을 컴포넌트에 불러옴
    public SoundStatus FIreOffSoundStatus; //파이어 종료음을 컴포넌트에 불러옴

    public Transform TargetTransform = null;
    Vector3 TargetVector;

    int FireBullet = 0; // 몇 발 쐈나 알아보기 위함
    int Ammo = 0; //이번에 몇발 쓸건지 알아보기 위함

    float WeaponTimer = 0;
    /// <summary>
    /// Wait in seconds before the first shot of a burst.
    /// </summary>
    float CurrentAimtime = 0;

    NavMeshAgent Nav;

    GameObject MotherObj;

    Vector3 StartVector;

    Player_Unit PU;

	Transform Drone1_Position;
	Transform Drone2_Position;

    float randomYSpeed;
    Vector3 randomvec;
    bool OffsetChosen = false;

    Transform DroneTrans;
    /// <summary>
    /// Bobbing speed in units per second, with a random size of 0.8 to 1.2; its sign flips to
    /// reverse direction.
    /// </summary>
    float yAxis;
    void Start()
    {
        PU = this.transform.root.GetComponent<Player_Unit>();
        Nav = this.GetComponent<NavMeshAgent>();
        IngameMng = Camera.main.GetComponent<GameMng>();
        IngameMng.PD.Add(this);
        Muzzle = transform.FindChild("CF_Drone/BulletShoot").GetComponentsInChildren<ParticleSystem>();
        DroneTrans = transform.FindChild("CF_Drone");

        yAxis = Random.Range(0.8f, 1.2f);

		TextAsset textXML = Resources.Load("XML/Unit/Ingame_User_Weapon") as TextAsset;
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(textXML.text);
		
		XmlNodeList Weapon = xmldoc.GetElementsByTagName("Weapon");
		
		foreach(XmlNode node in Weapon)
		{
			// Only the entry with this index sets the stats. If none matches, every stat stays
			// zero.
			if (node["Index"].InnerText == "1009901")
			{
				Damage = int.Parse(node["Damage"].InnerText);
				MaxAmmo = int.Parse(node["Ammo"].InnerText);
				Distance = int.Parse(node["Distance"].InnerText);
				RandomRange = int.Parse(node["Shield"].InnerText);
				BulletSpeed = float.Parse(node["WeaponBulletSpeed"].InnerText, CultureInfo.InvariantCulture);
                CurrentAngle = int.Parse(node["MinAngle"].InnerText);
                CurrentAimtime = float.Parse(node["AimTime"].InnerText, CultureInfo.InvariantCulture);
				FireOnSoundIndex = node["FireOnSoundIndex"].InnerText;
                Range = int.Parse(node["ExplodeRange"].InnerText);

			}
		}


		// Detaching lets the NavMeshAgent move the drone on its own instead of with the unit.
		transform.SetParent(null);

		Drone1_Position = PU.transform.FindChild("Drone1_Position");
		Drone2_Position = PU.transform.FindChild("Drone2_Position");

        // Any name other than CF_Drone1 is treated as the second drone.
        if (name == "CF_Drone1")
        {
			PU.Drone1 = this;
			transform.position = Drone1_Position.position;
        }
        else
        {
			PU.Drone2 = this;
			transform.position = Drone2_Position.position;
        }

        randomYSpeed = Random.Range(0.02f,0.04f);

		transform.rotation = PU.transform.rotation;

        Nav.speed = 18.0f;
        Nav.angularSpeed = 360.0f;
    }

    void Update()
    {

        if (!AttackCheck)
        {
            // Keeps the model between heights 4 and 6 by flipping direction whenever it leaves
            // that band.
            if (DroneTrans.localPosition.y > 6 || DroneTrans.localPosition.y < 4)
            {
                yAxis = yAxis * -1;
            }
            DroneTrans.localPosition = new Vector3(0, DroneTrans.localPosition.y + yAxis * Time.deltaTime, 0);
        }
        else
        {
            // Holds the model at mid-height while firing so the muzzle position stays steady.
            DroneTrans.localPosition = new Vector3(0, 5, 0);
        }
        if (IngameMng.Ready && !TurnEnd)
        {
            if (TargetTransform != null)
            {
                // OffsetChosen marks that an offset was picked, and it is cleared when the turn
                // ends.
                if (!OffsetChosen)
                {
                    // Picks x and z offsets in ±RandomRange/2; for RandomRange 4, each falls
                    // between -2 and 2.
                    randomvec = new Vector3(Random.Range(-RandomRange * 0.5f, RandomRange  * 0.5f), 0, Random.Range(-RandomRange * 0.5f, RandomRange  * 0.5f));
                    TargetVector = randomvec + TargetTransform.position;
                    OffsetChosen = true;
                }
                else if (OffsetChosen)
                {
                    if (!AttackEndCheck)
                    {
                        if (!AttackCheck)
                        {


                            // Added again to the target's current position each frame, so the
                            // drone follows a moving target with the same offset.
                            TargetVector = randomvec + TargetTransform.position;

                            if (Vector3.Distance(transform.position, TargetVector) >= 1)
                            {
                                Nav.SetDestination(TargetVector);

                            }
                            else
                            {
                                transform.position = TargetVector;

                                // Integer Random.Range excludes its maximum, so for MaxAmmo 6 this
                                // gives Range(3,6) = 3 to 5, plus one = 4 to 6 shots; MaxAmmo 0 or
                                // 1 still gives one shot.
                                Ammo = (Random.Range((int)(MaxAmmo * 0.5), MaxAmmo)) + 1;

                                AttackCheck = true;
                            }



                        }
                        else if (AttackCheck)
                        {
                            transform.LookAt(TargetTransform.position);
                            #region 슈팅
                            if (WeaponTimer < 0)
                            {
                                WeaponTimer = 0;
                            }

                            WeaponTimer += Time.deltaTime;

                            // Shot n fires when the timer passes AimTime + BulletSpeed × n. With
                            // AimTime 1 and BulletSpeed 0.2, shots come at 1.0, 1.2, 1.4 and so
                            // on, at most one per frame.
                            if (FireBullet < Ammo && WeaponTimer >= CurrentAimtime + BulletSpeed * FireBullet)
                            {
                                // On the first shot it fetches the AudioSource and sound status,
                                // which later shots reuse.
                                if (SoundPlay == null)
                                {

                                    SoundPlay = this.GetComponent<AudioSource>();
                                    FireOnSoundStatus = Ingame_Sound_Manager.AudioInjection(FireOnSoundIndex);
                                    Ingame_Sound_Manager.Audio_Play(SoundPlay, FireOnSoundStatus); //파이어 개시음을 불러다 줌

                                }
                                else
                                {
                                    Ingame_Sound_Manager.Audio_Play(SoundPlay, FireOnSoundStatus);
                                }


                                for (int i = 0; i < Muzzle.Length; i++)
                                {
                                    Muzzle[i].Play();
                                }

                                // With a spread of 10 degrees, this draws from 0 to 10, and the
                                // line below shifts it to -5 to 5, centred on the facing.
                                float RandomAngle = Random.Range(0f, CurrentAngle + PU.MainWeaponAngleDebuff);
                               
                                RandomAngle = RandomAngle - (CurrentAngle + PU.MainWeaponAngleDebuff) * 0.5f;


                                // Integer range, so the upward tilt is a whole number from 0 to 4
                                // degrees.
                                int RandomHeight = Random.Range(0, 5);


                                Bullet_Script BulletObject = IngameMng.PlayerBulletPool.Player_UseBullet();
                                  
									BulletObject.transform.position = Muzzle[0].transform.position;
									BulletObject.StartPosition = BulletObject.transform.position;

                                   BulletObject.transform.rotation = transform.rotation * Quaternion.Euler(RandomHeight, RandomAngle, 0);

                                    BulletObject.Damage = Damage;
                                    BulletObject.Distance = Distance;

									// Marks the unit's root object as the shooter.
									BulletObject.MotherObj = PU.anim.transform.root.gameObject;
									BulletObject.DamageCount = 1;
                                FireBullet++;
                            }
                            #endregion

                            // Clears the burst counters so the next turn starts fresh, then
                            // switches to the return leg.
                            if (FireBullet >= Ammo)
                            {
                                WeaponTimer = 0;
                                FireBullet = 0;
                                Ammo = 0;


                                AttackEndCheck = true;
                                AttackCheck = false;
                            }

                        }
                    }
                    else
                    {
                        if (name == "CF_Drone1")
                        {
                            // Counts as arrived within 8.5 units of the anchor.
                            if (Vector3.Distance(transform.position, Drone1_Position.position) >= 8.5)
                            {
                                Nav.SetDestination(Drone1_Position.position);

                            }
                            else
                            {
                                TurnEnd = true;
                                AttackCheck = false;
                                AttackEndCheck = false;

                                TargetTransform = null;
                                TargetVector = Vector3.zero;
                                randomvec = Vector3.zero;
                                OffsetChosen = false;

								transform.rotation =  PU.transform.rotation;
                                // Counted once per turn, because TurnEnd is set in the same step
                                // and blocks this branch afterwards.
                                IngameMng.TurnEndUnit += 1;
                            }
                        }

                        else
                        {
							if (Vector3.Distance(transform.position, Drone2_Position.position) >= 8.5)
                            {
								Nav.SetDestination(Drone2_Position.position);

                            }
                            else
                            {
                                TurnEnd = true;
                                AttackCheck = false;
                                AttackEndCheck = false;


                                TargetTransform = null;
                                TargetVector = Vector3.zero;
                                randomvec = Vector3.zero;
                                OffsetChosen = false;

								transform.rotation = PU.transform.rotation;
                                IngameMng.TurnEndUnit += 1;
                            }
                        }
                    }
                }
            
            }
        
        
        
        }
		
		else if (TurnEnd)
		{
			if (name == "CF_Drone1")
			{
				if (Vector3.Distance(transform.position, Drone1_Position.position) >= 8.5)
				{
					Nav.SetDestination(Drone1_Position.position);
					
				}
				else
				{
					transform.rotation =  PU.transform.rotation;
				}
			}
			else
			{
				if (Vector3.Distance(transform.position, Drone2_Position.position) >= 8.5)
				{
					Nav.SetDestination(Drone2_Position.position);
					
				}
				else
				{
					transform.rotation = PU.transform.rotation;
				}
			}		
		}
    }
}
