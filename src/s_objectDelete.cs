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
        // && binds tighter than ||, so a hit deletes regardless of direction.
        if (transform.position.y < -5 && up == true || hit)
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

        // After a hit, an object that is not a present can also run this block after the one
        // above, releasing a second slot.
        if (transform.position.y > 5f && up == false || hit)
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
