/*
 * Runs the intro as three states held in currentState: 0 shows the logo, 1 the first info page and
 * 2 the second. After the logo has shown for logoTime seconds, an interstitial ad is shown if one
 * is loaded, and its close event, or the lack of a loaded ad, moves on to page 1. On each page the
 * tap button appears after btnShowTime seconds. Mouse down shows the pushed texture and mouse up
 * advances, and the second page loads the play scene. Escape quits at any time.
 */
using UnityEngine;
using System.Collections;

public class Intro_Manager : MonoBehaviour {

	bool	bPause;

	bool	bShowAds;

	int		currentState;
	public GameObject intro_logo_1;
	public UI_Window scLogo1;
	Texture2D	texRelease;
	Texture2D	texPush;

	public GameObject intro_info_1;
	public UI_Window scInfo1;
	public GameObject intro_btn_tap_1;
	public UI_Window scBtn1;

	public GameObject intro_info_2;
	public UI_Window scInfo2;
	public GameObject intro_btn_tap_2;
	public UI_Window scBtn2;

	bool bActiveBtn;
	
	float	logoDeltaTime;
	float	logoTime;

	float	btnShowDeltaTime;
	float	btnShowTime;

	/// <summary>
	/// When the app resumes, the screen is set to never sleep again.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		bPause = pauseStatus;
		if (!bPause) {
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
	}

	// Use this for initialization
	void Start () {
		texRelease = (Texture2D)Resources.Load("Intro/intro_btn_tap_nor");
		texPush = (Texture2D)Resources.Load("Intro/intro_btn_tap_push");
		
		initVals ();

		loadAds ();
	}


	void onBack() {
		endApp ();
	}

	void openAds() {
		bShowAds = true;
		
		csAdmob.Instance.ShowAd ();


	}

	void endApp() {
		Application.Quit ();
	}

	void loadAds() {
		csAdmob.Instance.prepareAd ();
		// closeAds removes itself on the first close, so page 1 is entered once per subscription.
		csAdmob.Instance.OnCloseEvent += closeAds;
	}

	void closeAds() {
		csAdmob.Instance.OnCloseEvent -= closeAds;

		onPage1 ();
	}
	
	void Update () {
		// BACK KEY 
		if (Input.GetKey(KeyCode.Escape)){
			onBack ();
		}
		
		
		if (currentState == 0 && scLogo1.getShow()) {
			logoDeltaTime += Time.deltaTime;
			// The ad opens once the logo has shown for over logoTime seconds and an ad is loaded.
			// bShowAds stops a second call. Without a loaded ad, the flow moves on to page 1.
			if(logoDeltaTime > logoTime && !bShowAds) {
				if (csAdmob.Instance.getLoaded()) openAds ();
				else closeAds ();
			}
		}



		
		
		if (currentState == 1) {
			btnShowDeltaTime += Time.deltaTime;
			// Once the 2-second wait passes, showBtn1 is called again on every later frame of this
			// state.
			if (btnShowDeltaTime > btnShowTime) {
				showBtn1 (true);
			}
			
			
			// Init interaction
			if (scBtn1.getShow ()) {
				if (Input.GetMouseButtonDown (0)) {
					pressBtn1  ();
				}
				
				
				// Mouse up advances even if no matching press was seen, since only the button's
				// visibility is checked.
				if (Input.GetMouseButtonUp (0)) {
					selectBtn1  ();
				}
			}
		}
		if (currentState == 2) {
			btnShowDeltaTime += Time.deltaTime;
			if (btnShowDeltaTime > btnShowTime) {
				showBtn2 (true);
			}
			
			
			// Init interaction
			if (scBtn2.getShow ()) {
				if (Input.GetMouseButtonDown (0)) {
					pressBtn2  ();
				}
				
				
				if (Input.GetMouseButtonUp (0)) {
					selectBtn2  ();
				}
			}
		}
	}

	/// <summary>
	/// Hides every window without animation before showing the logo, so the scene starts from one
	/// known state.
	/// </summary>
	void initVals() {
		bShowAds = false;

		currentState = 0;

		btnShowDeltaTime = 0f;
		btnShowTime = 2f;

		logoDeltaTime = 0f;
		logoTime = 5f;


		hideLogo1 (false);
		hidePage1 (false);
		hideBtn1 (false);
		hidePage2 (false);
		hideBtn2 (false);

		
		onLogo1 ();

	}

	void onLogo1 () {
		currentState = 0;

		logoDeltaTime = 0f;
		logoTime = 5f;


		hidePage1 (false);
		hideBtn1 (false);
		hidePage2 (false);
		hideBtn2 (false);

		showLogo1 (true);

	}

	void onPage1() {
		currentState = 1;

		btnShowDeltaTime = 0f;
		btnShowTime = 2f;


		hideLogo1 (true);
		hidePage2 (false);
		hideBtn2 (false);
		hideBtn1 (false);
	
		showPage1 (true);
	}

	void onPage2() {
		currentState = 2;

		btnShowDeltaTime = 0f;
		btnShowTime = 2f;

		
		hideLogo1 (false);
		hideBtn1 (true);
		hidePage1 (true);

		hideBtn2 (false);
		
		showPage2 (true);
	}

	void onPlay() {
		// Replaces the current scene with the one named play, loading it in the background.
		Application.LoadLevelAsync ("play");
	}
	
	/// <summary>
	/// Loads a scene additively, yielding each frame and logging progress until the operation
	/// finishes.
	/// </summary>
	IEnumerator loadAsync(string levelName){
		AsyncOperation operation = Application.LoadLevelAdditiveAsync(levelName);
		while (!operation.isDone) {
			yield return operation.isDone;
			Debug.Log ("loading progress: " + operation.progress);
		}
		Debug.Log ("load done");
	}




	// logo...
	void showLogo1(bool bAnim) {
		scLogo1.onShow (bAnim);
	}

	void hideLogo1(bool bAnim) {
		scLogo1.onHide (bAnim);
	}
	// info...

	void showPage1(bool bAnim) {
		scInfo1.onShow (bAnim);
	}
	
	void hidePage1(bool bAnim) {
		scInfo1.onHide (bAnim);
	}

	void showPage2(bool bAnim) {
		scInfo2.onShow (bAnim);
	}
	
	void hidePage2(bool bAnim) {
		scInfo2.onHide (bAnim);
	}

	// btn...
	void showBtn1(bool bAnim) {
		scBtn1.onShow (bAnim);
	}
	
	void hideBtn1(bool bAnim) {
		scBtn1.onHide (bAnim);
	}

	void pressBtn1() {
		// texPush and texRelease are shared by both tap buttons.
		intro_btn_tap_1.GetComponent<Renderer> ().material.SetTexture ("_MainTex", texPush);
	}

	void selectBtn1() {
		intro_btn_tap_1.GetComponent<Renderer> ().material.SetTexture ("_MainTex", texRelease);
		// Advancing resets the button timer, so the second page's button waits another 2 seconds.
		onPage2 ();
	}


	void showBtn2(bool bAnim) {
		scBtn2.onShow (bAnim);
	}
	
	void hideBtn2(bool bAnim) {
		scBtn2.onHide (bAnim);
	}
	
	void pressBtn2() {
		intro_btn_tap_2.GetComponent<Renderer> ().material.SetTexture ("_MainTex", texPush);
	}
	
	void selectBtn2() {
		intro_btn_tap_2.GetComponent<Renderer> ().material.SetTexture ("_MainTex", texRelease);
		onPlay();
	}
}
