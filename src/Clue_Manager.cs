/*
 * Controls six clue slots addressed by number: 1 to 5 for the numbered clues and 6 for the h clue.
 * Each slot has a UI window with an AudioSource, a confirm button, a clickable scene object and a
 * Clue effect. The numbered methods switch on the slot to reach the right field and do nothing for
 * numbers outside 1 to 6. The show and hide methods drive the window and button together and
 * toggle the button's collider, while enableClick and disableClick toggle the clue object's own
 * collider. bShowHidden decides whether slot 6 takes part when all clues are made clickable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Clue_Manager : MonoBehaviour
{
    /// <summary>
    /// Fields for slot 1: the UI root, its window, the clickable object in the scene, its highlight
    /// effect and its confirm button. Slots 2 to 5 and h repeat the same five roles.
    /// </summary>
    public GameObject clue1_ui;
    public UI_Window clue1_scWnd;
    public GameObject clue1_obj;
    public Clue clue1_scEffect;
    public Btn_Confirm clue1_scBtn;

    public GameObject clue2_ui;
    public UI_Window clue2_scWnd;
    public GameObject clue2_obj;
    public Clue clue2_scEffect;
    public Btn_Confirm clue2_scBtn;

    public GameObject clue3_ui;
    public UI_Window clue3_scWnd;
    public GameObject clue3_obj;
    public Clue clue3_scEffect;
    public Btn_Confirm clue3_scBtn;

    public GameObject clue4_ui;
    public UI_Window clue4_scWnd;
    public GameObject clue4_obj;
    public Clue clue4_scEffect;
    public Btn_Confirm clue4_scBtn;

    public GameObject clue5_ui;
    public UI_Window clue5_scWnd;
    public GameObject clue5_obj;
    public Clue clue5_scEffect;
    public Btn_Confirm clue5_scBtn;

    public GameObject clueh_ui;
    public UI_Window clueh_scWnd;
    public GameObject clueh_obj;
    public Clue clueh_scEffect;
    public Btn_Confirm clueh_scBtn;

    /// <summary>
    /// Whether slot 6 may be clicked; read by enableAllClick and set by setShowHidden.
    /// </summary>
    private bool bShowHidden;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hides every window and button without animation and turns off every hint effect, returning
    /// all six slots to their idle look; the clue objects' own colliders are left as they are.
    /// </summary>
    public void allOffClues()
    {
        clue1_hide(false);
        clue2_hide(false);
        clue3_hide(false);
        clue4_hide(false);
        clue5_hide(false);
        clueh_hide(false);

        // Slots run 1 to 6, so the bound 7 covers the h clue as slot 6.
        for(int i = 1; i < 7; i++)
        {
            hideHint(i);
        }
    }

    /// <summary>
    /// Shows the window and button together, animated or not per bAnim, and turns the button's
    /// collider back on so it can be hit again.
    /// </summary>
    public void clue1_show(bool bAnim)
    {
        clue1_scWnd.onShow(bAnim);
        clue1_scBtn.onShow(bAnim);

        clue1_scBtn.transform.gameObject.GetComponent<Collider>().enabled = true;
    }

    public void clue1_hide(bool bAnim)
    {
        clue1_scWnd.onHide(bAnim);
        clue1_scBtn.onHide(bAnim);

        // Disabling the collider along with the hide keeps a hidden button from being hit while it
        // is not shown.
        clue1_scBtn.transform.gameObject.GetComponent<Collider>().enabled = false;
    }

    /// <summary>
    /// Slots 2 to 5 and h follow the same show and hide pattern as slot 1.
    /// </summary>
    public void clue2_show(bool bAnim)
    {
        clue2_scWnd.onShow(bAnim);
        clue2_scBtn.onShow(bAnim);

        clue2_scBtn.transform.gameObject.GetComponent<Collider>().enabled = true;
    }

    public void clue2_hide(bool bAnim)
    {
        clue2_scWnd.onHide(bAnim);
        clue2_scBtn.onHide(bAnim);

        clue2_scBtn.transform.gameObject.GetComponent<Collider>().enabled = false;
    }

    public void clue3_show(bool bAnim)
    {
        clue3_scWnd.onShow(bAnim);
        clue3_scBtn.onShow(bAnim);

        clue3_scBtn.transform.gameObject.GetComponent<Collider>().enabled = true;
    }

    public void clue3_hide(bool bAnim)
    {
        clue3_scWnd.onHide(bAnim);
        clue3_scBtn.onHide(bAnim);

        clue3_scBtn.transform.gameObject.GetComponent<Collider>().enabled = false;
    }

    public void clue4_show(bool bAnim)
    {
        clue4_scWnd.onShow(bAnim);
        clue4_scBtn.onShow(bAnim);

        clue4_scBtn.transform.gameObject.GetComponent<Collider>().enabled = true;
    }

    public void clue4_hide(bool bAnim)
    {
        clue4_scWnd.onHide(bAnim);
        clue4_scBtn.onHide(bAnim);

        clue4_scBtn.transform.gameObject.GetComponent<Collider>().enabled = false;
    }

    public void clue5_show(bool bAnim)
    {
        clue5_scWnd.onShow(bAnim);
        clue5_scBtn.onShow(bAnim);

        clue5_scBtn.transform.gameObject.GetComponent<Collider>().enabled = true;
    }

    public void clue5_hide(bool bAnim)
    {
        clue5_scWnd.onHide(bAnim);
        clue5_scBtn.onHide(bAnim);

        clue5_scBtn.transform.gameObject.GetComponent<Collider>().enabled = false;
    }

    public void clueh_show(bool bAnim)
    {
        clueh_scWnd.onShow(bAnim);
        clueh_scBtn.onShow(bAnim);

        clueh_scBtn.transform.gameObject.GetComponent<Collider>().enabled = true;
    }

    public void clueh_hide(bool bAnim)
    {
        clueh_scWnd.onHide(bAnim);
        clueh_scBtn.onHide(bAnim);

        clueh_scBtn.transform.gameObject.GetComponent<Collider>().enabled = false;
    }

    /// <summary>
    /// Starts a coroutine that plays the slot's window audio after delay seconds; each call starts
    /// its own independent wait.
    /// </summary>
    public void onPlayVoice(int num, float delay)
    {
        StartCoroutine(playVoice(num, delay));
    }

    IEnumerator playVoice(int num, float delay)
    {
        // Running as a coroutine keeps the delay from blocking the caller; the slot is chosen only
        // after the wait, and numbers outside 1 to 6 play nothing.
        yield return new WaitForSeconds(delay);

        switch (num)
        {
            case 1:
                clue1_scWnd.transform.gameObject.GetComponent<AudioSource>().Play();
                break;
            case 2:
                clue2_scWnd.transform.gameObject.GetComponent<AudioSource>().Play();
                break;
            case 3:
                clue3_scWnd.transform.gameObject.GetComponent<AudioSource>().Play();
                break;
            case 4:
                clue4_scWnd.transform.gameObject.GetComponent<AudioSource>().Play();
                break;
            case 5:
                clue5_scWnd.transform.gameObject.GetComponent<AudioSource>().Play();
                break;
            case 6:
                clueh_scWnd.transform.gameObject.GetComponent<AudioSource>().Play();
                break;
        }
    }

    /// <summary>
    /// Stops the slot's window audio at once. It does not cancel a playVoice coroutine still
    /// waiting, so a delayed Play queued earlier will still start the clip afterwards.
    /// </summary>
    public void onStopVoice(int num)
    {
        switch (num)
        {
            case 1:
                clue1_scWnd.transform.gameObject.GetComponent<AudioSource>().Stop();
                break;
            case 2:
                clue2_scWnd.transform.gameObject.GetComponent<AudioSource>().Stop();
                break;
            case 3:
                clue3_scWnd.transform.gameObject.GetComponent<AudioSource>().Stop();
                break;
            case 4:
                clue4_scWnd.transform.gameObject.GetComponent<AudioSource>().Stop();
                break;
            case 5:
                clue5_scWnd.transform.gameObject.GetComponent<AudioSource>().Stop();
                break;
            case 6:
                clueh_scWnd.transform.gameObject.GetComponent<AudioSource>().Stop();
                break;
        }
    }

    /// <summary>
    /// Makes the clue objects of slots 1 to 5 clickable, and slot 6 only when bShowHidden is set;
    /// otherwise slot 6 is explicitly disabled so an earlier enable does not linger.
    /// </summary>
    public void enableAllClick()
    {
        for(int i = 1; i < 7; i++)
        {
            if(i == 6)
            {
                if (bShowHidden)
                    enableClick(i);
                else
                    disableClick(i);
                    
            }
            else
                enableClick(i);
        }
    }

    /// <summary>
    /// Turns off the object colliders of all six slots, including slot 6 regardless of bShowHidden.
    /// </summary>
    public void disableAllClick()
    {
        for (int i = 1; i < 7; i++)
        {
            disableClick(i);
        }
    }

    /// <summary>
    /// Enables the collider on the slot's scene object, not on its confirm button; out-of-range
    /// numbers are ignored.
    /// </summary>
    public void enableClick(int num)
    {
        switch (num)
        {
            case 1:
                clue1_obj.GetComponent<Collider>().enabled = true;
                break;
            case 2:
                clue2_obj.GetComponent<Collider>().enabled = true;
                break;
            case 3:
                clue3_obj.GetComponent<Collider>().enabled = true;
                break;
            case 4:
                clue4_obj.GetComponent<Collider>().enabled = true;
                break;
            case 5:
                clue5_obj.GetComponent<Collider>().enabled = true;
                break;
            case 6:
                clueh_obj.GetComponent<Collider>().enabled = true;
                break;
        }
    }

    public void disableClick(int num)
    {
        switch (num)
        {
            case 1:
                clue1_obj.GetComponent<Collider>().enabled = false;
                break;
            case 2:
                clue2_obj.GetComponent<Collider>().enabled = false;
                break;
            case 3:
                clue3_obj.GetComponent<Collider>().enabled = false;
                break;
            case 4:
                clue4_obj.GetComponent<Collider>().enabled = false;
                break;
            case 5:
                clue5_obj.GetComponent<Collider>().enabled = false;
                break;
            case 6:
                clueh_obj.GetComponent<Collider>().enabled = false;
                break;
        }
    }

    /// <summary>
    /// Turns on the Clue effect object for the slot as a visual hint; hideHint reverses it and
    /// allOffClues clears all six.
    /// </summary>
    public void showHint(int num)
    {
        switch (num)
        {
            case 1:
                clue1_scEffect.showEffect();
                break;
            case 2:
                clue2_scEffect.showEffect();
                break;
            case 3:
                clue3_scEffect.showEffect();
                break;
            case 4:
                clue4_scEffect.showEffect();
                break;
            case 5:
                clue5_scEffect.showEffect();
                break;
            case 6:
                clueh_scEffect.showEffect();
                break;
        }
    }

    public void hideHint(int num)
    {
        switch (num)
        {
            case 1:
                clue1_scEffect.hideEffect();
                break;
            case 2:
                clue2_scEffect.hideEffect();
                break;
            case 3:
                clue3_scEffect.hideEffect();
                break;
            case 4:
                clue4_scEffect.hideEffect();
                break;
            case 5:
                clue5_scEffect.hideEffect();
                break;
            case 6:
                clueh_scEffect.hideEffect();
                break;
        }
    }

    /// <summary>
    /// Forwards a press on the slot's confirm button to its Btn_Confirm; onReleaseConfirmBtn sends
    /// the matching release, and unknown numbers do nothing in either.
    /// </summary>
    public void onPressConfirmBtn(int num)
    {
        switch (num)
        {
            case 1:
                clue1_scBtn.onPush();
                break;
            case 2:
                clue2_scBtn.onPush();
                break;
            case 3:
                clue3_scBtn.onPush();
                break;
            case 4:
                clue4_scBtn.onPush();
                break;
            case 5:
                clue5_scBtn.onPush();
                break;
            case 6:
                clueh_scBtn.onPush();
                break;
        }
    }

    public void onReleaseConfirmBtn(int num)
    {
        switch (num)
        {
            case 1:
                clue1_scBtn.onRelease();
                break;
            case 2:
                clue2_scBtn.onRelease();
                break;
            case 3:
                clue3_scBtn.onRelease();
                break;
            case 4:
                clue4_scBtn.onRelease();
                break;
            case 5:
                clue5_scBtn.onRelease();
                break;
            case 6:
                clueh_scBtn.onRelease();
                break;
        }
    }

    /// <summary>
    /// Stores the flag and enables slot 6's object collider whatever the flag is, so with false the
    /// object stays clickable until enableAllClick or disableClick(6) runs.
    /// </summary>
    public void setShowHidden(bool flag)
    {
        bShowHidden = flag;
        enableClick(6);
    }

    public bool getShowHidden()
    {
        return bShowHidden;
    }
}
