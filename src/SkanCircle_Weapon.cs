/*
 * Fires two rotating lasers that sweep toward each other and damage whatever they report hitting,
 * instead of spawning bullets. The constructor finds the two Ingame_LaserScript components under
 * Skan_Circle_Body. Each WeaponAttack call advances WeaponTimer. When a step is due, it turns both
 * laser pivots one degree, applies damage for each laser's current hit and counts two shots. The
 * turn ends once the sweep passes Bullet or the magazine reads zero, switching the lasers off and
 * returning true without waiting on the animator.
 */
using UnityEngine;

internal class SkanCircle_Weapon : Player_Weapon
{
	/// <summary>
	/// Entries 0 and 1 are the two lasers; the step loop below walks exactly these two.
	/// </summary>
	private  Ingame_LaserScript[] LS = new Ingame_LaserScript[2];

	public SkanCircle_Weapon(Equip equip, Transform T)
    {
        this.Index = equip.EquipIndex;
        if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
        {
            this.Name = equip.EquipName;
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
        {
            this.Name = equip.EquipName_Eng;
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
        {
            this.Name = equip.EquipName_Dch;
        }
        this.MaxMagazine = (this.RemainMaxMagazine = equip.EquipMaxMagazine);
        this.Magazine = equip.EquipMagazine;
        this.CurrentAimtime = equip.EquipCurrentAimtime;
        this.ReloadTime = equip.EquipReloadTime;
        this.BulletSpeed = equip.EquipBulletSpeed;
        this.MinAngle = equip.EquipMinAngle;
        this.CurrentAngle = equip.EquipCurrentAngle;
        this.Distance = equip.EquipDistance;
        this.Damage = equip.EquipDamage;
        this.Effect = equip.EquipBasicEffect;
        this.Passive = equip.Passive;

        this.FireOnSoundIndex = equip.FireOnSound;
        this.FireStartSoundIndex = equip.FireStartSound;
        this.FireOffSoundIndex = equip.FireEndSound;

        LS[0] = T.transform.FindChild("Skan_Circle_Body/AttackObject_1").GetComponentInChildren<Ingame_LaserScript>();
        LS[1] = T.transform.FindChild("Skan_Circle_Body/AttackObject_2").GetComponentInChildren<Ingame_LaserScript>();
    }

    /// <summary>
    /// Changes no objects or hold flags and just returns false.
    /// </summary>
    public override bool WeaponChange(WeaponAIM AimScript)
    {
        return false;
    }
    public override bool WeaponAttack(WeaponAIM AimScript, Player_Unit PU, int Bullet, GameMng IngameMng)
    {
        if (WeaponTimer < 0)
        {
            WeaponTimer = 0;

            // Laser range is copied from the weapon's Distance at the start of every turn.
            LS[0].Distance = LS[1].Distance = Distance;

            if (this.SoundPlay == null)
            {
                this.SoundPlay = PU.anim.gameObject.GetComponent<AudioSource>();
                FireOnSoundStatus = Ingame_Sound_Manager.AudioInjection(FireOnSoundIndex);
                FireStartSoundStatus = Ingame_Sound_Manager.AudioInjection(FireStartSoundIndex);
                FIreOffSoundStatus = Ingame_Sound_Manager.AudioInjection(FireOffSoundIndex);
                Ingame_Sound_Manager.Audio_Play(this.SoundPlay, FireOnSoundStatus);
            }
            else
            {
                Ingame_Sound_Manager.Audio_Play(this.SoundPlay, FireOnSoundStatus);
            }
        }
        WeaponTimer += Time.deltaTime;
        
        // A step is due at CurrentAimtime + BulletSpeed * FireBullet, and FireBullet grows by 2
        // per step, so steps come 2 * BulletSpeed seconds apart.
        if ((float)(FireBullet - 2) < (float)Bullet / BulletSpeed && WeaponTimer >= CurrentAimtime + BulletSpeed * FireBullet)
        {
            //발사 로테이션
            if (FireBullet == 0)
            {
                Ingame_Sound_Manager.Audio_Play(SoundPlay, FireStartSoundStatus);
                LS[0].laserOn = LS[1].laserOn = true;
                // The pivots, each laser's grandparent, start Bullet / 2 degrees to either side;
                // stepping +1 and -1 degree turns them toward the centre.
                LS[0].transform.parent.parent.localRotation = Quaternion.Euler(0, -Bullet / 2, 0);
                LS[1].transform.parent.parent.localRotation = Quaternion.Euler(0, Bullet / 2, 0);
            }

            for (int i = 0; i < 2; ++i)
            {
                if (i == 0)
                {
                    LS[0].transform.parent.parent.localRotation *= Quaternion.Euler(0, 1, 0);
                }
                else if (i == 1)
                {
                    LS[1].transform.parent.parent.localRotation *= Quaternion.Euler(0, -1, 0);
                }
                // 빔에 적이 맞았으면..
                if (LS[i].hit_check)
                {
                    if (LS[i].hit.transform.root.CompareTag("Enemy"))
                    {
                        Enemy_Unit EU = LS[i].hit.transform.root.GetComponent<Enemy_Unit>();
                        int Damage = 0;
                        {
                            // Damage is rolled again for every laser hit on every step, and the
                            // item damage buff is consumed by the first hit that uses it. The
                            // 0..99 roll doubles damage when it is at most the critical chance.
                            Damage = this.Damage + PU.DefaultDamage + PU.ItemDamageBuff;
                            PU.ItemDamageBuff = 0;
                            int CriticalChance = UnityEngine.Random.Range(0, 100);
                            if (CriticalChance <= PU.DefaultCritical + PU.CriticalBuff)
                            {
                                Damage *= 2;
                            }
                        }

                        // A lethal hit is set up before health is lowered: the item drop value is
                        // passed on, child rigidbodies go non-kinematic and the collider is
                        // switched off.
                        if (EU.CurrentHealth <= Damage)
                        {
                            EU.ItemDropBuff = PU.ItemDrop;

                            foreach (Rigidbody R in EU.GetComponentsInChildren<Rigidbody>())
                            {
                                R.isKinematic = false;
                            }
                            // Enemies whose Index is one of these three strings keep their
                            // Animator and get no push. Others lose their Animator and, when the
                            // hit has a rigidbody, are pushed along the laser's forward with force
                            // 10.
                            if (LS[i].hit.transform.root.GetComponent<Enemy_Unit>().Index != "5000301"
                                && LS[i].hit.transform.root.GetComponent<Enemy_Unit>().Index != "5000302"
                                && LS[i].hit.transform.root.GetComponent<Enemy_Unit>().Index != "5000881")
                            {
                                if (LS[i].hit.rigidbody != null)
                                {
                                    LS[i].hit.rigidbody.AddForce(LS[i].transform.forward * 10f);
                                }
                                
                                EU.GetComponent<Animator>().enabled = false;
                            }
                            EU.transform.GetComponent<Collider>().enabled = false;

                            // Rewards grow by the buff as a rounded percent: RewardGold 200 with
                            // GetGoldBuff 15 gains 30, giving 230.
                            EU.RewardGold += Mathf.RoundToInt(EU.RewardGold * PU.GetGoldBuff * 0.01f);
                            EU.RewardParticle += Mathf.RoundToInt(EU.RewardParticle * PU.GetParticleBuff * 0.01f);
                        }

                        // Health is lowered on every hit, lethal or not, and the damage figure is
                        // shown in red on the enemy's HUDText.
                        EU.CurrentHealth -= Damage;
                        EU.EnemyUI.GetComponent<HUDText>().Add("-" + Damage, Color.red, 0);
                    }
                    else if (LS[i].hit.transform.root.CompareTag("Kappa"))
                    {
                        // Kappa targets get the same damage and reward handling, but no rigidbody,
                        // push or collider change.
                        Enemy_Kappa EK = LS[i].hit.transform.root.GetComponent<Enemy_Kappa>();
                        int Damage = 0;
                        {
                            Damage = this.Damage + PU.DefaultDamage + PU.ItemDamageBuff;
                            PU.ItemDamageBuff = 0;
                            int CriticalChance = UnityEngine.Random.Range(0, 100);
                            if (CriticalChance <= PU.DefaultCritical + PU.CriticalBuff)
                            {
                                Damage *= 2;
                            }
                        }

                        if (EK.CurrentHealth <= Damage)
                        {
                            EK.ItemDropBuff = PU.ItemDrop;

                            EK.RewardGold += Mathf.RoundToInt(EK.RewardGold * PU.GetGoldBuff * 0.01f);
                            EK.RewardParticle += Mathf.RoundToInt(EK.RewardParticle * PU.GetParticleBuff * 0.01f);
                        }

                        EK.CurrentHealth -= Damage;
                        EK.EnemyUI.GetComponent<HUDText>().Add("-" + Damage, Color.red, 0);
                    }
                    else if (LS[i].hit.transform.root.CompareTag("KappaGenerator"))
                    {
                        // A KappaGenerator only loses health and shows the number; there is no
                        // lethal handling here.
                        KappaGenerator KG = LS[i].hit.transform.root.GetComponent<KappaGenerator>();
                        int Damage = 0;
                        {
                            Damage = this.Damage + PU.DefaultDamage + PU.ItemDamageBuff;
                            PU.ItemDamageBuff = 0;
                            int CriticalChance = UnityEngine.Random.Range(0, 100);
                            if (CriticalChance <= PU.DefaultCritical + PU.CriticalBuff)
                            {
                                Damage *= 2;
                            }
                        }
                        KG.CurrentHealth -= Damage;
                        KG.EnemyUI.GetComponent<HUDText>().Add("-" + Damage, Color.red, 0);
                    }
                }
            }

            FireBullet += 2;

            // Ammo is spent two at a time per step unless the 1..100 roll is at or below
            // NoBulletBuff.
            if(PU.NoBulletBuff < UnityEngine.Random.Range(1,101))
            {
                Magazine -= 2;
            }
        }
        // With Bullet 60 the sweep ends when FireBullet reaches 62, after 31 steps. By then each
        // laser has turned 31 degrees from its 30-degree start and just crossed the centre.
        if (FireBullet - 2 >= Bullet || Magazine == 0)
		{
            // Ending stops audio on the unit, plays the fire-off sound and sets the timer to -10,
            // so the next call starts a new turn.
            Ingame_Sound_Manager.Audio_Off(PU.gameObject);
            Ingame_Sound_Manager.Audio_Play(SoundPlay, FIreOffSoundStatus);
            LS[0].laserOn = LS[1].laserOn = false;
            WeaponTimer = -10f;
			FireBullet = 0;
			return true;
		}
        
        return false;
	}
}
