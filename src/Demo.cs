/*
 * Loads the "ending" scene when the Fire1 axis reads exactly 1, and the "start,g" scene when Fire2
 * does.
 */
using UnityEngine;

public class Demo : MonoBehaviour {

	void Start()
	{
	
	}

	void Update() {

		// エンディングシーンへ移行
		if(Input.GetAxis("Fire1") == 1)
			Application.LoadLevel("ending");

		// スタート画面へ移行
		if(Input.GetAxis("Fire2") == 1)
			Application.LoadLevel("start,g");

	}

}
