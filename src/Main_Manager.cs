/*
 * Handles the title screen: Game_Manager passes it the gaze ray each frame while the main state is
 * active. The first frame the ray hits the start button pushes the button and the aim. A later
 * frame on the button, with the aim reporting a selection, moves on to the info screen, and
 * looking away releases both.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using PathologicalGames;

public class Main_Manager : MonoBehaviour {

	public Game_Manager scGameManager;
	public Aim scAim;

	//main
	public GameObject ui_main;
	public UI_Window scWnd;
	public GameObject ui_main_btn_start;
	public Btn_Start scBtnStart;

	private bool isOnPress			= false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Proc(Ray ray)
	{
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(ray, out hit, 100))
			{
			GameObject hitObj = hit.transform.gameObject;
			//3. action by target object
			if (hitObj.name.Equals("ui_main_btn_start"))
				{
				if(!isOnPress)
					{
					onPressBtn();
					}
				else
					{
					if (scAim.getSelect()) 
						{
						onSelectStart();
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

	public void onShow(bool bAnim)
		{
		scWnd.onShow(bAnim);
		scBtnStart.onShow(bAnim);
		}

	public void onHide(bool bAnim)
		{
		scWnd.onHide(bAnim);
		scBtnStart.onHide(bAnim);
		}

	private void onPressBtn()
		{
		isOnPress	= true;
		scBtnStart.onPush();
		scAim.onPress();
		}

	private void onReleaseBtn()
		{
		isOnPress	= false;
		scBtnStart.onRelease();
		scAim.onRelease();
		}

	/// <summary>
	/// Releases the button before Game_Manager.onInfo hides this screen and hands input to the info
	/// manager.
	/// </summary>
	private void onSelectStart()
		{
		onReleaseBtn();
		scGameManager.onInfo();
		}

	// play voice after UI show up.
	private void onPlayVoice()
		{
		StartCoroutine(playVoice(1f));
		}

	IEnumerator playVoice(float delay)
		{
		yield return new WaitForSeconds(delay);
		scWnd.transform.gameObject.GetComponent<AudioSource>().Play();	
		}

	private void onStopVoice()
		{
		scWnd.transform.gameObject.GetComponent<AudioSource>().Stop();	
		}
}
