/*
 * Fires a main weapon that makes one shot per turn: a pooled SLZScript object is stretched across
 * an arc in front of the unit, and the weapon then holds for a set time before ending the turn.
 * The constructor caches the muzzle particles and two marker transforms, LeftTransform and
 * RightTransform, which WeaponAttack repositions to measure the arc. WeaponTimer, FireBullet and
 * TurnEndStarted carry state between per-frame calls and are reset together when the animator
 * reaches Hide.
 */
using UnityEngine;

internal class SLZ : Player_Weapon
{
    private Transform LeftTransform;
    private Transform RightTransform;
    private bool TurnEndStarted;

	public SLZ(Equip equip, Transform T)
	{
        this.Muzzle = T.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/SLZ/SLZ_Center").GetComponentsInChildren<ParticleSystem>();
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
        LeftTransform = T.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/SLZ/LeftForward");
        RightTransform = T.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/SLZ/RightForward");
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
		// On the first call of a turn, all three sounds are loaded if no AudioSource is cached
		// yet. Then the fire-on sound plays and every TweenRotation under the main weapon plays
		// forward.
		if (WeaponTimer < 0)
		{
			WeaponTimer = 0;
			PU.anim.SetTrigger("OtherTrigger");
			PU.anim.SetBool("Attack", true);
			AimScript.IsAiming = true;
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

            //발사 로테이션
            foreach (TweenRotation R in AimScript.MainWeaponObject.GetComponentsInChildren<TweenRotation>())
            {
                R.PlayForward();
            }        }
        CurrentBaseState = PU.anim.GetCurrentAnimatorStateInfo(0);
        WeaponTimer += Time.deltaTime;

		// FireBullet < 1 allows exactly one shot per turn, due once WeaponTimer reaches
		// CurrentAimtime.
		if (FireBullet < 1 && WeaponTimer >= CurrentAimtime + BulletSpeed * FireBullet)
		{
            for (int i = 0; i < Muzzle.Length; i++)
            {
                Muzzle[i].Play();
            }
            Ingame_Sound_Manager.Audio_Play(SoundPlay, FireStartSoundStatus);
            
            // Both markers start at the unit, then each is turned Bullet / 2 degrees to its side
            // and pushed Distance ahead, so Bullet acts as the arc's angle. The division is
            // integer, so Bullet 45 gives 22 degrees.
            LeftTransform.position = RightTransform.position = LeftTransform.position = PU.transform.position;

            LeftTransform.rotation = PU.transform.localRotation * Quaternion.Euler(0, -Bullet / 2, 0);
            RightTransform.rotation = PU.transform.localRotation * Quaternion.Euler(0, Bullet / 2, 0);
            LeftTransform.position += (LeftTransform.forward) * Distance;
            RightTransform.position += (RightTransform.forward) * Distance;
            // Facing Right makes LeftTransform.forward run along the chord, so half the chord
            // length from Left lands on its midpoint. With Bullet 60 and Distance 10 the points
            // sit 30 degrees either side and 10 apart, so the Cube is 10 wide and 6 high, centred
            // 3 units up.
            LeftTransform.LookAt(RightTransform);

			SLZScript SLZ = IngameMng.PlayerBulletPool.SLZ_Use();
			SLZ.transform.rotation = PU.transform.rotation;
			SLZ.transform.position = LeftTransform.position + new Vector3(0, 3, 0) + (LeftTransform.forward) * Vector3.Distance(LeftTransform.position, RightTransform.position) * 0.5f;
            SLZ.transform.FindChild("Cube").localScale = new Vector3(Vector3.Distance(LeftTransform.position, RightTransform.position), 6, 1);
            // Damage is used here as the effect's active time, and the end condition below waits
            // the same amount past the shot.
            SLZ.ActiveTime = Damage;

            FireBullet++;
            // The whole Bullet value is taken from the magazine at once, with no NoBulletBuff
            // roll.
            Magazine -= Bullet;
        }
        // After the shot, FireBullet is 1 and the turn ends once the timer passes CurrentAimtime +
        // BulletSpeed + Damage. From then on this block runs every frame, stopping the muzzle
        // particles and reversing the tweens, until the Hide state lets the method return true.
        if (FireBullet >= 1 && WeaponTimer >= CurrentAimtime + BulletSpeed * FireBullet + Damage)
        {
            //발사 정지 로테이션
            foreach (TweenRotation R in AimScript.MainWeaponObject.GetComponentsInChildren<TweenRotation>())
            {
                R.PlayReverse();
            }

            // The fire-off sound starts once; this block runs every frame until the unit hides.
            if (!TurnEndStarted)
            {
                Ingame_Sound_Manager.Audio_Off(PU.gameObject);
                Ingame_Sound_Manager.Audio_Play(SoundPlay, FIreOffSoundStatus);
                TurnEndStarted = true;
            }
            AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().enabled = false;
            if (CurrentBaseState.fullPathHash == Animator.StringToHash("Base Layer.Other_Idle"))
            {
                AimScript.IsAiming = false;
            }
            PU.anim.SetBool("Attack", false);
			AimScript.IsAiming = false;
			PU.anim.SetTrigger("TurnEndTrigger");
            for (int i = 0; i < Muzzle.Length; i++)
            {
                Muzzle[i].Stop();
            }

            if (CurrentBaseState.fullPathHash == Animator.StringToHash("Base Layer.Hide"))
			{
				WeaponTimer = -10f;
				FireBullet = 0;
				TurnEndStarted = false;
				return true;
			} 
		}
        
        return false;
	}
}
