/*
 * Drives a gaze reticle: each frame it moves toward a point 5 units along csFwd's gaze ray and
 * turns to face away from the head. While a press is held, it shows one aims texture per frame.
 * After the 49th texture it marks a selection, which callers poll through getSelect. onRelease or
 * onPressReset restore the plain texture.
 */
using UnityEngine;
using System.Collections;

public class Aim : MonoBehaviour {

	public ForwardDirection csFwd;
	bool isSelect;
	bool isPress;
	int pressCount;
	float distSeconds;
	int idxPress;
	float framesPerSecond;
	Texture2D aim_nor;
	Texture2D[] aims;
	/// <summary>
	/// Largest step, in world units, that the reticle moves toward the gaze point in one frame.
	/// </summary>
	float delta = 5f;
	// Use this for initialization
	void Start () {
		isSelect = false;
		isPress = false;
		pressCount = 0;
		distSeconds = 3.0f;
		idxPress = 0;

		aim_nor = (Texture2D)Resources.Load("Aim/target1");

		// There are 49 entries, matching the idxPress == 48 check in Update, so changing the count
		// means changing both.
		aims = new Texture2D[49];
		aims[0] = (Texture2D)Resources.Load("Aim/select/icon0");
		aims[1] = (Texture2D)Resources.Load("Aim/select/icon1");
		aims[2] = (Texture2D)Resources.Load("Aim/select/icon2");
		aims[3] = (Texture2D)Resources.Load("Aim/select/icon3");
		aims[4] = (Texture2D)Resources.Load("Aim/select/icon4");
		aims[5] = (Texture2D)Resources.Load("Aim/select/icon5");
		aims[6] = (Texture2D)Resources.Load("Aim/select/icon6");
		aims[7] = (Texture2D)Resources.Load("Aim/select/icon7");
		aims[8] = (Texture2D)Resources.Load("Aim/select/icon8");
		aims[9] = (Texture2D)Resources.Load("Aim/select/icon9");
		aims[10] = (Texture2D)Resources.Load("Aim/select/icon10");
		aims[11] = (Texture2D)Resources.Load("Aim/select/icon11");
		aims[12] = (Texture2D)Resources.Load("Aim/select/icon12");
		aims[13] = (Texture2D)Resources.Load("Aim/select/icon13");
		aims[14] = (Texture2D)Resources.Load("Aim/select/icon14");
		aims[15] = (Texture2D)Resources.Load("Aim/select/icon15");
		aims[16] = (Texture2D)Resources.Load("Aim/select/icon16");
		aims[17] = (Texture2D)Resources.Load("Aim/select/icon17");
		aims[18] = (Texture2D)Resources.Load("Aim/select/icon18");
		aims[19] = (Texture2D)Resources.Load("Aim/select/icon19");
		aims[20] = (Texture2D)Resources.Load("Aim/select/icon20");
		aims[21] = (Texture2D)Resources.Load("Aim/select/icon21");
		aims[22] = (Texture2D)Resources.Load("Aim/select/icon22");
		aims[23] = (Texture2D)Resources.Load("Aim/select/icon23");
		aims[24] = (Texture2D)Resources.Load("Aim/select/icon24");
		aims[25] = (Texture2D)Resources.Load("Aim/select/icon25");
		aims[26] = (Texture2D)Resources.Load("Aim/select/icon26");
		aims[27] = (Texture2D)Resources.Load("Aim/select/icon27");
		aims[28] = (Texture2D)Resources.Load("Aim/select/icon28");
		aims[29] = (Texture2D)Resources.Load("Aim/select/icon29");
		aims[30] = (Texture2D)Resources.Load("Aim/select/icon30");
		aims[31] = (Texture2D)Resources.Load("Aim/select/icon31");
		aims[32] = (Texture2D)Resources.Load("Aim/select/icon32");
		aims[33] = (Texture2D)Resources.Load("Aim/select/icon33");
		aims[34] = (Texture2D)Resources.Load("Aim/select/icon34");
		aims[35] = (Texture2D)Resources.Load("Aim/select/icon35");
		aims[36] = (Texture2D)Resources.Load("Aim/select/icon36");
		aims[37] = (Texture2D)Resources.Load("Aim/select/icon37");
		aims[38] = (Texture2D)Resources.Load("Aim/select/icon38");
		aims[39] = (Texture2D)Resources.Load("Aim/select/icon39");
		aims[40] = (Texture2D)Resources.Load("Aim/select/icon40");
		aims[41] = (Texture2D)Resources.Load("Aim/select/icon41");
		aims[42] = (Texture2D)Resources.Load("Aim/select/icon42");
		aims[43] = (Texture2D)Resources.Load("Aim/select/icon43");
		aims[44] = (Texture2D)Resources.Load("Aim/select/icon44");
		aims[45] = (Texture2D)Resources.Load("Aim/select/icon45");
		aims[46] = (Texture2D)Resources.Load("Aim/select/icon46");
		aims[47] = (Texture2D)Resources.Load("Aim/select/icon47");
		aims[48] = (Texture2D)Resources.Load("Aim/select/icon48");
	}
	
	// Update is called once per frame
	void Update () {
		Ray gazeRay = csFwd.Gaze ;

		Vector3 gazePos = gazeRay.GetPoint (5f) ;
		// MoveTowards caps each step at delta, so if the gaze holds still, a point 12 units away
		// takes three frames (5, 5, 2).
		this.transform.position = Vector3.MoveTowards (this.transform.position, gazePos, delta);

		// Aims the forward axis along the line from the head through the reticle. The X turn below
		// is added to this fresh rotation each frame, so it does not accumulate.
		this.transform.rotation = 
			Quaternion.LookRotation (this.transform.position - csFwd.gameObject.transform.position);
		this.transform.Rotate (new Vector3(90, 0, 0));

		if (isPress) {
			++pressCount;
			// pressCount was just raised from 0, so this runs on every pressed frame: frame 1
			// shows icon0, and frame 49 shows icon48 and selects.
			if(pressCount > 0) {
				this.gameObject.GetComponent<Renderer> ().material.SetTexture ("_MainTex", aims [idxPress]);

				// The index wraps to 0 and onSelect clears isPress, so icon48 stays on the
				// material until onRelease.
				if(idxPress == 48) {
					idxPress = 0;

					onSelect();
				}
				else{
					++idxPress;
				}

				pressCount = 0;
			}
		}
	}

	/// <summary>
	/// Clears any earlier selection, so getSelect stays false until the animation completes again.
	/// </summary>
	public void onPress(){
		isSelect = false;
		isPress = true;
		pressCount = 0;
		distSeconds = 3.0f;
	}

	/// <summary>
	/// Cancels a press at any frame; the index returns to 0, so the next press restarts from icon0.
	/// </summary>
	public void onRelease(){
		isSelect = false;
		isPress = false;
		idxPress = 0;

		this.gameObject.GetComponent<Renderer> ().material.SetTexture ("_MainTex", aim_nor);
	}

	public void onPressReset(){
		StartCoroutine (resetWithDelay (1f)) ;
	}
	/// <summary>
	/// Releases at once, then after delay seconds zeros the counters again, which restarts the
	/// animation of any press begun during the wait.
	/// </summary>
	IEnumerator resetWithDelay(float delay){
		onRelease ();

		yield return new WaitForSeconds(delay);

		pressCount = 0;
		idxPress = 0;
	}

	void onSelect() {
		isPress = false;
		isSelect = true;
	}

	public bool getSelect() {
		return isSelect;
	}
}
