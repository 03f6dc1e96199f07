/*
 * Spawns kunai pickups from a pool of three above the rightmost platform at random intervals.
 * Start builds the pool and finds the platforms once. The first spawn comes after 3–7 s and each
 * later one after 8–12 s.
 */
using System.Collections.Generic;
using UnityEngine;

public class respawItens : MonoBehaviour {
    public float tempo, tempoX;
    List<GameObject> kunaisList = new List<GameObject>();
    public GameObject kunais;
    plataformas[] plataformasX;
    public static respawItens resp;
    // Start is called before the first frame update
    void Start() {
        resp = this;
        tempoX = Random.Range(3f, 7f);
        tempo = 0;
        for (int x = 0; x < 3; x++) {
            kunaisList.Add(Instantiate(kunais));
            kunaisList[x].SetActive(false);
        }
        plataformasX = FindObjectsOfType<plataformas>();
    }

    // Update is called once per frame
    void Update() {
        tempo += Time.deltaTime;
        if (tempo >= tempoX) {
            tempo = 0;
            tempoX = Random.Range(8f, 12f);
            Respaw();
        }
    }
    void Respaw() {
        // Keeps the platform with the largest x, which is the one furthest to the right. Needs at
        // least one platform in the scene.
        GameObject plaM = plataformasX[0].gameObject;
        for(int x = 0; x < plataformasX.Length;x++) {
            if (plaM.transform.position.x < plataformasX[x].gameObject.transform.position.x && x != 0) {
                    plaM = plataformasX[x].gameObject;
            }
        }

        for (int x = 0;x < kunaisList.Count;x++) {
            // Uses the first inactive pooled kunai, placing it 7 units above the platform at the
            // same rotation and angle. Setting x to Count ends the loop. If all three are active,
            // nothing spawns this time.
            if (!kunaisList[x].activeInHierarchy) {
                kunaisList[x].transform.position = new Vector3(0,7,0)+plaM.transform.position;
                kunaisList[x].transform.eulerAngles = plaM.transform.eulerAngles;
                kunaisList[x].GetComponent<moverObjetos>().mover = plaM.GetComponent<plataformas>().plataformaAngulo;
                kunaisList[x].SetActive(true);
                kunaisList[x].GetComponent<moverObjetos>().AtivarFilhos();
                x = kunaisList.Count;
            }
        }
    }
}
