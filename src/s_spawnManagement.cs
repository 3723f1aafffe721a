/*
 * Spawns random present prefabs at a random x along spawnPositionY after random waits, while the
 * static spawnNum of live presents is below spawnMax. Delete scripts lower spawnNum through
 * SpawnReturn. The cap rises from firstSpawnMax to feverTimeSpawnMax once the round timer drops
 * below feverTime.
 */
using UnityEngine;

public class s_spawnManagement : MonoBehaviour
{

    // 一定数まで生成して、それを減らしていく
    [SerializeField]
    private float feverTime = 10f;
    [SerializeField]
    private int firstSpawnMax = 5;
    [SerializeField]
    private int feverTimeSpawnMax = 10;

    [SerializeField]
    private float spawnTimeMax = 3f;
    [SerializeField]
    private float spawnTimeMinimum = 1f;

    [SerializeField]
    private float spawnRangeLeft = -6f;
    [SerializeField]
    private float spawnRangeRight = 10f;

    // 生成されたオブジェクトの数
    private int spawnMax;
    // 生成されている数
    public static int spawnNum;

    [SerializeField]
    public GameObject[] present;

    private int presentNum;


    // 生成
    [SerializeField]
    private float spawnPositionY = 5.5f;

    public static float spawnTimeRemaining;

    // Start is called before the first frame update
    void Start()
    {
        presentNum = present.Length;

        spawnTimeRemaining = Random.Range(spawnTimeMinimum, spawnTimeMax);
        spawnMax = firstSpawnMax;

    }

    // Update is called once per frame
    void Update()
    {
        // オブジェクトの生成
        if (spawnTimeRemaining <= -5f)
        {
            // While the cap is full the timer keeps falling, and at -5 it restarts with a fresh
            // wait. A freed slot is therefore filled either at once or after that wait.
            spawnTimeRemaining = Random.Range(spawnTimeMinimum, spawnTimeMax);
        }

        spawnTimeRemaining -= Time.deltaTime;

        if (spawnTimeRemaining < 0f &&　spawnNum < spawnMax)
        {
            spawnNum++;

            // Integer Random.Range excludes its maximum, so each index from 0 to presentNum - 1 is
            // equally likely.
            int presentObj = Random.Range(0, presentNum);

            Debug.Log(presentNum);

            Debug.Log(presentObj);

            Instantiate(present[presentObj], new Vector3(Random.Range(spawnRangeLeft, spawnRangeRight)
            , spawnPositionY, 0), Quaternion.identity);

            spawnTimeRemaining = Random.Range(spawnTimeMinimum, spawnTimeMax);
        }


        // Before the round starts the timer holds at 60, so the first cap stays until the timer
        // falls under feverTime.
        if (s_CountDown.CountDown < feverTime)
        {
            SpawnMaxChange(feverTimeSpawnMax);
        }
    }

    // 生成される数を変更
    private void SpawnMaxChange(int nextSpawnMax)
    {
        spawnMax = nextSpawnMax;
    }

    // 生成された数を戻す
    public static void SpawnReturn()
    {
        spawnNum--;
    }
}
