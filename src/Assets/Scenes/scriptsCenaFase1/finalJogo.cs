/*
 * Activates the assigned congratulations object when Parabens is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class finalJogo : MonoBehaviour {
    public GameObject parabens;

    public void Parabens() {
        parabens.SetActive(true);
    }
}
