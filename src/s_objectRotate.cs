using UnityEngine;

/// <summary>
/// Spins at a random speed chosen once.
/// </summary>
public class s_objectRotate : MonoBehaviour
{
    [SerializeField]
    private float reghtRotation = -0.3f;
    [SerializeField]
    private float leftRotation = 0.3f;


    private float rotationSpeed = 3f;


    // Start is called before the first frame update
    void Start()
    {
        // Float Random.Range includes both ends, so the speed is between -0.3 and 0.3.
        rotationSpeed = Random.Range(reghtRotation, leftRotation);
        
    }

    // Update is called once per frame
    void Update()
    {
        // Degrees per frame, not per second, so the spin follows the frame rate.
        transform.Rotate(0, 0, rotationSpeed, Space.Self);

        

    }
}
