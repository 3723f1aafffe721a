/*
 * Swings the object back and forth about its z axis between plus and minus 30 degrees of tracked
 * angle. The two flags pick the direction, starting with the negative swing. fNowRotatez adds up
 * the same steps, so the limits are checked without reading the transform.
 */
using UnityEngine;

public class s_StartManager : MonoBehaviour
{

    //動くための判定を取る為のフラグ
    [SerializeField]
    private bool bShakeFlg1 = false;
    [SerializeField]
    private bool bShakeFlg2 = false;    
 
    //オブジェクトが動く速さ
    public float fSpeed;
    //オブジェクトの角度　移動制限に使用する
    public float fNowRotatez;
 
    //オブジェクトのスクリプトを所得する為の物
    private Transform tf;
 
    //オブジェクトの初期化
    void Start()
    {
        tf = GetComponent<Transform>();
        bShakeFlg1 = false;    //初期化
        bShakeFlg2 = true;    //初期化
    }
 
    //毎フレーム処理される
    void Update()
    {
        if (bShakeFlg1)        //bShakeFlg1がトゥルーの時左回転の処理
        {
            tf.transform.Rotate(new Vector3(0, 0, fSpeed * Time.deltaTime));
            fNowRotatez += fSpeed * Time.deltaTime;
            // The test runs after the step, so the angle can pass 30 by up to one frame's turn
            // before it reverses.
            if(fNowRotatez >= 30)
            {
                bShakeFlg1 = false;
                bShakeFlg2 = true;
            }
            
        }

        else if (bShakeFlg2)        //bShakeFlg2がトゥルーの時右回転の処理
        {
            tf.transform.Rotate(new Vector3(0, 0, -fSpeed * Time.deltaTime));
            fNowRotatez -= fSpeed * Time.deltaTime;
            if(fNowRotatez <= -30)
            {  
                bShakeFlg1 = true;
                bShakeFlg2 = false;
            }
                
        }

    }
}
