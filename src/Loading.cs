/*
 * The loading scene's script: it loads the scene of the mode in Global.g_gmName ("xxl", "jl" or
 * "gs").
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    void Start()
    {
        SceneManager.LoadScene(Global.g_gmName);
    }
}
