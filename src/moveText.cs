/*
 * Scrolls the credits text up at 135 units per second, pausing while the mouse button is held, and
 * loads the "Menu" scene once its local y reaches 1643.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class moveText : MonoBehaviour
{
    bool parar;
    float velText = 135;
	void Start ()
    {
	
	}
	
	void Update ()
    {
        if(Input.GetMouseButtonDown(0))
        {
            parar = true;
        }
        else if(Input.GetMouseButtonUp(0))
        {
            parar = false;
        }
        if (!parar)
        {
            transform.Translate(new Vector3(0, velText * Time.deltaTime, 0));
        }
        if(transform.localPosition.y >= 1643)
        {
            SceneManager.LoadScene("Menu");
        }
	}
}
