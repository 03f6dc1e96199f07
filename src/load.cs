/*
 * Starts loading the scene named under the PlayerPrefs key "ondeIr" in the background and animates
 * the label, changing its dots every half second on a two-second loop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class load : MonoBehaviour
{
	public Text loading;
	bool estaIndo;
	float time;

	// Use this for initialization
	void Start ()
	{
		Application.LoadLevelAsync(PlayerPrefs.GetString("ondeIr"));
		estaIndo = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(estaIndo)
		{
			if(time < 2) 
				time += Time.deltaTime;
			else
				time = 0;
			if(time < 0.5f)
				loading.text = "loading.";
			else if(time < 1f)
				loading.text = "loading..";
			else if(time < 1.5f)
				loading.text = "loading...";
			else if(time < 2f)
				loading.text = "loading";

		}
	}
}
