/*
 * Fires a rifle-type main weapon over one turn, one frame per WeaponAttack call. The constructor
 * copies stats, display name and sound indices from an Equip and caches the muzzle particle
 * systems. Each call advances WeaponTimer and, once a shot's scheduled time has passed, releases
 * at most one pooled bullet. A negative timer marks a fresh turn. After the last bullet or an
 * empty magazine, the method returns true once the animator reaches Hide and resets the timer to
 * -10.
 */
using UnityEngine;

// 크로스파이어

internal class CrossFire : Player_Weapon
{
	public CrossFire(Equip equip, Transform T)
	{
        this.Muzzle = T.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/CF_Rifle/BulletShoot").GetComponentsInChildren<ParticleSystem>();
        this.Index = equip.EquipIndex;
        // Only Korean and English set Name; for any other language setting, Name keeps whatever
        // value it already had.
        if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
        {
            this.Name = equip.EquipName;
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
        {
            this.Name = equip.EquipName_Eng;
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
	}

	public override bool WeaponChange(WeaponAIM AimScript)
	{
		AimScript.SubWeaponObject.SetActive(false);
		AimScript.MainWeaponObject.SetActive(true);
		AimScript.SubWeaponHold = false;
		AimScript.MainWeaponHold = true;
		return false;
	}
	public override bool WeaponAttack(WeaponAIM AimScript, Player_Unit PU, int Bullet, GameMng IngameMng)
	{
		// The turn starts on the first call after a reset, while WeaponTimer is still negative, so
		// the animator trigger and aim flags are set once rather than every frame.
		if (WeaponTimer < 0)
		{
			WeaponTimer = 0;
			PU.anim.SetTrigger("OtherTrigger");
			PU.anim.SetBool("Attack", true);
			AimScript.IsAiming = true;
        }
        CurrentBaseState = PU.anim.GetCurrentAnimatorStateInfo(0);
        WeaponTimer += Time.deltaTime;

		// Shot n, counting from 0, is due at CurrentAimtime + BulletSpeed * n. With aim time 1 and
		// BulletSpeed 0.2, shots leave at 1.0, 1.2 and 1.4 seconds, and at most one fires per
		// frame.
		if (FireBullet < Bullet && WeaponTimer >= CurrentAimtime + BulletSpeed * FireBullet)
		{
            if (this.SoundPlay == null)
            {
                this.SoundPlay = PU.anim.gameObject.GetComponent<AudioSource>();
                FireOnSoundStatus = Ingame_Sound_Manager.AudioInjection(FireOnSoundIndex);
                Ingame_Sound_Manager.Audio_Play(this.SoundPlay, FireOnSoundStatus);
            }
            else
            {
                Ingame_Sound_Manager.Audio_Play(this.SoundPlay, FireOnSoundStatus);
            }

            if (FireBullet == 0)
            {
                AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().PlayForward();
            }
            for (int i = 0; i < Muzzle.Length; i++)
            {
                Muzzle[i].Play();
            }

            // Yaw spread is centred on the facing direction: with CurrentAngle 8 and a debuff of
            // 2, the range 0..10 is shifted by 5 to give -5..5 degrees, and pitch adds 0 to 4
            // whole degrees.
            float BulletAngle = UnityEngine.Random.Range(0f, CurrentAngle + PU.MainWeaponAngleDebuff) - (CurrentAngle + PU.MainWeaponAngleDebuff) * 0.5f;
            int YRandomAngle = UnityEngine.Random.Range(0, 5);

            Bullet_Script B = IngameMng.PlayerBulletPool.Player_UseBullet();
            B.transform.position = Muzzle[0].transform.position;
            B.StartPosition = B.transform.position;
            B.transform.rotation = PU.anim.transform.rotation * Quaternion.Euler(YRandomAngle, BulletAngle, 0);
            int Damage = 0;
            {
                // Any item damage buff is spent on this one shot. The 0..99 roll crits when it is
                // at most the total critical chance, so a value of 10 crits on 11 of 100 rolls and
                // doubles the damage.
                Damage = this.Damage + PU.DefaultDamage + PU.ItemDamageBuff;
                PU.ItemDamageBuff = 0;
                YRandomAngle = UnityEngine.Random.Range(0, 100);
                if (YRandomAngle <= PU.DefaultCritical + PU.CriticalBuff)
                {
                    B.Damage = Damage * 2;
                }
                else
                {
                    B.Damage = Damage;
                }
            }

            B.RewardGold = PU.GetGoldBuff;
            B.RewardParticle = PU.GetParticleBuff;
            B.ItemDrop = PU.ItemDrop;
            B.Distance = Distance;
            B.MotherObj = PU.anim.transform.root.gameObject;
            B.DamageCount = 1;

            // Only a roll of 1..100 above NoBulletBuff uses ammo, so NoBulletBuff 30 leaves the
            // magazine untouched on 30 of 100 shots.
            if(PU.NoBulletBuff < UnityEngine.Random.Range(1,101))
            {
                Magazine--;
            }
            
            FireBullet++;
            
            
		}

		// This block repeats every frame once firing is over. The turn completes only when the
		// animator reports Base Layer.Hide, and until then the method keeps returning false.
		if (FireBullet >= Bullet || Magazine == 0)
		{
            AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().enabled = false;
            if (CurrentBaseState.fullPathHash == Animator.StringToHash("Base Layer.Other_Idle"))
            {
                AimScript.IsAiming = false;
            }
            PU.anim.SetBool("Attack", false);
            AimScript.IsAiming = false;
            PU.anim.SetTrigger("TurnEndTrigger");

            if (CurrentBaseState.fullPathHash == Animator.StringToHash("Base Layer.Hide"))
			{
				WeaponTimer = -10f;
				FireBullet = 0;
				return true;
			} 
		}
        
        return false;
	}
}
