/*
 * Skip button that, once its window is shown, waits delayTime seconds and then spins about its own
 * up axis at fAngle degrees per second.
 */
using UnityEngine;

public class Btn_Skip : MonoBehaviour {
	public UI_Window scWnd;

	public float fAngle;
	public float delayTime;
	float deltaTime;
	// Use this for initialization
	void Start () {
		initVals ();
	}
	
	// Update is called once per frame
	void Update () {
		if (scWnd.getShow ()) {
			deltaTime += Time.deltaTime;
			if(deltaTime >= delayTime) {
				this.gameObject.transform.Rotate (Vector3.up, fAngle * Time.deltaTime);
			}
		}
	}

	void initVals() {
		deltaTime = 0f;
	}

	public void onShow(bool bAnim) {
		// Resetting the timer here makes each showing wait the full delay again.
		initVals ();
		scWnd.onShow (bAnim);
		this.gameObject.GetComponent<Collider> ().enabled = true;
	}
	
	public void onHide(bool bAnim) {
		scWnd.onHide (bAnim);
		this.gameObject.GetComponent<Collider> ().enabled = false;
	}

	public bool getShow () {
		return scWnd.getShow ();
	}
}
