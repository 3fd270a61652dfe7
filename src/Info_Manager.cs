/*
 * Runs the info screen: once it is shown, each Proc frame counts elapsed time, starting the
 * window's AudioSource on the first frame and revealing the confirm button after 3 seconds. The
 * screen ends either when elapsed time passes infoPlayTime or when the gaze presses and then
 * selects the confirm button; both paths stop the voice and call Game_Manager.onPlay.
 */
using UnityEngine;
using DG.Tweening;
using PathologicalGames;

public class Info_Manager : MonoBehaviour {

	public Game_Manager scGameManager;
	public Aim scAim;

	//info
	public GameObject ui_info;
	public UI_Window scWnd;
	public GameObject ui_info_btn_confirm;
	public Btn_Confirm scBtnConfirm;


	private bool isOnPress				= false;

	private float btnShowTime			= 0f;
	private float btnShowDeltaTime		= 0f;

	private float deltaTime				= 0f;
	public float infoPlayTime			= 0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Proc(Ray ray)
	{
		if (scWnd.getShow())
			{
			// deltaTime is exactly 0 only on the first Proc after onShow resets it, so the voice
			// starts once per showing.
			if (deltaTime == 0f)
				onPlayVoice();

			deltaTime	+= Time.deltaTime;
			// infoPlayTime comes from the inspector; once elapsed time passes it, the screen ends
			// without any press.
			if (deltaTime > infoPlayTime)
				onEndInfo();

			if (!ui_info_btn_confirm.GetComponent<UI_Window>().getShow())
				{
				btnShowDeltaTime += Time.deltaTime;
				if (btnShowDeltaTime > btnShowTime)
					{
					scBtnConfirm.onShow(true);
					}
				}
			else
				{
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(ray, out hit, 100))
					{
					GameObject hitObj = hit.transform.gameObject;
					if (hitObj.name.Equals("ui_info_btn_confirm"))
						{
						if(!isOnPress)
							{
							onPressBtn();
							}
						else
							{
							if (scAim.getSelect()) 
								{
								onSelectBtn();
								}
							}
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
			}
	}

	public void onShow(bool bAnim)
		{
		//start play
		deltaTime				= 0f;

		// The confirm button stays hidden for 3 seconds of Proc time, which is about 180 frames at
		// 60 frames per second.
		btnShowTime		= 3f;
		btnShowDeltaTime	= 0f;

		scWnd.onShow(bAnim);
		scBtnConfirm.onHide(false);
		}

	public void onHide(bool bAnim)
		{
		scWnd.onHide(bAnim);
		scBtnConfirm.onHide(bAnim);
		}

	private void onEndInfo()
		{
		onStopVoice();
		scGameManager.onPlay();
		}

	private void onPressBtn()
		{
		isOnPress	= true;
		scAim.onPress();
		scBtnConfirm.onPush();
		}

	private void onReleaseBtn()
		{
		isOnPress	= false;
		scAim.onRelease();
		scBtnConfirm.onRelease();
		}

	private void onSelectBtn()
		{
		onReleaseBtn();
		onEndInfo();
		}

	private void onPlayVoice()
		{
		scWnd.transform.gameObject.GetComponent<AudioSource>().Play();	
		}

	private void onStopVoice()
		{
		scWnd.transform.gameObject.GetComponent<AudioSource>().Stop();	
		}
}
