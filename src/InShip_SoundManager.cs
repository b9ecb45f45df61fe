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
        /// A one-shot sound plays from the target's place; a looping one gets a source of its own
        /// that follows the target.
        /// </summary>
        public AudioSource SoundUse(AudioClip clip, bool loop, Transform target)
        {
            if (loop)
            {
                AudioSource loopSource = new GameObject("LoopSound").AddComponent<AudioSource>();
                loopSource.transform.parent = target;
                loopSource.transform.localPosition = Vector3.zero;
                loopSource.clip = clip;
                loopSource.loop = true;
                loopSource.Play();
                return loopSource;
            }

            soundRoot.transform.position = target.position;
            oneShotSource.PlayOneShot(clip);
            return oneShotSource;
        }
    }
}
