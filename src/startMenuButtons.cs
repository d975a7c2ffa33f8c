using UnityEngine;
using UnityEngine.SceneManagement;

public class startMenuButtons : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void loadFirstLevel(){
        SceneManager.LoadScene("RoomSelect", LoadSceneMode.Single);
        SoundManagement.Instance.StopAllSounds();
    }

    public void ignoreLetter()
    {
        Application.Quit();
    }
}
