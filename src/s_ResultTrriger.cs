using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends the round: ranks the score, resets shared timers, and loads the result scene.
/// </summary>
public class s_ResultTrriger : MonoBehaviour
{
    private bool resultStarted;

    // Start is called before the first frame update
    void Start()
    {
        
    }

   

    public IEnumerator ResultStart()
    {
       yield return new WaitForSeconds(2.5f);

        // Needs s_ScoreGet.scoreSave to still hold this round's score.
        s_saveManagement.SetScore(s_ScoreGet.scoreSave);
        // Resetting here stops Update from starting the coroutine again after the load.
        s_CountDown.CountDown = 60f;

        SceneManager.LoadScene("SC_Result");
    }

    // Update is called once per frame
    void Update()
    {
        // ResultStart is started once a round, so SetScore runs once.
        if (s_CountDown.CountDown < 0f)
        {
            s_CountDown.Interval = 5f;
            s_spawnManagement.spawnNum = 0;
            if (!resultStarted)
            {
                resultStarted = true;
                StartCoroutine("ResultStart");
            }
            
        }
    }
}
