// Stand-in for two CFX particle helper scripts: one stops a looping particle after a while, the
// other destroys the particle's object once the particle is done.
using UnityEngine;

/// <summary>Stops its object's looping particle after effectDuration seconds.</summary>
public class CFX_AutoStopLoopedEffect : MonoBehaviour {
	public float effectDuration = 2.5f;
	float fElapsed;

	void Update() {
		fElapsed += Time.deltaTime;
		if (fElapsed >= effectDuration) {
			GetComponent<ParticleSystem>().Stop();
		}
	}
}

/// <summary>Destroys its object once its particle is no longer alive.</summary>
public class CFX_AutoDestructShuriken : MonoBehaviour {
	void Update() {
		if (!GetComponent<ParticleSystem>().IsAlive()) {
			Destroy(gameObject);
		}
	}
}
