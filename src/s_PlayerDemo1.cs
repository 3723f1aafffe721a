/*
 * Uses the same viewport-clamped movement as s_PlayerDemo, gated by canmove, the damage flag and
 * the round timer on the T_Manager object. Here canmove belongs to each instance, so the static
 * switch that s_StartUpManager flips does not reach it. Within this script only StartStop sets it
 * true, five seconds after it starts. Damage_End is private but can still be called as an
 * animation event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class s_PlayerDemo1 : MonoBehaviour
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
    /// Cleared in Start, and stays false until StartStop runs to its end.
    /// </summary>
    public bool canmove;

    // 被弾したかどうか
    [SerializeField]
    private bool IsDamage;

    // animator
    private Animator animator;
    

    // ゲームマネージャーを取得したかったので
    private GameObject manager;

    private s_CountDown s_CountDown;
        

    // Start is called before the first frame update
    private void Start()
    {
        canmove = false;
        IsDamage = false;

        animator = this.gameObject.GetComponent<Animator>();

        manager = GameObject.FindGameObjectWithTag("T_Manager");
        // Start fails if no object tagged T_Manager with an s_CountDown component is present.
        s_CountDown = manager.GetComponent<s_CountDown>();

        
    }

    // Update is called once per frame
    private void Update()
    {
        // ビューポートの左下座標を取ってきて、transform.positionに代入
        Vector2 pos1 = Camera.main.ViewportToWorldPoint(new Vector2(0f, 0f));

        // ビューポートの右上座標を取ってきてtransform.positionに代入
        Vector2 pos2 = Camera.main.ViewportToWorldPoint(new Vector2(1f, 1f));

        Vector2 pos3 = transform.position;

        // ビューポートの左下座標と右上座標を0～1で指定
        pos3.x = Mathf.Clamp(pos3.x, pos1.x, pos2.x);
        pos3.y = Mathf.Clamp(pos3.y, pos1.y, pos2.y);

        // The clamped position is written first, so a step that overshot an edge last frame is
        // pulled back before input is read.
        transform.position = pos3;


        // 移動操作ができるか　かつ　被弾してないか　かつ　カウントダウンの値の制限
        if (canmove && !IsDamage && s_CountDown.CountDown > 0)
        {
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

            // With the left edge at x -9 and playerx 1, left input works only while x is above -8.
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

    /// <summary>
    /// Setting IsDamage blocks all movement input until Damage_End clears it.
    /// </summary>
    public void AnimChange()
    {
        animator.SetBool("anim_damage", true);
        IsDamage = true;
        
        
    }

    /// <summary>
    /// Compounds on each call. s_CountDown invokes the s_PlayerDemo version, not this one.
    /// </summary>
    public void LastSpeed()
    {
        speed *= lastspeed;
    }

    // Animation eventで使う
    private void Damage_End()
    {
        IsDamage = false;
        animator.SetBool("anim_damage", false);
    }

    

    

    /// <summary>
    /// Stops input, waits five seconds of scaled time, then enables it.
    /// </summary>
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
