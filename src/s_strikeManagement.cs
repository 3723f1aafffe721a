/*
 * Drops randomly picked striker prefabs at spawnPositionY and a random x between spawnRangeLeft
 * and spawnRangeRight, each after a random delay, as long as a static spawn count is under
 * spawnMax. spawnMax begins as firstSpawnMax and becomes feverTimeSpawnMax when
 * s_CountDown.CountDown falls below feverTime.
 */
using UnityEngine;

public class s_strikeManagement : MonoBehaviour
{
    [SerializeField] int feverTimeSpawnMax;

    [SerializeField] private float feverTime = 10f;

    [SerializeField] private int firstSpawnMax = 2;

    /// <summary>
    /// Shared across every instance of this class; each spawn raises it and SpawnReturn lowers it.
    /// </summary>
    static int spawnNum = 0;
    int spawnMax;

    [SerializeField]
    public GameObject[] striker;
    int strikerNum;

    [SerializeField] private float spawnTimeMax = 3f;
    [SerializeField] private float spawnTimeMinimum = 5f;
    public static float spawnTimeRemaining;

    [SerializeField] private float spawnRangeLeft = -6f;
    [SerializeField] private float spawnRangeRight = 10f;
    [SerializeField] private float spawnPositionY = 5.5f;

    // Start is called before the first frame update
    void Start()
    {
        strikerNum = striker.Length;
        spawnTimeRemaining = Random.Range(spawnTimeMinimum, spawnTimeMax);
        spawnMax = firstSpawnMax;
    }

    // Update is called once per frame
    void Update()
    {
        spawnTimeRemaining = spawnTimeRemaining - Time.deltaTime;

        // Both a finished delay and a free slot are needed; for example, with spawnMax 2 and two
        // strikers out, nothing spawns until SpawnReturn runs.
        if (spawnTimeRemaining < 0 && spawnNum < spawnMax)
        {
            spawnNum++;

            int RandNum = Random.Range(0, strikerNum);
            Debug.Log(strikerNum);
            Debug.Log(RandNum);

            Instantiate(striker[RandNum], new Vector3(Random.Range(spawnRangeLeft, spawnRangeRight), spawnPositionY, 0), Quaternion.identity);

            // A new random delay starts only after a spawn, never while waiting on the cap.
            spawnTimeRemaining = Random.Range(spawnTimeMinimum, spawnTimeMax);
        }

        if(s_CountDown.CountDown < feverTime)
        {
            // With feverTimeSpawnMax set to 4, up to four strikers can be out at once during the
            // final feverTime seconds.
            SpawnMaxChange(feverTimeSpawnMax);
        }

    }

    void SpawnMaxChange(int nextSpawnMax)
    {
            spawnMax = nextSpawnMax;
    }

    public static void SpawnReturn()
    {
        spawnNum = spawnNum - 1;
    }


}
