/*
 * Shows either the collection canvas or the scan canvas when the scene starts, chosen by
 * ApplicationModel.StartScan, and switches between them on request. Each switch looks the canvases
 * up by GameObject name when the inspector fields are empty. Showing the collection also refreshes
 * the unlocked-shell counter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CollectionSceneManager : MonoBehaviour
{
    public Canvas CollectionCanvas;
    public Canvas ScanCanvas;
    public SetUnlockedShells unlockedShelltext;

    // Use this for initialization
    void Start()
    {
        
        if (ApplicationModel.StartScan)
        {
            EnableScanCanvas();
        }
        else
        {
            EnableCollectionCanvas();  
        }
            
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    public void EnableCollectionCanvas()
    {
        if (CollectionCanvas == null)
        {
            CollectionCanvas = GameObject.Find("CanvasCollection").GetComponent<Canvas>();
        }
        CollectionCanvas.enabled = true;

        if (ScanCanvas == null)
        {
            ScanCanvas = GameObject.Find("CanvasScan").GetComponent<Canvas>();
        }
        ScanCanvas.enabled = false;

        if (unlockedShelltext == null)
            
        {
            unlockedShelltext = GameObject.Find("txt_counter").GetComponent<SetUnlockedShells>();
        }

        unlockedShelltext.UpdateShellCounter();

    }


    public void EnableScanCanvas()
    {
        // The collection scene goes on the back stack only when the scan is opened from inside
        // this scene and was not requested on entry.
        if(SceneManager.GetActiveScene().name == "collection_scene" && !ApplicationModel.StartScan)
        {
            ApplicationModel.Instance.PushToSceneStack("collection_scene");
            ApplicationModel.StartScan = false;
        }
        

        if (CollectionCanvas == null)
        {
            CollectionCanvas = GameObject.Find("CanvasCollection").GetComponent<Canvas>();
        }
        CollectionCanvas.enabled = false;

        if (ScanCanvas == null)
        {
            ScanCanvas = GameObject.Find("CanvasScan").GetComponent<Canvas>();
        }
        ScanCanvas.enabled = true;
       
        
    }

    public bool IsActive()
    {
        // Reads the scan canvas, so ScanCanvas must be assigned or one Enable call must have run
        // first.
        return ScanCanvas.isActiveAndEnabled;
    }

   
}
