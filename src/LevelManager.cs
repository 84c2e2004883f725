/*
 * Holds level fields set in the inspector; Awake is empty.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public string Level;
    public int TotalLevels;
    public GameObject[] LevelIcons;

    void Awake()
    {
    }
}
