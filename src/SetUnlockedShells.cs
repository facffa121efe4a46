/*
 * Shows ApplicationModel's unlocked shell count in this object's Text, padded to two digits: 7
 * becomes 07, while 12 stays 12.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetUnlockedShells : MonoBehaviour {

    // Use this for initialization
    void Start () {
        UpdateShellCounter();
    }

    public void UpdateShellCounter()
    {
        Text counterText = GetComponent<Text>();
        int unlockedShells = ApplicationModel.NumberOfUnlockedShells;

        if (unlockedShells < 10)
        {
            counterText.text = "0" + unlockedShells;
        }
        else
        {
            counterText.text = unlockedShells.ToString();
        }
    }
}
