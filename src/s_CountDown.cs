/*
 * Runs a pre-round delay and then the round timer, both kept in static fields that other scripts
 * read and reset. Interval falls every frame, and CountDown falls and shows on TextTime only once
 * Interval is at or below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class s_CountDown : MonoBehaviour
{
    public static float Interval = 5f;
    public static float CountDown = 60f;
    private bool LastTen;

    public Text TextTime;
    
    //move
    public s_PlayerDemo PlayerDemo;

    // Start is called before the first frame update
    void Start()
    {
        LastTen = false;
    }

    public float GetTime()
    {
        return CountDown;
    }

    private void Update()
    {
        if(Interval <= 0f)
        {
            CountDown -= Time.deltaTime;　// カウントダウン

            TextTime.text = CountDown.ToString("f1"); // TextTimeに表示

            if (CountDown <= 0f)　// カウントダウンが０になったら
            {
                TextTime.text = "終了！"; // TextTimeに"終了！"と表示
            }

            // LastTen makes the speed boost fire only once: at 9.98 it runs, and later frames skip
            // it.
            if ( LastTen == false && CountDown <= 10) // もし制限時間が１０秒以下で
            {
                LastTen = true;
                PlayerDemo.LastSpeed();
            }
        }

        Interval -= 1f * Time.deltaTime;
         
        
    }
}
