/*
 * Starts the game when this object touches one tagged T_Start. The target is destroyed, clip 0
 * plays unless audio is already playing, the UI is hidden and the spawner's timer is zeroed. A
 * cover object then slides down from y 11 to 0, and after 2.5 seconds SC_Welrorex loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class s_StartTrriger : MonoBehaviour
{
    //フラグ
    public bool bFadeFlg;

    //オブジェクト系
    public GameObject goFadeObj;

    //座標
    public Vector3 pos;

    //速度調整
    public float fFadeSpeed;

    public CanvasGroup cgUi;

    //サウンド関係
    [SerializeField]
    private AudioSource audioSource;

     [SerializeField]
    private AudioClip[] audioClip;

    //外部参照オブジェクト
    [SerializeField]
    private GameObject AudioObj;

    // Start is called before the first frame update
    void Start()
    {
        bFadeFlg = false;

        pos.y = 11f;
    }

    // Update is called once per frame
    void Update()
    {
        if(bFadeFlg == true)
        {
            // The slide stops once y is at or below 0, possibly one frame's step under it.
            if(pos.y > 0f)
            {
                pos.y -= fFadeSpeed * Time.deltaTime;
            }

            goFadeObj.GetComponent<Transform>().position = new Vector3(0,pos.y,0);
        }
    }

    public IEnumerator GameStart()
    {
       yield return new WaitForSeconds(2.5f);

       SceneManager.LoadScene("SC_Welrorex");
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("T_Start"))
        {

            Destroy(other.gameObject);
           
            // 音を鳴らす
            audioSource.clip = audioClip[0];

            if(!audioSource.isPlaying)
            {
                audioSource.Play();
            }

            cgUi.alpha = 0;

            // A zero timer goes negative on the spawner's next Update, so a present spawns at once
            // if the count is below the cap.
            s_spawnManagement.spawnTimeRemaining = 0f;
            
            bFadeFlg = true;

            StartCoroutine("GameStart");
        }
    }

}
