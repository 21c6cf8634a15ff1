/*
 * Loads build scene 1 additively behind the loading screen, then after eight seconds makes it the
 * active scene, starts the transition animation and, three seconds later, unloads scene 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{

    public Animator animator;
    AsyncOperation async;
    IEnumerator Start()
    {
        async = SceneManager.LoadSceneAsync(1, LoadSceneMode.Additive);
        // Holding activation back lets the load run in the background while the loading screen
        // stays up for the full eight seconds.
        async.allowSceneActivation = false;
        yield return new WaitForSeconds(8f);
        async.allowSceneActivation = true;
        yield return async;
        SceneManager.SetActiveScene(SceneManager.GetSceneAt(1));
        animator.SetInteger("toTransition", 1);
        StartCoroutine(unload());

    }
    IEnumerator unload()
    {
        yield return new WaitForSeconds(3);
        yield return SceneManager.UnloadScene(0);
    }
}
