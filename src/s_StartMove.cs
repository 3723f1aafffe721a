/*
 * Moves the object with the arrow keys or WASD inside the camera view, with no start switch,
 * damage lock or timer check. AnimChange and the animation event Damage_End only toggle the
 * anim_damage parameter, and LastSpeed multiplies the speed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class s_StartMove : MonoBehaviour
{
    // プレイヤーの速度
    [SerializeField]
    private float speed = 1f;

    [Header("山田君１０秒以下になった時のスピードをこの値で調整してください")]
    [SerializeField]
    private float lastspeed = 2f; 

    // プレイヤーの座標
    public int playerx = 1;
    public int playery = 1;

    

    // animator
    private Animator animator;
    

    // Start is called before the first frame update
    private void Start()
    {
        

        
        animator = this.gameObject.GetComponent<Animator>();



        
    }

    // Update is called once per frame
    private void Update()
    {
        // ビューポートの左下座標を取ってきて、transform.positionに代入
        Vector2 pos1 = Camera.main.ViewportToWorldPoint(new Vector2(0f, 0f));

        // ビューポートの右上座標を取ってきてtransform.positionに代入
        Vector2 pos2 = Camera.main.ViewportToWorldPoint(new Vector2(1f, 1f));

        // The position is clamped to the view rectangle before input is read, so a step that
        // overshot an edge is pulled back the next frame.
        Vector2 pos3 = transform.position;

        // ビューポートの左下座標と右上座標を0～1で指定
        pos3.x = Mathf.Clamp(pos3.x, pos1.x, pos2.x);
        pos3.y = Mathf.Clamp(pos3.y, pos1.y, pos2.y);

        transform.position = pos3;

        // Each key works only while the object is more than playery or playerx units from that
        // edge: with the top at 5 and playery 1, up stops at y 4.
        if (transform.position.y < pos2.y - playery)
        {
            // ↑キーまたは”W”キーを押したら
            if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
            {
                transform.position += transform.up * speed * Time.deltaTime;
            }
        }

        if (transform.position.y > pos1.y + playery)
        {
            // ↓キーまたは”S”キーを押したら
        if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            transform.position -= transform.up * speed * Time.deltaTime;
        }
        }

        if (transform.position.x < pos2.x - playerx)
        {
            // →キーまたは”D”キーを押したら
            if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
            {
                transform.position += transform.right * speed * Time.deltaTime;
            }

            }

        if (transform.position.x > pos1.x + playerx)
        {

        // ←キーまたは”A”キーを押したら
            if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
            {
                transform.position -= transform.right * speed * Time.deltaTime;
            }
        }
            

        
    }

    /// <summary>
    /// Only sets the animator flag, so movement goes on during the damage animation.
    /// </summary>
    public void AnimChange()
    {
        animator.SetBool("anim_damage", true);
        
        
        
    }

    /// <summary>
    /// Compounds: speed 1 and lastspeed 2 give 2 on the first call and 4 on the second.
    /// </summary>
    public void LastSpeed()
    {
        speed *= lastspeed;
    }

    // Animation eventで使う
    private void Damage_End()
    {
        animator.SetBool("anim_damage", false);
    }

    

    
}
