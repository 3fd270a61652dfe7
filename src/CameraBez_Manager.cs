/*
 * Plays one of a set of bezier camera paths chosen by a start and end index, and shows the arrow
 * paired with that path while it runs. The path number from onPlayPath indexes both arrPath and
 * arrArrow. Each animator's AnimationFinished event calls pathFinish, which clears bMoving and
 * hides the arrow of currentPath.
 */
using UnityEngine;

public class CameraBez_Manager : MonoBehaviour
{
    /// <summary>
    /// Needs an entry for every number onPlayPath can produce, 0 through 35.
    /// </summary>
    public CameraPathBezierAnimator[] arrPath;
    /// <summary>
    /// Parallel to arrPath and at least as long, since initVals reads arrArrow[i] for each path
    /// index.
    /// </summary>
    public GameObject[] arrArrow;

    private bool bMoving;
    private int currentPath;

    // Start is called before the first frame update
    void Start()
    {
        initVals();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void initVals()
    {
        bMoving = false;
        currentPath = 0;

        for (int i = 0; i < arrPath.Length; i++)
        {
            CameraPathBezierAnimator script = arrPath[i];
            // Removing before adding keeps exactly one pathFinish subscription per animator even
            // if initVals runs again.
            script.AnimationFinished -= pathFinish;
            script.AnimationFinished += pathFinish;

            GameObject arrow = arrArrow[i];
            arrow.SetActive(false);
        }
    }

    public bool getIsMoving()
    {
        return bMoving;
    }

    public void playPath(int idxStart, int idxEnd)
    {
        onPlayPath(idxStart, idxEnd);
    }

    void pathFinish()
    {
        Debug.Log("pathFinish()");
        bMoving = false;

        GameObject arrow = arrArrow[currentPath];
        arrow.SetActive(false);
    }

    void onPlayPath(int idxStart, int idxEnd)
    {
        // Set before the lookup so a caller polling getIsMoving sees true at once; playPath(int)
        // resets it when the pair has no path.
        bMoving = true;

        int num;

        // Each start row maps end indexes to consecutive path numbers and skips the end equal to
        // the start, so start 2 with end 4 gives 14. Unlisted ends give -1 in rows 1 to 5. In row
        // 0, any end other than 1 to 4 gives 4, and any start outside 0 to 5 gives 35.
        if (idxStart == 0)
        {
            if (idxEnd == 1)
                num = 0;
            else if (idxEnd == 2)
                num = 1;
            else if (idxEnd == 3)
                num = 2;
            else if (idxEnd == 4)
                num = 3;
            else
                num = 4;
        }
        else if (idxStart == 1)
        {
            if (idxEnd == 0)
                num = 5;
            else if (idxEnd == 2)
                num = 6;
            else if (idxEnd == 3)
                num = 7;
            else if (idxEnd == 4)
                num = 8;
            else if (idxEnd == 5)
                num = 9;
            else if (idxEnd == 6)
                num = 10;
            else
                num = -1;
        }
        else if (idxStart == 2)
        {
            if (idxEnd == 0)
                num = 11;
            else if (idxEnd == 1)
                num = 12;
            else if (idxEnd == 3)
                num = 13;
            else if (idxEnd == 4)
                num = 14;
            else if (idxEnd == 5)
                num = 15;
            else if (idxEnd == 6)
                num = 16;
            else
                num = -1;
        }
        else if (idxStart == 3)
        {
            if (idxEnd == 0)
                num = 17;
            else if (idxEnd == 1)
                num = 18;
            else if (idxEnd == 2)
                num = 19;
            else if (idxEnd == 4)
                num = 20;
            else if (idxEnd == 5)
                num = 21;
            else if (idxEnd == 6)
                num = 22;
            else
                num = -1;
        }
        else if (idxStart == 4)
        {
            if (idxEnd == 0)
                num = 23;
            else if (idxEnd == 1)
                num = 24;
            else if (idxEnd == 2)
                num = 25;
            else if (idxEnd == 3)
                num = 26;
            else if (idxEnd == 5)
                num = 27;
            else if (idxEnd == 6)
                num = 28;
            else
                num = -1;
        }
        else if (idxStart == 5)
        {
            if (idxEnd == 0)
                num = 29;
            else if (idxEnd == 1)
                num = 30;
            else if (idxEnd == 2)
                num = 31;
            else if (idxEnd == 3)
                num = 32;
            else if (idxEnd == 4)
                num = 33;
            else if (idxEnd == 6)
                num = 34;
            else
                num = -1;
        }
        else
            num = 35;

        playPath(num);
    }

    void playPath(int idx)
    {
        // -1 marks a pair with no path, so nothing plays and no arrow is shown.
        if (idx == -1)
        {
            bMoving = false;
            return;
        }

        CameraPathBezierAnimator script = arrPath[idx];
        GameObject arrow = arrArrow[idx];

        arrow.SetActive(true);

        currentPath = idx;

        // Rewinding first makes a replayed path start from its beginning.
        script.Seek(0);
        script.Play();
    }
}
