/*
 * Result button that marks selection by showing a border window instantly and hides that border on
 * release, show or hide. Hiding also hides the main window and disables the collider, so the
 * button stops receiving hits.
 */
using UnityEngine;

public class Btn_Result : MonoBehaviour {

	public UI_Window scWnd;

	public UI_Window scBorderWnd;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void onSelect() {
		scBorderWnd.onShow (false);
	}
	
	public void onRelease() {
		scBorderWnd.onHide (false);
	}

	public void onShow(bool bAnim) {
		scBorderWnd.onHide (false);
		this.gameObject.GetComponent<Collider> ().enabled = true;
	}

	public void onHide(bool bAnim) {
		scBorderWnd.onHide (false);
		scWnd.onHide(bAnim);
		this.gameObject.GetComponent<Collider> ().enabled = false;
	}
	
	public bool getShow () {
		return scWnd.getShow ();
	}
}
