/*
 * Plays the pre-round sequence from the static Interval, which counts down from 5. From 5 to 4 the
 * layer slides up, and from 4 to 2 the UI and Ready appear. From 2 to 0 Start replaces Ready, and
 * from 0 to -3 Start hides and the player may move.
 */
using UnityEngine;

public class s_StartUpManager : MonoBehaviour
{
    public GameObject goLayer;
    public GameObject goReady;
    public GameObject goStart;
    public CanvasGroup cgUi;

    // Start is called before the first frame update
    void Start()
    {
        cgUi.blocksRaycasts = false;
        cgUi.interactable = false;
        cgUi.alpha = 0;
    }

   

    public void LayerOut()
    {
        // Runs once per frame inside its band, so the layer climbs about 15 units over that
        // second.
        goLayer.GetComponent<Transform>().position += new Vector3(0, 15f * Time.deltaTime, 0);
    }

    public void ReadyOut()
    {
        goReady.SetActive(true);
    }

    public void Startout()
    {
        goReady.SetActive(false);
        goStart.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
         if (s_CountDown.Interval >= 4)
        {
            LayerOut();
        }

        else if (s_CountDown.Interval >= 2)
        {
            cgUi.blocksRaycasts = true;
            cgUi.interactable = true;
            cgUi.alpha = 1;
            ReadyOut();
            
            
        }

        else if (s_CountDown.Interval >= 0)
        {
            Startout();
        }

        else if (s_CountDown.Interval >= -3f)
        {
            goStart.SetActive(false);
            s_PlayerDemo.canmove = true;
        }
    }
}
