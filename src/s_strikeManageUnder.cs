/*
 * Spawns randomly chosen striker prefabs at a random horizontal position along a fixed height, one
 * at a time after a random delay, while a count shared by every instance of this class stays below
 * a cap. The cap starts at firstSpawnMax and switches to feverTimeSpawnMax once
 * s_CountDown.CountDown drops below feverTime.
 */
using UnityEngine;

public class s_strikeManageUnder : MonoBehaviour
{
    [SerializeField] int feverTimeSpawnMax;

    [SerializeField] private float feverTime = 10f;

    [SerializeField] private int firstSpawnMax = 2;

    /// <summary>
    /// Static, so all instances of this class share one live count; SpawnReturn lowers it to free a
    /// slot.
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
        // The first delay is drawn between the two serialized times.
        spawnTimeRemaining = Random.Range(spawnTimeMinimum, spawnTimeMax);
        spawnMax = firstSpawnMax;
    }

    // Update is called once per frame
    void Update()
    {
        // The timer keeps going negative while the cap is full, so the next frame after a slot
        // frees spawns at once.
        spawnTimeRemaining = spawnTimeRemaining - Time.deltaTime;

        if (spawnTimeRemaining < 0 && spawnNum < spawnMax)
        {
            spawnNum++;

            // The int overload excludes the upper bound, so the index runs from 0 to strikerNum -
            // 1.
            int RandNum = Random.Range(0, strikerNum);
            Debug.Log(strikerNum);
            Debug.Log(RandNum);

            Instantiate(striker[RandNum], new Vector3(Random.Range(spawnRangeLeft, spawnRangeRight), spawnPositionY, 0), Quaternion.identity);

            spawnTimeRemaining = Random.Range(spawnTimeMinimum, spawnTimeMax);
        }

        if(s_CountDown.CountDown < feverTime)
        {
            // Runs every frame once CountDown is low, so spawnMax stays at the fever value for the
            // rest of the countdown.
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
