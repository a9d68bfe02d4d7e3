using UnityEngine;

public class MoveEffectRabit : MonoBehaviour {
	private Vector3 target;
	// Use this for initialization
	void Start () {
		// Target is read once at start; later moves of the tagged object are not followed.
		target = GameObject.FindWithTag ("rabbitext").transform.position;
		
	}
	
	// Update is called once per frame
	void Update () {
		// Restarts the tween every frame toward the same point, so the object keeps easing toward
		// it.
		iTween.MoveTo(gameObject, target, 0.6f);
	}
}
