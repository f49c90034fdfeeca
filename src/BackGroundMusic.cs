/*
 * Keeps a single tagged music object alive across scene loads, destroying duplicates on Awake.
 */
using UnityEngine;
public class BackGroundMusic : MonoBehaviour {

    private GameObject[] Music;
    void Awake()
    {

        Music = GameObject.FindGameObjectsWithTag("music");
		if (Music.Length >1)
        {
            Destroy(this.gameObject);
        }
		
    DontDestroyOnLoad(this.gameObject);
		}
	
	
}
