/*
 * Moves the player with the arrow keys or WASD inside the camera view. Movement runs only while
 * three things hold: the static canmove is set, the damage flag is clear, and the round timer on
 * the object tagged T_Manager is above zero. AnimChange starts the damage state and the animation
 * event Damage_End ends it, so a hit freezes the player for the length of that clip. LastSpeed
 * raises the speed for the final seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class s_PlayerDemo : MonoBehaviour
{
    [SerializeField]
    private float speed = 1f;

    [Header("山田君１０秒以下になった時のスピードをこの値で調整してください")]
    [SerializeField]
    private float lastspeed = 2f; 

    // プレイヤーの座標
    public int playerx = 1;
    public int playery = 1;

    /// <summary>
    /// Static so that s_StartUpManager can enable it without a reference. Start clears it, so each
    /// scene load begins with the player stopped.
    /// </summary>
    public static bool canmove;

    // 被弾したかどうか
    [SerializeField]
    private bool IsDamage;

    // animator
    private Animator animator;


    // ゲームマネージャーを取得したかったので
    private GameObject manager;

    //class
    private s_CountDown s_CountDown;
    

    // Start is called before the first frame update
    private void Start()
    {
        canmove = false;
        IsDamage = false;

        animator = this.gameObject.GetComponent<Animator>();

        // Needs an object tagged T_Manager that carries s_CountDown to be in the scene when this
        // Start runs.
        manager = GameObject.FindGameObjectWithTag("T_Manager");
        s_CountDown = manager.GetComponent<s_CountDown>();

        
    }

    // Update is called once per frame
    private void Update()
    {
        // ビューポートの左下座標を取ってきて、transform.positionに代入
        Vector2 pos1 = Camera.main.ViewportToWorldPoint(new Vector2(0f, 0f));

        // ビューポートの右上座標を取ってきてtransform.positionに代入
        Vector2 pos2 = Camera.main.ViewportToWorldPoint(new Vector2(1f, 1f));

        // Clamping back to the view edges each frame keeps the player on screen even when a step
        // overshoots the limits checked below.
        Vector2 pos3 = transform.position;

        // ビューポートの左下座標と右上座標を0～1で指定
        pos3.x = Mathf.Clamp(pos3.x, pos1.x, pos2.x);
        pos3.y = Mathf.Clamp(pos3.y, pos1.y, pos2.y);

        transform.position = pos3;

        // 移動操作ができるか　かつ　被弾してないか　かつ　.カウントダウンの値の制限
        if (canmove && !IsDamage && s_CountDown.CountDown > 0)
        {
            // Each direction stops playery or playerx units short of its edge: with the top at y 5
            // and playery 1, up input is ignored from y 4 on.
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
    }

    public void AnimChange()
    {
        animator.SetBool("anim_damage", true);
        IsDamage = true;
        
        
    }

    /// <summary>
    /// Multiplies, so repeated calls compound: speed 1 with lastspeed 2 gives 2, then 4.
    /// </summary>
    public void LastSpeed()
    {
        speed *= lastspeed;
    }

    // Animation eventで使う
    public void Damage_End()
    {
        Debug.Log("falseになった4");
        IsDamage = false;
        animator.SetBool("anim_damage", false);
    }

    

    

    IEnumerator StartStop()
    {
        canmove = false;
        yield return new WaitForSeconds(5f);
        canmove = true;
    }

    IEnumerator PlayerStop()
    {
        
        
        yield return new WaitForSeconds(0.5f);
    }
}
