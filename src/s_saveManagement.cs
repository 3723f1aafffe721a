/*
 * Keeps the top three scores under the PlayerPrefs keys rank1 to rank3 and in the static rank
 * array.
 */
using UnityEngine;

public class s_saveManagement : MonoBehaviour
{
    public static int[] rank = new int[4];

    public static void GetRank()
    {
        rank[0] = PlayerPrefs.GetInt("rank1", 0);
        rank[1] = PlayerPrefs.GetInt("rank2", 0);
        rank[2] = PlayerPrefs.GetInt("rank3", 0);
    }

    /// <summary>
    /// Loads the stored three, puts the new score in the fourth slot, sorts all four in descending
    /// order by pairwise swaps and saves the first three. Stored 50, 30, 10 with a new 40 gives 50,
    /// 40, 30, and the 10 is dropped.
    /// </summary>
    public static void SetScore(int score)
    {
        GetRank();
        rank[3] = score;

        

        for (int i = 0; i < 4; i++)
        {
            // 最大値・最小値の組を探索
            for (int j = i + 1; j < 4; j++)
            {
                // 組の値が降順になっていなかったら
                if (rank[i] < rank[j])
                {
                    // 大きい値と交換
                    int temp = rank[i];
                    rank[i] = rank[j];
                    rank[j] = temp;
                }
            }
        }

        Debug.Log("rank0 = " + rank[0].ToString());
        Debug.Log("rank1 = " + rank[1].ToString());
        Debug.Log("rank2 = " + rank[2].ToString());
        Debug.Log("rank3 = " + rank[3].ToString());


        PlayerPrefs.SetInt("rank1", rank[0]);
        PlayerPrefs.SetInt("rank2", rank[1]);
        PlayerPrefs.SetInt("rank3", rank[2]);
    }

}
