using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class enmeyforgame : MonoBehaviour {

	//ゲーム開始時に生成するスクリプト
	public GameObject enmey;
	public GameObject enmey1;

	//入れ替え用
	bool enmeyTurn = false;

	//生成スクリプト
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void Awake()
	{
		//コルーチン
		StartCoroutine("SetGuard");
	}

	IEnumerator SetGuard()
	{
		while (true) {

			// Waiting first: the first spawn comes at twenty seconds, not at start.
			yield return new WaitForSeconds(20f);

			// Flipped before the check, so enmey spawns first.
			enmeyTurn = !enmeyTurn;

			if (enmeyTurn)
			{
				Instantiate(enmey);

			}else
			{
				Instantiate(enmey1);
			}
		}
	
	

	}
	




}
