/*
 * Glides the cam object toward a destination at moveSpeed units per second, one Update step at a
 * time, and snaps it onto the target once it is within 0.1 units.
 */
using UnityEngine;

public class Camera_Manager : MonoBehaviour
{
    public GameObject cam;

    private Vector3 vDest;
    private bool isMoving;
    public float moveSpeed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isMoving)
        {
            cam.transform.position = Vector3.MoveTowards(cam.transform.position, vDest, Time.deltaTime* moveSpeed);
            if(Vector3.Distance(cam.transform.position, vDest) < 0.1f)
            {
                cam.transform.position = vDest;
                isMoving = false;
            }
        }
    }

    public void setCameraPosition(Vector3 v)
    {
        cam.transform.position = v;
    }

    public void moveCamera(Vector3 dest)
    {
        Debug.Log("dest : "+dest.ToString());
        // A new destination is ignored while a move is in progress; setCameraPosition jumps
        // instantly instead.
        if (!isMoving)
        {
            vDest = dest;
            isMoving = true;
        }
    }

    public bool getIsMoving()
    {
        return isMoving;
    }
}
