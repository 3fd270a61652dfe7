using UnityEngine;

public class ForwardDirection : MonoBehaviour {

	public CardboardHead head ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// The Gaze Ray that should be used for all user interactions.
	public Ray Gaze {
		// Passes through the Cardboard head's gaze ray; head must be assigned.
		get {
			return head.Gaze ;
		}
	}
}
