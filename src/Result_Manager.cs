/*
 * Runs a result screen as a state machine that advances on each call to Proc with a ray. onResult
 * starts it: once the camera stops moving, a window with four option buttons and a confirm button
 * fades in and a voice plays. The player chooses an option and then confirms, each by holding the
 * ray on it until the aim reports a selection. Option 3 shows the success window and any other
 * shows the fail window; five seconds after that window's voice starts, the game manager's onEnd
 * is called.
 */
using UnityEngine;

public class Result_Manager : MonoBehaviour {
	public Game_Manager scGameManager;
	public Aim scAim;
	public GameObject ui_result;
	public UI_Window scWnd1;
	public UI_Window scWnd2_success;
	public UI_Window scWnd2_fail;
	public GameObject ui_result_select1;
	public Btn_Result scBtn1;
	public GameObject ui_result_select2;
	public Btn_Result scBtn2;
	public GameObject ui_result_select3;
	public Btn_Result scBtn3;
	public GameObject ui_result_select4;
	public Btn_Result scBtn4;
	public GameObject ui_result_btn_confirm;
	public Btn_Confirm scBtnConfirm;
	
	/// <summary>
	/// Set on the first Proc pass of READY and READYRESULT so their windows are shown only once;
	/// later passes wait for the fade to finish.
	/// </summary>
	bool bStart;
	int resultState;
	static int RESULTSTATE_NONE = 0;
	static int RESULTSTATE_READY = 1;
	static int RESULTSTATE_SELECT = 2;
	static int RESULTSTATE_READYRESULT = 3;
	static int RESULTSTATE_SUCCESS = 4;
	static int RESULTSTATE_FAIL = 5;
	/// <summary>
	/// Seconds that deltaTime must reach in SUCCESS or FAIL before onEndResult; startResult sets it
	/// to 5, replacing the 8 from initVals.
	/// </summary>
	float destTime;
	float deltaTime;
	/// <summary>
	/// focusIdx is the chosen option, 1 to 4, or 0 before any choice; btnIdx is the option under a
	/// held press, where 0 means none or the confirm button.
	/// </summary>
	int focusIdx;
	int btnIdx;
	bool isOnPress;
	
	// Use this for initialization
	void Start () 
	{
		initVals();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void initVals()
	{
		bStart = false;
		resultState = RESULTSTATE_NONE;
		focusIdx = 0;
		btnIdx = 0;
		isOnPress = false;
		destTime = 8f;
		deltaTime = 0;
	}
	
	public void Proc(Ray ray)
	{
		if (resultState == RESULTSTATE_NONE)
		{

		}
		
		if (resultState == RESULTSTATE_READY)
		{
			// Waits for the camera to stop moving, shows window 1 on one pass, and enters SELECT
			// on a later pass once its fade-in has finished.
			if (!scGameManager.scCameraBezManager.getIsMoving())
			{
				if (!bStart)
				{
					bStart = true;
					onShowWnd1(true);
				}
				else if (scWnd1.getShow())
				{
					startSelect();
				}
			}
		}
		
		if (resultState == RESULTSTATE_SELECT)
		{
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 100)) 
			{
				GameObject obj = hit.transform.gameObject;
				Debug.Log("hit name : " + obj.name);
				if (obj.name.Equals("ui_result_select_1"))
				{
					// A press held by another target is released first. The first frame on a
					// button then starts the aim press; a later frame selects it once the aim
					// reports completion.
					if (btnIdx != 1) onReleaseBtn();
					if (!isOnPress) onPressBtn (1);
					else if (scAim.getSelect()) onSelectBtn(1);
				}
				else if (obj.name.Equals("ui_result_select_2"))
				{
					if (btnIdx != 2) onReleaseBtn();
					if (!isOnPress) onPressBtn (2);
					else if (scAim.getSelect()) onSelectBtn(2);
				}
				else if (obj.name.Equals("ui_result_select_3"))
				{
					if (btnIdx != 3) onReleaseBtn();
					if (!isOnPress) onPressBtn (3);
					else if (scAim.getSelect()) onSelectBtn(3);
				}
				else if (obj.name.Equals("ui_result_select_4"))
				{
					if (btnIdx != 4) onReleaseBtn();
					if (!isOnPress) onPressBtn (4);
					else if (scAim.getSelect()) onSelectBtn(4);
				}
				else if (obj.name.Equals("ui_result_btn_confirm"))
				{
					if (btnIdx != 0) onReleaseBtn();
					// Confirm can be pressed only after an option has been chosen; confirm leaves
					// btnIdx at 0, so moving onto it from an option first releases that option's
					// press.
					if (!isOnPress && focusIdx != 0) onPressConfirm();
					else if (scAim.getSelect()) onSelectConfirm();
				}
				else
				{
					onReleaseBtn();
				}
			}
			else
			{
				onReleaseBtn();
			}
		}
		
