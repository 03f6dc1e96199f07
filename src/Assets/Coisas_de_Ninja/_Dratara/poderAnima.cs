using UnityEngine;

public class poderAnima : MonoBehaviour {
    Animator anima;
    float tempo;
	// Use this for initialization
	void Start () {
        anima = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        tempo += Time.deltaTime;
        // This repeats every 2 s: "explodiu" is false for the first second and true for the
        // second.
        if (tempo >= 1f) {
            anima.SetBool("explodiu", true);
        }
        if (tempo >= 2f) {
            tempo = 0f;
            anima.SetBool("explodiu", false);
        }
	}
}
