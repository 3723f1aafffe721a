/*
 * Destroys a present once it leaves the play area or touches the Player. It then returns the
 * present's slot to s_spawnManagement when present is true, or to s_strikeManagement when it is
 * false.
 */
using UnityEngine;

public class s_presentDelete : MonoBehaviour
{
    // オブジェクトの生成
    [SerializeField]
    private bool present = true;
    //オブジェクトの向き
    public bool up = true;

    private bool hit;

    // Update is called once per frame
    void Update()
    {
        // && binds before ||, so a Player hit destroys the object whatever up is, while the y -6
        // limit applies only when up is true.
        if (transform.position.y < -6f && up == true || hit)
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

        else if (transform.position.y > -6f && up == false)
        {
            if (present == true)
            {
                // 生成オブジェクトの削除
                s_spawnManagement.SpawnReturn();
                Destroy(this.gameObject);
            }


            if (present == false)
            {
                // 生成オブジェクトの削除
                s_strikeManagement.SpawnReturn();
                Destroy(this.gameObject);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Debug.Log("hit");
            hit = true;
        }
    }
}
