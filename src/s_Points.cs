/*
 * Keeps a score that survives scene loads: Start reads the SCORE key from PlayerPrefs and
 * OnDestroy writes it back. A pickup tag first raises ScorePoint by a fixed step, then adds the
 * whole running ScorePoint to Score, so repeated pickups grow in value.
 */
using UnityEngine;
using UnityEngine.UI;

public class s_Points : MonoBehaviour
{
    public int Score;
    public int ScorePoint = 0;
    public int ScoreMinus = 0;
    public Text ScoreText;
    public static int ScoreSave = 0;

    // カウントダウンのスリープをするためにcsを呼び出さないといけないっぽい
    private s_CountDown CountDown;
    
    public int GetScore()
    {
        return Score;
    }

    private void OnDestroy()
    {
        PlayerPrefs.SetInt("SCORE", Score);
        PlayerPrefs.Save();
    }

    // Start is called before the first frame update
    void Start()
    {
        Score = PlayerPrefs.GetInt("SCORE", 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // 各オブジェクトに当たったらスコアを増やす
    public void OnTriggerEnter2D(Collider2D other)
    {
        // 人形に当たったら
        if (other.CompareTag("T_Doll"))
        {
            // Example: a doll then a card raise ScorePoint to 10 and then 30, adding 10 and then
            // 30 to Score. A later bomb lowers ScoreMinus to -10 and subtracts 10.
            Score = Score + (ScorePoint += 10);
        }

        // カードに当たったら
        if (other.CompareTag("T_Card"))
        {
            Score = Score + (ScorePoint += 20);
        }

        // モアイに当たったら
        if (other.CompareTag("T_Moai"))
        {
            Score = Score + (ScorePoint += 30);
        }

        // スイッチに当たったら
        if (other.CompareTag("T_Switch"))
        {
            Score = Score + (ScorePoint += 3);
        }

        // ボールに当たったら
        if (other.CompareTag("T_Ball"))
        {
            Score = Score + (ScorePoint += 7);
        }

        // 爆弾に当たったら
        if (other.CompareTag("T_Bom"))
        {
            Score = Score + (ScoreMinus -= 10);
        }

        
        
    }
}
