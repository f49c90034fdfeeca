using UnityEngine;
using UnityEngine.UI;

public class LevelManagerScript : MonoBehaviour {

    GameObject LevelParent;
    public Text LevelText;
	// Use this for initialization
	void Start () {
        
        LevelParent = GameObject.Find("Levels");
        // This value is read but not used anywhere in this method.
        int currentLevels = PlayerPrefs.GetInt("CurrentLevel", 1);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
