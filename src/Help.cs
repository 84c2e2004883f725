using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Help : MonoBehaviour {
	public Image helpimg;

	// Use this for initialization
	void Start () {
		StartCoroutine(FadeIn());
		Invoke ("CloseImg", 1);
	}

	void CloseImg(){
		StartCoroutine (FadeOut());
	}

	IEnumerator FadeIn(){
		Color col = helpimg.color;
		// Alpha rises 0.01 every 0.1 s, reaching only about 0.2 before the level loads roughly two
		// seconds in.
		for (float ft = 0f; ft <= 10f; ft+=0.01f) {
			col.a = ft;
			helpimg.color = col;
			yield return new WaitForSeconds (.1f);
		}
	}

	IEnumerator FadeOut(){
		for (float ft = 1f; ft > 0f; ft-=0.05f) {
			yield return new WaitForSeconds (.05f);
		}
		// Marks help as seen before loading the selected level.
		PlayerPrefs.SetString ("bmxracerhelpkey", "keysetted");
		SceneManager.LoadScene ("Level "+GameManager.selectedlevel);
	}
}
