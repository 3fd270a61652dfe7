/*
 * Runs the clue hunt: after a 2 second delay it shows hints 1 to 5, then on each Proc frame checks
 * the gaze ray against six sign objects or, while a clue popup is open, the confirm buttons.
 * Selecting a sign flies the camera along a bezier path from currentPos to that clue; when the
 * flight ends, the clue's popup, voice and hint change are applied through Clue_Manager.
 * Confirming records the clue in arrCatchClue. Catching signs 1 to 5 reveals the hidden clue, and
 * catching that one ends play through Game_Manager.onResult.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using PathologicalGames;

public class Play_Manager : MonoBehaviour {

	public Game_Manager scGameManager;
	public Aim scAim;
	public Clue_Manager scClueManager;

	/// <summary>
	/// One flag per clue: indices 0 to 4 for signs 1 to 5, and index 5 for the hidden clue (btnIdx
	/// 6).
	/// </summary>
	private bool[] arrCatchClue				= null;
	private int currentGuideClue			= 0;
	/// <summary>
	/// The camera index the last bezier path moved to; the next move starts here.
	/// </summary>
	private int currentPos					= 0;

	private bool isOnPress					= false;
	/// <summary>
	/// False while the player picks among signs; true while a clue popup is open and only the
	/// confirm buttons respond.
	/// </summary>
	private bool bOnPopup					= false;


	/// <summary>
	/// The sign under the gaze (1 to 6, or 0 for none); while a popup is open it instead names the
	/// open clue.
	/// </summary>
	private int btnIdx						= 0;
	/// <summary>
	/// Set when a camera move to a clue starts; the popup opens on the first Proc after the move
	/// ends.
	/// </summary>
	private bool isSelected					= false;

	// Use this for initialization
	void Start () {
		initVals();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void initVals()
		{
		// The clue flags and other fields return to these values only here in Start.
		arrCatchClue = new bool[6];
		for(int i=0; i<arrCatchClue.Length; i++)
			{
			arrCatchClue[i]	= false;
			}

		currentGuideClue	= 0;
		currentPos			= Game_Manager.CAMERA_DEFAULT;

		isOnPress			= false;
		bOnPopup			= false;

		btnIdx				= 0;
		isSelected			= false;
		}
	
	public void onPlay()
	{
		StartCoroutine(playWithDelay(2f));
	}

	IEnumerator playWithDelay(float delay)
	{
		yield return new WaitForSeconds (delay);

		onAllHint();
	}

	public void onEndPlay()
	{
		scGameManager.onResult();
	}

	public void endPlay()
	{
		scClueManager.allOffClues();
		scClueManager.disableAllClick();
	}

	public void Proc(Ray ray)
	{
		// This early return while the bezier manager reports movement is what holds back the
		// isSelected step below until the camera has arrived.
		if (scGameManager.scCameraBezManager.getIsMoving() == true)
			return;

		if (isSelected)
			{
			onSelectClueComplete();
			return;
			}

		RaycastHit hit = new RaycastHit();

		if (Physics.Raycast(ray, out hit, 100))
			{
			GameObject hitObj = hit.transform.gameObject;
			if (bOnPopup == false)
				{
				//3. action by target object
				if (hitObj.name.Equals("raycast_sign1"))
					{
					if(!isOnPress)
						{
						onPressBtn(1);
						}
					else
						{
						if (scAim.getSelect()) 
							{
							onSelectClue();
							}
						}	
					} 
				else if (hitObj.name.Equals("raycast_sign2"))
					{
					if(!isOnPress)
						{
						onPressBtn(2);
						}
					else
						{
						if (scAim.getSelect()) 
							{
							onSelectClue();
							}
						}	
					} 
				else if (hitObj.name.Equals("raycast_sign3"))
					{
					if(!isOnPress)
						{
						onPressBtn(3);
						}
					else
						{
						if (scAim.getSelect()) 
							{
							onSelectClue();
							}
						}	
					} 
				else if (hitObj.name.Equals("raycast_sign4"))
					{
					if(!isOnPress)
						{
						onPressBtn(4);
						}
					else
						{
						if (scAim.getSelect()) 
							{
							onSelectClue();
							}
						}	
					} 
				else if (hitObj.name.Equals("raycast_sign5"))
					{
					if(!isOnPress)
						{
						onPressBtn(5);
						}
					else
						{
						if (scAim.getSelect()) 
							{
							onSelectClue();
							}
						}	
					} 
				else if (hitObj.name.Equals("raycast_signh"))
					{
					if(!isOnPress)
						{
						onPressBtn(6);
						}
					else
						{
						if (scAim.getSelect()) 
							{
							onSelectClue();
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
				Debug.Log("hit object name : "+hitObj.name);
				// Any of the six confirm names acts on btnIdx, the clue whose popup is open, not
				// on the name that was hit.
				if (hitObj.name.Equals("ui_clue1_btn_confirm"))
					{
					if(!isOnPress)
						{
						onPressBtn(btnIdx);
						}
					else
						{
						if (scAim.getSelect()) 
							{
							onSelectConfirm();
							}
						}	
					} 
				else if (hitObj.name.Equals("ui_clue2_btn_confirm"))
					{
					if(!isOnPress)
						{
						onPressBtn(btnIdx);
						}
					else
						{
						if (scAim.getSelect()) 
							{
							onSelectConfirm();
							}
						}	
					} 
				else if (hitObj.name.Equals("ui_clue3_btn_confirm"))
					{
					if(!isOnPress)
						{
						onPressBtn(btnIdx);
						}
					else
						{
						if (scAim.getSelect()) 
							{
							onSelectConfirm();
							}
						}	
					} 
				else if (hitObj.name.Equals("ui_clue4_btn_confirm"))
					{
					if(!isOnPress)
						{
						onPressBtn(btnIdx);
						}
					else
						{
						if (scAim.getSelect()) 
							{
							onSelectConfirm();
							}
						}	
					} 
				else if (hitObj.name.Equals("ui_clue5_btn_confirm"))
					{
					if(!isOnPress)
						{
						onPressBtn(btnIdx);
						}
					else
						{
						if (scAim.getSelect()) 
							{
							onSelectConfirm();
							}
						}	
					} 
				else if (hitObj.name.Equals("ui_clueh_btn_confirm"))
					{
					if(!isOnPress)
						{
						onPressBtn(btnIdx);
						}
					else
						{
						if (scAim.getSelect()) 
							{
							onSelectConfirm();
							}
						}	
					} 
				else
					{
					onReleaseBtn();
					}
			}
		} 
		else 
			{
			onReleaseBtn();
			}
	}

	private void onPressBtn(int num)
		{
		if (bOnPopup == false)
			{
			if (btnIdx != 0)
				onReleaseBtn();

			btnIdx 			= num;
			isOnPress		= true;
			}
		else
			{
			isOnPress		= true;
			scClueManager.onPressConfirmBtn(btnIdx);
			}

		scAim.onPress();
		}

	private void onReleaseBtn()
		{
		if (bOnPopup == false)
			{
			btnIdx			= 0;
			isOnPress		= false;
			}
		else
			{
			// In popup mode btnIdx is kept, because onSelectConfirm and onCatchClue need it to
			// know which clue to close and record.
			isOnPress		= false;
			scClueManager.onReleaseConfirmBtn(btnIdx);
			}

		scAim.onRelease();
		}

	private void onSelectClue()
		{
		scAim.onRelease();
		// From the default position 0, selecting sign 3 plays path 0 to 3 and stores 3; a later
		// sign 5 then plays path 3 to 5. Clicks stay disabled until the clue is caught.
		switch (btnIdx)
			{
			case 1:
				scClueManager.disableAllClick();
				scGameManager.moveCameraBez(currentPos, Game_Manager.CAMERA_CLUE1);
				isSelected	= true;
				currentPos	= Game_Manager.CAMERA_CLUE1;
				break;
			case 2:
				scClueManager.disableAllClick();
				scGameManager.moveCameraBez(currentPos, Game_Manager.CAMERA_CLUE2);
				isSelected	= true;
				currentPos	= Game_Manager.CAMERA_CLUE2;
				break;
			case 3:
				scClueManager.disableAllClick();
				scGameManager.moveCameraBez(currentPos, Game_Manager.CAMERA_CLUE3);
				isSelected	= true;
				currentPos	= Game_Manager.CAMERA_CLUE3;
				break;
			case 4:
				scClueManager.disableAllClick();
				scGameManager.moveCameraBez(currentPos, Game_Manager.CAMERA_CLUE4);
				isSelected	= true;
				currentPos	= Game_Manager.CAMERA_CLUE4;
				break;
			case 5:
				scClueManager.disableAllClick();
				scGameManager.moveCameraBez(currentPos, Game_Manager.CAMERA_CLUE5);
				isSelected	= true;
				currentPos	= Game_Manager.CAMERA_CLUE5;
				break;
			case 6:
				scClueManager.disableAllClick();
				scGameManager.moveCameraBez(currentPos, Game_Manager.CAMERA_CLUEH);
				isSelected	= true;
				currentPos	= Game_Manager.CAMERA_CLUEH;
				break;
			}
		}

	private void onSelectClueComplete()
	{
		// Opens the popup for btnIdx, starts its voice and hides its hint. Clearing isSelected
		// keeps this from running again on the next Proc.
		switch (btnIdx)
			{
			case 1:
				isSelected		= false;
				bOnPopup		= true;
				scClueManager.clue1_show(true);	
				scClueManager. onPlayVoice(btnIdx, 1f);	
				scClueManager.hideHint(btnIdx);	
				break;
			case 2: 
				isSelected		= false;
				bOnPopup		= true;
				scClueManager.clue2_show(true);	
				scClueManager. onPlayVoice(btnIdx, 1f);	
				scClueManager.hideHint(btnIdx);	
				break;
			case 3:
				isSelected		= false;
				bOnPopup		= true;
				scClueManager.clue3_show(true);	
				scClueManager. onPlayVoice(btnIdx, 1f);	
				scClueManager.hideHint(btnIdx);	
				break;
			case 4:
				isSelected		= false;
				bOnPopup		= true;
				scClueManager.clue4_show(true);
				scClueManager. onPlayVoice(btnIdx, 1f);		
				scClueManager.hideHint(btnIdx);	
				break;
			case 5:
				isSelected		= false;
				bOnPopup		= true;
				scClueManager.clue5_show(true);	
				scClueManager. onPlayVoice(btnIdx, 1f);		
				scClueManager.hideHint(btnIdx);	
				break;
			case 6:
				isSelected		= false;
				bOnPopup		= true;
				scClueManager.clueh_show(true);	
				scClueManager. onPlayVoice(btnIdx, 1f);		
				scClueManager.hideHint(btnIdx);	
				break;
			default:
				break;
			}
	}

	private void onSelectConfirm()
		{
		scAim.onRelease();
		switch (btnIdx)
			{
			case 1:
				scClueManager.onPressConfirmBtn(btnIdx);
				scClueManager.clue1_hide(true);	
				onCatchClue();
				break;
			case 2:
				scClueManager.onPressConfirmBtn(btnIdx);
				scClueManager.clue2_hide(true);	
				onCatchClue();
				break;
			case 3:
				scClueManager.onPressConfirmBtn(btnIdx);
				scClueManager.clue3_hide(true);	
				onCatchClue();
				break;
			case 4:
				scClueManager.onPressConfirmBtn(btnIdx);
				scClueManager.clue4_hide(true);	
				onCatchClue();
				break;
			case 5:
				scClueManager.onPressConfirmBtn(btnIdx);
				scClueManager.clue5_hide(true);	
				onCatchClue();
				break;
			case 6:
				scClueManager.onPressConfirmBtn(btnIdx);
				scClueManager.clueh_hide(true);	
				onCatchClue();
				break;
			default:
				break;
			}
		}

	private void onCatchClue()
		{
		// btnIdx runs 1 to 6 and the array 0 to 5, so the hidden clue 6 lands at index 5.
		int idx				= btnIdx-1;
		// Leaving popup mode and re-enabling clicks returns Proc to sign picking.
		bOnPopup			= false;
		scClueManager.hideHint(btnIdx);	
		arrCatchClue[idx]	= true;
		scClueManager.enableAllClick();
		scClueManager.onStopVoice(btnIdx);

		int state = checkAllClue();

		if (state == 1)
			{
			//show hidden hint
			onShowHiddenHint();
			}

		if (state == 2)
			{
			//show game end
			onEndPlay();	
			}
		}

	/// <summary>
	/// Returns 0 while any needed clue is uncaught, 1 once signs 1 to 5 are caught and the hidden
	/// clue isn't shown yet, and 2 once all six are caught after it was shown. For example, with
	/// clues 1 to 5 caught and the hidden clue not shown, the loop reaches i=4 (Length-2) and
	/// returns 1 without reading index 5. After the hidden clue is caught with the flag set, the
	/// loop reaches i=5 and returns 2.
	/// </summary>
	private int checkAllClue()
	{
		int ret = 0;

		for(int i=0; i<arrCatchClue.Length; i++)
			{
			if (arrCatchClue[i] == false)
				{
				ret = 0;
				break;
				}

			if (scClueManager.getShowHidden() == false)
				{
				if (i == (arrCatchClue.Length-2))
					{
					ret	= 1;
					break;
					}
				}
			else
				{
				if (i == (arrCatchClue.Length-1))
					{
					ret	= 2;
					break;
					}
				}
			}

		return ret;
	}

	private void onShowHiddenHint()
	{
		// Acts only while getShowHidden is false, so hint 6 is shown once until onHideHiddenHint
		// clears the flag.
		if (scClueManager.getShowHidden() == false)
			{
			scClueManager.setShowHidden(true);
			scClueManager.showHint(6);
			}
	}

	private void onHideHiddenHint()
		{
		scClueManager.setShowHidden(false);
		scClueManager.hideHint(6);
		}

	/// <summary>
	/// Starts a round with the hidden hint off and hints 1 to 5 on. The loop stops before 6, so the
	/// hidden clue stays hidden until checkAllClue returns 1.
	/// </summary>
	private void onAllHint()
	{
		onHideHiddenHint();	

		for(int i=1; i<6; i++)
			scClueManager.showHint(i);
	}

	/// <summary>
	/// Game_Manager.onResult reads this value as the start of the return flight, then sets it back
	/// to CAMERA_DEFAULT.
	/// </summary>
	public void setCurrentPos(int pos)
	{
		currentPos	= pos;
	}

	public int getCurrentPos()
	{
		return currentPos;
	}
}
