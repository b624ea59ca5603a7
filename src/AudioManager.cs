/*
 * Music and menu sounds. There is no audio device: it keeps the music playing and the last sound,
 * and logs them.
 */
using UnityEngine;

public enum MusicIndex { MAIN, PREPARE }

public enum MenuSoundIndex { CLICK, BACK }

public class AudioManager : SingletonMono<AudioManager>
{
    public MusicIndex? music;
    public MenuSoundIndex? lastSound;

    public void PlayMusic(MusicIndex index)
    {
        music = index;
        Debug.Log("music " + index);
    }

    public void StopMusic()
    {
        music = null;
        Debug.Log("music stopped");
    }

    public void PlaySound(MenuSoundIndex index)
    {
        lastSound = index;
        Debug.Log("sound " + index);
    }
}
