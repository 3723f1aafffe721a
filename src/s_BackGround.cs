using UnityEngine;

/// <summary>
/// Scrolls a sprite left and moves it back to Pos after it has travelled one sprite width past Pos.
/// </summary>
public class s_BackGround : MonoBehaviour
{
    [SerializeField]
    private float speed;

    private float FirstPos;

    [SerializeField]
    private float Pos;

    // Start is called before the first frame update
    void Start()
    {
        FirstPos = this.GetComponent<Transform>().position.x;
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame, so a scale change takes effect immediately.
        float gazou = this.GetComponent<SpriteRenderer>().bounds.size.x;

        transform.position -= new Vector3(Time.deltaTime * speed, 0);

        

        if (transform.position.x <= Pos - gazou)
        {
            Debug.Log("aaaaa");
            // Y is forced to 0, so the sprite must sit at y 0 to avoid a jump.
            transform.position = new Vector2(Pos, 0);
        }
        }
}
