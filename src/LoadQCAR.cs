/*
 * Copies the tracking dataset pair, a .dat and an .xml file, from streaming assets into a QCAR
 * folder under persistent data, then logs whether Vuforia sees each copy. Start launches one
 * coroutine that handles the files in turn: it reads one through WWW, waits for it, writes the
 * bytes, then disposes the request.
 */
using UnityEngine;
using Vuforia;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class LoadQCAR : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StartCoroutine(LoadArComponents());
    }

    IEnumerator LoadArComponents()
    {
        string arDatPath = Application.streamingAssetsPath + "/QCAR/CosmicShellsZalnovio.dat";
        string arXmlPath = Application.streamingAssetsPath + "/QCAR/CosmicShellsZalnovio.xml";
        Debug.Log("arDatPath: " + arDatPath);
        Debug.Log("arXmlPath: " + arXmlPath);
        string directoryPath = Application.persistentDataPath + "/QCAR";
        Debug.Log("directoryPath: " + directoryPath);

        // WriteAllBytes does not create missing folders, so the folder has to exist first.
        if (!Directory.Exists(directoryPath))
        {
            Debug.Log("created directory: " + directoryPath);
            Directory.CreateDirectory(directoryPath);
        }

        // On Android the streaming assets path lies inside the APK and can be read only as a URL,
        // which is why WWW is used rather than file reads.
        WWW wwwDat = new WWW(arDatPath);
        yield return wwwDat;

        Debug.Log("wwwDat succesfully loaded" + wwwDat.bytes.Length);
        string filePath = directoryPath + "/CosmicShellsZalnovio.dat";
        Debug.Log("saving to: " + filePath);
        File.WriteAllBytes(filePath, wwwDat.bytes);

        yield return new WaitForEndOfFrame();

        Debug.Log("saved to: " + filePath);
        wwwDat.Dispose();

        WWW wwwXML = new WWW(arXmlPath);
        yield return wwwXML;

        Debug.Log("wwwXML succesfully loaded" + wwwXML.bytes.Length);
        filePath = directoryPath + "/CosmicShellsZalnovio.xml";
        Debug.Log("saving to: " + filePath);
        File.WriteAllBytes(filePath, wwwXML.bytes);

        yield return new WaitForEndOfFrame();

        Debug.Log("saved to: " + filePath);

        yield return new WaitForEndOfFrame();
        wwwXML.Dispose();

        // The checks use absolute storage because the copies now sit outside the bundled assets.
        // They only log and load nothing.
        Debug.Log("XMLset exisits: " + DataSet.Exists(directoryPath + "/CosmicShellsZalnovio.xml", VuforiaUnity.StorageType.STORAGE_ABSOLUTE));
        Debug.Log("Dataset exisits: " + DataSet.Exists(directoryPath + "/CosmicShellsZalnovio.dat", VuforiaUnity.StorageType.STORAGE_ABSOLUTE));
    }
    // Update is called once per frame
    void Update()
    {

    }
}
