/*
 * Shared static state. Coins are kept in PlayerPrefs and default to 10 when unset. The selected
 * level and bike are held only in memory.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using LitJson;

public class GameManager : MonoBehaviour {
	
	public static int SavedCoins
	{
		set{ PlayerPrefs.SetInt("BMX_RACERCOINS",value);}
		get{ return PlayerPrefs.GetInt("BMX_RACERCOINS",10); }
	}
	public static int selectedlevel=1;
	public static int selectedbike=1;
}
