using UnityEngine;

/// <summary>
/// Removes a spawned object when it leaves the screen or hits the player, and releases its spawner
/// slot.
/// </summary>
public class s_objectDelete : MonoBehaviour
{

    // オブジェクトの生成
    [SerializeField]
    private bool present = true;
    // オブジェクトの落下
    [SerializeField]
    private bool up = true;

    private bool hit;

    // Update is called once per frame
    void Update()
    {
        // A hit is handled by the block of the object's direction, so one slot is released.
        if ((transform.position.y < -5 || hit) && up == true)
        {
            if(present == true)
            {
                // 生成オブジェクトの削除
                s_spawnManagement.SpawnReturn();
                Destroy(this.gameObject);
            }

            if(present == false)
            {
                // 生成オブジェクトの削除
                s_strikeManagement.SpawnReturn();
                Destroy(this.gameObject);
            }
        }

        if ((transform.position.y > 5f || hit) && up == false)
        {
            if (present == false)
            {
                // 生成オブジェクトの削除
                s_strikeManageUnder.SpawnReturn();
                Destroy(this.gameObject);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // The tag is compared as a string; a Player object is required.
        if (collision.tag == "Player")
        {
            Debug.Log("hit");
            hit = true;
        }
    }
}
