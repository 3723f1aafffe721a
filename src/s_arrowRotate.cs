using UnityEngine;

/// <summary>
/// Tilts the object once when it starts; it does not keep spinning.
/// </summary>
public class s_arrowRotate : MonoBehaviour
{
    [SerializeField]
    private float arrowRotate = 5f;

    // Start is called before the first frame update
    void  Start()
    {
        transform.Rotate(new Vector3(0 , 0 , -arrowRotate));
    }
}
