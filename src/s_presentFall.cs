/*
 * Drifts the object by playerSpeed and fallSpeed units per second: by default 0.1 left and 1 down.
 */
using UnityEngine;

public class s_presentFall : MonoBehaviour
{
    [SerializeField]
    private float fallSpeed = -1f;
    [SerializeField]
    private float playerSpeed = -0.1f;


    // Update is called once per frame
    void Update()
    {
        transform.position += new Vector3(playerSpeed, fallSpeed, 0) * Time.deltaTime;
    }
}
