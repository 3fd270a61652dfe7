/*
 * Confirm button that swaps between normal and pushed textures on push and release. Showing and
 * hiding toggle its collider together with the UI_Window it forwards to, so it can only be hit
 * while shown.
 */
using UnityEngine;

public class Btn_Confirm : MonoBehaviour {

	public UI_Window scWnd;

	Texture2D	texRelease;
	Texture2D	texPush;

	// Use this for initialization
	void Start () {
		texRelease = (Texture2D)Resources.Load("UI/play_btn_confirm_nor");
		texPush = (Texture2D)Resources.Load("UI/play_btn_confirm_push"); 
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void onPush () {
		this.gameObject.GetComponent <Renderer> ().material.SetTexture ("_MainTex", texPush);
	}

	public void onRelease() {
		this.gameObject.GetComponent <Renderer> ().material.SetTexture ("_MainTex", texRelease);
	}

	public void onShow(bool bAnim) {
		this.gameObject.GetComponent<Collider> ().enabled = true;
		scWnd.onShow (bAnim);
	}

	public void onHide(bool bAnim) {
		this.gameObject.GetComponent<Collider> ().enabled = false;
		scWnd.onHide (bAnim);
	}

	/// <summary>
	/// Visibility is read from the window, not from the collider.
	/// </summary>
	public bool getShow () {
		return scWnd.getShow ();
	}
}
