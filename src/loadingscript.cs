/*
 * Restores normal time, then after 3 seconds loads the scene at build index 1.
 */
using UnityEngine;

public class loadingscript : MonoBehaviour 
{
	void  Start()
	{
		Time.timeScale = 1;
		Invoke ("a",3);
    }


    void a()
    {
        Application.LoadLevel(1);
    }
}
