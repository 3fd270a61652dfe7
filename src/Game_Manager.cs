/*
 * Drives a gaze-controlled Cardboard app through main, info, play, result and end screens, each
 * owned by its own manager that receives the gaze ray from Update only while gameState names it.
 * Start hides everything and, after a 2 second coroutine, opens the main screen. The onX methods
 * then advance gameState in the order main, info, play, result, end, placing the camera and
 * showing each screen. After the end screen, offEnd either shows a two-button popup, which takes
 * over gaze input while visible, or reloads the play scene after 2 seconds. The popup buttons
 * either reload play or open an external page through Application.OpenURL, and the choice is
 * remembered in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

public class Game_Manager : MonoBehaviour {

	/// <summary>
	/// Values of gameState; Update passes the gaze ray to at most one sub-manager depending on
	/// which of these is current, and GAMESTATE_NONE (0) matches none of them.
	/// </summary>
	private static int GAMESTATE_MAIN		= 1;
	private static int GAMESTATE_INFO 		= 2;
	private static int GAMESTATE_PLAY 		= 3;
	private static int GAMESTATE_RESULT		= 4;
	private static int GAMESTATE_END		= 5;

	/// <summary>
	/// Indices into arrCamPos and the bezier paths: CAMERA_DEFAULT is 0, and clues 1 to 5 plus the
	/// hidden clue take 1 to 6, the same numbers Play_Manager uses for btnIdx.
	/// </summary>
	public static int CAMERA_CLUE1			= 1;
	public static int CAMERA_CLUE2			= 2;
	public static int CAMERA_CLUE3			= 3;
	public static int CAMERA_CLUE4			= 4;
	public static int CAMERA_CLUE5			= 5;
	public static int CAMERA_CLUEH			= 6;

	private bool bShowAds					= false;

	/// <summary>
	/// Gaze state for the two popup buttons only: set on the first frame a button is hit, and
	/// cleared when the gaze leaves it or a selection completes.
	/// </summary>
	private bool isOnPress					= false;

	/// <summary>
	/// On resume, keeps the screen awake again and, if the end popup was up, drops it and reloads
	/// the play scene.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		bPause = pauseStatus;
		if (!bPause)
			{
			//restore phone setting
			Screen.sleepTimeout = SleepTimeout.NeverSleep;

			//resume scene if it is necessary.
			if (scPopup1Recom.getShow())
				{
				hidePopup1(false);
				restartPlay();
				}
			}
	}
	
	private void onBack()
	{
		endApp();
	}
	
	private void openAds()
	{
		//open fullscreen ads.
		bShowAds = true;
		csAdmob.Instance.ShowAd();
	}
	
	private void endApp()
	{
		Application.Quit();
	}
	
	private void loadAds()
	{
		csAdmob.Instance.prepareAd();
		// closeAds removes itself before quitting, so each subscription made here fires at most
		// once.
		csAdmob.Instance.OnCloseEvent += closeAds;
	}
	
	private void closeAds()
	{
		csAdmob.Instance.OnCloseEvent -= closeAds;
		endApp();
	}

	#region normal game processing
	void Start () {
		bShowAds 				= false;

		isOnPress				= false;
		// Normal and pushed textures for the two popup buttons, swapped onto each button
		// material's _MainTex as the gaze enters and leaves it.
		texReleaseNext			= (Texture2D)Resources.Load("Intro/popup/intro_popup1_btn_next_nor");
		texPushNext				= (Texture2D)Resources.Load("Intro/popup/intro_popup1_btn_next_push");
		texReleaseRecom			= (Texture2D)Resources.Load("Intro/popup/intro_popup1_btn_recom_nor");
		texPushRecom			= (Texture2D)Resources.Load("Intro/popup/intro_popup1_btn_recom_push");

		// Everything starts hidden with no animation, and gameState stays GAMESTATE_NONE, so
		// Update drives no screen until the delayed onMain fires two seconds later.
		scMainManager.onHide(false);
		scInfoManager.onHide(false);
		scClueManager.allOffClues();
		scResultManager.onAllHide();
		scEndManager.onHide(false);
		hidePopup1(false);

		cardboard.Recenter();
		startWithDelay(2f);
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKey(KeyCode.Escape))
			onBack();

		Ray ray = scFwd.Gaze;

		// The popup takes priority: while scPopup1Recom is shown, no scene manager receives the
		// ray.
		if (scPopup1Recom.getShow())
			{
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit, 100))
				{
				GameObject hitObj = hit.transform.gameObject;
				Debug.Log("hit : "+hitObj.name);
				//3. action by target object
				if (hitObj.name.Equals("ui_popup1_btn_next"))
					{
					// Two-step gaze selection: the first frame on a button marks it pressed, and
					// later frames on the same button select it once scAim reports a selection.
					// Looking at anything else, or at nothing, releases both buttons.
					if(!isOnPress)
						{
						pressPopup1BtnNext();
						}
					else
						{
						if (scAim.getSelect()) 
							{
							selectPopup1BtnNext();
							}
						}	
					}
				else if (hitObj.name.Equals("ui_popup1_btn_recom"))
					{
					if(!isOnPress)
						{
						pressPopup1BtnRecom();
						}
					else
						{
						if (scAim.getSelect()) 
							{
							selectPopup1BtnRecom();
							}
						}	
					}
				else
					{
					releasePopup1BtnNext();
					releasePopup1BtnRecom();
					}
				} 
			else 
				{
				releasePopup1BtnNext();
				releasePopup1BtnRecom();
				}
			}
		else
			{
			if (gameState == GAMESTATE_MAIN)
				{
				scMainManager.Proc(ray);
				}

			if (gameState == GAMESTATE_INFO)
				{
				scInfoManager.Proc(ray);
				}

			if (gameState == GAMESTATE_PLAY)
				{
				scPlayManager.Proc(ray);
				}

			if (gameState == GAMESTATE_RESULT)
				{
				scResultManager.Proc(ray);
				}

			if (gameState == GAMESTATE_END)
				{
				scEndManager.Proc(ray);
				}
			}
	}

	public void startWithDelay(float delay)
	{
		StartCoroutine(delayStart(delay));
	}

	IEnumerator delayStart(float delay)
	{
		yield return new WaitForSeconds (delay);
		onMain();
	}
	#endregion

	#region camera processing
	public void moveCamera(int state)
	{
		// state indexes arrCamPos, so the inspector array needs an entry for every CAMERA_* value
		// passed in.
		scCameraManager.moveCamera(arrCamPos[state]);
	}

	public void moveCameraBez(int idxStart, int idxEnd)
	{
		scCameraBezManager.playPath(idxStart, idxEnd);
	}
	#endregion

	#region scene processing
	public void onMain()
	{
		gameState	= GAMESTATE_MAIN;
		scCameraManager.setCameraPosition(arrCamPos[CAMERA_DEFAULT]);
		scMainManager.onShow(true);
	}

	public void offMain()
	{
		scMainManager.onHide(true);
	}

	public void onInfo()
	{
		scAim.onRelease();
		offMain();

		gameState	= GAMESTATE_INFO;
		scCameraManager.setCameraPosition(arrCamPos[CAMERA_DEFAULT]);
		scInfoManager.onShow(true);
	}

	public void offInfo()
	{
		scInfoManager.onHide(true);
	}

	public void onPlay()
	{
		scAim.onRelease();
		offInfo();

		gameState	= GAMESTATE_PLAY;
		scCameraManager.setCameraPosition(arrCamPos[CAMERA_DEFAULT]);
		scPlayManager.onPlay();
	}

	public void offPlay()
	{
		scPlayManager.endPlay();
	}

	public void onResult()
	{
		scAim.onRelease();
		offInfo();

		gameState	= GAMESTATE_RESULT;
		// The return flight starts from wherever the last clue left the camera. The stored
		// position is then reset to CAMERA_DEFAULT, so the next bezier move starts from point 0.
		moveCameraBez(scPlayManager.getCurrentPos(), CAMERA_DEFAULT);
		scPlayManager.setCurrentPos(CAMERA_DEFAULT); 
		scResultManager.onResult();
	}

	public void offResult()
	{
		scResultManager.endResult();
	}

	public void onEnd()
	{
		scAim.onRelease();
		offResult();

		gameState	= GAMESTATE_END;
		scCameraManager.moveCamera(arrCamPos[CAMERA_DEFAULT]);
		scEndManager.onShow(true);
	}

	public void offEnd()
	{
		scEndManager.endEnd();

		// GetInt returns 0 when the key was never written, so the popup appears until the
		// recommendation button stores 1. After that, every end goes straight to a reload.
		int bRecom = PlayerPrefs.GetInt("recom");
		if(bRecom == 0)
			showPopup1(true);
		else
			restartPlay();
	}
	#endregion

	#region popup processing
	private void restartPlay()
	{
		StartCoroutine(reloadPlay());
	}

	IEnumerator reloadPlay()
	{
		yield return new WaitForSeconds(2f);
		//reload playspace.
		Application.LoadLevelAsync("play");
	}

	private void showPopup1(bool bAnim)
		{
		isOnPress	= false;

		showPopup1Recom(bAnim);
		showPopup1BtnNext(bAnim);
		showPopup1BtnRecom(bAnim);
		}

	private void hidePopup1(bool bAnim)
		{
		hidePopup1Recom(bAnim);
		hidePopup1BtnNext(bAnim);
		hidePopup1BtnRecom(bAnim);
		}

	private void showPopup1Recom(bool bAnim)
		{
		scPopup1Recom.onShow(bAnim);
		}

	private void hidePopup1Recom(bool bAnim)
		{
		scPopup1Recom.onHide(bAnim);
		}

	private void showPopup1BtnNext(bool bAnim)
		{
		scPopup1BtnNext.onShow(bAnim);
		// Enabling the collider is what lets the raycast in Update hit this button; hiding turns
		// it off so an invisible button can't be selected.
		popup1_btn_next.GetComponent<MeshCollider>().enabled	= true;
		}

	private void hidePopup1BtnNext(bool bAnim)
		{
		scPopup1BtnNext.onHide(bAnim);
		popup1_btn_next.GetComponent<MeshCollider>().enabled	= false;
		}

	private void pressPopup1BtnNext()
		{
		isOnPress	= true;
		scAim.onPress();
		popup1_btn_next.GetComponent<Renderer>().material.SetTexture ("_MainTex", texPushNext);
		}

	private void releasePopup1BtnNext()
		{
		isOnPress	= false;
		scAim.onRelease();
		popup1_btn_next.GetComponent<Renderer>().material.SetTexture ("_MainTex", texReleaseNext);
		}

	private void selectPopup1BtnNext()
		{
		isOnPress	= false;
		scAim.onRelease();
		popup1_btn_next.GetComponent<Renderer>().material.SetTexture ("_MainTex", texReleaseNext);

		// Storing 0 keeps the popup appearing after the next round.
		PlayerPrefs.SetInt("recom", 0);
		hidePopup1(false);
		restartPlay();
		}

	private void showPopup1BtnRecom(bool bAnim)
		{
		scPopup1BtnRecom.onShow(bAnim);
		popup1_btn_recom.GetComponent<MeshCollider>().enabled	= true;
		}

	private void hidePopup1BtnRecom(bool bAnim)
		{
		scPopup1BtnRecom.onHide(bAnim);
		popup1_btn_recom.GetComponent<MeshCollider>().enabled	= false;
		}

	private void pressPopup1BtnRecom()
		{
		isOnPress	= true;
		scAim.onPress();
		popup1_btn_recom.GetComponent<Renderer>().material.SetTexture ("_MainTex", texPushRecom);
		}

	private void releasePopup1BtnRecom()
		{
		isOnPress	= false;
		scAim.onRelease();
		popup1_btn_recom.GetComponent<Renderer>().material.SetTexture ("_MainTex", texReleaseRecom);
		}

	private void selectPopup1BtnRecom()
		{
		isOnPress	= false;
		scAim.onRelease();
		popup1_btn_recom.GetComponent<Renderer>().material.SetTexture ("_MainTex", texReleaseRecom);

		// Storing 1 makes offEnd skip the popup and reload play directly on later ends.
		PlayerPrefs.SetInt("recom", 1);
		goRecomPage();
		}

	private void goRecomPage()
		{
		Application.OpenURL("market://details?id=com.example.recommendedgame");
		}
	#endregion

	public GameObject popup1_recom;
	public UI_Window scPopup1Recom;
	public GameObject popup1_btn_next;
	public UI_Window scPopup1BtnNext;
	public GameObject popup1_btn_recom;
	public UI_Window scPopup1BtnRecom;

	private Texture2D texReleaseNext;
	private Texture2D texPushNext;
	private Texture2D texReleaseRecom;
	private Texture2D texPushRecom;

	public Cardboard cardboard;
	public CardboardHead head;

	public ForwardDirection scFwd;

	private bool bPause			= false;
	private int gameState		= GAMESTATE_NONE;
	private int clueState		= 0;

	public Vector3[] arrCamPos;
	public Camera_Manager scCameraManager;
	private static int GAMESTATE_NONE		= 0;
	public static int CAMERA_DEFAULT		= 0;

	public CameraPathBezierAnimator cpba;
	public CameraBez_Manager scCameraBezManager;

	public Aim scAim;
	public Main_Manager scMainManager;
	public Info_Manager scInfoManager;
	public Play_Manager scPlayManager;
	public Clue_Manager scClueManager;
	public Result_Manager scResultManager;
	public End_Manager scEndManager;

	private float ctime = 0f;
}
