/*
 * Snaps the boss each frame to the player's x plus distX. The player Transform is found once by
 * tag and kept in a static shared by all instances.
 */
using UnityEngine;
using UnityEngine.UI;

public class boss1Move : MonoBehaviour
{
    private static Transform jogadorPos;
    GameObject vida;
    public float distX = 15f;

    void Start()
    {
        if (!jogadorPos)
        {
            jogadorPos = GameObject.FindGameObjectWithTag("Player").transform;
        }
    }
    private void Update()
    {
        Vector3 verx = new Vector3(jogadorPos.position.x + distX - gameObject.transform.position.x, 0, 0);
        transform.position += verx;
    }
}
