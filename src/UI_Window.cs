/*
 * Fades this object's material alpha in or out by 0.05 per frame in Update, and changes the flag
 * that getShow returns only when a fade reaches 1 or 0. Without animation the alpha jumps to its
 * end value in one frame. Starting a show cancels a hide, and starting a hide cancels a show.
 */
using UnityEngine;

public class UI_Window : MonoBehaviour {
	bool bShowing;
	bool bHiding;
	float dc = 0.05f;
	bool bAnimation = true;
	
	bool isShow;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (bShowing)
		{
			Color color = this.gameObject.GetComponent<Renderer>().material.color;
			
			if (bAnimation)
			{
				// From alpha 0 this takes about 20 steps, then one more frame clamps alpha to 1
				// and completes the show.
				if (color.a < 1f)
				{
					color.a += dc;
				}
				else
				{
					color.a = 1f;
					completeShow();
				}
			}
			else
			{
				color.a = 1f;
				completeShow();
			}
			
			this.gameObject.GetComponent<Renderer>().material.color = color;
		}
		
		if (bHiding)
		{
			Color color = this.gameObject.GetComponent<Renderer>().material.color;
			
			if (bAnimation)
			{
				if (color.a > 0f)
				{
					color.a -= dc;
				}
				else
				{
					color.a = 0f;
					completeHide();
				}
			}
			else
			{
				color.a = 0f;
				completeHide();
			}
			
			this.gameObject.GetComponent<Renderer>().material.color = color;
		}
	}
	
	public void onShow(bool bAnim)
	{
		bAnimation = bAnim;
		bShowing = true;
		bHiding = false;
	}
	
	void completeShow()
	{
		bShowing = false;
		isShow = true;
	}
	
	public void onHide(bool bAnim)
	{
		bAnimation = bAnim;
		bHiding = true;
		bShowing = false;	
	}
	
	void completeHide()
	{
		bHiding = false;
		isShow = false;
	}
	
	public bool getShow()
	{
		return isShow;
	}
	
	/// <summary>
	/// Loads a Texture2D from a Resources path and keeps the current texture if nothing loads.
	/// </summary>
	public void setTex(string path)
	{
		Texture2D tex = Resources.Load(path) as Texture2D;
		if (tex)
		{
			this.gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", tex);
		}
	}
}
