/*
 * Slides the object along x at velFun units per second, leaving y and z unchanged.
 */
using UnityEngine;

public class movefundo : MonoBehaviour
{
    public float velFun;
    float eixoFunX;

    void Start ()
    {
	
	}
	
	void Update ()
    {
        eixoFunX = transform.position.x;
        eixoFunX += velFun * Time.deltaTime;
        transform.position = new Vector3(eixoFunX, transform.position.y, transform.position.z);
    }
}
