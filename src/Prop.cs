/*
 * Makes a scene object react to 2D collisions and possibly win the level. OnCollisionEnter2D
 * handles three contacts: another prop matching the configured friend, the player, and a bullet.
 * Each can call LevelManager.Instance.WinLevel. PlayWinSound plays the configured clips through
 * SoundManagement only when that manager exists.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
[RequireComponent(typeof(BoxCollider2D))]
public class Prop : MonoBehaviour
{
    [SerializeField] private string _fullName;
    [SerializeField] private string _shortName;
    [SerializeField] private Prop WinnerFriend;
    [SerializeField] private bool WinOnShoot;
    [SerializeField] private bool WinOnTouch;
    /// <summary>
    /// 9999 means no clip is set, and PlayWinSound skips any sound still holding it.
    /// </summary>
    [SerializeField] private int WinSoundName = 9999;
    [SerializeField] private int SFXSoundName = 9999;
    [SerializeField][Range(0, 1)] private int WinSoundVolume;
    [SerializeField][Range(0, 1)] private int SFXSoundVolume;
    public bool HasWon = false;
    public bool HasLost = false;
    
    public string FullName { get { return _fullName; }}
    public string ShortName { get { return _shortName; }}

    /// <summary>
    /// The tag is set on wake so colliding props recognise each other through CompareTag("Prop").
    /// </summary>
    private void Awake() => this.tag = "Prop";


    void OnCollisionEnter2D(Collision2D other)
    {
        if (WinnerFriend != null)
        {
            if (other.gameObject.CompareTag("Prop"))
            {
                Prop otherProp = other.gameObject.GetComponent<Prop>();

                Debug.Log(otherProp);
                // Props match by short name, so any prop sharing the friend's short name counts,
                // not only that exact instance.
                bool equal = this.WinnerFriend.ShortName.Equals(otherProp.ShortName);
                Debug.Log("Equal = " + equal);
                if (equal)
                {
                    PlayWinSound();
    
                    LevelManager.Instance.WinLevel();
                }
            }   
        }
        
        if (other.gameObject.tag == "Player")
        {
            // Touching the player always plays the win sound, even when WinOnTouch is off and the
            // level is not won.
            PlayWinSound();
            if (WinOnTouch)
            {
                LevelManager.Instance.WinLevel();
            }
        }

        if (other.gameObject.tag == "Bullet")
        {
            if (SoundManagement.Instance == null)
            {
                Debug.Log("no sound manager");
            }
            else
            {
                SoundManagement.Instance.PlaySFXSound(5, 1f);
            }
            // The bullet is removed on every hit, whether or not the shot wins.
            Destroy(other.gameObject);
            if (WinOnShoot)
            {
                PlayWinSound();
                LevelManager.Instance.WinLevel();
            }
        }
    }

    private void PlayWinSound()
    {
        if (SoundManagement.Instance == null)
        {
            Debug.Log("no sound manager");
        }
        else 
        {
            if (WinSoundName != 9999)
            {
                SoundManagement.Instance.PlayGameplaySound(WinSoundName, WinSoundVolume);
            }

            if (SFXSoundName != 9999)
            {
                SoundManagement.Instance.PlaySFXSound(SFXSoundName, SFXSoundVolume);
            }
            
        }
    }
}
