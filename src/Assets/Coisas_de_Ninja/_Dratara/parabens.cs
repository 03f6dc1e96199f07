/*
 * Once more than 10 seconds have passed, any key before the 40 second mark, or reaching 40
 * seconds, calls pause.esteP.ZerarHistorico a single time; foi blocks further calls.
 */
using UnityEngine;

public class parabens : MonoBehaviour {
    private float tempo;
    private bool foi;
    

    // Update is called once per frame
    void Update () {
        if (foi == false) {
            if (tempo < 40 && tempo > 10) {
                if (Input.anyKeyDown) {
                    pause.esteP.ZerarHistorico();
                    foi = true;
                }

            } else if (tempo > 40f) {
                foi = true;
                pause.esteP.ZerarHistorico();
            }
            tempo += Time.deltaTime;
        }
        
	}
}
