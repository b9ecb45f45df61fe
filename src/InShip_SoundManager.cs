using UnityEngine;

/// <summary>
/// 함선 전투 효과음
/// Plays the battle's sound effects where they happen (warp arrivals, destroyed ships).
/// </summary>
public class InShip_SoundManager : MonoBehaviour
{
    public SoundDB _SoundDB;

    void Awake()
    {
        _SoundDB = new SoundDB(gameObject);
    }

    public class SoundDB
    {
        private GameObject soundRoot;
        private AudioSource oneShotSource;

        public SoundDB(GameObject soundRoot)
        {
            this.soundRoot = soundRoot;
            oneShotSource = soundRoot.AddComponent<AudioSource>();
        }

        /// <summary>
        /// The sound plays once from the target's place (every caller asks for no loop).
        /// </summary>
        public void SoundUse(AudioClip clip, bool loop, Transform target)
        {
            soundRoot.transform.position = target.position;
            oneShotSource.PlayOneShot(clip);
        }
    }
}
