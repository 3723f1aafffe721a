/*
 * Counts the score from trigger contacts, shows it, and copies it every frame into the static
 * scoreSave that s_ResultTrriger hands to the ranking. A pickup tag adds fixed points and plays
 * clip 2, and a bomb subtracts 10 and plays clip 3. An arrow takes two seconds off the shared
 * round timer and plays clip 4. Both hazards start the player's damage state, and audioClip needs
 * at least five entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class s_ScoreGet : MonoBehaviour
{
    public GameObject TextAdd;
    public Text textscore;

    [SerializeField]
    private s_PlayerDemo PlayerDemo;

    public int Score;
    public static int scoreSave;

    [SerializeField]
    private AudioSource audioSource;

     [SerializeField]
    private AudioClip[] audioClip;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        textscore.text = Score.ToString();
        
        scoreSave = Score;

        // カウントダウンが0になったら音を流す
        if (s_CountDown.CountDown <= -1 && audioSource.clip != audioClip[0])
        {
            audioSource.clip = audioClip[0];
            audioSource.Play();
        }

    }

    public int GetScore()
    {
        return Score;
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        // 人形に当たったら
        if (other.CompareTag("T_Doll"))
        {
            Score += 10;
            
        }

        // カードに当たったら
        if (other.CompareTag("T_Card"))
        {
            Score += 20;
            
        }

        // モアイに当たったら
        if (other.CompareTag("T_Moai"))
        {
            Score += 30;
            
        }

        // スイッチに当たったら
        if (other.CompareTag("T_Switch"))
        {
            Score += 3;
            
        }

        // ボールに当たったら
        if (other.CompareTag("T_Ball"))
        {
            Score += 7;
            
        }

        if (other.CompareTag("T_Arrow"))
        {
            audioSource.clip = audioClip[4];
            audioSource.Play();
            s_CountDown.CountDown -= 2;
            PlayerDemo.AnimChange();
        }

        // 爆弾に当たったら
        if (other.CompareTag("T_Bom"))
        {
            audioSource.clip = audioClip[3];
            audioSource.Play();
            Score -= 10;
            PlayerDemo.AnimChange();
        }

        // 人形やスイッチなど
        if (!other.CompareTag("T_Bom") && !other.CompareTag("T_Arrow") )
        {
            audioSource.clip = audioClip[2];
            audioSource.Play();
        }
        
    }

}