		if (resultState == RESULTSTATE_READYRESULT)
		{
			// The first pass hides window 1 and fades in the success window for option 3, or the
			// fail window otherwise; later passes wait for that fade before starting the timer.
			if (!bStart)
			{
				bStart = true;
				onHideWnd1(true);
				if (focusIdx == 3)
				{
					onShowWnd2(true, 1);
				}
				else
				{
					onShowWnd2(true, 2);
				}
			}
			else
			{
				if (focusIdx == 3)
				{
					if (scWnd2_success.getShow())
					{
						startResult();
					}
				}
				else
				{
					if (scWnd2_fail.getShow())
					{
						startResult();
					}
				}
			}
		}
		
		if (resultState == RESULTSTATE_SUCCESS)
		{
			// Example: with destTime 5 and frames of about 0.016 s, onEndResult is reached after
			// roughly 313 frames.
			deltaTime += Time.deltaTime;
			if (deltaTime >= destTime)
			{
				onEndResult();
			}
		}
		
		if (resultState == RESULTSTATE_FAIL)
		{
			deltaTime += Time.deltaTime;
			if (deltaTime >= destTime)
			{
				onEndResult();
			}
		}		
	}
	
	public void onResult()
	{
		setState(RESULTSTATE_READY);
	}
	
	public void onEndResult()
	{
		scGameManager.onEnd();
	}
	
	public void endResult()
	{
		initVals();
		onAllHide();
	}
	
	public void setState(int s)
	{
		resultState = s;
	}
	
	public int getState()
	{
		return resultState;
	}
	
	public void onAllHide()
	{
		onHideWnd1(false);
		onHideWnd2(false, 0);
	}
	
	public void startSelect()
	{
		onPlayVoice(1);
		setState(RESULTSTATE_SELECT);
	}
	
	public void onShowWnd1(bool bAnim)
	{
		scWnd1.onShow(bAnim);
		scBtn1.onShow(bAnim);
		scBtn2.onShow(bAnim);
		scBtn3.onShow(bAnim);
		scBtn4.onShow(bAnim);
		scBtnConfirm.onShow(bAnim);
		scBtnConfirm.transform.gameObject.GetComponent<Collider>().enabled = true;
	}
	
	public void onHideWnd1(bool bAnim)
	{
		scWnd1.onHide(bAnim);
		scBtn1.onHide(bAnim);
		scBtn2.onHide(bAnim);
		scBtn3.onHide(bAnim);
		scBtn4.onHide(bAnim);
		scBtnConfirm.onHide(bAnim);
		scBtnConfirm.transform.gameObject.GetComponent<Collider>().enabled = false;
	}
	
	/// <summary>
	/// Moves the aim to this button with onPressReset when another button still holds the press,
	/// and otherwise starts a new aim press.
	/// </summary>
	public void onPressBtn(int idx)
	{
		isOnPress = true;
		
		if (btnIdx != 0 && btnIdx != idx)
		{
			scAim.onPressReset();
		}
		else
		{
			scAim.onPress();
		}
		
		btnIdx = idx;
	}
	
	/// <summary>
	/// Also releases the confirm button, so one call clears any press, whatever it was on.
	/// </summary>
	void onReleaseBtn()
	{
		isOnPress = false;
		scAim.onRelease();
		onReleaseConfirm();
		btnIdx = 0;
	}
	
	void onSelectBtn(int idx)
	{
		// All four highlights are cleared before one is set, so only the latest choice stays
		// highlighted; an idx outside 1 to 4 still sets focusIdx but highlights nothing.
		scBtn1.onRelease(); scBtn2.onRelease(); scBtn3.onRelease(); scBtn4.onRelease(); 
		
		focusIdx = idx;
		if (idx == 1)
		{
			scBtn1.onSelect();
		}
		else if (idx == 2)
		{
			scBtn2.onSelect();
		}
		else if (idx == 3)
		{
			scBtn3.onSelect();
		}
		else if (idx == 4)
		{
			scBtn4.onSelect();
		}
	}
	
	void onPressConfirm()
	{
		isOnPress = true;
		scBtnConfirm.onPush();
		scAim.onPress();
	}
	
	void onReleaseConfirm()
	{
		isOnPress = false;
		scBtnConfirm.onRelease();
		scAim.onRelease();
	}
	
	void onSelectConfirm()
	{
		onReleaseConfirm();
		bStart = false;
		setState(RESULTSTATE_READYRESULT);
	}
	
	public void startResult()
	{
		// Option 3 is the success answer; every other focusIdx, including 0, takes the fail path.
		if (focusIdx == 3)
		{
			startResult_success();
		}
		else
		{
			startResult_fail();
		}
	}
	
	void startResult_success()
	{
		deltaTime = 0;
		destTime = 5f;
		onPlayVoice(2);
		setState(RESULTSTATE_SUCCESS);
	}
	
	void startResult_fail()
	{
		deltaTime = 0;
		destTime = 5f;
		onPlayVoice(3);
		setState(RESULTSTATE_FAIL);
	}
	
	/// <summary>
	/// idx 1 is the success window and 2 the fail window; any other value affects both, as
	/// onAllHide does with 0.
	/// </summary>
	public void onShowWnd2(bool bAnim, int idx)
	{
		if (idx == 1)
		{
			scWnd2_success.onShow(bAnim);
		}
		else if (idx == 2)
		{
			scWnd2_fail.onShow(bAnim);
		}
		else
		{
			scWnd2_success.onShow(bAnim);
			scWnd2_fail.onShow(bAnim);
		}
	}
	
	public void onHideWnd2(bool bAnim, int idx)
	{
		if (idx == 1)
		{
			scWnd2_success.onHide(bAnim);
		}
		else if (idx == 2)
		{
			scWnd2_fail.onHide(bAnim);
		}
		else
		{
			scWnd2_success.onHide(bAnim);
			scWnd2_fail.onHide(bAnim);
		}
	}
	
	public void onPlayVoice(int flag)
	{
		// Flags 1 to 3 stop every voice, then play the AudioSource on window 1, the success window
		// or the fail window; other flags do nothing.
		if (flag == 1)
		{
			onStopVoice();
			scWnd1.transform.gameObject.GetComponent<AudioSource>().Play();
		}

		if (flag == 2)
		{
			onStopVoice();
			scWnd2_success.transform.gameObject.GetComponent<AudioSource>().Play();
		}

		if (flag == 3)
		{
			onStopVoice();
			scWnd2_fail.transform.gameObject.GetComponent<AudioSource>().Play();
		}
	}

	public void onStopVoice()
	{
		if (scWnd1.transform.gameObject.GetComponent<AudioSource>().isPlaying) { scWnd1.transform.gameObject.GetComponent<AudioSource>().Stop();}
		if (scWnd2_success.transform.gameObject.GetComponent<AudioSource>().isPlaying) { scWnd2_success.transform.gameObject.GetComponent<AudioSource>().Stop();}
		if (scWnd2_fail.transform.gameObject.GetComponent<AudioSource>().isPlaying) { scWnd2_fail.transform.gameObject.GetComponent<AudioSource>().Stop();}
	}
}
