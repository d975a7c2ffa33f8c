/*
 * On mouse release over this object, logs the scenario's scene name, stops all sounds, then has
 * ScenarioManager load that scenario.
 */
using UnityEngine;

public class mouseOverRoonm : MonoBehaviour
{
    public string thisRoomName;
    public string sceneToLoad;

    public Scenario whatScenarioAmI;

    public SpriteRenderer icon1;
    public SpriteRenderer icon2;
    public SpriteRenderer icon3;
    public SpriteRenderer icon4;

    void OnMouseUp(){
        Debug.Log(whatScenarioAmI.SceneName);
        SoundManagement.Instance.StopAllSounds();
        ScenarioManager.Instance.LoadScenario(whatScenarioAmI);
    }
}
