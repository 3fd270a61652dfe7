using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ゲームメインタイトルのスタートボタン管理クラス
/// </summary>
public class Btn_Start : MonoBehaviour {
	//======================================
	// 親ウインドウを格納するための変数
	//======================================
	public UI_Window scWnd;

	//======================================
	// 登録するテクスチャー
	//======================================
	private Texture2D texRelease;	///< 通常時
	private Texture2D texPush;		///< 押下時

	// Use this for initialization
	void Start () {
		//--------------------------------
		// 指定テクスチャー格納
		//--------------------------------
		texRelease = (Texture2D)Resources.Load("UI/main_btn_start_nor");
		// Both textures are loaded in Start, so onPush or onRelease called before Start sets a
		// null texture.
		texPush = (Texture2D)Resources.Load("UI/main_btn_start_push");
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// プッシュ時のテクスチャー変換
	/// </summary>
	public void onPush(){
		// Renderer.material gives this renderer its own material instance, so swapping _MainTex
		// here leaves other objects that share the material unchanged.
		gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex",texPush);
	}

	/// <summary>
	/// 離した状態のテクスチャー家変換
	/// </summary>
	public void onRelease(){
		gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex",texRelease);
	}

	/// <summary>
	/// コントロールの表示処理
	/// </summary>
	/// <param name="bAnim">Animation.</param>
	public void onShow(Boolean bAnim){
		scWnd.onShow(bAnim);
		gameObject.GetComponent<Collider>().enabled=true;
	}

	/// <summary>
	/// 非表示にする処理
	/// </summary>
	/// <param name="bAnim">Animation.</param>
	public void onHide(Boolean bAnim){
		scWnd.onHide(bAnim);
		// Disabling the collider is what stops the hidden button from taking touches.
		gameObject.GetComponent<Collider>().enabled=false;
	}
	/// <summary>
	/// 表示状態を取得
	/// </summary>
	/// <returns>親ウインドウの表示状態.</returns>
	public Boolean getShow(){
		// The state comes from the parent window, not from the collider.
		return scWnd.getShow();
	}
}
