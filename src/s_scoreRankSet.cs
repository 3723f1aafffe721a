/*
 * Shows one stored rank on this Text, from s_saveManagement.rank, which holds zeros until GetRank
 * or SetScore has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class s_scoreRankSet : MonoBehaviour
{
    [SerializeField]
    private bool rank1;
    [SerializeField]
    private bool rank2;
    [SerializeField]
    private bool rank3;

    private Text rank;


    // Start is called before the first frame update
    void Start()
    {
        rank = this.GetComponent<Text>();

        int point = 0;

        if (rank1)
        {
            point = s_saveManagement.rank[0];
        }

        if (rank2)
        {
            point = s_saveManagement.rank[1];
        }

        // Later flags win, so with rank1 and rank3 both set the third score shows. With no flag
        // set it shows 0.
        if (rank3)
        {
            point = s_saveManagement.rank[2];
        }


        rank.text = point.ToString();

       
    }
}
