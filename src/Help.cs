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
		// Alpha rises 0.1 every 0.1 s, near 1 when CloseImg starts the fade-out a second in.
		for (float ft = 0f; ft <= 1f; ft+=0.1f) {
			col.a = ft;
			helpimg.color = col;
			yield return new WaitForSeconds (.1f);
		}
	}

	IEnumerator FadeOut(){
		Color col = helpimg.color;
		for (float ft = 1f; ft > 0f; ft-=0.05f) {
			col.a = ft;
			helpimg.color = col;
			yield return new WaitForSeconds (.05f);
		}
		// Marks help as seen before loading the selected level.
		PlayerPrefs.SetString ("bmxracerhelpkey", "keysetted");
		SceneManager.LoadScene ("Level "+GameManager.selectedlevel);
	}
}
