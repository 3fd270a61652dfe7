/*
 * Runs the end screen. While its window is shown, Proc plays the voice on the first call and
 * counts time until destTime, then asks the game manager to end. After three seconds it also shows
 * a confirm button that the player selects by aiming at it. onShow resets all timers and hides the
 * button, and endEnd hides the window and stops the voice.
 */
using UnityEngine;

public class End_Manager : MonoBehaviour
{
    public Game_Manager scGameManager;

    public Aim scAim;

    public GameObject ui_end;
    public UI_Window scWnd;
    public GameObject ui_end_btn_confirm;
    public Btn_Confirm scBtnConfirm;

    private bool isOnPress;
    private float btnShowTime;
    private float btnShowDeltaTime;

    private float deltaTime;
    public float destTime;

    // Start is called before the first frame update
    void Start()
    {
        initVals();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Timers advance by Time.deltaTime per call, so they track real time only if Proc is called
    /// every frame; nothing happens while the window is hidden.
    /// </summary>
    public void Proc(Ray ray)
    {
        if (scWnd.getShow())
        {
            // deltaTime is exactly 0 only on the first call after initVals, so the voice starts
            // once per showing.
            if(deltaTime == 0)
            {
                onPlayVoice();
            }

            deltaTime += Time.deltaTime;

            if (deltaTime > destTime)
            {
                onEndEnd();
            }

            if (ui_end_btn_confirm.GetComponent<UI_Window>().getShow())
            {
                RaycastHit hitInfo;

                if (Physics.Raycast(ray, out hitInfo, 100)) //충돌감지
                {    
                    GameObject obj = hitInfo.transform.gameObject;

                    if (obj.name.Equals("ui_end_btn_confirm"))
                    {
                        // The first frame on the button only records the press; selection is
                        // checked from the next frame on, and aiming off the button on any frame
                        // releases it.
                        if (!isOnPress)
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
            else
            {
                btnShowDeltaTime += Time.deltaTime;

                if(btnShowDeltaTime > btnShowTime)
                {
                    scBtnConfirm.onShow(true);
                }
            }
        }
    }

    void initVals()
    {
        isOnPress = false;
        deltaTime = 0;

        // The confirm button appears 3 seconds after the window is shown.
        btnShowTime = 3;
        btnShowDeltaTime = 0;
    }

    public void onEndEnd()
    {
        scGameManager.offEnd();
    }

    public void endEnd()
    {
        onHide(true);
        onStopVoice();
    }

    public void onShow(bool bAnim)
    {
        initVals();

        scWnd.onShow(bAnim);

        scBtnConfirm.onHide(false);
    }

    public void onHide(bool bAnim)
    {
        scWnd.onHide(bAnim);
        scBtnConfirm.onHide(bAnim);
    }

    void onPressBtn()
    {
        isOnPress = true;
        scAim.onPress();
    }

    void onReleaseBtn()
    {
        isOnPress = false;
        scAim.onRelease();
    }

    void onSelectBtn()
    {
        onReleaseBtn();

        onEndEnd();
    }

    void onPlayVoice()
    {
        scWnd.transform.gameObject.GetComponent<AudioSource>().Play();
    }

    void onStopVoice()
    {
        scWnd.transform.gameObject.GetComponent<AudioSource>().Stop();
    }
}
