using UnityEngine;

/// <summary>
/// Advances the particle system on real time, so it keeps playing when Time.timeScale is 0.
/// </summary>
public class ParticaleAnimator : MonoBehaviour {

	double lastTime;
	ParticleSystem particle;

	void Awake() {
		particle = GetComponent<ParticleSystem>();
	}

	// Use this for initialization
	void Start () {
		lastTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		float deltaTime = Time.realtimeSinceStartup - (float)lastTime;
		// The two flags simulate child systems too and keep playing from the current state instead
		// of restarting.
		particle.Simulate(deltaTime, true, false);
		lastTime = Time.realtimeSinceStartup;
	}
}
