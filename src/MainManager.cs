/*
 * Runs the piano screen. On start it asks ADManager1 to load an ad, and after TempotoLock seconds
 * it deactivates the five key objects and shows a prompt. ADManager1 reports ad outcomes through
 * UnlockPiano, which either reactivates the keys and hides the prompt or writes an error message
 * into Adtext. In the editor, CheckEditorRunning picks an outcome from two inspector flags instead
 * of a real ad.
 */
using UnityEngine;
using TMPro;
using GoogleMobileAds.Api;

public class MainManager : MonoBehaviour
{   
    /// <summary>
    /// Editor-only switches read by CheckEditorRunning; isInternet is checked first, so it wins
    /// when both are set.
    /// </summary>
    [SerializeField] private bool isInternet, isFechou;
    private bool isUnlock;
    [SerializeField] private TextMeshProUGUI Adtext;
    [SerializeField] private ADManager1 AdMan;
    [SerializeField] private GameObject[] TeclasLocked = new GameObject[5];
    [SerializeField] private float TempotoLock = 1f;
    private void Start()
    {
        Adtext.text = string.Empty;
        AdMan.CheckRequest();
        // Invoke finds LockTeclado by name, so renaming it stops the lock from running.
        Invoke("LockTeclado",TempotoLock);
    }
    
    private void Update()
    {
         if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }
    private void LockTeclado()
    {
        // Each <#rrggbb> tag is a TextMeshPro rich-text color applied to the word after it.
        Adtext.text = "<#CE1A1A>Toque <#ef5222>aqui <#008780>para <#1A1ACE>desbloquear";
        TeclasLocked[0].gameObject.SetActive(false);
        TeclasLocked[1].gameObject.SetActive(false);
        TeclasLocked[2].gameObject.SetActive(false);
        TeclasLocked[3].gameObject.SetActive(false);
        TeclasLocked[4].gameObject.SetActive(false);
    }
    /// <summary>
    /// Only the pair (true, "show") unlocks. The pairs (false, "internet") and (false, "fechou")
    /// write messages, and any other pair does nothing.
    /// </summary>
    public void UnlockPiano(bool Value, string idErro)
    {
        if (Value && idErro == "show")
        {
            isUnlock = true;
            UnlockTeclasNow();
        }
        else if (idErro == "internet" && Value == false)
        {
            Adtext.text = "<#ce1a1a>Sem Internet";
        }
        else if (idErro == "fechou" && Value == false)
        {
            Adtext.text = "<#ce1a1a>Assita a Propaganda";
        }
    }
    public void CheckEditorRunning()
    {
        if (isInternet)
        {
            Debug.Log("Sem Internet");
            Adtext.text = "<#ce1a1a>Sem Internet";
        }
        else if (isFechou)
        {
            Debug.Log("Fechou antes do tempo");
            Adtext.text = "<#ce1a1a>Assita a Propaganda";
        }
        else if (!isInternet && !isFechou)
        {
            UnlockPiano(true, "show");
        }
    }
    private void UnlockTeclasNow(){
        TeclasLocked[0].gameObject.SetActive(true);
        TeclasLocked[1].gameObject.SetActive(true);
        TeclasLocked[2].gameObject.SetActive(true);
        TeclasLocked[3].gameObject.SetActive(true);
        TeclasLocked[4].gameObject.SetActive(true);
        Adtext.gameObject.SetActive(false);
    }
}
