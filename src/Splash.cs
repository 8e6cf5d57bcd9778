/*
 * Shows an empty loading label, then after two seconds loads the MainScreen scene asynchronously
 * and writes its progress as a percentage until loading finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Splash : MonoBehaviour
{
    [SerializeField] private Text carregandoTxt;
    private void Start() {
        carregandoTxt.text = string.Empty;
        Invoke("LoadingGame", 2f);
    }
    private void LoadingGame(){
        StartCoroutine(GameStart());
    }
    private void Update() {
        
    }
    IEnumerator GameStart(){
        Debug.Log("Carregando");
        AsyncOperation operation = SceneManager.LoadSceneAsync("MainScreen");
 
        while (!operation.isDone) {
            // Unity reports progress up to 0.9 while loading, so dividing by 0.9 maps it to 0–1.
            // For example, 0.45 becomes 0.5, shown as "Carregando 50%", and 0.045 shows as "05%".
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
             carregandoTxt.text =  "Carregando " + string.Format("{0:00}",progress * 100)+"%";
             yield return null;
        }
    }
}
