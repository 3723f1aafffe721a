/*
 * Counts CountDown down by the frame time from the first frame, shows two decimals on TextTime,
 * and shows the finish message once it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class s_CountDown2 : MonoBehaviour
{
    public float Interval = 5f;
    public float CountDown = 60f;

    public Text TextTime;

    public float GetTime()
    {
        return CountDown;
    }

    private void Update()
    {
        CountDown -= Time.deltaTime;  // カウントダウン

        TextTime.text = CountDown.ToString("f2"); // TextTimeに表示


        if (CountDown <= 0f)　// カウントダウンが０になったら
        {
            TextTime.text ="終了！"; // TextTimeに"終了！"と表示
        }
    }

}
