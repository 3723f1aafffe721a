/*
 * Loads SC_Title on the one frame that Return goes down, or whenever TitleBack is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class s_TittleTrriger : MonoBehaviour
{
     private void Start()
        {
            

        }

        // Update is called once per frame
        void Update()
        {

            if(Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene("SC_Title");
            }
        }

        public void TitleBack()
        {
            SceneManager.LoadScene("SC_Title");
        }
    }
